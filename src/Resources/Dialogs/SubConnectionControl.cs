/*
 * Edits the current connection of the current wall assembly: its configuration image, material,
 * profile or section size, and rotation. LoadConnection reads the connection from the core engine,
 * rebuilds the configuration choices, and enables or clears the controls. It then pushes the
 * values into the controls while the handlers are detached, and reattaches them afterwards. Each
 * handler writes one user change back into the connection, and all but the material handler call
 * Regenerate to rebuild the assembly and refresh the framing view. Height and width pass through
 * the shared DFM unit system under keys specific to each instance, and committed edits arrive
 * through its ControlUnitObjectOk event.
 */
using System;
using System.Windows.Forms;

using REX.Controls.Common;

using REX.ATimberFraming.Resources.Strings;

namespace REX.ATimberFraming.Resources.Dialogs
{
	public class SubConnectionControl : Common.REXExtensionControl
	{
		#region Designer variables

			private System.ComponentModel.IContainer components;
			private System.Windows.Forms.Panel panelR;
			private System.Windows.Forms.Panel panelL;
			private System.Windows.Forms.Panel panelB;
			private System.Windows.Forms.GroupBox groupBox2;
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
			private System.Windows.Forms.Label label2;
			private System.Windows.Forms.Label label1;
			private System.Windows.Forms.CheckBox checkBoxRotate1;
			private System.Windows.Forms.Label labelHeight1;
			private REX.Controls.Forms.REXEditBox rexEditBoxHeight1;
			private REX.Controls.Forms.REXEditBox rexEditBoxWidth1;
			private System.Windows.Forms.Label labelWidth1;
			private System.Windows.Forms.Label labelMaterial1;
			private System.Windows.Forms.Label labelProfile1;
			private System.Windows.Forms.Panel panelT;
			private REX.Controls.Forms.REXPictureBox pictureBox;
			private System.Windows.Forms.GroupBox groupBox;
			private System.Windows.Forms.Label labelWarning;
			private System.Windows.Forms.Label labelConfigurationType;
			private ImageComboBox comboBoxImageConfiguration;
			private REX.Controls.Forms.REXComboBox comboBoxMaterial1;
			private REX.Controls.Forms.REXComboBox comboBoxProfile1;
			private REX.Controls.Forms.REXComboBox comboBoxMaterial2;
			private REX.Controls.Forms.REXComboBox comboBoxProfile2;

		#endregion

		#region Private variables for DFM

			/// <summary>
			/// The constructor appends this instance's hash code to both keys before registering
			/// them, for example "Height1" followed by the hash digits. This lets several instances
			/// register with the one DFM without key clashes.
			/// </summary>
			private string _unitKeyHeight1																														= "Height1";
			private string _unitKeyWidth1																														= "Width1";

		#endregion


		#region Initialization

