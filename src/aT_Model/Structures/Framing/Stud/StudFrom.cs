using REX.ATimberFraming.XML;
using REX.Geometry;
using REX.Common.Geometry.GEngine;
using REX.Common.REX.Engine;
using REX.Geometry.Operations;

namespace REX.ATimberFraming.Model
{
    /// <summary>
    /// Defines stud from the wall or from a panel
    /// </summary>
    public enum StudFrom
    {
        None = 0,
        FromWallAssembly,
        FromWall,
        FromOpening
    }
}
