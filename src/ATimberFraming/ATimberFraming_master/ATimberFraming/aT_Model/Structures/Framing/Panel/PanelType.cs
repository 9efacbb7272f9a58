using REX.ATimberFraming.XML;
using REX.Common.REX.Engine;
using REX.Geometry;
using REX.Common.Geometry.GEngine;
using Autodesk.Revit.DB;
using REX.ATimberFraming.Model.Utils;

namespace REX.ATimberFraming.Model
{
    public enum PanelType
    {
        None = 0,
        Internal = 1 ,
        External = 2,
        Both = Internal | External
        
    }
}
