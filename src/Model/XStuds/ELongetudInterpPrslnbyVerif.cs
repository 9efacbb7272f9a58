/*
 * An enum with two values, PerElements and PerDistances.
 */
namespace REX.ATimberFraming.Model.XStuds
{
    public enum ELongetudInterpPrslnbyVerif
    {
        PerElements,
        PerDistances
    }    
}
