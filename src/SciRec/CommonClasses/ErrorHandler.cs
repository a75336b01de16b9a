using System;

namespace SciRec.CommonClasses
{
	/// <summary>
	/// Records an error that a page handled.
	/// </summary>
	public class ErrorHandler
	{
		private ErrorHandler()
		{
		}

		/// <summary>
		/// Writes the error to the standard error of the host, which keeps it in its log.
		/// </summary>
		public static void HandleError(Exception ex)
		{
			Console.Error.WriteLine(ex);
		}
	}
}
