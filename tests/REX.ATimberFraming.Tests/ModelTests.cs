using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Geometry.Segments;
using PolygonOperations;
using REX.ATimberFraming.Model;
using REX.Common.Geometry;
using Xunit;
using Point = REX.ATimberFraming.Model.Point;

namespace REX.ATimberFraming.Tests
{
    public class ModelTests
    {
        /// <summary>
        ///     A connection saved and loaded through SerializableObject: its listed members by reflection (private setters and
        ///     public fields of its Section included, a null name as ""), its enum, point, Section and Material by the hooks;
        ///     a cut stream loads as false, not as an exception.
        /// </summary>
        [Fact]
        public void ConnectionWithSectionAndMaterialLoadsBackAsSaved()
        {
            // A null MasterName must load as "".
            var saved = new Connection
            {
                Index = 3, Type = ConnectionType.T, MasterId = 12, MasterName = null, SlaveId = 34, SlaveName = "Wall_2",
                Section = new Section(7, "2x6", 0.038, 0.14, true), Material = new Material("Oak"), XPoint = new Point(1.25, -1, 0.5)
            };
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            Assert.True(saved.OnSave(ref writer, 1));
            byte[] bytes = stream.ToArray();

            var reader = new BinaryReader(new MemoryStream(bytes));
            var loaded = new Connection();
            Assert.True(loaded.OnLoad(ref reader, 1));
            Assert.Equal(bytes.Length, reader.BaseStream.Position);
            Assert.Equal((3, ConnectionType.T, 12, "", 34, "Wall_2"), (loaded.Index, loaded.Type, loaded.MasterId, loaded.MasterName, loaded.SlaveId, loaded.SlaveName));
            // Constructor order is (index, name, rWidth, rHeight, rotated): 0.038 is rWidth and
            // 0.14 is rHeight.
            Assert.Equal((7, "2x6", 0.14, 0.038, true), (loaded.Section.Index, loaded.Section.Name, loaded.Section.rHeight, loaded.Section.rWidth, loaded.Section.IsRotated));
            // Rotated, so Width takes rHeight (0.14) and Height takes rWidth (0.038).
            Assert.Equal((0.14, 0.038), (loaded.Section.Width, loaded.Section.Height));
            Assert.Equal("Oak", loaded.Material.Name);
            Assert.Equal((1.25, -1.0, 0.5), (loaded.XPoint.X, loaded.XPoint.Y, loaded.XPoint.Z));

            // Dropping the last 8 bytes (one double) cuts the stream inside the data.
            reader = new BinaryReader(new MemoryStream(bytes.Take(bytes.Length - 8).ToArray()));
            Assert.False(new Connection().OnLoad(ref reader, 1));
        }

        /// <summary>
        ///     A wall running along (0.6, 0.8) from (1, 2, 0), its axes given as CoreEngine gives them (Y negated in plan):
        ///     wall-local X runs along the wall, Z up, Y across; the studs and openings share the assembly's matrix, so moving
        ///     its translation (as the engine does onto the core layer) moves them; vertical studs stay vertical.
        /// </summary>
        [Fact]
        public void WallLocalPointsMapToTheFloorThroughTheSharedOrientation()
        {
            var a = new WallAssembly();
            var outline = new List<Point> { new Point(0, 0, 0), new Point(0, 0, 2.5), new Point(3, 0, 2.5), new Point(3, 0, 0) };
            // Arguments: origin, X along the wall, Y across as (0.8, -0.6), Z up, then length 3,
            // height 2.5 and outline.
            a.InitAssembly(new Point(1, 2, 0), new Point(0.6, 0.8, 0), new Point(0.8, -0.6, 0), new Point(0, 0, 1), 3, 2.5, outline);
            a.Generate();
            Opening o = a.AddOpening(new List<Point> { new Point(1, 0, 1), new Point(1, 0, 2), new Point(2, 0, 2), new Point(2, 0, 1) });

            // Worked: (1 + 1.2 + 0.08, 2 + 1.6 - 0.06, 1.5) = (2.28, 3.54, 1.5).
            EngineTests.AssertPoint(1 + 0.6 * 2 + 0.8 * 0.1, 2 + 0.8 * 2 - 0.6 * 0.1, 1.5, a.GetGlobalPoint(new Point(2, 0.1, 1.5)));
            Stud left = a.Studs.Single(s => s.Type == StudType.Left), bottom = a.Studs.Single(s => s.Type == StudType.Bottom);
            double x = left.GetLocalStartMidPoint().X, z = left.GetLocalStartMidPoint().Z;
            EngineTests.AssertPoint(1 + 0.6 * x, 2 + 0.8 * x, z, left.GetGlobalStartMidPoint());
            Assert.True(left.IsVertical);
            Assert.False(bottom.IsVertical);

            Point moved = new Point(5, 6, 0.5);
            // Only the translation changes; studs and opening follow because they read the same
            // matrix.
            a.Orientation.SetTranslation(ref moved);
            EngineTests.AssertPoint(5 + 0.6 * x, 6 + 0.8 * x, 0.5 + z, left.GetGlobalStartMidPoint());
            // Opening point (1.5, 0, 1.5) maps to (5.9, 7.2, 2.0): 0.5 of the lift plus 1.5 up.
            EngineTests.AssertPoint(5 + 0.6 * 1.5, 6 + 0.8 * 1.5, 2, o.GetGlobalPoint(new Point(1.5, 0, 1.5)));
            EngineTests.AssertPoint(5, 6, 0.5, a.Origin);
        }

