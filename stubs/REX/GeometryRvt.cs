// Stand-in for the REX framework's Revit geometry (REX.Common.Revit.Geometry); not Autodesk's code.
// Element filtering, vector helpers and transforms on Revit XYZ, and REXWallAdvanced: the elevation outline,
// local frame and openings of a straight wall, computed from the Revit stand-in's wall (feet).
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using REX.Common.Geometry;

namespace REX.Common.Revit.Geometry
{
    #region Helpers

    /// <summary>
    /// Revit element filtering and geometry helpers.
    /// </summary>
    public static class REXGeometryRvt
    {
        /// <summary>
        /// All elements of the document that are of one of the classes (or derive from it).
        /// </summary>
        public static IList<Element> FilterElements(Document document, Type[] classes) =>
            document.Elements.Where(e => classes.Any(c => c.IsInstanceOfType(e))).ToList();

        /// <summary>
        /// The angle between two vectors, 0..PI radians.
        /// </summary>
        public static double AngleBetween(XYZ a, XYZ b) => Math.Atan2(a.CrossProduct(b).GetLength(), a.DotProduct(b));

        public static bool PointsAreAlmostEqual(XYZ a, XYZ b) => a.DistanceTo(b) <= REXGeometry.EpsilonLength;

        /// <summary>
        /// Intersects the lines s1-e1 and s2-e2 in the XY plane; with <paramref name="segmentsOnly"/> the point must lie on both segments.
        /// </summary>
        public static bool IsIntersectionLine2D(XYZ s1, XYZ e1, XYZ s2, XYZ e2, bool segmentsOnly, out XYZ intersection)
        {
            intersection = new XYZ();
            XYZ u = e1 - s1, v = e2 - s2, w = s2 - s1;
            double den = u.X * v.Y - u.Y * v.X;
            if (Math.Abs(den) <= 1e-12 * u.GetLength() * v.GetLength()) return false;
            double t = (w.X * v.Y - w.Y * v.X) / den, s = (w.X * u.Y - w.Y * u.X) / den;
            double et = REXGeometry.EpsilonLength / u.GetLength(), es = REXGeometry.EpsilonLength / v.GetLength();
            if (segmentsOnly && (t < -et || t > 1.0 + et || s < -es || s > 1.0 + es)) return false;
            intersection = new XYZ(s1.X + t * u.X, s1.Y + t * u.Y, s1.Z);
            return true;
        }

        /// <summary>
        /// The coordinates of a global point in the transform's frame.
        /// </summary>
        public static XYZ TransformSinglePt2Local(XYZ point, TransformRvt transform)
        {
            XYZ v = point - transform.Origin;
            return new XYZ(v.DotProduct(transform.BasisX), v.DotProduct(transform.BasisY), v.DotProduct(transform.BasisZ));
        }

        /// <summary>
        /// The global point of coordinates given in the transform's frame.
        /// </summary>
        public static XYZ TransformSinglePt2Global(XYZ point, TransformRvt transform) =>
            transform.Origin + transform.BasisX * point.X + transform.BasisY * point.Y + transform.BasisZ * point.Z;
    }

    /// <summary>
    /// A frame: origin and orthonormal axes (identity when created).
    /// </summary>
    public class TransformRvt
    {
        public XYZ Origin { get; set; } = XYZ.Zero;
        public XYZ BasisX { get; set; } = XYZ.BasisX;
        public XYZ BasisY { get; set; } = XYZ.BasisY;
        public XYZ BasisZ { get; set; } = XYZ.BasisZ;
    }

    #endregion

    #region Shapes

    /// <summary>
    /// Which face of the wall its local frame and outline are taken on.
    /// </summary>
    public enum REXWallAdvancedAlignment
    {
        InteriorCenterLine,
        ExteriorCenterLine
    }

    /// <summary>
    /// Turning sense of an edge loop in the local X-Z plane (X right, Z up): Right is counter-clockwise.
    /// </summary>
    public enum REXShapeAdvancedOrientationType
    {
        Left,
        Right
    }

