/*
 * A WinForms panel for editing the sill of window openings in a stud framing extension:
 * configuration, offset, and the first sill member's profile, material, rotation, height and
 * width. RefreshFromOpening reads the current opening into the controls, with handlers detached so
 * those assignments do not write back. Each handler applies its change to every selected opening,
 * usually rebuilds it through UpdateOpening, and then redraws the framing view through
 * RefreshDialog. The three numeric boxes are registered with the extension's DFM under
 * per-instance keys, and their edits arrive through its ControlUnitObjectOk event. The second
 * member's group box is built but kept hidden.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Panel = System.Windows.Forms.Panel;
using HostApi;
using REX.ATimberFraming.Model;
using REX.ATimberFraming.Resources.Strings;
using REX.Common;
using REX.Common.Engine.Controls;
using REX.Common.Geometry;
using REX.Controls.Common;
using REX.Controls.Forms;

#endregion

namespace REX.ATimberFraming.Resources.Dialogs
{
	public class SubOpeningStudSillControl : REXExtensionControl
	{
		#region Fields

		private IContainer components;
		private REXEditBox REXEditBoxWidth1;
		private Label labelWidth1;
		private Label label3;
		private REXComboBox comboBoxMaterial1;
		private CheckBox checkBoxRotate2;
		private GroupBox groupBox;
		private Label label5;
		private Label labelConfigurationType;
		private ImageComboBox comboBoxImageConfiguration;
		private REXEditBox REXEditBoxOffset;
		private Label labelOffset;
		private Label label4;
		private Label labelMaterial1;
		private Label labelHeight2;
		private GroupBox groupBox2;
		private REXComboBox comboBoxMaterial2;
		private REXComboBox comboBoxProfile2;
		private REXEditBox REXEditBoxHeight2;
		private REXEditBox REXEditBoxWidth2;
		private Label labelWidth2;
		private Label labelMaterial2;
		private Label labelProfile2;
		private GroupBox groupBox1;
		private REXComboBox comboBoxProfile1;
		private Label label2;
		private Label label1;
		private CheckBox checkBoxRotate1;
		private Label labelHeight1;
		private REXEditBox REXEditBoxHeight1;
		private Label labelProfile1;
		private Panel panelBottom;
		private Panel panelL;
		private REXPictureBox pictureBox;
		private Panel panelR;

		/// <summary>
		/// Keys for the three numeric boxes in the DFM. The extension constructor appends this
		/// instance's hash code so that keys from different instances normally differ; the
		/// parameterless constructor leaves them bare and never registers them.
		/// </summary>
		private string m_Height1Id = "Height1";
		private string m_Width1Id = "Width1";
		private string m_OffsetId = "Offset";

		#endregion

		#region Constructor

		/// <summary>
		/// Builds only the layout. No extension is attached, no boxes are registered and no
		/// handlers are wired.
		/// </summary>
		public SubOpeningStudSillControl()
		{
			InitializeComponent();
		}

		public SubOpeningStudSillControl(REXExtension Ext)
			: base(Ext)
		{
			m_Height1Id = m_Height1Id + GetHashCode();
			m_Width1Id = m_Width1Id + GetHashCode();
			m_OffsetId = m_OffsetId + GetHashCode();
			InitializeComponent();

			Dock = DockStyle.Fill;
			// Only the first sill member is editable. The hidden group's combos still receive item
			// lists in InitializeItems, but none of its controls has a handler.
			groupBox2.Visible = false;

			InitializeItems();

			// Everything starts disabled until RefreshFromOpening finds an editable selection.
			GetExtension().SetEnabledRecursive(this, false);

			// dfm
			GetExtension().DFM.AddUnitObject(REXEditBoxHeight1, m_Height1Id, Autodesk.REX.Framework.EUnitType.Dimensions_StructureDim, 1);
			GetExtension().DFM.AddUnitObject(REXEditBoxWidth1, m_Width1Id, Autodesk.REX.Framework.EUnitType.Dimensions_StructureDim, 1);
			GetExtension().DFM.AddUnitObject(REXEditBoxOffset, m_OffsetId, Autodesk.REX.Framework.EUnitType.Dimensions_StructureDim, 1);
			// These handlers are attached once here. RefreshFromOpening removes and re-adds them,
			// which works because removal matches delegates by target and method.
			comboBoxImageConfiguration.SelectedIndexChanged += new System.EventHandler(OnConfigurationChanged);
			comboBoxProfile1.SelectedIndexChanged += new System.EventHandler(OnProfileChanged);
			comboBoxMaterial1.SelectedIndexChanged += new System.EventHandler(OnMaterialChanged);
			checkBoxRotate1.CheckedChanged += new System.EventHandler(OnRotateChanged);
			// Height and width cannot go below the section minimums, and offset cannot be
			// negative.
			GetExtension().DFM.SetBaseMinValue(m_Height1Id, true, Data.MIN_SECTION_HEIGHT);
			GetExtension().DFM.SetBaseMinValue(m_Width1Id, true, Data.MIN_SECTION_WIDTH);
			GetExtension().DFM.SetBaseMinValue(m_OffsetId, true, 0.0);
			GetExtension().DFM.ControlUnitObjectOk += new REXDFM.EventHandlerChange(OnUnitObjectOk);
		}

		#endregion

		#region Extension

		internal StudFramingExtension GetExtension()
		{
			// Throws InvalidCastException if the control was built with any other extension type.
			return ((StudFramingExtension) (ThisExtension));
		}

		internal void RefreshFromOpening()
		{
			// Handlers stay detached while values are filled in. Otherwise each assignment below
			// would fire a handler that writes back into every selected opening and regenerates
			// it.
			DetachEvents();

			Opening opening = GetExtension().GetCoreEngine().GetCurrentOpening();
			// Editing requires a current opening, and it and all selected openings must be
			// windows; otherwise every control is cleared and stays disabled.
			bool editable = opening != null && AreAllWindows();
			GetExtension().SetEnabledRecursive(this, editable);

			if (!editable)
			{
				GetExtension().ClearControlsRecursive(this);
			}
			else
			{
				comboBoxImageConfiguration.SelectedIndex = opening.SillConfigurationIdx;
				comboBoxMaterial1.SelectedItem = opening.SillMaterial1.Name;
				checkBoxRotate1.Checked = opening.SillSection.First.IsRotated;
				GetExtension().DFM.SetDataBase(m_OffsetId, opening.SillOffset);
				// With REX families the profile list is cleared and disabled, and height and width
				// are edited directly. Without them, height and width are disabled and come from
				// the catalog section chosen in the profile list.
				if (GetExtension().GetCoreEngine().GetUseRexFamilies())
				{
					GetExtension().ClearControlsRecursive(comboBoxProfile1);
					GetExtension().SetEnabledRecursive(comboBoxProfile1, false);
				}
				else
				{
					GetExtension().SetEnabledRecursive(REXEditBoxHeight1, false);
					GetExtension().SetEnabledRecursive(REXEditBoxWidth1, false);
					// Rebuilds the first sill section from the catalog entry at its stored Index
					// and carries over the rotation flag, so the dimensions shown below match that
					// entry.
					Section baseSection = (GetExtension().GetCoreEngine().GetSections()[opening.SillSection.First.Index]);
					Section section = (new Section(baseSection));
					section.IsRotated = opening.SillSection.First.IsRotated;
					opening.SillSection.First = section;
					comboBoxProfile1.SelectedIndex = opening.SillSection.First.Index;
				}
				// These run after either branch. In the families branch they show the opening's
				// own dimensions.
				GetExtension().DFM.SetDataBase(m_Height1Id, opening.SillSection.First.rHeight);
				GetExtension().DFM.SetDataBase(m_Width1Id, opening.SillSection.First.rWidth);
			}
			AttachEvents();
		}

		#endregion

		#region Event Handlers

		private void OnConfigurationChanged(object sender, EventArgs e)
		{
			// Only a current opening is checked here; the change then goes to every selected
			// opening, not just the current one.
			if (GetExtension().GetCoreEngine().GetCurrentOpening() == null)
				return;

			foreach (Opening opening in GetExtension().GetFramingView().GetSelectedOpenings())
			{
				opening.SillConfigurationIdx = (comboBoxImageConfiguration.SelectedIndex);
				UpdateOpening(opening);
			}

			RefreshDialog();
		}

		private void OnProfileChanged(object sender, EventArgs e)
		{
			int index = (comboBoxProfile1.SelectedIndex);
			// SelectedIndex is -1 when nothing is selected. The index is used directly as a
			// position in GetSections, so it must fall inside that list.
			if (GetExtension().GetCoreEngine().GetCurrentOpening() == null || index < 0 || index >= GetExtension().GetCoreEngine().GetSections().Count)
				return;

			foreach (Opening opening in GetExtension().GetFramingView().GetSelectedOpenings())
			{
				// Each selected opening gets its own new Section built from the catalog entry,
				// with rotation taken from the checkbox. The DFM boxes are rewritten on every
				// pass, so they end up showing the last opening's dimensions.
				opening.SillSection.First = new Section(GetExtension().GetCoreEngine().GetSections()[comboBoxProfile1.SelectedIndex]);
				opening.SillSection.First.IsRotated = checkBoxRotate1.Checked;
				GetExtension().DFM.SetDataBase(m_Height1Id, opening.SillSection.First.rHeight);
				GetExtension().DFM.SetDataBase(m_Width1Id, opening.SillSection.First.rWidth);
				UpdateOpening(opening);
			}

			RefreshDialog();
		}

		private void OnMaterialChanged(object sender, EventArgs e)
		{
			// The index is checked only against the material name count. The stored material is
			// then built from the selected item's text.
			int index = (comboBoxMaterial1.SelectedIndex);
			if (GetExtension().GetCoreEngine().GetCurrentOpening() == null || index < 0 || index >= GetExtension().GetCoreEngine().GetMaterialNames().Count)
				return;

			// This handler only stores the material. It calls neither UpdateOpening nor
			// RefreshDialog.
			foreach (Opening opening in GetExtension().GetFramingView().GetSelectedOpenings())
			{
				opening.SillMaterial1 = new Material(comboBoxMaterial1.SelectedItem.ToString());
			}
		}

		private void OnRotateChanged(object sender, EventArgs e)
		{
			if (GetExtension().GetCoreEngine().GetCurrentOpening() == null)
				return;

			foreach (Opening opening in GetExtension().GetFramingView().GetSelectedOpenings())
			{
				opening.SillSection.First.IsRotated = checkBoxRotate1.Checked;
				UpdateOpening(opening);
			}

			RefreshDialog();
		}

		private void OnUnitObjectOk(IUnitObject unitObject)
		{
			// The DFM raises this event for any unit object it handles. Events are ignored while
			// the panel is hidden or when the sender is not an edit box, and the box is identified
			// by reference.
			if (GetExtension().GetCoreEngine().GetCurrentOpening() == null || !Visible)
				return;

			REXEditBox editBox = (unitObject as REXEditBox);
			if (editBox == null)
				return;

			// Every branch sets changed for each opening, while anyChanged collects across the
			// loop. Example: two selected sills have heights 90 and 120 and the user enters 120.
			// The first sill differs and is rebuilt, the second matches and is skipped, and the
			// view is redrawn once.
			bool changed = false;
			bool anyChanged = false;
			foreach (Opening opening in GetExtension().GetFramingView().GetSelectedOpenings())
			{
				if (REXEditBoxHeight1 == editBox)
				{
					double value = GetExtension().DFM.GetDataBase(m_Height1Id);
					// Comparing within a tolerance prevents a rebuild when only rounding differs.
					changed = !REX.Common.Geometry.REXGeometry.IsEqual(value, opening.SillSection.First.rHeight);
					if (changed)
						opening.SillSection.First.rHeight = value;
					anyChanged |= changed;
				}
				else if (REXEditBoxWidth1 == editBox)
				{
					double value = GetExtension().DFM.GetDataBase(m_Width1Id);
					changed = !REX.Common.Geometry.REXGeometry.IsEqual(value, opening.SillSection.First.rWidth);
					if (changed)
						opening.SillSection.First.rWidth = value;
					anyChanged |= changed;
				}
				else if (REXEditBoxOffset == editBox)
				{
					double value = GetExtension().DFM.GetDataBase(m_OffsetId);
					changed = !REX.Common.Geometry.REXGeometry.IsEqual(value, opening.SillOffset);
					if (changed)
						opening.SillOffset = value;
					anyChanged |= changed;
				}
				if (changed)
					UpdateOpening(opening);
			}
			if (anyChanged)
				RefreshDialog();
		}

		#endregion

		#region Methods

		private bool AreAllWindows()
		{
			// Returns false when there is no current opening or it is not a window. Otherwise the
			// result is ANDed over the selection, so an empty selection leaves it true.
			bool allWindows = (GetExtension().GetCoreEngine().GetCurrentOpening() != null && GetExtension().GetCoreEngine().GetCurrentOpening().Type == OpeningType.Window);
			if (allWindows)
			{
				foreach (Opening opening in GetExtension().GetFramingView().GetSelectedOpenings())
					allWindows &= (opening.Type == OpeningType.Window);
			}
			return (allWindows);
		}

		private void UpdateOpening(Opening opening)
		{
			// The sill section is recomputed before the owner regenerates, so the regenerated
			// framing uses the new section.
			opening.UpdateSillSection();
			opening.Owner.Generate();
		}

		private void RefreshDialog()
		{
			// Highlights and camera are updated before the single redraw.
			GetExtension().GetFramingView().UpdateHighlights();
			GetExtension().GetFramingView().UpdateCamera();
			GetExtension().GetFramingView().Redraw();
		}

		private void AttachEvents()
		{
			// Each call must be paired with a DetachEvents call. Attaching twice without detaching
			// makes every handler run twice per change.
			comboBoxProfile1.SelectedIndexChanged += new System.EventHandler(OnProfileChanged);
			comboBoxMaterial1.SelectedIndexChanged += new System.EventHandler(OnMaterialChanged);
			checkBoxRotate1.CheckedChanged += new System.EventHandler(OnRotateChanged);
			comboBoxImageConfiguration.SelectedIndexChanged += new System.EventHandler(OnConfigurationChanged);
			GetExtension().DFM.ControlUnitObjectOk += new REXDFM.EventHandlerChange(OnUnitObjectOk);
		}

		private void DetachEvents()
		{
			comboBoxImageConfiguration.SelectedIndexChanged -= new System.EventHandler(OnConfigurationChanged);
			comboBoxProfile1.SelectedIndexChanged -= new System.EventHandler(OnProfileChanged);
			comboBoxMaterial1.SelectedIndexChanged -= new System.EventHandler(OnMaterialChanged);
			checkBoxRotate1.CheckedChanged -= new System.EventHandler(OnRotateChanged);
			GetExtension().DFM.ControlUnitObjectOk -= new REXDFM.EventHandlerChange(OnUnitObjectOk);
		}

		private void InitializeItems()
		{

			// images
			comboBoxImageConfiguration.Items.Clear();
			// The image list comes from the bottom stud icons. Items start at image 1, so combo
			// index k shows image k+1. For example, four images give three items, and index 0
			// shows image 1. That combo index is stored directly as SillConfigurationIdx.
			comboBoxImageConfiguration.SetImageList(GetExtension().GetDataStore().StudIcons[StudType.Bottom]);
			for (int num = comboBoxImageConfiguration.GetImageList().Images.Count, i = 1; i < num; i++)
				comboBoxImageConfiguration.Items.Add(new ImageComboItem(i));

			// items
			comboBoxProfile1.Items.AddRange(GetExtension().GetCoreEngine().GetSectionNames().ToArray());
			comboBoxProfile2.Items.AddRange(GetExtension().GetCoreEngine().GetSectionNames().ToArray());
			comboBoxMaterial1.Items.AddRange(GetExtension().GetCoreEngine().GetMaterialNames().ToArray());
			comboBoxMaterial2.Items.AddRange(GetExtension().GetCoreEngine().GetMaterialNames().ToArray());
		}
		#endregion

		#region Designer

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container only on explicit disposal, then lets the base class
			// release the control.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Shared settings for the four numeric boxes: double data type, rounding to 1e-08, and
		/// last valid value remembered. Resources are applied before Name is set, as the designer
		/// does.
		/// </summary>
		private void SetupEditBox(REXEditBox editBox, ComponentResourceManager resources, string name)
		{
			editBox.BackColor = Color.LightCoral;
			editBox.ColorBackgroundDisabled = Color.LightGray;
			editBox.ColorBackgroundNeutral = SystemColors.Window;
			editBox.ColorBackgroundStandard = Color.LightGray;
			editBox.Complex = false;
			editBox.ComplexSpaceSeparator = false;
			editBox.ComplexUnitOnEnd = false;
			editBox.CorrectValue = Texts.EmptyText();
			editBox.DataType = EControlType.Double;
			editBox.Epsilon = 0.0;
			editBox.InvalidCharacters = Texts.EmptyText();
			resources.ApplyResources(editBox, name);
			editBox.MaxTokens = 0;
			editBox.MinTokens = 0;
			editBox.Name = name;
			editBox.OnDisableAction = EOnDisable.Unchanged;
			editBox.OriginalTextOnEnter = false;
			editBox.RangeMax = 0.0;
			editBox.RangeMin = 0.0;
			editBox.RememberCorrect = true;
			editBox.RoundingFractional = EFractialRound.Round;
			editBox.RoundingIncrement = 1e-08;
			editBox.Separator = ".";
		}

		/// <summary>
		/// Shared settings for the four list combos. DropDownList restricts input to listed
		/// entries, and unlike the edit boxes these do not remember a last valid value.
		/// </summary>
		private void SetupComboBox(REXComboBox comboBox, ComponentResourceManager resources, string name)
		{
			comboBox.BackColor = SystemColors.Window;
			comboBox.ColorBackgroundDisabled = Color.LightGray;
			comboBox.ColorBackgroundNeutral = SystemColors.Window;
			comboBox.Complex = false;
			comboBox.ComplexSpaceSeparator = false;
			comboBox.ComplexUnitOnEnd = false;
			comboBox.CorrectValue = Texts.EmptyText();
			comboBox.DataType = EControlType.Text;
			comboBox.DrawMode = DrawMode.OwnerDrawFixed;
			comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox.DropDownWidthLimit = 400;
			comboBox.Epsilon = 0.0;
			comboBox.FormattingEnabled = true;
			comboBox.InvalidCharacters = Texts.EmptyText();
			comboBox.ListValidation = false;
			resources.ApplyResources(comboBox, name);
			comboBox.MaxTokens = 0;
			comboBox.MinTokens = 0;
			comboBox.Name = name;
			comboBox.OnDisableAction = EOnDisable.Unchanged;
			comboBox.OriginalTextOnEnter = false;
			comboBox.RangeMax = 0.0;
			comboBox.RangeMin = 0.0;
			comboBox.RememberCorrect = false;
			comboBox.RoundingFractional = EFractialRound.Round;
			comboBox.RoundingIncrement = 1e-08;
			comboBox.Separator = ".";
			comboBox.TextBoxMode = false;
		}

		private static void SetupLabel(Label label, ComponentResourceManager resources, string name)
		{
			resources.ApplyResources(label, name);
			label.Name = name;
		}

		private static void SetupCheckBox(CheckBox checkBox, ComponentResourceManager resources, string name)
		{
			resources.ApplyResources(checkBox, name);
			checkBox.Name = name;
			checkBox.UseVisualStyleBackColor = true;
		}

		/// <summary>
		/// Children are added before resources are applied. This works because layout on the box is
		/// suspended until InitializeComponent resumes it.
		/// </summary>
		private static void SetupGroupBox(GroupBox box, ComponentResourceManager resources, string name, params Control[] children)
		{
			foreach (Control child in children)
				box.Controls.Add(child);
			resources.ApplyResources(box, name);
			box.Name = name;
			box.TabStop = false;
		}

		/// <summary>
		/// Creates every control and nests them with layout suspended. The configuration group and
		/// a bottom panel holding both member groups go in panelL, and the picture goes in panelR.
		/// Layout resumes only at the end, and this must run before any code touches the controls.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SubOpeningStudSillControl));
			REXEditBoxWidth1 = new REXEditBox();
			labelWidth1 = new Label();
			label3 = new Label();
			comboBoxMaterial1 = new REXComboBox();
			checkBoxRotate2 = new CheckBox();
			groupBox = new GroupBox();
			label5 = new Label();
			labelConfigurationType = new Label();
			comboBoxImageConfiguration = new ImageComboBox();
			REXEditBoxOffset = new REXEditBox();
			labelOffset = new Label();
			label4 = new Label();
			labelMaterial1 = new Label();
			labelHeight2 = new Label();
			groupBox2 = new GroupBox();
			comboBoxMaterial2 = new REXComboBox();
			comboBoxProfile2 = new REXComboBox();
			REXEditBoxHeight2 = new REXEditBox();
			REXEditBoxWidth2 = new REXEditBox();
			labelWidth2 = new Label();
			labelMaterial2 = new Label();
			labelProfile2 = new Label();
			groupBox1 = new GroupBox();
			comboBoxProfile1 = new REXComboBox();
			label2 = new Label();
			label1 = new Label();
			checkBoxRotate1 = new CheckBox();
			labelHeight1 = new Label();
			REXEditBoxHeight1 = new REXEditBox();
			labelProfile1 = new Label();
			panelBottom = new Panel();
			panelL = new Panel();
			pictureBox = new REXPictureBox();
			panelR = new Panel();
			groupBox.SuspendLayout();
			groupBox2.SuspendLayout();
			groupBox1.SuspendLayout();
			panelBottom.SuspendLayout();
			panelL.SuspendLayout();
			((ISupportInitialize)pictureBox).BeginInit();
			panelR.SuspendLayout();
			SuspendLayout();

			SetupEditBox(REXEditBoxWidth1, resources, "rexEditBoxWidth1");
			SetupLabel(labelWidth1, resources, "labelWidth1");
			SetupLabel(label3, resources, "label3");
			SetupComboBox(comboBoxMaterial1, resources, "comboBoxMaterial1");
			SetupCheckBox(checkBoxRotate2, resources, "checkBoxRotate2");

			SetupGroupBox(groupBox, resources, "groupBox",
				label5, labelConfigurationType, comboBoxImageConfiguration, REXEditBoxOffset, labelOffset);
			SetupLabel(label5, resources, "label5");
			SetupLabel(labelConfigurationType, resources, "labelConfigurationType");

			comboBoxImageConfiguration.DrawMode = DrawMode.OwnerDrawFixed;
			comboBoxImageConfiguration.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxImageConfiguration.FormattingEnabled = true;
			resources.ApplyResources(comboBoxImageConfiguration, "comboBoxImageConfiguration");
			comboBoxImageConfiguration.Name = "comboBoxImageConfiguration";

			SetupEditBox(REXEditBoxOffset, resources, "rexEditBoxOffset");
			SetupLabel(labelOffset, resources, "labelOffset");
			SetupLabel(label4, resources, "label4");
			SetupLabel(labelMaterial1, resources, "labelMaterial1");
			SetupLabel(labelHeight2, resources, "labelHeight2");

			SetupGroupBox(groupBox2, resources, "groupBox2",
				comboBoxMaterial2, comboBoxProfile2, label3, label4, checkBoxRotate2, labelHeight2,
				REXEditBoxHeight2, REXEditBoxWidth2, labelWidth2, labelMaterial2, labelProfile2);
			SetupComboBox(comboBoxMaterial2, resources, "comboBoxMaterial2");
			SetupComboBox(comboBoxProfile2, resources, "comboBoxProfile2");
			SetupEditBox(REXEditBoxHeight2, resources, "rexEditBoxHeight2");
			SetupEditBox(REXEditBoxWidth2, resources, "rexEditBoxWidth2");
			SetupLabel(labelWidth2, resources, "labelWidth2");
			SetupLabel(labelMaterial2, resources, "labelMaterial2");
			SetupLabel(labelProfile2, resources, "labelProfile2");

			SetupGroupBox(groupBox1, resources, "groupBox1",
				comboBoxMaterial1, comboBoxProfile1, label2, label1, checkBoxRotate1, labelHeight1,
				REXEditBoxHeight1, REXEditBoxWidth1, labelWidth1, labelMaterial1, labelProfile1);
			SetupComboBox(comboBoxProfile1, resources, "comboBoxProfile1");
			SetupLabel(label2, resources, "label2");
			SetupLabel(label1, resources, "label1");
			SetupCheckBox(checkBoxRotate1, resources, "checkBoxRotate1");
			SetupLabel(labelHeight1, resources, "labelHeight1");
			SetupEditBox(REXEditBoxHeight1, resources, "rexEditBoxHeight1");
			SetupLabel(labelProfile1, resources, "labelProfile1");

			panelBottom.Controls.Add(groupBox2);
			panelBottom.Controls.Add(groupBox1);
			resources.ApplyResources(panelBottom, "panelBottom");
			panelBottom.Name = "panelBottom";

			panelL.Controls.Add(groupBox);
			panelL.Controls.Add(panelBottom);
			resources.ApplyResources(panelL, "panelL");
			panelL.Name = "panelL";

			resources.ApplyResources(pictureBox, "pictureBox");
			pictureBox.Name = "pictureBox";
			pictureBox.TabStop = false;

			panelR.Controls.Add(pictureBox);
			resources.ApplyResources(panelR, "panelR");
			panelR.Name = "panelR";

			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panelL);
			Controls.Add(panelR);
			Name = "SubOpeningStudSillControl";

			groupBox.ResumeLayout(false);
			groupBox.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			panelBottom.ResumeLayout(false);
			panelL.ResumeLayout(false);
			((ISupportInitialize)pictureBox).EndInit();
			panelR.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion
	}
}
