using System.Collections;
using System.Globalization;
using System.Text.RegularExpressions;

namespace SciRec.DBUtils
{
	/// <summary>
	/// The root words under which goals, responsibilities, winning attributes and characters
	/// are indexed.
	/// </summary>
	public class GRWCIndexingDBUtil
	{
		/// <summary>
		/// Words that index nothing.
		/// </summary>
		private static readonly string[] noiseWords = { "and", "the", "for", "with", "from", "that", "this", "are", "was", "all", "any", "our", "you", "your" };

		public GRWCIndexingDBUtil()
		{
		}

		/// <summary>
		/// The distinct root words of a text, comma-separated: lower-case words of three letters
		/// or more, noise words left out, endings "ing", "ed", "es" and "s" cut off.
		/// </summary>
		public string GetRootWords(string text, string culture)
		{
			ArrayList roots = new ArrayList();
			foreach (Match word in Regex.Matches(text.ToLower(new CultureInfo(culture)), @"\w{3,}"))
			{
				string root = word.Value;
				if (System.Array.IndexOf(noiseWords, root) >= 0)
					continue;
				foreach (string ending in new string[] { "ing", "ed", "es", "s" })
				{
					if (root.EndsWith(ending) && root.Length - ending.Length >= 3)
					{
						root = root.Substring(0, root.Length - ending.Length);
						break;
					}
				}
				if (!roots.Contains(root))
					roots.Add(root);
			}
			return string.Join(",", (string[])roots.ToArray(typeof(string)));
		}
	}
}