    /// <summary>
    /// What an opening in a wall is.
    /// </summary>
    public enum REXOpeningAdvancedType
    {
        Opening,
        DoorExterior,
        WindowExterior,
        WindowClerestoryExterior
    }

    /// <summary>
    /// A 2-D box in the local X-Z plane: lower-left and upper-right corners.
    /// </summary>
    public class REXBoundingBox2D
    {
        public XYZ Start { get; internal set; }
        public XYZ End { get; internal set; }
    }

    /// <summary>
    /// A planar outline in a wall's local frame (X along the wall, Z up, Y = 0), in feet.
    /// </summary>
    public class REXShapeAdvanced
    {
        internal REXShapeAdvanced(IList<XYZ> loop)
        {
            EdgeLoop = loop;
            double area = 0.0;
            for (int i = 0; i < loop.Count; i++)
            {
                XYZ p = loop[i], q = loop[(i + 1) % loop.Count];
                area += p.X * q.Z - q.X * p.Z;
            }
            Orientation = area > 0.0 ? REXShapeAdvancedOrientationType.Right : REXShapeAdvancedOrientationType.Left;
            double minZ = loop.Min(p => p.Z);
            BBox2D = new REXBoundingBox2D { Start = new XYZ(loop.Min(p => p.X), 0.0, minZ), End = new XYZ(loop.Max(p => p.X), 0.0, loop.Max(p => p.Z)) };
            var bottom = loop.Where(p => REXGeometry.IsEqual(p.Z, minZ)).ToList();
            LeftBottomConnPnt = bottom.OrderBy(p => p.X).First();
            RightBottomConnPnt = bottom.OrderBy(p => p.X).Last();
        }

        public IList<XYZ> EdgeLoop { get; }
        public REXShapeAdvancedOrientationType Orientation { get; }
        public REXBoundingBox2D BBox2D { get; }
        /// <summary>
        /// The left and right ends of the bottom edge.
        /// </summary>
        public XYZ LeftBottomConnPnt { get; }
        public XYZ RightBottomConnPnt { get; }

        /// <summary>
        /// A counter-clockwise rectangle from (x0, z0) to (x1, z1).
        /// </summary>
        internal static REXShapeAdvanced Rectangle(double x0, double z0, double x1, double z1) =>
            new REXShapeAdvanced(new List<XYZ> { new XYZ(x0, 0, z0), new XYZ(x1, 0, z0), new XYZ(x1, 0, z1), new XYZ(x0, 0, z1) });
    }

    /// <summary>
    /// A door, window or opening in a wall: its outline in the wall's local frame and its kind.
    /// </summary>
    public class REXOpeningAdvanced
    {
        internal REXOpeningAdvanced(REXShapeAdvanced shape, REXOpeningAdvancedType type)
        {
            Shape = shape;
            Type = type;
        }

        public REXShapeAdvanced Shape { get; }
        public REXOpeningAdvancedType Type { get; }
    }

    #endregion

    #region REXWallAdvanced

    /// <summary>
    /// A straight Revit wall analysed on one face: local frame, elevation outline and hosted openings (feet).
    /// </summary>
    /// <remarks>
    /// Layers run from the exterior face (on the left of the wall's direction) to the interior face.
    /// The local frame has its origin at the bottom of the chosen face where the wall starts, X along the wall,
    /// Z up and Y = Z x X (towards the exterior). At a joined end the face is cut by the other wall: at a corner
    /// the wall with the lower id runs through to the other wall's far face and the other one stops at its near
    /// face; a wall ending against the middle of another (T) stops at its near face.
    /// </remarks>
    public class REXWallAdvanced
    {
        #region Constructors

        public REXWallAdvanced(ExternalCommandData commandData, Wall wall) : this(commandData, wall, REXWallAdvancedAlignment.InteriorCenterLine) { }

