// Stand-in for Revit's API (Autodesk.Revit.DB geometry): points, lines and element locations, in feet; not Autodesk's code.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>
    ///     Immutable point or vector (Revit internal units: feet).
    /// </summary>
    public class XYZ
    {
        #region Constructors

        public XYZ() { }

        public XYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        #endregion

        #region Properties

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static XYZ Zero { get; } = new XYZ();
        public static XYZ BasisX { get; } = new XYZ(1, 0, 0);
        public static XYZ BasisY { get; } = new XYZ(0, 1, 0);
        public static XYZ BasisZ { get; } = new XYZ(0, 0, 1);

        #endregion

        #region Vector operations

        public static XYZ operator +(XYZ a, XYZ b) => new XYZ(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static XYZ operator -(XYZ a, XYZ b) => new XYZ(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static XYZ operator -(XYZ a) => new XYZ(-a.X, -a.Y, -a.Z);
        public static XYZ operator *(XYZ a, double s) => new XYZ(a.X * s, a.Y * s, a.Z * s);

        public XYZ Add(XYZ v) => this + v;
        public XYZ Subtract(XYZ v) => this - v;
        public double DotProduct(XYZ v) => X * v.X + Y * v.Y + Z * v.Z;
        public XYZ CrossProduct(XYZ v) => new XYZ(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
        public double GetLength() => Math.Sqrt(DotProduct(this));
        public XYZ Normalize() => this * (1.0 / GetLength());
        public double DistanceTo(XYZ p) => (this - p).GetLength();

        /// <summary>
        ///     Angle to another vector, 0..PI radians.
        /// </summary>
        public double AngleTo(XYZ v) => Math.Acos(Math.Max(-1.0, Math.Min(1.0, DotProduct(v) / (GetLength() * v.GetLength()))));

        public bool IsAlmostEqualTo(XYZ p) => DistanceTo(p) < 1e-9;
        public XYZ Clone() => new XYZ(X, Y, Z);

        #endregion
    }

    /// <summary>
    ///     A bounded curve.
    /// </summary>
    public abstract class Curve
    {
        public abstract XYZ get_EndPoint(int index);

        /// <summary>
        ///     Points along the curve, from start to end.
        /// </summary>
        public abstract IList<XYZ> Tessellate();

        internal abstract Curve Rotated(Line axis, double angle);
    }

    /// <summary>
    ///     A straight segment.
    /// </summary>
    public class Line : Curve
    {
        private readonly XYZ start, end;

        internal Line(XYZ p, XYZ q)
        {
            start = p;
            end = q;
        }

        public override XYZ get_EndPoint(int index) => index == 0 ? start : end;
        public override IList<XYZ> Tessellate() => new List<XYZ> { start, end };
        internal override Curve Rotated(Line axis, double angle) => new Line(Location.Rotate(start, axis, angle), Location.Rotate(end, axis, angle));
    }

    /// <summary>
    ///     A plane (sketch planes are made on it; nothing reads it back).
    /// </summary>
    public class Plane
    {
        internal Plane() { }
    }

    /// <summary>
    ///     Where an element is.
    /// </summary>
    public abstract class Location
    {
        internal abstract bool Rotate(Line axis, double angle);

        /// <summary>
        ///     Rotates a point about the axis line (Rodrigues' formula).
        /// </summary>
        internal static XYZ Rotate(XYZ p, Line axis, double angle)
        {
            XYZ origin = axis.get_EndPoint(0), u = (axis.get_EndPoint(1) - origin).Normalize(), v = p - origin;
            double c = Math.Cos(angle), s = Math.Sin(angle);
            return origin + v * c + u.CrossProduct(v) * s + u * (u.DotProduct(v) * (1 - c));
        }
    }

    /// <summary>
    ///     Location along a curve (walls, beams), with the elements joined at each end.
    /// </summary>
    public class LocationCurve : Location
    {
        private readonly List<Element>[] joins = { new List<Element>(), new List<Element>() };

        internal LocationCurve(Curve curve) => Curve = curve;

        public Curve Curve { get; set; }

        /// <summary>
        ///     The elements joined at end 0 or 1.
        /// </summary>
        public IList<Element> get_ElementsAtJoin(int end) => joins[end].AsReadOnly();

        internal void Join(int end, Element other) => joins[end].Add(other);

        internal override bool Rotate(Line axis, double angle)
        {
            Curve = Curve.Rotated(axis, angle);
            return true;
        }
    }

    /// <summary>
    ///     Location at a point (doors, windows).
    /// </summary>
    public class LocationPoint : Location
    {
        internal LocationPoint(XYZ point) => Point = point;

        public XYZ Point { get; private set; }

        internal override bool Rotate(Line axis, double angle)
        {
            Point = Rotate(Point, axis, angle);
            return true;
        }
    }
}
