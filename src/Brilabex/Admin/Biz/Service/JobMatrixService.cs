using System.Data.SqlClient;
using Brilabex.Admin.Biz.Entity;

namespace Brilabex.Admin.Biz.Service
{
	/// <summary>
	/// The job matrix: goals, responsibilities, winning attributes and characters and the word
	/// stems they are found by.
	/// </summary>
	public class JobMatrixService
	{
		private JobMatrixService()
		{
		}

		/// <summary>
		/// Replaces the stems an entry is indexed by with the space-separated root words. kind: 1
		/// goal, 2 responsibility, 3 winning attribute, 4 character.
		/// </summary>
		public static void JALROFENUpdateMapEnglishWords(int sid, int kind, string rootWords)
		{
			BaseBizClass.Execute("spU_MapEnglishWords", new SqlParameter("@sid", sid), new SqlParameter("@kind", kind),
				new SqlParameter("@rootWords", rootWords));
		}
	}
}
