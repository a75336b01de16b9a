using System.Globalization;
using System.Text.RegularExpressions;
using System.Web;

namespace SciRec.CommonClasses
{
	/// <summary>
	/// Helpers shared by the pages.
	/// </summary>
	public class GeneralUtil
	{
		private GeneralUtil()
		{
		}

		/// <summary>
		/// Internet Explorer before version 6 is not supported; every other browser is.
		/// </summary>
		public static bool isBrowserSupported(HttpRequest request)
		{
			return request.UserAgent == null || !Regex.IsMatch(request.UserAgent, @"MSIE [1-5]\.");
		}

		/// <summary>
		/// True when the text is a number.
		/// </summary>
		public static bool IsNumeric(string text)
		{
			double number;
			return double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out number);
		}
	}
}
