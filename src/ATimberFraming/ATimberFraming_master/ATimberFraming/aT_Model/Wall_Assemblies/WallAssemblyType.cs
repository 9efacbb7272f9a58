using Autodesk.Revit.DB;
using REX.Common;
using REX.ATimberFraming.XML;
using REX.Common.REX.Engine;

namespace REX.ATimberFraming.Model
{
    public enum WallAssemblyType : byte
    {
        None = 0,
        Internal,
        External
    }
}
