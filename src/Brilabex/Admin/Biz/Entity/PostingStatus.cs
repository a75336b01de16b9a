using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A purchase of job postings recorded for a company, with who recorded it.
	/// </summary>
	[Serializable]
	public class PostingStatus
	{
		private int companySid = 0;
		private string userName = "";
		private int planPurchase = 0;

		public PostingStatus()
		{
		}

		public int CompanySid
		{
			get { return companySid; }
			set { companySid = value; }
		}

		public string UserName
		{
			get { return userName; }
			set { userName = value; }
		}

		/// <summary>
		/// The number of postings bought.
		/// </summary>
		public int PlanPurchase
		{
			get { return planPurchase; }
			set { planPurchase = value; }
		}
	}
}
