using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;
using Priremex.SciRec.DataAccess.AdminDAL;

namespace BrilaBex.DBUtils
{
	/// <summary>
	/// Staged goals, responsibilities and winning attributes and their comparison with the
	/// master entries.
	/// </summary>
	public class TempGRWDBUtil
	{
		private TempGRWDBUtil()
		{
		}

		/// <summary>
		/// The staged entries with these sids (comma-separated), keyed 1, 2, ...
		/// </summary>
		public static Hashtable GetJALROFENEntryList(string sids)
		{
			Hashtable entries = new Hashtable();
			foreach (TempJALROFEN entry in JobMatrixDAL.GetTempJALROFEN(0, 0, sids))
				entries.Add(entries.Count + 1, entry);
			return entries;
		}

		/// <summary>
		/// The staged entry ("New ...") followed by the master entries of its kind sharing a root
		/// word ("Master ..."), mapped "yes" when linked to the data set.
		/// </summary>
		public static ArrayList GetComparedDataList(int sid, int matrixDataSetSid, string kind)
		{
			foreach (TempJALROFEN entry in JobMatrixDAL.GetTempJALROFEN(0, 0, sid.ToString()))
				return SciRec.DBUtils.TempGRWDBUtil.ComparedData(entry, "New ", matrixDataSetSid);
			return new ArrayList();
		}

		/// <summary>
		/// Makes a staged entry a master entry indexed under the root words (comma-separated) and
		/// takes it off the stage; returns the master's sid.
		/// </summary>
		public static int ConvertTempToMaster(int tempSid, int adminSid, string rootWords)
		{
			SqlParameter newSid = new SqlParameter("@newSid", SqlDbType.Int);
			newSid.Direction = ParameterDirection.Output;
			SqlParameter kindCode = new SqlParameter("@kindCode", SqlDbType.Int);
			kindCode.Direction = ParameterDirection.Output;
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spI_ConvertTempToMaster", new SqlParameter("@tempSid", tempSid),
					new SqlParameter("@adminSid", adminSid), newSid, kindCode);
			}
			JobMatrixService.JALROFENUpdateMapEnglishWords(Convert.ToInt32(newSid.Value), Convert.ToInt32(kindCode.Value), rootWords);
			return Convert.ToInt32(newSid.Value);
		}
	}
}
