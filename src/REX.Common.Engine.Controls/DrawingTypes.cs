/*
 * Enumerations naming drawable element kinds and marker point shapes, plus an interface that turns
 * a displayed numeric value into formatted text.
 */
using Autodesk.Revit.DB;

namespace REX.Common.Engine.Controls
{
    public enum DrawElementType { line = 0, polygon = 1, elipse = 2, sText = 3, Text = 4, Rect = 5, arc = 6, desc = 7, point = 8 }
    public enum DrawExtraPointShape
    {
        triangle = 0,
        circle = 1,
        rectangle = 2,
        regular_cross = 3,
        turned_cross = 4
    }

    public interface UnitParser
    {
        string GetFormatedText(double in_DispValue);
    }
}
