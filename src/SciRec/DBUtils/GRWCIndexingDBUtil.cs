using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace SciRec.DBUtils
{
	/// <summary>
	/// Indexing of goals, responsibilities, winning attributes and characters by their words.
	/// </summary>
	public class GRWCIndexingDBUtil
	{
		public GRWCIndexingDBUtil()
		{
		}

		/// <summary>
		/// The distinct words of the text in lower case (by the culture's rules), space-separated.
		/// </summary>
		public string GetRootWords(string text, string culture)
		{
			CultureInfo info = new CultureInfo(culture);
			List<string> words = new List<string>();
			foreach (Match m in Regex.Matches(text, @"\w+"))
			{
				string word = m.Value.ToLower(info);
				if (!words.Contains(word))
					words.Add(word);
			}
			return string.Join(" ", words.ToArray());
		}
	}
}
