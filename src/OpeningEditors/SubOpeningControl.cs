/*
 * Shows the current opening of a wall assembly in read-only fields and lets the user pick another
 * opening of the same assembly by name. RefreshView rebuilds the name list from the current
 * opening's owner, or from the current wall assembly when no opening is current. It pushes the
 * opening's size and position into the edit boxes through the extension's DFM, then tells the
 * king-stud, header and stud-sill controls to reload. Picking a name does the same for the chosen
 * opening, updates the selection in the framing view and core engine, and redraws. Both paths show
 * the sill tab only for openings that are not doors.
 */
using Autodesk.REX.Framework;
using REX.ATimberFraming;
using REX.ATimberFraming.Model;
using REX.ATimberFraming.Resources.Strings;
using REX.Common;
using REX.Controls.Common;
using REX.Controls.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OpeningEditors
{
    internal class SubOpeningControl : REX.Common.REXExtensionControl
    {
        /// <summary>
        /// Builds the layout only: no DFM bindings are made and the edit boxes stay editable.
        /// </summary>
        public SubOpeningControl()
            : base()
        {
            this.InitializeComponent();
        }
        public SubOpeningControl(REXExtension Ext)
            : base(Ext)
        {
            // Appends the instance hash code to each key so that several instances register
            // distinct DFM keys, for example "Height" with hash 12345 becomes "Height12345". This
            // must run before the AddUnitObject calls below use the keys.
            this.HeightKey = this.HeightKey + this.GetHashCode();
            this.LengthKey = this.LengthKey + this.GetHashCode();
            this.PositionX = this.PositionX + this.GetHashCode();
            this.PositionZ = this.PositionZ + this.GetHashCode();

            this.InitializeComponent();

            this.Dock = DockStyle.Fill;
            // Binds each edit box to its key as a structure dimension, so the later SetDataBase
            // calls on the same key fill that box. The key held in PositionZ is bound to
            // rexEditBoxPositionY.
            this.GetWallExtension().DFM.AddUnitObject(this.rexEditBoxHeight, this.HeightKey, EUnitType.Dimensions_StructureDim, 1);
            this.GetWallExtension().DFM.AddUnitObject(this.rexEditBoxLength, this.LengthKey, EUnitType.Dimensions_StructureDim, 1);
            this.GetWallExtension().DFM.AddUnitObject(this.rexEditBoxPositionX, this.PositionX, EUnitType.Dimensions_StructureDim, 1);
            this.GetWallExtension().DFM.AddUnitObject(this.rexEditBoxPositionY, this.PositionZ, EUnitType.Dimensions_StructureDim, 1);
            this.rexEditBoxHeight.ReadOnly = this.rexEditBoxLength.ReadOnly = this.rexEditBoxPositionX.ReadOnly = this.rexEditBoxPositionY.ReadOnly = true;
        }
        /// <summary>
        /// A plain cast, so it throws InvalidCastException if the base extension is any other type.
        /// </summary>
        internal HostApi.StudFramingExtension GetWallExtension()
        {
            return (HostApi.StudFramingExtension)base.ThisExtension;
        }

        internal void RefreshView()
        {   
            REX.ATimberFraming.Model.Opening opening =
                this.GetWallExtension().GetCoreEngine().GetCurrentOpening();
            // The owner of the current opening takes priority. The current wall assembly is used
            // only when no opening is current.
            WallAssembly wa = opening == null ? this.GetWallExtension().GetCoreEngine().GetCurrentWallAssembly() : opening.Owner;

            // Detached while the items are cleared, refilled and SelectedItem is set, so these
            // changes do not run the selection handler. The handler is reattached after the if
            // block.
            this.comboBoxName.SelectedIndexChanged -= new System.EventHandler(comboBoxName_SelectedIndexChanged);
            this.GetWallExtension().ClearControlsRecursive(this);

            // With no wall assembly, or a read-only one, the name list and fields are not
            // refilled.
            bool isActive = wa != null && !wa.IsReadOnly;
            this.GetWallExtension().SetEnabledRecursive(this.comboBoxName, isActive);

            if (isActive)
            {
                this.comboBoxName.Items.Clear();
                foreach (Opening item in wa.Openings)
                {
                    this.comboBoxName.Items.Add(item.Name);
                }

                this.rexEditBoxWallName.SetValue(wa.ToString());

                if (opening == null)
                {
                    this.GetWallExtension().ClearControlsRecursive(this.comboBoxName);
                }
                else
                {
                    this.ShowSillTabFor(opening);

                    this.comboBoxName.SelectedItem = opening.Name;
                    this.GetWallExtension().DFM.SetDataBase(LengthKey, opening.Dimension.X);
                    this.GetWallExtension().DFM.SetDataBase(HeightKey, opening.Dimension.Z);
                    this.GetWallExtension().DFM.SetDataBase(PositionX, opening.Position.X);
                    this.GetWallExtension().DFM.SetDataBase(PositionZ, opening.Position.Z);
                }
            }

            this.comboBoxName.SelectedIndexChanged += new System.EventHandler(comboBoxName_SelectedIndexChanged);

            // The sibling controls reload on every refresh, whether or not the panel is active.
            this.GetWallExtension().GetOpeningKingStudsControl().LoadOpening();
            this.GetWallExtension().GetOpeningHeaderControl().LoadOpeningData();
            this.GetWallExtension().GetOpeningStudSillControl().RefreshFromOpening();
        }

        private void comboBoxName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            WallAssembly wa = this.GetWallExtension().GetCoreEngine().GetCurrentOpening() != null
                ? this.GetWallExtension().GetCoreEngine().GetCurrentOpening().Owner 
                : this.GetWallExtension().GetCoreEngine().GetCurrentWallAssembly();
            if (wa == null)
                return;

            // Matches by name, and Find returns the first match, so with duplicate names the first
            // opening in the list is chosen.
            Opening op = wa.Openings.Find(delegate(Opening obj)
            {
                return obj.Name.Equals(this.comboBoxName.SelectedItem.ToString());
            });
            if (op == null)
                return;

            this.GetWallExtension().GetFramingView().GetSelectedWalls().Clear();
            this.GetWallExtension().GetFramingView().GetSelectedOpenings().Clear();
            // Clears the hover flag on the opening that was current before switching to a
            // different one. Selecting the same opening again leaves its flag alone.
            if (this.GetWallExtension().GetCoreEngine().GetCurrentOpening() != null &&
                !this.GetWallExtension().GetCoreEngine().GetCurrentOpening().Equals(op))
                this.GetWallExtension().GetCoreEngine().GetCurrentOpening().IsHovered = false;

            this.GetWallExtension().GetFramingView().GetSelectedWalls().Add(wa);
            this.GetWallExtension().GetFramingView().GetSelectedOpenings().Add(op);
            // The core engine's current opening and wall assembly are set before the fields and
            // sibling controls are reloaded.
            this.GetWallExtension().GetCoreEngine().SetCurrentOpening(op);
            this.GetWallExtension().GetCoreEngine().SetCurrentWallAssembly(wa);

            this.ShowSillTabFor(op);

            this.GetWallExtension().DFM.SetDataBase(LengthKey, op.Dimension.X);
            this.GetWallExtension().DFM.SetDataBase(HeightKey, op.Dimension.Z);
            this.GetWallExtension().DFM.SetDataBase(PositionX, op.Position.X);
            this.GetWallExtension().DFM.SetDataBase(PositionZ, op.Position.Z);

            this.GetWallExtension().GetOpeningKingStudsControl().LoadOpening();
            this.GetWallExtension().GetOpeningHeaderControl().LoadOpeningData();
            this.GetWallExtension().GetOpeningStudSillControl().RefreshFromOpening();

            // Highlights are recomputed from the selection lists refilled above, then the view is
            // redrawn.
            this.GetWallExtension().GetFramingView().UpdateHighlights();
            this.GetWallExtension().GetFramingView().Redraw();
        }

        private void ShowSillTabFor(Opening opening)
        {
            // Doors drop the sill tab. Other types add it back, and the Contains check keeps it
            // from being added twice.
            if(opening.Type == OpeningType.Door)
            {
                this.GetWallExtension().SubComponentTabs.TabControl.TabPages.Remove(this.GetWallExtension().SubComponentTabs.TabPageSill);
            }
            else
            {
                if (!this.GetWallExtension().SubComponentTabs.TabControl.TabPages.Contains(this.GetWallExtension().SubComponentTabs.TabPageSill))
                    this.GetWallExtension().SubComponentTabs.TabControl.TabPages.Add(this.GetWallExtension().SubComponentTabs.TabPageSill);
            }
        }

        /// <summary>
        /// Releases the designer component container when disposing explicitly.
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
        /// Designer layout: every control sits inside groupBoxOpening, and text, size and position
        /// come from the class resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubOpeningControl));
            this.groupBoxOpening = new System.Windows.Forms.GroupBox();
            this.comboBoxName = new REX.Controls.Forms.REXComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rexEditBoxPositionY = new REX.Controls.Forms.REXEditBox();
            this.label3 = new System.Windows.Forms.Label();
            this.rexEditBoxPositionX = new REX.Controls.Forms.REXEditBox();
            this.rexEditBoxHeight = new REX.Controls.Forms.REXEditBox();
            this.labelPositionY = new System.Windows.Forms.Label();
            this.labelPositionX = new System.Windows.Forms.Label();
            this.labelHeight = new System.Windows.Forms.Label();
            this.labelWidthWallAssembly = new System.Windows.Forms.Label();
            this.rexEditBoxLength = new REX.Controls.Forms.REXEditBox();
            this.labelName = new System.Windows.Forms.Label();
            this.rexEditBoxWallName = new REX.Controls.Forms.REXEditBox();
            this.labelWallName = new System.Windows.Forms.Label();
            this.groupBoxOpening.SuspendLayout();
            this.SuspendLayout();

            this.groupBoxOpening.Controls.Add(this.comboBoxName);
            this.groupBoxOpening.Controls.Add(this.label2);
            this.groupBoxOpening.Controls.Add(this.rexEditBoxPositionY);
            this.groupBoxOpening.Controls.Add(this.label3);
            this.groupBoxOpening.Controls.Add(this.rexEditBoxPositionX);
            this.groupBoxOpening.Controls.Add(this.rexEditBoxHeight);
            this.groupBoxOpening.Controls.Add(this.labelPositionY);
            this.groupBoxOpening.Controls.Add(this.labelPositionX);
            this.groupBoxOpening.Controls.Add(this.labelHeight);
            this.groupBoxOpening.Controls.Add(this.labelWidthWallAssembly);
            this.groupBoxOpening.Controls.Add(this.rexEditBoxLength);
            this.groupBoxOpening.Controls.Add(this.labelName);
            this.groupBoxOpening.Controls.Add(this.rexEditBoxWallName);
            this.groupBoxOpening.Controls.Add(this.labelWallName);
            resources.ApplyResources(this.groupBoxOpening, "groupBoxOpening");
            this.groupBoxOpening.Name = "groupBoxOpening";
            this.groupBoxOpening.TabStop = false;

            this.comboBoxName.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxName.ColorBackgroundDisabled = Color.LightGray;
            this.comboBoxName.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.comboBoxName.Complex = false;
            this.comboBoxName.ComplexSpaceSeparator = false;
            this.comboBoxName.ComplexUnitOnEnd = false;
            this.comboBoxName.CorrectValue = Texts.EmptyText();
            this.comboBoxName.DataType = EControlType.Text;
            this.comboBoxName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxName.DropDownWidthLimit = 400;
            resources.ApplyResources(this.comboBoxName, "comboBoxName");
            this.comboBoxName.Epsilon = 0;
            this.comboBoxName.FormattingEnabled = true;
            this.comboBoxName.InvalidCharacters = Texts.EmptyText();
            this.comboBoxName.ListValidation = false;
            this.comboBoxName.MaxTokens = 0;
            this.comboBoxName.MinTokens = 0;
            this.comboBoxName.Name = "comboBoxName";
            this.comboBoxName.OnDisableAction = EOnDisable.Unchanged;
            this.comboBoxName.OriginalTextOnEnter = false;
            this.comboBoxName.RangeMax = 0;
            this.comboBoxName.RangeMin = 0;
            this.comboBoxName.RememberCorrect = false;
            this.comboBoxName.RoundingFractional = EFractialRound.Round;
            this.comboBoxName.RoundingIncrement = 1E-08;
            this.comboBoxName.Separator = ".";
            this.comboBoxName.TextBoxMode = false;

            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";

            this.rexEditBoxPositionY.BackColor = System.Drawing.SystemColors.Control;
            this.rexEditBoxPositionY.ColorBackgroundDisabled = Color.LightGray;
            this.rexEditBoxPositionY.ColorBackgroundError = System.Drawing.SystemColors.Control;
            this.rexEditBoxPositionY.ColorBackgroundNeutral = System.Drawing.SystemColors.Control;
            this.rexEditBoxPositionY.ColorBackgroundStandard = System.Drawing.SystemColors.Control;
            this.rexEditBoxPositionY.Complex = false;
            this.rexEditBoxPositionY.ComplexSpaceSeparator = false;
            this.rexEditBoxPositionY.ComplexUnitOnEnd = false;
            this.rexEditBoxPositionY.CorrectValue = Texts.EmptyText();
            this.rexEditBoxPositionY.DataType = EControlType.Double;
            resources.ApplyResources(this.rexEditBoxPositionY, "rexEditBoxPositionY");
            this.rexEditBoxPositionY.Epsilon = 0;
            this.rexEditBoxPositionY.InvalidCharacters = Texts.EmptyText();
            this.rexEditBoxPositionY.MaxTokens = 0;
            this.rexEditBoxPositionY.MinTokens = 0;
            this.rexEditBoxPositionY.Name = "rexEditBoxPositionY";
            this.rexEditBoxPositionY.OnDisableAction = EOnDisable.Unchanged;
            this.rexEditBoxPositionY.OriginalTextOnEnter = false;
            this.rexEditBoxPositionY.RangeMax = 0;
            this.rexEditBoxPositionY.RangeMin = 0;
            this.rexEditBoxPositionY.RememberCorrect = false;
            this.rexEditBoxPositionY.RoundingFractional = EFractialRound.Round;
            this.rexEditBoxPositionY.RoundingIncrement = 1E-08;
            this.rexEditBoxPositionY.Separator = ".";

            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";

            this.rexEditBoxPositionX.BackColor = System.Drawing.SystemColors.Control;
            this.rexEditBoxPositionX.ColorBackgroundDisabled = Color.LightGray;
            this.rexEditBoxPositionX.ColorBackgroundError = System.Drawing.SystemColors.Control;
            this.rexEditBoxPositionX.ColorBackgroundNeutral = System.Drawing.SystemColors.Control;
            this.rexEditBoxPositionX.ColorBackgroundStandard = System.Drawing.SystemColors.Control;
            this.rexEditBoxPositionX.Complex = false;
            this.rexEditBoxPositionX.ComplexSpaceSeparator = false;
            this.rexEditBoxPositionX.ComplexUnitOnEnd = false;
            this.rexEditBoxPositionX.CorrectValue = Texts.EmptyText();
            this.rexEditBoxPositionX.DataType = EControlType.Double;
            resources.ApplyResources(this.rexEditBoxPositionX, "rexEditBoxPositionX");
            this.rexEditBoxPositionX.Epsilon = 0;
            this.rexEditBoxPositionX.InvalidCharacters = Texts.EmptyText();
            this.rexEditBoxPositionX.MaxTokens = 0;
            this.rexEditBoxPositionX.MinTokens = 0;
            this.rexEditBoxPositionX.Name = "rexEditBoxPositionX";
            this.rexEditBoxPositionX.OnDisableAction = EOnDisable.Unchanged;
            this.rexEditBoxPositionX.OriginalTextOnEnter = false;
            this.rexEditBoxPositionX.RangeMax = 0;
            this.rexEditBoxPositionX.RangeMin = 0;
            this.rexEditBoxPositionX.RememberCorrect = false;
            this.rexEditBoxPositionX.RoundingFractional = EFractialRound.Round;
            this.rexEditBoxPositionX.RoundingIncrement = 1E-08;
            this.rexEditBoxPositionX.Separator = ".";

            this.rexEditBoxHeight.BackColor = System.Drawing.SystemColors.Control;
            this.rexEditBoxHeight.ColorBackgroundDisabled = Color.LightGray;
            this.rexEditBoxHeight.ColorBackgroundError = System.Drawing.SystemColors.Control;
            this.rexEditBoxHeight.ColorBackgroundNeutral = System.Drawing.SystemColors.Control;
            this.rexEditBoxHeight.ColorBackgroundStandard = System.Drawing.SystemColors.Control;
            this.rexEditBoxHeight.Complex = false;
            this.rexEditBoxHeight.ComplexSpaceSeparator = false;
            this.rexEditBoxHeight.ComplexUnitOnEnd = false;
            this.rexEditBoxHeight.CorrectValue = Texts.EmptyText();
            this.rexEditBoxHeight.DataType = EControlType.Double;
            resources.ApplyResources(this.rexEditBoxHeight, "rexEditBoxHeight");
            this.rexEditBoxHeight.Epsilon = 0;
            this.rexEditBoxHeight.InvalidCharacters = Texts.EmptyText();
            this.rexEditBoxHeight.MaxTokens = 0;
            this.rexEditBoxHeight.MinTokens = 0;
            this.rexEditBoxHeight.Name = "rexEditBoxHeight";
            this.rexEditBoxHeight.OnDisableAction = EOnDisable.Unchanged;
            this.rexEditBoxHeight.OriginalTextOnEnter = false;
            this.rexEditBoxHeight.RangeMax = 0;
            this.rexEditBoxHeight.RangeMin = 0;
            this.rexEditBoxHeight.RememberCorrect = false;
            this.rexEditBoxHeight.RoundingFractional = EFractialRound.Round;
            this.rexEditBoxHeight.RoundingIncrement = 1E-08;
            this.rexEditBoxHeight.Separator = ".";

            resources.ApplyResources(this.labelPositionY, "labelPositionY");
            this.labelPositionY.Name = "labelPositionY";

            resources.ApplyResources(this.labelPositionX, "labelPositionX");
            this.labelPositionX.Name = "labelPositionX";

            resources.ApplyResources(this.labelHeight, "labelHeight");
            this.labelHeight.Name = "labelHeight";

            resources.ApplyResources(this.labelWidthWallAssembly, "labelWidthWallAssembly");
            this.labelWidthWallAssembly.Name = "labelWidthWallAssembly";

            this.rexEditBoxLength.BackColor = System.Drawing.SystemColors.Control;
            this.rexEditBoxLength.ColorBackgroundDisabled = Color.LightGray;
            this.rexEditBoxLength.ColorBackgroundError = System.Drawing.SystemColors.Control;
            this.rexEditBoxLength.ColorBackgroundNeutral = System.Drawing.SystemColors.Control;
            this.rexEditBoxLength.ColorBackgroundStandard = System.Drawing.SystemColors.Control;
            this.rexEditBoxLength.Complex = false;
            this.rexEditBoxLength.ComplexSpaceSeparator = false;
            this.rexEditBoxLength.ComplexUnitOnEnd = false;
            this.rexEditBoxLength.CorrectValue = Texts.EmptyText();
            this.rexEditBoxLength.DataType = EControlType.Double;
            resources.ApplyResources(this.rexEditBoxLength, "rexEditBoxLength");
            this.rexEditBoxLength.Epsilon = 0;
            this.rexEditBoxLength.InvalidCharacters = Texts.EmptyText();
            this.rexEditBoxLength.MaxTokens = 0;
            this.rexEditBoxLength.MinTokens = 0;
            this.rexEditBoxLength.Name = "rexEditBoxLength";
            this.rexEditBoxLength.OnDisableAction = EOnDisable.Unchanged;
            this.rexEditBoxLength.OriginalTextOnEnter = false;
            this.rexEditBoxLength.RangeMax = 0;
            this.rexEditBoxLength.RangeMin = 0;
            this.rexEditBoxLength.RememberCorrect = false;
            this.rexEditBoxLength.RoundingFractional = EFractialRound.Round;
            this.rexEditBoxLength.RoundingIncrement = 1E-08;
            this.rexEditBoxLength.Separator = ".";

            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";

            this.rexEditBoxWallName.BackColor = System.Drawing.SystemColors.Control;
            this.rexEditBoxWallName.ColorBackgroundDisabled = Color.LightGray;
            this.rexEditBoxWallName.ColorBackgroundError = System.Drawing.SystemColors.Control;
            this.rexEditBoxWallName.ColorBackgroundNeutral = System.Drawing.SystemColors.Control;
            this.rexEditBoxWallName.ColorBackgroundStandard = System.Drawing.SystemColors.Control;
            this.rexEditBoxWallName.Complex = false;
            this.rexEditBoxWallName.ComplexSpaceSeparator = false;
            this.rexEditBoxWallName.ComplexUnitOnEnd = false;
            this.rexEditBoxWallName.CorrectValue = Texts.EmptyText();
            this.rexEditBoxWallName.DataType = EControlType.Text;
            resources.ApplyResources(this.rexEditBoxWallName, "rexEditBoxWallName");
            this.rexEditBoxWallName.EngineeringFormat = true;
            this.rexEditBoxWallName.Epsilon = 0;
            this.rexEditBoxWallName.InvalidCharacters = Texts.EmptyText();
            this.rexEditBoxWallName.MaxTokens = 0;
            this.rexEditBoxWallName.MinTokens = 0;
            this.rexEditBoxWallName.Name = "rexEditBoxWallName";
            this.rexEditBoxWallName.OnDisableAction = EOnDisable.Unchanged;
            this.rexEditBoxWallName.OriginalTextOnEnter = false;
            this.rexEditBoxWallName.RangeMax = 0;
            this.rexEditBoxWallName.RangeMin = 0;
            this.rexEditBoxWallName.RememberCorrect = false;
            this.rexEditBoxWallName.RoundingFractional = EFractialRound.Round;
            this.rexEditBoxWallName.RoundingIncrement = 1E-08;
            this.rexEditBoxWallName.Separator = ".";

            resources.ApplyResources(this.labelWallName, "labelWallName");
            this.labelWallName.Name = "labelWallName";

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxOpening);
            this.Name = "SubOpeningControl";
            this.groupBoxOpening.ResumeLayout(false);
            this.groupBoxOpening.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBoxOpening;
        private REXEditBox rexEditBoxPositionY;
        private REXEditBox rexEditBoxPositionX;
        private REXEditBox rexEditBoxHeight;
        private System.Windows.Forms.Label labelPositionY;
        private System.Windows.Forms.Label labelPositionX;
        private System.Windows.Forms.Label labelHeight;
        private System.Windows.Forms.Label labelWidthWallAssembly;
        private REXEditBox rexEditBoxLength;
        private System.Windows.Forms.Label labelName;
        private REXEditBox rexEditBoxWallName;
        private System.Windows.Forms.Label labelWallName;
        private REX.Controls.Forms.REXComboBox comboBoxName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Base key names; the constructor taking an extension appends the instance hash code to
        /// each.
        /// </summary>
        private System.String HeightKey = "Height";
        private System.String LengthKey = "Length";
        private System.String PositionX = "PositionX";
        private System.String PositionZ = "PositionY";
    }
}
