using REX.ATimberFraming.XML;
using Autodesk.Revit.DB;
using REX.Common.REX.Engine;
using REX.Geometry;
using REX.ATimberFraming.Model.Utils;
using REX.Common.Geometry.GEngine;
using Autodesk.Revit.DB.Structure;

namespace REX.ATimberFraming.Model
{
    public enum OpeningType
    {
        Window = 0,
        Door = 1
    }
}
