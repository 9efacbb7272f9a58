/*
 * Edits the left sub-stud settings of the walls selected in the framing view: connection
 * configuration image, section profile, material, rotation, section height and width, and offset.
 * The extension-taking constructor builds the controls, fills the profile and material lists,
 * registers the three edit boxes with the host's DFM under per-instance keys and subscribes the
 * handlers. LoadSelection copies the current wall assembly into the controls with handlers
 * detached, then reattaches them. Each handler writes the new value into every selected wall; all
 * but the material handler then regenerate the walls and redraw the framing view.
 */
using Autodesk.REX.Framework;
using REX.Controls;
using REX.Controls.Common;
using REX.Controls.Forms;
using REX.Common;
using REX.Common.Geometry;
using REX.ATimberFraming.Model;
using REX.ATimberFraming.Resources.Strings;
using HostApi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Panel = System.Windows.Forms.Panel;
using REX.Common.Engine.Controls;

namespace REX.ATimberFraming.Resources.Dialogs
{

    /// <summary>
    /// Class for Left Sub Studs Control
    /// </summary>
    ///
    /// <returns>
    /// void
    /// </returns>
    public class SubStudLeftControl : REXExtensionControl
    {
        private IContainer components;
        private Panel panelL;
        private Panel panelR;
        internal GroupBox groupBoxSection;
        private Label label2;
        private Label label4;
        private CheckBox checkBoxRotate;
        private Label labelHeight;
        private REXEditBox rexEditBoxHeight;
        private REXEditBox rexEditBoxWidth;
        private Label labelWidth;
        private Label labelMaterial;
        private Label labelProfile;
        private GroupBox groupBoxConfiguration;
        private Label label1;
        private Label labelOffset;
        private REXEditBox rexEditBoxOffset;
        private Label labelConfiguration;
        private ImageComboBox comboBoxImageConfiguration;
        private REXPictureBox pictureBox;
        private REXComboBox comboBoxMaterial;
        private REXComboBox comboBoxProfile;

        /// <summary>
        /// DFM keys for the three edit boxes; the extension-taking constructor appends this
        /// instance's hash code so separate instances usually register under distinct keys.
        /// </summary>
        private string heightKey = "Height";
        private string widthKey = "Width";
        private string offsetKey = "Offset";

        /// <summary>
        /// Builds the controls only: no lists, unit bindings or handlers are set up, and
        /// ThisExtension is not supplied, so LoadSelection and the handlers cannot be used from
        /// this path.
        /// </summary>
        public SubStudLeftControl()
        {
            InitializeComponent();
        }

        public SubStudLeftControl(REXExtension Ext) : base(Ext)
        {
            // The keys must be suffixed before AddUnitObject below, because the DFM stores the
            // boxes under the final key strings.
            heightKey = string.Concat(heightKey, GetHashCode());
            widthKey = string.Concat(widthKey, GetHashCode());
            offsetKey = string.Concat(offsetKey, GetHashCode());
            // InitializeComponent must run before SetListData and the AddUnitObject calls, since
            // those touch the combo boxes and edit boxes it creates.
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            SetListData();
            // The control starts disabled and stays so until LoadSelection finds a writable,
            // consistent selection.
            GetHost().SetEnabledRecursive(this, false);
            GetHost().DFM.AddUnitObject(rexEditBoxHeight, heightKey, EUnitType.Dimensions_SectionDim, 1);
            GetHost().DFM.AddUnitObject(rexEditBoxWidth, widthKey, EUnitType.Dimensions_SectionDim, 1);
            GetHost().DFM.AddUnitObject(rexEditBoxOffset, offsetKey, EUnitType.Dimensions_SectionDim, 1);
            // Handlers are subscribed once here; LoadSelection detaches and reattaches them, so
            // each stays subscribed exactly once.
            comboBoxImageConfiguration.SelectedIndexChanged += new EventHandler(this.comboBoxImageConfiguration_SelectedIndexChanged);
            comboBoxProfile.SelectedIndexChanged += new EventHandler(this.comboBoxProfile_SelectedIndexChanged);
            comboBoxMaterial.SelectedIndexChanged += new EventHandler(this.comboBoxMaterial_SelectedIndexChanged);
            checkBoxRotate.CheckedChanged += new EventHandler(this.checkBoxRotate_CheckedChanged);
            // Height and width get a lower bound from Data; the offset's lower bound is zero.
            GetHost().DFM.SetBaseMinValue(heightKey, true, Data.MIN_SECTION_HEIGHT);
            GetHost().DFM.SetBaseMinValue(widthKey, true, Data.MIN_SECTION_WIDTH);
            GetHost().DFM.SetBaseMinValue(offsetKey, true, 0.0);
            GetHost().DFM.ControlUnitObjectOk += new REXDFM.EventHandlerChange(this.unitObject_Ok);
        }

