using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using REX.ATimberFraming.Model;
using Xunit;
using Point = REX.ATimberFraming.Model.Point;

namespace REX.ATimberFraming.Tests
{
    /// <summary>
    ///     The framing of wall 6 (4000 x 2700 mm) with its window (X 2400..3600, Z 900..2100 mm), as the engine sets it up
    ///     and the dialogs change it (a setting, then Generate). Positions in mm, worked out by hand from the defaults the
    ///     engine gives: studs 2x4 upright (50.8 wide), plates turned flat (50.8 high), one plate top and bottom, one end
    ///     stud each end, boards of 1219.2 with 2 intermediates between joints, header and sill of the opening's width,
    ///     one jack and one king stud each side.
    /// </summary>
    public class FramingTests
    {
        /// <summary>
        /// Stud width, top of the bottom plate and underside of the top plate, in mm. One flat 50.8
        /// plate at each end of the 2700 wall means studs run from 50.8 to 2649.2.
        /// </summary>
        private const double W = 50.8, Zb = 50.8, Zt = 2700 - 50.8;

        [Fact]
        public void WindowWallIsFramedWhereTheSettingsPlaceEachMember()
        {
            WallAssembly a = Wall(Engine.Single());
            // Grid centres are 406.4 apart, a 1219.2 board split by 2 intermediates. The 6th to
            // 8th (2438.4, 2844.8, 3251.2) lie over the window's 2400..3600, so they appear below
            // as cut pieces.
            double step = 1219.2 / 3, c6 = 6 * step, c7 = 7 * step, c8 = 8 * step;
            var expected = new List<string>
            {
                Row(StudType.Bottom, 0, 0, 4000, 50.8),
                Row(StudType.Top, 0, Zt, 4000, 2700),
                Row(StudType.Left, 0, Zb, W, Zt),
                Row(StudType.Right, 4000 - W, Zb, 4000, Zt),
                // header over, sill under the opening; jack beside it (cut at the header top), king beside the jack
                Row(StudType.TopOpening, 2400, 2100, 3600, 2100 + 50.8),
                Row(StudType.BottomOpening, 2400, 900 - 50.8, 3600, 900),
                Row(StudType.LeftOpeningMiddle, 2400 - W, Zb, 2400, 2150.8),
                Row(StudType.LeftOpeningTop, 2400 - W, 2150.8, 2400, Zt),
                Row(StudType.KingStudWindow, 2400 - 2 * W, Zb, 2400 - W, Zt),
                Row(StudType.RightOpeningMiddle, 3600, Zb, 3600 + W, 2150.8),
                Row(StudType.RightOpeningTop, 3600, 2150.8, 3600 + W, Zt),
                Row(StudType.KingStudWindow, 3600 + W, Zb, 3600 + 2 * W, Zt),
                // the grid, centred every 1219.2 / 3: mains at the joints, intermediates between
                Row(StudType.Intermediate, step - W / 2, Zb, step + W / 2, Zt),
                Row(StudType.Intermediate, 2 * step - W / 2, Zb, 2 * step + W / 2, Zt),
                Row(StudType.Main, 3 * step - W / 2, Zb, 3 * step + W / 2, Zt),
                Row(StudType.Intermediate, 4 * step - W / 2, Zb, 4 * step + W / 2, Zt),
                Row(StudType.Intermediate, 5 * step - W / 2, Zb, 5 * step + W / 2, Zt),
                // grid studs in the opening's zone: cut by header and sill; the 9th (at 3657.6) falls on jack and king
                Row(StudType.MainOpeningTop, c6 - W / 2, 2150.8, c6 + W / 2, Zt),
                Row(StudType.MainOpeningBottom, c6 - W / 2, Zb, c6 + W / 2, 849.2),
                Row(StudType.IntermediateOpeningTop, c7 - W / 2, 2150.8, c7 + W / 2, Zt),
                Row(StudType.IntermediateOpeningBottom, c7 - W / 2, Zb, c7 + W / 2, 849.2),
                Row(StudType.IntermediateOpeningTop, c8 - W / 2, 2150.8, c8 + W / 2, Zt),
                Row(StudType.IntermediateOpeningBottom, c8 - W / 2, Zb, c8 + W / 2, 849.2),
            };
            // Both sides are sorted because the order of Studs is not part of the rule. Duplicates
            // still count, so a stud placed twice fails. Row rounds to 0.1 mm, which absorbs float
            // noise.
            Assert.Equal(expected.OrderBy(s => s, StringComparer.Ordinal), a.Studs.Select(Row).OrderBy(s => s, StringComparer.Ordinal));

            // What PlaceStuds needs of each: a face, and start/end mid points at the ends of its axis
            foreach (Stud s in a.Studs)
            {
                Assert.True(s.HasFaceRef);
                // The axis length is the stud's length: Dimension.X for a beam, Dimension.Z for a
                // column. The tolerance is 6 decimals of a metre.
                Assert.Equal(s.IsBeam ? s.Dimension.X : s.Dimension.Z, Point.Dist(s.GetLocalStartMidPoint(), s.GetLocalEndMidPoint()), 6);
                // Only a beam's axis moves along X; a column's two mid points share X.
                Assert.Equal(s.IsBeam, s.GetLocalStartMidPoint().X != s.GetLocalEndMidPoint().X);
            }
        }

