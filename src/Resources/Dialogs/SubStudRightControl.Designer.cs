namespace REX.ATimberFraming.Resources.Dialogs
{
    partial class SubStudRightControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubStudRightControl));
            this.panelR = new System.Windows.Forms.Panel();
            this.pictureBox = new REX.Controls.Forms.REXPictureBox();
            this.panelL = new System.Windows.Forms.Panel();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelOffset = new System.Windows.Forms.Label();
            this.rexEditBoxOffset = new REX.Controls.Forms.REXEditBox();
            this.labelConfiguration = new System.Windows.Forms.Label();
            this.comboBoxImageConfiguration = new global::ImageComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxMaterial = new REX.Controls.Forms.REXComboBox();
            this.comboBoxProfile = new REX.Controls.Forms.REXComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxRotate1 = new System.Windows.Forms.CheckBox();
            this.labelHeight1 = new System.Windows.Forms.Label();
            this.rexEditBoxHeight = new REX.Controls.Forms.REXEditBox();
            this.rexEditBoxWidth = new REX.Controls.Forms.REXEditBox();
            this.labelWidth1 = new System.Windows.Forms.Label();
            this.labelMaterial1 = new System.Windows.Forms.Label();
            this.labelProfile1 = new System.Windows.Forms.Label();
            this.panelR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panelL.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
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
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            // 
            // panelL
            // 
            this.panelL.Controls.Add(this.groupBox);
            this.panelL.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panelL, "panelL");
            this.panelL.Name = "panelL";
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Controls.Add(this.labelOffset);
            this.groupBox.Controls.Add(this.rexEditBoxOffset);
            this.groupBox.Controls.Add(this.labelConfiguration);
            this.groupBox.Controls.Add(this.comboBoxImageConfiguration);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            this.groupBox.TabStop = false;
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
            this.rexEditBoxOffset.BackColor = System.Drawing.Color.LightCoral;
            this.rexEditBoxOffset.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBoxOffset.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBoxOffset.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBoxOffset.Complex = false;
            this.rexEditBoxOffset.ComplexSpaceSeparator = false;
            this.rexEditBoxOffset.ComplexUnitOnEnd = false;
            this.rexEditBoxOffset.CorrectValue = global::REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.rexEditBoxOffset.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBoxOffset.Epsilon = 0D;
            this.rexEditBoxOffset.InvalidCharacters = global::REX.ATimberFraming.Resources.Strings.Texts.NullText();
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
            this.rexEditBoxOffset.RoundingIncrement = 1E-08;
            this.rexEditBoxOffset.Separator = ".";
            // 
            // labelConfiguration
            // 
            resources.ApplyResources(this.labelConfiguration, "labelConfiguration");
            this.labelConfiguration.Name = "labelConfiguration";
            // 
            // comboBoxImageConfiguration
            // 
            this.comboBoxImageConfiguration.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxImageConfiguration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImageConfiguration.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxImageConfiguration, "comboBoxImageConfiguration");
            this.comboBoxImageConfiguration.Name = "comboBoxImageConfiguration";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxMaterial);
            this.groupBox1.Controls.Add(this.comboBoxProfile);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.checkBoxRotate1);
            this.groupBox1.Controls.Add(this.labelHeight1);
            this.groupBox1.Controls.Add(this.rexEditBoxHeight);
            this.groupBox1.Controls.Add(this.rexEditBoxWidth);
            this.groupBox1.Controls.Add(this.labelWidth1);
            this.groupBox1.Controls.Add(this.labelMaterial1);
            this.groupBox1.Controls.Add(this.labelProfile1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // comboBoxMaterial
            // 
            this.comboBoxMaterial.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxMaterial.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.comboBoxMaterial.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.comboBoxMaterial.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.comboBoxMaterial.Complex = false;
            this.comboBoxMaterial.ComplexSpaceSeparator = false;
            this.comboBoxMaterial.ComplexUnitOnEnd = false;
            this.comboBoxMaterial.CorrectValue = global::REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.comboBoxMaterial.DataType = REX.Controls.Common.EControlType.Text;
            this.comboBoxMaterial.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaterial.DropDownWidthLimit = 400;
            this.comboBoxMaterial.Epsilon = 0D;
            this.comboBoxMaterial.FormattingEnabled = true;
            this.comboBoxMaterial.InvalidCharacters = global::REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.comboBoxMaterial.ListValidation = false;
            resources.ApplyResources(this.comboBoxMaterial, "comboBoxMaterial");
            this.comboBoxMaterial.MaxTokens = 0;
            this.comboBoxMaterial.MinTokens = 0;
            this.comboBoxMaterial.Name = "comboBoxMaterial";
            this.comboBoxMaterial.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
            this.comboBoxMaterial.OriginalTextOnEnter = false;
            this.comboBoxMaterial.RangeMax = 0D;
            this.comboBoxMaterial.RangeMin = 0D;
            this.comboBoxMaterial.RememberCorrect = false;
            this.comboBoxMaterial.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.comboBoxMaterial.RoundingIncrement = 1E-08;
            this.comboBoxMaterial.Separator = ".";
            this.comboBoxMaterial.TextBoxMode = false;
            // 
            // comboBoxProfile
            // 
            this.comboBoxProfile.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxProfile.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.comboBoxProfile.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.comboBoxProfile.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.comboBoxProfile.Complex = false;
            this.comboBoxProfile.ComplexSpaceSeparator = false;
            this.comboBoxProfile.ComplexUnitOnEnd = false;
            this.comboBoxProfile.CorrectValue = global::REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.comboBoxProfile.DataType = REX.Controls.Common.EControlType.Text;
            this.comboBoxProfile.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProfile.DropDownWidthLimit = 400;
            this.comboBoxProfile.Epsilon = 0D;
            this.comboBoxProfile.FormattingEnabled = true;
            this.comboBoxProfile.InvalidCharacters = global::REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.comboBoxProfile.ListValidation = false;
            resources.ApplyResources(this.comboBoxProfile, "comboBoxProfile");
            this.comboBoxProfile.MaxTokens = 0;
            this.comboBoxProfile.MinTokens = 0;
            this.comboBoxProfile.Name = "comboBoxProfile";
            this.comboBoxProfile.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
            this.comboBoxProfile.OriginalTextOnEnter = false;
            this.comboBoxProfile.RangeMax = 0D;
            this.comboBoxProfile.RangeMin = 0D;
            this.comboBoxProfile.RememberCorrect = false;
            this.comboBoxProfile.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.comboBoxProfile.RoundingIncrement = 1E-08;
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
            resources.ApplyResources(this.checkBoxRotate1, "checkBoxRotate1");
            this.checkBoxRotate1.Name = "checkBoxRotate1";
            this.checkBoxRotate1.UseVisualStyleBackColor = true;
            // 
            // labelHeight1
            // 
            resources.ApplyResources(this.labelHeight1, "labelHeight1");
            this.labelHeight1.Name = "labelHeight1";
            // 
            // rexEditBoxHeight
            // 
            this.rexEditBoxHeight.BackColor = System.Drawing.Color.LightCoral;
            this.rexEditBoxHeight.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBoxHeight.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBoxHeight.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBoxHeight.Complex = false;
            this.rexEditBoxHeight.ComplexSpaceSeparator = false;
            this.rexEditBoxHeight.ComplexUnitOnEnd = false;
            this.rexEditBoxHeight.CorrectValue = global::REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.rexEditBoxHeight.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBoxHeight.Epsilon = 0D;
            this.rexEditBoxHeight.InvalidCharacters = global::REX.ATimberFraming.Resources.Strings.Texts.NullText();
            resources.ApplyResources(this.rexEditBoxHeight, "rexEditBoxHeight");
            this.rexEditBoxHeight.MaxTokens = 0;
            this.rexEditBoxHeight.MinTokens = 0;
            this.rexEditBoxHeight.Name = "rexEditBoxHeight";
            this.rexEditBoxHeight.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
            this.rexEditBoxHeight.OriginalTextOnEnter = false;
            this.rexEditBoxHeight.RangeMax = 0D;
            this.rexEditBoxHeight.RangeMin = 0D;
            this.rexEditBoxHeight.RememberCorrect = true;
            this.rexEditBoxHeight.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.rexEditBoxHeight.RoundingIncrement = 1E-08;
            this.rexEditBoxHeight.Separator = ".";
            // 
            // rexEditBoxWidth
            // 
            this.rexEditBoxWidth.BackColor = System.Drawing.Color.LightCoral;
            this.rexEditBoxWidth.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBoxWidth.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBoxWidth.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBoxWidth.Complex = false;
            this.rexEditBoxWidth.ComplexSpaceSeparator = false;
            this.rexEditBoxWidth.ComplexUnitOnEnd = false;
            this.rexEditBoxWidth.CorrectValue = global::REX.ATimberFraming.Resources.Strings.Texts.NullText();
            this.rexEditBoxWidth.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBoxWidth.Epsilon = 0D;
            this.rexEditBoxWidth.InvalidCharacters = global::REX.ATimberFraming.Resources.Strings.Texts.NullText();
            resources.ApplyResources(this.rexEditBoxWidth, "rexEditBoxWidth");
            this.rexEditBoxWidth.MaxTokens = 0;
            this.rexEditBoxWidth.MinTokens = 0;
            this.rexEditBoxWidth.Name = "rexEditBoxWidth";
            this.rexEditBoxWidth.OnDisableAction = REX.Controls.Common.EOnDisable.Unchanged;
            this.rexEditBoxWidth.OriginalTextOnEnter = false;
            this.rexEditBoxWidth.RangeMax = 0D;
            this.rexEditBoxWidth.RangeMin = 0D;
            this.rexEditBoxWidth.RememberCorrect = true;
            this.rexEditBoxWidth.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.rexEditBoxWidth.RoundingIncrement = 1E-08;
            this.rexEditBoxWidth.Separator = ".";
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
            // SubStudRightControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelL);
            this.Controls.Add(this.panelR);
            this.Name = "SubStudRightControl";
            this.panelR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panelL.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panelR;
        private System.Windows.Forms.Panel panelL;
        private REX.Controls.Forms.REXPictureBox pictureBox;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelOffset;
        private REX.Controls.Forms.REXEditBox rexEditBoxOffset;
        private System.Windows.Forms.Label labelConfiguration;
        private global::ImageComboBox comboBoxImageConfiguration;
        private System.Windows.Forms.GroupBox groupBox1;
        private REX.Controls.Forms.REXComboBox comboBoxMaterial;
        private REX.Controls.Forms.REXComboBox comboBoxProfile;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBoxRotate1;
        private System.Windows.Forms.Label labelHeight1;
        private REX.Controls.Forms.REXEditBox rexEditBoxHeight;
        private REX.Controls.Forms.REXEditBox rexEditBoxWidth;
        private System.Windows.Forms.Label labelWidth1;
        private System.Windows.Forms.Label labelMaterial1;
        private System.Windows.Forms.Label labelProfile1;
    }
}
