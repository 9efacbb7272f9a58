// Stand-in for the REX framework's control enums and interfaces (REX.Controls.Common); not Autodesk's code.
// Written from the designer code in src/.

namespace REX.Controls.Common
{
    /// <summary>
    /// A control the REX data form manager (REXDFM) binds to a key and a unit type.
    /// </summary>
    public interface IUnitObject
    {
    }

    /// <summary>
    /// The kind of data a REX edit or combo box holds.
    /// </summary>
    public enum EControlType
    {
        /// <summary>A number (the value in display units).</summary>
        Double = 0,
        /// <summary>Free text or a list item.</summary>
        Text = 1
    }

    /// <summary>
    /// What a REX box shows while it is disabled.
    /// </summary>
    public enum EOnDisable
    {
        /// <summary>Keep the text on the disabled background.</summary>
        Unchanged = 0,
        /// <summary>Show the box empty while disabled (the text comes back when enabled).</summary>
        Clear = 1
    }

    /// <summary>
    /// How a REX box rounds the fractional part of a displayed number.
    /// </summary>
    public enum EFractialRound
    {
        /// <summary>No rounding.</summary>
        None = 0,
        /// <summary>Round to the box's rounding increment.</summary>
        Round = 1,
        /// <summary>Round to binary fractions (halves, quarters ... sixteenths).</summary>
        FRACTIONS_1_2_4_8_16 = 2
    }
}
