using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// The résumé file a candidate uploaded: its name as uploaded and as saved.
	/// </summary>
	[Serializable]
	public class CandidateResumeUploadStatusEntity
	{
		private string originalResumeName = "";
		private string savedResumeName = "";

		public CandidateResumeUploadStatusEntity()
		{
		}

		public string OriginalResumeName
		{
			get { return originalResumeName; }
			set { originalResumeName = value; }
		}

		public string SavedResumeName
		{
			get { return savedResumeName; }
			set { savedResumeName = value; }
		}
	}
}
