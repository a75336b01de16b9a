using System;
using Brilabex.Admin.Framework;

namespace SciRec.CommonClasses
{
	/// <summary>
	/// Logs an error that a page handles itself.
	/// </summary>
	public class ErrorHandler
	{
		private ErrorHandler()
		{
		}

		public static void HandleError(Exception ex)
		{
			new ExceptionHandler().LogException(ex);
		}
	}
}
