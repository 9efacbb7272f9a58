/*
 * Panel side values; Both equals 3, the bitwise OR of Internal (1) and External (2).
 */
using Autodesk.Revit.DB;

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
