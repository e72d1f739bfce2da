// Stand-in for the CAD host's editor: the cursor is a reader of typed points, one "x y z" a line.
using System;
using System.Globalization;
using System.IO;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum SamplerStatus
    {
        OK,
        NoChange
    }

    public class PromptPointResult
    {
        public Point3d Value { get; internal set; }
    }

    public class JigPrompts
    {
        internal Point3d Cursor;

        public PromptPointResult AcquirePoint()
        {
            return new PromptPointResult { Value = Cursor };
        }
    }

    public abstract class DrawJig
    {
        protected internal abstract SamplerStatus Sampler(JigPrompts prompts);

        protected internal abstract bool WorldDraw(WorldDraw draw);
    }

    public class Editor
    {
        private readonly TextReader cursorInput;

        public Editor(TextReader cursorInput)
        {
            this.cursorInput = cursorInput;
        }

        // Samples the cursor until its input ends, redrawing after each sample the jig takes.
        public void Drag(DrawJig jig)
        {
            string line;
            while ((line = cursorInput.ReadLine()) != null)
            {
                double[] xyz = Array.ConvertAll(line.Split(' ', StringSplitOptions.RemoveEmptyEntries),
                    part => double.Parse(part, CultureInfo.InvariantCulture));
                if (jig.Sampler(new JigPrompts { Cursor = new Point3d(xyz[0], xyz[1], xyz[2]) }) == SamplerStatus.OK)
                {
                    jig.WorldDraw(new WorldDraw());
                }
            }
        }
    }
}
