// Stand-in for the CAD host's editor: the cursor is a reader of typed points, one "x y z" a line;
// "esc" is the Escape key.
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
        NoChange,
        Cancel
    }

    public enum PromptStatus
    {
        OK,
        Cancel
    }

    public class PromptResult
    {
        public PromptStatus Status { get; internal set; }
    }

    public class PromptPointResult : PromptResult
    {
        public Point3d Value { get; internal set; }
    }

    public class JigPrompts
    {
        internal string Cursor;

        /// <summary>
        /// AcquirePoint takes no prompt options here, unlike AutoCAD, whose overloads take a prompt
        /// message or JigPromptPointOptions.
        /// </summary>
        public PromptPointResult AcquirePoint()
        {
            if (Cursor == "esc")
            {
                return new PromptPointResult { Status = PromptStatus.Cancel };
            }
            double[] xyz = Array.ConvertAll(Cursor.Split(' ', StringSplitOptions.RemoveEmptyEntries),
                part => double.Parse(part, CultureInfo.InvariantCulture));
            return new PromptPointResult { Value = new Point3d(xyz[0], xyz[1], xyz[2]) };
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

        // Samples the cursor until its input ends or the jig cancels, redrawing after each sample it takes.
        public PromptResult Drag(DrawJig jig)
        {
            string line;
            while ((line = cursorInput.ReadLine()) != null)
            {
                SamplerStatus status = jig.Sampler(new JigPrompts { Cursor = line });
                if (status == SamplerStatus.Cancel)
                {
                    return new PromptResult { Status = PromptStatus.Cancel };
                }
                if (status == SamplerStatus.OK)
                {
                    jig.WorldDraw(new WorldDraw());
                }
            }
            // The drag ends with status OK when input runs out, whereas AutoCAD ends it when the
            // user picks a point.
            return new PromptResult();
        }
    }
}
