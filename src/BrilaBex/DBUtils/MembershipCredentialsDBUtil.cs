using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>
	/// The membership credentials candidates hold with reward programmes.
	/// </summary>
	public class MembershipCredentialsDBUtil
	{
		private MembershipCredentialsDBUtil()
		{
		}

		/// <summary>
		/// The candidate's Octopus credentials, or null.
		/// </summary>
		public static OctopusMembershipCredentials GetOctopusMembershipCredentialsInfo(int candidateSid)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_OctopusMembershipCredentials",
					new SqlParameter("@candidateSid", candidateSid));
				// Only the first row is read; no row gives null, so callers check before using the
				// credentials.
				if (!reader.Read())
					return null;
				OctopusMembershipCredentials credentials = new OctopusMembershipCredentials();
				// NULL columns become empty strings, so a missing number reads as "" rather than
				// null.
				credentials.CardNumber = reader["cardNumber"].ToString();
				credentials.MembershipNumber = reader["membershipNumber"].ToString();
				credentials.IdentityNumber = reader["identityNumber"].ToString();
				credentials.PassportNumber = reader["passportNumber"].ToString();
				return credentials;
			}
		}
	}
}
