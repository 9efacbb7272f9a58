// Stand-in for the REX framework's geometry helpers (REX.Common.Geometry); not Autodesk's code.
// Tolerance comparisons and 2-D/3-D geometry on flat xyz arrays ({x0, y0, z0, x1, ...}) and on REXxyz points.
using System;

namespace REX.Common.Geometry
{
    /// <summary>
    /// Tolerance comparisons and geometry on flat xyz arrays.
    /// </summary>
    public static class REXGeometry
    {
        #region Tolerances

        /// <summary>
        /// Length tolerance of every comparison.
        /// </summary>
        public static double EpsilonLength { get; set; } = 1e-9;

        public static bool IsZero(double a) => Math.Abs(a) <= EpsilonLength;
        public static bool IsEqual(double a, double b) => IsZero(a - b);
        public static bool IsEqual(double a, double b, double eps) => Math.Abs(a - b) <= eps;

        /// <summary>
        /// True when the coordinates the two points share differ by no more than <see cref="EpsilonLength"/>.
        /// </summary>
        public static bool PointsAreAlmostEqual(double[] a, double[] b)
        {
            for (int i = 0; i < Math.Min(a.Length, b.Length); i++)
                if (!IsEqual(a[i], b[i])) return false;
            return true;
        }

        #endregion

        #region Vectors and lines

        public static double DotProduct(REXxyz a, REXxyz b) => a.DotProduct(b);

        /// <summary>
        /// The vector scaled to length 1 (a zero vector is returned unchanged).
        /// </summary>
        public static double[] GetUnitVector(double[] v)
        {
            double length = 0.0;
            foreach (double c in v) length += c * c;
            length = Math.Sqrt(length);
            double[] unit = (double[])v.Clone();
            if (length > 0.0)
                for (int i = 0; i < unit.Length; i++) unit[i] /= length;
            return unit;
        }

        /// <summary>
        /// True when <paramref name="p"/> lies on the segment from <paramref name="a"/> to <paramref name="b"/>.
        /// </summary>
        public static bool IsPointOnLine(double[] a, double[] b, double[] p)
        {
            double[] ab = Sub(b, a), ap = Sub(p, a);
            double len2 = Dot(ab, ab);
            double t = len2 > 0.0 ? Math.Max(0.0, Math.Min(1.0, Dot(ap, ab) / len2)) : 0.0;
            double[] d = new double[3];
            for (int i = 0; i < 3; i++) d[i] = ap[i] - t * ab[i];
            return Math.Sqrt(Dot(d, d)) <= EpsilonLength;
        }

        /// <summary>
        /// Intersects the lines a1-a2 and b1-b2 (within <see cref="EpsilonLength"/>); with <paramref name="segmentsOnly"/> the point must lie on both segments.
        /// </summary>
        public static bool IsIntersectionLine3D(double[] a1, double[] a2, double[] b1, double[] b2, bool segmentsOnly, out double[] result)
        {
            result = new double[3];
            double[] u = Sub(a2, a1), v = Sub(b2, b1), w = Sub(a1, b1);
            double a = Dot(u, u), b = Dot(u, v), c = Dot(v, v), d = Dot(u, w), e = Dot(v, w);
            double den = a * c - b * b;
            if (a <= 0.0 || c <= 0.0 || Math.Abs(den) <= 1e-12 * a * c) return false;
            double s = (b * e - c * d) / den, t = (a * e - b * d) / den;
            double[] p = new double[3], q = new double[3];
            for (int i = 0; i < 3; i++)
            {
                p[i] = a1[i] + s * u[i];
                q[i] = b1[i] + t * v[i];
            }
            double[] pq = Sub(p, q);
            if (Math.Sqrt(Dot(pq, pq)) > EpsilonLength) return false;
            if (segmentsOnly)
            {
                double es = EpsilonLength / Math.Sqrt(a), et = EpsilonLength / Math.Sqrt(c);
                if (s < -es || s > 1.0 + es || t < -et || t > 1.0 + et) return false;
            }
            result = p;
            return true;
        }

        #endregion

        #region Polygons (xyz triples, in the XY plane)

        /// <summary>
        /// True when the polygon runs clockwise in the XY plane.
        /// </summary>
        public static bool IsClockwiseOrientation(double[] poly) => SignedArea(poly) < 0.0;

