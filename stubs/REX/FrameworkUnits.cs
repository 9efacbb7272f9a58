// Stand-in for Autodesk's REX framework (Autodesk.REX.Framework): unit types and unit conversion
// (Revit internal feet, REX base metres, display millimetres), written from the callers in src/; not Autodesk's code.
using System.Globalization;

namespace Autodesk.REX.Framework
{
    /// <summary>
    /// Unit types. Every length type converts alike; Integer is a plain count.
    /// </summary>
    public enum EUnitType
    {
        Integer = 0,
        Dimensions_SectionDim = 1,
        Dimensions_StructureDim = 2,
        Length = 3,
        Length_Section = 4,
        Locational = 5,
        PositiveValue = 6,
        UT_MetricMillimetre = 7,
    }

    /// <summary>
    /// Length unit sub-types.
    /// </summary>
    public class Length
    {
        /// <summary>Display sub-types (callers pass 1 for the general metric display).</summary>
        public enum ESubType { GeneralFeet = 2 }
    }

    /// <summary>
    /// Converts values between Revit's internal units (feet), the base units (metres) and the
    /// display units (millimetres, or feet for the <see cref="Length.ESubType.GeneralFeet"/> sub-type).
    /// </summary>
    public class REXUnits
    {
        private const double Foot = 0.3048;

        /// <summary>Revit internal value to base value.</summary>
        public double BaseFromInterface(double value, EUnitType unit) =>
            unit == EUnitType.Integer ? value : value * Foot;

        /// <summary>Base value to Revit internal value.</summary>
        public double Interface(double baseValue, EUnitType unit, REXInterfaceType product) =>
            unit == EUnitType.Integer ? baseValue : baseValue / Foot;

        /// <summary>Base value to display value.</summary>
        public double Display(double baseValue, EUnitType unit) => baseValue * Scale(unit, 1);

        /// <summary>Base value as display text, with the unit symbol if asked.</summary>
        public string DisplayTextFromBase(double baseValue, EUnitType unit, bool withUnitSymbol) =>
            Text(baseValue, unit, 1) + (withUnitSymbol ? Symbol(unit, 1) : "");

        /// <summary>Display units per base unit.</summary>
        internal static double Scale(EUnitType unit, int subType) =>
            unit == EUnitType.Integer ? 1.0 : subType == (int)Length.ESubType.GeneralFeet ? 1.0 / Foot : 1000.0;

        /// <summary>Symbol of the display unit.</summary>
        internal static string Symbol(EUnitType unit, int subType) =>
            unit == EUnitType.Integer ? "" : subType == (int)Length.ESubType.GeneralFeet ? "ft" : "mm";

        /// <summary>Base value as display text without symbol.</summary>
        internal static string Text(double baseValue, EUnitType unit, int subType) =>
            (baseValue * Scale(unit, subType)).ToString(unit == EUnitType.Integer ? "0" : "0.###", CultureInfo.InvariantCulture);
    }
}
