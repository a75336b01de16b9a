using System;

namespace Brilabex.Admin.Framework
{
	/// <summary>
	/// A stored procedure failed; the message names where it was called and with which parameters.
	/// </summary>
	public class CustomException : Exception
	{
		public CustomException(object parametersObject, string className, string methodName)
			: base(string.Format("{0}.{1} failed ({2}).", className, methodName, parametersObject))
		{
		}
	}
}
