/*
 * Drives the timber framing extension through a host harness and checks what the program does at
 * the points where it is used. Each test builds a model text with Host.Model, runs the host with a
 * command such as "run", "clear" or "cancel", and then checks the printed output, the reloaded
 * document, or the extension's live state. Open and Dialog.Run hand a callback the open form so
 * assertions run while the dialog is shown, and then cancel it. Tests that need stored framing
 * data start from Framed, so a second run or dialog meets data written by the first run.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using HostApi;
using REX.ATimberFraming.Model;
using REX.Common;
using Xunit;
using Control = System.Windows.Forms.Control;
using Panel = System.Windows.Forms.Panel;
using Wall = Autodesk.Revit.DB.Wall;

namespace REX.ATimberFraming.Tests
{
    /// <summary>
    ///     The plain slips mended in src/ (shared/gaps/slips.md), each seen where the program meets it.
    /// </summary>
    public class SlipTests
    {
        /// <summary>
        ///     room.model with its walls made curtain walls: none can be framed.
        /// </summary>
        private static string CurtainRoom() => Host.Model("walltype 3 Basic", "walltype 3 Curtain");

        /// <summary>
        ///     Starts the host on the model, lets <paramref name="look" /> see the extension once its form is open, then cancels.
        /// </summary>
        private static string Open(string model, Action<StudFramingExtension> look) =>
            Dialog.Run(model, "cancel", f => look((StudFramingExtension)f.ThisExtension));

        /// <summary>
        ///     A fresh room.model after a first Run: studs placed, data stored on the walls.
        /// </summary>
        private static string Framed()
        {
            // Asserting success here means a later failure points at the step under test, not at
            // the setup run.
            string model = Host.Model();
            Assert.Contains("Result: Succeeded", Host.Run(model, "run"));
            return model;
        }

        /// <summary>
        /// Keeps only family instances whose integer REX:HostId parameter equals the given wall id,
        /// and sorts their ids so two arrays compare in a stable order.
        /// </summary>
        private static int[] StudsOf(Document doc, int wall) =>
            doc.Elements.OfType<FamilyInstance>().Where(i => i.Parameters.Any(p => p.Definition.Name == "REX:HostId" && p.AsInteger() == wall))
                .Select(i => i.Id.IntegerValue).OrderBy(i => i).ToArray();

        /// <summary>
        /// Searches every descendant, not just direct children. Single throws when no control or
        /// more than one control has the name, so a renamed or duplicated control fails the test
        /// instead of one being picked silently.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        [Fact]
        public void LoadedDataKeepsTheIdsOfTheStudsPlacedLastTime()
        {
            string model = Framed();
            int[] placed = StudsOf(Host.Load(model), 4);
            int[] loaded = null;
            // When the stored data has no entry for wall 4, loaded becomes an empty array, which
            // then fails the comparison with placed.
            Open(model, ext => loaded = ((Data)ext.GetData()).OldStuds.StudInfoIds.TryGetValue(4, out var ids) ? ids.OrderBy(i => i).ToArray() : new int[0]);
            // Without this check, an empty placed array would equal an empty loaded array and the
            // test would pass vacuously.
            Assert.NotEmpty(placed);
            Assert.Equal(placed, loaded);
        }

        [Fact]
        public void RemoveFromHostsLoadsEachWallIntoItsOwnAssembly()
        {
            string model = Framed();
            bool removed = false;
            Document doc = null;
            Open(model, ext =>
            {
                removed = ext.GetCoreEngine().RemoveFromHosts(); // the state Clear meets: OnSetDialogs left no current assembly
                doc = ext.Revit.ActiveDocument;
            });
            Assert.True(removed);
            // Every family instance left in the document must still have a host element.
            Assert.DoesNotContain(doc.Elements.OfType<FamilyInstance>(), i => i.Host == null);
            // Each wall's stored framing string must be cleared to empty, not just shortened.
            Assert.All(doc.Elements.OfType<Wall>(), w => Assert.Equal("", w.Parameters.Single(p => p.Definition.Name == "REX:REX.ATimberFraming").AsString()));
        }

        [Fact]
        public void ClearPassesOverASelectedWallThatWasSkipped()
        {
            // The second text takes the place of the first, which adds curtain wall type 15 and
            // wall 16 ahead of the join line. Run therefore meets one wall it can't frame.
            string model = Host.Model("\njoin 4 0 7", "\nwalltype 15 Curtain - C\nwall 16 15 1 0 2500 6000 2500 2700 0 0\njoin 4 0 7");
            Assert.Contains("Result: Succeeded", Host.Run(model, "run"));
            string output = Host.Run(model, "clear");
            Assert.DoesNotContain("Error:", output);
            Assert.Contains("0 studs", output);
            // SingleOrDefault with ?? "" treats a wall that lacks the parameter, such as the
            // skipped curtain wall, the same as one whose data was cleared.
            Assert.All(Host.Load(model).Elements.OfType<Wall>(), w => Assert.Equal("", w.Parameters.SingleOrDefault(p => p.Definition.Name == "REX:REX.ATimberFraming")?.AsString() ?? ""));
        }

        [Fact]
        public void EditBoxRefusesAValueOutsideItsRange()
        {
            Dialog.Run(Host.Model(), "cancel", form =>
            {
                Control box = Dialog.Find<Control>(Dialog.Find<Control>(Dialog.Page(form, 1, 1), "SubPanelStuds"), "rexEditBoxNumVInt");
                WallAssembly wall = ((StudFramingExtension)form.ThisExtension).GetCoreEngine().GetCurrentWallAssembly();
                // One value lies below the box's range and one lies above it.
                foreach (string typed in new[] { "-3", "5000" })
                {
                    Dialog.Type(box, typed);
                    // After each refused entry, the assembly still holds its earlier count of 2.
                    Assert.Equal(2, wall.NumIntStuds);
                }
            });
        }

        [Fact]
        public void ModelWithIdsNotInDefinitionOrderLoadsAgainAfterARun()
        {
            // Three pairs of replacements move the level to id 30 and the wall type to id 20, and
            // point the wall at them. Ids then no longer follow the order of definition.
            string model = Host.Model("level 1 ", "level 30 ", "walltype 3 ", "walltype 20 ", " 3 1 ", " 20 30 ");
            Assert.Contains("Result: Succeeded", Host.Run(model, "run"));
            // The second run has to read back the data stored by the first run, with the
            // renumbered ids.
            Assert.Contains("Result: Succeeded", Host.Run(model, "run"));
        }

        [Fact]
        public void ErrorsOfAFailedPreparationAreShownAtTheStart()
        {
            // Even with "cancel", where nothing is framed, the output has to carry the preparation
            // error. The message therefore has to be reported when the dialog starts.
            string output = Host.Run(CurtainRoom(), "cancel");
            Assert.Contains("Curtain walls are not supported", output);
        }

        [Fact]
        public void FreeStudKeepsItsTypeWhenSavedAndLoaded()
        {
            var wall = new WallAssembly();
            var stud = new Stud(wall.Orientation) { Type = StudType.FreePosition };
            // Gives the stud geometry, so OnSave has a complete free stud to write.
            stud.BuildGeometry(1, 0.1, 1, 2, wall.IntSection, wall.IntMaterial.Name);
            wall.FreeStuds.Add(stud);
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            Assert.True(wall.OnSave(ref writer, 1));
            // Reads from a fresh stream over a copy of the written bytes, starting at position
            // zero, with the same version 1 used for writing.
            var reader = new BinaryReader(new MemoryStream(stream.ToArray()));
            var loaded = new WallAssembly();
            Assert.True(loaded.OnLoad(ref reader, 1));
            Assert.Equal(StudType.FreePosition, loaded.FreeStuds.Cast<Stud>().Single().Type);
        }

        [Fact]
        public void DialogsShowNoDeadOrBlankedInputs()
        {
            Open(Host.Model(), ext =>
            {
                // slip 7: the sill's first member keeps its caption
                Assert.Equal("First sill member", Find<GroupBox>(ext.GetOpeningStudSillControl(), "groupBox1").Text);
                // slip 8: second-member groups nothing reads are hidden
                foreach (Control page in new Control[] { ext.GetStudBottomControl(), ext.GetOpeningStudSillControl(), ext.GetConnectionControl() })
                    Assert.False(ShownOnItsPage(Find<GroupBox>(page, "groupBox2")), page.Name + ".groupBox2 is shown");
                // slip 9: display-only boxes take no edits
                foreach (string box in new[] { "rexEditBoxHeight", "rexEditBoxLength", "rexEditBoxThickness", "rexEditBoxThicknessCore" })
                    Assert.True(Find<TextBoxBase>(ext.GetWallAssemblyControl(), box).ReadOnly, box);
                // These are the opening page's size and position boxes, as opposed to the wall
                // page boxes checked above.
                foreach (string box in new[] { "rexEditBoxHeight", "rexEditBoxLength", "rexEditBoxPositionX", "rexEditBoxPositionY" })
                    Assert.True(Find<TextBoxBase>(ext.GetOpeningControl(), box).ReadOnly, box);
            });
        }

        /// <summary>
        ///     Whether the control is shown once the tab pages holding it are selected.
        /// </summary>
        private static bool ShownOnItsPage(Control control)
        {
            // Walks from the control up to the root and selects each enclosing tab page. WinForms
            // reports Visible as false for a control on an unselected tab even when the control
            // itself isn't hidden.
            for (Control c = control; c != null; c = c.Parent)
                if (c is TabPage page)
                    ((TabControl)page.Parent).SelectedTab = page;
            return control.Visible;
        }

        [Fact]
        public void CurrentWallTabWithNoWallsOpens()
        {
            // Passes as long as selecting the tab throws nothing, since no wall can be framed and
            // so there is no current wall.
            Open(CurtainRoom(), ext => ext.GetFramingView().SelectTab(1));
        }

        [Fact]
        public void OpeningUnderTheMouseIsHighlightedAtOnce()
        {
            bool highlighted = false;
            Open(Host.Model(), ext =>
            {
                // Collects the openings from every wall before moving the mouse, so any of them
                // can count as highlighted.
                var openings = ext.GetCoreEngine().GetFloor().WallAssemblies.SelectMany(w => w.Openings).ToList();
                ext.GetCoreEngine().SetCurrentWallAssembly(ext.GetCoreEngine().GetFloor().WallAssemblies.First(w => w.Openings.Count > 0));
                ext.GetFramingView().SelectTab(1); // the current wall, seen from the front
                Panel panel = ext.GetFramingView().GetViewPanel();
                MethodInfo move = typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance);
                // Scans the panel on a 16-pixel grid and stops at the first point where an opening
                // is highlighted.
                for (int y = 0; y < panel.Height && !highlighted; y += 16)
                    for (int x = 0; x < panel.Width && !highlighted; x += 16)
                    {
                        move.Invoke(panel, new object[] { new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0) }); // off the wall first
                        move.Invoke(panel, new object[] { new MouseEventArgs(MouseButtons.None, 0, x, y, 0) });
                        // A Modulate value above zero is taken as the opening being highlighted.
                        highlighted = openings.Any(o => o.Modulate > 0);
                    }
            });
            Assert.True(highlighted);
        }

        [Fact]
        public void CurrentWallTabOpensInALowerWindow()
        {
            Exception failure = null;
            var start = new Thread(() => // on its own thread, so that a hang fails the test instead of stalling the run
            {
                try { Open(Host.Model(), ext => { ext.GetFramingView().FindForm().Height = 400; /* lower than at the first show */ ext.GetFramingView().SelectTab(1); }); }
                catch (Exception e) { failure = e; }
            }) { IsBackground = true };
            start.Start();
            // Waits at most 60 seconds for the dialog to open, resize and switch tabs.
            bool done = start.Join(TimeSpan.FromSeconds(60));
            if (!done)
                start.Abort(); // lets the dialog's finally blocks unhook it from the next tests
            Assert.True(done, "the dialog hangs");
            // Exceptions thrown on the worker thread don't reach xUnit on their own, so they are
            // captured in failure and checked here.
            Assert.Null(failure);
        }
    }
}