			/// <summary>
			/// Builds only the designer layout, with no lists, DFM registration or handlers.
			/// </summary>
			public SubConnectionControl()
			{
				InitializeComponent();
			}
			static SubConnectionControl()
			{
			}
			/// <summary>
			/// Step order matters here. The keys get their suffix before DFM registration, and
			/// InitializeComponent must run before any control is touched. The panel starts
			/// disabled until LoadConnection finds an editable connection.
			/// </summary>
			public SubConnectionControl(Common.REXExtension Ext)
			:
			base(Ext)
			{
				_unitKeyHeight1							+= GetHashCode();
				_unitKeyWidth1          		+= GetHashCode();

				InitializeComponent();

				Dock = DockStyle.Fill; //Umožní panelu použít celou plochu pracovní oblasti.

				//label with warning
				labelWarning.Hide();

				//header
				groupBox1.Text = GetExtension().GetStudLeftControl().groupBoxSection.Text;

				// The profile list's positions are later used directly as indexes into
				// GetSections().
				FillLists();

				GetExtension().SetEnabledRecursive(this, false);

				// Registers both edit boxes as lengths under the instance keys, so their values
				// are set and read in base units through SetDataBase and GetDataBase.
				ThisExtension.DFM.AddUnitObject(rexEditBoxHeight1, _unitKeyHeight1, Autodesk.REX.Framework.EUnitType.Length, 1);
				ThisExtension.DFM.AddUnitObject(rexEditBoxWidth1, _unitKeyWidth1, Autodesk.REX.Framework.EUnitType.Length, 1);

				comboBoxImageConfiguration.SelectedIndexChanged		+= OnConfigurationChanged;
				comboBoxProfile1.SelectedIndexChanged 						+= OnProfileChanged;
				comboBoxMaterial1.SelectedIndexChanged 						+= OnMaterialChanged;

				checkBoxRotate1.CheckedChanged										+= OnRotateChanged;

				//DFM ovládací prvky

				ThisExtension.DFM.SetBaseMinValue(_unitKeyHeight1, true, Data.MIN_SECTION_HEIGHT);
				ThisExtension.DFM.SetBaseMinValue(_unitKeyWidth1, true, Data.MIN_SECTION_WIDTH);

				// These subscriptions are removed by the first LoadConnection and re-added by
				// AttachEvents, so each handler stays subscribed once.
				ThisExtension.DFM.ControlUnitObjectOk    += OnUnitObjectOk;
			}
		
		#endregion
	
		#region Dispose
		
			protected override void Dispose(bool disposing)
			{
				if (disposing && (components != null))
					components.Dispose();
				
				base.Dispose(disposing);
			}

		#endregion

