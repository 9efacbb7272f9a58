/*
 * Edits the bottom sill settings of the walls selected in the framing view: configuration index,
 * profile, rotation, material, height, width and offset. The constructor fills the combo boxes,
 * registers the three length edit boxes with the extension's DFM under per-instance keys and
 * attaches the change handlers. RefreshFromWall then loads the current wall's values into the
 * controls while those handlers are detached. Each handler writes the new value to every selected
 * wall, updates and regenerates the walls it touched, and refreshes the framing view's highlights,
 * camera and drawing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.REX.Framework;
using REX.Common;
using REX.Common.Engine.Controls;
using REX.Controls.Common;
using REX.Controls.Forms;
using REX.Common.Geometry;
using REX.Controls;

namespace REX.ATimberFraming.Resources.Dialogs
{
    public class SubStudBottomControl : REXExtensionControl
    {
        /// <summary>
        /// Builds the child controls only. It registers no DFM unit objects and no handlers, so
        /// none of the handlers below run on an instance made this way.
        /// </summary>
        public SubStudBottomControl() 
        {
            InitializeComponent(); 
        }

        /// <summary>
        /// Base DFM keys for the three length boxes. The extension constructor appends a suffix to
        /// each before registering it.
        /// </summary>
        string stHeight = "Height1";
        string stWidth = "Width1";
        string stOffset = "Offset";


        public SubStudBottomControl(REXExtension Ext) 
            : base(Ext)
        {
            // Appending the hash code keeps this instance's keys apart from those of other
            // instances on the same DFM. For example, a hash of 42 turns the height key into
            // "Height142".
            stHeight += this.GetHashCode();
            stWidth += this.GetHashCode();
            stOffset += this.GetHashCode();

            // Runs after the key suffixes are set and before any control is touched, because every
            // call below uses the created child controls.
            InitializeComponent();
            Dock = DockStyle.Fill;
            groupBox2.Visible = false;

            fillComboBox();

            // Starts fully disabled. RefreshFromWall re-enables the control only when the current
            // wall exists and is not read-only.
            GetExtension().SetEnabledRecursive(this, false);

            //Add unit objects
            GetExtension().DFM.AddUnitObject(rexEditBoxHeight1, stHeight, EUnitType.Length, 1);
            // From here on, GetDataBase and SetDataBase with the same key read and write the value
            // shown in that edit box.
            GetExtension().DFM.AddUnitObject(rexEditBoxWidth1, stWidth, EUnitType.Length, 1);
            GetExtension().DFM.AddUnitObject(rexEditBoxOffset, stOffset, EUnitType.Length, 1);
            
            //Register events
            comboBoxImageConfiguration.SelectedIndexChanged += new EventHandler(
                comboBoxImageConfiguration_SelectedIndexChanged);
            comboBoxProfile1.SelectedIndexChanged += new EventHandler(
                comboBoxProfile1_SelectedIndexChanged);
            comboBoxMaterial1.SelectedIndexChanged += new EventHandler(
                comboBoxMaterial1_SelectedIndexChanged);
            checkBoxRotate1.CheckedChanged += new EventHandler(
                checkBoxRotate1_CheckedChanged);

            //Minimum width and height values
            GetExtension().DFM.SetBaseMinValue(stHeight, true, Data.MIN_SECTION_HEIGHT);
            // Minimums come from the Data section limits. The offset minimum of zero lets a sill
            // sit directly on the base.
            GetExtension().DFM.SetBaseMinValue(stWidth, true, Data.MIN_SECTION_WIDTH);
            // Zero is acceptable value for offset
            GetExtension().DFM.SetBaseMinValue(stOffset, true, 0.0);

            //Add unit object event handler
            GetExtension().DFM.ControlUnitObjectOk += 
                new REX.Common.REXDFM.EventHandlerChange(DFM_ControlUnitObjectOk);
        }

        /// <summary>
        /// A direct cast, so an extension of any other type throws InvalidCastException rather than
        /// returning null.
        /// </summary>
        internal HostApi.StudFramingExtension GetExtension()
        {
            return (HostApi.StudFramingExtension)base.ThisExtension;
        }

        #region Public methods

        /// <summary>
        /// Update values in controls for called wall(s)
        /// </summary>
        internal void RefreshFromWall()
        {
            // Handlers are detached so that setting SelectedIndex, Checked and DFM values below
            // does not write them back to the selected walls and regenerate them.
            unregisterEvents();
            Model.WallAssembly wall = GetExtension().GetCoreEngine().GetCurrentWallAssembly();

            //Set appropriate values for selected WallAssemblies
            bool enabled = (wall != null)
                ? !wall.IsReadOnly : false;

            GetExtension().SetEnabledRecursive(this, enabled);

            // With no current wall, or a read-only one, every control is cleared as well as
            // disabled, so stale values from a previous wall are not shown.
            if (!enabled)
            {
                GetExtension().ClearControlsRecursive(this);
            }
            else
            {
                // The configuration index is set here. The enable helper then loads material,
                // offset, profile, rotation and dimensions from the same wall.
                comboBoxImageConfiguration.SelectedIndex = wall.BottomConfigurationIdx;
                enableControlsAccordingSelectedItem(wall.BottomConfigurationIdx);
            }

            // Re-attaches all handlers, including the DFM one, now that the controls hold the
            // wall's values.
            registerEvents();
        }

        #endregion

        #region Control and DFM events

        /// <summary>
        /// Applies the chosen configuration to every selected wall, not just the current one.
        /// Handlers are detached around the loop because the enable helper sets the profile,
        /// material and rotate controls, and those changes would otherwise be written to all
        /// selected walls again.
        /// </summary>
        private void comboBoxImageConfiguration_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetExtension().GetCoreEngine().GetCurrentWallAssembly() == null)
            {
                return;
            }

            unregisterEvents();
            foreach (var item in GetExtension().GetFramingView().GetSelectedWalls())
            {
                item.BottomConfigurationIdx = comboBoxImageConfiguration.SelectedIndex;
                wallBottomSectionUpdateGenerate(item);
            }

            refreshMainDialog();
            enableControlsAccordingSelectedItem(comboBoxImageConfiguration.SelectedIndex);
            registerEvents();
        }

        /// <summary>
        /// The bounds check skips the -1 index raised when the list is cleared. It also skips any
        /// index past the section list, because the combo index is used directly as an index into
        /// GetSections.
        /// </summary>
        private void comboBoxProfile1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = comboBoxProfile1.SelectedIndex;
            if (GetExtension().GetCoreEngine().GetCurrentWallAssembly() == null ||
                index < 0 || index >= GetExtension().GetCoreEngine().GetSections().Count)
            {
                return;
            }

            foreach (var item in GetExtension().GetFramingView().GetSelectedWalls())
            {
                item.BottomSection.First =
                    new Model.Section(GetExtension().GetCoreEngine().GetSections()[comboBoxProfile1.SelectedIndex]);
                // The new section is built from the library entry, so the rotation is taken from
                // the check box to keep what the user set.
                item.BottomSection.First.IsRotated = checkBoxRotate1.Checked;

                // The height and width boxes are updated from the new section. With several walls
                // selected, the values written for the last wall are the ones left showing.
                GetExtension().DFM.SetDataBase(stHeight, item.BottomSection.First.rHeight);
                GetExtension().DFM.SetDataBase(stWidth, item.BottomSection.First.rWidth);

                wallBottomSectionUpdateGenerate(item);
            }
            refreshMainDialog();
        }

        /// <summary>
        /// Sets only the material. Unlike the other handlers, it neither regenerates walls nor
        /// refreshes the view.
        /// </summary>
        private void comboBoxMaterial1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = comboBoxMaterial1.SelectedIndex;
            if (GetExtension().GetCoreEngine().GetCurrentWallAssembly() == null ||
                index < 0 || index >= GetExtension().GetCoreEngine().GetMaterialNames().Count)
            {
                return;
            }

            foreach (var item in GetExtension().GetFramingView().GetSelectedWalls())
            {
                // The material is built from the displayed item text, which comes from the names
                // fillComboBox loaded from GetMaterialNames.
                item.BottomMaterial1 = new Model.Material(comboBoxMaterial1.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// Flips IsRotated on each selected wall's existing first section instead of rebuilding it.
        /// Regeneration then applies the changed orientation.
        /// </summary>
        private void checkBoxRotate1_CheckedChanged(object sender, EventArgs e)
        {
            if (GetExtension().GetCoreEngine().GetCurrentWallAssembly() == null)
            {
                return;
            }

            foreach (var item in GetExtension().GetFramingView().GetSelectedWalls())
            {
                item.BottomSection.First.IsRotated = checkBoxRotate1.Checked;
                wallBottomSectionUpdateGenerate(item);
            }

            refreshMainDialog();
        }

        /// <summary>
        /// The DFM raises this for any unit object on the shared DFM. It therefore returns when
        /// this control is hidden or when the sender is not an REXEditBox, and otherwise matches
        /// the sender against the three boxes it owns.
        /// </summary>
        void DFM_ControlUnitObjectOk(IUnitObject unitObject)
        {
            if (GetExtension().GetCoreEngine().GetCurrentWallAssembly() == null || !Visible)
            {
                return;
            }

            REXEditBox edit = unitObject as REXEditBox;
            if (edit == null)
            {
                return;
            }

            // changed applies to one wall and anyChanged to the whole selection. For example, with
            // walls of height 0.1 and 0.2 and an entered 0.2, only the first wall is regenerated,
            // and the view is refreshed once because anyChanged is true.
            bool changed = false;
            bool anyChanged = false;
            double value;

            foreach (var wall in GetExtension().GetFramingView().GetSelectedWalls())
            {
                if (rexEditBoxHeight1 == edit)
                {
                    value = GetExtension().DFM.GetDataBase(stHeight);

                    // IsEqual compares within the geometry tolerance, so re-entering the same
                    // value regenerates nothing.
                    changed =
                        !REXGeometry.IsEqual(value, wall.BottomSection.First.rHeight);

                    if (changed)
                    {
                        wall.BottomSection.First.rHeight = value;
                    }

                    anyChanged |= changed;
                }
                else if (rexEditBoxWidth1 == edit)
                {
                    value = GetExtension().DFM.GetDataBase(stWidth);

                    changed =
                        !REXGeometry.IsEqual(value, wall.BottomSection.First.rWidth);

                    if (changed)
                    {
                        wall.BottomSection.First.rWidth = value;
                    }

                    anyChanged |= changed;
                }
                else if (rexEditBoxOffset == edit)
                {
                    value = GetExtension().DFM.GetDataBase(stOffset);

                    changed =
                        !REXGeometry.IsEqual(value, wall.BottomOffset);

                    if (changed)
                    {
                        wall.BottomOffset = value;
                    }
                    anyChanged |= changed;
                }

                // Only walls whose value actually differed are regenerated. A sender matching none
                // of the boxes leaves changed false.
                if (changed)
                {
                    wallBottomSectionUpdateGenerate(wall);
                }
            }

            if (anyChanged)
            {
                refreshMainDialog();
            }
        }
        #endregion

        #region Helper methods for control management

        /// <summary>
        /// Enables or disables controls for editing selected Wall, according to bottom sill state
        /// </summary>
        /// <param name="index">
        /// Selected index of base sill state
        /// </param>
        void enableControlsAccordingSelectedItem(int index)
        {
            // Index 0 means no sill, so every sill control is disabled and no wall values are
            // loaded. Any higher index enables them all, and the branch below narrows that set
            // again.
            bool UseSills = index > 0;

            GetExtension().SetEnabledRecursive(rexEditBoxOffset, UseSills);
            GetExtension().SetEnabledRecursive(comboBoxMaterial1, UseSills);
            GetExtension().SetEnabledRecursive(checkBoxRotate1, UseSills);
            GetExtension().SetEnabledRecursive(comboBoxProfile1, UseSills);
            GetExtension().SetEnabledRecursive(rexEditBoxHeight1, UseSills);
            GetExtension().SetEnabledRecursive(rexEditBoxWidth1, UseSills);

            if (UseSills)
            {
                // Values are loaded from the current wall only, even when several walls are
                // selected.
                Model.WallAssembly wall = GetExtension().GetCoreEngine().GetCurrentWallAssembly();

                comboBoxMaterial1.SelectedItem = wall.BottomMaterial1.Name;
                GetExtension().DFM.SetDataBase(stOffset, wall.BottomOffset);

                // With REX families, the profile list is cleared and locked while height and width
                // stay editable. Otherwise the profile is chosen from the list, and height and
                // width follow it.
                if (GetExtension().GetCoreEngine().GetUseRexFamilies())
                {
                    GetExtension().ClearControlsRecursive(comboBoxProfile1);
                    GetExtension().SetEnabledRecursive(comboBoxProfile1, false);
                }
                else
                {
                    //Disable change in height and width
                    GetExtension().SetEnabledRecursive(rexEditBoxHeight1, false);
                    GetExtension().SetEnabledRecursive(rexEditBoxWidth1, false);

                    // The section is rebuilt from the library entry at its stored Index, keeping
                    // IsRotated, so that the shown dimensions match the selected profile.
                    Model.Section section = GetExtension().GetCoreEngine().GetSections()[wall.BottomSection.First.Index];
                    Model.Section newSection = new Model.Section(section);
                    newSection.IsRotated = wall.BottomSection.First.IsRotated;
                    wall.BottomSection.First = newSection;

                    // Both callers have detached the handlers, so this selection does not re-enter
                    // the profile handler.
                    comboBoxProfile1.SelectedIndex = wall.BottomSection.First.Index;
                }

                GetExtension().DFM.SetDataBase(stHeight, wall.BottomSection.First.rHeight);
                GetExtension().DFM.SetDataBase(stWidth, wall.BottomSection.First.rWidth);

                checkBoxRotate1.Checked = wall.BottomSection.First.IsRotated;
            }
        }

        /// <summary>
        /// Updates wall bottom section and generates wall assembly
        /// </summary>
        /// <param name="wall"> WallAssembly to operate with </param>
        static void wallBottomSectionUpdateGenerate(Model.WallAssembly wall)
        {
            // The bottom section is updated before Generate so that generation uses the new sill
            // values.
            wall.UpdateBottomSection();
            wall.Generate();
        }

        /// <summary>
        /// Refreshes highlights, camera and drawing of the main dialog
        /// </summary>
        void refreshMainDialog()
        {
            // Refreshes the shared framing view once after all walls have changed, instead of once
            // per wall.
            GetExtension().GetFramingView().UpdateHighlights();
            GetExtension().GetFramingView().UpdateCamera();
            GetExtension().GetFramingView().Redraw();
        }
        #endregion

        #region Private voids

        /// <summary> Re-register events </summary>
        private void registerEvents()
        {
            // Must be paired with unregisterEvents. A second += without a -= makes each handler
            // run twice per event.
            comboBoxProfile1.SelectedIndexChanged +=
                new EventHandler(comboBoxProfile1_SelectedIndexChanged);
            comboBoxMaterial1.SelectedIndexChanged +=
                new EventHandler(comboBoxMaterial1_SelectedIndexChanged);
            checkBoxRotate1.CheckedChanged +=
                new EventHandler(checkBoxRotate1_CheckedChanged);
            comboBoxImageConfiguration.SelectedIndexChanged +=
                new EventHandler(comboBoxImageConfiguration_SelectedIndexChanged);

            GetExtension().DFM.ControlUnitObjectOk +=
                new REX.Common.REXDFM.EventHandlerChange(DFM_ControlUnitObjectOk);
        }

        /// <summary> Unregister events </summary>
        private void unregisterEvents()
        {
            // Removing works with a new delegate because delegate equality compares the target and
            // method, not the instance.
            comboBoxImageConfiguration.SelectedIndexChanged -=
                new EventHandler(comboBoxImageConfiguration_SelectedIndexChanged);
            comboBoxProfile1.SelectedIndexChanged -=
                new EventHandler(comboBoxProfile1_SelectedIndexChanged);
            comboBoxMaterial1.SelectedIndexChanged -=
                new EventHandler(comboBoxMaterial1_SelectedIndexChanged);
            checkBoxRotate1.CheckedChanged -=
                new EventHandler(checkBoxRotate1_CheckedChanged);

            GetExtension().DFM.ControlUnitObjectOk -=
                new REX.Common.REXDFM.EventHandlerChange(DFM_ControlUnitObjectOk);
        }

        /// <summary>
        /// Sets the group caption and fills the configuration, profile and material combo boxes
        /// </summary>
        void fillComboBox()
        {
            // The caption is copied from the left stud control's section group, so that control
            // must already exist when this one is built.
            this.groupBox1.Text = GetExtension().GetStudLeftControl().groupBoxSection.Text;

            comboBoxImageConfiguration.Items.Clear();
            comboBoxImageConfiguration.SetImageList(GetExtension().GetDataStore().StudIcons[Model.StudType.Bottom]);
            // One item is added per icon, with item i drawing image i. The configuration index
            // stored on walls is therefore an icon index, and 0 is the no-sill choice.
            int numberOfStudIcons = comboBoxImageConfiguration.GetImageList().Images.Count;

            for (int ii = 0; ii < numberOfStudIcons; ii++)
            {
                comboBoxImageConfiguration.Items.Add(new ImageComboItem(ii));
            }

            // The profile handler indexes GetSections by the combo index, so GetSectionNames must
            // list sections in the same order as GetSections.
            comboBoxProfile1.Items.AddRange(GetExtension().GetCoreEngine().GetSectionNames().ToArray());
            comboBoxMaterial1.Items.AddRange(GetExtension().GetCoreEngine().GetMaterialNames().ToArray());
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Holds components that need disposal. Dispose releases it along with the base control.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the child controls. Text, sizes and positions come from the
        /// resource file, and the group boxes and panels nest the sill fields.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubStudBottomControl));
            this.comboBoxProfile1 = new REX.Controls.Forms.REXComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxRotate1 = new System.Windows.Forms.CheckBox();
            this.panelL = new System.Windows.Forms.Panel();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.labelConfigurationType = new System.Windows.Forms.Label();
            this.comboBoxImageConfiguration = new ImageComboBox();
            this.rexEditBoxOffset = new REX.Controls.Forms.REXEditBox();
            this.labelOffset = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBoxMaterial2 = new REX.Controls.Forms.REXComboBox();
            this.comboBoxProfile2 = new REX.Controls.Forms.REXComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxRotate2 = new System.Windows.Forms.CheckBox();
            this.labelHeight2 = new System.Windows.Forms.Label();
            this.rexEditBoxHeight2 = new REX.Controls.Forms.REXEditBox();
            this.rexEditBoxWidth2 = new REX.Controls.Forms.REXEditBox();
            this.labelWidth2 = new System.Windows.Forms.Label();
            this.labelMaterial2 = new System.Windows.Forms.Label();
            this.labelProfile2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxMaterial1 = new REX.Controls.Forms.REXComboBox();
            this.labelHeight1 = new System.Windows.Forms.Label();
            this.rexEditBoxHeight1 = new REX.Controls.Forms.REXEditBox();
            this.rexEditBoxWidth1 = new REX.Controls.Forms.REXEditBox();
            this.labelWidth1 = new System.Windows.Forms.Label();
            this.labelMaterial1 = new System.Windows.Forms.Label();
            this.labelProfile1 = new System.Windows.Forms.Label();
            this.panelR = new System.Windows.Forms.Panel();
            this.pictureBox = new REX.Controls.Forms.REXPictureBox();
            this.panelL.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxProfile1
            // 
            this.comboBoxProfile1.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxProfile1.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.comboBoxProfile1.ColorBackgroundError = System.Drawing.SystemColors.Control;
            this.comboBoxProfile1.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.comboBoxProfile1.ColorBackgroundOK = System.Drawing.SystemColors.Window;
            this.comboBoxProfile1.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.comboBoxProfile1.Complex = false;
            this.comboBoxProfile1.ComplexSpaceSeparator = false;
            this.comboBoxProfile1.ComplexUnitOnEnd = false;
            this.comboBoxProfile1.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.comboBoxProfile1.DataType = REX.Controls.Common.EControlType.Text;
            this.comboBoxProfile1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxProfile1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProfile1.DropDownWidthLimit = 400;
            this.comboBoxProfile1.Epsilon = 0D;
            this.comboBoxProfile1.FormattingEnabled = true;
            this.comboBoxProfile1.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.comboBoxProfile1.ListValidation = false;
            resources.ApplyResources(this.comboBoxProfile1, "comboBoxProfile1");
            this.comboBoxProfile1.MaxTokens = 0;
            this.comboBoxProfile1.MinTokens = 0;
            this.comboBoxProfile1.Name = "comboBoxProfile1";
            this.comboBoxProfile1.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
            this.comboBoxProfile1.OriginalTextOnEnter = false;
            this.comboBoxProfile1.RangeMax = 0D;
            this.comboBoxProfile1.RangeMin = 0D;
            this.comboBoxProfile1.RememberCorrect = false;
            this.comboBoxProfile1.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.comboBoxProfile1.RoundingIncrement = 1E-08D;
            this.comboBoxProfile1.Separator = ".";
            this.comboBoxProfile1.TextBoxMode = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // checkBoxRotate1
            // 
            resources.ApplyResources(this.checkBoxRotate1, "checkBoxRotate1");
            this.checkBoxRotate1.Name = "checkBoxRotate1";
            this.checkBoxRotate1.UseVisualStyleBackColor = true;
            // 
            // panelL
            // 
            this.panelL.Controls.Add(this.groupBox);
            this.panelL.Controls.Add(this.panelBottom);
            resources.ApplyResources(this.panelL, "panelL");
            this.panelL.Name = "panelL";
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.label5);
            this.groupBox.Controls.Add(this.labelConfigurationType);
            this.groupBox.Controls.Add(this.comboBoxImageConfiguration);
            this.groupBox.Controls.Add(this.rexEditBoxOffset);
            this.groupBox.Controls.Add(this.labelOffset);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            this.groupBox.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // labelConfigurationType
            // 
            resources.ApplyResources(this.labelConfigurationType, "labelConfigurationType");
            this.labelConfigurationType.Name = "labelConfigurationType";
            // 
            // comboBoxImageConfiguration
            // 
            this.comboBoxImageConfiguration.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxImageConfiguration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImageConfiguration.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxImageConfiguration, "comboBoxImageConfiguration");
            this.comboBoxImageConfiguration.Name = "comboBoxImageConfiguration";
            // 
            // rexEditBoxOffset
            // 
            this.rexEditBoxOffset.BackColor = System.Drawing.SystemColors.Window;
            this.rexEditBoxOffset.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBoxOffset.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBoxOffset.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBoxOffset.Complex = false;
            this.rexEditBoxOffset.ComplexSpaceSeparator = false;
            this.rexEditBoxOffset.ComplexUnitOnEnd = false;
            this.rexEditBoxOffset.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.rexEditBoxOffset.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBoxOffset.Epsilon = 0D;
            this.rexEditBoxOffset.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            resources.ApplyResources(this.rexEditBoxOffset, "rexEditBoxOffset");
            this.rexEditBoxOffset.MaxTokens = 0;
            this.rexEditBoxOffset.MinTokens = 0;
            this.rexEditBoxOffset.Name = "rexEditBoxOffset";
            this.rexEditBoxOffset.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
            this.rexEditBoxOffset.OriginalTextOnEnter = false;
            this.rexEditBoxOffset.RangeMax = 0D;
            this.rexEditBoxOffset.RangeMin = 0D;
            this.rexEditBoxOffset.RememberCorrect = true;
            this.rexEditBoxOffset.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.rexEditBoxOffset.RoundingIncrement = 1E-08D;
            this.rexEditBoxOffset.Separator = ".";
            // 
            // labelOffset
            // 
            resources.ApplyResources(this.labelOffset, "labelOffset");
            this.labelOffset.Name = "labelOffset";
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.groupBox2);
            this.panelBottom.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // groupBox2
            // 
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
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // comboBoxMaterial2
            // 
            this.comboBoxMaterial2.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxMaterial2.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.comboBoxMaterial2.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.comboBoxMaterial2.Complex = false;
            this.comboBoxMaterial2.ComplexSpaceSeparator = false;
            this.comboBoxMaterial2.ComplexUnitOnEnd = false;
            this.comboBoxMaterial2.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.comboBoxMaterial2.DataType = REX.Controls.Common.EControlType.Text;
            this.comboBoxMaterial2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxMaterial2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaterial2.DropDownWidthLimit = 400;
            this.comboBoxMaterial2.Epsilon = 0D;
            this.comboBoxMaterial2.FormattingEnabled = true;
            this.comboBoxMaterial2.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.comboBoxMaterial2.ListValidation = false;
            resources.ApplyResources(this.comboBoxMaterial2, "comboBoxMaterial2");
            this.comboBoxMaterial2.MaxTokens = 0;
            this.comboBoxMaterial2.MinTokens = 0;
            this.comboBoxMaterial2.Name = "comboBoxMaterial2";
            this.comboBoxMaterial2.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
            this.comboBoxMaterial2.OriginalTextOnEnter = false;
            this.comboBoxMaterial2.RangeMax = 0D;
            this.comboBoxMaterial2.RangeMin = 0D;
            this.comboBoxMaterial2.RememberCorrect = false;
            this.comboBoxMaterial2.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.comboBoxMaterial2.RoundingIncrement = 1E-08D;
            this.comboBoxMaterial2.Separator = ".";
            this.comboBoxMaterial2.TextBoxMode = false;
            // 
            // comboBoxProfile2
            // 
            this.comboBoxProfile2.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxProfile2.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.comboBoxProfile2.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.comboBoxProfile2.Complex = false;
            this.comboBoxProfile2.ComplexSpaceSeparator = false;
            this.comboBoxProfile2.ComplexUnitOnEnd = false;
            this.comboBoxProfile2.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.comboBoxProfile2.DataType = REX.Controls.Common.EControlType.Text;
            this.comboBoxProfile2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxProfile2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProfile2.DropDownWidthLimit = 400;
            this.comboBoxProfile2.Epsilon = 0D;
            this.comboBoxProfile2.FormattingEnabled = true;
            this.comboBoxProfile2.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.comboBoxProfile2.ListValidation = false;
            resources.ApplyResources(this.comboBoxProfile2, "comboBoxProfile2");
            this.comboBoxProfile2.MaxTokens = 0;
            this.comboBoxProfile2.MinTokens = 0;
            this.comboBoxProfile2.Name = "comboBoxProfile2";
            this.comboBoxProfile2.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
            this.comboBoxProfile2.OriginalTextOnEnter = false;
            this.comboBoxProfile2.RangeMax = 0D;
            this.comboBoxProfile2.RangeMin = 0D;
            this.comboBoxProfile2.RememberCorrect = false;
            this.comboBoxProfile2.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.comboBoxProfile2.RoundingIncrement = 1E-08D;
            this.comboBoxProfile2.Separator = ".";
            this.comboBoxProfile2.TextBoxMode = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // checkBoxRotate2
            // 
            resources.ApplyResources(this.checkBoxRotate2, "checkBoxRotate2");
            this.checkBoxRotate2.Name = "checkBoxRotate2";
            this.checkBoxRotate2.UseVisualStyleBackColor = true;
            // 
            // labelHeight2
            // 
            resources.ApplyResources(this.labelHeight2, "labelHeight2");
            this.labelHeight2.Name = "labelHeight2";
            // 
            // rexEditBoxHeight2
            // 
            this.rexEditBoxHeight2.BackColor = System.Drawing.Color.LightCoral;
            this.rexEditBoxHeight2.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBoxHeight2.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBoxHeight2.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBoxHeight2.Complex = false;
            this.rexEditBoxHeight2.ComplexSpaceSeparator = false;
            this.rexEditBoxHeight2.ComplexUnitOnEnd = false;
            this.rexEditBoxHeight2.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.rexEditBoxHeight2.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBoxHeight2.Epsilon = 0D;
            this.rexEditBoxHeight2.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            resources.ApplyResources(this.rexEditBoxHeight2, "rexEditBoxHeight2");
            this.rexEditBoxHeight2.MaxTokens = 0;
            this.rexEditBoxHeight2.MinTokens = 0;
            this.rexEditBoxHeight2.Name = "rexEditBoxHeight2";
            this.rexEditBoxHeight2.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
            this.rexEditBoxHeight2.OriginalTextOnEnter = false;
            this.rexEditBoxHeight2.RangeMax = 0D;
            this.rexEditBoxHeight2.RangeMin = 0D;
            this.rexEditBoxHeight2.RememberCorrect = true;
            this.rexEditBoxHeight2.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.rexEditBoxHeight2.RoundingIncrement = 1E-08D;
            this.rexEditBoxHeight2.Separator = ".";
            // 
            // rexEditBoxWidth2
            // 
            this.rexEditBoxWidth2.BackColor = System.Drawing.Color.LightCoral;
            this.rexEditBoxWidth2.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBoxWidth2.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBoxWidth2.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBoxWidth2.Complex = false;
            this.rexEditBoxWidth2.ComplexSpaceSeparator = false;
            this.rexEditBoxWidth2.ComplexUnitOnEnd = false;
            this.rexEditBoxWidth2.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.rexEditBoxWidth2.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBoxWidth2.Epsilon = 0D;
            this.rexEditBoxWidth2.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            resources.ApplyResources(this.rexEditBoxWidth2, "rexEditBoxWidth2");
            this.rexEditBoxWidth2.MaxTokens = 0;
            this.rexEditBoxWidth2.MinTokens = 0;
            this.rexEditBoxWidth2.Name = "rexEditBoxWidth2";
            this.rexEditBoxWidth2.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
            this.rexEditBoxWidth2.OriginalTextOnEnter = false;
            this.rexEditBoxWidth2.RangeMax = 0D;
            this.rexEditBoxWidth2.RangeMin = 0D;
            this.rexEditBoxWidth2.RememberCorrect = true;
            this.rexEditBoxWidth2.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.rexEditBoxWidth2.RoundingIncrement = 1E-08D;
            this.rexEditBoxWidth2.Separator = ".";
            // 
            // labelWidth2
            // 
            resources.ApplyResources(this.labelWidth2, "labelWidth2");
            this.labelWidth2.Name = "labelWidth2";
            // 
            // labelMaterial2
            // 
            resources.ApplyResources(this.labelMaterial2, "labelMaterial2");
            this.labelMaterial2.Name = "labelMaterial2";
            // 
            // labelProfile2
            // 
            resources.ApplyResources(this.labelProfile2, "labelProfile2");
            this.labelProfile2.Name = "labelProfile2";
            // 
            // groupBox1
            // 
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
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // comboBoxMaterial1
            // 
            this.comboBoxMaterial1.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxMaterial1.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.comboBoxMaterial1.ColorBackgroundError = System.Drawing.SystemColors.Control;
            this.comboBoxMaterial1.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.comboBoxMaterial1.ColorBackgroundOK = System.Drawing.SystemColors.Window;
            this.comboBoxMaterial1.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.comboBoxMaterial1.Complex = false;
            this.comboBoxMaterial1.ComplexSpaceSeparator = false;
            this.comboBoxMaterial1.ComplexUnitOnEnd = false;
            this.comboBoxMaterial1.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.comboBoxMaterial1.DataType = REX.Controls.Common.EControlType.Text;
            this.comboBoxMaterial1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxMaterial1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaterial1.DropDownWidthLimit = 400;
            this.comboBoxMaterial1.Epsilon = 0D;
            this.comboBoxMaterial1.FormattingEnabled = true;
            this.comboBoxMaterial1.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.comboBoxMaterial1.ListValidation = false;
            resources.ApplyResources(this.comboBoxMaterial1, "comboBoxMaterial1");
            this.comboBoxMaterial1.MaxTokens = 0;
            this.comboBoxMaterial1.MinTokens = 0;
            this.comboBoxMaterial1.Name = "comboBoxMaterial1";
            this.comboBoxMaterial1.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
            this.comboBoxMaterial1.OriginalTextOnEnter = false;
            this.comboBoxMaterial1.RangeMax = 0D;
            this.comboBoxMaterial1.RangeMin = 0D;
            this.comboBoxMaterial1.RememberCorrect = false;
            this.comboBoxMaterial1.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.comboBoxMaterial1.RoundingIncrement = 1E-08D;
            this.comboBoxMaterial1.Separator = ".";
            this.comboBoxMaterial1.TextBoxMode = false;
            // 
            // labelHeight1
            // 
            resources.ApplyResources(this.labelHeight1, "labelHeight1");
            this.labelHeight1.Name = "labelHeight1";
            // 
            // rexEditBoxHeight1
            // 
            this.rexEditBoxHeight1.BackColor = System.Drawing.SystemColors.Window;
            this.rexEditBoxHeight1.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBoxHeight1.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBoxHeight1.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBoxHeight1.Complex = false;
            this.rexEditBoxHeight1.ComplexSpaceSeparator = false;
            this.rexEditBoxHeight1.ComplexUnitOnEnd = false;
            this.rexEditBoxHeight1.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.rexEditBoxHeight1.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBoxHeight1.Epsilon = 0D;
            this.rexEditBoxHeight1.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            resources.ApplyResources(this.rexEditBoxHeight1, "rexEditBoxHeight1");
            this.rexEditBoxHeight1.MaxTokens = 0;
            this.rexEditBoxHeight1.MinTokens = 0;
            this.rexEditBoxHeight1.Name = "rexEditBoxHeight1";
            this.rexEditBoxHeight1.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
            this.rexEditBoxHeight1.OriginalTextOnEnter = false;
            this.rexEditBoxHeight1.RangeMax = 0D;
            this.rexEditBoxHeight1.RangeMin = 0D;
            this.rexEditBoxHeight1.RememberCorrect = true;
            this.rexEditBoxHeight1.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.rexEditBoxHeight1.RoundingIncrement = 1E-08D;
            this.rexEditBoxHeight1.Separator = ".";
            // 
            // rexEditBoxWidth1
            // 
            this.rexEditBoxWidth1.BackColor = System.Drawing.SystemColors.Window;
            this.rexEditBoxWidth1.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBoxWidth1.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBoxWidth1.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBoxWidth1.Complex = false;
            this.rexEditBoxWidth1.ComplexSpaceSeparator = false;
            this.rexEditBoxWidth1.ComplexUnitOnEnd = false;
            this.rexEditBoxWidth1.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.rexEditBoxWidth1.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBoxWidth1.Epsilon = 0D;
            this.rexEditBoxWidth1.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.NullText();
            resources.ApplyResources(this.rexEditBoxWidth1, "rexEditBoxWidth1");
            this.rexEditBoxWidth1.MaxTokens = 0;
            this.rexEditBoxWidth1.MinTokens = 0;
            this.rexEditBoxWidth1.Name = "rexEditBoxWidth1";
            this.rexEditBoxWidth1.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
            this.rexEditBoxWidth1.OriginalTextOnEnter = false;
            this.rexEditBoxWidth1.RangeMax = 0D;
            this.rexEditBoxWidth1.RangeMin = 0D;
            this.rexEditBoxWidth1.RememberCorrect = true;
            this.rexEditBoxWidth1.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.rexEditBoxWidth1.RoundingIncrement = 1E-08D;
            this.rexEditBoxWidth1.Separator = ".";
            // 
            // labelWidth1
            // 
            resources.ApplyResources(this.labelWidth1, "labelWidth1");
            this.labelWidth1.Name = "labelWidth1";
            // 
            // labelMaterial1
            // 
            resources.ApplyResources(this.labelMaterial1, "labelMaterial1");
            this.labelMaterial1.Name = "labelMaterial1";
            // 
            // labelProfile1
            // 
            resources.ApplyResources(this.labelProfile1, "labelProfile1");
            this.labelProfile1.Name = "labelProfile1";
            // 
            // panelR
            // 
            this.panelR.Controls.Add(this.pictureBox);
            resources.ApplyResources(this.panelR, "panelR");
            this.panelR.Name = "panelR";
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            // 
            // SubStudBottomControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelL);
            this.Controls.Add(this.panelR);
            this.Name = "SubStudBottomControl";
            this.panelL.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        private REX.Controls.Forms.REXComboBox comboBoxProfile1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxRotate1;
        private System.Windows.Forms.Panel panelL;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelConfigurationType;
        /// <summary>
        /// Items are ImageComboItem indices into the bottom stud icon list.
        /// </summary>
        private ImageComboBox comboBoxImageConfiguration;
        private REX.Controls.Forms.REXEditBox rexEditBoxOffset;
        private System.Windows.Forms.Label labelOffset;
        private System.Windows.Forms.Panel panelBottom;
        /// <summary>
        /// Hidden in the extension constructor. None of its child controls are bound to DFM keys or
        /// handlers here.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;
        private REX.Controls.Forms.REXComboBox comboBoxMaterial2;
        private REX.Controls.Forms.REXComboBox comboBoxProfile2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBoxRotate2;
        private System.Windows.Forms.Label labelHeight2;
        private REX.Controls.Forms.REXEditBox rexEditBoxHeight2;
        private REX.Controls.Forms.REXEditBox rexEditBoxWidth2;
        private System.Windows.Forms.Label labelWidth2;
        private System.Windows.Forms.Label labelMaterial2;
        private System.Windows.Forms.Label labelProfile2;
        private System.Windows.Forms.GroupBox groupBox1;
        private REX.Controls.Forms.REXComboBox comboBoxMaterial1;
        private System.Windows.Forms.Label labelHeight1;
        /// <summary>
        /// Bound to the height key. Its value is pushed into the first bottom section of the
        /// selected walls by the DFM handler.
        /// </summary>
        private REX.Controls.Forms.REXEditBox rexEditBoxHeight1;
        private REX.Controls.Forms.REXEditBox rexEditBoxWidth1;
        private System.Windows.Forms.Label labelWidth1;
        private System.Windows.Forms.Label labelMaterial1;
        private System.Windows.Forms.Label labelProfile1;
        private System.Windows.Forms.Panel panelR;
        private REX.Controls.Forms.REXPictureBox pictureBox;

        #endregion
    }
}
