using Autodesk.Revit.DB;

namespace REX.ATimberFraming.Model
{
    /// <summary>
    /// This enumeration defines wall sheeting origin
    /// </summary>
    public enum PanelFrom
    {
        /// <summary>
        /// Panel's constructor sets None, so this is the origin until it is assigned.
        /// </summary>
        None = 0,
        FromWall,
        FromTopOpening,
        FromBottomOpening
    }
}