        [Fact]
        public void ChangedSettingsMoveTheStuds()
        {
            WallAssembly a = Wall(Engine.Single());

            // Three intermediates per board: centres every 304.8
            a.NumIntStuds = 3;
            a.Generate();
            // 1219.2 / 4 = 304.8. Centres from 2438.4 on fall in the window's zone and become
            // opening types, so the plain intermediates stop at 2133.6.
            Assert.Equal(new[] { 304.8, 609.6, 914.4, 1524, 1828.8, 2133.6 }, Centres(a, StudType.Intermediate));
            Assert.Equal(new[] { 2743.2, 3048, 3352.8 }, Centres(a, StudType.IntermediateOpeningTop));
            // Reset, so each step below differs from the defaults by one setting only.
            a.NumIntStuds = 2;

            // Boards of 1000: mains at 1000 and 2000, the one at 3000 cut by the window
            a.PanelLength = 1.0;
            // PanelLength is in metres: 1.0 is 1000 mm.
            a.Generate();
            Assert.Equal(new[] { 1000.0, 2000 }, Centres(a, StudType.Main));
            Assert.Equal(new[] { 3000.0 }, Centres(a, StudType.MainOpeningTop));
            // 1.2192 m is the default 1219.2 mm board.
            a.PanelLength = 1.2192;

            // Top configuration 4: the flat plate and an upright one under it; the studs stop under both
            a.TopConfigurationIdx = 4;
            // The configuration is applied through UpdateTopSection before Generate, in the order
            // the dialogs use.
            a.UpdateTopSection();
            a.Generate();
            // The upright plate is 101.6 high: 2700 - 50.8 - 101.6 = 2547.6 up to 2649.2, with the
            // flat one from 2649.2 to 2700.
            Assert.Equal(new[] { Row(StudType.Top, 0, 2700 - 50.8 - 101.6, 4000, 2700 - 50.8), Row(StudType.Top, 0, 2700 - 50.8, 4000, 2700) },
                a.Studs.Where(s => s.Type == StudType.Top).Select(Row).OrderBy(s => s, StringComparer.Ordinal));
            Assert.Equal(2547.6, Top(a.Studs.Single(s => s.Type == StudType.Left)), 1);
            // 0.1 mm of slack for rounding in the mm conversion.
            Assert.All(a.Studs.Where(s => s.IsColumn), s => Assert.True(Top(s) <= 2547.6 + 0.1));
            a.TopConfigurationIdx = 1;
            a.UpdateTopSection();

            // End configuration 2 at the start: three studs side by side
            a.LRConnections[0].Index = 2;
            a.Generate();
            // Three 50.8 studs from 0: centres 25.4, 76.2, 127.
            Assert.Equal(new[] { 25.4, 76.2, 127 }, Centres(a, StudType.Left));

            // King configuration 3 (as the king stud page sets it): two jacks and two kings each side; header and sill
            // now span the jacks, so the jacks stand under the header and are cut by the sill
            Opening o = a.Openings[0];
            o.KingConfigurationIdx = 3;
            // Recomputes the header and sill span from the king configuration; Generate alone is
            // not relied on for it.
            o.UpdateHeaderAndSillLength();
            o.Owner.Generate();
            // HeaderLength is in metres: 1200 + 4 x 50.8 = 1403.2 mm, two jacks each side.
            Assert.Equal(1200 + 4 * W, o.HeaderLength * 1000, 6);
            // With jacks on 2400 - 2W..2400, the kings sit on 2400 - 4W..2400 - 2W, centred at
            // 2222.2 and 2273.0 (mirrored at 3600).
            Assert.Equal(new[] { 2400 - 3.5 * W, 2400 - 2.5 * W, 3600 + 2.5 * W, 3600 + 3.5 * W }, Centres(a, StudType.KingStudWindow));
            // The jacks now run from the sill top (900) to the header underside (2100).
            Assert.Equal(new[] { Row(StudType.LeftOpeningMiddle, 2400 - 2 * W, 900, 2400 - W, 2100), Row(StudType.LeftOpeningMiddle, 2400 - W, 900, 2400, 2100) },
                a.Studs.Where(s => s.Type == StudType.LeftOpeningMiddle).Select(Row).OrderBy(s => s, StringComparer.Ordinal));
            // Below the sill, whose underside is 900 - 50.8 = 849.2, each of the two jacks has a
            // bottom piece ending there.
            Assert.Equal(2, a.Studs.Count(s => s.Type == StudType.LeftOpeningBottom && Math.Abs(Top(s) - 849.2) < 0.1));
            // Above the header, whose top is 2100 + 50.8 = 2150.8, two top pieces start on the
            // right.
            Assert.Equal(2, a.Studs.Count(s => s.Type == StudType.RightOpeningTop && Math.Abs(s.Position.Z * 1000 - 2150.8) < 0.1));
        }

