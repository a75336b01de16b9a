using System.Collections;
using System.IO;
using System.Web;
using Brilabex.Admin.Biz.Entity;
using SciRec.DBUtils;

namespace SciRec.BusinessRules
{
	/// <summary>
	/// Finds the résumé file a candidate uploaded; the files are kept in the folder the
	/// "ResumeFolder" setting names (a virtual path of this site). The flag is not used.
	/// </summary>
	public class CandidateUploadResume
	{
		public CandidateUploadResume()
		{
		}

		/// <summary>
		/// The address of the uploaded résumé in url; false, with the reason in url, when there
		/// is none.
		/// </summary>
		public bool GetResumeUrl(int candidateSid, bool flag, ref string url, string lingo)
		{
			string path = "";
			if (!GetResumeSavedPath(candidateSid, flag, ref path, lingo))
			{
				url = "The candidate has not uploaded a résumé.";
				return false;
			}
			url = VirtualPathUtility.ToAbsolute(ResumeFile(candidateSid, lingo));
			return true;
		}

		/// <summary>
		/// The file path of the uploaded résumé in path; false when there is no such file.
		/// </summary>
		public bool GetResumeSavedPath(int candidateSid, bool flag, ref string path, string lingo)
		{
			string file = ResumeFile(candidateSid, lingo);
			if (file == null)
				return false;
			path = HttpContext.Current.Server.MapPath(file);
			return File.Exists(path);
		}

		/// <summary>
		/// The virtual path of the saved résumé, or null when none was uploaded.
		/// </summary>
		private static string ResumeFile(int candidateSid, string lingo)
		{
			ArrayList uploads = CandidateResumeUploadStatusDBUtils.GetCandidateResumeUploadStatus(candidateSid, lingo);
			if (uploads.Count == 0 || ((CandidateResumeUploadStatusEntity)uploads[0]).SavedResumeName.Length == 0)
				return null;
			return Brilabex.Admin.Framework.Environment.GetSetting("ResumeFolder") + ((CandidateResumeUploadStatusEntity)uploads[0]).SavedResumeName;
		}
	}
}
