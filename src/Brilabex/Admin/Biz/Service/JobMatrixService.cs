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


		#region Look-up lists

		public static ArrayList GetBusinessFunctionMatrix()
		{
			return GetMatrixList("BusinessFunction");
		}

		public static ArrayList GetIndustryCodeMaster()
		{
			return GetMatrixList("Industry");
		}

		#endregion

		#region Data sets

		/// <summary>
		/// The data set sid, or (sid 0) the common and special data sets of a combination; all
		/// data sets when the management function is 0.
		/// </summary>
		public static ArrayList GetJobMatrixDataSet(int sid, int managementFunctionSid, int businessFunctionSid, int levelOfPositionSid, int industrySid)
		{
			return GetDataSets("spS_MatrixDataSet", new SqlParameter("@sid", sid),
				new SqlParameter("@managementFunctionSid", managementFunctionSid), new SqlParameter("@businessFunctionSid", businessFunctionSid),
				new SqlParameter("@levelOfPositionSid", levelOfPositionSid), new SqlParameter("@industrySid", industrySid));
		}

		/// <summary>
		/// Data sets have no owners here: the same as GetJobMatrixDataSet.
		/// </summary>
		public static ArrayList GetJobMatrixDataSetOwner(int sid, int managementFunctionSid, int businessFunctionSid, int levelOfPositionSid, int industrySid)
		{
			return GetJobMatrixDataSet(sid, managementFunctionSid, businessFunctionSid, levelOfPositionSid, industrySid);
		}

		/// <summary>
		/// Data sets have no members here: the same as GetJobMatrixDataSet.
		/// </summary>
		public static ArrayList GetJobMatrixDataSetMember(int sid, int managementFunctionSid, int businessFunctionSid, int levelOfPositionSid, int industrySid)
		{
			return GetJobMatrixDataSet(sid, managementFunctionSid, businessFunctionSid, levelOfPositionSid, industrySid);
		}

		/// <summary>
		/// The data sets the master entry grwId of a kind ("Goals", ...) is linked to.
		/// </summary>
		public static ArrayList GetMatrixListByGRWID(int grwId, string kind)
		{
			return GetDataSets("spS_MatrixListByGRWID", new SqlParameter("@grwId", grwId), new SqlParameter("@kind", kind));
		}

		public static ArrayList GetJobMatrixDataSetFromJALROFENSid(int JALROFENSid, string JALROFENKind)
		{
			return GetMatrixListByGRWID(JALROFENSid, JALROFENKind);
		}

		private static ArrayList GetDataSets(string procedure, params SqlParameter[] parameters)
		{
			ArrayList list = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, procedure, parameters);
				while (reader.Read())
				{
					MatrixDataSetEntity entity = new MatrixDataSetEntity();
					entity.Sid = Convert.ToInt32(reader["sid"]);
					entity.Description = reader["description"].ToString();
					entity.Classification = reader["classification"].ToString();
					entity.ManagementFunction = reader["managementFunction"].ToString();
					entity.LevelOfPosition = reader["levelOfPosition"].ToString();
					entity.BusinessFunction = reader["businessFunction"].ToString();
					entity.Industry = reader["industry"].ToString();
					entity.IsActive = Convert.ToBoolean(reader["isActive"]);
					entity.CreatedDate = Convert.ToDateTime(reader["createdDate"]);
					list.Add(entity);
				}
			}
			return list;
		}

		/// <summary>
		/// Inserts a data set; newSid receives its sid.
		/// </summary>
		public static bool InsertJobMatrixDataSet(int sid, string description, string classification, int managementFunctionSid, int businessFunctionSid,
			int levelOfPositionSid, int industrySid, bool isActive, int enteredBy, int updatedBy, ref int newSid)
		{
			newSid = SaveDataSet("spI_MatrixDataSet", null, description, classification, managementFunctionSid, businessFunctionSid,
				levelOfPositionSid, industrySid, isActive, enteredBy, updatedBy);
			return true;
		}

		public static bool UpdateJobMatrixDataSet(int sid, string description, string classification, int managementFunctionSid, int businessFunctionSid,
			int levelOfPositionSid, int industrySid, bool isActive, int enteredBy, int updatedBy, ref int newSid)
		{
			newSid = SaveDataSet("spU_MatrixDataSet", new SqlParameter("@sid", sid), description, classification, managementFunctionSid,
				businessFunctionSid, levelOfPositionSid, industrySid, isActive, enteredBy, updatedBy);
			return true;
		}

		private static int SaveDataSet(string procedure, SqlParameter sid, string description, string classification, int managementFunctionSid,
			int businessFunctionSid, int levelOfPositionSid, int industrySid, bool isActive, int enteredBy, int updatedBy)
		{
			SqlParameter newSid = new SqlParameter("@newSid", SqlDbType.Int);
			newSid.Direction = ParameterDirection.Output;
			ArrayList parameters = new ArrayList();
			if (sid != null)
				parameters.Add(sid);
			parameters.AddRange(new SqlParameter[] { new SqlParameter("@description", description), new SqlParameter("@classification", classification),
				new SqlParameter("@managementFunctionSid", managementFunctionSid), new SqlParameter("@businessFunctionSid", businessFunctionSid),
				new SqlParameter("@levelOfPositionSid", levelOfPositionSid), new SqlParameter("@industrySid", industrySid),
				new SqlParameter("@isActive", isActive), new SqlParameter("@enteredBy", enteredBy), new SqlParameter("@updatedBy", updatedBy), newSid });
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, procedure, (SqlParameter[])parameters.ToArray(typeof(SqlParameter)));
			}
			return Convert.ToInt32(newSid.Value);
		}

		#endregion

		#region Data set entries

		public static bool UpdateJobMatrixDataSetJALROFEN(int sid, string description, int matrixDataSetSid, int jalrofenSid, string kind, int enteredBy, int updatedBy, bool isActive)
		{
			Execute("spU_MatrixDataSetJALROFEN", new SqlParameter("@sid", sid), new SqlParameter("@description", description),
				new SqlParameter("@matrixDataSetSid", matrixDataSetSid), new SqlParameter("@JALROFENSid", jalrofenSid), new SqlParameter("@JALROFENKind", kind),
				new SqlParameter("@enteredBy", enteredBy), new SqlParameter("@updatedBy", updatedBy), new SqlParameter("@isActive", isActive));
			return true;
		}

		public static bool DeleteJobMatrixDataSetJALROFEN(int matrixId, int jalrofenSid, string kind)
		{
			Execute("spD_MatrixDataSetJALROFEN", new SqlParameter("@matrixDataSetSid", matrixId), new SqlParameter("@JALROFENSid", jalrofenSid),
				new SqlParameter("@JALROFENKind", kind));
			return true;
		}

		#endregion

		#region Master entries

		/// <summary>
		/// The master goals not linked to the data set (0: all goals).
		/// </summary>
		public static ArrayList GetGoalsMaster(int matrixDataSetSid)
		{
			return GetMasters(1, matrixDataSetSid);
		}

		public static ArrayList GetResponsibilitiesMaster(int matrixDataSetSid)
		{
			return GetMasters(2, matrixDataSetSid);
		}

		public static ArrayList GetWinningAttributesMaster(int matrixDataSetSid)
		{
			return GetMasters(3, matrixDataSetSid);
		}

		/// <summary>
		/// All master goals, responsibilities and winning attributes.
		/// </summary>
		public static ArrayList GetJALROFENMaster()
		{
			return GetMasters(0, 0);
		}

		private static ArrayList GetMasters(int kindCode, int matrixDataSetSid)
		{
			ArrayList list = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_JALROFENMaster",
					new SqlParameter("@kindCode", kindCode), new SqlParameter("@matrixDataSetSid", matrixDataSetSid));
				while (reader.Read())
				{
					bool isDisplayed = Convert.ToBoolean(reader["isDisplayed"]);
					BaseBizClass entry;
					switch (Convert.ToInt32(reader["kindCode"]))
					{
						case 1:
							JobGoal goal = new JobGoal();
							goal.IsDisplayed = isDisplayed;
							entry = goal;
							break;
						case 2:
							JobResponsibility responsibility = new JobResponsibility();
							responsibility.IsDisplayed = isDisplayed;
							entry = responsibility;
							break;
						default:
							JobWinningAttribute attribute = new JobWinningAttribute();
							attribute.IsDisplayed = isDisplayed;
							attribute.JobWinningAttrCategory = new JobWinningAttrCategory(Convert.ToInt32(reader["categorySid"]));
							entry = attribute;
							break;
					}
					entry.ID = Convert.ToInt32(reader["sid"]);
					entry.Name = reader["name"].ToString();
					list.Add(entry);
				}
			}
			return list;
		}

		/// <summary>
		/// Inserts (sid 0) or updates a master entry of a kind (1 goal, 2 responsibility, 3 winning
		/// attribute) as its service does; returns its sid.
		/// </summary>
		internal static int SaveMaster(int kindCode, int sid, string name, bool isDisplayed, int categorySid, int positionNameSid, int adminSid)
		{
			SqlParameter newSid = new SqlParameter("@newSid", SqlDbType.Int);
			newSid.Direction = ParameterDirection.Output;
			Execute("spI_JALROFENMaster", new SqlParameter("@kindCode", kindCode), new SqlParameter("@sid", sid), new SqlParameter("@name", name),
				new SqlParameter("@isDisplayed", isDisplayed), new SqlParameter("@categorySid", categorySid),
				new SqlParameter("@positionNameSid", positionNameSid), new SqlParameter("@adminSid", adminSid), newSid);
			return Convert.ToInt32(newSid.Value);
		}

		#endregion

		#region Job titles

		/// <summary>
		/// The matrix job titles matching a LIKE pattern ("" = all).
		/// </summary>
		public static ArrayList GetJobTitleList(string likePattern)
		{
			ArrayList list = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_JobTitleList", new SqlParameter("@likePattern", likePattern));
				while (reader.Read())
				{
					JobTitleEntity entity = new JobTitleEntity();
					entity.Sid = Convert.ToInt32(reader["sid"]);
					entity.Description = reader["name"].ToString();
					list.Add(entity);
				}
			}
			return list;
		}

		/// <summary>
		/// Returns the new title's sid, or 0 when the title exists.
		/// </summary>
		public static int InsertJobTitle(string name)
		{
			return ExecuteWithResult("spI_JobTitle", "@newSid", new SqlParameter("@name", name));
		}

		/// <summary>
		/// Returns 0 when saved, more when another title has the name.
		/// </summary>
		public static int UpdateJobTitle(int id, string name)
		{
			return ExecuteWithResult("spU_JobTitle", "@result", new SqlParameter("@sid", id), new SqlParameter("@name", name));
		}

		/// <summary>
		/// Deletes a title with its mappings.
		/// </summary>
		public static void DeleteJobTitle(int id)
		{
			Execute("spD_JobTitle", new SqlParameter("@sid", id));
		}

		/// <summary>
		/// Returns 0 when saved, more when the mapping exists.
		/// </summary>
		public static int InsertJobTitleMapJobFunction(int jobTitleSid, int jobFunctionSid, int levelSid)
		{
			return ExecuteWithResult("spI_JobTitleMapJobFunction", "@result", new SqlParameter("@jobTitleSid", jobTitleSid),
				new SqlParameter("@jobFunctionSid", jobFunctionSid), new SqlParameter("@levelSid", levelSid));
		}

		/// <summary>
		/// The mappings of the titles matching a LIKE pattern ("" = all): rows with sid,
		/// JobTitleName, jobTitleSid, jobFunctionSid, JobFunction, levelSid and LevelOfPosition.
		/// </summary>
		public static ArrayList GetJobTitleMapJobFunctionList(string likePattern, string orderBy)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				DataSet ds = SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_JobTitleMapJobFunction",
					new SqlParameter("@likePattern", likePattern), new SqlParameter("@orderBy", orderBy));
				return new ArrayList(ds.Tables[0].DefaultView);
			}
		}

		/// <summary>
		/// Returns 0 when saved, more when the mapping exists.
		/// </summary>
		public static int UpdateJobTitleMapJobFunction(int sid, int jobTitleSid, int jobFunctionSid, int levelSid)
		{
			return ExecuteWithResult("spU_JobTitleMapJobFunction", "@result", new SqlParameter("@sid", sid), new SqlParameter("@jobTitleSid", jobTitleSid),
				new SqlParameter("@jobFunctionSid", jobFunctionSid), new SqlParameter("@levelSid", levelSid));
		}

		public static void DeleteJobTitleMapJobFunction(int sid)
		{
			Execute("spD_JobTitleMapJobFunction", new SqlParameter("@sid", sid));
		}

		#endregion

		private static void Execute(string procedure, params SqlParameter[] parameters)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, procedure, parameters);
			}
		}

		/// <summary>
		/// Runs a procedure with an extra integer OUTPUT parameter and returns its value.
		/// </summary>
		private static int ExecuteWithResult(string procedure, string output, params SqlParameter[] parameters)
		{
			SqlParameter result = new SqlParameter(output, SqlDbType.Int);
			result.Direction = ParameterDirection.Output;
			SqlParameter[] all = new SqlParameter[parameters.Length + 1];
			parameters.CopyTo(all, 0);
			all[parameters.Length] = result;
			Execute(procedure, all);
			return Convert.ToInt32(result.Value);
		}
	}
}
