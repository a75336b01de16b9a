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
		/// A script block defining openWindow(url, width, height, left, top), which opens the url
		/// in the named pop-up window.
		/// </summary>
		public static string createOpenWindowJavascript(string windowName)
		{
			return "<script type=\"text/javascript\">function openWindow(url, width, height, left, top) { window.open(url, '"
				+ windowName + "', 'width=' + width + ',height=' + height + ',left=' + left + ',top=' + top + ',scrollbars=1,resizable=1'); }</script>";
		}

		/// <summary>
		/// The link element for the style sheet at the url.
		/// </summary>
		public static string ReturnStyleSheetPath(string url)
		{
			return "<link rel=\"stylesheet\" type=\"text/css\" href=\"" + url + "\" />";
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
