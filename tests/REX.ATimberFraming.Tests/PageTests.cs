using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using HostApi;
using REX.ATimberFraming.Model;
using REX.Common;
using Xunit;
using Panel = System.Windows.Forms.Panel;

namespace REX.ATimberFraming.Tests
{
    /// <summary>
    ///     Plays the user on the open dialog: the host starts the program, the REX replacement raises
    ///     <see cref="REXExtensionForm.Opened"/>, the edit runs on it, then the host presses the button.
    /// </summary>
    internal static class Dialog
    {
        public static string Run(string model, string button, Action<REXExtensionForm> edit)
        {
            // The edit runs inside the host's Opened event, so its exceptions are caught and kept
            // here. Otherwise the host would see them first. If Opened fires more than once, only
            // the last failure is kept.
            ExceptionDispatchInfo failure = null;
            Action<REXExtensionForm> opened = f =>
            {
                try { edit(f); }
                catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); }
            };
            // Opened is static, so every dialog opened during this run gets the edit.
            REXExtensionForm.Opened += opened;
            try
            {
                string output = Host.Run(model, button);
                // The edit's exception is rethrown with its original stack once the host has
                // returned, and it replaces the host's output.
                failure?.Throw();
                return output;
            }
            finally { REXExtensionForm.Opened -= opened; }
        }

        /// <summary>The layout's tab pages.</summary>
        public static TabControl Tabs(Form form) => form.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<TabControl>()).Single();

        /// <summary>Picks the wall in the Geometry page's wall list, then shows the page; on the Opening page, picks the
        /// wall's first opening. Returns the page.</summary>
        public static Control Page(REXExtensionForm form, int page, int wall)
        {
            TabControl tabs = Tabs(form);
            // The wall list is on the Geometry page, so that page is shown before a wall is
            // picked.
            tabs.SelectedIndex = 0;
            Find<ComboBox>(tabs.TabPages[0], "comboBoxName").SelectedIndex = wall;
            tabs.SelectedIndex = page;
            // Page 4 is Opening. Setting index 0 throws when the picked wall has no openings.
            if (page == 4)
                Find<ComboBox>(tabs.TabPages[4], "comboBoxName").SelectedIndex = 0;
            return tabs.TabPages[page];
        }

        /// <summary>
        /// Depth-first and parent before children. The first match is returned, or null when none
        /// is found. A control with the right name but the wrong type is passed over and its
        /// children are searched.
        /// </summary>
        public static T Find<T>(Control root, string name) where T : Control =>
            root.Name == name && root is T t ? t : root.Controls.Cast<Control>().Select(c => Find<T>(c, name)).FirstOrDefault(c => c != null);

        /// <summary>Types the text into an edit box and presses Enter.</summary>
        public static void Type(Control box, string text)
        {
            box.Text = text;
            // OnKeyDown is protected, so reflection runs the box's own Enter handling. The text is
            // set first so that handler reads it.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        /// <summary>Types the stud spacing (mm) for the wall on the Studs and Blocking page.</summary>
        public static void Spacing(REXExtensionForm form, int wall, string mm) =>
            Type(Find<Control>(Find<Control>(Page(form, 1, wall), "SubPanelStuds"), "rexEditBoxLength"), mm);

        /// <summary>The studs the host printed, without their ids: "family:type points material M wall W".</summary>
        public static List<string> Studs(string output) =>
            Regex.Matches(output, @"^  \d+ (.*)$", RegexOptions.Multiline).Cast<Match>().Select(m => m.Groups[1].Value.TrimEnd('\r')).ToList();

        /// <summary>
        /// The space before "wall" stops wall 5 from matching lines ending "wall 15".
        /// </summary>
        public static List<string> Studs(string output, int wall) => Studs(output).Where(s => s.EndsWith(" wall " + wall)).ToList();
    }

    public class PageTests
    {
        /// <summary>room.model with a partition from wall 4 to wall 6 (T junctions on both).</summary>
        private static string Room() => Host.Model("join 4 0 7", "wall 15 3 1 0 2500 6000 2500 2700 0 0\njoin 4 0 7");

        /// <summary>What a run without edits places.</summary>
        private static readonly Lazy<string> Plain = new Lazy<string>(() => Host.Run(Room(), "run"));

        /// <summary>
        /// All descendants, parents first, without c itself.
        /// </summary>
        private static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));

        [Fact]
        public void DialogShowsSixPagesBesideTheViewFilledFromTheCurrentWall()
        {
            string output = Dialog.Run(Room(), "cancel", form =>
            {
                // This order fixes the page indexes used by Dialog.Page: 0 is Geometry and 4 is
                // Opening.
                Assert.Equal(new[] { "Geometry", "Studs and Blocking", "External Framing", "Connection", "Opening", "Free Position" },
                    Dialog.Tabs(form).TabPages.Cast<TabPage>().Select(p => p.Text));
                Control view = form.Controls.OfType<Panel>().Single(p => p.Dock == DockStyle.Fill);
                for (int i = 0; i < 6; i++)
                {
                    Control page = Dialog.Page(form, i, 0);
                    // The same single FramingView must stay in the fill panel whatever page is
                    // shown.
                    Assert.Equal("FramingView", view.Controls.Cast<Control>().Single().GetType().Name);
                    // Visible is true only for controls on the selected page, which Dialog.Page
                    // has just selected.
                    List<Control> shown = All(page).Where(c => c.Visible).ToList();
                    Assert.All(shown.Where(c => c is Label || c is GroupBox), c => Assert.NotEqual("", c.Text));
                    Assert.All(shown.OfType<REXExtensionControl>(), c => Assert.True(c.Enabled, c.Name));
                    Assert.All(shown.Where(c => c.Enabled).OfType<TextBox>(), c => Assert.NotEqual("", c.Text));
                    Assert.All(shown.Where(c => c.Enabled).OfType<ComboBox>(), c => Assert.True(c.SelectedIndex >= 0, c.Name));
                }
            });
            // Cancel still reports success.
            Assert.StartsWith("Result: Succeeded", output);
        }

        [Fact]
        public void GeometryPageExcludesTheWallFromFraming()
        {
            string output = Dialog.Run(Room(), "run", form =>
                Dialog.Find<CheckBox>(Dialog.Page(form, 0, 0), "checkBoxExclude").Checked = true);
            Assert.Empty(Dialog.Studs(output, 4));
            // In these tests, list index 0 is wall 4 in the host output and index 1 is wall 5.
            // Only the picked wall may lose its studs.
            Assert.Equal(Dialog.Studs(Plain.Value, 5), Dialog.Studs(output, 5));
        }

        /// <summary>
        ///     The wall list cleared by the program's own ClearControlsRecursive (index -1) still picks walls afterwards.
        /// </summary>
        [Fact]
        public void GeometryPageWallListPicksWallsAfterBeingCleared()
        {
            Dialog.Run(Room(), "cancel", form =>
            {
                var ext = (StudFramingExtension)form.ThisExtension;
                // Wall 1 is picked first, so picking 2 after the clear is a real change of
                // selection.
                ComboBox names = Dialog.Find<ComboBox>(Dialog.Page(form, 0, 1), "comboBoxName");
                ext.ClearControlsRecursive(ext.GetWallAssemblyControl());
                names.SelectedIndex = 2;
                // Picking must still move the current assembly to the floor's third one.
                Assert.Same(ext.GetCoreEngine().GetFloor().WallAssemblies[2], ext.GetCoreEngine().GetCurrentWallAssembly());
            });
        }

        [Fact]
        public void PropertyGridListsAPropertyAddedWithNoValue()
        {
            var grid = new PropertyGridExtensions.ExtendedPropertyGrid();
            grid.AddSimpleProperty("Name", "name", "General", "", false, true, null);
            // Only browsable rows count. A property with no value must still show up, typed as
            // object.
            var rows = System.ComponentModel.TypeDescriptor.GetProperties(grid.SelectedObject, new Attribute[] { System.ComponentModel.BrowsableAttribute.Yes });
            Assert.Equal(typeof(object), rows["Name"].PropertyType);
        }

        [Fact]
        public void StudsAndBlockingPageSpacingAddsStuds()
        {
            string output = Dialog.Run(Room(), "run", form => Dialog.Spacing(form, 1, "200"));
            // Spacing of 200 mm must give wall 5 more studs and leave wall 6 untouched.
            Assert.True(Dialog.Studs(output, 5).Count > Dialog.Studs(Plain.Value, 5).Count);
            Assert.Equal(Dialog.Studs(Plain.Value, 6), Dialog.Studs(output, 6));
        }

        [Fact]
        public void ExternalFramingPageTopConfigurationChangesThePlates()
        {
            Assert.NotEqual(Dialog.Studs(Plain.Value, 5), Dialog.Studs(Configure(2, 1, "SubStudTopControl"), 5));
        }

        /// <summary>
        ///     With a flat and a sloped wall selected, a top configuration offered to flat walls only (above index 3) leaves
        ///     the sloped wall as it was, and the page loads that wall afterwards. The stand-in's walls are all flat, so the
        ///     second wall is marked sloped as a gable wall would be.
        /// </summary>
        [Fact]
        public void ExternalFramingPageGivesFlatTopConfigurationsToFlatWallsOnly()
        {
            Dialog.Run(Room(), "cancel", form =>
            {
                var ext = (StudFramingExtension)form.ThisExtension;
                var combo = Dialog.Find<ComboBox>(Dialog.Find<Control>(Dialog.Page(form, 2, 0), "SubStudTopControl"), "comboBoxImageConfiguration");
                WallAssembly flat = ext.GetCoreEngine().GetFloor().WallAssemblies[0], sloped = ext.GetCoreEngine().GetFloor().WallAssemblies[1];
                typeof(WallAssembly).GetProperty("IsTopFlat").SetValue(sloped, false);
                // Both walls are selected, so one combo pick reaches both.
                ext.GetFramingView().GetSelectedWalls().Add(sloped);
                int before = sloped.TopConfigurationIdx;
                // Index 5 is above 3, which makes it a flat-only configuration.
                combo.SelectedIndex = 5;
                Assert.Equal((5, before), (flat.TopConfigurationIdx, sloped.TopConfigurationIdx));
                ext.GetCoreEngine().SetCurrentWallAssembly(sloped);
                // Loading the sloped wall must show its own index, not the 5 just picked.
                ext.GetStudTopControl().LoadWallAssembly();
                Assert.Equal(before, combo.SelectedIndex);
            });
        }

        [Fact]
        public void ConnectionPageConfigurationChangesTheJunction()
        {
            // Wall index 0 is wall 4, which has a T junction from the partition.
            Assert.NotEqual(Dialog.Studs(Plain.Value, 4), Dialog.Studs(Configure(3, 0, "SubConnectionControl"), 4));
        }

        [Fact]
        public void OpeningPageHeaderConfigurationChangesTheHeader()
        {
            // The wall needs an opening, since Dialog.Page picks its first one on this page.
            Assert.NotEqual(Dialog.Studs(Plain.Value, 4), Dialog.Studs(Configure(4, 0, "SubOpeningHeaderControl"), 4));
        }

        [Fact]
        public void FreePositionPageAddsAStud()
        {
            string output = Dialog.Run(Room(), "run", form =>
                Dialog.Find<Button>(Dialog.Page(form, 5, 1), "buttonAdd").PerformClick());
            // Exactly one stud is added, on the picked wall only.
            Assert.Equal(Dialog.Studs(Plain.Value, 5).Count + 1, Dialog.Studs(output, 5).Count);
        }

        /// <summary>Runs after picking another configuration in the control's image combo on the page, for the wall.</summary>
        private static string Configure(int page, int wall, string control) => Dialog.Run(Room(), "run", form =>
        {
            var combo = Dialog.Find<ComboBox>(Dialog.Find<Control>(Dialog.Page(form, page, wall), control), "comboBoxImageConfiguration");
            // The pick always differs from the current one, so the combo reports a change. Setting
            // the same index would change nothing.
            combo.SelectedIndex = combo.SelectedIndex == 0 ? 1 : 0;
        });
    }
}
