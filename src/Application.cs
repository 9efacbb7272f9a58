/*
 * Extends the foundation application so that, after base creation runs, a new
 * FoundationApplication becomes its application reference.
 */
using REX.Common;
using REX.ContentGenerator;

namespace REX.ATimberFraming {
    public class Application : REXFoundationApplication {
        public Application() : base() {}
        protected override void OnCreateApplication() {
            base.OnCreateApplication();
            // Assigned after the base call, so it replaces whatever the base step may have set.
            ApplicationRef = new FoundationApplication();
        }
    }
}
