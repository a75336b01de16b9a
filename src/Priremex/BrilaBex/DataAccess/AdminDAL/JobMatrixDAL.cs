using System.Collections;
using Brilabex.Admin.Biz.Entity;

namespace Priremex.BrilaBex.DataAccess.AdminDAL
{
	/// <summary>
	/// The result of a copy between matrix combinations.
	/// </summary>
	public class JobMatrixDAL
	{
		private JobMatrixDAL()
		{
		}

		/// <summary>
		/// The entries of matrixString ("sid:XY,...", Y = G, R or W) now linked to the special data
		/// sets of the target combinations chosen in chosenKey (see
		/// Priremex.SciRec.DataAccess.AdminDAL.JobMatrixDAL.CheckMatrixCombinations).
		/// </summary>
		public static ArrayList GetMatrixJALROFENListCopyed(int managementFunctionSid, int levelSid, int businessFunctionSid, int industrySid,
			int filterIndex, string matrixString, string chosenKey)
		{
			ArrayList list = new ArrayList();
			for (int i = 0; i < chosenKey.Length; i++)
			{
				if (chosenKey[i] != '1')
					continue;
				foreach (TempJALROFEN entry in Priremex.SciRec.DataAccess.AdminDAL.JobMatrixDAL.GetMatrixJALROFENList(managementFunctionSid,
					i < 3 ? 2 : 1, i % 3 + 1, industrySid, filterIndex))
				{
					foreach (string pair in matrixString.Split(','))
					{
						if (entry.MatrixType == "Special" && pair.StartsWith(entry.Sid + ":") && pair.EndsWith(entry.Kind.Substring(0, 1)))
							list.Add(entry);
					}
				}
			}
			return list;
		}
	}
}
