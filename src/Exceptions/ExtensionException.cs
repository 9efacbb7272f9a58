using System;
using Autodesk.Revit.DB;

namespace Exceptions
{
	/// <summary>
	/// Carries only the mode kind; the base Message stays the default text.
	/// </summary>
	internal class ExtensionException : System.Exception
	{
		public ModeEnums.ModeKind Error;

		public ExtensionException(ModeEnums.ModeKind in_error)
		{
			Error = in_error;
		}
    }
}
