/*
 * Edge kind values; None is zero, so an unassigned field reads as None.
 */
namespace REX.ATimberFraming.Model
{
    public enum EdgeType
    {
        None = 0,
        Boundary = 1,
        Internal = 2
    }
}
