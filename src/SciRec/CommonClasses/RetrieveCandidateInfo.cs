using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Web.SessionState;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;
using SciRec.CommonClasses.SciRecCommonSession;
using SciRec.DBUtils;

namespace SciRec.CommonClasses
{
	/// <summary>
	/// Reads parts of a candidate's résumé into the candidate items of the session. The lingo is
	/// not used: the résumés are kept in one language.
	/// </summary>
	public class RetrieveCandidateInfo
	{
		private HttpSessionState session;

		public RetrieveCandidateInfo(HttpSessionState session)
		{
			this.session = session;
		}

		/// <summary>
		/// CANDIDATE: the Candidate, or null.
		/// </summary>
		public void retrieveCandidate(int candidateSid, string lingo)
		{
			Candidate candidate = null;
			foreach (DataRow row in Retrieve("spS_Candidate", candidateSid).Rows)
			{
				candidate = (Candidate)Fill(new Candidate(), row);
				candidate.Sid = candidateSid;
				candidate.status = Convert.ToInt32(row["status"]);
				candidate.CreatedDate = Convert.ToDateTime(row["createdDate"]);
			}
			SciRecSession.SetCandidateItem("CANDIDATE", session, candidate);
		}

		/// <summary>
		/// CANDIDATE_DIALECTS: the dialects the candidate speaks (strings).
		/// </summary>
		public void retrieveCandiateDialects(int candidateSid, string lingo)
		{
			SciRecSession.SetCandidateItem("CANDIDATE_DIALECTS", session,
				CandidateDBUtil.RetrieveDescriptions("spS_CandidateItem", "@candidateSid", candidateSid, "Dialect"));
		}

		/// <summary>
		/// CANDIDATE_QUALIFICATION_LIST: the CandidateQualification list.
		/// </summary>
		public void retrieveCandidateQualification(int candidateSid, string lingo)
		{
			SciRecSession.SetCandidateItem("CANDIDATE_QUALIFICATION_LIST", session,
				RetrieveList("spS_CandidateQualification", candidateSid, typeof(CandidateQualification)));
		}

		/// <summary>
		/// CANDIDATE_COMPENSATION: the CandidateCompensation, or null.
		/// </summary>
		public void retrieveCandidateCompensation(int candidateSid, string lingo)
		{
			ArrayList compensation = RetrieveList("spS_CandidateCompensation", candidateSid, typeof(CandidateCompensation));
			SciRecSession.SetCandidateItem("CANDIDATE_COMPENSATION", session, compensation.Count > 0 ? compensation[0] : null);
		}

		/// <summary>
		/// CANDIDATE_REFERENCES_LIST: the CandidateReference list.
		/// </summary>
		public void retrieveCandidateReferences(int candidateSid, string lingo)
		{
			SciRecSession.SetCandidateItem("CANDIDATE_REFERENCES_LIST", session,
				RetrieveList("spS_CandidateReference", candidateSid, typeof(CandidateReference)));
		}

		/// <summary>
		/// CANDIDATE_PERSONALITY: the personality strengths (strings).
		/// </summary>
		public void retrieveCandidatePersonalityStrengths(int candidateSid, string lingo)
		{
			SciRecSession.SetCandidateItem("CANDIDATE_PERSONALITY", session,
				CandidateDBUtil.RetrieveDescriptions("spS_CandidateItem", "@candidateSid", candidateSid, "Personality"));
		}

		/// <summary>
		/// CANDIDATE_OTHER_WINNING_ATTRIBUTES: the winning attributes the candidate added (strings).
		/// </summary>
		public void RetrieveCandidateOtherWinningAttributes(int candidateSid)
		{
			SciRecSession.SetCandidateItem("CANDIDATE_OTHER_WINNING_ATTRIBUTES", session,
				CandidateDBUtil.RetrieveDescriptions("spS_CandidateItem", "@candidateSid", candidateSid, "OtherWinningAttribute"));
		}

		/// <summary>
		/// CANDIDATE_ACHIEVEMENTS_SUMMARY: the achievements (strings).
		/// </summary>
		public void retrieveCandidateAchivementsSummary(int candidateSid, string lingo)
		{
			SciRecSession.SetCandidateItem("CANDIDATE_ACHIEVEMENTS_SUMMARY", session,
				CandidateDBUtil.RetrieveDescriptions("spS_CandidateItem", "@candidateSid", candidateSid, "Achievement"));
		}

		/// <summary>
		/// CANDIDATE_PROF_EXPERIENCE_FULL: the CandidateProExperience list, latest first, each with
		/// its responsibilities, achievements and winning attributes.
		/// </summary>
		public void retrieveCandidateProExp(int candidateSid, string lingo)
		{
			ArrayList proExperiences = new ArrayList();
			foreach (DataRow row in Retrieve("spS_CandidateProExperience", candidateSid).Rows)
			{
				CandidateProExperience proExperience = (CandidateProExperience)Fill(new CandidateProExperience(), row);
				int proExperienceSid = Convert.ToInt32(row["proExperienceSid"]);
				proExperience.responsibilities = CandidateDBUtil.RetrieveJobSummaryResponsibility(proExperienceSid, lingo);
				proExperience.achievements = CandidateDBUtil.RetrieveDescriptions("spS_CandidateProExperienceItem", "@proExperienceSid", proExperienceSid, "Achievement");
				proExperience.winningAttributes = CandidateDBUtil.RetrieveDescriptions("spS_CandidateProExperienceItem", "@proExperienceSid", proExperienceSid, "WinningAttribute");
				proExperiences.Add(proExperience);
			}
			SciRecSession.SetCandidateItem("CANDIDATE_PROF_EXPERIENCE_FULL", session, proExperiences);
		}

		private static DataTable Retrieve(string procedure, int candidateSid)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				return SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, procedure,
					new SqlParameter("@candidateSid", candidateSid)).Tables[0];
			}
		}

		private static ArrayList RetrieveList(string procedure, int candidateSid, Type entityType)
		{
			ArrayList entities = new ArrayList();
			foreach (DataRow row in Retrieve(procedure, candidateSid).Rows)
				entities.Add(Fill(Activator.CreateInstance(entityType), row));
			return entities;
		}

		/// <summary>
		/// Sets each public field of the entity from the column of the same name.
		/// </summary>
		private static object Fill(object entity, DataRow row)
		{
			foreach (FieldInfo field in entity.GetType().GetFields())
			{
				if (row.Table.Columns.Contains(field.Name))
					field.SetValue(entity, Convert.ChangeType(row[field.Name], field.FieldType));
			}
			return entity;
		}
	}
}
