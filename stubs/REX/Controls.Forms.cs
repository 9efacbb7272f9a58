// Stand-in for the REX framework's unit-aware controls (REX.Controls.Forms); not Autodesk's code.
// Plain WinForms controls carrying the properties the designer code in src/ sets; REXDFM does the unit binding.
using System;
using System.Drawing;
using System.Windows.Forms;
using REX.Controls.Common;

namespace REX.Controls.Forms
{
    /// <summary>
    /// A text box bound by the REX data form manager to a key and a unit type.
    /// </summary>
    public class REXEditBox : TextBox, IUnitObject
    {
        #region Designer properties

        public Color ColorBackgroundDisabled { get; set; }
        public Color ColorBackgroundNeutral { get; set; }
        public Color ColorBackgroundStandard { get; set; }
        public Color ColorBackgroundError { get; set; }
        public Color ColorBackgroundOK { get; set; }
        public bool Complex { get; set; }
        public bool ComplexSpaceSeparator { get; set; }
        public bool ComplexUnitOnEnd { get; set; }
        public string ComplexSeparator { get; set; }
        public string CorrectValue { get; set; }
        public string InvalidCharacters { get; set; }
        public string Separator { get; set; }
        public EControlType DataType { get; set; }
        public bool EngineeringFormat { get; set; }
        public double Epsilon { get; set; }
        public double RangeMax { get; set; }
        public double RangeMin { get; set; }
        public double RoundingIncrement { get; set; }
        public bool RangeMinCheck { get; set; }
        public bool RangeMaxCheck { get; set; }
        public int MaxTokens { get; set; }
        public int MinTokens { get; set; }
        public bool OriginalTextOnEnter { get; set; }
        public bool RememberCorrect { get; set; }
        public EFractialRound RoundingFractional { get; set; }

        /// <summary>
        /// What the box shows while disabled; applied at once when the box is disabled.
        /// </summary>
        public EOnDisable OnDisableAction
        {
            get => onDisableAction;
            set { onDisableAction = value; ApplyEnabledState(); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows a text (display-only boxes).
        /// </summary>
        public void SetValue(string text) => Text = text;

        /// <summary>
        /// Shows a plain number (display-only boxes).
        /// </summary>
        public void SetValue(double value) => Text = value.ToString(System.Globalization.CultureInfo.CurrentCulture);

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            ApplyEnabledState();
        }

        /// <summary>
        /// Colours the background for the enabled state and blanks or restores the text for <see cref="EOnDisable.Clear"/>.
        /// </summary>
        private void ApplyEnabledState()
        {
            if (!Enabled && onDisableAction == EOnDisable.Clear && hiddenText == null)
            {
                hiddenText = Text;
                Text = string.Empty;
            }
            else if ((Enabled || onDisableAction != EOnDisable.Clear) && hiddenText != null)
            {
                if (Text.Length == 0) Text = hiddenText;
                hiddenText = null;
            }
            Color color = Enabled ? ColorBackgroundNeutral : ColorBackgroundDisabled;
            if (!color.IsEmpty) BackColor = color;
        }

        #endregion

        #region Fields

        private EOnDisable onDisableAction;
        /// <summary>
        /// The text blanked while disabled, or null.
        /// </summary>
        private string hiddenText;

        #endregion
    }

    /// <summary>
    /// A combo box of the REX framework; it paints its own items (the designers set OwnerDrawFixed).
    /// </summary>
    public class REXComboBox : ComboBox, IUnitObject
    {
        #region Designer properties

        public Color ColorBackgroundDisabled { get; set; }
        public Color ColorBackgroundNeutral { get; set; }
        public Color ColorBackgroundStandard { get; set; }
        public Color ColorBackgroundError { get; set; }
        public Color ColorBackgroundOK { get; set; }
        public bool Complex { get; set; }
        public bool ComplexSpaceSeparator { get; set; }
        public bool ComplexUnitOnEnd { get; set; }
        public string ComplexSeparator { get; set; }
        public bool ListValidation { get; set; }
        public bool OriginalTextOnEnter { get; set; }
        public bool RememberCorrect { get; set; }
        public bool TextBoxMode { get; set; }
        public string CorrectValue { get; set; }
        public string InvalidCharacters { get; set; }
        public string Separator { get; set; }
        public EControlType DataType { get; set; }
        public int DropDownWidthLimit { get; set; }
        public int MaxTokens { get; set; }
        public int MinTokens { get; set; }
        public double Epsilon { get; set; }
        public double RangeMax { get; set; }
        public double RangeMin { get; set; }
        public double RoundingIncrement { get; set; }
        public EFractialRound RoundingFractional { get; set; }

        /// <summary>
        /// What the box shows while disabled: <see cref="EOnDisable.Clear"/> paints it empty.
        /// </summary>
        public EOnDisable OnDisableAction
        {
            get => onDisableAction;
            set { onDisableAction = value; Invalidate(); }
        }

        #endregion

        #region Painting

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Color color = Enabled ? ColorBackgroundNeutral : ColorBackgroundDisabled;
            if (!color.IsEmpty) BackColor = color;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            bool blank = !Enabled && onDisableAction == EOnDisable.Clear;
            if (e.Index >= 0 && e.Index < Items.Count && !blank)
            {
                Color color = (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : Enabled ? ForeColor : SystemColors.GrayText;
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font ?? Font, e.Bounds, color, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        /// <summary>
        /// Widens the list to its widest item, up to <see cref="DropDownWidthLimit"/>.
        /// </summary>
        protected override void OnDropDown(EventArgs e)
        {
            int width = Width;
            foreach (object item in Items)
                width = Math.Max(width, TextRenderer.MeasureText(GetItemText(item), Font).Width + SystemInformation.VerticalScrollBarWidth);
            DropDownWidth = DropDownWidthLimit > 0 ? Math.Min(width, Math.Max(Width, DropDownWidthLimit)) : width;
            base.OnDropDown(e);
        }

        #endregion

        private EOnDisable onDisableAction;
    }

    /// <summary>
    /// The picture box of the REX dialogs (the sketch beside the inputs).
    /// </summary>
    public class REXPictureBox : PictureBox
    {
    }
}
