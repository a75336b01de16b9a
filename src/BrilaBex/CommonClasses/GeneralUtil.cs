namespace BrilaBex.CommonClasses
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
		/// Whether the text reads as a number.
		/// </summary>
		public static bool IsNumeric(string text)
		{
			return SciRec.CommonClasses.GeneralUtil.IsNumeric(text);
		}
	}
}