        [Fact]
        public void SavedAssemblyAndOpeningLoadBackWithEverySetting()
        {
            // A wall with a window and a T (so a T/X connection is saved too); every setting off its default
            WallAssembly a = Wall(Engine.Tee);
            Opening o = a.Openings[0];
            a.IsReadOnly = true;
            a.LeftSection = new Section(1, "2x6", 0.038, 0.14, false);
            a.RightSection = new Section(2, "2x8", 0.038, 0.184, true);
            a.IntSection = new Section(3, "3x4", 0.063, 0.089, false);
            a.LeftMaterial = new Material("Oak");
            a.RightMaterial = new Material("Ash");
            a.IntMaterial = new Material("Pine");
            a.LeftOffset = 0.011;
            a.RightOffset = 0.012;
            a.TopSection = new SectionPair { First = new Section(4, "2x3", 0.038, 0.063, true), Second = new Section(5, "2x10", 0.038, 0.235, false) };
            a.BottomSection = new SectionPair { First = new Section(6, "4x4", 0.089, 0.089, true), Second = new Section(7, "1x4", 0.019, 0.089, false) };
            a.TopConfigurationIdx = 5;
            a.BottomConfigurationIdx = 3;
            // Applied after both configuration indices are set, so the section pairs reflect the
            // new configurations.
            a.UpdateTopSection();
            a.UpdateBottomSection();
            a.TopMaterial1 = new Material("Fir");
            a.TopMaterial2 = new Material("Larch");
            a.BottomMaterial1 = new Material("Spruce");
            a.BottomMaterial2 = new Material("Cedar");
            a.TopOffset = 0.013;
            a.BottomOffset = 0.014;
            a.PanelLength = 1.25;
            a.PanelOffset = 0.3;
            a.PanelHeight = 1.1;
            a.NumIntStuds = 4;
            a.UserDefinedCripples = true;
            a.NumCripplesOver = 5;
            a.NumCripplesBeneath = 6;
            a.IntHStudsExist = true;
            a.LRConnections[0].Index = 4;
            a.LRConnections[1].Index = 6;
            a.LRConnections[1].Material = new Material("Beech");
            Connection tee = Assert.Single(a.TXConnections);
            tee.Index = 3;
            tee.Section = new Section(8, "2x12", 0.038, 0.286, true);
            tee.Material = new Material("Birch");
            // AddStud puts the stud in Studs. It is moved to FreeStuds, the list compared after
            // loading.
            Stud free = a.AddStud();
            free.Type = StudType.FreePosition;
            free.SetLocalStartMidPoint(new Point(1.5, 0, 0.1));
            free.SetLocalEndMidPoint(new Point(1.5, 0, 2.0));
            a.Studs.Remove(free);
            a.FreeStuds.Add(free);
            o.HeaderConfigurationIdx = 4;
            o.SillConfigurationIdx = 2;
            o.KingConfigurationIdx = 1;
            o.HeaderSection = new SectionPair { First = new Section(9, "2x6", 0.038, 0.14, true), Second = new Section(10, "2x8", 0.038, 0.184, false) };
            o.SillSection = new SectionPair { First = new Section(11, "2x3", 0.038, 0.063, false), Second = new Section(12, "2x4", 0.038, 0.089, true) };
            o.UpdateHeaderSection();
            o.UpdateSillSection();
            o.KingSection = new Section(13, "3x6", 0.063, 0.14, false);
            o.HeaderMaterial1 = new Material("Elm");
            o.HeaderMaterial2 = new Material("Maple");
            o.KingMaterial = new Material("Teak");
            o.SillMaterial1 = new Material("Walnut");
            o.SillMaterial2 = new Material("Cherry");
            o.HeaderOffset = 0.015;
            o.SillOffset = 0.016;
            o.KingOffset = 0.017;
            o.UpdateHeaderAndSillLength();
            // Set after the length update, so the saved sill length is one that update did not
            // compute.
            o.SillLength = 1.5;

            // Saved as Data saves them, loaded as Data loads them (temporary objects, then ReLoad onto a fresh engine's)
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            // Wall and opening share one stream and must be read back in this same order.
            Assert.True(a.OnSave(ref writer, 1));
            Assert.True(o.OnSave(ref writer, 1));
            // Rewind; the writer leaves the position at the end.
            stream.Position = 0;
            var reader = new BinaryReader(stream);
            // A fresh engine's wall receives the loaded settings, so nothing carries over from a.
            WallAssembly b = Wall(Engine.Tee);
            var loaded = new WallAssembly();
            Assert.True(loaded.OnLoad(ref reader, 1));
            var loadedOpening = new Opening();
            Assert.True(loadedOpening.OnLoad(ref reader, 1));
            // The two loads consume exactly the bytes written, no more and no less.
            Assert.Equal(stream.Length, stream.Position);
            // Id and Name are not part of Settings, so they are checked here.
            Assert.Equal(a.Id, loaded.Id);
            Assert.Equal(o.Name, loadedOpening.Name);
            b.ReLoad(loaded);
            b.Openings[0].ReLoad(loadedOpening);

            // Doubles are compared in "R" format, so any change in a saved value fails, however
            // small.
            Assert.Equal(Settings(a), Settings(b));
            Assert.Equal(Settings(o), Settings(b.Openings[0]));
            Assert.Equal(a.FreeStuds.Select(Axis), b.FreeStuds.Select(Axis));
        }

