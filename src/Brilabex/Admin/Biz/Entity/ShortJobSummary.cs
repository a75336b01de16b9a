using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// The free-form summary of a posting.
	/// </summary>
	[Serializable]
	public class ShortJobSummary
	{
		/// <summary>
		/// The ids tie the summary to its company and posting. Position holds the title text beside
		/// them.
		/// </summary>
		private int companyId = 0;
		private int positionId = 0;
		private string position = "";
		/// <summary>
		/// The text fields are free form and may be empty. None of them is required here.
		/// </summary>
		private string compDescription = "";
		private string goalsAndRequirements = "";
		private string qualificationAndRequirement = "";
		private string otherInfo = "";

		public ShortJobSummary()
		{
		}

		public int CompanyId
		{
			get { return companyId; }
			set { companyId = value; }
		}

		public int PositionId
		{
			get { return positionId; }
			set { positionId = value; }
		}

		public string Position
		{
			get { return position; }
			set { position = value; }
		}

		public string CompDescription
		{
			get { return compDescription; }
			set { compDescription = value; }
		}

		public string GoalsAndRequirements
		{
			get { return goalsAndRequirements; }
			set { goalsAndRequirements = value; }
		}

		public string QualificationAndRequirement
		{
			get { return qualificationAndRequirement; }
			set { qualificationAndRequirement = value; }
		}

		public string OtherInfo
		{
			get { return otherInfo; }
			set { otherInfo = value; }
		}
	}
}
