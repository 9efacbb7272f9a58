using REX.Common;

namespace REX.ATimberFraming.Resources.Dialogs
{
	/// <summary>
	/// The extension's main control (returned by GetControl), for hosts that embed a control
	/// instead of the main window; it adds nothing to the framework control.
	/// </summary>
	internal class MainControl : REXExtensionControl
	{
		/// <summary>
		/// All behaviour comes from REXExtensionControl; Ext is passed straight through.
		/// </summary>
		public MainControl( REXExtension Ext ) : base( Ext )
		{
		}
	}
}