        [Fact]
        public void OpeningKindCripplesBlockingAndJunctionsFollowTheirRules()
        {
            // A door (900 x 2100 at 3000) has no sill and nothing under it, cuts the bottom plate, and has door king studs
            WallAssembly door = Wall(Engine.Single("window 13 11 6 3000 1200 1200 900", "door 13 9 6 3000 900 2100 0"));
            Assert.Equal(OpeningType.Door, door.Openings[0].Type);
            Assert.DoesNotContain(door.Studs, s => s.Type == StudType.BottomOpening || s.Type == StudType.MainOpeningBottom ||
                s.Type == StudType.IntermediateOpeningBottom || s.Type == StudType.LeftOpeningBottom || s.Type == StudType.RightOpeningBottom);
            // The bottom plate is cut at the door's edges, 3000 ∓ 450.
            Assert.Equal(new[] { Row(StudType.Bottom, 0, 0, 2550, 50.8), Row(StudType.Bottom, 3450, 0, 4000, 50.8) },
                door.Studs.Where(s => s.Type == StudType.Bottom).Select(Row).OrderBy(s => s, StringComparer.Ordinal));
            // One jack beside each door edge, then the king: king centres 1.5 W out from 2550 and
            // 3450.
            Assert.Equal(new[] { 2550 - 1.5 * W, 3450 + 1.5 * W }, Centres(door, StudType.KingStudDoor));
            // The grid centres 2844.8 and 3251.2 are the ones inside 2550..3450.
            Assert.Equal(new[] { 2844.8, 3251.2 }, Centres(door, StudType.IntermediateOpeningTop));

            // User-defined cripples: 3 over the window and 1 beneath, evenly spread over its width, instead of the grid's
            WallAssembly a = Wall(Engine.Single());
            a.UserDefinedCripples = true;
            a.NumCripplesOver = 3;
            a.NumCripplesBeneath = 1;
            a.Generate();
            // Three cripples over 1200 mm: 1200 / 4 = 300 apart from 2400, so 2700, 3000, 3300.
            // One beneath: 1200 / 2, so 3000.
            Assert.Equal(new[] { 2700.0, 3000, 3300 }, Centres(a, StudType.IntermediateOpeningTop));
            Assert.Equal(new[] { 3000.0 }, Centres(a, StudType.IntermediateOpeningBottom));
            // The grid main at 2438.4 stays; only the intermediates give way to the user's count.
            Assert.Equal(new[] { 2438.4 }, Centres(a, StudType.MainOpeningTop));
            a.UserDefinedCripples = false;

            // Blocking at every 1200 of height (rows at 1200 and 2400), between neighbouring studs: the lower row skips
            // the window (7 pieces), the upper one runs over it between the cripples (11 pieces)
            a.IntHStudsExist = true;
            a.PanelHeight = 1.2;
            a.Generate();
            // Rows are grouped by bottom Z in mm, rounded to 0.1, so float noise does not split a
            // row.
            var rows = a.Studs.Where(s => s.Type == StudType.Horizontal).GroupBy(s => Math.Round(s.Position.Z * 1000, 1)).OrderBy(g => g.Key).ToList();
            // Each 101.6-high piece is centred on its row: its bottom lies 50.8 below 1200 and
            // 2400.
            Assert.Equal(new[] { 1200 - 50.8, 2400 - 50.8 }, rows.Select(g => g.Key));
            Assert.Equal(new[] { 7, 11 }, rows.Select(g => g.Count()));
            // X here is in metres: no lower piece overlaps the window's 2.4..3.6.
            Assert.DoesNotContain(rows[0], s => s.Position.X < 3.6 && s.Position.X + s.Dimension.X > 2.4);
            Assert.All(a.Studs.Where(s => s.Type == StudType.Horizontal), s => Assert.Equal(0.1016, s.Dimension.Z, 6));

            // A T: wall 7 ends on wall 6 at 2000 from its start. The through wall (6) gets the junction studs (configuration
            // 0: two studs turned flat, one each side of the centre line); the joining wall gets none
            Floor floor = Engine.Open(Engine.Tee).GetFloor();
            WallAssembly a6 = floor.WallAssemblies[0], a7 = floor.WallAssemblies[1];
            Connection t6 = Assert.Single(a6.TXConnections), t7 = Assert.Single(a7.TXConnections);
            Assert.Equal(ConnectionType.T, t6.Type);
            Assert.Equal(7, t6.SlaveId);
            Assert.Equal(7, t7.SlaveId);
            // Two decimals of a metre accept the 1.7 mm offset (2.0017 rounds to 2.00).
            Assert.Equal(2.0, t6.XPoint.X, 2); // measured to wall 7's end at wall 6's face: 1.7 mm off the centre line
            List<Stud> junction = a6.Studs.Where(s => s.From == StudFrom.FromWall && s.Type == StudType.Intermediate).ToList();
            Assert.Equal(2, junction.Count);
            // Each junction stud is centred on the connection point along the wall.
            Assert.All(junction, s => Assert.Equal(t6.XPoint.X, s.Position.X + s.Dimension.X / 2, 4));
            Assert.All(junction, s => Assert.Equal(0.1016, s.Dimension.X, 6));
            // Y positions of ∓25.4 mm put one stud each side of the wall's centre line.
            Assert.Equal(new[] { -0.0254, 0.0254 }, junction.Select(s => Math.Round(s.Position.Y, 6)).OrderBy(y => y));
            Assert.DoesNotContain(a7.Studs, s => s.From == StudFrom.FromWall && s.Type == StudType.Intermediate);
        }

