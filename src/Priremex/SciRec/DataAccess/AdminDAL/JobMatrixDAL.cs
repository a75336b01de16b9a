using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;
using SciRec.DBUtils;

namespace Priremex.SciRec.DataAccess.AdminDAL
{
	/// <summary>
	/// Matrix combinations, their staged and linked entries, copies between combinations and the
	/// free-form entries.
	/// </summary>
	public class JobMatrixDAL
	{
		private JobMatrixDAL()
		{
		}

		#region Combinations

		/// <summary>
		/// The names of a combination and its common data set (management function and level
		/// only) and special data set (all four); 0 when there is none.
		/// </summary>
		public static void GetTempMatrixDetails(int managementFunctionSid, int levelSid, int businessFunctionSid, int industrySid,
			out string managementFunction, out string level, out string businessFunction, out string industry,
			out int commonMatrixId, out int specialMatrixId)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_TempMatrixDetails",
					new SqlParameter("@managementFunctionSid", managementFunctionSid), new SqlParameter("@levelSid", levelSid),
					new SqlParameter("@businessFunctionSid", businessFunctionSid), new SqlParameter("@industrySid", industrySid));
				reader.Read();
				managementFunction = reader["managementFunction"].ToString();
				level = reader["levelOfPosition"].ToString();
				businessFunction = reader["businessFunction"].ToString();
				industry = reader["industry"].ToString();
				commonMatrixId = Convert.ToInt32(reader["commonMatrixId"]);
				specialMatrixId = Convert.ToInt32(reader["specialMatrixId"]);
			}
		}

		/// <summary>
		/// The combination of a data set.
		/// </summary>
		public static void GetMatrixDetails(int matrixSid, int adminSid, out int managementFunctionSid, out int levelSid,
			out int businessFunctionSid, out int industrySid)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_MatrixDetails", new SqlParameter("@matrixSid", matrixSid));
				reader.Read();
				managementFunctionSid = Convert.ToInt32(reader["managementFunctionSid"]);
				levelSid = Convert.ToInt32(reader["levelOfPositionSid"]);
				businessFunctionSid = Convert.ToInt32(reader["businessFunctionSid"]);
				industrySid = Convert.ToInt32(reader["industrySid"]);
			}
		}

		/// <summary>
		/// For the management function and industry, one character per target combination in
		/// the order Managerial (level 2) / Support (level 1), each with business function 1, 2
		/// and 3: '1' where the combination has a data set.
		/// </summary>
		public static string CheckMatrixCombinations(int managementFunctionSid, int industrySid)
		{
			char[] combinations = "000000".ToCharArray();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_MatrixCombinations",
					new SqlParameter("@managementFunctionSid", managementFunctionSid), new SqlParameter("@industrySid", industrySid));
				while (reader.Read())
				{
					int level = Convert.ToInt32(reader["levelOfPositionSid"]);
					int business = Convert.ToInt32(reader["businessFunctionSid"]);
					if ((level == 1 || level == 2) && business >= 1 && business <= 3)
						combinations[(2 - level) * 3 + business - 1] = '1';
				}
			}
			return new string(combinations);
		}

		/// <summary>
		/// Links the entries of matrixSelected ("sid:XY,...", Y = G, R or W) to the data set of
		/// every target combination chosen in chosenKey (see CheckMatrixCombinations).
		/// </summary>
		public static void CopyMatrix(int managementFunctionSid, int industrySid, string matrixFromSids, int businessFunctionSid, int levelSid,
			string chosenKey, string matrixSelected, int userSid, int updatedBy, bool isActive, string description)
		{
			for (int i = 0; i < chosenKey.Length; i++)
			{
				if (chosenKey[i] != '1')
					continue;
				Brilabex.Admin.Biz.Entity.Common.JobMatrix target = new Brilabex.Admin.Biz.Entity.Common.JobMatrix();
				target.ManagementFunctionSid = managementFunctionSid;
				target.LevelSid = i < 3 ? 2 : 1;
				target.BusinessFunctionSid = i % 3 + 1;
				target.IndustrySid = industrySid;
				GeneralDBUtil.NonApplicableMatrixCombinations_Select(target);
				if (target.Sid <= 0)
					continue;
				foreach (string pair in matrixSelected.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				{
					string[] parts = pair.Split(':');
					string kind = new string[] { "Goals", "Responsibilities", "Winning Attributes" }["GRW".IndexOf(parts[1][1])];
					JobMatrixService.InsertJobMatrixDataSetJALROFEN(description, target.Sid, Convert.ToInt32(parts[0]), kind, userSid, updatedBy, isActive);
				}
			}
		}

		#endregion

		#region Staged entries

		/// <summary>
		/// The entries the user staged for the combination's data set (special when business
		/// function and industry are given, else common), which matrixId receives.
		/// </summary>
		public static ArrayList GetTempMatrixJALROFENList(int managementFunctionSid, int levelSid, int businessFunctionSid, int industrySid,
			int userId, out int matrixId)
		{
			string managementFunction, level, businessFunction, industry;
			int commonMatrixId, specialMatrixId;
			GetTempMatrixDetails(managementFunctionSid, levelSid, businessFunctionSid, industrySid, out managementFunction, out level,
				out businessFunction, out industry, out commonMatrixId, out specialMatrixId);
			matrixId = businessFunctionSid > 0 && industrySid > 0 ? specialMatrixId : commonMatrixId;
			return GetTempJALROFEN(matrixId, userId, null);
		}

		/// <summary>
		/// Staged entries: those with the sids given (comma-separated), else those of the data set
		/// and user.
		/// </summary>
		internal static ArrayList GetTempJALROFEN(int matrixDataSetSid, int userId, string sids)
		{
			ArrayList list = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_TempJALROFEN",
					new SqlParameter("@matrixDataSetSid", matrixDataSetSid), new SqlParameter("@userId", userId),
					new SqlParameter("@sids", sids == null ? (object)DBNull.Value : sids));
				while (reader.Read())
				{
					TempJALROFEN entry = new TempJALROFEN();
					entry.Sid = Convert.ToInt32(reader["sid"]);
					entry.MatrixDataSetSid = Convert.ToInt32(reader["matrixDataSetSid"]);
					entry.Kind = reader["kind"].ToString();
					entry.MatrixType = reader["matrixType"].ToString();
					entry.Description = reader["description"].ToString();
					entry.IsDisplayed = Convert.ToBoolean(reader["isDisplayed"]);
					entry.SubCategorySid = Convert.ToInt32(reader["subCategorySid"]);
					entry.CreatedBy = Convert.ToInt32(reader["createdBy"]);
					entry.CreatedDate = Convert.ToDateTime(reader["createdDate"]);
					list.Add(entry);
				}
			}
			return list;
		}

		public static void TempJALROFEN_Insert(TempJALROFEN entry, string lingo)
		{
			Execute("spI_TempJALROFEN", new SqlParameter("@matrixDataSetSid", entry.MatrixDataSetSid), new SqlParameter("@kind", entry.Kind),
				new SqlParameter("@matrixType", entry.MatrixType), new SqlParameter("@description", entry.Description),
				new SqlParameter("@isDisplayed", entry.IsDisplayed), new SqlParameter("@subCategorySid", entry.SubCategorySid),
				new SqlParameter("@createdBy", entry.CreatedBy));
		}

		public static void TempJALROFEN_Delete(int sid)
		{
			Execute("spD_TempJALROFEN", new SqlParameter("@sid", sid));
		}

		/// <summary>
		/// Takes every staged entry of the data set off the stage.
		/// </summary>
		public static void TempJALROFEN_DeleteAll(int matrixSid)
		{
			Execute("spD_TempJALROFEN", new SqlParameter("@matrixDataSetSid", matrixSid));
		}

		#endregion

		#region Linked entries

		/// <summary>
		/// The entries linked to the combination's common and special data sets; filter 1 goals,
		/// 2 responsibilities, 3 winning attributes, else all.
		/// </summary>
		public static ArrayList GetMatrixJALROFENList(int managementFunctionSid, int levelSid, int businessFunctionSid, int industrySid, int filterIndex)
		{
			return GetMatrixJALROFEN(managementFunctionSid, levelSid, businessFunctionSid, industrySid, filterIndex, 0);
		}

		/// <summary>
		/// One linked entry, with its master's text, flags and sub-category.
		/// </summary>
		public static TempJALROFEN JALROFENMaster_Select_withSpecial(int matrixJALROFENSid, string matrixType, int managementFunctionSid,
			int levelSid, int businessFunctionSid, int industrySid)
		{
			ArrayList list = GetMatrixJALROFEN(0, 0, 0, 0, 0, matrixJALROFENSid);
			return list.Count == 0 ? null : (TempJALROFEN)list[0];
		}

		/// <summary>
		/// Saves a linked entry: its master's text, displayed flag and sub-category, re-indexed
		/// under its root words, and the link's show-in-special flag.
		/// </summary>
		public static void JALROFENMaster_Update_withSpecial(TempJALROFEN entry, int businessFunctionSid, int industrySid, string culture)
		{
			int kindCode = Array.IndexOf(new string[] { "Goals", "Responsibilities", "Winning Attributes" }, entry.Kind) + 1;
			JobMatrixService.SaveMaster(kindCode, entry.Sid, entry.Description, entry.IsDisplayed, entry.SubCategorySid, 0, entry.UpdatedBy);
			JobMatrixService.JALROFENUpdateMapEnglishWords(entry.Sid, kindCode, new GRWCIndexingDBUtil().GetRootWords(entry.Description, culture));
			Execute("spU_MatrixJALROFEN", new SqlParameter("@matrixJALROFENSid", entry.MatrixJALROFENSid),
				new SqlParameter("@showInSpecial", entry.ShowInSpecial), new SqlParameter("@updatedBy", entry.UpdatedBy));
		}

		private static ArrayList GetMatrixJALROFEN(int managementFunctionSid, int levelSid, int businessFunctionSid, int industrySid,
			int filterIndex, int matrixJALROFENSid)
		{
			ArrayList list = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_MatrixJALROFEN",
					new SqlParameter("@managementFunctionSid", managementFunctionSid), new SqlParameter("@levelSid", levelSid),
					new SqlParameter("@businessFunctionSid", businessFunctionSid), new SqlParameter("@industrySid", industrySid),
					new SqlParameter("@filterIndex", filterIndex), new SqlParameter("@matrixJALROFENSid", matrixJALROFENSid));
				while (reader.Read())
				{
					TempJALROFEN entry = new TempJALROFEN();
					entry.MatrixJALROFENSid = Convert.ToInt32(reader["matrixJALROFENSid"]);
					entry.MatrixDataSetSid = Convert.ToInt32(reader["matrixDataSetSid"]);
					entry.Sid = Convert.ToInt32(reader["sid"]);
					entry.Kind = reader["kind"].ToString();
					entry.MatrixType = reader["matrixType"].ToString();
					entry.Description = reader["description"].ToString();
					entry.IsActive = Convert.ToBoolean(reader["isActive"]);
					entry.IsDisplayed = Convert.ToBoolean(reader["isDisplayed"]);
					entry.ShowInSpecial = Convert.ToBoolean(reader["showInSpecial"]);
					entry.SubCategorySid = Convert.ToInt32(reader["subCategorySid"]);
					entry.CreatedByName = reader["createdByName"].ToString();
					entry.CreatedDate = Convert.ToDateTime(reader["createdDate"]);
					entry.UpdatedByName = reader["updatedByName"].ToString();
					if (reader["updatedDate"] != DBNull.Value)
						entry.UpdatedDate = Convert.ToDateTime(reader["updatedDate"]);
					list.Add(entry);
				}
			}
			return list;
		}

		#endregion

		#region Free-form entries

		/// <summary>
		/// The kinds of free-form entries waiting (rows type, name, entries); count receives their
		/// total.
		/// </summary>
		public static ArrayList GetFFGRWList(ref int count)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				DataTable table = SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_FFGRWList").Tables[0];
				count = 0;
				foreach (DataRow row in table.Rows)
					count += Convert.ToInt32(row["entries"]);
				return new ArrayList(table.DefaultView);
			}
		}

		/// <summary>
		/// The sids (comma-separated) of the free-form entries of a type (Goal, Resp, Watr, Char).
		/// </summary>
		public static string GetFFListByID(string id)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				return Convert.ToString(SqlHelper.ExecuteScalar(conn, CommandType.StoredProcedure, "spS_FFListByID", new SqlParameter("@type", id)));
			}
		}

		#endregion

		private static void Execute(string procedure, params SqlParameter[] parameters)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, procedure, parameters);
			}
		}
	}
}
