using REX.Geometry;
using REX.Geometry.Curves;
namespace REX.ATimberFraming.Model.XStuds
{
    public enum ELongetudInterpPrslnbyVerif
    {
        PerElements,
        PerDistances
    }    
}