        /// <summary>
        /// Section properties of the polygon in the XY plane: area, centroid, second moments about the centroid and principal moments with their angle.
        /// </summary>
        public static void CalculateParamGeometry(double[] poly, out double area, out double centerX, out double centerY,
            out double inertiaX, out double inertiaY, out double inertiaXY, out double inertia1, out double inertia2, out double angle)
        {
            double a = 0.0, sx = 0.0, sy = 0.0, ixx = 0.0, iyy = 0.0, ixy = 0.0;
            int n = poly.Length / 3;
            for (int i = 0; i < n; i++)
            {
                int j = (i + 1) % n;
                double x0 = poly[3 * i], y0 = poly[3 * i + 1], x1 = poly[3 * j], y1 = poly[3 * j + 1];
                double cross = x0 * y1 - x1 * y0;
                a += cross / 2.0;
                sx += (x0 + x1) * cross / 6.0;
                sy += (y0 + y1) * cross / 6.0;
                ixx += (y0 * y0 + y0 * y1 + y1 * y1) * cross / 12.0;
                iyy += (x0 * x0 + x0 * x1 + x1 * x1) * cross / 12.0;
                ixy += (x0 * y1 + 2 * x0 * y0 + 2 * x1 * y1 + x1 * y0) * cross / 24.0;
            }
            area = Math.Abs(a);
            centerX = a != 0.0 ? sx / a : 0.0;
            centerY = a != 0.0 ? sy / a : 0.0;
            double sign = Math.Sign(a);
            inertiaX = sign * ixx - area * centerY * centerY;
            inertiaY = sign * iyy - area * centerX * centerX;
            inertiaXY = sign * ixy - area * centerX * centerY;
            double mid = (inertiaX + inertiaY) / 2.0, r = Math.Sqrt(Math.Pow((inertiaX - inertiaY) / 2.0, 2) + inertiaXY * inertiaXY);
            inertia1 = mid + r;
            inertia2 = mid - r;
            angle = 0.5 * Math.Atan2(-2.0 * inertiaXY, inertiaX - inertiaY);
        }

        /// <summary>
        /// True when the point lies inside the polygon in the XY plane (even-odd rule).
        /// </summary>
        public static bool InsideObjectXY(double[] poly, double[] point)
        {
            bool inside = false;
            int n = poly.Length / 3;
            for (int i = 0, j = n - 1; i < n; j = i++)
            {
                double xi = poly[3 * i], yi = poly[3 * i + 1], xj = poly[3 * j], yj = poly[3 * j + 1];
                if ((yi > point[1]) != (yj > point[1]) && point[0] < (xj - xi) * (point[1] - yi) / (yj - yi) + xi)
                    inside = !inside;
            }
            return inside;
        }

        private static double SignedArea(double[] poly)
        {
            double a = 0.0;
            int n = poly.Length / 3;
            for (int i = 0; i < n; i++)
            {
                int j = (i + 1) % n;
                a += poly[3 * i] * poly[3 * j + 1] - poly[3 * j] * poly[3 * i + 1];
            }
            return a / 2.0;
        }

        #endregion

        private static double[] Sub(double[] a, double[] b) => new[] { a[0] - b[0], a[1] - b[1], a.Length > 2 && b.Length > 2 ? a[2] - b[2] : 0.0 };
        private static double Dot(double[] a, double[] b) => a[0] * b[0] + a[1] * b[1] + a[2] * b[2];
    }

    /// <summary>
    /// A point or vector of three doubles.
    /// </summary>
    public class REXxyz
    {
        public double x, y, z;

        public REXxyz() { }
        public REXxyz(double x, double y) : this(x, y, 0.0) { }
        public REXxyz(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public REXxyz(REXxyz p) : this(p.x, p.y, p.z) { }

        public double[] getDblArray() => new[] { x, y, z };
        public double DotProduct(REXxyz v) => x * v.x + y * v.y + z * v.z;
        public REXxyz CrossProduct(REXxyz v) => new REXxyz(y * v.z - z * v.y, z * v.x - x * v.z, x * v.y - y * v.x);

        public static REXxyz operator -(REXxyz a, REXxyz b) => new REXxyz(a.x - b.x, a.y - b.y, a.z - b.z);
        public static REXxyz operator *(REXxyz a, double s) => new REXxyz(a.x * s, a.y * s, a.z * s);
    }
}
