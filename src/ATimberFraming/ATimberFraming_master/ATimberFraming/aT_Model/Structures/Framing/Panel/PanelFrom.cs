using REX.ATimberFraming.XML;
using REX.Common.REX.Engine;
using REX.Geometry;
using REX.Common.Geometry.GEngine;
using Autodesk.Revit.DB;
using REX.ATimberFraming.Model.Utils;

namespace REX.ATimberFraming.Model
{
    /// <summary>
    /// This enumeration defines wall sheeting origin
    /// </summary>
    public enum PanelFrom
    {
        None = 0,
        FromWall,
        FromTopOpening,
        FromBottomOpening
    }
}