        /// <summary>
        /// Analyses the wall; throws <see cref="NotSupportedException"/> for a wall that is not straight or has no extent.
        /// </summary>
        public REXWallAdvanced(ExternalCommandData commandData, Wall wall, REXWallAdvancedAlignment alignment)
        {
            Wall = wall;
            Alignment = alignment;
            if (!(wall.Location is LocationCurve location) || !(location.Curve is Line))
                throw new NotSupportedException(string.Format("Wall {0}: only straight walls are supported.", wall.Id.IntegerValue));
            double height = wall.get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM).AsDouble();
            if (!TryFace(wall, alignment, out XYZ start, out XYZ direction, out double length) || height <= 0.0 || wall.WallType.Width <= 0.0)
                throw new NotSupportedException(string.Format("Wall {0}: the wall has no length, height or thickness.", wall.Id.IntegerValue));

            //  Face extent along the wall, cut at the joined ends
            double s0 = 0.0, s1 = length;
            for (int end = 0; end < 2; end++)
            {
                foreach (Element joined in location.get_ElementsAtJoin(end))
                {
                    if (!(joined is Wall other) || !TryCut(wall, start, direction, end, other, out double s)) continue;
                    if (end == 0) s0 = s; else s1 = s;
                }
            }
            double baseZ = (wall.Level?.Elevation ?? 0.0) + wall.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble();
            XYZ origin = start + direction * s0;
            TransObj = new TransformRvt
            {
                Origin = new XYZ(origin.X, origin.Y, baseZ),
                BasisX = direction,
                BasisY = XYZ.BasisZ.CrossProduct(direction),
                BasisZ = XYZ.BasisZ
            };
            Shape = REXShapeAdvanced.Rectangle(0.0, 0.0, s1 - s0, height);
            ShapeParts = new List<REXShapeAdvanced> { Shape };
            Openings = FindOpenings(wall, TransObj);
        }

        #endregion

        #region Properties

        public Wall Wall { get; }
        public REXWallAdvancedAlignment Alignment { get; }
        /// <summary>
        /// Local to global frame (feet).
        /// </summary>
        public TransformRvt TransObj { get; }
        /// <summary>
        /// The elevation outline of the chosen face.
        /// </summary>
        public REXShapeAdvanced Shape { get; }
        public IEnumerable<REXShapeAdvanced> ShapeParts { get; }
        /// <summary>
        /// The doors and windows hosted in the wall.
        /// </summary>
        public List<REXOpeningAdvanced> Openings { get; }

        #endregion

        #region Geometry

        /// <summary>
        /// The chosen face line of a wall in plan: its point at the wall's start, unit direction and location length.
        /// </summary>
        private static bool TryFace(Wall wall, REXWallAdvancedAlignment alignment, out XYZ start, out XYZ direction, out double length)
        {
            Curve curve = ((LocationCurve)wall.Location).Curve;
            XYZ p = curve.get_EndPoint(0), q = curve.get_EndPoint(1);
            XYZ d = new XYZ(q.X - p.X, q.Y - p.Y, 0.0);
            length = d.GetLength();
            direction = length > 0.0 ? d * (1.0 / length) : XYZ.BasisX;
            double exterior = ExteriorOffset(wall);
            double offset = alignment == REXWallAdvancedAlignment.ExteriorCenterLine ? exterior : exterior - wall.WallType.Width;
            start = new XYZ(p.X, p.Y, 0.0) + XYZ.BasisZ.CrossProduct(direction) * offset;
            return length > 0.0;
        }

