/*
 * End-to-end tests that run the host on a fresh temporary copy of room.model with one button
 * ("run", "cancel" or "clear"), then reload the saved model to inspect it. They check placed studs
 * and the walls' stored data, or compare the host's printed output. Each test makes its own copy
 * through Host.Model, so no test sees another's edits.
 */
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using REX.ATimberFraming.Resources.Strings;
using Xunit;

namespace REX.ATimberFraming.Tests
{
    public class JobTests
    {
        /// <summary>
        /// Studs are family instances with no host that are placed along a curve, so hosted
        /// instances such as doors and windows are left out.
        /// </summary>
        private static FamilyInstance[] Studs(Document doc) => doc.Elements.OfType<FamilyInstance>().Where(i => i.Host == null && i.Location is LocationCurve).ToArray();

        /// <summary>The walls carrying the extension's stored data.</summary>
        private static Wall[] Framed(Document doc) => doc.Elements.OfType<Wall>()
            .Where(w => w.Parameters.Any(p => p.Definition.Name.StartsWith("REX:") && p.StorageType == StorageType.String && !string.IsNullOrEmpty(p.AsString()))).ToArray();

        [Fact]
        public void RunPlacesStudsAndStoresDataOnWalls()
        {
            string model = Host.Model();
            string output = Host.Run(model, "run");
            Document doc = Host.Load(model);
            Assert.Contains("Result: Succeeded", output);
            Assert.NotEmpty(Studs(doc));
            // Exactly four walls must end up with a non-empty string parameter whose name starts
            // with "REX:".
            Assert.Equal(4, Framed(doc).Length);

            // a door family with no structural material, as Revit's door families have
            string door = Host.Model("family 8 0 ", "family 8 - ");
            Assert.Contains("Result: Succeeded", Host.Run(door, "run"));
            Assert.NotEmpty(Studs(Host.Load(door)));
        }

        [Fact]
        public void CancelPlacesNoStudsAndChangesNothing()
        {
            string model = Host.Model();
            // The lines are sorted before comparing, so a save that only reorders lines still
            // passes, but any changed, added or removed line fails.
            string[] before = File.ReadAllLines(model).OrderBy(l => l).ToArray();
            Host.Run(model, "cancel");
            Assert.Equal(before, File.ReadAllLines(model).OrderBy(l => l));
        }

        [Fact]
        public void ClearRemovesStudsAndStoredData()
        {
            string model = Host.Model();
            Host.Run(model, "run");
            string output = Host.Run(model, "clear");
            Document doc = Host.Load(model);
            Assert.Contains("Result: Succeeded", output);
            Assert.Empty(Studs(doc));
            Assert.Empty(Framed(doc));
        }

        [Fact]
        public void SecondRunKeepsTheSettingsChosenBeforeAndReplacesTheStuds()
        {
            string model = Host.Model();
            // The first run sets a 200 mm spacing on wall index 1 through the dialog, and the
            // second run makes no edits. Equal stud lists, compared without ids, show that the
            // setting came back from the wall's stored data.
            string first = Dialog.Run(model, "run", form => Dialog.Spacing(form, 1, "200"));
            int[] firstIds = Studs(Host.Load(model)).Select(s => s.Id.IntegerValue).ToArray();
            string second = Host.Run(model, "run");
            Assert.Equal(Dialog.Studs(first).OrderBy(s => s), Dialog.Studs(second).OrderBy(s => s));
            // No id from the first run survives, so the old studs were removed rather than reused.
            Assert.Empty(Studs(Host.Load(model)).Select(s => s.Id.IntegerValue).Intersect(firstIds));
        }

        [Fact]
        public void WallsItCannotFrameGiveTheProgramsWarning()
        {
            // Warnings are printed as "[module name] Warning: " followed by the text.
            string caption = "[" + Texts.RexModuleNameText() + "] Warning: ";
            string curtain = Host.Run(Host.Model("Basic Finish1:12.5:2,Structure:140:14,Finish2:12.5:2", "Curtain -"), "run");
            Assert.Contains(caption + Texts.RexNotSupportedCurtainWallText(), curtain);
            // Each line starting with wall, door, window or join is changed to start with "#".
            string none = Host.Run(Host.Model("\nwall ", "\n#", "\ndoor ", "\n#", "\nwindow ", "\n#", "\njoin ", "\n#"), "run");
            Assert.Contains(caption + Texts.RexNoWallsText(), none);
            Assert.All(new[] { curtain, none }, o => Assert.Contains("0 studs", o));
        }
    }
}
