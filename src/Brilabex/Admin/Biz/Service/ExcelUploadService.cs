using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;

namespace Brilabex.Admin.Biz.Service
{
	/// <summary>
	/// The work of the Excel upload web service: matrix look-up lists, and the goals,
	/// responsibilities and winning attributes of a data set, read under a lock and written back.
	/// </summary>
	public class ExcelUploadService
	{
		public ExcelUploadService()
		{
		}

		/// <summary>
		/// The sid of the admin with this e-mail address and password; 0 when there is none.
		/// </summary>
		public int LoginUser(string email, string password)
		{
			CompanyUsers user = CompanyDBUtil.RetrieveCompanySid(email, password);
			return user != null && user.IsAdmin ? user.Sid : 0;
		}

		public IList GetBusinessFunctionMatrix()
		{
			return GetMatrixList("BusinessFunction");
		}

		public IList GetLevelMatrix()
		{
			return GetMatrixList("LevelOfPosition");
		}

		public IList GetManagementFunctionList()
		{
			return GetMatrixList("ManagementFunction");
		}

		public IList GetIndustryCodeMaster()
		{
			return GetMatrixList("IndustryCode");
		}

		/// <summary>
		/// The combination of a data set; all 0 when there is none or another user holds its lock.
		/// </summary>
		public void GetMatrixDetails(int matrixDataSetSid, int lockedBy, out int managementFunctionSid, out int levelOfPositionSid, out int businessFunctionSid, out int industrySid)
		{
			managementFunctionSid = levelOfPositionSid = businessFunctionSid = industrySid = 0;
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_MatrixDetail",
					new SqlParameter("@matrixDataSetSid", matrixDataSetSid), new SqlParameter("@lockedBy", lockedBy));
				if (reader.Read())
				{
					managementFunctionSid = Convert.ToInt32(reader["managementFunctionSid"]);
					levelOfPositionSid = Convert.ToInt32(reader["levelOfPositionSid"]);
					businessFunctionSid = Convert.ToInt32(reader["businessFunctionSid"]);
					industrySid = Convert.ToInt32(reader["industrySid"]);
				}
			}
		}

		/// <summary>
		/// Every master goal, responsibility and winning attribute (JALROFENEntity2 items).
		/// </summary>
		public IList GetGWR()
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				return ToEntities(SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_GWR"));
			}
		}

		/// <summary>
		/// The entries linked to the data set of the combination; with exclusiveLock the data set
		/// is locked for createdBy, and none are given while another user holds the lock. The
		/// message says why none are given.
		/// </summary>
		public IList GetAllGWRBy(bool exclusiveLock, int managementFunctionSid, int levelOfPositionSid, int businessFunctionSid, int industrySid, int createdBy, out string message)
		{
			SqlParameter messageParameter = new SqlParameter("@message", SqlDbType.NVarChar, 200);
			messageParameter.Direction = ParameterDirection.Output;
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				DataSet ds = SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_AllGWRBy",
					new SqlParameter("@exclusiveLock", exclusiveLock), new SqlParameter("@managementFunctionSid", managementFunctionSid),
					new SqlParameter("@levelOfPositionSid", levelOfPositionSid), new SqlParameter("@businessFunctionSid", businessFunctionSid),
					new SqlParameter("@industrySid", industrySid), new SqlParameter("@createdBy", createdBy), messageParameter);
				message = messageParameter.Value.ToString();
				return ToEntities(ds);
			}
		}

		/// <summary>
		/// Links each entry (JALROFENEntity2) to its data set; an entry with Sid 0 first becomes a
		/// new master entry of its kind.
		/// </summary>
		public bool PutGWR(object[] jalrofen, out string message)
		{
			foreach (JALROFENEntity2 entry in jalrofen)
			{
				int sid = entry.Sid;
				CompanyUsers user = new CompanyUsers();
				user.Sid = entry.CreatedBy;
				if (sid == 0 && entry.Kind == "Goals")
				{
					JobGoal goal = new JobGoal();
					goal.Name = entry.Description;
					goal.IsDisplayed = entry.IsDisplayed;
					sid = JobGoalService.AddGoal(goal, 0, user);
				}
				else if (sid == 0 && entry.Kind == "Responsibilities")
				{
					JobResponsibility resp = new JobResponsibility();
					resp.Name = entry.Description;
					resp.IsDisplayed = entry.IsDisplayed;
					sid = JobResponsibilityService.AddResponsibility(resp, 0, user);
				}
				else if (sid == 0)
				{
					JobWinningAttribute winAttr = new JobWinningAttribute();
					winAttr.Name = entry.Description;
					winAttr.IsDisplayed = entry.IsDisplayed;
					winAttr.JobWinningAttrCategory = new JobWinningAttrCategory(entry.SubCategorySid);
					sid = JobWinningAttrService.AddWinningAttr(winAttr, 0, user);
				}
				JobMatrixService.InsertJobMatrixDataSetJALROFEN("", entry.MatrixDataSetSid, sid, entry.Kind, entry.CreatedBy, entry.CreatedBy, true);
			}
			message = jalrofen.Length + " entries saved.";
			return true;
		}

		private static IList GetMatrixList(string lookup)
		{
			ArrayList list = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_MatrixLookup", new SqlParameter("@lookup", lookup));
				while (reader.Read())
				{
					MatrixEntity2 entity = new MatrixEntity2();
					entity.Sid = Convert.ToInt32(reader["sid"]);
					entity.Description = reader["description"].ToString();
					list.Add(entity);
				}
			}
			return list;
		}

		private static IList ToEntities(DataSet ds)
		{
			ArrayList list = new ArrayList();
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				JALROFENEntity2 entry = new JALROFENEntity2();
				entry.Sid = Convert.ToInt32(row["sid"]);
				entry.MatrixDataSetSid = Convert.ToInt32(row["matrixDataSetSid"]);
				entry.Kind = row["kind"].ToString();
				entry.Description = row["description"].ToString();
				entry.IsDisplayed = Convert.ToBoolean(row["isDisplayed"]);
				entry.SubCategorySid = Convert.ToInt32(row["subCategorySid"]);
				list.Add(entry);
			}
			return list;
		}
	}
}