        #region Helpers

        /// <summary>
        /// The first wall assembly of the opened model's floor; the tests treat it as wall 6.
        /// </summary>
        private static WallAssembly Wall(string model) => Engine.Open(model).GetFloor().WallAssemblies[0];

        /// <summary>
        /// Arguments come as (x0, z0, x1, z1) but print as x range then z range. Invariant culture
        /// and 0.1 mm rounding make the strings compare the same on any locale.
        /// </summary>
        private static string Row(StudType type, double x0, double z0, double x1, double z1) =>
            string.Format(CultureInfo.InvariantCulture, "{0} x {1:F1}..{2:F1} z {3:F1}..{4:F1}", type, x0, x1, z0, z1);

        /// <summary>
        /// Stud geometry is in metres; Row takes mm.
        /// </summary>
        private static string Row(Stud s) =>
            Row(s.Type, s.Position.X * 1000, s.Position.Z * 1000, (s.Position.X + s.Dimension.X) * 1000, (s.Position.Z + s.Dimension.Z) * 1000);

        /// <summary>Top of a stud (mm).</summary>
        private static double Top(Stud s) => (s.Position.Z + s.Dimension.Z) * 1000;

        /// <summary>Centres along the wall (mm, to 0.1) of the studs of a type.</summary>
        private static double[] Centres(WallAssembly a, StudType type) =>
            a.Studs.Where(s => s.Type == type).Select(s => Math.Round((s.Position.X + s.Dimension.X / 2) * 1000, 1)).OrderBy(x => x).ToArray();

