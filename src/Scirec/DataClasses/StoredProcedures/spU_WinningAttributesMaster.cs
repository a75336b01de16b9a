using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace Scirec.DataClasses.StoredProcedures
{
	/// <summary>
	/// Calls the stored procedure spU_WinningAttributesMaster: inserts or updates a winning attribute.
	/// </summary>
	public class spU_WinningAttributesMaster
	{
		/// <param name="useDefaultValues">Unused.</param>
		public spU_WinningAttributesMaster(bool useDefaultValues)
		{
		}

		/// <summary>
		/// All five parameters are always sent, on a connection opened from
		/// parameters.ConnectionString and disposed after the call, so SetUpConnection must come
		/// first.
		/// </summary>
		public void Execute(ref Parameters.spU_WinningAttributesMaster parameters)
		{
			using (SqlConnection conn = new SqlConnection(parameters.ConnectionString))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spU_WinningAttributesMaster",
					new SqlParameter("@sid", parameters.Param_sid), new SqlParameter("@positionNameSid", parameters.Param_positionNameSid),
					new SqlParameter("@description", parameters.Param_description), new SqlParameter("@subCatagorySid", parameters.Param_subCatagorySid),
					new SqlParameter("@isDisplayed", parameters.Param_isDisplayed));
			}
		}
	}
}
