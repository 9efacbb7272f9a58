namespace HostApi
{
    internal sealed partial class StudFramingExtension
    {
        /// <summary>
        /// The "Opening" page, whose tabs the opening control adapts to the current opening (no sill tab for doors).
        /// </summary>
        public global::OpeningPage.HardwarePanel SubComponentTabs
        {
            // Returns the same object as OpeningLayoutPanel; no separate instance is made.
            get { return OpeningLayoutPanel; }
        }
    }
}
