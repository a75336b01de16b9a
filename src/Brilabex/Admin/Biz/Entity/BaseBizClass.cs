using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// Base of the job-spec entries and categories: an id and a name.
	/// </summary>
	[Serializable]
	public class BaseBizClass
	{
		private int id = 0;
		private string name = "";

		public BaseBizClass()
		{
		}

		public int ID
		{
			get { return id; }
			set { id = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Reads master entry id of a kind (1 goal, 2 responsibility, 3 winning attribute) into ID
		/// and Name; returns its category.
		/// </summary>
		protected int Load(int kindCode, int id, ref bool isDisplayed)
		{
			this.id = id;
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_JALROFENMasterBySid",
					new SqlParameter("@kindCode", kindCode), new SqlParameter("@sid", id));
				if (!reader.Read())
					return 0;
				name = reader["name"].ToString();
				isDisplayed = Convert.ToBoolean(reader["isDisplayed"]);
				return Convert.ToInt32(reader["categorySid"]);
			}
		}
	}
}