        /// <summary>
        /// F4 of a metre is 0.1 mm.
        /// </summary>
        private static string Axis(Stud s) => string.Format(CultureInfo.InvariantCulture, "{0} {1:F4},{2:F4} {3:F4},{4:F4}", s.Type,
            s.GetLocalStartMidPoint().X, s.GetLocalStartMidPoint().Z, s.GetLocalEndMidPoint().X, s.GetLocalEndMidPoint().Z);

        /// <summary>
        /// Uses the raw rHeight and rWidth with IsRotated, so a swap on rotation cannot hide a
        /// changed value.
        /// </summary>
        private static string S(Section s) => string.Format(CultureInfo.InvariantCulture, "{0}/{1}/{2}/{3}/{4}", s.Index, s.Name, s.rHeight, s.rWidth, s.IsRotated);

        private static string S(SectionPair p) => S(p.First) + "+" + S(p.Second) + string.Format(CultureInfo.InvariantCulture, "={0}x{1}", p.Height, p.Width);

        private static string S(Connection c) => c.Index + " " + S(c.Section) + " " + c.Material;

        /// <summary>
        /// Offsets and lengths use "R" so the comparison is exact, not rounded.
        /// </summary>
        private static string[] Settings(WallAssembly a) => new[]
        {
            a.IsReadOnly.ToString(), S(a.LeftSection), S(a.RightSection), S(a.IntSection), S(a.TopSection), S(a.BottomSection),
            a.LeftMaterial + " " + a.RightMaterial + " " + a.IntMaterial + " " + a.TopMaterial1 + " " + a.TopMaterial2 + " " + a.BottomMaterial1 + " " + a.BottomMaterial2,
            string.Join(" ", new double[] { a.LeftOffset, a.RightOffset, a.TopOffset, a.BottomOffset, a.PanelLength, a.PanelOffset, a.PanelHeight }.Select(d => d.ToString("R", CultureInfo.InvariantCulture))),
            string.Join(" ", a.TopConfigurationIdx, a.BottomConfigurationIdx, a.NumIntStuds, a.UserDefinedCripples, a.NumCripplesOver, a.NumCripplesBeneath, a.IntHStudsExist),
            string.Join(" | ", a.LRConnections.Concat(a.TXConnections).Select(S)),
        };

        private static string[] Settings(Opening o) => new[]
        {
            string.Join(" ", o.HeaderConfigurationIdx, o.SillConfigurationIdx, o.KingConfigurationIdx), S(o.HeaderSection), S(o.SillSection), S(o.KingSection),
            o.HeaderMaterial1 + " " + o.HeaderMaterial2 + " " + o.KingMaterial + " " + o.SillMaterial1 + " " + o.SillMaterial2,
            string.Join(" ", new double[] { o.HeaderOffset, o.SillOffset, o.KingOffset, o.HeaderLength, o.SillLength }.Select(d => d.ToString("R", CultureInfo.InvariantCulture))),
        };

        #endregion
    }
}
