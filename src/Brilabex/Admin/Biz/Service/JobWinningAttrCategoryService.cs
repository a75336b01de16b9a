using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;

namespace Brilabex.Admin.Biz.Service
{
	/// <summary>
	/// The winning-attribute categories.
	/// </summary>
	public class JobWinningAttrCategoryService
	{
		private JobWinningAttrCategoryService()
		{
		}

		/// <summary>
		/// The category with this id, or all of them (-1).
		/// </summary>
		public static JobWinningAttrCategories GetJobWinningAttrCategories(int id)
		{
			JobWinningAttrCategories categories = new JobWinningAttrCategories();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_JobWinningAttrCategories", new SqlParameter("@sid", id));
				while (reader.Read())
				{
					JobWinningAttrCategory category = new JobWinningAttrCategory(Convert.ToInt32(reader["sid"]));
					category.Name = reader["name"].ToString();
					categories.Add(category);
				}
			}
			return categories;
		}
	}
}
