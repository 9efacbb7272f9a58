
namespace REX.ATimberFraming.Model
{
    /// <summary>
    /// Defines stud from the wall or from a panel
    /// </summary>
    public enum StudFrom
    {
        /// <summary>
        /// Studs built by Wall._addStandardStud are always marked FromWall.
        /// </summary>
        None = 0,
        FromWallAssembly,
        FromWall,
        FromOpening
    }
}
