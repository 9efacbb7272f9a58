using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.REX.Framework;
using REX.ATimberFraming.Model;
using REX.Common;
using FramingEngine;
using Xunit;
using Point = REX.ATimberFraming.Model.Point;

namespace REX.ATimberFraming.Tests
{
    public class EngineTests
    {
        /// <summary>
        ///     Walls 5 and 6 of room.model joined at their corner, the window in wall 6: the engine builds each assembly
        ///     from the computed wall faces (wall 5, the lower id, runs through to wall 6's exterior face, wall 6 stops at
        ///     wall 5's interior face: 82.5 mm = half the 165 mm wall), places both on the wall centre line, and finds the L.
        /// </summary>
        [Fact]
        public void CornerWallsAndWindowBecomeAssembliesOfTheirComputedGeometry()
        {
            Floor floor = Engine.Open(Engine.Corner).GetFloor();
            Assert.Equal(new[] { 5, 6 }, floor.WallAssemblies.Select(a => a.Id));
            WallAssembly a5 = floor.WallAssemblies[0], a6 = floor.WallAssemblies[1];

            // 6.0825 = 6.0 + 0.0825: wall 5 runs past wall 6's centre line to its exterior face.
            // Wall 6 loses the same 0.0825 at its start, so 4.0 − 0.0825 = 3.9175.
            Assert.Equal(6.0825, a5.Length, 6);
            Assert.Equal(3.9175, a6.Length, 6);
            Assert.Equal(2.7, a5.Height, 6);
            Assert.Equal(2.7, a6.Height, 6);
            Assert.Equal(0.165, a6.Thickness, 6);
            Assert.Equal(0.14, a6.ThicknessCore, 6);

            // The L at the corner, seen from both walls; the free ends have none
            Assert.Equal(new[] { ConnectionType.None, ConnectionType.LLong }, a5.LRConnections.Select(c => c.Type).ToArray());
            Assert.Equal(new[] { ConnectionType.LShort, ConnectionType.None }, a6.LRConnections.Select(c => c.Type).ToArray());
            // Each side of the corner names the other wall as its slave.
            Assert.Equal(6, a5.LRConnections[1].SlaveId);
            Assert.Equal(5, a6.LRConnections[0].SlaveId);
            Assert.Empty(a5.TXConnections.Concat(a6.TXConnections));

            // The window: centre 3000 mm from wall 6's start, i.e. 2917.5 mm from where its face starts; sill 900 mm
            Opening window = Assert.Single(a6.Openings);
            Assert.Empty(a5.Openings);
            Assert.Equal(OpeningType.Window, window.Type);
            Assert.Same(a6, window.Owner);
            // Position is the opening's lower-left corner: 2.9175 − 1.2 / 2 = 2.3175 along the
            // face, at the 0.9 sill.
            Assert.Equal(2.3175, window.Position.X, 6);
            Assert.Equal(0.9, window.Position.Z, 6);
            Assert.Equal(1.2, window.Dimension.X, 6);
            Assert.Equal(1.2, window.Dimension.Z, 6);

            // In the floor frame: wall 5 runs +X along y = 4000 from x = 0 to wall 6's exterior face, wall 6 runs -Y along
            // x = 6000 from wall 5's interior face; the window centre is at (6000, 1000, 1500) mm
            Point start5 = a5.GetGlobalPoint(a5.GetLocalStartPoint());
            // The local end point lies at the top of the wall, hence z = 2.7 here and at wall 6's
            // end.
            AssertPoint(6.0825, 0, 2.7, Minus(a5.GetGlobalPoint(a5.GetLocalEndPoint()), start5));
            // Wall 6 is placed on its centre line (x = 6.0) and starts at wall 5's interior face,
            // half the 0.165 wall below wall 5's line.
            AssertPoint(6.0, -0.0825, 0, Minus(a6.GetGlobalPoint(a6.GetLocalStartPoint()), start5));
            AssertPoint(6.0, -4.0, 2.7, Minus(a6.GetGlobalPoint(a6.GetLocalEndPoint()), start5));
            // Local x 2.9175 plus the 0.0825 cut from wall 6's start is 3.0 along it, so y = 4.0 −
            // 3.0. z = 0.9 sill + 1.2 / 2.
            AssertPoint(6.0, -3.0, 1.5, Minus(a6.GetGlobalPoint(new Point(2.9175, 0, 1.5)), start5));
        }

