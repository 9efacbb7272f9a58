using REX.Common;

namespace REX.ATimberFraming.Resources.Dialogs
{
	/// <summary>
	/// The extension's main window (returned by GetForm). The framework form shows the layout pages
	/// beside the view with Run, Cancel and Clear; this class adds nothing to it.
	/// </summary>
	internal class MainForm : REXExtensionForm
	{
		/// <summary>
		/// Only forwards Ext to the framework form; no setup of its own.
		/// </summary>
		public MainForm( REXExtension Ext ) : base( Ext )
		{
		}
	}
}
