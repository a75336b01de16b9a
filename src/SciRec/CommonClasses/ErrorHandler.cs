using System;

namespace SciRec.CommonClasses
{
	/// <summary>
	/// Records errors the pages catch and carry on after.
	/// </summary>
	public class ErrorHandler
	{
		private ErrorHandler()
		{
		}

		/// <summary>
		/// Writes the error to the standard error stream (the host's log).
		/// </summary>
		public static void HandleError(Exception ex)
		{
			Console.Error.WriteLine(ex.ToString());
		}
	}
}
