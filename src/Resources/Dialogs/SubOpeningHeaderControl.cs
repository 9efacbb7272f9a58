/*
 * Edits the header settings of the openings selected in a framing view: layout configuration,
 * profile, material, rotation, section height and width for up to two header members, and a header
 * offset. The extension constructor builds the controls, fills the lists, registers the edit boxes
 * with the extension's DFM unit manager under instance-specific keys with minimum values, and
 * hooks the change handlers. LoadOpeningData copies the current opening into the controls while
 * those handlers are unhooked. The configuration, profile, rotation and size handlers write the
 * change to every selected opening, then rebuild each one's header and redraw the view; the
 * material handlers only assign. The second member's group is shown only when the configuration
 * index is above 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Autodesk.REX.Framework;
using REX.Controls;
using REX.Common;
using REX.Common.Geometry;
using REX.Common.Engine.Controls;
using REX.Controls.Common;
using REX.Controls.Forms;
using REX.ATimberFraming.Resources.Strings;
using REX.ATimberFraming.Model;

namespace REX.ATimberFraming.Resources.Dialogs
{
	public class SubOpeningHeaderControl: REX.Common.REXExtensionControl
	{
		private System.ComponentModel.IContainer components;
		private REX.Controls.Forms.REXComboBox comboBoxProfile1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label labelConfigurationType;
		private ImageComboBox comboBoxImageConfiguration;
		private REX.Controls.Forms.REXEditBox rexEditBoxOffset;
		private System.Windows.Forms.Label labelOffset;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkBoxRotate1;
		private System.Windows.Forms.Label labelHeight1;
		private REX.Controls.Forms.REXComboBox comboBoxMaterial2;
		private REX.Controls.Forms.REXComboBox comboBoxProfile2;
		private REX.Controls.Forms.REXEditBox rexEditBoxHeight1;
		private System.Windows.Forms.Label labelProfile1;
		private System.Windows.Forms.Panel panelR;
		private REX.Controls.Forms.REXPictureBox pictureBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelMaterial1;
		private System.Windows.Forms.Label label4;
		private REX.Controls.Forms.REXEditBox rexEditBoxWidth1;
		private System.Windows.Forms.Label labelWidth1;
		private System.Windows.Forms.CheckBox checkBoxRotate2;
		private REX.Controls.Forms.REXEditBox rexEditBoxHeight2;
		private REX.Controls.Forms.REXComboBox comboBoxMaterial1;
		private System.Windows.Forms.Label labelHeight2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label labelProfile2;
		private System.Windows.Forms.Panel panelL;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.GroupBox groupBox2;
		private REX.Controls.Forms.REXEditBox rexEditBoxWidth2;
		private System.Windows.Forms.Label labelWidth2;
		private System.Windows.Forms.Label labelMaterial2;
		/// <summary>
		/// Base unit keys. The extension constructor appends this instance's hash code before
		/// registering them with the DFM, so every later SetDataBase/GetDataBase call must use
		/// these fields rather than the literal names.
		/// </summary>
		private string unitKeyHeight1 = "Height1";
		private string unitKeyWidth1 = "Width1";
		private string unitKeyHeight2 = "Height2";
		private string unitKeyWidth2 = "Width2";
		private string unitKeyOffset = "Offset";

		/// <summary>
		/// Builds the designer layout only; no keys are suffixed, nothing is registered with the
		/// DFM and no handlers are attached.
		/// </summary>
		public SubOpeningHeaderControl()
		{
			InitializeComponent();
		}

		public SubOpeningHeaderControl(REXExtension Ext) : base(Ext)
		{
			// The suffix must be added before the AddUnitObject and SetBaseMinValue calls below,
			// which register under these keys; changing a key afterwards would leave the
			// registration under the old name.
			unitKeyHeight1 += GetHashCode();
			unitKeyWidth1 += GetHashCode();
			unitKeyHeight2 += GetHashCode();
			unitKeyWidth2 += GetHashCode();
			unitKeyOffset += GetHashCode();

			InitializeComponent();

			Dock = DockStyle.Fill;

			// Runs after InitializeComponent because it fills combo boxes created there, and needs
			// the extension to read the section, material and icon lists.
			_InitControls();

			// The control starts disabled with the second member hidden until LoadOpeningData
			// finds an editable opening.
			GetExtension().SetEnabledRecursive(this, false);
			groupBox2.Visible = false;

			GetExtension().DFM.AddUnitObject(rexEditBoxHeight1, unitKeyHeight1, EUnitType.PositiveValue, 1);
			GetExtension().DFM.AddUnitObject(rexEditBoxWidth1, unitKeyWidth1, EUnitType.PositiveValue, 1);
			GetExtension().DFM.AddUnitObject(rexEditBoxHeight2, unitKeyHeight2, EUnitType.PositiveValue, 1);
			GetExtension().DFM.AddUnitObject(rexEditBoxWidth2, unitKeyWidth2, EUnitType.PositiveValue, 1);
			GetExtension().DFM.AddUnitObject(rexEditBoxOffset, unitKeyOffset, EUnitType.PositiveValue, 1);

			comboBoxImageConfiguration.SelectedIndexChanged += new EventHandler(headerComboBoxImageConfiguration_SelectedIndexChanged);
			comboBoxProfile1.SelectedIndexChanged += new EventHandler(headerComboBoxProfile1_SelectedIndexChanged);
			comboBoxMaterial1.SelectedIndexChanged += new EventHandler(headerComboBoxMaterial1_SelectedIndexChanged);
			comboBoxProfile2.SelectedIndexChanged += new EventHandler(headerComboBoxProfile2_SelectedIndexChanged);
			comboBoxMaterial2.SelectedIndexChanged += new EventHandler(headerComboBoxMaterial2_SelectedIndexChanged);
			checkBoxRotate1.CheckedChanged += new EventHandler(headercheckBoxRotate1_CheckedChanged);
			checkBoxRotate2.CheckedChanged += new EventHandler(headerCheckBoxRotate2_CheckedChanged);
			// Section sizes get the data model's minimums and the offset gets a lower bound of
			// zero, on top of the positive-value unit type.
			GetExtension().DFM.SetBaseMinValue(unitKeyHeight1, true, Data.MIN_SECTION_HEIGHT);
			GetExtension().DFM.SetBaseMinValue(unitKeyWidth1, true, Data.MIN_SECTION_WIDTH);
			GetExtension().DFM.SetBaseMinValue(unitKeyHeight2, true, Data.MIN_SECTION_HEIGHT);
			GetExtension().DFM.SetBaseMinValue(unitKeyWidth2, true, Data.MIN_SECTION_WIDTH);
			GetExtension().DFM.SetBaseMinValue(unitKeyOffset, true, 0d);
			// The DFM event is raised for unit objects on the extension's DFM, so the handler
			// filters on which edit box sent it.
			GetExtension().DFM.ControlUnitObjectOk += new REXDFM.EventHandlerChange(headerDFM_ControlUnitObjectOk);
		}

		/// <summary>
		/// Casts the base extension; if the control was built with another extension type this
		/// throws InvalidCastException.
		/// </summary>
		internal HostApi.StudFramingExtension GetExtension()
		{
			return (HostApi.StudFramingExtension)base.ThisExtension;
		}

        #region//----------------------EH2.Data-------------------
		/// <summary>
		/// The stored configuration is the combo index, not the image index: with items starting at
		/// image 1, index 0 is image 1. Index 3 or more shows the second member group, e.g. index 2
		/// hides it and index 3 shows it.
		/// </summary>
		void headerComboBoxImageConfiguration_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The guard checks the current opening, but the changes go to every opening returned
			// by GetSelectedOpenings.
			if (GetExtension().GetCoreEngine().GetCurrentOpening() == null)
				return;
			int index = comboBoxImageConfiguration.SelectedIndex;
			groupBox2.Visible = index > 2;
			foreach (Opening op in GetExtension().GetFramingView().GetSelectedOpenings())
			{
				op.HeaderConfigurationIdx = index;
				_HeaderSectionRecalculation(op);
			}
			_RefreshDialog();
		}

		void headerComboBoxProfile1_SelectedIndexChanged(object sender, EventArgs e)
		{
			int index = comboBoxProfile1.SelectedIndex;

			// SelectedIndex is -1 when nothing is selected, and the index must also fall inside
			// the section catalog because it is used directly to index GetSections.
			if (GetExtension().GetCoreEngine().GetCurrentOpening() == null || index < 0 || index >= GetExtension().GetCoreEngine().GetSections().Count)
				return;

			foreach (Opening op in GetExtension().GetFramingView().GetSelectedOpenings())
			{
				// Replaces the first member with a Section built from the catalog entry at the
				// chosen index, then reapplies the rotate checkbox, since the new section does not
				// carry the previous rotation.
				op.HeaderSection.First = new Section(GetExtension().GetCoreEngine().GetSections()[comboBoxProfile1.SelectedIndex]);
				op.HeaderSection.First.IsRotated = checkBoxRotate1.Checked;

				// Pushes the new sizes into the edit boxes; with several openings selected, the
				// last one's values remain displayed.
				GetExtension().DFM.SetDataBase(unitKeyHeight1, op.HeaderSection.First.rHeight);
				GetExtension().DFM.SetDataBase(unitKeyWidth1, op.HeaderSection.First.rWidth);
				_HeaderSectionRecalculation(op);
			}
			_RefreshDialog();

		}
		/// <summary>
		/// Only the material is replaced, from the displayed name; no recalculation or redraw
		/// follows a material change.
		/// </summary>
		void headerComboBoxMaterial1_SelectedIndexChanged(object sender, EventArgs e)
		{
			var index = comboBoxMaterial1.SelectedIndex;
			if (GetExtension().GetCoreEngine().GetCurrentOpening() == null || index < 0 || index >= GetExtension().GetCoreEngine().GetMaterialNames().Count)
				return;

			foreach (Opening op in GetExtension().GetFramingView().GetSelectedOpenings())
				op.HeaderMaterial1 = new Material(comboBoxMaterial1.SelectedItem.ToString());
		}
		/// <summary>
		/// Mirrors the first-profile handler for the second header member.
		/// </summary>
		void headerComboBoxProfile2_SelectedIndexChanged(object sender, EventArgs e)
		{
			int index = comboBoxProfile2.SelectedIndex;

			if (GetExtension().GetCoreEngine().GetCurrentOpening() == null || index < 0 || index >= GetExtension().GetCoreEngine().GetSections().Count)
				return;

			foreach (Opening op in GetExtension().GetFramingView().GetSelectedOpenings())
			{
				op.HeaderSection.Second = new Section(GetExtension().GetCoreEngine().GetSections()[comboBoxProfile2.SelectedIndex]);
				op.HeaderSection.Second.IsRotated = checkBoxRotate2.Checked;
				GetExtension().DFM.SetDataBase(unitKeyHeight2, op.HeaderSection.Second.rHeight);
				GetExtension().DFM.SetDataBase(unitKeyWidth2, op.HeaderSection.Second.rWidth);
				_HeaderSectionRecalculation(op);
			}
			_RefreshDialog();
		}
		void headerComboBoxMaterial2_SelectedIndexChanged(object sender, EventArgs e)
		{
			var index = comboBoxMaterial2.SelectedIndex;
			if (GetExtension().GetCoreEngine().GetCurrentOpening() == null || index < 0 || index >= GetExtension().GetCoreEngine().GetMaterialNames().Count)
				return;

			foreach (Opening op in GetExtension().GetFramingView().GetSelectedOpenings())
				op.HeaderMaterial2 = new Material(comboBoxMaterial2.SelectedItem.ToString());
		}
		/// <summary>
		/// Flips the rotation of the existing first member in place and regenerates, keeping its
		/// current sizes.
		/// </summary>
		void headercheckBoxRotate1_CheckedChanged(object sender, EventArgs e)
		{
			if (GetExtension().GetCoreEngine().GetCurrentOpening() == null)
				return;

			foreach (Opening op in GetExtension().GetFramingView().GetSelectedOpenings())
			{
				op.HeaderSection.First.IsRotated = checkBoxRotate1.Checked;
				_HeaderSectionRecalculation(op);
			}
			_RefreshDialog();
		}
		void headerCheckBoxRotate2_CheckedChanged(object sender, EventArgs e)
		{
			if (GetExtension().GetCoreEngine().GetCurrentOpening() == null)
				return;

			foreach (Opening op in GetExtension().GetFramingView().GetSelectedOpenings())
			{
				op.HeaderSection.Second.IsRotated = checkBoxRotate2.Checked;
				_HeaderSectionRecalculation(op);
			}
			_RefreshDialog();
		}

		/// <summary>
		/// Applies an edited size or offset to each selected opening. Events are ignored while the
		/// control is hidden, and non-edit-box senders are skipped.
		/// </summary>
		void headerDFM_ControlUnitObjectOk(IUnitObject Obj)
		{
			if (GetExtension().GetCoreEngine().GetCurrentOpening() == null || !Visible)
				return;

			var edb = Obj as REXEditBox;
			if (edb == null)
				return;

			// ch tracks the current opening and decides its recalculation; chAll records whether
			// any opening changed, so the view is redrawn once at the end rather than per opening.
			var ch = false;
			var chAll = false;
			double d;

			foreach (Opening op in GetExtension().GetFramingView().GetSelectedOpenings())
			{
				if (rexEditBoxHeight1 == edb)
				{
					d = GetExtension().DFM.GetDataBase(unitKeyHeight1);
					// Uses a tolerance comparison, so re-entering a value equal within
					// REXGeometry's tolerance neither writes nor regenerates.
					ch = !REXGeometry.IsEqual(d, op.HeaderSection.First.rHeight);
					if (ch)
						op.HeaderSection.First.rHeight = d;
					chAll |= ch;
				}
				else if (rexEditBoxHeight2 == edb)
				{
					d = GetExtension().DFM.GetDataBase(unitKeyHeight2);
					ch = !REXGeometry.IsEqual(d, op.HeaderSection.Second.rHeight);
					if (ch)
						op.HeaderSection.Second.rHeight = d;
					chAll |= ch;
				}
				else if (rexEditBoxWidth1 == edb)
				{
					d = GetExtension().DFM.GetDataBase(unitKeyWidth1);
					ch = !REXGeometry.IsEqual(d, op.HeaderSection.First.rWidth);
					if (ch)
						op.HeaderSection.First.rWidth = d;
					chAll |= ch;
				}
				else if (rexEditBoxWidth2 == edb)
				{
					d = GetExtension().DFM.GetDataBase(unitKeyWidth2);
					ch = !REXGeometry.IsEqual(d, op.HeaderSection.Second.rWidth);
					if (ch)
						op.HeaderSection.Second.rWidth = d;
					chAll |= ch;
				}
				else if (rexEditBoxOffset == edb)
				{
					d = GetExtension().DFM.GetDataBase(unitKeyOffset);
					ch = !REXGeometry.IsEqual(d, op.HeaderOffset);
					if (ch)
						op.HeaderOffset = d;
					chAll |= ch;
				}

				if (ch)
					_HeaderSectionRecalculation(op);
			}

			if (chAll)
				_RefreshDialog();
		}
		#endregion

		/// <summary>
		/// Fills the controls from the current opening. Must be called whenever the current opening
		/// or selection changes.
		/// </summary>
		internal void LoadOpeningData()
		{
			// Unhooking first keeps the programmatic SelectedIndex, SelectedItem and Checked
			// assignments below from firing handlers that would write back into the openings and
			// regenerate them.
			_Unhook_HeaderEvents();
			var opening = GetExtension().GetCoreEngine().GetCurrentOpening();
			// Editing is allowed only when there is a current opening and all selected openings
			// share its type; otherwise everything is disabled and cleared.
			var editable = opening != null && _AreSelectedOpeningsSameType();

			GetExtension().SetEnabledRecursive(this, editable);
			if (!editable)
			{
				GetExtension().ClearControlsRecursive(this);
			}
			else
			{
				comboBoxImageConfiguration.SelectedIndex = opening.HeaderConfigurationIdx;
				groupBox2.Visible = opening.HeaderConfigurationIdx > 2;

				comboBoxMaterial1.SelectedItem = opening.HeaderMaterial1.Name;
				comboBoxMaterial2.SelectedItem = opening.HeaderMaterial2.Name;

				checkBoxRotate1.Checked = opening.HeaderSection.First.IsRotated;
				checkBoxRotate2.Checked = opening.HeaderSection.Second.IsRotated;

				GetExtension().DFM.SetDataBase(unitKeyOffset, opening.HeaderOffset);
				// With REX families the profile lists are cleared and disabled and sizes stay
				// editable; without them the sizes come from the catalog, so the size boxes are
				// disabled instead.
				if (GetExtension().GetCoreEngine().GetUseRexFamilies())
				{
					GetExtension().ClearControlsRecursive(comboBoxProfile1);
					GetExtension().SetEnabledRecursive(comboBoxProfile1, false);

					GetExtension().ClearControlsRecursive(comboBoxProfile2);
					GetExtension().SetEnabledRecursive(comboBoxProfile2, false);
				}
				else
				{
					GetExtension().SetEnabledRecursive(rexEditBoxHeight1, false);
					GetExtension().SetEnabledRecursive(rexEditBoxWidth1, false);
					GetExtension().SetEnabledRecursive(rexEditBoxHeight2, false);
					GetExtension().SetEnabledRecursive(rexEditBoxWidth2, false);
					// Rebuilds the first member from the catalog entry at its stored Index,
					// keeping only its rotation; Index must be a valid position in GetSections.
					var section = GetExtension().GetCoreEngine().GetSections()[opening.HeaderSection.First.Index];
					var headerSection = opening.HeaderSection;
					var firstSection = new Section(section);
					firstSection.IsRotated = opening.HeaderSection.First.IsRotated;
					headerSection.First = firstSection;
					comboBoxProfile1.SelectedIndex = opening.HeaderSection.First.Index;
					var section2 = GetExtension().GetCoreEngine().GetSections()[opening.HeaderSection.Second.Index];
					var headerSection2 = opening.HeaderSection;

					var secondSection = new Section(section2);
					secondSection.IsRotated = opening.HeaderSection.Second.IsRotated;
					headerSection2.Second = secondSection;

					comboBoxProfile2.SelectedIndex = opening.HeaderSection.Second.Index;
				}

				// Set after the section rebuild so the boxes show the catalog sizes in non-family
				// mode.
				GetExtension().DFM.SetDataBase(unitKeyHeight1, opening.HeaderSection.First.rHeight);
				GetExtension().DFM.SetDataBase(unitKeyWidth1, opening.HeaderSection.First.rWidth);
				GetExtension().DFM.SetDataBase(unitKeyHeight2, opening.HeaderSection.Second.rHeight);
				GetExtension().DFM.SetDataBase(unitKeyWidth2, opening.HeaderSection.Second.rWidth);
			}

			// Reattaches every handler removed above, leaving one subscription each.
			_Hook_HeaderEvents();
		}

		/// <summary>
		/// Returns false when there is no current opening, true for an empty selection, and
		/// otherwise stops at the first selected opening whose Type differs from the current one.
		/// </summary>
		bool _AreSelectedOpeningsSameType()
		{
			bool result = GetExtension().GetCoreEngine().GetCurrentOpening() != null;
			if (result)
			{
				OpeningType type = GetExtension().GetCoreEngine().GetCurrentOpening().Type;
				foreach (Opening op in GetExtension().GetFramingView().GetSelectedOpenings())
				{
					result &= op.Type == type;
					if (!result)
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// Updates the opening's header section, then regenerates its owner so the change reaches
		/// the framing.
		/// </summary>
		void _HeaderSectionRecalculation(Opening op)
		{
			op.UpdateHeaderSection();

			op.Owner.Generate();
		}

		/// <summary>
		/// Updates highlights, then the camera, then redraws the framing view.
		/// </summary>
		void _RefreshDialog()
		{
			GetExtension().GetFramingView().UpdateHighlights();
			GetExtension().GetFramingView().UpdateCamera();
			GetExtension().GetFramingView().Redraw();
		}

		/// <summary>
		/// Includes the DFM event so size edits made during loading are not applied back to the
		/// openings.
		/// </summary>
		void _Unhook_HeaderEvents()
		{
			comboBoxImageConfiguration.SelectedIndexChanged -= headerComboBoxImageConfiguration_SelectedIndexChanged;
			comboBoxProfile1.SelectedIndexChanged -= headerComboBoxProfile1_SelectedIndexChanged;
			comboBoxMaterial1.SelectedIndexChanged -= headerComboBoxMaterial1_SelectedIndexChanged;
			comboBoxProfile2.SelectedIndexChanged -= headerComboBoxProfile2_SelectedIndexChanged;
			comboBoxMaterial2.SelectedIndexChanged -= headerComboBoxMaterial2_SelectedIndexChanged;
			checkBoxRotate1.CheckedChanged -= headercheckBoxRotate1_CheckedChanged;
			checkBoxRotate2.CheckedChanged -= headerCheckBoxRotate2_CheckedChanged;
			GetExtension().DFM.ControlUnitObjectOk -= headerDFM_ControlUnitObjectOk;
		}
		void _Hook_HeaderEvents()
		{
			comboBoxProfile1.SelectedIndexChanged += headerComboBoxProfile1_SelectedIndexChanged;
			comboBoxMaterial1.SelectedIndexChanged += headerComboBoxMaterial1_SelectedIndexChanged;
			comboBoxProfile2.SelectedIndexChanged += headerComboBoxProfile2_SelectedIndexChanged;
			comboBoxMaterial2.SelectedIndexChanged += headerComboBoxMaterial2_SelectedIndexChanged;
			checkBoxRotate1.CheckedChanged += headercheckBoxRotate1_CheckedChanged;
			checkBoxRotate2.CheckedChanged += headerCheckBoxRotate2_CheckedChanged;
			comboBoxImageConfiguration.SelectedIndexChanged += headerComboBoxImageConfiguration_SelectedIndexChanged;
			GetExtension().DFM.ControlUnitObjectOk += headerDFM_ControlUnitObjectOk;


		}

		/// <summary>
		/// Populates the lists. The image loop starts at 1, skipping the first icon: with 6 icons,
		/// items for images 1 to 5 get combo indices 0 to 4.
		/// </summary>
		void _InitControls()
		{
			comboBoxImageConfiguration.Items.Clear();
			comboBoxImageConfiguration.SetImageList(GetExtension().GetDataStore().StudIcons[StudType.Top]);

			int cnt = comboBoxImageConfiguration.GetImageList().Images.Count;
			for (int i = 1; i < cnt; i++)
			{
				comboBoxImageConfiguration.Items.Add(new ImageComboItem(i));
			}

			// The profile handlers index GetSections with the combo index, so GetSectionNames must
			// return names in the same order as GetSections.
			comboBoxProfile1.Items.AddRange(GetExtension().GetCoreEngine().GetSectionNames().ToArray());
			comboBoxProfile2.Items.AddRange(GetExtension().GetCoreEngine().GetSectionNames().ToArray());
			comboBoxMaterial1.Items.AddRange(GetExtension().GetCoreEngine().GetMaterialNames().ToArray());
			comboBoxMaterial2.Items.AddRange(GetExtension().GetCoreEngine().GetMaterialNames().ToArray());
		}

        #region//--------Dispose--------
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here, and only on an explicit dispose; the
			// base class handles the rest.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

        #region //---------Component Designer generated code-------
        /// <summary>
        /// Designer support - do not modify
        /// the contents of this method with the code.
        /// </summary>
        private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubOpeningHeaderControl));
			this.comboBoxProfile1 = new REX.Controls.Forms.REXComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.labelConfigurationType = new System.Windows.Forms.Label();
			this.comboBoxImageConfiguration = new ImageComboBox();
			this.rexEditBoxOffset = new REX.Controls.Forms.REXEditBox();
			this.labelOffset = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBoxRotate1 = new System.Windows.Forms.CheckBox();
			this.labelHeight1 = new System.Windows.Forms.Label();
			this.comboBoxMaterial2 = new REX.Controls.Forms.REXComboBox();
			this.comboBoxProfile2 = new REX.Controls.Forms.REXComboBox();
			this.rexEditBoxHeight1 = new REX.Controls.Forms.REXEditBox();
			this.labelProfile1 = new System.Windows.Forms.Label();
			this.panelR = new System.Windows.Forms.Panel();
			this.pictureBox = new REX.Controls.Forms.REXPictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.labelMaterial1 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.rexEditBoxWidth1 = new REX.Controls.Forms.REXEditBox();
			this.labelWidth1 = new System.Windows.Forms.Label();
			this.checkBoxRotate2 = new System.Windows.Forms.CheckBox();
			this.rexEditBoxHeight2 = new REX.Controls.Forms.REXEditBox();
			this.comboBoxMaterial1 = new REX.Controls.Forms.REXComboBox();
			this.labelHeight2 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelProfile2 = new System.Windows.Forms.Label();
			this.panelL = new System.Windows.Forms.Panel();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rexEditBoxWidth2 = new REX.Controls.Forms.REXEditBox();
			this.labelWidth2 = new System.Windows.Forms.Label();
			this.labelMaterial2 = new System.Windows.Forms.Label();
			this.groupBox.SuspendLayout();
			this.panelR.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.panelL.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// comboBoxProfile1
			// 
            this.comboBoxProfile1.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxProfile1.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.comboBoxProfile1.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.comboBoxProfile1.Complex = false;
            this.comboBoxProfile1.ComplexSpaceSeparator = false;
            this.comboBoxProfile1.ComplexUnitOnEnd = false;
            this.comboBoxProfile1.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.EmptyText();
            this.comboBoxProfile1.DataType = REX.Controls.Common.EControlType.Text;
            this.comboBoxProfile1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxProfile1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProfile1.DropDownWidthLimit = 400;
            this.comboBoxProfile1.Epsilon = 0D;
            this.comboBoxProfile1.FormattingEnabled = true;
            this.comboBoxProfile1.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.EmptyText();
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
            this.comboBoxProfile1.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            this.comboBoxProfile1.RoundingIncrement = 1E-08D;
            this.comboBoxProfile1.Separator = ".";
            this.comboBoxProfile1.TextBoxMode = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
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
            this.rexEditBoxOffset.BackColor = System.Drawing.Color.LightCoral;
            this.rexEditBoxOffset.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBoxOffset.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBoxOffset.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBoxOffset.Complex = false;
            this.rexEditBoxOffset.ComplexSpaceSeparator = false;
            this.rexEditBoxOffset.ComplexUnitOnEnd = false;
            this.rexEditBoxOffset.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.EmptyText();
            this.rexEditBoxOffset.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBoxOffset.Epsilon = 0D;
            this.rexEditBoxOffset.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.EmptyText();
            resources.ApplyResources(this.rexEditBoxOffset, "rexEditBoxOffset");
            this.rexEditBoxOffset.MaxTokens = 0;
            this.rexEditBoxOffset.MinTokens = 0;
            this.rexEditBoxOffset.Name = "rexEditBoxOffset";
            this.rexEditBoxOffset.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
            this.rexEditBoxOffset.OriginalTextOnEnter = false;
            this.rexEditBoxOffset.RangeMax = 0D;
            this.rexEditBoxOffset.RangeMin = 0D;
            this.rexEditBoxOffset.RememberCorrect = true;
            this.rexEditBoxOffset.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            this.rexEditBoxOffset.RoundingIncrement = 1E-08D;
            this.rexEditBoxOffset.Separator = ".";
            // 
            // labelOffset
            // 
            resources.ApplyResources(this.labelOffset, "labelOffset");
            this.labelOffset.Name = "labelOffset";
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
			// labelHeight1
			// 
			resources.ApplyResources(this.labelHeight1, "labelHeight1");
			this.labelHeight1.Name = "labelHeight1";
			// 
			// comboBoxMaterial2
			// 
            this.comboBoxMaterial2.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxMaterial2.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.comboBoxMaterial2.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.comboBoxMaterial2.Complex = false;
            this.comboBoxMaterial2.ComplexSpaceSeparator = false;
            this.comboBoxMaterial2.ComplexUnitOnEnd = false;
            this.comboBoxMaterial2.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.EmptyText();
            this.comboBoxMaterial2.DataType = REX.Controls.Common.EControlType.Text;
            this.comboBoxMaterial2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxMaterial2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaterial2.DropDownWidthLimit = 400;
            this.comboBoxMaterial2.Epsilon = 0D;
            this.comboBoxMaterial2.FormattingEnabled = true;
            this.comboBoxMaterial2.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.EmptyText();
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
            this.comboBoxMaterial2.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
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
            this.comboBoxProfile2.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.EmptyText();
            this.comboBoxProfile2.DataType = REX.Controls.Common.EControlType.Text;
            this.comboBoxProfile2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxProfile2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProfile2.DropDownWidthLimit = 400;
            this.comboBoxProfile2.Epsilon = 0D;
            this.comboBoxProfile2.FormattingEnabled = true;
            this.comboBoxProfile2.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.EmptyText();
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
            this.comboBoxProfile2.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            this.comboBoxProfile2.RoundingIncrement = 1E-08D;
            this.comboBoxProfile2.Separator = ".";
            this.comboBoxProfile2.TextBoxMode = false;
            // 
            // rexEditBoxHeight1
            // 
            this.rexEditBoxHeight1.BackColor = System.Drawing.Color.LightCoral;
            this.rexEditBoxHeight1.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBoxHeight1.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBoxHeight1.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBoxHeight1.Complex = false;
            this.rexEditBoxHeight1.ComplexSpaceSeparator = false;
            this.rexEditBoxHeight1.ComplexUnitOnEnd = false;
            this.rexEditBoxHeight1.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.EmptyText();
            this.rexEditBoxHeight1.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBoxHeight1.Epsilon = 0D;
            this.rexEditBoxHeight1.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.EmptyText();
            resources.ApplyResources(this.rexEditBoxHeight1, "rexEditBoxHeight1");
            this.rexEditBoxHeight1.MaxTokens = 0;
            this.rexEditBoxHeight1.MinTokens = 0;
            this.rexEditBoxHeight1.Name = "rexEditBoxHeight1";
            this.rexEditBoxHeight1.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
            this.rexEditBoxHeight1.OriginalTextOnEnter = false;
            this.rexEditBoxHeight1.RangeMax = 0D;
            this.rexEditBoxHeight1.RangeMin = 0D;
            this.rexEditBoxHeight1.RememberCorrect = true;
            this.rexEditBoxHeight1.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            this.rexEditBoxHeight1.RoundingIncrement = 1E-08D;
            this.rexEditBoxHeight1.Separator = ".";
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
            this.pictureBox.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // labelMaterial1
            // 
            resources.ApplyResources(this.labelMaterial1, "labelMaterial1");
            this.labelMaterial1.Name = "labelMaterial1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // rexEditBoxWidth1
            // 
            this.rexEditBoxWidth1.BackColor = System.Drawing.Color.LightCoral;
            this.rexEditBoxWidth1.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBoxWidth1.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBoxWidth1.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBoxWidth1.Complex = false;
            this.rexEditBoxWidth1.ComplexSpaceSeparator = false;
            this.rexEditBoxWidth1.ComplexUnitOnEnd = false;
            this.rexEditBoxWidth1.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.EmptyText();
            this.rexEditBoxWidth1.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBoxWidth1.Epsilon = 0D;
            this.rexEditBoxWidth1.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.EmptyText();
            resources.ApplyResources(this.rexEditBoxWidth1, "rexEditBoxWidth1");
            this.rexEditBoxWidth1.MaxTokens = 0;
            this.rexEditBoxWidth1.MinTokens = 0;
            this.rexEditBoxWidth1.Name = "rexEditBoxWidth1";
            this.rexEditBoxWidth1.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
            this.rexEditBoxWidth1.OriginalTextOnEnter = false;
            this.rexEditBoxWidth1.RangeMax = 0D;
            this.rexEditBoxWidth1.RangeMin = 0D;
            this.rexEditBoxWidth1.RememberCorrect = true;
            this.rexEditBoxWidth1.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            this.rexEditBoxWidth1.RoundingIncrement = 1E-08D;
            this.rexEditBoxWidth1.Separator = ".";
            // 
            // labelWidth1
            // 
            resources.ApplyResources(this.labelWidth1, "labelWidth1");
            this.labelWidth1.Name = "labelWidth1";
            // 
            // checkBoxRotate2
            // 
            resources.ApplyResources(this.checkBoxRotate2, "checkBoxRotate2");
            this.checkBoxRotate2.Name = "checkBoxRotate2";
            this.checkBoxRotate2.UseVisualStyleBackColor = true;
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
            this.rexEditBoxHeight2.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.EmptyText();
            this.rexEditBoxHeight2.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBoxHeight2.Epsilon = 0D;
            this.rexEditBoxHeight2.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.EmptyText();
            resources.ApplyResources(this.rexEditBoxHeight2, "rexEditBoxHeight2");
            this.rexEditBoxHeight2.MaxTokens = 0;
            this.rexEditBoxHeight2.MinTokens = 0;
            this.rexEditBoxHeight2.Name = "rexEditBoxHeight2";
            this.rexEditBoxHeight2.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
            this.rexEditBoxHeight2.OriginalTextOnEnter = false;
            this.rexEditBoxHeight2.RangeMax = 0D;
            this.rexEditBoxHeight2.RangeMin = 0D;
            this.rexEditBoxHeight2.RememberCorrect = true;
            this.rexEditBoxHeight2.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            this.rexEditBoxHeight2.RoundingIncrement = 1E-08D;
            this.rexEditBoxHeight2.Separator = ".";
            // 
            // comboBoxMaterial1
            // 
            this.comboBoxMaterial1.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxMaterial1.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.comboBoxMaterial1.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.comboBoxMaterial1.Complex = false;
            this.comboBoxMaterial1.ComplexSpaceSeparator = false;
            this.comboBoxMaterial1.ComplexUnitOnEnd = false;
            this.comboBoxMaterial1.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.EmptyText();
            this.comboBoxMaterial1.DataType = REX.Controls.Common.EControlType.Text;
            this.comboBoxMaterial1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxMaterial1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaterial1.DropDownWidthLimit = 400;
            this.comboBoxMaterial1.Epsilon = 0D;
            this.comboBoxMaterial1.FormattingEnabled = true;
            this.comboBoxMaterial1.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.EmptyText();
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
            this.comboBoxMaterial1.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            this.comboBoxMaterial1.RoundingIncrement = 1E-08D;
            this.comboBoxMaterial1.Separator = ".";
            this.comboBoxMaterial1.TextBoxMode = false;
            // 
            // labelHeight2
            // 
            resources.ApplyResources(this.labelHeight2, "labelHeight2");
            this.labelHeight2.Name = "labelHeight2";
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
            // labelProfile2
            // 
            resources.ApplyResources(this.labelProfile2, "labelProfile2");
            this.labelProfile2.Name = "labelProfile2";
            // 
            // panelL
            // 
            this.panelL.Controls.Add(this.groupBox);
            this.panelL.Controls.Add(this.panelBottom);
            resources.ApplyResources(this.panelL, "panelL");
            this.panelL.Name = "panelL";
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
            // rexEditBoxWidth2
            // 
            this.rexEditBoxWidth2.BackColor = System.Drawing.Color.LightCoral;
            this.rexEditBoxWidth2.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBoxWidth2.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBoxWidth2.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBoxWidth2.Complex = false;
            this.rexEditBoxWidth2.ComplexSpaceSeparator = false;
            this.rexEditBoxWidth2.ComplexUnitOnEnd = false;
            this.rexEditBoxWidth2.CorrectValue = REX.ATimberFraming.Resources.Strings.Texts.EmptyText();
            this.rexEditBoxWidth2.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBoxWidth2.Epsilon = 0D;
            this.rexEditBoxWidth2.InvalidCharacters = REX.ATimberFraming.Resources.Strings.Texts.EmptyText();
            resources.ApplyResources(this.rexEditBoxWidth2, "rexEditBoxWidth2");
            this.rexEditBoxWidth2.MaxTokens = 0;
            this.rexEditBoxWidth2.MinTokens = 0;
            this.rexEditBoxWidth2.Name = "rexEditBoxWidth2";
            this.rexEditBoxWidth2.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
            this.rexEditBoxWidth2.OriginalTextOnEnter = false;
            this.rexEditBoxWidth2.RangeMax = 0D;
            this.rexEditBoxWidth2.RangeMin = 0D;
            this.rexEditBoxWidth2.RememberCorrect = true;
            this.rexEditBoxWidth2.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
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
            // SubOpeningHeaderControl
            // 
            resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelR);
			this.Controls.Add(this.panelL);
			this.Name = "SubOpeningHeaderControl";
			this.groupBox.ResumeLayout(false);
			this.groupBox.PerformLayout();
			this.panelR.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panelL.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}

        #endregion
	}
}
