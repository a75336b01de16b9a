using System;

namespace BrilaBex.CommonClasses
{
	/// <summary>
	/// Reports an error that a page handles and goes on after (see SciRec.CommonClasses.ErrorHandler).
	/// </summary>
	public class ErrorHandler
	{
		private ErrorHandler()
		{
		}

		public static void HandleError(Exception ex)
		{
			SciRec.CommonClasses.ErrorHandler.HandleError(ex);
		}
	}
}
