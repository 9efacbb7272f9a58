/*
 * Byte-backed enumeration; Internal and External get implicit values one and two after None.
 */
using Autodesk.Revit.DB;
using REX.Common;

namespace REX.ATimberFraming.Model
{
    public enum WallAssemblyType : byte
    {
        None = 0,
        Internal,
        External
    }
}