        /// <summary>
        /// Distance from the location line to the exterior face, towards the exterior, for the wall's location line
        /// (0 wall centre, 1 core centre, 2 exterior finish, 3 interior finish, 4 core exterior, 5 core interior).
        /// </summary>
        private static double ExteriorOffset(Wall wall)
        {
            IList<CompoundStructureLayer> layers = wall.WallType.GetCompoundStructure()?.GetLayers() ?? new CompoundStructureLayer[0];
            var list = layers.ToList();
            int first = list.FindIndex(l => l.Function == MaterialFunctionAssignment.Structure);
            int last = list.FindLastIndex(l => l.Function == MaterialFunctionAssignment.Structure);
            double width = wall.WallType.Width;
            double core0 = first < 0 ? 0.0 : layers.Take(first).Sum(l => l.Width);
            double core1 = first < 0 ? width : layers.Take(last + 1).Sum(l => l.Width);
            switch (wall.get_Parameter(BuiltInParameter.WALL_KEY_REF_PARAM).AsInteger())
            {
                case 1: return 0.5 * (core0 + core1);
                case 2: return 0.0;
                case 3: return width;
                case 4: return core0;
                case 5: return core1;
                default: return 0.5 * width;
            }
        }

        /// <summary>
        /// Where the face line (start + direction * s) ends at a join with another wall: at the other wall's far face
        /// when this wall runs through the corner, else at its near face. False for a parallel wall.
        /// </summary>
        private static bool TryCut(Wall wall, XYZ start, XYZ direction, int end, Wall other, out double s)
        {
            s = 0.0;
            if (!(other.Location is LocationCurve location) || !(location.Curve is Line)) return false;
            TryFace(other, REXWallAdvancedAlignment.ExteriorCenterLine, out XYZ exterior, out XYZ otherDirection, out double otherLength);
            TryFace(other, REXWallAdvancedAlignment.InteriorCenterLine, out XYZ interior, out _, out _);
            double den = direction.X * otherDirection.Y - direction.Y * otherDirection.X;
            if (Math.Abs(den) < 1e-9 || otherLength <= 0.0) return false;
            double sExterior = Cross(exterior - start, otherDirection) / den;
            double sInterior = Cross(interior - start, otherDirection) / den;

            //  Corner when the join lies near an end of the other wall, and the lower id runs through
            XYZ joint = ((LocationCurve)wall.Location).Curve.get_EndPoint(end);
            XYZ p = location.Curve.get_EndPoint(0);
            double along = (joint.X - p.X) * otherDirection.X + (joint.Y - p.Y) * otherDirection.Y;
            bool corner = Math.Min(Math.Abs(along), Math.Abs(otherLength - along)) <= wall.WallType.Width + other.WallType.Width;
            bool through = corner && wall.Id.IntegerValue < other.Id.IntegerValue;

            //  Outward is +s at the end, -s at the start
            bool outermost = through == (end == 1);
            s = outermost ? Math.Max(sExterior, sInterior) : Math.Min(sExterior, sInterior);
            return true;
        }

        private static double Cross(XYZ a, XYZ b) => a.X * b.Y - a.Y * b.X;

        /// <summary>
        /// The doors and windows hosted in the wall: each a rectangle of its width and height around its bottom centre.
        /// </summary>
        private static List<REXOpeningAdvanced> FindOpenings(Wall wall, TransformRvt frame)
        {
            var openings = new List<REXOpeningAdvanced>();
            foreach (FamilyInstance instance in wall.Document.Elements.OfType<FamilyInstance>().Where(i => i.Host == wall))
            {
                if (!(instance.Location is LocationPoint point)) continue;
                XYZ local = REXGeometryRvt.TransformSinglePt2Local(point.Point, frame);
                double width = instance.get_Parameter("Width")?.AsDouble() ?? 0.0, height = instance.get_Parameter("Height")?.AsDouble() ?? 0.0;
                int category = instance.Category?.Id.IntegerValue ?? 0;
                var type = category == -2000023 ? REXOpeningAdvancedType.DoorExterior : category == -2000014 ? REXOpeningAdvancedType.WindowExterior : REXOpeningAdvancedType.Opening;
                openings.Add(new REXOpeningAdvanced(REXShapeAdvanced.Rectangle(local.X - 0.5 * width, local.Z, local.X + 0.5 * width, local.Z + height), type));
            }
            return openings;
        }

        #endregion
    }

    #endregion
}
