/*
 * A WinForms panel that edits the top framing of wall assemblies. It covers a configuration picked
 * from an image list, a top offset, and two section slots that each have a profile, material,
 * rotation, height and width. Most handlers write the edited value into every wall that the
 * framing view reports as selected, then regenerate those walls and redraw the view. Model values
 * are pushed into the controls with the handlers detached, so loading is not read back as an edit;
 * each DetachEvents is paired with an AttachEvents. Length boxes are registered with the host's
 * DFM, and values typed into them come back through Dfm_ControlUnitObjectOk.
 */
namespace REX.ATimberFraming.Resources.Dialogs
{
    using Autodesk.REX.Framework;
    using HostApi;
    using REX.ATimberFraming.Model;
    using REX.ATimberFraming.Resources.Strings;
    using REX.Common;
    using REX.Common.Engine.Controls;
    using REX.Common.Geometry;
    using REX.Controls.Common;
    using REX.Controls.Forms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Panel = System.Windows.Forms.Panel;

    public class SubStudTopControl : REXExtensionControl
    {
        private IContainer components;
        private Panel panelL;
        private Panel panelR;
        private Panel panelBottom;
        private REXPictureBox pictureBox;
        private GroupBox groupBox2;
        private REXComboBox comboBoxMaterial2;
        private REXComboBox comboBoxProfile2;
        private Label label3;
        private Label label4;
        private CheckBox checkBoxRotate2;
        private Label labelHeight2;
        private REXEditBox rexEditBoxHeight2;
        private REXEditBox rexEditBoxWidth2;
        private Label labelWidth2;
        private Label labelMaterial2;
        private Label labelProfile2;
        private GroupBox groupBox1;
        private REXComboBox comboBoxMaterial1;
        private REXComboBox comboBoxProfile1;
        private Label label2;
        private Label label1;
        private CheckBox checkBoxRotate1;
        private Label labelHeight1;
        private REXEditBox rexEditBoxHeight1;
        private REXEditBox rexEditBoxWidth1;
        private Label labelWidth1;
        private Label labelMaterial1;
        private Label labelProfile1;
        private GroupBox groupBox;
        private Label label5;
        private Label labelConfigurationType;
        private ImageComboBox comboBoxImageConfiguration;
        private REXEditBox rexEditBoxOffset;
        private Label labelOffset;
        /// <summary>
        /// DFM keys for the five length boxes. The extension constructor appends base.GetHashCode()
        /// to each one, so "Height1" becomes "Height1" followed by that number, making the keys
        /// specific to this instance.
        /// </summary>
        private string keyHeight1 = "Height1";
        private string keyWidth1 = "Width1";
        private string keyHeight2 = "Height2";
        private string keyWidth2 = "Width2";
        private string keyOffset = "Offset";

        /// <summary>
        /// Only builds the child controls. It registers nothing with the DFM, attaches no handlers
        /// and leaves the keys without the hash suffix.
        /// </summary>
        public SubStudTopControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The order matters here. The keys get their suffix before they are registered,
        /// InitializeComponent creates the controls before anything touches them, and
        /// FillComboBoxes loads the catalogue lists once. The panel then stays disabled, with the
        /// second group hidden, until LoadWallAssembly runs.
        /// </summary>
        public SubStudTopControl(REXExtension Ext) : base(Ext)
        {
            this.keyHeight1 = this.keyHeight1 + base.GetHashCode();
            this.keyWidth1 = this.keyWidth1 + base.GetHashCode();
            this.keyHeight2 = this.keyHeight2 + base.GetHashCode();
            this.keyWidth2 = this.keyWidth2 + base.GetHashCode();
            this.keyOffset = this.keyOffset + base.GetHashCode();
            this.InitializeComponent();
            this.Dock = DockStyle.Fill;
            this.FillComboBoxes();
            this.GetHost().SetEnabledRecursive(this, false);
            this.groupBox2.Visible = false;
            // Binds each edit box to a length unit under its suffixed key, so values are read and
            // written through the DFM with those keys, not through the box text.
            this.GetHost().DFM.AddUnitObject(this.rexEditBoxHeight1, this.keyHeight1, EUnitType.Length, 1);
            this.GetHost().DFM.AddUnitObject(this.rexEditBoxWidth1, this.keyWidth1, EUnitType.Length, 1);
            this.GetHost().DFM.AddUnitObject(this.rexEditBoxHeight2, this.keyHeight2, EUnitType.Length, 1);
            this.GetHost().DFM.AddUnitObject(this.rexEditBoxWidth2, this.keyWidth2, EUnitType.Length, 1);
            this.GetHost().DFM.AddUnitObject(this.rexEditBoxOffset, this.keyOffset, EUnitType.Length, 1);
            this.comboBoxImageConfiguration.SelectedIndexChanged += new EventHandler(this.ComboBoxImageConfiguration_SelectedIndexChanged);
            this.comboBoxProfile1.SelectedIndexChanged += new EventHandler(this.ComboBoxProfile1_SelectedIndexChanged);
            this.comboBoxMaterial1.SelectedIndexChanged += new EventHandler(this.ComboBoxMaterial1_SelectedIndexChanged);
            this.comboBoxProfile2.SelectedIndexChanged += new EventHandler(this.ComboBoxProfile2_SelectedIndexChanged);
            this.comboBoxMaterial2.SelectedIndexChanged += new EventHandler(this.ComboBoxMaterial2_SelectedIndexChanged);
            this.checkBoxRotate1.CheckedChanged += new EventHandler(this.CheckBoxRotate1_CheckedChanged);
            this.checkBoxRotate2.CheckedChanged += new EventHandler(this.CheckBoxRotate2_CheckedChanged);
            // Sets the smallest accepted base value: the Data minimums for section heights and
            // widths, and 0.0 for the offset.
            this.GetHost().DFM.SetBaseMinValue(this.keyHeight1, true, Data.MIN_SECTION_HEIGHT);
            this.GetHost().DFM.SetBaseMinValue(this.keyWidth1, true, Data.MIN_SECTION_WIDTH);
            this.GetHost().DFM.SetBaseMinValue(this.keyHeight2, true, Data.MIN_SECTION_HEIGHT);
            this.GetHost().DFM.SetBaseMinValue(this.keyWidth2, true, Data.MIN_SECTION_WIDTH);
            this.GetHost().DFM.SetBaseMinValue(this.keyOffset, true, 0.0);
            // The DFM raises this event when a registered box accepts a value.
            // Dfm_ControlUnitObjectOk uses it to route those values to the model.
            this.GetHost().DFM.ControlUnitObjectOk += new REXDFM.EventHandlerChange(this.Dfm_ControlUnitObjectOk);
        }

