/*
 * Boolean set operations (union, intersection, difference, symmetric difference) and self-crossing
 * splitting on closed planar outlines. Each operation first lines up or opposes the two outlines'
 * winding, recomputes edges, and records the accepted crossings into the edges' point lists with
 * FindIntersectionPoints. It then sorts those points along each edge and walks the outlines with
 * the Trace methods. The walks move a shared current-edge cursor on each polygon and a shared
 * visited list, and turn from one outline to the other at the recorded crossings. Containment and
 * disjoint cases are reported by throwing ExtensionException, which the public wrappers turn into
 * a ModeKind result plus a fallback list. A separate convex overlap test, ConvexIntersects, works
 * on the vertex sets alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CountLimiting;
using Exceptions;
using Geometry.Segments;
using KindEnums;
using ModeEnums;
using REX.Common.Geometry;

namespace PolygonOperations
{
    /// <summary>
    /// A closed outline given by its vertex list, plus the derived edge list and a cursor into it.
    /// Most operations here change the instances passed in: they reverse point order, rebuild edges
    /// or add crossing points to edges.
    /// </summary>
    class ContourPolygon
    {
        /// <summary>
        /// Vertex list in traversal order; the constructor and SetPoints keep the caller's list
        /// itself, so ReversePoints also reorders that list for the caller.
        /// </summary>
        private List<REXxyz> points;
        /// <summary>
        /// One LineSegment per vertex, where edge i runs from point i to point i+1 and the last
        /// edge closes back to point 0. Crossing points found by the operations are stored on these
        /// segments.
        /// </summary>
        private List<LineSegment> edges;
        /// <summary>
        /// Cursor used by the tracing walks; it is read and written only through GetCurrentIndex
        /// and SetCurrentIndex, which force any out-of-range value to 0.
        /// </summary>
        private int currentIndex;

        /// <summary>
        /// Builds the edges right away, so the list must hold at least one point: BuildEdges
        /// indexes the last point, and that fails on an empty list.
        /// </summary>
        public ContourPolygon(List<REXxyz> in_ptlist)
        {
            points = in_ptlist;
            edges = new List<LineSegment>();
            BuildEdges();
        }

        #region attributes

        public List<REXxyz> GetPoints()
        {
            return points;
        }

        public void SetPoints(List<REXxyz> value)
        {
            points = value;
        }

        public List<LineSegment> GetEdges()
        {
            return edges;
        }

        public void SetEdges(List<LineSegment> value)
        {
            edges = value;
        }

        /// <summary>
        /// Any stored value outside 1..Count-1 is reset to 0 and returned, so the cursor always
        /// names a valid edge while at least one edge exists.
        /// </summary>
        public int GetCurrentIndex()
        {
            if (currentIndex > 0 && currentIndex < GetEdges().Count)
            {
                return currentIndex;
            }
            currentIndex = 0;
            return currentIndex;
        }

        /// <summary>
        /// An index outside the edge range falls back to 0 instead of failing. For example, with 4
        /// edges, index 4 becomes 0, which is what lets AdvanceCurrentEdge wrap from the last edge
        /// to the first.
        /// </summary>
        public void SetCurrentIndex(int index)
        {
            if (index > 0 && index < GetEdges().Count)
            {
                currentIndex = index;
                return;
            }
            currentIndex = 0;
        }

        /// <summary>
        /// Small step, ten times the library length tolerance, used to place probe points just
        /// beside a crossing or vertex so that inside/outside tests are not made exactly on a
        /// boundary.
        /// </summary>
        private static double GetOffsetDistance()
        {
            return REXGeometry.EpsilonLength * 10;
        }

        #region current edge methods

        /// <summary>
        /// Always valid while edges exist, because GetCurrentIndex clamps the cursor first.
        /// </summary>
        public LineSegment CurrentEdge()
        {
            return GetEdges()[GetCurrentIndex()];
        }

        public void ResetCurrentEdge()
        {
            SetCurrentIndex(0);
        }

        /// <summary>
        /// Moves to the next edge in ring order; from the last edge the clamp in SetCurrentIndex
        /// sends the cursor back to edge 0.
        /// </summary>
        public void AdvanceCurrentEdge()
        {
            SetCurrentIndex(GetCurrentIndex() + 1);
        }

        #endregion current edge methods

        /// <summary>
        /// Points the cursor at an edge whose ContainsPoint accepts the point, preferring one where
        /// the point is not the edge's end. It returns true only for such a preferred edge.
        /// </summary>
        public bool SelectEdgeWithPoint(REXxyz point)
        {
            int i;
            int endEdge = -1;
            for (i = 0; i < GetEdges().Count; i++)
            {
                if (GetEdges()[i].ContainsPoint(point))
                {
                    // When the point is the end of this edge, the next edge (which starts there)
                    // is the better match, so this one is only remembered and the scan goes on; a
                    // later end match overwrites an earlier one.
                    if (GetEdges()[i].EqualsEnd(point))
                    {
                        endEdge = i;
                    }
                    else
                    {
                        SetCurrentIndex(i);
                        return true;
                    }
                }
            }
            // Only end matches were found: the cursor still moves to the last of them, but false
            // is returned. With no match at all the cursor is left where it was.
            if (endEdge >= 0)
            {
                SetCurrentIndex(endEdge);
            }
            return false;
        }

        /// <summary>
        /// Same selection rule as SelectEdgeWithPoint, but it ignores the given edge and its two
        /// ring neighbours. Decompose uses it to turn onto the crossing edge rather than staying on
        /// the edge or its neighbours at a shared vertex.
        /// </summary>
        public bool SelectNonAdjacentEdge(REXxyz point, LineSegment edge)
        {
            int i;
            int endEdge = -1;
            // IndexOf finds the edge by List equality; if the edge is not in this polygon,
            // edgeIndex is -1.
            int edgeIndex = GetEdges().IndexOf(edge);
            for (i = 0; i < GetEdges().Count; i++)
            {
                // Skips the edge itself and the edges directly before and after it in the list.
                if (i == edgeIndex || i == edgeIndex + 1 || i == edgeIndex - 1)
                {
                    continue;
                }
                // These two checks cover the wrap-around neighbours: edge 0 and the last edge
                // share the closing vertex.
                if (edgeIndex == 0 && i == GetEdges().Count - 1)
                {
                    continue;
                }
                if (i == 0 && edgeIndex == GetEdges().Count - 1)
                {
                    continue;
                }
                if (GetEdges()[i].ContainsPoint(point))
                {
                    if (GetEdges()[i].EqualsEnd(point))
                    {
                        endEdge = i;
                    }
                    else
                    {
                        SetCurrentIndex(i);
                        return true;
                    }
                }
            }
            if (endEdge >= 0)
            {
                SetCurrentIndex(endEdge);
            }
            return false;
        }

        /// <summary>
        /// Finds the edge that starts at the given vertex and points the cursor there. It returns
        /// false and leaves the cursor alone if no edge starts at that vertex.
        /// </summary>
        public bool SelectEdgeAtVertex(REXxyz vertex)
        {
            for (int i = 0; i < GetEdges().Count; i++)
            {
                if (GetEdges()[i].EqualsStart(vertex))
                {
                    SetCurrentIndex(i);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Out-of-range indices, including Count from a "current + 1" on the last edge, fall back
        /// to edge 0. This gives the tracers the next edge in ring order.
        /// </summary>
        public LineSegment GetEdgeAt(int index)
        {
            if (index >= GetEdges().Count || index < 0)
            {
                return GetEdges()[0];
            }
            return GetEdges()[index];
        }

        /// <summary>
        /// Deep copy made with the REXxyz copy constructor, so changes to the copy do not affect
        /// this polygon's vertices.
        /// </summary>
        public List<REXxyz> CopyPoints()
        {
            List<REXxyz> copy = new List<REXxyz>();
            foreach (REXxyz p in GetPoints())
            {
                copy.Add(new REXxyz(p));
            }
            return copy;
        }

        /// <summary>
        /// Orientation is judged on the flattened x, y, 0 coordinates, so any z values of the
        /// vertices are ignored.
        /// </summary>
        public bool IsClockwise()
        {
            return REXGeometry.IsClockwiseOrientation(ToCoordinateArray());
        }

        /// <summary>
        /// Packs vertices as x, y, 0 triples for the REXGeometry routines. For example, points
        /// (1,2) and (3,4) give [1,2,0,3,4,0].
        /// </summary>
        public double[] ToCoordinateArray()
        {
            double[] coords = new double[GetPoints().Count * 3];
            int k = 0;
            foreach (REXxyz p in GetPoints())
            {
                coords[k] = p.x;
                k++;
                coords[k] = p.y;
                k++;
                coords[k] = 0;
                k++;
            }
            return coords;
        }

        /// <summary>
        /// Only the first output of CalculateParamGeometry, the area, is kept; the other outputs
        /// exist only to satisfy the call signature.
        /// </summary>
        public double ComputeArea()
        {
            double area;
            double b;
            double d;
            double e;
            double i;
            double k;
            double l;
            double m;
            double n;
            REXGeometry.CalculateParamGeometry(this.ToCoordinateArray(), out area, out b, out d, out i, out e, out k, out l, out m, out n);
            return area;
        }

        /// <summary>
        /// Scans all vertices starting from the first one. Returns false and leaves min and max
        /// untouched when there are no points.
        /// </summary>
        public bool GetBoundingBox(ref REXxyz min, ref REXxyz max)
        {
            if (this.GetPoints().Count > 0)
            {
                double minY = this.GetPoints()[0].y;
                double maxY = this.GetPoints()[0].y;
                double minX = this.GetPoints()[0].x;
                double maxX = this.GetPoints()[0].x;
                foreach (REXxyz p in this.GetPoints())
                {
                    // The else-if chains are sufficient: a point can never be both above the
                    // current maximum and below the current minimum, since min is always at most
                    // max.
                    if (p.y > maxY)
                    {
                        maxY = p.y;
                    }
                    else if (p.y < minY)
                    {
                        minY = p.y;
                    }
                    if (p.x > maxX)
                    {
                        maxX = p.x;
                    }
                    else if (p.x < minX)
                    {
                        minX = p.x;
                    }
                }
                // The boxes are built with the two-argument REXxyz constructor, so they carry only
                // x and y.
                max = new REXxyz(maxX, maxY);
                min = new REXxyz(minX, minY);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Total number of points recorded on all edges. The Trace methods use it, together with
        /// the vertex counts, to size their step limit.
        /// </summary>
        public int CountIntersections()
        {
            int count = 0;
            foreach (LineSegment edge in GetEdges())
            {
                count += edge.GetPoints().Count;
            }
            return count;
        }
        #endregion attributes

        #region methods

        /// <summary>
        /// List.Reverse reorders the shared vertex list in place. The edges are then rebuilt, which
        /// drops any crossing points stored on the old edges and resets the cursor.
        /// </summary>
        public void ReversePoints()
        {
            GetPoints().Reverse();
            BuildEdges();
        }

        /// <summary>
        /// Rebuilds the whole ring from the vertices. For points P0, P1, P2 it gives edges P0P1,
        /// P1P2 and P2P0. Any recorded crossings are lost, so each operation calls this before it
        /// searches for crossings.
        /// </summary>
        private void BuildEdges()
        {
            GetEdges().Clear();
            for (int i = 0; i < GetPoints().Count - 1; i++)
            {
                GetEdges().Add(new LineSegment(GetPoints()[i], GetPoints()[i + 1]));
            }
            // The closing edge is always added, even for a single point, where it becomes a
            // degenerate edge from P0 to P0.
            GetEdges().Add(new LineSegment(GetPoints()[GetPoints().Count - 1], GetPoints()[0]));
            // New edges invalidate any earlier cursor position, so the walk restarts at edge 0.
            ResetCurrentEdge();
        }

        /// <summary>
        /// Planar point-in-outline test on the flattened coordinates; the probe's own z is passed
        /// along in its double array.
        /// </summary>
        public bool ContainsPoint(REXxyz point)
        {
            return REXGeometry.InsideObjectXY(this.ToCoordinateArray(), point.getDblArray());
        }

        /// <summary>
        /// True if any edge reports the point as lying on its segment. The operations use this to
        /// tell a probe exactly on a boundary from one strictly inside.
        /// </summary>
        public bool IsOnBoundary(REXxyz point)
        {
            foreach (LineSegment edge in this.GetEdges())
            {
                if (edge.IsPointOnSegment(point))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first edge, in ring order, that has the point on its segment, or null if
        /// none does.
        /// </summary>
        public LineSegment FindEdgeContaining(REXxyz point)
        {
            foreach (LineSegment edge in this.GetEdges())
            {
                if (edge.IsPointOnSegment(point))
                {
                    return edge;
                }
            }
            return null;
        }

        /// <summary>
        /// Tests whether other lies within this polygon: every vertex of other must be inside, and
        /// every crossing between the two outlines must be at an endpoint of one of the edges
        /// involved.
        /// </summary>
        public bool IsInside(ContourPolygon other)
        {
            foreach (REXxyz p in other.GetPoints())
            {
                if (!(this.ContainsPoint(p)))
                {
                    return false;
                }
            }
            // Endpoint-only contacts are allowed, but the edge of other that takes part must still
            // have its midpoint inside this polygon. Otherwise a vertex touch where other runs
            // outside would pass the test.
            foreach (LineSegment edge in this.GetEdges())
            {
                foreach (LineSegment otherEdge in other.GetEdges())
                {
                    REXxyz crossing = new REXxyz();
                    if (edge.TryIntersectWith(otherEdge, out crossing))
                    {
                        // A crossing in the interior of both edges means the outlines truly cross,
                        // so other cannot be contained.
                        if (!(otherEdge.EqualsStart(crossing) || otherEdge.EqualsEnd(crossing) || edge.EqualsStart(crossing) || edge.EqualsEnd(crossing)))
                        {
                            return false;
                        }
                        crossing = otherEdge.GetMidpoint();
                        if (!(this.ContainsPoint(crossing)))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Orders the recorded points on each edge. The tracers rely on this order when they step
        /// through a list by position + 1.
        /// </summary>
        public void SortEdgePoints()
        {
            foreach (LineSegment edge in GetEdges())
            {
                edge.SortPoints();
            }
        }

        #endregion methods

        #region static methods

        /// <summary>
        /// Union entry point. It returns Quinary with the traced pieces on success; otherwise it
        /// returns the ModeKind carried by ComputeUnion's exception, with the inputs themselves,
        /// not copies, placed in result.
        /// </summary>
        static public ModeKind Union(ContourPolygon first, ContourPolygon
                                                                           second, out List<ContourPolygon> result)
        {
            // Stays empty if ComputeUnion throws before assigning, so the catch block can add the
            // fallback polygons to it.
            result = new List<ContourPolygon>();
            try
            {
                result = ComputeUnion(first, second);
            }
            catch (ExtensionException ex)
            {
                // Primary means first lies inside second, so second alone is the union. Secondary
                // is the reverse case. Tertiary, with no crossings and no containment, returns
                // both outlines.
                switch (ex.Error)
                {
                    case ModeKind.Primary:
                        result.Add(second);
                        break;
                    case ModeKind.Secondary:
                        result.Add(first);
                        break;
                    case ModeKind.Tertiary:
                        result.Add(first);
                        result.Add(second);
                        break;
                }
                return ex.Error;
            }
            return ModeKind.Quinary;
        }

        /// <summary>
        /// Intersection entry point with the same contract as Union, but with its own fallback
        /// mapping for the codes thrown by ComputeIntersection.
        /// </summary>
        static public ModeKind Intersection(ContourPolygon first, ContourPolygon second, out
                                                                    List<ContourPolygon> result)
        {
            result = new List<ContourPolygon>();

            try
            {
                result = ComputeIntersection(first, second);
            }
            catch (ExtensionException ex)
            {
                // Secondary gives both inputs, Tertiary gives first only, and Primary, or any
                // other code, leaves result empty while still returning the code.
                switch (ex.Error)
                {
                    case ModeKind.Secondary:
                        result.Add(first);
                        result.Add(second);
                        break;
                    case ModeKind.Tertiary:
                        result.Add(first);
                        break;
                }
                return ex.Error;
            }
            return ModeKind.Quinary;
        }

        /// <summary>
        /// Symmetric-difference entry point. Primary adds first, Secondary adds second, and
        /// Tertiary returns an empty list.
        /// </summary>
        static public ModeKind SymmetricDifference(ContourPolygon first, ContourPolygon
                                                                            second, out List<ContourPolygon> result)
        {
            result = new List<ContourPolygon>();
            try
            {
                result = ComputeSymmetricDifference(first, second);
            }
            catch (ExtensionException ex)
            {
                switch (ex.Error)
                {
                    case ModeKind.Primary:
                        result.Add(first);
                        break;
                    case ModeKind.Secondary:
                        result.Add(second);
                        break;
                }
                return ex.Error;
            }
            return ModeKind.Quinary;
        }

        /// <summary>
        /// Difference entry point. Exceptions come from the ComputeIntersection call inside
        /// ComputeDifference; Primary adds first, Secondary adds second, and Tertiary leaves the
        /// list empty.
        /// </summary>
        static public ModeKind Difference(ContourPolygon first, ContourPolygon
                                                                            second, out List<ContourPolygon> result)
        {
            result = new List<ContourPolygon>();
            try
            {
                result = ComputeDifference(first, second);
            }
            catch (ExtensionException ex)
            {
                switch (ex.Error)
                {
                    case ModeKind.Primary:
                        result.Add(first);
                        break;
                    case ModeKind.Secondary:
                        result.Add(second);
                        break;
                }
                return ex.Error;
            }
            return ModeKind.Quinary;
        }

        /// <summary>
        /// Splits a self-crossing outline into simple loops: it records the self-crossings on the
        /// edges, then walks from each vertex that is not a crossing, turning onto the crossing
        /// edge whenever it reaches a recorded point.
        /// </summary>
        static public List<ContourPolygon> Decompose(ContourPolygon polygon)
        {
            List<ContourPolygon> result = new List<ContourPolygon>();
            List<REXxyz> crossings = FindSelfIntersections(polygon);
            List<REXxyz> startPoints = new List<REXxyz>();
            List<REXxyz> visited = new List<REXxyz>();
            // An outline without self-crossings is returned as is: the same instance, not a copy.
            if (crossings.Count == 0)
            {
                result.Add(polygon);
                return result;
            }
            // FindSelfIntersections has just stored the crossings on the edges; sorting them lets
            // the walk read them in order with position + 1.
            polygon.SortEdgePoints();
            polygon.ResetCurrentEdge();
            // Only vertices that are not crossings can start a loop, so every loop is entered from
            // an original corner.
            foreach (REXxyz vertex in polygon.GetPoints())
            {
                if (!LineSegment.PointExistsIn(vertex, crossings))
                {
                    startPoints.Add(new REXxyz(vertex));
                }
            }
            for (;;)
            {
                int position = -1;
                REXxyz mainPoint = FindUnvisitedPoint(startPoints, visited); //obtain a point not yet visited.
                if (mainPoint == null)
                {
                    break;
                }
                List<REXxyz> outline = new List<REXxyz>();
                // Each loop starts on the edge that begins at its start vertex; position -1 makes
                // the first point read the edge's first recorded point.
                polygon.SelectEdgeAtVertex(mainPoint);
                outline.Add(new REXxyz(mainPoint));
                visited.Add(new REXxyz(mainPoint));
                double[] mainPointCoords = mainPoint.getDblArray(); //obtain coords of the main point

                for (;;)
                {
                    // When no recorded points remain on this edge, the walk goes to the edge's end
                    // vertex. It closes the loop there if that is the start; otherwise it appends
                    // the vertex and moves to the next edge.
                    if (polygon.CurrentEdge().GetPoints().Count - 1 <= position)
                    {
                        if (REXGeometry.PointsAreAlmostEqual(polygon.CurrentEdge().GetEnd().getDblArray(), mainPointCoords))
                        {
                            break;
                        }
                        if (!LineSegment.PointExistsIn(polygon.CurrentEdge().GetEnd(), outline))
                        {
                            visited.Add(new REXxyz(polygon.CurrentEdge().GetEnd()));
                            outline.Add(new REXxyz(polygon.CurrentEdge().GetEnd()));
                        }
                        polygon.AdvanceCurrentEdge();
                        position = -1;
                    }
                    else
                    {
                        // The next recorded point on this edge is a crossing, so the walk moves
                        // onto the other edge that passes through it.
                        REXxyz nextPoint = polygon.CurrentEdge().GetPoints()[position + 1];
                        // The walk switches to a non-adjacent edge through the crossing.
                        // SelectNonAdjacentEdge leaves the cursor alone when no such edge has it,
                        // except when an end match is recorded.
                        polygon.SelectNonAdjacentEdge(nextPoint, polygon.CurrentEdge());
                        // Continues from the crossing's position on the newly selected edge, so
                        // the next read is the point after it on that edge.
                        position = polygon.CurrentEdge().IndexOfPoint(nextPoint);
                        if (!LineSegment.PointExistsIn(nextPoint, outline))
                        {
                            outline.Add(new REXxyz(nextPoint));
                            visited.Add(new REXxyz(nextPoint));
                        }
                    }
                }

                // Fragments of two points or fewer cannot enclose an area and are dropped.
                if (outline.Count > 2)
                {
                    result.Add(new ContourPolygon(outline));
                }
            }
            return result;
        }

        /// <summary>
        /// Orients both outlines the same way, records the crossings, rules out the containment and
        /// disjoint cases by throwing, then traces loops starting from each outline's outside
        /// vertices.
        /// </summary>
        static private List<ContourPolygon> ComputeUnion(ContourPolygon a, ContourPolygon b)
        {
            // Union tracing assumes both rings run the same way; this may reverse b in place.
            MatchOrientation(a, b);
            List<REXxyz> startPoints = new List<REXxyz>();
            List<REXxyz> outsideA = new List<REXxyz>();
            List<REXxyz> outsideB = new List<REXxyz>();
            // The outside vertices are collected before the crossings are recorded. They become
            // the start points for the two tracing passes.
            outsideA = CollectVertices(a, b, true); //vertices of a outside b
            outsideB = CollectVertices(b, a, true); //vertices of b outside a
            // Rebuilding clears any crossings left on the edges by earlier operations, so only
            // this pair's crossings get recorded.
            a.BuildEdges();
            b.BuildEdges();
            List<REXxyz> crossings = FindIntersectionPoints(a, b, ListKind.Primary, startPoints);
            //throw exception if some polyline is inside another.
            if (a.IsInside(b))
            {
                // a.IsInside(b) is true when b lies within a, so the union is a and the code
                // reported is Secondary.
                throw new ExtensionException(ModeKind.Secondary);
            }
            if (b.IsInside(a))
            {
                // a lies within b, so the code is Primary and the wrapper answers with b.
                throw new ExtensionException(ModeKind.Primary);
            }
            if (crossings.Count == 0)
            {
                // No accepted crossings and neither outline contains the other means they are
                // disjoint.
                throw new ExtensionException(ModeKind.Tertiary);
            }
            a.SortEdgePoints();
            b.SortEdgePoints();
            a.ResetCurrentEdge();
            b.ResetCurrentEdge();
            // One visited list is shared by both passes, so a loop already traced from a's
            // vertices is not traced again from b's.
            List<REXxyz> visited = new List<REXxyz>();
            ContourPolygon polygonA = a;
            ContourPolygon polygonB = b;
            List<ContourPolygon> result = new List<ContourPolygon>();
            TraceOutline(polygonA, polygonB, visited, outsideA, result);
            TraceOutline(polygonB, polygonA, visited, outsideB, result);
            return result;
        }

        /// <summary>
        /// Orients the outlines in opposite directions and records the crossings. With no crossings
        /// it reports containment or disjointness; otherwise it traces loops from the crossings and
        /// then from a's outside vertices.
        /// </summary>
        static private List<ContourPolygon> ComputeIntersection(ContourPolygon a, ContourPolygon b)
        {
            // This may reverse b in place so the two rings run opposite ways.
            OpposeOrientation(a, b);
            List<REXxyz> startPoints = new List<REXxyz>();
            List<REXxyz> outsideA = new List<REXxyz>();
            outsideA = CollectVertices(a, b, true);
            a.BuildEdges();
            b.BuildEdges();
            // Secondary kind makes FindIntersectionPoints list as start points the crossings where
            // b's edge heads into a.
            List<REXxyz> crossings = FindIntersectionPoints(a, b, ListKind.Secondary, startPoints);
            //throw exception if some polyline is inside another.
            //discover what figure is contained in another
            if (crossings.Count == 0)
            {
                // The containment checks run only when no crossing was accepted, so touching
                // outlines with crossings go on to tracing.
                if (a.IsInside(b))
                {
                    throw new ExtensionException(ModeKind.Secondary);
                }
                else if (b.IsInside(a))
                {
                    throw new ExtensionException(ModeKind.Primary);
                }
                else
                {
                    throw new ExtensionException(ModeKind.Tertiary);
                }
            }
            a.SortEdgePoints();
            b.SortEdgePoints();
            a.ResetCurrentEdge();
            b.ResetCurrentEdge();
            List<REXxyz> visited = new List<REXxyz>();
            ContourPolygon polygonA = a;
            ContourPolygon polygonB = b;
            List<ContourPolygon> result = new List<ContourPolygon>();
            // The crossing-based pass runs first and fills the shared visited list before the
            // outside-vertex pass.
            TraceInside(polygonA, polygonB, visited, startPoints, result);
            TraceOutline(polygonA, polygonB, visited, outsideA, result);
            return result;
        }

        /// <summary>
        /// Checks containment before anything is reoriented, then matches orientation, records
        /// crossings in both directions, and traces the outside parts of each outline.
        /// </summary>
        static private List<ContourPolygon> ComputeSymmetricDifference(ContourPolygon a, ContourPolygon b)
        {
            // If b lies within a the code is Secondary, and if a lies within b it is Primary. The
            // Tertiary case is decided only after the crossings are searched.
            if (a.IsInside(b))
            {
                throw new ExtensionException(ModeKind.Secondary);
            }
            else if (b.IsInside(a))
            {
                throw new ExtensionException(ModeKind.Primary);
            }
            MatchOrientation(a, b); //direction is equalized.
            List<REXxyz> startPointsA = new List<REXxyz>();
            List<REXxyz> startPointsB = new List<REXxyz>();
            a.BuildEdges();
            b.BuildEdges();
            // The search runs both ways, so each outline gets its own start list. AddUniquePoint
            // keeps the second pass from storing a crossing on an edge twice.
            List<REXxyz> crossingsAB = FindIntersectionPoints(a, b, ListKind.Tertiary, startPointsA);
            List<REXxyz> crossingsBA = FindIntersectionPoints(b, a, ListKind.Tertiary, startPointsB);
            if (crossingsAB.Count == 0 && crossingsBA.Count == 0)
            {
                throw new ExtensionException(ModeKind.Tertiary);
            }
            a.SortEdgePoints();
            b.SortEdgePoints();
            a.ResetCurrentEdge();
            b.ResetCurrentEdge();
            List<REXxyz> visited = new List<REXxyz>();
            ContourPolygon polygonA = a; //Difference form with lines outside another.
            ContourPolygon polygonB = b;
            List<ContourPolygon> result = new List<ContourPolygon>();
            // Both passes share visited, so a loop closed in the first pass is not traced again
            // from the second list.
            TraceOutside(polygonA, polygonB, visited, startPointsA, result);
            TraceOutside(polygonB, polygonA, visited, startPointsB, result);
            return result;
        }

        /// <summary>
        /// Starts from [a] and, for each intersection piece, replaces the working list with the
        /// result of SubtractFromAll. Exceptions from the first ComputeIntersection go through to
        /// Difference.
        /// </summary>
        static private List<ContourPolygon> ComputeDifference(ContourPolygon a, ContourPolygon b)
        {
            // This call reorients b and adds crossings to both polygons' edges before the loop
            // below reuses them.
            List<ContourPolygon> c = ComputeIntersection(a, b);
            List<ContourPolygon> d = new List<ContourPolygon>();
            d.Add(a);
            foreach (ContourPolygon e in c)
            {
                d = SubtractFromAll(d, e);
            }
            return d;
        }

        /// <summary>
        /// Finds every point where an edge of a meets an edge of b. Only real crossovers are kept;
        /// touches where b just grazes a's boundary are dropped. Kept crossings go onto both edges,
        /// into the returned list, and, depending on kind, into startPoints.
        /// </summary>
        static private List<REXxyz> FindIntersectionPoints(ContourPolygon a, ContourPolygon b, ListKind kind,
                                              List<REXxyz> startPoints)
        {
            List<REXxyz> result = new List<REXxyz>();
            int g = -1;
            foreach (LineSegment edge in a.GetEdges())
            {
                int i = -1;
                g++;
                foreach (LineSegment otherEdge in b.GetEdges())
                {
                    i++;
                    REXxyz crossing = new REXxyz();
                    // TryIntersectWith gives the meeting point of the two edges; all later tests
                    // look at b's edge around that point.
                    if (edge.TryIntersectWith(otherEdge, out crossing))
                    {
                        bool atEnd = otherEdge.EqualsEnd(crossing);
                        bool atStart = otherEdge.EqualsStart(crossing);
                        REXxyz neighbourProbe = null;
                        int neighbourIndex = 0;
                        REXxyz probe;
                        // The probe sits one offset step along b's edge from the crossing. When
                        // the crossing is b's edge end, the step is negated so the probe goes the
                        // other way along the edge.
                        if (!atEnd)
                        {
                            probe = otherEdge.GetPointOffsetFrom(GetOffsetDistance(), crossing);
                        }
                        else
                        {
                            probe = otherEdge.GetPointOffsetFrom(-GetOffsetDistance(), crossing);
                        }
                        // The probe tells whether b's edge is inside a on the probe side of the
                        // crossing.
                        bool probeInside = a.ContainsPoint(probe);
                        // Setting other to the opposite of probeInside means a crossing in the
                        // middle of b's edge always passes the test at 715.
                        bool other = !probeInside;
                        // At a vertex of b, the edge beside it on the other side of the vertex is
                        // probed too, to tell a true crossover from a touch.
                        if (atStart || atEnd)
                        {
                            if (i < b.GetEdges().Count)
                            {
                                if (atStart)
                                {
                                    // A crossing at the start of edge i is shared with the
                                    // previous edge, and one at its end with the next. For
                                    // example, with 4 edges, the start of edge 0 maps to -1, which
                                    // wraps to 3.
                                    neighbourIndex = i - 1;
                                }
                                else
                                {
                                    neighbourIndex = i + 1;
                                }
                                if (neighbourIndex >= b.GetEdges().Count)
                                {
                                    neighbourIndex = 0;
                                }
                                if (neighbourIndex < 0)
                                {
                                    neighbourIndex = b.GetEdges().Count - 1;
                                }
                                // Probe point one offset step along the neighbour edge; the flag
                                // argument is the opposite of atStart.
                                neighbourProbe = b.GetEdges()[neighbourIndex].GetPointAtDistance(GetOffsetDistance(), !atStart);
                                other = a.ContainsPoint(neighbourProbe);
                                // A neighbour probe that lands on a's boundary counts as outside,
                                // so an overlap along a shared edge does not register as entering
                                // a.
                                if (a.IsOnBoundary(neighbourProbe))
                                {
                                    other = false;
                                }
                            }
                        }
                        // The crossing is accepted only when b is inside a on one side and outside
                        // on the other, which means b really crosses a's boundary here.
                        if (other != probeInside)
                        {
                            // Recorded on both edges so both outlines' walks stop at this point
                            // and can switch over.
                            edge.AddUniquePoint(crossing);
                            otherEdge.AddUniquePoint(crossing);
                            if (!LineSegment.PointExistsIn(crossing, result))
                            {
                                result.Add(new REXxyz(crossing));
                            }
                            if (!LineSegment.PointExistsIn(crossing, startPoints))
                            {
                                // Secondary and Tertiary collect crossings where b's edge runs
                                // into a; Primary collects crossings where it runs out of a.
                                if ((probeInside && (kind == ListKind.Secondary ||
                                           kind == ListKind.Tertiary)) ||
                                    (!probeInside && kind == ListKind.Primary))
                                {
                                    // No start point is taken when the probe is on a's boundary or
                                    // the crossing is at the end of b's edge.
                                    if (!a.IsOnBoundary(probe) && !atEnd)
                                    {
                                        startPoints.Add(new REXxyz(crossing));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Records the crossings between non-adjacent edges of one outline on both edges involved
        /// and returns each distinct crossing point once.
        /// </summary>
        static private List<REXxyz> FindSelfIntersections(ContourPolygon polygon)
        {
            List<REXxyz> result = new List<REXxyz>();
            int index = -1;
            foreach (LineSegment edge in polygon.GetEdges())
            {
                int otherIndex = -1;
                index++;
                foreach (LineSegment otherEdge in polygon.GetEdges())
                {
                    otherIndex++;
                    // Adjacent edges always meet at their shared vertex, so they and the edge
                    // itself are skipped.
                    if (!ReferenceEquals(edge, otherEdge) && otherIndex != index + 1 && otherIndex != index - 1)
                    {
                        // Edge 0 and the last edge are also neighbours through the closing vertex.
                        if (index == 0 && otherIndex == polygon.GetEdges().Count - 1)
                        {
                            continue;
                        }
                        if (otherIndex == 0 && index == polygon.GetEdges().Count - 1)
                        {
                            continue;
                        }
                        REXxyz crossing = new REXxyz();
                        // Each pair is met twice, as (i, j) and (j, i); AddUniquePoint and the
                        // PointExistsIn check keep the crossing from being stored twice.
                        if (edge.TryIntersectWith(otherEdge, out crossing))
                        {
                            edge.AddUniquePoint(crossing);
                            otherEdge.AddUniquePoint(crossing);
                            if (!LineSegment.PointExistsIn(crossing, result))
                            {
                                result.Add(new REXxyz(crossing));
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reverses second, in place, when the two outlines wind differently. The reversal also
        /// rebuilds its edges.
        /// </summary>
        static private void MatchOrientation(ContourPolygon first, ContourPolygon second)
        {
            if (first.IsClockwise() != second.IsClockwise())
            {
                second.ReversePoints();
            }
        }

        /// <summary>
        /// Reverses second, in place, when both outlines wind the same way, so they end up opposed.
        /// </summary>
        static private void OpposeOrientation(ContourPolygon first, ContourPolygon second)
        {
            if (first.IsClockwise() == second.IsClockwise())
            {
                second.ReversePoints();
            }
        }

        /// <summary>
        /// Returns copies of the vertices of polygon that lie outside other when outside is true,
        /// or inside it when outside is false. Vertices on the boundary follow whatever
        /// ContainsPoint reports for them.
        /// </summary>
        static private List<REXxyz> CollectVertices(ContourPolygon polygon, ContourPolygon
                                                                                          other, bool outside)
        {
            int e = 0;
            List<REXxyz> result = new List<REXxyz>();
            foreach (REXxyz p in polygon.GetPoints())
            {
                bool inside = other.ContainsPoint(p);
                if (!inside)
                {
                    if (outside)
                    {
                        result.Add(new REXxyz(p));
                    }
                }
                if (inside && !outside)
                {
                    result.Add(new REXxyz(p));
                }
                e++;
            }
            return result;
        }

        /// <summary>
        /// Traces loops that start at vertices of a: it follows a until the next recorded crossing,
        /// crosses to b's edge there, follows b to its next crossing, and returns to a. Each loop
        /// ends when it gets back to its start vertex.
        /// </summary>
        static private void TraceOutline(ContourPolygon a, ContourPolygon b, List<REXxyz> visited,
                                      List<REXxyz> startPoints, List<ContourPolygon> result)
        {
            // With no start vertices there is nothing to trace, and result is left unchanged.
            if (startPoints.Count == 0)
            {
                return;
            }
            int maxSteps = 0;
            try
            {
                // Step bound: starts × (vertices of both + recorded points on both). For example,
                // 2 starts with 4 and 4 vertices and 2 and 2 recorded points gives 2 × 12 = 24.
                maxSteps = startPoints.Count * (a.GetPoints().Count + b.GetPoints().Count + a.CountIntersections() + b.CountIntersections());
            }
            catch
            {
                // If computing the bound throws, a bound close to int.MaxValue is used instead.
                maxSteps = int.MaxValue - 100;
            }
            // Every pass of each nested loop calls limiter.Increment against this bound.
            CountLimiter limiter = new CountLimiter(maxSteps);
            while (true)
            {
                limiter.Increment();
                int startPosition = -1; //position of the beginning of algorithm
                int endPosition = -1; //position of the end of algorithm
                // FindUnvisitedPoint returns null once every start vertex has been used, and that
                // ends tracing.
                REXxyz p1 = FindUnvisitedPoint(startPoints, visited); //obtain a point not yet visited.
                if (p1 == null)
                {
                    break;
                }
                List<REXxyz> outline = new List<REXxyz>();
                // Start vertices are vertices of a, so the walk begins on the edge that leaves
                // that vertex.
                a.SelectEdgeAtVertex(p1);
                outline.Add(new REXxyz(p1));
                visited.Add(new REXxyz(p1));
                double[] mainPointCoords = p1.getDblArray(); //obtain coordinates of the main point
                while (true)
                {
                    limiter.Increment();
                    // Once a's edge has no recorded points left, the walk goes to its end vertex.
                    // The loop closes if that vertex is the start; otherwise the vertex is
                    // appended and the walk moves on to the next edge.
                    if (a.CurrentEdge().GetPoints().Count - 1 <= startPosition)
                    {
                        if (REXGeometry.PointsAreAlmostEqual(a.CurrentEdge().GetEnd().getDblArray(),
                                                             mainPointCoords))
                        {
                            break;
                        }
                        if (!LineSegment.PointExistsIn(a.CurrentEdge().GetEnd(), outline))
                        {
                            visited.Add(new REXxyz(a.CurrentEdge().GetEnd()));
                            outline.Add(new REXxyz(a.CurrentEdge().GetEnd()));
                        }
                        a.AdvanceCurrentEdge();
                        startPosition = -1;
                    }
                    else
                    {
                        // The next recorded point on a's edge is a crossing, and the walk now
                        // continues along b from it.
                        REXxyz p2 = a.CurrentEdge().GetPoints()[startPosition + 1];
                        // Moves b's cursor to an edge that has the crossing, preferring one where
                        // the crossing is not the edge's end.
                        b.SelectEdgeWithPoint(p2);
                        if (!LineSegment.PointExistsIn(p2, outline))
                        {
                            outline.Add(new REXxyz(p2));
                            visited.Add(new REXxyz(p2));
                        }
                        // endPosition is the crossing's place on b's edge, so the points after it
                        // are read next.
                        endPosition = b.CurrentEdge().IndexOfPoint(p2);
                        bool countEndedTime = false;
                        while (true)
                        {
                            limiter.Increment();
                            // b's edge has another recorded point after the current one: that is
                            // the next crossing, where the walk goes back to a.
                            if (b.CurrentEdge().GetPoints().Count - 1 > endPosition)
                            {
                                REXxyz p3 = b.CurrentEdge().GetPoints()[endPosition + 1];
                                // If b's edge ends at the start vertex, the loop is complete, so
                                // the walk stops instead of switching back to a.
                                if (!REXGeometry.PointsAreAlmostEqual(b.CurrentEdge().GetEnd().getDblArray(),
                                                                      mainPointCoords))
                                {
                                    if (!LineSegment.PointExistsIn(p3, outline))
                                    {
                                        visited.Add(new REXxyz(p3));
                                        outline.Add(new REXxyz(p3));
                                    }
                                    // Switches back to a at the crossing and carries on after it
                                    // on a's edge.
                                    a.SelectEdgeWithPoint(p3);
                                    startPosition = a.CurrentEdge().IndexOfPoint(p3);
                                }
                                else
                                {
                                    countEndedTime = true;
                                }
                                break;
                            }
                            // b's edge has no further crossings; reaching its end at the start
                            // vertex closes the loop.
                            if (REXGeometry.PointsAreAlmostEqual(b.CurrentEdge().GetEnd().getDblArray(),
                                                                 mainPointCoords))
                            {
                                countEndedTime = true;
                                break;
                            }
                            // Otherwise b's end vertex becomes part of the outline and the walk
                            // carries on to b's next edge.
                            if (!LineSegment.PointExistsIn(b.CurrentEdge().GetEnd(), outline))
                            {
                                outline.Add(new REXxyz(b.CurrentEdge().GetEnd()));
                                visited.Add(new REXxyz(b.CurrentEdge().GetEnd()));
                            }
                            b.AdvanceCurrentEdge();
                            endPosition = -1;
                        }
                        // The inner walk on b found the start again, so the current loop is
                        // finished.
                        if (countEndedTime)
                        {
                            break;
                        }
                    }
                }
                // Loops of two points or fewer enclose no area and are not kept.
                if (outline.Count > 2)
                {
                    result.Add(new ContourPolygon(outline));
                }
            }
        }

        /// <summary>
        /// Traces loops that start at crossing points: it follows a to its next recorded point,
        /// switches to b, follows b's edges to the next crossing, switches back, and stops when the
        /// walk reaches the starting crossing again.
        /// </summary>
        static private void TraceInside(ContourPolygon a, ContourPolygon b, List<REXxyz> visited,
                               List<REXxyz> startPoints, List<ContourPolygon> result)
        {
            if (startPoints.Count == 0)
            {
                return;
            }

            int maxSteps = 0;
            try
            {
                maxSteps = startPoints.Count * (a.GetPoints().Count + b.GetPoints().Count + a.CountIntersections() + b.CountIntersections());
            }
            catch
            {
                maxSteps = int.MaxValue - 100;
            }
            CountLimiter limiter = new CountLimiter(maxSteps);
            while (true)
            {
                limiter.Increment();
                int startPosition = -1; //position of the beginning of algorithm
                int endPosition = -1;
                REXxyz p1 = FindUnvisitedPoint(startPoints, visited); //obtain a point not yet visited.
                if (p1 == null)
                {
                    return;
                }
                List<REXxyz> outline = new List<REXxyz>();
                // A crossing lies inside an edge, so the walk starts from the edge that holds it
                // rather than from one starting at a vertex.
                a.SelectEdgeWithPoint(p1);
                // Position is set one before the crossing, so the first point read back is the
                // crossing itself. If the crossing is not found (-1), the value drops to -2 and is
                // raised back to -1.
                startPosition = a.CurrentEdge().IndexOfPoint(p1);
                startPosition--;
                if (startPosition < -1)
                {
                    startPosition = -1;
                }
                outline.Add(new REXxyz(p1));
                visited.Add(new REXxyz(p1));
                double[] mainPointCoords = p1.getDblArray(); //obtain coordinates of the main point
                bool countEndedTime = false;
                while (true)
                {
                    limiter.Increment();
                    // Exhausted edges on a just add their end vertex and move on; this walk closes
                    // only when it reaches the start crossing.
                    if (a.CurrentEdge().GetPoints().Count - 1 <= startPosition)
                    {
                        if (!LineSegment.PointExistsIn(a.CurrentEdge().GetEnd(), outline))
                        {
                            visited.Add(new REXxyz(a.CurrentEdge().GetEnd()));
                            outline.Add(new REXxyz(a.CurrentEdge().GetEnd()));
                        }
                        a.AdvanceCurrentEdge();
                        startPosition = -1;
                    }
                    else
                    {
                        REXxyz p2 = a.CurrentEdge().GetPoints()[startPosition + 1];
                        // The first read returns the start crossing with only one outline point,
                        // so closing is allowed only after something else has been added.
                        if (REXGeometry.PointsAreAlmostEqual(p2.getDblArray(), mainPointCoords) && outline.Count != 1)
                        {
                            break;
                        }
                        // At every recorded point on a, the walk switches to b.
                        b.SelectEdgeWithPoint(p2);
                        if (!LineSegment.PointExistsIn(p2, outline))
                        {
                            outline.Add(new REXxyz(p2));
                            visited.Add(new REXxyz(p2));
                        }
                        endPosition = b.CurrentEdge().IndexOfPoint(p2);
                        // Skips past b's edges that have no further recorded point, appending
                        // their end vertices, until it finds an edge with a next crossing.
                        while (true)
                        {
                            limiter.Increment();
                            if (b.CurrentEdge().GetPoints().Count - 1 <= endPosition)
                            {
                                if (!LineSegment.PointExistsIn(b.CurrentEdge().GetEnd(), outline))
                                {
                                    outline.Add(new REXxyz(b.CurrentEdge().GetEnd()));
                                    visited.Add(new REXxyz(b.CurrentEdge().GetEnd()));
                                }
                                b.AdvanceCurrentEdge();
                                endPosition = -1;
                            }
                            else
                            {
                                break;
                            }
                        }
                        // The next crossing on b is where the walk goes back to a, unless it is
                        // the start crossing, which ends the loop.
                        REXxyz p3 = b.CurrentEdge().GetPoints()[endPosition + 1];
                        if (!REXGeometry.PointsAreAlmostEqual(p3.getDblArray(), mainPointCoords))
                        {
                            if (!LineSegment.PointExistsIn(p3, outline))
                            {
                                visited.Add(new REXxyz(p3));
                                outline.Add(new REXxyz(p3));
                            }
                            // The walk goes back onto a at that crossing and reads onward from its
                            // position.
                            a.SelectEdgeWithPoint(p3);
                            startPosition = a.CurrentEdge().IndexOfPoint(p3);
                        }
                        else
                        {
                            countEndedTime = true;
                        }
                        if (countEndedTime)
                        {
                            break;
                        }
                    }
                }
                if (outline.Count > 2)
                {
                    result.Add(new ContourPolygon(outline));
                }
            }
        }

        /// <summary>
        /// Traces the parts of a that lie outside b, joined by the parts of b that lie inside a. At
        /// each recorded point it probes just past the point to decide whether to stay on the
        /// current outline or switch.
        /// </summary>
        static private void TraceOutside(ContourPolygon a, ContourPolygon b, List<REXxyz> visited,
                                      List<REXxyz> startPoints, List<ContourPolygon> result)
        {
            if (startPoints.Count == 0)
            {
                return;
            }

            int maxSteps = 0;
            try
            {
                maxSteps = startPoints.Count * (a.GetPoints().Count + b.GetPoints().Count + a.CountIntersections() + b.CountIntersections());
            }
            catch
            {
                maxSteps = int.MaxValue - 100;
            }
            CountLimiter limiter = new CountLimiter(maxSteps);
            while (true)
            {
                limiter.Increment();
                int startPosition = -1; //position of the beginning of algorithm
                int endPosition = -1;
                REXxyz p1 = FindUnvisitedPoint(startPoints, visited); //obtain a point not yet visited.
                if (p1 == null)
                {
                    return;
                }
                List<REXxyz> outline = new List<REXxyz>();
                a.SelectEdgeWithPoint(p1);
                startPosition = a.CurrentEdge().IndexOfPoint(p1);
                startPosition--;
                if (startPosition < -1)
                {
                    startPosition = -1;
                }
                outline.Add(new REXxyz(p1));
                visited.Add(new REXxyz(p1));
                double[] mainPointCoords = p1.getDblArray(); //obtain coordinates of the main point
                while (true)
                {
                    limiter.Increment();
                    if (a.CurrentEdge().GetPoints().Count - 1 <= startPosition)
                    {
                        // This walk tests with LastPointEquals rather than PointExistsIn, and it
                        // never re-appends the start point, so the start is not doubled when the
                        // loop closes.
                        if (
                            !LineSegment.LastPointEquals(a.CurrentEdge().GetEnd(), outline) &&
                            !REXGeometry.PointsAreAlmostEqual(mainPointCoords, a.CurrentEdge().GetEnd().getDblArray()))
                        {
                            visited.Add(new REXxyz(a.CurrentEdge().GetEnd()));
                            outline.Add(new REXxyz(a.CurrentEdge().GetEnd()));
                        }
                        a.AdvanceCurrentEdge();
                        startPosition = -1;
                    }
                    else
                    {
                        // The next recorded point on a's edge; as in TraceInside, the first read
                        // is the start crossing itself.
                        REXxyz p2 = a.CurrentEdge().GetPoints()[startPosition + 1];
                        if (REXGeometry.PointsAreAlmostEqual(p2.getDblArray(), mainPointCoords) && outline.Count != 1)
                        {
                            break;
                        }
                        // The probe must go along the part of a that comes after p2. If p2 is this
                        // edge's end, that part is on the next edge, which GetEdgeAt wraps to edge
                        // 0 after the last edge.
                        LineSegment edgeA;
                        if (a.CurrentEdge().EqualsEnd(p2))
                        {
                            edgeA = a.GetEdgeAt(a.GetCurrentIndex() + 1);
                        }
                        else
                        {
                            edgeA = a.CurrentEdge();
                        }
                        // This probe, one offset step from p2 along a's continuation, tells which
                        // side of b the outline of a goes next.
                        REXxyz p3 = edgeA.GetPointOffsetFrom(GetOffsetDistance(), p2);
                        // If the probe lies strictly inside b, the walk stays on a and only moves
                        // past p2. Otherwise it switches to b at p2.
                        if (b.ContainsPoint(p3) && !b.IsOnBoundary(p3))
                        {
                            if (!LineSegment.LastPointEquals(p2, outline))
                            {
                                outline.Add(new REXxyz(p2));
                                visited.Add(new REXxyz(p2));
                            }
                            startPosition++;
                        }
                        else
                        {
                            // The walk switches to b at p2 and follows b from its position there.
                            b.SelectEdgeWithPoint(p2);
                            if (!LineSegment.LastPointEquals(p2, outline))
                            {
                                outline.Add(new REXxyz(p2));
                                visited.Add(new REXxyz(p2));
                            }
                            endPosition = b.CurrentEdge().IndexOfPoint(p2);
                            bool finished = false;
                            REXxyz nextPoint;
                            while (true)
                            {
                                limiter.Increment();
                                // b's edge has no further points: its end vertex is appended,
                                // unless it matches LastPointEquals or is the start, and the walk
                                // moves to b's next edge.
                                if (b.CurrentEdge().GetPoints().Count - 1 <= endPosition)
                                {
                                    if (
                                        !LineSegment.LastPointEquals(b.CurrentEdge().GetEnd(), outline) &&
                                        !REXGeometry.PointsAreAlmostEqual(mainPointCoords, b.CurrentEdge().GetEnd().getDblArray()))
                                    {
                                        outline.Add(new REXxyz(b.CurrentEdge().GetEnd()));
                                        visited.Add(new REXxyz(b.CurrentEdge().GetEnd()));
                                    }
                                    b.AdvanceCurrentEdge();
                                    endPosition = -1;
                                }
                                else
                                {
                                    nextPoint = b.CurrentEdge().GetPoints()[endPosition + 1];
                                    // Reaching the start point on b closes the loop.
                                    if (REXGeometry.PointsAreAlmostEqual(nextPoint.getDblArray(), mainPointCoords))
                                    {
                                        finished = true;
                                        break;
                                    }
                                    if (!LineSegment.LastPointEquals(nextPoint, outline))
                                    {
                                        visited.Add(new REXxyz(nextPoint));
                                        outline.Add(new REXxyz(nextPoint));
                                    }
                                    // Same next-edge choice as for a: when nextPoint is the end of
                                    // b's edge, the probe goes along b's following edge.
                                    LineSegment edgeB;
                                    if (b.CurrentEdge().EqualsEnd(nextPoint))
                                    {
                                        edgeB = b.GetEdgeAt(b.GetCurrentIndex() + 1);
                                    }
                                    else
                                    {
                                        edgeB = b.CurrentEdge();
                                    }
                                    REXxyz p4 = edgeB.GetPointOffsetFrom(GetOffsetDistance(), nextPoint);
                                    // The walk leaves b once b's next stretch is outside a or on
                                    // its boundary, and it goes back to a at nextPoint.
                                    if (!a.ContainsPoint(p4) || a.IsOnBoundary(p4))
                                    {
                                        break;
                                    }
                                    // b's next stretch is still strictly inside a, so the walk
                                    // stays on b and reads its next recorded point.
                                    endPosition++;
                                }
                            }
                            if (finished)
                            {
                                break;
                            }
                            // nextPoint is always assigned here, because the inner loop is left
                            // through its break either when finished is set or after nextPoint was
                            // read.
                            a.SelectEdgeWithPoint(nextPoint);
                            startPosition = a.CurrentEdge().IndexOfPoint(nextPoint);
                        }
                    }
                }
                if (outline.Count > 2)
                {
                    result.Add(new ContourPolygon(outline));
                }
            }
        }

        /// <summary>
        /// Runs ComputeIntersection of each polygon with cut, collects the pieces, and uses the
        /// thrown code to decide whether to keep the whole polygon.
        /// </summary>
        static private List<ContourPolygon> SubtractFromAll(List<ContourPolygon> polygons, ContourPolygon cut)
        {
            List<ContourPolygon> result = new List<ContourPolygon>();
            List<ContourPolygon> pieces;
            foreach (ContourPolygon polygon in polygons)
            {
                try
                {
                    // ComputeIntersection may reverse cut and adds crossings to both inputs' edges
                    // on every call.
                    pieces = ComputeIntersection(polygon, cut);
                    result.AddRange(pieces);
                }
                catch (ExtensionException ex)
                {
                    switch (ex.Error)
                    {
                        case ModeKind.Secondary:
                        case ModeKind.Tertiary:
                            // Secondary or Tertiary: a new ContourPolygon over the same point
                            // list, not a copy, is kept in place of the polygon.
                            result.Add(new ContourPolygon(polygon.GetPoints()));
                            break;
                        // Primary drops the polygon from the output.
                        case ModeKind.Primary:
                            break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a copy of the first candidate that PointExistsIn does not find in visited, or
        /// null when all have been visited; callers use null to stop.
        /// </summary>
        static private REXxyz FindUnvisitedPoint(List<REXxyz> candidates, List<REXxyz> visited)
        {
            foreach (REXxyz p in candidates)
            {
                if (!LineSegment.PointExistsIn(p, visited))
                {
                    return new REXxyz(p);
                }
            }
            return null;
        }

        /// <summary>
        /// Compares only the two vertex sets, so the answer concerns their convex hulls; concave
        /// shapes can give true without the outlines actually overlapping.
        /// </summary>
        static public bool OverlapsPolygon(ContourPolygon first, ContourPolygon second)
        {
            return ConvexIntersects(first.GetPoints(), second.GetPoints());
        }

        /// <summary>
        /// Gilbert–Johnson–Keerthi test. The hulls overlap exactly when the Minkowski difference
        /// first − second contains the origin. Both lists must be non-empty, since first[0] and
        /// second[0] are read.
        /// </summary>
        static public bool ConvexIntersects(IList<REXxyz> first, IList<REXxyz> second)
        {
            // Starting search direction taken from the first vertex of each set.
            REXxyz start = first[0] - second[0];
            REXxyz point = Support(first, second, start);
            // The next search goes from the first support point toward the origin.
            REXxyz direction = new REXxyz(-point.x, -point.y, -point.z);
            var simplex = new List<REXxyz>();
            simplex.Add(point);
            // At most one step per input vertex; if that cap is reached, the answer is false.
            int maxSteps = first.Count + second.Count;

            for (int step = 0; step < maxSteps; step++)
            {
                var support = Support(first, second, direction);
                // The farthest difference point in this direction does not get past the origin, so
                // the origin lies outside the difference set and the hulls are separate.
                if (REXGeometry.DotProduct(support, direction) < 0)
                {
                    return false;
                }

                simplex.Add(support);
                // UpdateSimplex trims the simplex to the part nearest the origin and sets the next
                // direction. It returns true only when a tetrahedron encloses the origin.
                if (UpdateSimplex(simplex, ref direction))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Simplex step for GJK, with the newest point always last in the list. Handles segment,
        /// triangle and tetrahedron cases, updates the direction through ref b, and may remove
        /// points.
        /// </summary>
        static private bool UpdateSimplex(List<REXxyz> a, ref REXxyz b)
        {
            // Segment case: d is the newest point and k points from d to the origin.
            if (a.Count == 2)
            {
                REXxyz d = a[1];
                REXxyz e = a[0];
                REXxyz i = e - d;
                REXxyz k = new REXxyz() - d;
                // If the origin lies past d in the direction of the older point, the new direction
                // is the triple cross product (i × k) × i, perpendicular to the segment and toward
                // the origin. Otherwise the direction is straight at the origin.
                if (i.DotProduct(k) > 0)
                {
                    b = i.CrossProduct(k).CrossProduct(i);
                }
                else
                {
                    b = k;
                }
            }
            else if (a.Count == 3)
            {
                // Triangle case: l is newest, p points toward the origin, q and w are the edges
                // from l, and x is the triangle's normal.
                REXxyz l = a[2];
                REXxyz m = a[1];
                REXxyz n = a[0];
                REXxyz p = new REXxyz(-l.x, -l.y, -l.z);
                REXxyz q = m - l;
                REXxyz w = n - l;
                REXxyz x = q.CrossProduct(w);

                // The origin lies beyond the edge toward n; the code keeps whichever edge or
                // single point faces the origin and aims the next search at it.
                if (x.CrossProduct(w).DotProduct(p) > 0)
                {
                    if (w.DotProduct(p) > 0)
                    {
                        a.Clear();
                        a.Add(n);
                        a.Add(l);
                        b = w.CrossProduct(p).CrossProduct(w);
                    }
                    else if (q.DotProduct(p) > 0)
                    {
                        a.Clear();
                        a.Add(m);
                        a.Add(l);
                        b = q.CrossProduct(p).CrossProduct(q);
                    }
                    else
                    {
                        // Neither edge faces the origin, so only the newest point is kept and the
                        // search goes straight toward the origin.
                        a.Clear();
                        a.Add(l);
                        b = p;
                    }
                }
                else if (q.CrossProduct(x).DotProduct(p) > 0)
                {
                    // The origin is beyond the edge toward m: that edge is kept if it faces the
                    // origin, otherwise only l is kept.
                    if (q.DotProduct(p) > 0)
                    {
                        a.Clear();
                        a.Add(m);
                        a.Add(l);
                        b = q.CrossProduct(p).CrossProduct(q);
                    }
                    else
                    {
                        a.Clear();
                        a.Add(l);
                        b = p;
                    }
                }
                else if (x.DotProduct(p) > 0)
                {
                    // The origin is above the triangle's plane, so all three points are kept and
                    // the search goes along the normal.
                    b = x;
                }
                else
                {
                    // The origin is below the plane: the winding is flipped to m, n, l and the
                    // search uses the reversed normal, so the next tetrahedron step sees a
                    // consistent orientation.
                    a.Clear();
                    a.Add(m);
                    a.Add(n);
                    a.Add(l);
                    b = new REXxyz(-x.x, -x.y, -x.z);
                }
            }
            else
            {
                // Tetrahedron case: z is newest, dd points toward the origin, and hh, ii and jj
                // are the normals of the three faces that meet at z.
                REXxyz z = a[3];
                REXxyz aa = a[2];
                REXxyz bb = a[1];
                REXxyz cc = a[0];
                REXxyz dd = new REXxyz(-z.x, -z.y, -z.z);
                REXxyz ee = aa - z;
                REXxyz ff = bb - z;
                REXxyz gg = cc - z;
                REXxyz hh = ee.CrossProduct(ff);
                REXxyz ii = ff.CrossProduct(gg);
                REXxyz jj = gg.CrossProduct(ee);

                // Each sign records on which side of a face the vertex opposite that face lies.
                // For example, face z, bb, cc with normal ii is opposite aa.
                int Mr = System.Math.Sign(ii.DotProduct(ee));
                int Ms = System.Math.Sign(jj.DotProduct(ff));
                int Mt = System.Math.Sign(hh.DotProduct(gg));

                // A flag is true when the origin is on the same side of that face as the opposite
                // vertex.
                bool Mu = System.Math.Sign(ii.DotProduct(dd)) == Mr;
                bool Mv = System.Math.Sign(jj.DotProduct(dd)) == Ms;
                bool Mw = System.Math.Sign(hh.DotProduct(dd)) == Mt;

                // The origin is on the inner side of all three faces at z; the fourth face was
                // passed already, so the origin is enclosed and the hulls overlap.
                if (Mu && Mv && Mw)
                {
                    return true;
                }

                // The origin is outside the failing face, so the vertex opposite that face is
                // dropped and the direction is set to the face normal turned away from that
                // vertex.
                if (!Mu)
                {
                    a.Remove(aa);
                    b = ii * -Mr;
                }
                else if (!Mv)
                {
                    a.Remove(bb);
                    b = jj * -Ms;
                }
                else
                {
                    a.Remove(cc);
                    b = hh * -Mt;
                }
                // Recurses with the remaining triangle, which now holds three points, so the
                // triangle case sets the next direction.
                return UpdateSimplex(a, ref b);
            }
            return false;
        }

        /// <summary>
        /// Support point of the Minkowski difference: the farthest point of first along direction
        /// minus the farthest point of second along the opposite direction.
        /// </summary>
        static private REXxyz Support(IList<REXxyz> first, IList<REXxyz> second, REXxyz direction)
        {
            return FarthestPoint(first, direction) - FarthestPoint(second, new REXxyz(-direction.x, -direction.y, -direction.z));
        }

        /// <summary>
        /// Linear scan for the largest dot product with direction; on ties the earlier point is
        /// kept. The list must not be empty.
        /// </summary>
        static private REXxyz FarthestPoint(IList<REXxyz> points, REXxyz direction)
        {
            REXxyz maximumPoint = points[0];
            foreach (REXxyz currentPoint in points)
            {
                if (maximumPoint.DotProduct(direction) < currentPoint.DotProduct(direction))
                {
                    maximumPoint = currentPoint;
                }
            }
            return maximumPoint;
        }
        #endregion static methods
    }
}