        /// <summary>
        /// Host extension of this control
        /// </summary>
        internal StudFramingExtension GetHost()
        {
            // A direct cast, so it throws InvalidCastException if the hosting extension is not a
            // StudFramingExtension.
            return (StudFramingExtension)ThisExtension;
        }

        /// <summary>
        /// Load UI from the active wall assembly
        /// </summary>
        ///
        /// <returns>
        /// void
        /// </returns>
        internal void LoadSelection()
        {
            // Handlers are detached so that setting SelectedIndex, SelectedItem and Checked below
            // does not write back into the walls and regenerate them.
            DetachEvents();
            WallAssembly wallAssembly = GetHost().GetCoreEngine().GetCurrentWallAssembly();
            // The image items depend on the wall's connection type, so they are rebuilt before
            // SelectedIndex is set.
            FillConfigurationImages(wallAssembly);
            bool enabled = wallAssembly != null && !wallAssembly.IsReadOnly;
            // Editing is allowed only when every selected wall shares the current wall's first
            // connection type, because a single image list serves all of them.
            enabled &= HaveSameConnectionType(wallAssembly);
            GetHost().SetEnabledRecursive(this, enabled);
            if (!enabled)
            {
                GetHost().ClearControlsRecursive(this);
            }
            else
            {
                // The image index stored on the first left/right connection selects the
                // configuration item.
                comboBoxImageConfiguration.SelectedIndex = wallAssembly.LRConnections[0].Index;
                comboBoxMaterial.SelectedItem = wallAssembly.LeftMaterial.Name;
                GetHost().DFM.SetDataBase(offsetKey, wallAssembly.LeftOffset);
                // With REX families, the profile list is cleared and disabled and height and width
                // stay editable; otherwise the section comes from the catalog and the size boxes
                // are disabled.
                if (GetHost().GetCoreEngine().GetUseRexFamilies())
                {
                    GetHost().ClearControlsRecursive(comboBoxProfile);
                    GetHost().SetEnabledRecursive(comboBoxProfile, false);
                }
                else
                {
                    GetHost().SetEnabledRecursive(rexEditBoxHeight, false);
                    GetHost().SetEnabledRecursive(rexEditBoxWidth, false);
                    // Replaces the wall's left section with a fresh copy of the catalog entry at
                    // its stored index, keeping only the rotation flag, so any custom height or
                    // width on the wall is discarded on load.
                    Section catalogSection = GetHost().GetCoreEngine().GetSections()[wallAssembly.LeftSection.Index];
                    Section section = new Section(catalogSection);
                    section.IsRotated = wallAssembly.LeftSection.IsRotated;
                    wallAssembly.LeftSection = section;
                    comboBoxProfile.SelectedIndex = wallAssembly.LeftSection.Index;
                }
                // Reads the section after the possible replacement, so the boxes show the catalog
                // size in the catalog case.
                GetHost().DFM.SetDataBase(heightKey, wallAssembly.LeftSection.rHeight);
                GetHost().DFM.SetDataBase(widthKey, wallAssembly.LeftSection.rWidth);
                checkBoxRotate.Checked = wallAssembly.LeftSection.IsRotated;
            }
            // Reattached on every path, including the disabled one.
            AttachEvents();
        }

