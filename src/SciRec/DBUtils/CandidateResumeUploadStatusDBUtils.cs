using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;

namespace SciRec.DBUtils
{
	/// <summary>
	/// The résumé files candidates uploaded.
	/// </summary>
	public class CandidateResumeUploadStatusDBUtils
	{
		/// <summary>
		/// Only static members; the private constructor keeps it from being created.
		/// </summary>
		private CandidateResumeUploadStatusDBUtils()
		{
		}

		/// <summary>
		/// The candidate's CandidateResumeUploadStatusEntity, if any, in a list.
		/// </summary>
		public static ArrayList GetCandidateResumeUploadStatus(int candidateSid, string lingo)
		{
			// An empty list when the candidate has uploaded nothing; never null.
			ArrayList uploads = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_CandidateResumeUploadStatus",
					new SqlParameter("@candidateSid", candidateSid));
				// Every returned row becomes an entity, so the list can hold more than one.
				while (reader.Read())
				{
					CandidateResumeUploadStatusEntity upload = new CandidateResumeUploadStatusEntity();
					upload.OriginalResumeName = reader["originalResumeName"].ToString();
					upload.SavedResumeName = reader["savedResumeName"].ToString();
					uploads.Add(upload);
				}
			}
			return uploads;
		}
	}
}
