// Stand-in for the CAD host's renderer: drawing an entity writes its position to standard output.
using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public class WorldDraw
    {
        public WorldGeometry Geometry { get; } = new WorldGeometry();
    }

    public class WorldGeometry
    {
        public bool Draw(Entity entity)
        {
            Console.WriteLine("Drawn at " + entity.Position);
            return true;
        }
    }
}