        /// <summary>
        ///     The distance the T test measures from a wall end to another wall's line: only where the end projects inside
        ///     that wall (else -1, so walls meeting beyond an end are no T).
        /// </summary>
        [Fact]
        public void PointToWallLineDistanceCountsOnlyWithinTheWall()
        {
            Point a = new Point(0, 0, 0), b = new Point(4, 0, 0);
            // The distance is unsigned: 0.0825 on either side of the line.
            Assert.Equal(0.0825, Point.PointLineDist(a, b, new Point(2, 0.0825, 0)), 6);
            Assert.Equal(0.0825, Point.PointLineDist(a, b, new Point(1, -0.0825, 0)), 6);
            // 4.05 projects past the end at 4, and -0.05 before the start at 0, so both give -1.
            Assert.Equal(-1, Point.PointLineDist(a, b, new Point(4.05, 0.0825, 0)));
            Assert.Equal(-1, Point.PointLineDist(a, b, new Point(-0.05, 0, 0)));
            // A 3-4-5 triangle.
            Assert.Equal(5, Point.Dist(new Point(1, 1, 1), new Point(4, 5, 1)), 9);
            // Diff is true only when the points are more than the tolerance apart: 0.005 < 0.01,
            // while 0.0825 > 0.01.
            Assert.False(Point.Diff(new Point(6, 4, 0), new Point(6.005, 4, 0), 0.01));
            Assert.True(Point.Diff(new Point(6, 4, 0), new Point(6, 3.9175, 0), 0.01));
        }

        /// <summary>
        ///     Materials of one name are one key; the stud info of a wall with no studs placed saves as none.
        /// </summary>
        [Fact]
        public void MaterialsOfOneNameAreOneKeyAndAWallWithNoStudInfoSavesNone()
        {
            // Equality and hashing go by name.
            Assert.Single(new HashSet<Material> { new Material("Oak"), new Material("Oak") });

            var stream = new MemoryStream();
            // Id 4 is saved with nothing stored for it.
            new Data.StudsInfo().Save(new BinaryWriter(stream), 4);
            var info = new Data.StudsInfo();
            info.Load(new BinaryReader(new MemoryStream(stream.ToArray())), 4);
            Assert.Equal(0, info.Count_StudInfoId(4));
        }

        /// <summary>
        ///     The painter's sort: a frame nearer the reference point sorts after a farther one.
        /// </summary>
        [Fact]
        public void FramesSortFarToNearFromTheReferencePoint()
        {
            var near = new Model.Panel(new Matrix4());
            var far = new Model.Panel(new Matrix4());
            far.Position.Set(5, 0, 0);
            near.SetReferencePoint(new Point(-1, 0, 0));
            far.SetReferencePoint(new Point(-1, 0, 0));
            // Distances from (-1, 0, 0) are 1 (near) and 6 (far); 1 means near sorts after far.
            Assert.Equal(1, Frame.CompareFarToNear(near, far));
        }

