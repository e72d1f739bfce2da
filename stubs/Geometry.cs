// Stand-in for the CAD host's geometry types.
using System.Globalization;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Point3d
    {
        public readonly double X, Y, Z;

        public Point3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        // The vector from this point to the given one.
        public Vector3d GetVectorTo(Point3d point)
        {
            return new Vector3d(point.X - X, point.Y - Y, point.Z - Z);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", X, Y, Z);
        }
    }

    public struct Vector3d
    {
        internal readonly double X, Y, Z;

        internal Vector3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Vector3d MultiplyBy(double factor)
        {
            return new Vector3d(X * factor, Y * factor, Z * factor);
        }
    }

    public struct Matrix3d
    {
        // Only displacements are made, so only the translation is kept.
        internal Vector3d Translation;

        public static Matrix3d Displacement(Vector3d vector)
        {
            return new Matrix3d { Translation = vector };
        }
    }
}
