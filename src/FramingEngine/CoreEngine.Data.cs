using Section = REX.ATimberFraming.Model.Section;

namespace FramingEngine;

/// <summary>
///     The engine state persisted by Data, and the section list of the preferences page.
/// </summary>
internal sealed partial class CoreEngine
{
    /// <summary>
    ///     Whether the framing data was initialized (persisted with the extension data).
    /// </summary>
    public bool IsInitializeData() => initializeData;
    /// <summary>
    ///     Whether the framing data was initialized (persisted with the extension data).
    /// </summary>
    public void SetInitializeData(bool a) => initializeData = a;
    private bool initializeData;

    /// <summary>
    ///     The available sections, seen as stud depths.
    /// </summary>
    public SectionDepths SectionList => sectionList ??= new SectionDepths(this);
    /// <summary>
    /// Created on first access and then reused; it reads the engine's current sections on every
    /// call, so reloading sections needs no reset.
    /// </summary>
    private SectionDepths sectionList;

    /// <summary>
    ///     Maps a wall core-layer thickness to the stud depth to use.
    /// </summary>
    internal sealed class SectionDepths
    {
        private readonly CoreEngine engine;

        internal SectionDepths(CoreEngine engine) => this.engine = engine;

        /// <summary>
        ///     The deepest available section that fits in the layer, or the layer thickness itself when none fits.
        /// </summary>
        /// <param name="layerThickness">The core-layer thickness, in Revit units (feet).</param>
        /// <returns>The stud depth, in base units (metres).</returns>
        public double ReturnThicknessFromList(double layerThickness)
        {
            double thickness = engine.GetUnits().ToBaseUnits(layerThickness);
            double depth = 0.0;
            foreach (Section section in engine.GetSections())
            {
                // The 1e-6 slack lets a section exactly as deep as the layer fit despite unit
                // round-off. Example: with sections 0.09 and 0.14, a layer of 0.12 gives 0.09 and
                // a layer of 0.05 gives 0.05.
                if (section.rHeight <= thickness + 1e-6 && section.rHeight > depth)
                    depth = section.rHeight;
            }
            // Zero means no section fitted, or none is loaded.
            return depth > 0.0 ? depth : thickness;
        }
    }
}
