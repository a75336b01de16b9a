using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;

namespace Brilabex.Admin.Biz.Service
{
	/// <summary>
	/// The job matrix: goals, responsibilities, winning attributes and characters and the word
	/// stems they are found by; its look-up lists, data sets and the entries linked to them.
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

		/// <summary>
		/// The management functions (MatrixEntity items).
		/// </summary>
		public static ArrayList GetManagementFunctionList()
		{
			return GetMatrixList("ManagementFunction");
		}

		/// <summary>
		/// The levels of position (MatrixEntity items).
		/// </summary>
		public static ArrayList GetLevelMatrix()
		{
			return GetMatrixList("LevelOfPosition");
		}

		/// <summary>
		/// The data set of the management function and level named (any business function, the
		/// industry given), unless another user holds its lock; 0 when there is none.
		/// </summary>
		public static int GetMatrixDataSetSid(string managementFunction, string levelOfPosition, int adminSid, int industrySid)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				object sid = SqlHelper.ExecuteScalar(conn, CommandType.StoredProcedure, "spS_MatrixDataSetSid",
					new SqlParameter("@managementFunction", managementFunction), new SqlParameter("@levelOfPosition", levelOfPosition),
					new SqlParameter("@adminSid", adminSid), new SqlParameter("@industrySid", industrySid));
				return sid == null || sid == DBNull.Value ? 0 : Convert.ToInt32(sid);
			}
		}

		/// <summary>
		/// Links a master entry of the kind ("Goals", "Responsibilities", "Winning Attributes") to
		/// a data set; an existing link is kept.
		/// </summary>
		public static bool InsertJobMatrixDataSetJALROFEN(string description, int matrixDataSetSid, int jalrofenSid, string kind, int enteredBy, int updatedBy, bool isActive)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spI_LinkMatrixDataSetJALROFEN",
					new SqlParameter("@description", description), new SqlParameter("@matrixDataSetSid", matrixDataSetSid),
					new SqlParameter("@JALROFENSid", jalrofenSid), new SqlParameter("@JALROFENKind", kind),
					new SqlParameter("@enteredBy", enteredBy), new SqlParameter("@updatedBy", updatedBy), new SqlParameter("@isActive", isActive));
				return true;
			}
		}

		private static ArrayList GetMatrixList(string lookup)
		{
			ArrayList list = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_MatrixLookup", new SqlParameter("@lookup", lookup));
				while (reader.Read())
				{
					MatrixEntity entity = new MatrixEntity();
					entity.Sid = Convert.ToInt32(reader["sid"]);
					entity.Description = reader["description"].ToString();
					list.Add(entity);
				}
			}
			return list;
		}
	}
}
