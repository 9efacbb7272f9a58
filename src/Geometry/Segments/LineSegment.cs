/*
 * Models a segment between two REXxyz points plus an unordered list of points collected on it,
 * with intersection and offset helpers that delegate to REXGeometry. Callers add points through
 * AddUniquePoint, which rejects near-duplicates using PointExistsIn, then call SortPoints to order
 * them along the start-to-end direction. Most arithmetic uses only x and y, since the REXxyz
 * values built here are given two coordinates.
 */
using System;
using System.Collections.Generic;
using REX.Common.Geometry;

namespace Geometry.Segments
{
    class LineSegment
    {
        private REXxyz start;
        private REXxyz end;
        /// <summary>
        /// Starts empty and stays in insertion order until SortPoints runs; GetPoints hands out
        /// this same list, so edits by callers change the segment's state.
        /// </summary>
        private List<REXxyz> points;
        //Constructor
        public LineSegment() { SetPoints(new List<REXxyz>()); SetStart(new REXxyz()); SetEnd(new REXxyz()); }
        /// <summary>
        /// Each constructor gives the segment its own new point list, so segments never share one.
        /// </summary>
        public LineSegment(REXxyz in_start, REXxyz in_end) { SetStart(in_start); SetEnd(in_end); SetPoints(new List<REXxyz>()); }
        //Properties
        public REXxyz GetStart() { return this.start; }
        public void SetStart(REXxyz value) { this.start = value; }
        public REXxyz GetEnd() { return this.end; }
        public void SetEnd(REXxyz value) { this.end = value; }
        public List<REXxyz> GetPoints() { return this.points; }
        /// <summary>
        /// Passing null here makes the later point methods throw a NullReferenceException when they
        /// read the list.
        /// </summary>
        public void SetPoints(List<REXxyz> value) { this.points = value; }
        //Methods
        public bool AddUniquePoint(REXxyz point)
        {
            // Duplicates are judged by REXGeometry.PointsAreAlmostEqual rather than reference
            // equality, so a second, separately built copy of a point is rejected too.
            if (!(PointExistsIn(point, GetPoints())))
            {
                GetPoints().Add(point);
                return true;
            }
            else
                return false;
        }
        public void SortPoints()
        {
            // The sign of these differences picks the sort order, so the sorted points run from
            // start toward end.
            double difXVector = end.x - start.x;
            double difYVector = end.y - start.y;

            // A near-vertical segment, whose x change is within EpsilonLength, falls back to the y
            // change; e.g. start (0,0) and end (0,-3) give difX 0 and difY -3, so points sort
            // descending.
            if (Math.Abs(difXVector) > REXGeometry.EpsilonLength)
            {
                if (difXVector > 0)
                    GetPoints().Sort(CompareAscending);
                else
                    GetPoints().Sort(CompareDescending);
            }
            else
            {
                if (difYVector > 0)
                    GetPoints().Sort(CompareAscending);
                else
                    GetPoints().Sort(CompareDescending);
            }

        }
        public bool ContainsPoint(REXxyz point)
        {
            return PointExistsIn(point, GetPoints());
        }
        /// <summary>
        /// Returns the position of the first matching point, or -1 when none matches, including on
        /// an empty list.
        /// </summary>
        public int IndexOfPoint(REXxyz point)
        {
            int index = 0;

            foreach (REXxyz existing in GetPoints())
            {
                if (REXGeometry.PointsAreAlmostEqual(existing.getDblArray(), point.getDblArray()))
                    return index;

                index++;
            }

            return -1;
        }
        public bool EqualsEnd(REXxyz point)
        {
            if (REXGeometry.PointsAreAlmostEqual(GetEnd().getDblArray(), point.getDblArray()))
                return true;
            else
                return false;
        }
        public bool EqualsStart(REXxyz point)
        {
            if (REXGeometry.PointsAreAlmostEqual(GetStart().getDblArray(), point.getDblArray()))
                return true;
            else
                return false;
        }
        public bool IsPointOnSegment(REXxyz point)
        {
            if (REXGeometry.IsPointOnLine(GetStart().getDblArray(), GetEnd().getDblArray(), point.getDblArray()))
                return true;
            else
                return false;
        }
        public REXxyz GetDirectionVector()
        {
            // Only x and y are passed, so any z difference between start and end is left out.
            return new REXxyz(end.x - start.x, end.y - start.y);
        }
        public REXxyz GetUnitDirection()
        {
            double[] unitVector_double = REXGeometry.GetUnitVector(GetDirectionVector().getDblArray());
            REXxyz unitVector = new REXxyz(unitVector_double[0], unitVector_double[1]);

            return (unitVector);
        }
        public bool IsParallelTo(LineSegment other)
        {
            // Compares the two direction vectors as points, so this holds only when REXGeometry
            // treats the two unit vectors as equal; segments on one line but pointing opposite
            // ways are compared by their negated vectors.
            return (REXGeometry.PointsAreAlmostEqual(GetUnitDirection().getDblArray(), other.GetUnitDirection().getDblArray()));
        }
        public bool TryIntersectLine(REXxyz lineP1, REXxyz lineP2, out REXxyz intersection)
        {
            double[] result = new double[3];

            if (REXGeometry.IsIntersectionLine3D(GetStart().getDblArray(), GetEnd().getDblArray(), lineP1.getDblArray(), lineP2.getDblArray(), true, out result))
            {
                // Only the x and y of the computed intersection are kept.
                intersection = new REXxyz(result[0], result[1]);
                return true;
            }
            else
            {
                // On failure the out value is still assigned, to a default REXxyz, which callers
                // should ignore.
                intersection = new REXxyz();
                return false;
            }
        }
        public bool TryIntersectWith(LineSegment referenceLine, out REXxyz intersectionPoint)
        {
            return TryIntersectLine(referenceLine.GetStart(), referenceLine.GetEnd(), out intersectionPoint);
        }
        public bool CrossesSegment(REXxyz segmentStart, REXxyz segmentEnd)
        {
            // Touching counts as not crossing: if either end of the other segment lies on this
            // one, the result is false before any intersection test.
            if (IsPointOnSegment(segmentStart))
                return false;
            if (IsPointOnSegment(segmentEnd))
                return false;

            double[] result = new double[3];

            // Here this segment is passed end first, unlike TryIntersectLine, which passes start
            // first.
            if (REXGeometry.IsIntersectionLine3D(GetEnd().getDblArray(), GetStart().getDblArray(), segmentStart.getDblArray(), segmentEnd.getDblArray(), true, out result))
            {
                return true;
            }
            else
                return false;
        }
        public bool CrossesSegment(LineSegment other)
        {
            return CrossesSegment(other.GetStart(), other.GetEnd());
        }
        public REXxyz GetMidpoint()
        {
            return new REXxyz((GetStart().x + GetEnd().x) / 2, (GetStart().y + GetEnd().y) / 2);
        }
        public REXxyz GetPointAtDistance(double distance, bool isStart)
        {
            // With start (0,0), end (10,0) and distance 3, if GetUnitVector returns (1,0), isStart
            // gives (3,0) and otherwise gives (10-3,0) = (7,0).
            REXxyz point = new REXxyz(GetEnd().x - GetStart().x, GetEnd().y - GetStart().y);
            double[] unitVector_double = REXGeometry.GetUnitVector(point.getDblArray());
            point.x = unitVector_double[0] * distance;
            point.y = unitVector_double[1] * distance;

            if (isStart)
            {
                point.x += GetStart().x;
                point.y += GetStart().y;
            }
            else
            {
                point.x = GetEnd().x - point.x;
                point.y = GetEnd().y - point.y;
            }

            return point;
        }
        /// <summary>
        /// Moves from origin, not from the segment's own ends, by distance along the start-to-end
        /// direction; a negative distance moves the opposite way.
        /// </summary>
        public REXxyz GetPointOffsetFrom(double distance, REXxyz origin)
        {
            REXxyz offset = new REXxyz(GetEnd().x - GetStart().x, GetEnd().y - GetStart().y);
            double[] unitVector_double = REXGeometry.GetUnitVector(offset.getDblArray());
            offset.x = unitVector_double[0] * distance;
            offset.y = unitVector_double[1] * distance;

            offset.x += origin.x;
            offset.y += origin.y;

            return offset;
        }
        //Static Methods
        public static bool PointExistsIn(REXxyz point, List<REXxyz> list)
        {
            foreach (REXxyz existing in list)
            {
                if (REXGeometry.PointsAreAlmostEqual(existing.getDblArray(), point.getDblArray()))
                    return true;
            }

            return false;
        }
        public static bool LastPointEquals(REXxyz point, List<REXxyz> list)
        {
            // The Count check runs first, so an empty list returns false without indexing.
            if (list.Count > 0 && REXGeometry.PointsAreAlmostEqual(list[list.Count - 1].getDblArray(), point.getDblArray()))
                return true;

            return false;
        }
        /// <summary>
        /// Orders by x, but when two x values are within EpsilonLength it uses y instead, so points
        /// on a vertical segment still get a defined order.
        /// </summary>
        private static int CompareAscending(REXxyz first, REXxyz second)
        {
            if (Math.Abs(first.x - second.x) < REXGeometry.EpsilonLength)
                return first.y.CompareTo(second.y);
            else
                return first.x.CompareTo(second.x);
        }
        /// <summary>
        /// Gives the reverse of CompareAscending by negating each comparison result.
        /// </summary>
        private static int CompareDescending(REXxyz first, REXxyz second)
        {
            if (Math.Abs(first.x - second.x) < REXGeometry.EpsilonLength)
                return -first.y.CompareTo(second.y);
            else
                return -first.x.CompareTo(second.x);
        }

    }
}
