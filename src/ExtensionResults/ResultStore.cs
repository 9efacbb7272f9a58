using REX.Common;

namespace ExtensionResults
{
	/// <summary>
	/// The extension's results (returned by GetResults); the framing is placed in the document, so it holds nothing.
	/// </summary>
	internal class ResultStore : REXResults
	{
		/// <summary>
		/// The framing lives in the document, so nothing is added to the base.
		/// </summary>
		public ResultStore( HostApi.StudFramingExtension Ext ) : base( Ext )
		{
		}
	}
}