        /// <summary>
        /// Refreshes the panel from the current wall assembly. The configuration list is rebuilt
        /// first, because its length depends on whether that wall's top is flat. The panel is
        /// enabled only for an assembly that exists and is not read-only; otherwise every control
        /// is cleared. Handlers stay detached throughout, so setting SelectedIndex and the other
        /// values here does not write back into the walls.
        /// </summary>
        internal void LoadWallAssembly()
        {
            this.DetachEvents();
            WallAssembly assembly = this.GetHost().GetCoreEngine().GetCurrentWallAssembly();
            this.FillConfigurations(assembly);
            bool enabled = (assembly != null) && !assembly.IsReadOnly;
            this.GetHost().SetEnabledRecursive(this, enabled);
            if (!enabled)
            {
                this.GetHost().ClearControlsRecursive(this);
            }
            else
            {
                this.comboBoxImageConfiguration.SelectedIndex = assembly.TopConfigurationIdx;
                // The second section group is shown only for configuration indices 4 and up.
                // FillConfigurations offers those indices only for flat-top walls.
                this.groupBox2.Visible = assembly.TopConfigurationIdx > 3;
                this.UpdateControls(assembly.TopConfigurationIdx);
            }
            this.AttachEvents();
        }

        /// <summary>
        /// Applies the chosen configuration to each selected wall. Indices above 3 are skipped for
        /// walls without a flat top. For example, with index 5 selected and walls A (flat) and B
        /// (sloped), only A becomes 5 and is regenerated. The visibility and enabled state
        /// afterwards follow the current assembly, not the combo.
        /// </summary>
        private void ComboBoxImageConfiguration_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.GetHost().GetCoreEngine().GetCurrentWallAssembly() != null)
            {
                // UpdateControls sets combo selections and checkbox states. With handlers
                // attached, those changes would fire the edit handlers and rewrite the walls.
                this.DetachEvents();
                foreach (WallAssembly assembly in this.GetHost().GetFramingView().GetSelectedWalls())
                {
                    if (!assembly.IsTopFlat && (this.comboBoxImageConfiguration.SelectedIndex > 3))
                    {
                        continue;
                    }
                    assembly.TopConfigurationIdx = this.comboBoxImageConfiguration.SelectedIndex;
                    Regenerate(assembly);
                }
                this.groupBox2.Visible = this.GetHost().GetCoreEngine().GetCurrentWallAssembly().TopConfigurationIdx > 3;
                this.UpdateControls(this.GetHost().GetCoreEngine().GetCurrentWallAssembly().TopConfigurationIdx);
                this.RefreshMainDialog();
                this.AttachEvents();
            }
        }

        /// <summary>
        /// Puts the catalogue section at the combo's index into the first top slot of every
        /// selected wall, keeping the rotation shown by the checkbox. The range check rejects -1
        /// from a cleared combo and any index past the GetSections list. The height and width are
        /// pushed to the DFM so the boxes show them; with several walls selected, the last wall's
        /// values are the ones left.
        /// </summary>
        private void ComboBoxProfile1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = this.comboBoxProfile1.SelectedIndex;
            if ((this.GetHost().GetCoreEngine().GetCurrentWallAssembly() != null) && ((selectedIndex >= 0) && (selectedIndex < this.GetHost().GetCoreEngine().GetSections().Count)))
            {
                foreach (WallAssembly assembly in this.GetHost().GetFramingView().GetSelectedWalls())
                {
                    // A new Section is constructed for each wall, so the walls do not receive one
                    // shared instance.
                    assembly.TopSection.First = new Section(this.GetHost().GetCoreEngine().GetSections()[this.comboBoxProfile1.SelectedIndex]);
                    assembly.TopSection.First.IsRotated = this.checkBoxRotate1.Checked;
                    this.GetHost().DFM.SetDataBase(this.keyHeight1, assembly.TopSection.First.rHeight);
                    this.GetHost().DFM.SetDataBase(this.keyWidth1, assembly.TopSection.First.rWidth);
                    Regenerate(assembly);
                }
                this.RefreshMainDialog();
            }
        }

        /// <summary>
        /// Sets the first material by name on every selected wall. Unlike the profile handlers,
        /// this does not regenerate or redraw.
        /// </summary>
        private void ComboBoxMaterial1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = this.comboBoxMaterial1.SelectedIndex;
            if ((this.GetHost().GetCoreEngine().GetCurrentWallAssembly() != null) && ((selectedIndex >= 0) && (selectedIndex < this.GetHost().GetCoreEngine().GetMaterialNames().Count)))
            {
                foreach (WallAssembly assembly in this.GetHost().GetFramingView().GetSelectedWalls())
                {
                    assembly.TopMaterial1 = new Material(this.comboBoxMaterial1.SelectedItem.ToString());
                }
            }
        }

        /// <summary>
        /// Same as the first-profile handler, but acts on the second slot, its rotation checkbox
        /// and the Height2/Width2 keys.
        /// </summary>
        private void ComboBoxProfile2_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = this.comboBoxProfile2.SelectedIndex;
            if ((this.GetHost().GetCoreEngine().GetCurrentWallAssembly() != null) && ((selectedIndex >= 0) && (selectedIndex < this.GetHost().GetCoreEngine().GetSections().Count)))
            {
                foreach (WallAssembly assembly in this.GetHost().GetFramingView().GetSelectedWalls())
                {
                    assembly.TopSection.Second = new Section(this.GetHost().GetCoreEngine().GetSections()[this.comboBoxProfile2.SelectedIndex]);
                    assembly.TopSection.Second.IsRotated = this.checkBoxRotate2.Checked;
                    this.GetHost().DFM.SetDataBase(this.keyHeight2, assembly.TopSection.Second.rHeight);
                    this.GetHost().DFM.SetDataBase(this.keyWidth2, assembly.TopSection.Second.rWidth);
                    Regenerate(assembly);
                }
                this.RefreshMainDialog();
            }
        }

        /// <summary>
        /// Sets the second material by name on every selected wall. Nothing is regenerated or
        /// redrawn.
        /// </summary>
        private void ComboBoxMaterial2_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = this.comboBoxMaterial2.SelectedIndex;
            if ((this.GetHost().GetCoreEngine().GetCurrentWallAssembly() != null) && ((selectedIndex >= 0) && (selectedIndex < this.GetHost().GetCoreEngine().GetMaterialNames().Count)))
            {
                foreach (WallAssembly assembly in this.GetHost().GetFramingView().GetSelectedWalls())
                {
                    assembly.TopMaterial2 = new Material(this.comboBoxMaterial2.SelectedItem.ToString());
                }
            }
        }

        /// <summary>
        /// Copies the checkbox state into the first slot's rotation flag on each selected wall,
        /// then regenerates each wall and redraws once.
        /// </summary>
        private void CheckBoxRotate1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.GetHost().GetCoreEngine().GetCurrentWallAssembly() != null)
            {
                foreach (WallAssembly assembly in this.GetHost().GetFramingView().GetSelectedWalls())
                {
                    assembly.TopSection.First.IsRotated = this.checkBoxRotate1.Checked;
                    Regenerate(assembly);
                }
                this.RefreshMainDialog();
            }
        }

        /// <summary>
        /// Same as the first rotation handler, but for the second slot.
        /// </summary>
        private void CheckBoxRotate2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.GetHost().GetCoreEngine().GetCurrentWallAssembly() != null)
            {
                foreach (WallAssembly assembly in this.GetHost().GetFramingView().GetSelectedWalls())
                {
                    assembly.TopSection.Second.IsRotated = this.checkBoxRotate2.Checked;
                    Regenerate(assembly);
                }
                this.RefreshMainDialog();
            }
        }

        /// <summary>
        /// The DFM event fires for any registered box, so this handler does nothing when there is
        /// no current wall or the panel is hidden. It then matches the sender by reference against
        /// this panel's five boxes. An unmatched box leaves changed false, and nothing happens.
        /// </summary>
        private void Dfm_ControlUnitObjectOk(IUnitObject unitObject)
        {
            if ((this.GetHost().GetCoreEngine().GetCurrentWallAssembly() != null) && base.Visible)
            {
                REXEditBox editBox = unitObject as REXEditBox;
                if (editBox != null)
                {
                    bool changed = false;
                    bool anyChanged = false;
                    REXEditBox height1Box = this.rexEditBoxHeight1;
                    REXEditBox width1Box = this.rexEditBoxWidth1;
                    REXEditBox height2Box = this.rexEditBoxHeight2;
                    REXEditBox width2Box = this.rexEditBoxWidth2;
                    REXEditBox offsetBox = this.rexEditBoxOffset;
                    // For each wall, the DFM value is compared with the wall's value using
                    // REXGeometry.IsEqual. Only walls that differ are written and regenerated.
                    // Example: Height1 is set to 0.15, wall A already has 0.15 and wall B has
                    // 0.10. Only B is updated and regenerated, anyChanged becomes true, and the
                    // view is redrawn once.
                    foreach (WallAssembly assembly in this.GetHost().GetFramingView().GetSelectedWalls())
                    {
                        double dataBase;
                        REXEditBox current = editBox;
                        if (current == height1Box)
                        {
                            dataBase = this.GetHost().DFM.GetDataBase(this.keyHeight1);
                            changed = !REXGeometry.IsEqual(dataBase, assembly.TopSection.First.rHeight);
                            if (changed)
                            {
                                assembly.TopSection.First.rHeight = dataBase;
                            }
                            anyChanged |= changed;
                        }
                        else if (current == height2Box)
                        {
                            dataBase = this.GetHost().DFM.GetDataBase(this.keyHeight2);
                            changed = !REXGeometry.IsEqual(dataBase, assembly.TopSection.Second.rHeight);
                            if (changed)
                            {
                                assembly.TopSection.Second.rHeight = dataBase;
                            }
                            anyChanged |= changed;
                        }
                        else if (current == width1Box)
                        {
                            dataBase = this.GetHost().DFM.GetDataBase(this.keyWidth1);
                            changed = !REXGeometry.IsEqual(dataBase, assembly.TopSection.First.rWidth);
                            if (changed)
                            {
                                assembly.TopSection.First.rWidth = dataBase;
                            }
                            anyChanged |= changed;
                        }
                        else if (current == width2Box)
                        {
                            dataBase = this.GetHost().DFM.GetDataBase(this.keyWidth2);
                            changed = !REXGeometry.IsEqual(dataBase, assembly.TopSection.Second.rWidth);
                            if (changed)
                            {
                                assembly.TopSection.Second.rWidth = dataBase;
                            }
                            anyChanged |= changed;
                        }
                        else if (current == offsetBox)
                        {
                            dataBase = this.GetHost().DFM.GetDataBase(this.keyOffset);
                            changed = !REXGeometry.IsEqual(dataBase, assembly.TopOffset);
                            if (changed)
                            {
                                assembly.TopOffset = dataBase;
                            }
                            anyChanged |= changed;
                        }
                        // changed holds only the current wall's result, since each matched branch
                        // overwrites it. Regeneration is therefore per wall.
                        if (changed)
                        {
                            Regenerate(assembly);
                        }
                    }
                    // anyChanged collects the results of all walls, so the view is redrawn once
                    // after the loop and only if some wall changed.
                    if (anyChanged)
                    {
                        this.RefreshMainDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Configuration 0 disables the offset and all section controls. Otherwise the mode decides
        /// what is editable. With REX families, the profile combos are cleared and disabled,
        /// leaving dimensions editable. Without them, the dimension boxes are disabled and the
        /// profiles follow the catalogue. Both callers run this with handlers detached.
        /// </summary>
        private void UpdateControls(int configurationIdx)
        {
            bool enabled = configurationIdx > 0;
            this.GetHost().SetEnabledRecursive(this.rexEditBoxOffset, enabled);
            this.GetHost().SetEnabledRecursive(this.comboBoxMaterial1, enabled);
            this.GetHost().SetEnabledRecursive(this.checkBoxRotate1, enabled);
            this.GetHost().SetEnabledRecursive(this.comboBoxProfile1, enabled);
            this.GetHost().SetEnabledRecursive(this.rexEditBoxHeight1, enabled);
            this.GetHost().SetEnabledRecursive(this.rexEditBoxWidth1, enabled);
            this.GetHost().SetEnabledRecursive(this.comboBoxMaterial2, enabled);
            this.GetHost().SetEnabledRecursive(this.checkBoxRotate2, enabled);
            this.GetHost().SetEnabledRecursive(this.comboBoxProfile2, enabled);
            this.GetHost().SetEnabledRecursive(this.rexEditBoxHeight2, enabled);
            this.GetHost().SetEnabledRecursive(this.rexEditBoxWidth2, enabled);
            if (enabled)
            {
                WallAssembly assembly = this.GetHost().GetCoreEngine().GetCurrentWallAssembly();
                if (this.GetHost().GetCoreEngine().GetUseRexFamilies())
                {
                    this.GetHost().ClearControlsRecursive(this.comboBoxProfile1);
                    this.GetHost().SetEnabledRecursive(this.comboBoxProfile1, false);
                    this.GetHost().ClearControlsRecursive(this.comboBoxProfile2);
                    this.GetHost().SetEnabledRecursive(this.comboBoxProfile2, false);
                }
                else
                {
                    this.GetHost().SetEnabledRecursive(this.rexEditBoxHeight1, false);
                    this.GetHost().SetEnabledRecursive(this.rexEditBoxWidth1, false);
                    this.GetHost().SetEnabledRecursive(this.rexEditBoxHeight2, false);
                    this.GetHost().SetEnabledRecursive(this.rexEditBoxWidth2, false);
                    // Rebuilds each slot from the catalogue entry at its stored Index, keeping
                    // only the old rotation flag, then selects that same index in the profile
                    // combo.
                    Section first = new Section(this.GetHost().GetCoreEngine().GetSections()[assembly.TopSection.First.Index]);
                    first.IsRotated = assembly.TopSection.First.IsRotated;
                    assembly.TopSection.First = first;
                    this.comboBoxProfile1.SelectedIndex = assembly.TopSection.First.Index;
                    Section second = new Section(this.GetHost().GetCoreEngine().GetSections()[assembly.TopSection.Second.Index]);
                    second.IsRotated = assembly.TopSection.Second.IsRotated;
                    assembly.TopSection.Second = second;
                    this.comboBoxProfile2.SelectedIndex = assembly.TopSection.Second.Index;
                }
                // These run after any rebuild, so the boxes, checkboxes and material combos show
                // the slot values the walls now hold.
                this.GetHost().DFM.SetDataBase(this.keyHeight1, assembly.TopSection.First.rHeight);
                this.GetHost().DFM.SetDataBase(this.keyWidth1, assembly.TopSection.First.rWidth);
                this.GetHost().DFM.SetDataBase(this.keyHeight2, assembly.TopSection.Second.rHeight);
                this.GetHost().DFM.SetDataBase(this.keyWidth2, assembly.TopSection.Second.rWidth);
                this.checkBoxRotate1.Checked = assembly.TopSection.First.IsRotated;
                this.checkBoxRotate2.Checked = assembly.TopSection.Second.IsRotated;
                this.comboBoxMaterial1.SelectedItem = assembly.TopMaterial1.Name;
                this.comboBoxMaterial2.SelectedItem = assembly.TopMaterial2.Name;
                this.GetHost().DFM.SetDataBase(this.keyOffset, assembly.TopOffset);
                // Runs after the general enabling above and overrides it: the offset is editable
                // only on a flat top.
                this.GetHost().SetEnabledRecursive(this.rexEditBoxOffset, assembly.IsTopFlat);
            }
        }

        /// <summary>
        /// Every edit path regenerates the same way: UpdateTopSection, then Generate.
        /// </summary>
        private static void Regenerate(WallAssembly assembly)
        {
            assembly.UpdateTopSection();
            assembly.Generate();
        }

        /// <summary>
        /// Updates the framing view's highlights and camera before redrawing it.
        /// </summary>
        private void RefreshMainDialog()
        {
            this.GetHost().GetFramingView().UpdateHighlights();
            this.GetHost().GetFramingView().UpdateCamera();
            this.GetHost().GetFramingView().Redraw();
        }

        /// <summary>
        /// Attaches the same handlers the constructor attaches. Calling it without a matching
        /// DetachEvents would attach a handler twice, so it would run twice on each change.
        /// </summary>
        private void AttachEvents()
        {
            this.comboBoxProfile1.SelectedIndexChanged += new EventHandler(this.ComboBoxProfile1_SelectedIndexChanged);
            this.comboBoxMaterial1.SelectedIndexChanged += new EventHandler(this.ComboBoxMaterial1_SelectedIndexChanged);
            this.comboBoxProfile2.SelectedIndexChanged += new EventHandler(this.ComboBoxProfile2_SelectedIndexChanged);
            this.comboBoxMaterial2.SelectedIndexChanged += new EventHandler(this.ComboBoxMaterial2_SelectedIndexChanged);
            this.checkBoxRotate1.CheckedChanged += new EventHandler(this.CheckBoxRotate1_CheckedChanged);
            this.checkBoxRotate2.CheckedChanged += new EventHandler(this.CheckBoxRotate2_CheckedChanged);
            this.comboBoxImageConfiguration.SelectedIndexChanged += new EventHandler(this.ComboBoxImageConfiguration_SelectedIndexChanged);
            this.GetHost().DFM.ControlUnitObjectOk += new REXDFM.EventHandlerChange(this.Dfm_ControlUnitObjectOk);
        }

        /// <summary>
        /// Removing with a newly created delegate works because delegates compare equal when they
        /// have the same target and method.
        /// </summary>
        private void DetachEvents()
        {
            this.comboBoxImageConfiguration.SelectedIndexChanged -= new EventHandler(this.ComboBoxImageConfiguration_SelectedIndexChanged);
            this.comboBoxProfile1.SelectedIndexChanged -= new EventHandler(this.ComboBoxProfile1_SelectedIndexChanged);
            this.comboBoxMaterial1.SelectedIndexChanged -= new EventHandler(this.ComboBoxMaterial1_SelectedIndexChanged);
            this.comboBoxProfile2.SelectedIndexChanged -= new EventHandler(this.ComboBoxProfile2_SelectedIndexChanged);
            this.comboBoxMaterial2.SelectedIndexChanged -= new EventHandler(this.ComboBoxMaterial2_SelectedIndexChanged);
            this.checkBoxRotate1.CheckedChanged -= new EventHandler(this.CheckBoxRotate1_CheckedChanged);
            this.checkBoxRotate2.CheckedChanged -= new EventHandler(this.CheckBoxRotate2_CheckedChanged);
            this.GetHost().DFM.ControlUnitObjectOk -= new REXDFM.EventHandlerChange(this.Dfm_ControlUnitObjectOk);
        }

        /// <summary>
        /// Casts the owning extension. A host of any other type throws InvalidCastException.
        /// </summary>
        internal StudFramingExtension GetHost() =>
            ((StudFramingExtension) base.ThisExtension);

        /// <summary>
        /// Runs once, at construction. The profile handlers index GetSections with the combo index,
        /// so GetSectionNames must list sections in the same order as GetSections.
        /// </summary>
        private void FillComboBoxes()
        {
            this.comboBoxProfile1.Items.AddRange(this.GetHost().GetCoreEngine().GetSectionNames().ToArray());
            this.comboBoxProfile2.Items.AddRange(this.GetHost().GetCoreEngine().GetSectionNames().ToArray());
            this.comboBoxMaterial1.Items.AddRange(this.GetHost().GetCoreEngine().GetMaterialNames().ToArray());
            this.comboBoxMaterial2.Items.AddRange(this.GetHost().GetCoreEngine().GetMaterialNames().ToArray());
        }

        /// <summary>
        /// Clearing first keeps repeated loads from adding duplicates. Every wall gets items 0 to
        /// 3; flat-top walls also get the rest of the image list. For example, 7 images give items
        /// 0 to 6 for a flat top and 0 to 3 otherwise.
        /// </summary>
        private void FillConfigurations(WallAssembly assembly)
        {
            this.comboBoxImageConfiguration.Items.Clear();
            if (assembly != null)
            {
                this.comboBoxImageConfiguration.SetImageList(this.GetHost().GetDataStore().StudIcons[StudType.Top]);
                int count = this.comboBoxImageConfiguration.GetImageList().Images.Count;
                int baseCount = 4;
                for (int i = 0; i < baseCount; i++)
                {
                    this.comboBoxImageConfiguration.Items.Add(new ImageComboItem(i));
                }
                if (assembly.IsTopFlat)
                {
                    for (int j = baseCount; j < count; j++)
                    {
                        this.comboBoxImageConfiguration.Items.Add(new ImageComboItem(j));
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base control
        /// dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout with layout suspended. panelL holds the configuration and offset group
        /// above panelBottom, which holds the two section groups. panelR holds the picture box.
        /// Text and placement come from ComponentResourceManager resources; the code sets only
        /// colours, input and rounding settings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(SubStudTopControl));
            this.panelL = new Panel();
            this.groupBox = new GroupBox();
            this.label5 = new Label();
            this.labelConfigurationType = new Label();
            this.comboBoxImageConfiguration = new ImageComboBox();
            this.rexEditBoxOffset = new REXEditBox();
            this.labelOffset = new Label();
            this.panelBottom = new Panel();
            this.groupBox2 = new GroupBox();
            this.comboBoxMaterial2 = new REXComboBox();
            this.comboBoxProfile2 = new REXComboBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.checkBoxRotate2 = new CheckBox();
            this.labelHeight2 = new Label();
            this.rexEditBoxHeight2 = new REXEditBox();
            this.rexEditBoxWidth2 = new REXEditBox();
            this.labelWidth2 = new Label();
            this.labelMaterial2 = new Label();
            this.labelProfile2 = new Label();
            this.groupBox1 = new GroupBox();
            this.comboBoxMaterial1 = new REXComboBox();
            this.comboBoxProfile1 = new REXComboBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.checkBoxRotate1 = new CheckBox();
            this.labelHeight1 = new Label();
            this.rexEditBoxHeight1 = new REXEditBox();
            this.rexEditBoxWidth1 = new REXEditBox();
            this.labelWidth1 = new Label();
            this.labelMaterial1 = new Label();
            this.labelProfile1 = new Label();
            this.panelR = new Panel();
            this.pictureBox = new REXPictureBox();
            this.panelL.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelR.SuspendLayout();
            ((ISupportInitialize) this.pictureBox).BeginInit();
            base.SuspendLayout();
            this.panelL.Controls.Add(this.groupBox);
            this.panelL.Controls.Add(this.panelBottom);
            manager.ApplyResources(this.panelL, "panelL");
            this.panelL.Name = "panelL";
            this.groupBox.Controls.Add(this.label5);
            this.groupBox.Controls.Add(this.labelConfigurationType);
            this.groupBox.Controls.Add(this.comboBoxImageConfiguration);
            this.groupBox.Controls.Add(this.rexEditBoxOffset);
            this.groupBox.Controls.Add(this.labelOffset);
            manager.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            this.groupBox.TabStop = false;
            manager.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            manager.ApplyResources(this.labelConfigurationType, "labelConfigurationType");
            this.labelConfigurationType.Name = "labelConfigurationType";
            this.comboBoxImageConfiguration.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxImageConfiguration.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxImageConfiguration.FormattingEnabled = true;
            manager.ApplyResources(this.comboBoxImageConfiguration, "comboBoxImageConfiguration");
            this.comboBoxImageConfiguration.Name = "comboBoxImageConfiguration";
            this.rexEditBoxOffset.BackColor = Color.LightCoral;
            this.rexEditBoxOffset.ColorBackgroundDisabled = Color.LightGray;
            this.rexEditBoxOffset.ColorBackgroundNeutral = SystemColors.Window;
            this.rexEditBoxOffset.ColorBackgroundStandard = Color.LightGray;
            this.rexEditBoxOffset.Complex = false;
            this.rexEditBoxOffset.ComplexSpaceSeparator = false;
            this.rexEditBoxOffset.ComplexUnitOnEnd = false;
            this.rexEditBoxOffset.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.rexEditBoxOffset.DataType = EControlType.Double;
            this.rexEditBoxOffset.Epsilon = 0.0;
            this.rexEditBoxOffset.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            manager.ApplyResources(this.rexEditBoxOffset, "rexEditBoxOffset");
            this.rexEditBoxOffset.MaxTokens = 0;
            this.rexEditBoxOffset.MinTokens = 0;
            this.rexEditBoxOffset.Name = "rexEditBoxOffset";
            this.rexEditBoxOffset.OnDisableAction = EOnDisable.Unchanged;
            this.rexEditBoxOffset.OriginalTextOnEnter = false;
            this.rexEditBoxOffset.RangeMax = 0.0;
            this.rexEditBoxOffset.RangeMin = 0.0;
            this.rexEditBoxOffset.RememberCorrect = true;
            this.rexEditBoxOffset.RoundingFractional = EFractialRound.Round;
            this.rexEditBoxOffset.RoundingIncrement = 1E-08;
            this.rexEditBoxOffset.Separator = ".";
            manager.ApplyResources(this.labelOffset, "labelOffset");
            this.labelOffset.Name = "labelOffset";
            this.panelBottom.Controls.Add(this.groupBox2);
            this.panelBottom.Controls.Add(this.groupBox1);
            manager.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            this.groupBox2.Controls.Add(this.comboBoxMaterial2);
            this.groupBox2.Controls.Add(this.comboBoxProfile2);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.checkBoxRotate2);
            this.groupBox2.Controls.Add(this.labelHeight2);
            this.groupBox2.Controls.Add(this.rexEditBoxHeight2);
            this.groupBox2.Controls.Add(this.rexEditBoxWidth2);
            this.groupBox2.Controls.Add(this.labelWidth2);
            this.groupBox2.Controls.Add(this.labelMaterial2);
            this.groupBox2.Controls.Add(this.labelProfile2);
            manager.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.comboBoxMaterial2.BackColor = SystemColors.Window;
            this.comboBoxMaterial2.ColorBackgroundDisabled = Color.LightGray;
            this.comboBoxMaterial2.ColorBackgroundError = Color.LightGray;
            this.comboBoxMaterial2.ColorBackgroundNeutral = SystemColors.Window;
            this.comboBoxMaterial2.ColorBackgroundOK = SystemColors.Window;
            this.comboBoxMaterial2.ColorBackgroundStandard = Color.LightGray;
            this.comboBoxMaterial2.Complex = false;
            this.comboBoxMaterial2.ComplexSpaceSeparator = false;
            this.comboBoxMaterial2.ComplexUnitOnEnd = false;
            this.comboBoxMaterial2.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.comboBoxMaterial2.DataType = EControlType.Text;
            this.comboBoxMaterial2.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxMaterial2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMaterial2.DropDownWidthLimit = 400;
            this.comboBoxMaterial2.Epsilon = 0.0;
            this.comboBoxMaterial2.FormattingEnabled = true;
            this.comboBoxMaterial2.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.comboBoxMaterial2.ListValidation = false;
            manager.ApplyResources(this.comboBoxMaterial2, "comboBoxMaterial2");
            this.comboBoxMaterial2.MaxTokens = 0;
            this.comboBoxMaterial2.MinTokens = 0;
            this.comboBoxMaterial2.Name = "comboBoxMaterial2";
            this.comboBoxMaterial2.OnDisableAction = EOnDisable.Unchanged;
            this.comboBoxMaterial2.OriginalTextOnEnter = false;
            this.comboBoxMaterial2.RangeMax = 0.0;
            this.comboBoxMaterial2.RangeMin = 0.0;
            this.comboBoxMaterial2.RememberCorrect = false;
            this.comboBoxMaterial2.RoundingFractional = EFractialRound.Round;
            this.comboBoxMaterial2.RoundingIncrement = 1E-08;
            this.comboBoxMaterial2.Separator = ".";
            this.comboBoxMaterial2.TextBoxMode = false;
            this.comboBoxProfile2.BackColor = SystemColors.Window;
            this.comboBoxProfile2.ColorBackgroundDisabled = Color.LightGray;
            this.comboBoxProfile2.ColorBackgroundError = SystemColors.Control;
            this.comboBoxProfile2.ColorBackgroundNeutral = SystemColors.Window;
            this.comboBoxProfile2.ColorBackgroundOK = SystemColors.Window;
            this.comboBoxProfile2.ColorBackgroundStandard = SystemColors.Control;
            this.comboBoxProfile2.Complex = false;
            this.comboBoxProfile2.ComplexSpaceSeparator = false;
            this.comboBoxProfile2.ComplexUnitOnEnd = false;
            this.comboBoxProfile2.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.comboBoxProfile2.DataType = EControlType.Text;
            this.comboBoxProfile2.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxProfile2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxProfile2.DropDownWidthLimit = 400;
            this.comboBoxProfile2.Epsilon = 0.0;
            this.comboBoxProfile2.FormattingEnabled = true;
            this.comboBoxProfile2.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.comboBoxProfile2.ListValidation = false;
            manager.ApplyResources(this.comboBoxProfile2, "comboBoxProfile2");
            this.comboBoxProfile2.MaxTokens = 0;
            this.comboBoxProfile2.MinTokens = 0;
            this.comboBoxProfile2.Name = "comboBoxProfile2";
            this.comboBoxProfile2.OnDisableAction = EOnDisable.Unchanged;
            this.comboBoxProfile2.OriginalTextOnEnter = false;
            this.comboBoxProfile2.RangeMax = 0.0;
            this.comboBoxProfile2.RangeMin = 0.0;
            this.comboBoxProfile2.RememberCorrect = false;
            this.comboBoxProfile2.RoundingFractional = EFractialRound.Round;
            this.comboBoxProfile2.RoundingIncrement = 1E-08;
            this.comboBoxProfile2.Separator = ".";
            this.comboBoxProfile2.TextBoxMode = false;
            manager.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            manager.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            manager.ApplyResources(this.checkBoxRotate2, "checkBoxRotate2");
            this.checkBoxRotate2.Name = "checkBoxRotate2";
            this.checkBoxRotate2.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.labelHeight2, "labelHeight2");
            this.labelHeight2.Name = "labelHeight2";
            this.rexEditBoxHeight2.BackColor = Color.LightCoral;
            this.rexEditBoxHeight2.ColorBackgroundDisabled = Color.LightGray;
            this.rexEditBoxHeight2.ColorBackgroundNeutral = SystemColors.Window;
            this.rexEditBoxHeight2.ColorBackgroundStandard = Color.LightGray;
            this.rexEditBoxHeight2.Complex = false;
            this.rexEditBoxHeight2.ComplexSpaceSeparator = false;
            this.rexEditBoxHeight2.ComplexUnitOnEnd = false;
            this.rexEditBoxHeight2.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.rexEditBoxHeight2.DataType = EControlType.Double;
            this.rexEditBoxHeight2.Epsilon = 0.0;
            this.rexEditBoxHeight2.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            manager.ApplyResources(this.rexEditBoxHeight2, "rexEditBoxHeight2");
            this.rexEditBoxHeight2.MaxTokens = 0;
            this.rexEditBoxHeight2.MinTokens = 0;
            this.rexEditBoxHeight2.Name = "rexEditBoxHeight2";
            this.rexEditBoxHeight2.OnDisableAction = EOnDisable.Unchanged;
            this.rexEditBoxHeight2.OriginalTextOnEnter = false;
            this.rexEditBoxHeight2.RangeMax = 0.0;
            this.rexEditBoxHeight2.RangeMin = 0.0;
            this.rexEditBoxHeight2.RememberCorrect = true;
            this.rexEditBoxHeight2.RoundingFractional = EFractialRound.Round;
            this.rexEditBoxHeight2.RoundingIncrement = 1E-08;
            this.rexEditBoxHeight2.Separator = ".";
            this.rexEditBoxWidth2.BackColor = Color.LightCoral;
            this.rexEditBoxWidth2.ColorBackgroundDisabled = Color.LightGray;
            this.rexEditBoxWidth2.ColorBackgroundNeutral = SystemColors.Window;
            this.rexEditBoxWidth2.ColorBackgroundStandard = Color.LightGray;
            this.rexEditBoxWidth2.Complex = false;
            this.rexEditBoxWidth2.ComplexSpaceSeparator = false;
            this.rexEditBoxWidth2.ComplexUnitOnEnd = false;
            this.rexEditBoxWidth2.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.rexEditBoxWidth2.DataType = EControlType.Double;
            this.rexEditBoxWidth2.Epsilon = 0.0;
            this.rexEditBoxWidth2.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            manager.ApplyResources(this.rexEditBoxWidth2, "rexEditBoxWidth2");
            this.rexEditBoxWidth2.MaxTokens = 0;
            this.rexEditBoxWidth2.MinTokens = 0;
            this.rexEditBoxWidth2.Name = "rexEditBoxWidth2";
            this.rexEditBoxWidth2.OnDisableAction = EOnDisable.Unchanged;
            this.rexEditBoxWidth2.OriginalTextOnEnter = false;
            this.rexEditBoxWidth2.RangeMax = 0.0;
            this.rexEditBoxWidth2.RangeMin = 0.0;
            this.rexEditBoxWidth2.RememberCorrect = true;
            this.rexEditBoxWidth2.RoundingFractional = EFractialRound.Round;
            this.rexEditBoxWidth2.RoundingIncrement = 1E-08;
            this.rexEditBoxWidth2.Separator = ".";
            manager.ApplyResources(this.labelWidth2, "labelWidth2");
            this.labelWidth2.Name = "labelWidth2";
            manager.ApplyResources(this.labelMaterial2, "labelMaterial2");
            this.labelMaterial2.Name = "labelMaterial2";
            manager.ApplyResources(this.labelProfile2, "labelProfile2");
            this.labelProfile2.Name = "labelProfile2";
            this.groupBox1.Controls.Add(this.comboBoxMaterial1);
            this.groupBox1.Controls.Add(this.comboBoxProfile1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.checkBoxRotate1);
            this.groupBox1.Controls.Add(this.labelHeight1);
            this.groupBox1.Controls.Add(this.rexEditBoxHeight1);
            this.groupBox1.Controls.Add(this.rexEditBoxWidth1);
            this.groupBox1.Controls.Add(this.labelWidth1);
            this.groupBox1.Controls.Add(this.labelMaterial1);
            this.groupBox1.Controls.Add(this.labelProfile1);
            manager.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.comboBoxMaterial1.BackColor = SystemColors.Window;
            this.comboBoxMaterial1.ColorBackgroundDisabled = Color.LightGray;
            this.comboBoxMaterial1.ColorBackgroundNeutral = SystemColors.Window;
            this.comboBoxMaterial1.ColorBackgroundStandard = Color.LightGray;
            this.comboBoxMaterial1.Complex = false;
            this.comboBoxMaterial1.ComplexSpaceSeparator = false;
            this.comboBoxMaterial1.ComplexUnitOnEnd = false;
            this.comboBoxMaterial1.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.comboBoxMaterial1.DataType = EControlType.Text;
            this.comboBoxMaterial1.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxMaterial1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMaterial1.DropDownWidthLimit = 400;
            this.comboBoxMaterial1.Epsilon = 0.0;
            this.comboBoxMaterial1.FormattingEnabled = true;
            this.comboBoxMaterial1.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.comboBoxMaterial1.ListValidation = false;
            manager.ApplyResources(this.comboBoxMaterial1, "comboBoxMaterial1");
            this.comboBoxMaterial1.MaxTokens = 0;
            this.comboBoxMaterial1.MinTokens = 0;
            this.comboBoxMaterial1.Name = "comboBoxMaterial1";
            this.comboBoxMaterial1.OnDisableAction = EOnDisable.Unchanged;
            this.comboBoxMaterial1.OriginalTextOnEnter = false;
            this.comboBoxMaterial1.RangeMax = 0.0;
            this.comboBoxMaterial1.RangeMin = 0.0;
            this.comboBoxMaterial1.RememberCorrect = false;
            this.comboBoxMaterial1.RoundingFractional = EFractialRound.Round;
            this.comboBoxMaterial1.RoundingIncrement = 1E-08;
            this.comboBoxMaterial1.Separator = ".";
            this.comboBoxMaterial1.TextBoxMode = false;
            this.comboBoxProfile1.BackColor = SystemColors.Window;
            this.comboBoxProfile1.ColorBackgroundDisabled = Color.LightGray;
            this.comboBoxProfile1.ColorBackgroundError = Color.LightGray;
            this.comboBoxProfile1.ColorBackgroundNeutral = SystemColors.Window;
            this.comboBoxProfile1.ColorBackgroundOK = SystemColors.Window;
            this.comboBoxProfile1.ColorBackgroundStandard = Color.LightGray;
            this.comboBoxProfile1.Complex = false;
            this.comboBoxProfile1.ComplexSpaceSeparator = false;
            this.comboBoxProfile1.ComplexUnitOnEnd = false;
            this.comboBoxProfile1.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.comboBoxProfile1.DataType = EControlType.Text;
            this.comboBoxProfile1.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxProfile1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxProfile1.DropDownWidthLimit = 400;
            this.comboBoxProfile1.Epsilon = 0.0;
            this.comboBoxProfile1.FormattingEnabled = true;
            this.comboBoxProfile1.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.comboBoxProfile1.ListValidation = false;
            manager.ApplyResources(this.comboBoxProfile1, "comboBoxProfile1");
            this.comboBoxProfile1.MaxTokens = 0;
            this.comboBoxProfile1.MinTokens = 0;
            this.comboBoxProfile1.Name = "comboBoxProfile1";
            this.comboBoxProfile1.OnDisableAction = EOnDisable.Unchanged;
            this.comboBoxProfile1.OriginalTextOnEnter = false;
            this.comboBoxProfile1.RangeMax = 0.0;
            this.comboBoxProfile1.RangeMin = 0.0;
            this.comboBoxProfile1.RememberCorrect = false;
            this.comboBoxProfile1.RoundingFractional = EFractialRound.Round;
            this.comboBoxProfile1.RoundingIncrement = 1E-08;
            this.comboBoxProfile1.Separator = ".";
            this.comboBoxProfile1.TextBoxMode = false;
            manager.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            manager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            manager.ApplyResources(this.checkBoxRotate1, "checkBoxRotate1");
            this.checkBoxRotate1.Name = "checkBoxRotate1";
            this.checkBoxRotate1.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.labelHeight1, "labelHeight1");
            this.labelHeight1.Name = "labelHeight1";
            this.rexEditBoxHeight1.BackColor = Color.LightCoral;
            this.rexEditBoxHeight1.ColorBackgroundDisabled = Color.LightGray;
            this.rexEditBoxHeight1.ColorBackgroundNeutral = SystemColors.Window;
            this.rexEditBoxHeight1.ColorBackgroundStandard = Color.LightGray;
            this.rexEditBoxHeight1.Complex = false;
            this.rexEditBoxHeight1.ComplexSpaceSeparator = false;
            this.rexEditBoxHeight1.ComplexUnitOnEnd = false;
            this.rexEditBoxHeight1.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.rexEditBoxHeight1.DataType = EControlType.Double;
            this.rexEditBoxHeight1.Epsilon = 0.0;
            this.rexEditBoxHeight1.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            manager.ApplyResources(this.rexEditBoxHeight1, "rexEditBoxHeight1");
            this.rexEditBoxHeight1.MaxTokens = 0;
            this.rexEditBoxHeight1.MinTokens = 0;
            this.rexEditBoxHeight1.Name = "rexEditBoxHeight1";
            this.rexEditBoxHeight1.OnDisableAction = EOnDisable.Unchanged;
            this.rexEditBoxHeight1.OriginalTextOnEnter = false;
            this.rexEditBoxHeight1.RangeMax = 0.0;
            this.rexEditBoxHeight1.RangeMin = 0.0;
            this.rexEditBoxHeight1.RememberCorrect = true;
            this.rexEditBoxHeight1.RoundingFractional = EFractialRound.Round;
            this.rexEditBoxHeight1.RoundingIncrement = 1E-08;
            this.rexEditBoxHeight1.Separator = ".";
            this.rexEditBoxWidth1.BackColor = Color.LightCoral;
            this.rexEditBoxWidth1.ColorBackgroundDisabled = Color.LightGray;
            this.rexEditBoxWidth1.ColorBackgroundNeutral = SystemColors.Window;
            this.rexEditBoxWidth1.ColorBackgroundStandard = Color.LightGray;
            this.rexEditBoxWidth1.Complex = false;
            this.rexEditBoxWidth1.ComplexSpaceSeparator = false;
            this.rexEditBoxWidth1.ComplexUnitOnEnd = false;
            this.rexEditBoxWidth1.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.rexEditBoxWidth1.DataType = EControlType.Double;
            this.rexEditBoxWidth1.Epsilon = 0.0;
            this.rexEditBoxWidth1.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            manager.ApplyResources(this.rexEditBoxWidth1, "rexEditBoxWidth1");
            this.rexEditBoxWidth1.MaxTokens = 0;
            this.rexEditBoxWidth1.MinTokens = 0;
            this.rexEditBoxWidth1.Name = "rexEditBoxWidth1";
            this.rexEditBoxWidth1.OnDisableAction = EOnDisable.Unchanged;
            this.rexEditBoxWidth1.OriginalTextOnEnter = false;
            this.rexEditBoxWidth1.RangeMax = 0.0;
            this.rexEditBoxWidth1.RangeMin = 0.0;
            this.rexEditBoxWidth1.RememberCorrect = true;
            this.rexEditBoxWidth1.RoundingFractional = EFractialRound.Round;
            this.rexEditBoxWidth1.RoundingIncrement = 1E-08;
            this.rexEditBoxWidth1.Separator = ".";
            manager.ApplyResources(this.labelWidth1, "labelWidth1");
            this.labelWidth1.Name = "labelWidth1";
            manager.ApplyResources(this.labelMaterial1, "labelMaterial1");
            this.labelMaterial1.Name = "labelMaterial1";
            manager.ApplyResources(this.labelProfile1, "labelProfile1");
            this.labelProfile1.Name = "labelProfile1";
            this.panelR.Controls.Add(this.pictureBox);
            manager.ApplyResources(this.panelR, "panelR");
            this.panelR.Name = "panelR";
            manager.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panelR);
            base.Controls.Add(this.panelL);
            base.Name = "SubStudTopControl";
            this.panelL.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelR.ResumeLayout(false);
            ((ISupportInitialize) this.pictureBox).EndInit();
            base.ResumeLayout(false);
        }
    }
}