        /// <summary>
        /// Event change datagrid selected index
        /// </summary>
        ///
        /// <returns>
        /// void
        /// </returns>
        private void comboBoxImageConfiguration_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetHost().GetCoreEngine().GetCurrentWallAssembly() == null) return;
            // Applies to all selected walls, not only the current one.
            foreach (WallAssembly w in GetHost().GetFramingView().GetSelectedWalls())
            {
                w.LRConnections[0].Index = comboBoxImageConfiguration.SelectedIndex;
                RegenerateWallAssembly(w);
            }
            RefreshUI();
        }

        /// <summary>
        /// Event change combobox profile
        /// </summary>
        ///
        /// <returns>
        /// void
        /// </returns>
        private void comboBoxProfile_SelectedIndexChanged(object sender,EventArgs e)
        {
            int index = comboBoxProfile.SelectedIndex;
            // Index is -1 after the list is cleared, and anything outside the catalog range is
            // ignored.
            if (GetHost().GetCoreEngine().GetCurrentWallAssembly() == null || index < 0 || index >= GetHost().GetCoreEngine().GetSections().Count) return;
            foreach (WallAssembly w in GetHost().GetFramingView().GetSelectedWalls())
            {
                // Each wall gets its own copy of the catalog section, and the rotation is taken
                // from the checkbox rather than the wall's previous section.
                w.LeftSection = new Section( GetHost().GetCoreEngine().GetSections()[comboBoxProfile.SelectedIndex]);
                w.LeftSection.IsRotated = checkBoxRotate.Checked;
                // Every wall receives the same catalog entry, so the values left in the DFM after
                // the loop match all of them.
                GetHost().DFM.SetDataBase(heightKey, w.LeftSection.rHeight);
                GetHost().DFM.SetDataBase(widthKey, w.LeftSection.rWidth);
                RegenerateWallAssembly(w);
            }
            RefreshUI();
        }

        /// <summary>
        /// Event change combobox material
        /// </summary>
        ///
        /// <returns>
        /// void
        /// </returns>
        private void comboBoxMaterial_SelectedIndexChanged(object sender,EventArgs e)
        {
            if (GetHost().GetCoreEngine().GetCurrentWallAssembly() == null) return;
            // SelectedIndex is -1 when nothing is selected, and SelectedItem would then be null.
            if(comboBoxMaterial.SelectedIndex < 0) return;
            foreach (WallAssembly w in this.GetHost().GetFramingView().GetSelectedWalls())
            {
                // Only the material is replaced; no regeneration or redraw follows.
                w.LeftMaterial = new Material(comboBoxMaterial.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// Event change checkbox rotate
        /// </summary>
        ///
        /// <returns>
        /// void
        /// </returns>
        private void checkBoxRotate_CheckedChanged(object sender,EventArgs e)
        {
            if (GetHost().GetCoreEngine().GetCurrentWallAssembly() == null) return;
            foreach (WallAssembly w in GetHost().GetFramingView().GetSelectedWalls())
            {
                // Flips rotation on each wall's existing section object instead of replacing it.
                w.LeftSection.IsRotated = checkBoxRotate.Checked;
                RegenerateWallAssembly(w);
            }
            RefreshUI();

        }

        /// <summary>
        /// Event change edit box value
        /// </summary>
        ///
        /// <returns>
        /// void
        /// </returns>
        private void unitObject_Ok(IUnitObject unitObject)
        {
            // The DFM raises this event for every registered edit box, so the visibility check and
            // the identity comparisons below restrict it to this control's own boxes.
            if (GetHost().GetCoreEngine().GetCurrentWallAssembly() == null || !this.Visible) return;
            REXEditBox editBox = unitObject as REXEditBox;
            if (editBox == null)
            {
                return;
            }
            // changed is per wall and decides that wall's regeneration; anyChanged accumulates
            // across walls and decides the single redraw. Example: height typed as 89 with walls
            // at 89, 100 and 89 regenerates only the second wall, then redraws once.
            bool changed = false;
            bool anyChanged = false;
            foreach (WallAssembly wallAssembly in GetHost().GetFramingView().GetSelectedWalls())
            {
                if (this.rexEditBoxHeight == editBox)
                {
                    double height = GetHost().DFM.GetDataBase(this.heightKey);
                    // A tolerance comparison, so values that differ only by rounding noise do not
                    // trigger regeneration.
                    changed = !REXGeometry.IsEqual(height, wallAssembly.LeftSection.rHeight);
                    if (changed)
                    {
                        wallAssembly.LeftSection.rHeight = height;
                    }
                    // Equivalent to anyChanged |= changed.
                    anyChanged = (anyChanged ? true : changed);
                }
                else if (this.rexEditBoxWidth == editBox)
                {
                    double width = GetHost().DFM.GetDataBase(this.widthKey);
                    changed = !REXGeometry.IsEqual(width, wallAssembly.LeftSection.rWidth);
                    if (changed)
                    {
                        wallAssembly.LeftSection.rWidth = width;
                    }
                    anyChanged = (anyChanged ? true : changed);
                }
                else if (this.rexEditBoxOffset == editBox)
                {
                    double offset = GetHost().DFM.GetDataBase(this.offsetKey);
                    changed = !REXGeometry.IsEqual(offset, wallAssembly.LeftOffset);
                    if (changed)
                    {
                        wallAssembly.LeftOffset = offset;
                    }
                    anyChanged = (anyChanged ? true : changed);
                }
                // Stays false when the sender is none of the three boxes, because no branch
                // assigned it in this iteration.
                if (changed)
                {
                    RegenerateWallAssembly(wallAssembly);
                }
            }
            if (anyChanged)
            {
                RefreshUI();
            }
        }

        /// <summary>
        /// Top and bottom sections are updated before Generate rebuilds the framing, so the rebuild
        /// sees the new left-side values.
        /// </summary>
        private static void RegenerateWallAssembly(WallAssembly wallAssembly)
        {
            wallAssembly.UpdateTopSection();
            wallAssembly.UpdateBottomSection();
            wallAssembly.Generate();
        }

        /// <summary>
        /// Refresh UI 
        /// </summary>
        ///
        /// <returns>
        /// void
        /// </returns>
        private void RefreshUI()
        {
            // Highlights, camera and redraw run in this order after any model change.
            GetHost().GetFramingView().UpdateHighlights();
            GetHost().GetFramingView().UpdateCamera();
            GetHost().GetFramingView().Redraw();
        }

        /// <summary>
        /// Returns false for a null wall and true for an empty selection; otherwise it compares
        /// each selected wall's first connection type and stops at the first mismatch.
        /// </summary>
        private bool HaveSameConnectionType(WallAssembly current)
        {
            bool same = current != null;
            if (same)
            {
                foreach (WallAssembly wallAssembly in GetHost().GetFramingView().GetSelectedWalls())
                {
                    same &= wallAssembly.LRConnections[0].Type == current.LRConnections[0].Type;
                    if (!same)
                    {
                        break;
                    }
                }
            }
            return same;
        }

        /// <summary>
        /// Set UI data material and profile
        /// </summary>
        ///
        /// <returns>
        /// void
        /// </returns>
        private void SetListData()
        {
            // The profile combo's index is used directly as an index into GetSections, so the
            // names must be added in catalog order.
            comboBoxProfile.Items.AddRange(GetHost().GetCoreEngine().GetSectionNames().ToArray());
            comboBoxMaterial.Items.AddRange(GetHost().GetCoreEngine().GetMaterialNames().ToArray());
        }

        /// <summary>
        /// Leaves the list empty when there is no wall; otherwise it creates one item per image in
        /// the set chosen by the first connection's type, with item i showing image i.
        /// </summary>
        private void FillConfigurationImages(WallAssembly wallAssembly)
        {
            comboBoxImageConfiguration.Items.Clear();
            if (wallAssembly == null)
            {
                return;
            }
            comboBoxImageConfiguration.SetImageList(GetHost().GetDataStore().LeftIcons[wallAssembly.LRConnections[0].Type]);
            int count = comboBoxImageConfiguration.GetImageList().Images.Count;
            for (int i = 0; i < count; i++)
            {
                comboBoxImageConfiguration.Items.Add(new ImageComboItem(i));
            }
        }

        /// <summary>
        /// Must mirror DetachEvents. Removing a newly created delegate works because delegate
        /// equality compares the target and the method.
        /// </summary>
        private void AttachEvents()
        {
            comboBoxImageConfiguration.SelectedIndexChanged += new EventHandler(this.comboBoxImageConfiguration_SelectedIndexChanged);
            comboBoxProfile.SelectedIndexChanged += new EventHandler(this.comboBoxProfile_SelectedIndexChanged);
            comboBoxMaterial.SelectedIndexChanged += new EventHandler(this.comboBoxMaterial_SelectedIndexChanged);
            checkBoxRotate.CheckedChanged += new EventHandler(this.checkBoxRotate_CheckedChanged);
            GetHost().DFM.ControlUnitObjectOk += new REXDFM.EventHandlerChange(this.unitObject_Ok);
        }

        private void DetachEvents()
        {
            comboBoxImageConfiguration.SelectedIndexChanged -= new EventHandler(this.comboBoxImageConfiguration_SelectedIndexChanged);
            comboBoxProfile.SelectedIndexChanged -= new EventHandler(this.comboBoxProfile_SelectedIndexChanged);
            comboBoxMaterial.SelectedIndexChanged -= new EventHandler(this.comboBoxMaterial_SelectedIndexChanged);
            checkBoxRotate.CheckedChanged -= new EventHandler(this.checkBoxRotate_CheckedChanged);
            GetHost().DFM.ControlUnitObjectOk -= new REXDFM.EventHandlerChange(this.unitObject_Ok);
        }

        /// <summary>
        /// Disposes the designer component container, then lets the base class dispose the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout: several Name strings differ from the field names (groupBox,
        /// groupBox1, checkBoxRotate1), and the resource keys passed to ApplyResources must match
        /// entries in this control's resource file.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SubStudLeftControl));
            this.panelL = new Panel();
            this.groupBoxConfiguration = new GroupBox();
            this.label1 = new Label();
            this.labelOffset = new Label();
            this.rexEditBoxOffset = new REXEditBox();
            this.labelConfiguration = new Label();
            this.comboBoxImageConfiguration = new ImageComboBox();
            this.groupBoxSection = new GroupBox();
            this.comboBoxMaterial = new REXComboBox();
            this.comboBoxProfile = new REXComboBox();
            this.label2 = new Label();
            this.label4 = new Label();
            this.checkBoxRotate = new CheckBox();
            this.labelHeight = new Label();
            this.rexEditBoxHeight = new REXEditBox();
            this.rexEditBoxWidth = new REXEditBox();
            this.labelWidth = new Label();
            this.labelMaterial = new Label();
            this.labelProfile = new Label();
            this.panelR = new Panel();
            this.pictureBox = new REXPictureBox();
            this.panelL.SuspendLayout();
            this.groupBoxConfiguration.SuspendLayout();
            this.groupBoxSection.SuspendLayout();
            this.panelR.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panelL
            // 
            this.panelL.Controls.Add(this.groupBoxConfiguration);
            this.panelL.Controls.Add(this.groupBoxSection);
            resources.ApplyResources(this.panelL, "panelL");
            this.panelL.Name = "panelL";
            // 
            // groupBox
            // 
            this.groupBoxConfiguration.Controls.Add(this.label1);
            this.groupBoxConfiguration.Controls.Add(this.labelOffset);
            this.groupBoxConfiguration.Controls.Add(this.rexEditBoxOffset);
            this.groupBoxConfiguration.Controls.Add(this.labelConfiguration);
            this.groupBoxConfiguration.Controls.Add(this.comboBoxImageConfiguration);
            resources.ApplyResources(this.groupBoxConfiguration, "groupBox");
            this.groupBoxConfiguration.Name = "groupBox";
            this.groupBoxConfiguration.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelOffset
            // 
            resources.ApplyResources(this.labelOffset, "labelOffset");
            this.labelOffset.Name = "labelOffset";
            // 
            // rexEditBoxOffset
            // 
            this.rexEditBoxOffset.BackColor = Color.LightCoral;
            this.rexEditBoxOffset.ColorBackgroundDisabled = Color.LightGray;
            this.rexEditBoxOffset.ColorBackgroundNeutral = SystemColors.Window;
            this.rexEditBoxOffset.ColorBackgroundStandard = Color.LightGray;
            this.rexEditBoxOffset.Complex = false;
            this.rexEditBoxOffset.ComplexSpaceSeparator = false;
            this.rexEditBoxOffset.ComplexUnitOnEnd = false;
            this.rexEditBoxOffset.CorrectValue = Texts.NullText();
            this.rexEditBoxOffset.DataType = EControlType.Double;
            this.rexEditBoxOffset.Epsilon = 0D;
            this.rexEditBoxOffset.InvalidCharacters = Texts.NullText();
            resources.ApplyResources(this.rexEditBoxOffset, "rexEditBoxOffset");
            this.rexEditBoxOffset.MaxTokens = 0;
            this.rexEditBoxOffset.MinTokens = 0;
            this.rexEditBoxOffset.Name = "rexEditBoxOffset";
            this.rexEditBoxOffset.OnDisableAction = EOnDisable.Unchanged;
            this.rexEditBoxOffset.OriginalTextOnEnter = false;
            this.rexEditBoxOffset.RangeMax = 0D;
            this.rexEditBoxOffset.RangeMin = 0D;
            this.rexEditBoxOffset.RememberCorrect = true;
            this.rexEditBoxOffset.RoundingFractional = EFractialRound.None;
            this.rexEditBoxOffset.RoundingIncrement = 1E-08D;
            this.rexEditBoxOffset.Separator = ".";
            // 
            // labelConfiguration
            // 
            resources.ApplyResources(this.labelConfiguration, "labelConfiguration");
            this.labelConfiguration.Name = "labelConfiguration";
            // 
            // comboBoxImageConfiguration
            // 
            this.comboBoxImageConfiguration.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxImageConfiguration.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxImageConfiguration.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxImageConfiguration, "comboBoxImageConfiguration");
            this.comboBoxImageConfiguration.Name = "comboBoxImageConfiguration";
            // 
            // groupBox1
            // 
            this.groupBoxSection.Controls.Add(this.comboBoxMaterial);
            this.groupBoxSection.Controls.Add(this.comboBoxProfile);
            this.groupBoxSection.Controls.Add(this.label2);
            this.groupBoxSection.Controls.Add(this.label4);
            this.groupBoxSection.Controls.Add(this.checkBoxRotate);
            this.groupBoxSection.Controls.Add(this.labelHeight);
            this.groupBoxSection.Controls.Add(this.rexEditBoxHeight);
            this.groupBoxSection.Controls.Add(this.rexEditBoxWidth);
            this.groupBoxSection.Controls.Add(this.labelWidth);
            this.groupBoxSection.Controls.Add(this.labelMaterial);
            this.groupBoxSection.Controls.Add(this.labelProfile);
            resources.ApplyResources(this.groupBoxSection, "groupBox1");
            this.groupBoxSection.Name = "groupBox1";
            this.groupBoxSection.TabStop = false;
            // 
            // comboBoxMaterial
            // 
            this.comboBoxMaterial.BackColor = SystemColors.Window;
            this.comboBoxMaterial.ColorBackgroundDisabled = SystemColors.Control;
            this.comboBoxMaterial.ColorBackgroundError = SystemColors.Control;
            this.comboBoxMaterial.ColorBackgroundNeutral = SystemColors.Window;
            this.comboBoxMaterial.ColorBackgroundOK = SystemColors.Window;
            this.comboBoxMaterial.ColorBackgroundStandard = Color.LightGray;
            this.comboBoxMaterial.Complex = false;
            this.comboBoxMaterial.ComplexSpaceSeparator = false;
            this.comboBoxMaterial.ComplexUnitOnEnd = false;
            this.comboBoxMaterial.CorrectValue = Texts.NullText();
            this.comboBoxMaterial.DataType = EControlType.Text;
            this.comboBoxMaterial.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxMaterial.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMaterial.DropDownWidthLimit = 400;
            this.comboBoxMaterial.Epsilon = 0D;
            this.comboBoxMaterial.FormattingEnabled = true;
            this.comboBoxMaterial.InvalidCharacters = Texts.NullText();
            this.comboBoxMaterial.ListValidation = false;
            resources.ApplyResources(this.comboBoxMaterial, "comboBoxMaterial");
            this.comboBoxMaterial.MaxTokens = 0;
            this.comboBoxMaterial.MinTokens = 0;
            this.comboBoxMaterial.Name = "comboBoxMaterial";
            this.comboBoxMaterial.OnDisableAction = EOnDisable.Unchanged;
            this.comboBoxMaterial.OriginalTextOnEnter = false;
            this.comboBoxMaterial.RangeMax = 0D;
            this.comboBoxMaterial.RangeMin = 0D;
            this.comboBoxMaterial.RememberCorrect = false;
            this.comboBoxMaterial.RoundingFractional = EFractialRound.None;
            this.comboBoxMaterial.RoundingIncrement = 1E-08D;
            this.comboBoxMaterial.Separator = ".";
            this.comboBoxMaterial.TextBoxMode = false;
            // 
            // comboBoxProfile
            // 
            this.comboBoxProfile.BackColor = SystemColors.Window;
            this.comboBoxProfile.ColorBackgroundDisabled = SystemColors.Control;
            this.comboBoxProfile.ColorBackgroundError = SystemColors.Control;
            this.comboBoxProfile.ColorBackgroundNeutral = SystemColors.Window;
            this.comboBoxProfile.ColorBackgroundOK = SystemColors.Window;
            this.comboBoxProfile.ColorBackgroundStandard = Color.LightGray;
            this.comboBoxProfile.Complex = false;
            this.comboBoxProfile.ComplexSpaceSeparator = false;
            this.comboBoxProfile.ComplexUnitOnEnd = false;
            this.comboBoxProfile.CorrectValue = Texts.NullText();
            this.comboBoxProfile.DataType = EControlType.Text;
            this.comboBoxProfile.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxProfile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxProfile.DropDownWidthLimit = 400;
            this.comboBoxProfile.Epsilon = 0D;
            this.comboBoxProfile.FormattingEnabled = true;
            this.comboBoxProfile.InvalidCharacters = Texts.NullText();
            this.comboBoxProfile.ListValidation = false;
            resources.ApplyResources(this.comboBoxProfile, "comboBoxProfile");
            this.comboBoxProfile.MaxTokens = 0;
            this.comboBoxProfile.MinTokens = 0;
            this.comboBoxProfile.Name = "comboBoxProfile";
            this.comboBoxProfile.OnDisableAction = EOnDisable.Unchanged;
            this.comboBoxProfile.OriginalTextOnEnter = false;
            this.comboBoxProfile.RangeMax = 0D;
            this.comboBoxProfile.RangeMin = 0D;
            this.comboBoxProfile.RememberCorrect = false;
            this.comboBoxProfile.RoundingFractional = EFractialRound.None;
            this.comboBoxProfile.RoundingIncrement = 1E-08D;
            this.comboBoxProfile.Separator = ".";
            this.comboBoxProfile.TextBoxMode = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // checkBoxRotate1
            // 
            resources.ApplyResources(this.checkBoxRotate, "checkBoxRotate1");
            this.checkBoxRotate.Name = "checkBoxRotate1";
            this.checkBoxRotate.UseVisualStyleBackColor = true;
            // 
            // labelHeight1
            // 
            resources.ApplyResources(this.labelHeight, "labelHeight1");
            this.labelHeight.Name = "labelHeight1";
            // 
            // rexEditBoxHeight
            // 
            this.rexEditBoxHeight.BackColor = Color.LightCoral;
            this.rexEditBoxHeight.ColorBackgroundDisabled = Color.LightGray;
            this.rexEditBoxHeight.ColorBackgroundNeutral = SystemColors.Window;
            this.rexEditBoxHeight.ColorBackgroundStandard = Color.LightGray;
            this.rexEditBoxHeight.Complex = false;
            this.rexEditBoxHeight.ComplexSpaceSeparator = false;
            this.rexEditBoxHeight.ComplexUnitOnEnd = false;
            this.rexEditBoxHeight.CorrectValue = Texts.NullText();
            this.rexEditBoxHeight.DataType = EControlType.Double;
            this.rexEditBoxHeight.Epsilon = 0D;
            this.rexEditBoxHeight.InvalidCharacters = Texts.NullText();
            resources.ApplyResources(this.rexEditBoxHeight, "rexEditBoxHeight");
            this.rexEditBoxHeight.MaxTokens = 0;
            this.rexEditBoxHeight.MinTokens = 0;
            this.rexEditBoxHeight.Name = "rexEditBoxHeight";
            this.rexEditBoxHeight.OnDisableAction = EOnDisable.Unchanged;
            this.rexEditBoxHeight.OriginalTextOnEnter = false;
            this.rexEditBoxHeight.RangeMax = 0D;
            this.rexEditBoxHeight.RangeMin = 0D;
            this.rexEditBoxHeight.RememberCorrect = true;
            this.rexEditBoxHeight.RoundingFractional = EFractialRound.None;
            this.rexEditBoxHeight.RoundingIncrement = 1E-08D;
            this.rexEditBoxHeight.Separator = ".";
            // 
            // rexEditBoxWidth
            // 
            this.rexEditBoxWidth.BackColor = Color.LightCoral;
            this.rexEditBoxWidth.ColorBackgroundDisabled = Color.LightGray;
            this.rexEditBoxWidth.ColorBackgroundNeutral = SystemColors.Window;
            this.rexEditBoxWidth.ColorBackgroundStandard = Color.LightGray;
            this.rexEditBoxWidth.Complex = false;
            this.rexEditBoxWidth.ComplexSpaceSeparator = false;
            this.rexEditBoxWidth.ComplexUnitOnEnd = false;
            this.rexEditBoxWidth.CorrectValue = Texts.NullText();
            this.rexEditBoxWidth.DataType = EControlType.Double;
            this.rexEditBoxWidth.Epsilon = 0D;
            this.rexEditBoxWidth.InvalidCharacters = Texts.NullText();
            resources.ApplyResources(this.rexEditBoxWidth, "rexEditBoxWidth");
            this.rexEditBoxWidth.MaxTokens = 0;
            this.rexEditBoxWidth.MinTokens = 0;
            this.rexEditBoxWidth.Name = "rexEditBoxWidth";
            this.rexEditBoxWidth.OnDisableAction = EOnDisable.Unchanged;
            this.rexEditBoxWidth.OriginalTextOnEnter = false;
            this.rexEditBoxWidth.RangeMax = 0D;
            this.rexEditBoxWidth.RangeMin = 0D;
            this.rexEditBoxWidth.RememberCorrect = true;
            this.rexEditBoxWidth.RoundingFractional = EFractialRound.None;
            this.rexEditBoxWidth.RoundingIncrement = 1E-08D;
            this.rexEditBoxWidth.Separator = ".";
            // 
            // labelWidth1
            // 
            resources.ApplyResources(this.labelWidth, "labelWidth1");
            this.labelWidth.Name = "labelWidth1";
            // 
            // labelMaterial1
            // 
            resources.ApplyResources(this.labelMaterial, "labelMaterial1");
            this.labelMaterial.Name = "labelMaterial1";
            // 
            // labelProfile1
            // 
            resources.ApplyResources(this.labelProfile, "labelProfile1");
            this.labelProfile.Name = "labelProfile1";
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
            // SubStudLeftControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelR);
            this.Controls.Add(this.panelL);
            this.Name = "SubStudLeftControl";
            this.panelL.ResumeLayout(false);
            this.groupBoxConfiguration.ResumeLayout(false);
            this.groupBoxConfiguration.PerformLayout();
            this.groupBoxSection.ResumeLayout(false);
            this.groupBoxSection.PerformLayout();
            this.panelR.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
