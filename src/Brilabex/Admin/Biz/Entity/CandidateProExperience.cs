using System;
using System.Collections;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// One job in a candidate's professional experience, with its lines (strings). An end of
	/// month "01", year "0001" means the job goes on.
	/// </summary>
	[Serializable]
	public class CandidateProExperience
	{
		public string fromMonth = "";
		public string fromYear = "";
		public string toMonth = "";
		public string toYear = "";
		public string parentCompanyName = "";
		public string parentCompanyCity = "";
		public string parentCompanyProvince = "";
		public string parentCompanyCountry = "";
		public string hiringDeptName = "";
		public string hiringDeptCity = "";
		public string hiringDeptProvince = "";
		public string hiringDeptCounrty = "";
		public string positionName = "";
		public string directSupervisor = "";
		public string firstLineReports = "";
		/// <summary>
		/// firstLineReports plus firstLineReport2 to firstLineReport10 give ten fixed slots, not a
		/// list.
		/// </summary>
		public string firstLineReport2 = "";
		public string firstLineReport3 = "";
		public string firstLineReport4 = "";
		public string firstLineReport5 = "";
		public string firstLineReport6 = "";
		public string firstLineReport7 = "";
		public string firstLineReport8 = "";
		public string firstLineReport9 = "";
		public string firstLineReport10 = "";
		/// <summary>
		/// A string, like the dates, so nothing checks that it holds a number.
		/// </summary>
		public string totalNumberOfReports = "";
		/// <summary>
		/// The lists are created empty, never null at construction, so lines can be added straight
		/// away.
		/// </summary>
		public ArrayList responsibilities = new ArrayList();
		public ArrayList achievements = new ArrayList();
		public ArrayList winningAttributes = new ArrayList();

		public CandidateProExperience()
		{
		}
	}
}
