using System;

namespace SciRec.CommonClasses
{
	/// <summary>
	/// Logs errors that a page handles itself (to standard error, the host's log).
	/// </summary>
	public class ErrorHandler
	{
		private ErrorHandler()
		{
		}

		public static void HandleError(Exception ex)
		{
			Console.Error.WriteLine(DateTime.Now.ToString("s") + " " + ex);
		}
	}
}
