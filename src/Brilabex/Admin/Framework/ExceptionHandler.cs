using System;

namespace Brilabex.Admin.Framework
{
	/// <summary>
	/// Logs an error that a page handles itself: it goes to the host's error output.
	/// </summary>
	public class ExceptionHandler
	{
		public ExceptionHandler()
		{
		}

		public void LogException(Exception ex)
		{
			Console.Error.WriteLine(DateTime.Now + " " + ex);
		}
	}
}
