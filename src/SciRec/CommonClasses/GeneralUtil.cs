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
		/// Whether the text is a number.
		/// </summary>
		public static bool IsNumeric(string text)
		{
			double value;
			return double.TryParse(text, out value);
		}

		/// <summary>
		/// A script block defining the function name(url), which opens the url in a new window
		/// with a menu bar (so that it can be printed).
		/// </summary>
		public static string createOpenWindowJavascriptWithMenuBar(string name)
		{
			return "<script type=\"text/javascript\">function " + name + "(url) { window.open(url, '" + name
				+ "', 'menubar=yes,scrollbars=yes,resizable=yes'); }</script>";
		}
	}
}