        /// <summary>
        ///     An affine product keeps this matrix's translation; the projections map the near plane to depth -1 and the
        ///     far plane to +1.
        /// </summary>
        [Fact]
        public void MatricesKeepTranslationsAndMapDepthsToTheUnitRange()
        {
            var moved = new Matrix4();
            // Row-major, with the translation (1, 2, 3) in the last column.
            moved.Set(1, 0, 0, 1, 0, 1, 0, 2, 0, 0, 1, 3, 0, 0, 0, 1);
            // The product with identity must keep that translation.
            moved.Mul4x3(new Matrix4());
            var origin = new Point();
            moved.Transform(origin);
            Assert.Equal((1.0, 2.0, 3.0), (origin.X, origin.Y, origin.Z));

            foreach (bool perspective in new[] { true, false })
            {
                var projection = new Matrix4();
                if (perspective)
                    projection.Frustum(-1, 1, -1, 1, 1, 100);
                else
                    projection.Ortho(-1, 1, -1, 1, 1, 100);
                // The eye looks down -Z: z = -1 is the near plane, z = -100 the far one.
                foreach ((double z, double depth) in new[] { (-1.0, -1.0), (-100.0, 1.0) })
                {
                    var p = new Point(0, 0, z);
                    projection.Transform(p);
                    // Divided by W, since the frustum makes W the depth and the ortho leaves it 1.
                    Assert.Equal(depth, p.Z / p.W, 9);
                }
            }
        }

        /// <summary>
        ///     The angle from v1 to v2 counter-clockwise, whatever v1's direction; snapping takes the nearest grid step below
        ///     zero too.
        /// </summary>
        [Fact]
        public void AnglesCountFromTheFirstVectorAndNegativePointsSnapToTheNearestStep()
        {
            // v1 points at 90°: (-1, 1) is at 135°, giving π/4; (1, -1) is at 315°, giving 5π/4,
            // not -3π/4.
            Assert.Equal(Math.PI / 4, Point.CalcAngleXY(new Point(0, 1, 0), new Point(-1, 1, 0)), 9);
            Assert.Equal(5 * Math.PI / 4, Point.CalcAngleXY(new Point(0, 1, 0), new Point(1, -1, 0)), 9);
            var p = new Point(-0.7, 0.7, 0);
            // -0.7 is 0.2 from -0.5 and 0.3 from -1, so the nearest step is -0.5, not the floor.
            p.Snap(0.5, 0.5, 0.5);
            Assert.Equal((-0.5, 0.5), (p.X, p.Y));
        }

        /// <summary>
        ///     A point held only by edge 0, at its end, selects edge 0 (the fallback), from any edge current before.
        /// </summary>
        [Fact]
        public void PolygonSelectsEdgeZeroForAPointAtItsEnd()
        {
            var square = new ContourPolygon(new List<REXxyz> { new REXxyz(0, 0), new REXxyz(1, 0), new REXxyz(1, 1), new REXxyz(0, 1) });
            var corner = new REXxyz(1, 0);
            // (1, 0) ends edge 0 and starts edge 1, but only edge 0 holds it.
            square.GetEdges()[0].AddUniquePoint(corner);
            square.SetCurrentIndex(2);
            // The fallback reports false yet still makes edge 0 current.
            Assert.False(square.SelectEdgeWithPoint(corner));
            Assert.Same(square.GetEdges()[0], square.CurrentEdge());
            // Reset, so the second call cannot pass on the first call's selection.
            square.SetCurrentIndex(2);
            Assert.False(square.SelectNonAdjacentEdge(corner, square.GetEdges()[2]));
            Assert.Same(square.GetEdges()[0], square.CurrentEdge());
        }

        /// <summary>
        ///     A box drawn from two face lists while an object transform is set leaves the caller's points where they were.
        /// </summary>
        [Fact]
        public void BoxDrawnUnderAnObjectTransformLeavesTheCallersPoints()
        {
            var shift = new Matrix4();
            shift.Set(1, 0, 0, 5, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
            var renderer = new View.Renderer { ObjectTransform = shift };
            List<Point> face = new List<Point> { new Point(0, 0, 0), new Point(1, 0, 0), new Point(1, 1, 0) };
            List<Point> back = face.Select(p => new Point(p.X, p.Y, 1)).ToList();
            renderer.DrawBox(null, System.Drawing.Color.Black, face, back);
            // Drawn twice: an in-place shift of 5 in X would show after either call.
            renderer.DrawBox(null, System.Drawing.Color.Black, face, back);
            Assert.Equal(new[] { 0.0, 1.0, 1.0 }, face.Select(p => p.X));
            Assert.Equal(new[] { 0.0, 1.0, 1.0 }, back.Select(p => p.X));
        }
    }
}
