/*
 * Opening kinds; Window is zero, so an unassigned value reads as Window.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace REX.ATimberFraming.Model
{
    public enum OpeningType
    {
        Window = 0,
        Door = 1
    }
}
