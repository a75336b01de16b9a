using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace SciRec.DBUtils
{
	/// <summary>
	/// Reward partner data.
	/// </summary>
	public class RewardPartnerDBUtil
	{
		private RewardPartnerDBUtil()
		{
		}

		/// <summary>
		/// All reward partners.
		/// </summary>
		public static DataSet BrowseRewardPartner()
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				return SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_RewardPartner_Browse");
			}
		}
	}
}
