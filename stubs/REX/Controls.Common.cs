// Stand-in for the REX framework's control enums and interfaces (REX.Controls.Common); not Autodesk's code.
// Written from the designer code in src/: every value spelling src/ uses exists; spellings of one meaning share a value.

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
        Double = 0, kDouble = 0, Value = 0, REAL = 0, Real = 0, NUMERIC = 0, Standard = 0, LENGTH = 0, Length = 0,
        /// <summary>Free text or a list item.</summary>
        Text = 1, kString = 1, String = 1, STRING = 1, LIST = 1, COMBOBOX = 1
    }

    /// <summary>
    /// What a REX box shows while it is disabled.
    /// </summary>
    public enum EOnDisable
    {
        /// <summary>Keep the text on the disabled background.</summary>
        Gray = 0, LEAVE_TEXT = 0, Remain = 0, Unchanged = 0, Nothing = 0, None = 0, SetBlack = 0, kShowWhite = 0, Hide = 0,
        /// <summary>Show the box empty while disabled (the text comes back when enabled).</summary>
        Clear = 1, CLEAN = 1, SHOWEMPTY = 1
    }

    /// <summary>
    /// How a REX box rounds the fractional part of a displayed number.
    /// </summary>
    public enum EFractialRound
    {
        /// <summary>No rounding.</summary>
        None = 0, kNone = 0,
        /// <summary>Round to the box's rounding increment.</summary>
        Round = 1, Nearest = 1, Standard = 1, BASED = 1, Value6 = 1,
        /// <summary>Round to binary fractions (halves, quarters ... sixteenths).</summary>
        FRACTIONS_1_2_4_8_16 = 2, QUARTER = 2
    }
}