		#region V1.0 Windows Form Designer generated code
			/// <summary>
			/// Builds a left panel and a right picture box. The left panel holds a top
			/// configuration group and a bottom panel with two section groups, and only the first
			/// section group's controls are wired to handlers.
			/// </summary>
			private void InitializeComponent()
			{
				this.components = new System.ComponentModel.Container();
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubConnectionControl));
				this.panelR = new System.Windows.Forms.Panel();
				this.pictureBox = new REX.Controls.Forms.REXPictureBox();
				this.panelL = new System.Windows.Forms.Panel();
				this.panelB = new System.Windows.Forms.Panel();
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
				this.comboBoxProfile1 = new REX.Controls.Forms.REXComboBox();
				this.label2 = new System.Windows.Forms.Label();
				this.label1 = new System.Windows.Forms.Label();
				this.checkBoxRotate1 = new System.Windows.Forms.CheckBox();
				this.labelHeight1 = new System.Windows.Forms.Label();
				this.rexEditBoxHeight1 = new REX.Controls.Forms.REXEditBox();
				this.rexEditBoxWidth1 = new REX.Controls.Forms.REXEditBox();
				this.labelWidth1 = new System.Windows.Forms.Label();
				this.labelMaterial1 = new System.Windows.Forms.Label();
				this.labelProfile1 = new System.Windows.Forms.Label();
				this.panelT = new System.Windows.Forms.Panel();
				this.groupBox = new System.Windows.Forms.GroupBox();
				this.labelWarning = new System.Windows.Forms.Label();
				this.labelConfigurationType = new System.Windows.Forms.Label();
				this.comboBoxImageConfiguration = new ImageComboBox();
				this.panelR.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
				this.panelL.SuspendLayout();
				this.panelB.SuspendLayout();
				this.groupBox2.SuspendLayout();
				this.groupBox1.SuspendLayout();
				this.panelT.SuspendLayout();
				this.groupBox.SuspendLayout();
				this.SuspendLayout();
				// 
				// panelR
				// 
				this.panelR.Controls.Add(this.pictureBox);
				resources.ApplyResources(this.panelR, "panelR");
				this.panelR.Name = "panelR";
				// 
				// pictureBox
				// 
				this.pictureBox.BackColor = System.Drawing.Color.White;
				resources.ApplyResources(this.pictureBox, "pictureBox");
				this.pictureBox.Name = "pictureBox";
				this.pictureBox.TabStop = false;
				// 
				// panelL
				// 
				this.panelL.Controls.Add(this.panelB);
				this.panelL.Controls.Add(this.panelT);
				resources.ApplyResources(this.panelL, "panelL");
				this.panelL.Name = "panelL";
				// 
				// panelB
				// 
				this.panelB.Controls.Add(this.groupBox2);
				this.panelB.Controls.Add(this.groupBox1);
				resources.ApplyResources(this.panelB, "panelB");
				this.panelB.Name = "panelB";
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
				this.comboBoxMaterial2.ColorBackgroundStandard = System.Drawing.Color.LightGray;
				this.comboBoxMaterial2.Complex = false;
				this.comboBoxMaterial2.ComplexSeparator = ",";
				this.comboBoxMaterial2.ComplexSpaceSeparator = false;
				this.comboBoxMaterial2.ComplexUnitOnEnd = false;
				this.comboBoxMaterial2.CorrectValue = Texts.EmptyText();
				this.comboBoxMaterial2.DataType = REX.Controls.Common.EControlType.Text;
				this.comboBoxMaterial2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
				this.comboBoxMaterial2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxMaterial2.DropDownWidthLimit = 400;
				this.comboBoxMaterial2.Epsilon = 0D;
				this.comboBoxMaterial2.FormattingEnabled = true;
				this.comboBoxMaterial2.InvalidCharacters = Texts.EmptyText();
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
				this.comboBoxMaterial2.RoundingFractional = REX.Controls.Common.EFractialRound.FRACTIONS_1_2_4_8_16;
				this.comboBoxMaterial2.RoundingIncrement = 1E-08D;
				this.comboBoxMaterial2.Separator = ".";
				this.comboBoxMaterial2.TextBoxMode = false;
				// 
				// comboBoxProfile2
				// 
				this.comboBoxProfile2.BackColor = System.Drawing.SystemColors.Window;
				this.comboBoxProfile2.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
				this.comboBoxProfile2.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
				this.comboBoxProfile2.ColorBackgroundStandard = System.Drawing.Color.LightGray;
				this.comboBoxProfile2.Complex = false;
				this.comboBoxProfile2.ComplexSeparator = ",";
				this.comboBoxProfile2.ComplexSpaceSeparator = false;
				this.comboBoxProfile2.ComplexUnitOnEnd = false;
				this.comboBoxProfile2.CorrectValue = Texts.EmptyText();
				this.comboBoxProfile2.DataType = REX.Controls.Common.EControlType.Text;
				this.comboBoxProfile2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
				this.comboBoxProfile2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxProfile2.DropDownWidthLimit = 400;
				this.comboBoxProfile2.Epsilon = 0D;
				this.comboBoxProfile2.FormattingEnabled = true;
				this.comboBoxProfile2.InvalidCharacters = Texts.EmptyText();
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
				this.comboBoxProfile2.RoundingFractional = REX.Controls.Common.EFractialRound.FRACTIONS_1_2_4_8_16;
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
				this.rexEditBoxHeight2.BackColor = System.Drawing.SystemColors.Window;
				this.rexEditBoxHeight2.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
				this.rexEditBoxHeight2.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
				this.rexEditBoxHeight2.ColorBackgroundStandard = System.Drawing.Color.LightGray;
				this.rexEditBoxHeight2.Complex = false;
				this.rexEditBoxHeight2.ComplexSeparator = ",";
				this.rexEditBoxHeight2.ComplexSpaceSeparator = false;
				this.rexEditBoxHeight2.ComplexUnitOnEnd = false;
				this.rexEditBoxHeight2.CorrectValue = Texts.EmptyText();
				this.rexEditBoxHeight2.DataType = REX.Controls.Common.EControlType.Double;
				this.rexEditBoxHeight2.Epsilon = 0D;
				this.rexEditBoxHeight2.InvalidCharacters = Texts.EmptyText();
				resources.ApplyResources(this.rexEditBoxHeight2, "rexEditBoxHeight2");
				this.rexEditBoxHeight2.MaxTokens = 0;
				this.rexEditBoxHeight2.MinTokens = 0;
				this.rexEditBoxHeight2.Name = "rexEditBoxHeight2";
				this.rexEditBoxHeight2.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
				this.rexEditBoxHeight2.OriginalTextOnEnter = false;
				this.rexEditBoxHeight2.RangeMax = 0D;
				this.rexEditBoxHeight2.RangeMin = 1E-05D;
				this.rexEditBoxHeight2.RangeMinCheck = true;
				this.rexEditBoxHeight2.RememberCorrect = true;
				this.rexEditBoxHeight2.RoundingFractional = REX.Controls.Common.EFractialRound.FRACTIONS_1_2_4_8_16;
				this.rexEditBoxHeight2.RoundingIncrement = 1E-08D;
				this.rexEditBoxHeight2.Separator = ".";
				// 
				// rexEditBoxWidth2
				// 
				this.rexEditBoxWidth2.BackColor = System.Drawing.SystemColors.Window;
				this.rexEditBoxWidth2.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
				this.rexEditBoxWidth2.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
				this.rexEditBoxWidth2.ColorBackgroundStandard = System.Drawing.Color.LightGray;
				this.rexEditBoxWidth2.Complex = false;
				this.rexEditBoxWidth2.ComplexSeparator = ",";
				this.rexEditBoxWidth2.ComplexSpaceSeparator = false;
				this.rexEditBoxWidth2.ComplexUnitOnEnd = false;
				this.rexEditBoxWidth2.CorrectValue = Texts.EmptyText();
				this.rexEditBoxWidth2.DataType = REX.Controls.Common.EControlType.Double;
				this.rexEditBoxWidth2.Epsilon = 0D;
				this.rexEditBoxWidth2.InvalidCharacters = Texts.EmptyText();
				resources.ApplyResources(this.rexEditBoxWidth2, "rexEditBoxWidth2");
				this.rexEditBoxWidth2.MaxTokens = 0;
				this.rexEditBoxWidth2.MinTokens = 0;
				this.rexEditBoxWidth2.Name = "rexEditBoxWidth2";
				this.rexEditBoxWidth2.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
				this.rexEditBoxWidth2.OriginalTextOnEnter = false;
				this.rexEditBoxWidth2.RangeMax = 0D;
				this.rexEditBoxWidth2.RangeMin = 1E-05D;
				this.rexEditBoxWidth2.RangeMinCheck = true;
				this.rexEditBoxWidth2.RememberCorrect = true;
				this.rexEditBoxWidth2.RoundingFractional = REX.Controls.Common.EFractialRound.FRACTIONS_1_2_4_8_16;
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
				this.comboBoxMaterial1.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
				this.comboBoxMaterial1.ColorBackgroundStandard = System.Drawing.Color.LightGray;
				this.comboBoxMaterial1.Complex = false;
				this.comboBoxMaterial1.ComplexSeparator = ",";
				this.comboBoxMaterial1.ComplexSpaceSeparator = false;
				this.comboBoxMaterial1.ComplexUnitOnEnd = false;
				this.comboBoxMaterial1.CorrectValue = Texts.EmptyText();
				this.comboBoxMaterial1.DataType = REX.Controls.Common.EControlType.Text;
				this.comboBoxMaterial1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
				this.comboBoxMaterial1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxMaterial1.DropDownWidthLimit = 400;
				this.comboBoxMaterial1.Epsilon = 0D;
				this.comboBoxMaterial1.FormattingEnabled = true;
				this.comboBoxMaterial1.InvalidCharacters = Texts.EmptyText();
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
				this.comboBoxMaterial1.RoundingFractional = REX.Controls.Common.EFractialRound.FRACTIONS_1_2_4_8_16;
				this.comboBoxMaterial1.RoundingIncrement = 1E-08D;
				this.comboBoxMaterial1.Separator = ".";
				this.comboBoxMaterial1.TextBoxMode = false;
				// 
				// comboBoxProfile1
				// 
				this.comboBoxProfile1.BackColor = System.Drawing.SystemColors.Window;
				this.comboBoxProfile1.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
				this.comboBoxProfile1.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
				this.comboBoxProfile1.ColorBackgroundStandard = System.Drawing.Color.LightGray;
				this.comboBoxProfile1.Complex = false;
				this.comboBoxProfile1.ComplexSeparator = ",";
				this.comboBoxProfile1.ComplexSpaceSeparator = false;
				this.comboBoxProfile1.ComplexUnitOnEnd = false;
				this.comboBoxProfile1.CorrectValue = Texts.EmptyText();
				this.comboBoxProfile1.DataType = REX.Controls.Common.EControlType.Text;
				this.comboBoxProfile1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
				this.comboBoxProfile1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxProfile1.DropDownWidthLimit = 400;
				this.comboBoxProfile1.Epsilon = 0D;
				this.comboBoxProfile1.FormattingEnabled = true;
				this.comboBoxProfile1.InvalidCharacters = Texts.EmptyText();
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
				this.comboBoxProfile1.RoundingFractional = REX.Controls.Common.EFractialRound.FRACTIONS_1_2_4_8_16;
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
				this.rexEditBoxHeight1.ComplexSeparator = ",";
				this.rexEditBoxHeight1.ComplexSpaceSeparator = false;
				this.rexEditBoxHeight1.ComplexUnitOnEnd = false;
				this.rexEditBoxHeight1.CorrectValue = Texts.EmptyText();
				this.rexEditBoxHeight1.DataType = REX.Controls.Common.EControlType.Double;
				this.rexEditBoxHeight1.Epsilon = 0D;
				this.rexEditBoxHeight1.InvalidCharacters = Texts.EmptyText();
				resources.ApplyResources(this.rexEditBoxHeight1, "rexEditBoxHeight1");
				this.rexEditBoxHeight1.MaxTokens = 0;
				this.rexEditBoxHeight1.MinTokens = 0;
				this.rexEditBoxHeight1.Name = "rexEditBoxHeight1";
				this.rexEditBoxHeight1.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
				this.rexEditBoxHeight1.OriginalTextOnEnter = false;
				this.rexEditBoxHeight1.RangeMax = 0D;
				this.rexEditBoxHeight1.RangeMin = 1E-05D;
				this.rexEditBoxHeight1.RangeMinCheck = true;
				this.rexEditBoxHeight1.RememberCorrect = true;
				this.rexEditBoxHeight1.RoundingFractional = REX.Controls.Common.EFractialRound.FRACTIONS_1_2_4_8_16;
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
				this.rexEditBoxWidth1.ComplexSeparator = ",";
				this.rexEditBoxWidth1.ComplexSpaceSeparator = false;
				this.rexEditBoxWidth1.ComplexUnitOnEnd = false;
				this.rexEditBoxWidth1.CorrectValue = Texts.EmptyText();
				this.rexEditBoxWidth1.DataType = REX.Controls.Common.EControlType.Double;
				this.rexEditBoxWidth1.Epsilon = 0D;
				this.rexEditBoxWidth1.InvalidCharacters = Texts.EmptyText();
				resources.ApplyResources(this.rexEditBoxWidth1, "rexEditBoxWidth1");
				this.rexEditBoxWidth1.MaxTokens = 0;
				this.rexEditBoxWidth1.MinTokens = 0;
				this.rexEditBoxWidth1.Name = "rexEditBoxWidth1";
				this.rexEditBoxWidth1.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
				this.rexEditBoxWidth1.OriginalTextOnEnter = false;
				this.rexEditBoxWidth1.RangeMax = 0D;
				this.rexEditBoxWidth1.RangeMin = 1E-05D;
				this.rexEditBoxWidth1.RangeMinCheck = true;
				this.rexEditBoxWidth1.RememberCorrect = true;
				this.rexEditBoxWidth1.RoundingFractional = REX.Controls.Common.EFractialRound.FRACTIONS_1_2_4_8_16;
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
				// panelT
				// 
				this.panelT.Controls.Add(this.groupBox);
				resources.ApplyResources(this.panelT, "panelT");
				this.panelT.Name = "panelT";
				// 
				// groupBox
				// 
				this.groupBox.Controls.Add(this.labelWarning);
				this.groupBox.Controls.Add(this.labelConfigurationType);
				this.groupBox.Controls.Add(this.comboBoxImageConfiguration);
				resources.ApplyResources(this.groupBox, "groupBox");
				this.groupBox.Name = "groupBox";
				this.groupBox.TabStop = false;
				// 
				// labelWarning
				// 
				resources.ApplyResources(this.labelWarning, "labelWarning");
				this.labelWarning.ForeColor = System.Drawing.SystemColors.ControlText;
				this.labelWarning.Name = "labelWarning";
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
				// $this
				// 
				resources.ApplyResources(this, "$this");
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.Controls.Add(this.panelL);
				this.Controls.Add(this.panelR);
				this.Name = "SubConnectionControl";
				this.panelR.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
				this.panelL.ResumeLayout(false);
				this.panelB.ResumeLayout(false);
				this.groupBox2.ResumeLayout(false);
				this.groupBox2.PerformLayout();
				this.groupBox1.ResumeLayout(false);
				this.groupBox1.PerformLayout();
				this.panelT.ResumeLayout(false);
				this.groupBox.ResumeLayout(false);
				this.groupBox.PerformLayout();
				this.ResumeLayout(false);
			}
		#endregion
	
		/// <summary>
		/// Casts the host extension. The cast throws InvalidCastException if the extension is of
		/// another type.
		/// </summary>
		internal HostApi.StudFramingExtension GetExtension()
		{
			return (HostApi.StudFramingExtension)ThisExtension;
		}

		internal void LoadConnection()
		{
			// Detaching first stops the values set below from firing handlers that would write
			// back into the connection and regenerate.
			DetachEvents();

			Model.WallAssembly wallAssembly = GetExtension().GetCoreEngine().GetCurrentWallAssembly();
			Model.Connection connection = GetExtension().GetCoreEngine().GetCurrentConnection();

			// This must run before SelectedIndex is set, because it clears and rebuilds the item
			// list. With a null connection the list stays empty.
			FillConfigurations(connection);
			
			// Editing is allowed only when both a connection and a wall assembly exist and the
			// assembly is not read-only. Otherwise every control is disabled and cleared.
			bool enable = (connection != null && wallAssembly != null && !wallAssembly.IsReadOnly);

			GetExtension().SetEnabledRecursive(this, enable);
			if(!enable)
			{
				GetExtension().ClearControlsRecursive(this);
			}
			else
			{
				// connection.Index is taken as the position of the item in the image list that
				// FillConfigurations just built.
				comboBoxImageConfiguration.SelectedIndex = connection.Index;

				comboBoxMaterial1.SelectedItem = connection.Material.Name;
				checkBoxRotate1.Checked = connection.Section.IsRotated;

				// With REX families the profile list is cleared and disabled, and height and width
				// stay editable. Without them the size boxes are disabled and the section comes
				// from the catalog.
				if (GetExtension().GetCoreEngine().GetUseRexFamilies())
				{
					GetExtension().ClearControlsRecursive(comboBoxProfile1);

					GetExtension().SetEnabledRecursive(comboBoxProfile1, false);
				}
				else
				{
					GetExtension().ClearControlsRecursive(rexEditBoxHeight1);
					GetExtension().SetEnabledRecursive(rexEditBoxHeight1, false);
					GetExtension().ClearControlsRecursive(rexEditBoxWidth1);
					GetExtension().SetEnabledRecursive(rexEditBoxWidth1, false);

					// Replaces the connection's section with a new Section built from the catalog
					// entry at the section's stored index.
					Model.Section section = GetExtension().GetCoreEngine().GetSections()[connection.Section.Index];
					connection.Section = new Model.Section(section);
					comboBoxProfile1.SelectedIndex = connection.Section.Index;
				}
				// Shows the section's dimensions in both modes, converted by DFM from base units.
				GetExtension().DFM.SetDataBase(_unitKeyHeight1, connection.Section.rHeight);
				GetExtension().DFM.SetDataBase(_unitKeyWidth1, connection.Section.rWidth);
			}

			AttachEvents();
		}
		/// <summary>
		/// Stores the chosen configuration position on the connection and regenerates the assembly.
		/// </summary>
		private void OnConfigurationChanged(object sender, EventArgs e)
		{
			Model.WallAssembly wallAssembly = GetExtension().GetCoreEngine().GetCurrentWallAssembly();
			Model.Connection connection = GetExtension().GetCoreEngine().GetCurrentConnection();
			if (wallAssembly == null || connection == null) return;

			connection.Index = comboBoxImageConfiguration.SelectedIndex;

			Regenerate(wallAssembly);
		}
		private void OnProfileChanged(object sender, EventArgs e)
		{
			Model.Connection connection = GetExtension().GetCoreEngine().GetCurrentConnection();
			Model.WallAssembly wallAssembly = GetExtension().GetCoreEngine().GetCurrentWallAssembly();
			int index = comboBoxProfile1.SelectedIndex;

			// Returns when nothing is selected (index -1, for example after the list is cleared)
			// or when the index lies past the catalog.
			if (wallAssembly == null || connection == null || 
					index < 0 || index >= GetExtension().GetCoreEngine().GetSections().Count)	return;

			connection.Section = new Model.Section(GetExtension().GetCoreEngine().GetSections()[comboBoxProfile1.SelectedIndex]);

			GetExtension().DFM.SetDataBase(_unitKeyHeight1, connection.Section.rHeight);
			GetExtension().DFM.SetDataBase(_unitKeyWidth1, connection.Section.rWidth);

			Regenerate(wallAssembly);
		}
		/// <summary>
		/// Stores the material by its displayed name only. No regeneration follows.
		/// </summary>
		private void OnMaterialChanged(object sender, EventArgs e)
		{
			Model.Connection connection = GetExtension().GetCoreEngine().GetCurrentConnection();

			int index = comboBoxMaterial1.SelectedIndex;

			if (connection == null || index < 0) return;

			connection.Material = new Model.Material(comboBoxMaterial1.SelectedItem.ToString());
		}
		/// <summary>
		/// Flips the section's rotation flag from the check box, then regenerates.
		/// </summary>
		private void OnRotateChanged(object sender, EventArgs e)
		{
			Model.WallAssembly wallAssembly = GetExtension().GetCoreEngine().GetCurrentWallAssembly();

			Model.Connection connection = GetExtension().GetCoreEngine().GetCurrentConnection();
			if (connection == null) return;

			connection.Section.IsRotated = checkBoxRotate1.Checked;

			Regenerate(wallAssembly);
		}
		/// <summary>
		/// DFM raises this event for any registered unit object, so the handler ignores the event
		/// while hidden and reacts only to this panel's two edit boxes.
		/// </summary>
		private void OnUnitObjectOk(Controls.Common.IUnitObject unitObject)
		{
			Model.WallAssembly wallAssembly = GetExtension().GetCoreEngine().GetCurrentWallAssembly();
			Model.Connection connection = GetExtension().GetCoreEngine().GetCurrentConnection();
			if (wallAssembly == null || connection == null || !Visible) return;

			Controls.Forms.REXEditBox editBox = unitObject as Controls.Forms.REXEditBox;
			if (editBox == null) return;

			bool changed = false;
			double value;

			if (rexEditBoxHeight1 == editBox)
			{
				value = GetExtension().DFM.GetDataBase(_unitKeyHeight1);
				// Compares with REXGeometry's tolerance, so a value that is re-committed unchanged
				// does not trigger a regeneration.
				changed = !Common.Geometry.REXGeometry.IsEqual(value, connection.Section.rHeight);
				if (changed)
					connection.Section.rHeight = value;
			}
			else if (rexEditBoxWidth1 == editBox)
			{
				value = GetExtension().DFM.GetDataBase(_unitKeyWidth1);
				changed = !Common.Geometry.REXGeometry.IsEqual(value, connection.Section.rWidth);
				if (changed)
					connection.Section.rWidth = value;
			}

			if (changed)
				Regenerate(wallAssembly);
		}
		/// <summary>
		/// Rebuilds the assembly first, then updates highlights, camera and redraw in that order,
		/// so the view shows the new geometry.
		/// </summary>
		private void Regenerate(Model.WallAssembly wallAssembly)
		{
			wallAssembly.Generate();

			GetExtension().GetFramingView().UpdateHighlights();
			GetExtension().GetFramingView().UpdateCamera();
			GetExtension().GetFramingView().Redraw();
		}
		/// <summary>
		/// Mirror of DetachEvents; the two must list the same handlers to stay balanced.
		/// </summary>
		private void AttachEvents()
		{
			comboBoxImageConfiguration.SelectedIndexChanged		+= OnConfigurationChanged;
			comboBoxProfile1.SelectedIndexChanged 						+= OnProfileChanged;
			comboBoxMaterial1.SelectedIndexChanged 						+= OnMaterialChanged;

			checkBoxRotate1.CheckedChanged										+= OnRotateChanged;

			GetExtension().DFM.ControlUnitObjectOk                += OnUnitObjectOk;
		}
		private void DetachEvents()
		{
			comboBoxImageConfiguration.SelectedIndexChanged        -= OnConfigurationChanged;
			comboBoxProfile1.SelectedIndexChanged -= OnProfileChanged;
			comboBoxMaterial1.SelectedIndexChanged -= OnMaterialChanged;

			checkBoxRotate1.CheckedChanged -= OnRotateChanged;

			GetExtension().DFM.ControlUnitObjectOk                -= OnUnitObjectOk;
		}
		private void FillLists()
		{
			comboBoxProfile1.Items.AddRange(GetExtension().GetCoreEngine().GetSectionNames().ToArray());
			comboBoxMaterial1.Items.AddRange(GetExtension().GetCoreEngine().GetMaterialNames().ToArray());
		}
		/// <summary>
		/// Hides the warning and empties the list on each call. A T connection uses TIcons, and an
		/// X connection shows the warning and uses XIcons. For any other type the previously set
		/// image list is kept. One item is added per image, so four icons give items 0 to 3.
		/// </summary>
		private void FillConfigurations(Model.Connection connection)
		{
			labelWarning.Hide();

			comboBoxImageConfiguration.Items.Clear();

			if (connection == null) return;

			if (connection.Type == Model.ConnectionType.T)
			{
				comboBoxImageConfiguration.SetImageList(GetExtension().GetDataStore().TIcons);
			}
			else if (connection.Type == Model.ConnectionType.X)
			{
				labelWarning.Show();
				comboBoxImageConfiguration.SetImageList(GetExtension().GetDataStore().XIcons);
			}

			int count = comboBoxImageConfiguration.GetImageList().Images.Count;

			for (int i = 0; i < count; i++)
			{
				comboBoxImageConfiguration.Items.Add(new Common.Engine.Controls.ImageComboItem(i));
			}
		}
	}
}
