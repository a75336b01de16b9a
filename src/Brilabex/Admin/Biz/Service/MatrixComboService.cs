using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace Brilabex.Admin.Biz.Service
{
	/// <summary>
	/// Reports on matrix combinations (data sets) that lack entries.
	/// </summary>
	public class MatrixComboService
	{
		private MatrixComboService()
		{
		}

		/// <summary>
		/// The data sets with no active entry of each kind ticked (goals, responsibilities,
		/// winning attributes); column grwkind names the kind.
		/// </summary>
		public static DataView GetMatrixCombo_NoValidData_dv(bool[] kinds)
		{
			return GetMatrixCombo(true, kinds);
		}

		/// <summary>
		/// The data sets with no entry at all of each kind ticked; column grwkind names the kind.
		/// </summary>
		public static DataView GetMatrixCombo_NoSpecialData_dv(bool[] kinds)
		{
			return GetMatrixCombo(false, kinds);
		}

		private static DataView GetMatrixCombo(bool activeOnly, bool[] kinds)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				return SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_MatrixCombo",
					new SqlParameter("@activeOnly", activeOnly), new SqlParameter("@goals", kinds[0]),
					new SqlParameter("@responsibilities", kinds[1]), new SqlParameter("@winningAttributes", kinds[2])).Tables[0].DefaultView;
			}
		}
	}
}