        private static Point Minus(Point a, Point b) => new Point(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        internal static void AssertPoint(double x, double y, double z, Point p)
        {
            Assert.Equal(x, p.X, 4);
            Assert.Equal(y, p.Y, 4);
            Assert.Equal(z, p.Z, 4);
        }
    }

    /// <summary>
    ///     Starts the extension as DirectRevitAccess does (REX replacement: context, engine, application, Create) on a
    ///     stand-in document with all its walls selected, without showing the form; gives its engine after PrepareData.
    /// </summary>
    internal static class Engine
    {
        /// <summary>
        /// Walls 4 to 7 are joined end to end in a ring. Each line names a wall, its end (0 start,
        /// 1 end) and the wall joined there.
        /// </summary>
        private const string Joins = "join 4 0 7\njoin 4 1 5\njoin 5 0 4\njoin 5 1 6\njoin 6 0 5\njoin 6 1 7\njoin 7 0 6\njoin 7 1 4\n";
        private const string Wall4 = "wall 4 3 1 0 0 0 4000 2700 0 0\n", Wall5 = "wall 5 3 1 0 4000 6000 4000 2700 0 0\n";
        private const string Wall7 = "wall 7 3 1 6000 0 0 0 2700 0 0\n", Door = "door 12 9 4 1500 900 2100 0\n";

        /// <summary>Walls 5 and 6 joined at their corner, the window (1200 x 1200, sill 900, centre 3000) in wall 6.</summary>
        public static string Corner => Host.Model(Wall4, "", Wall7, "", Door, "", Joins, "join 5 1 6\njoin 6 0 5\n");

        /// <summary>
        ///     Wall 6 alone (4000 long, 2700 high) with the window (1200 x 1200, sill 900, centre 3000), after the given
        ///     replacements.
        /// </summary>
        public static string Single(params string[] replace) => Host.Model(replace.Concat(new[] { Wall4, "", Wall5, "", Wall7, "", Door, "", Joins, "" }).ToArray());

        /// <summary>Wall 6 and the window, and wall 7 moved to end at wall 6's centre line 2000 mm from its start (a T).</summary>
        public static string Tee => Single(Wall7, "wall 7 3 1 3000 2000 6000 2000 2700 0 0\n", Joins, "join 7 1 6\n");

        public static CoreEngine Open(string model)
        {
            Document doc = Host.Load(model);
            var uidoc = new UIDocument(doc);
            foreach (Autodesk.Revit.DB.Wall wall in doc.Elements.OfType<Autodesk.Revit.DB.Wall>().ToList())
                uidoc.Selection.Elements.Insert(wall);
            var commandData = new ExternalCommandData(new UIApplication(doc));
            string message = "";
            var elements = new ElementSet();
            var context = new REXContext();
            new REXDirectRevitAccess().PresetContext(ref commandData, ref message, ref elements, ref context);
            Assert.True(new REXEnvironment(REXConst.ENG_DedicatedVersionName).LoadEngine(ref context));
            var app = new App();
            // Any message the extension would show the user fails the test with its caption and
            // text. The finally restores null so later tests see no handler.
            REXExtension.UserAnswer = (caption, text) => throw new Xunit.Sdk.XunitException("[" + caption + "] " + text);
            try { Assert.True(app.Create(ref context)); }
            finally { REXExtension.UserAnswer = null; }
            return ((HostApi.StudFramingExtension)app.Extension).GetCoreEngine();
        }

        private sealed class App : REX.ATimberFraming.Application
        {
            public REXExtension Extension => ApplicationRef.GetExtension();
        }
    }
}
