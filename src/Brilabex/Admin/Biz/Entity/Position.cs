using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A job posting of a company, as the posting pages show it.
	/// </summary>
	[Serializable]
	public class Position
	{
		private int sid = 0;
		private string summaryPositionTitle = "";
		private string name = "";
		/// <summary>
		/// DateTime.MinValue marks no creation date.
		/// </summary>
		private DateTime creationDate = DateTime.MinValue;
		private string companyName = "";
		private string createdByFirstName = "";
		private string createdByMiddleName = "";
		private string createdByLastName = "";
		private string status = "";
		private decimal baseValue = 0;
		private string directSupervisor = "";
		/// <summary>
		/// short.MinValue, not 0, marks the count as unset, because 0 reports is a real value.
		/// </summary>
		private short numTotalReports = short.MinValue;
		/// <summary>
		/// Ten fixed slots instead of a list. Unused slots stay empty strings, and an eleventh
		/// report has no place.
		/// </summary>
		private string firstLineReports1 = "";
		private string firstLineReports2 = "";
		private string firstLineReports3 = "";
		private string firstLineReports4 = "";
		private string firstLineReports5 = "";
		private string firstLineReports6 = "";
		private string firstLineReports7 = "";
		private string firstLineReports8 = "";
		private string firstLineReports9 = "";
		private string firstLineReports10 = "";
		private string nextPositionName = "";

		public Position()
		{
		}

		public int Sid
		{
			get { return sid; }
			set { sid = value; }
		}

		public string SummaryPositionTitle
		{
			get { return summaryPositionTitle; }
			set { summaryPositionTitle = value; }
		}

		/// <summary>
		/// Data binding goes by property name, so renaming positionName or the CreatedBy_
		/// properties breaks any binding that uses them.
		/// </summary>
		public string positionName
		{
			get { return name; }
			set { name = value; }
		}

		public DateTime CreationDate
		{
			get { return creationDate; }
			set { creationDate = value; }
		}

		public string CompanyName
		{
			get { return companyName; }
			set { companyName = value; }
		}

		/// <summary>
		/// The creator's name comes in three parts, and the middle name may be empty.
		/// </summary>
		public string CreatedBy_firstName
		{
			get { return createdByFirstName; }
			set { createdByFirstName = value; }
		}

		public string CreatedBy_middleName
		{
			get { return createdByMiddleName; }
			set { createdByMiddleName = value; }
		}

		public string CreatedBy_lastName
		{
			get { return createdByLastName; }
			set { createdByLastName = value; }
		}

		public string Status
		{
			get { return status; }
			set { status = value; }
		}

		public decimal BaseValue
		{
			get { return baseValue; }
			set { baseValue = value; }
		}

		public string DirectSupervisor
		{
			get { return directSupervisor; }
			set { directSupervisor = value; }
		}

		public short NumTotalReports
		{
			get { return numTotalReports; }
			set { numTotalReports = value; }
		}

		public string FirstLineReports1
		{
			get { return firstLineReports1; }
			set { firstLineReports1 = value; }
		}

		public string FirstLineReports2
		{
			get { return firstLineReports2; }
			set { firstLineReports2 = value; }
		}

		public string FirstLineReports3
		{
			get { return firstLineReports3; }
			set { firstLineReports3 = value; }
		}

		public string FirstLineReports4
		{
			get { return firstLineReports4; }
			set { firstLineReports4 = value; }
		}

		public string FirstLineReports5
		{
			get { return firstLineReports5; }
			set { firstLineReports5 = value; }
		}

		public string FirstLineReports6
		{
			get { return firstLineReports6; }
			set { firstLineReports6 = value; }
		}

		public string FirstLineReports7
		{
			get { return firstLineReports7; }
			set { firstLineReports7 = value; }
		}

		public string FirstLineReports8
		{
			get { return firstLineReports8; }
			set { firstLineReports8 = value; }
		}

		public string FirstLineReports9
		{
			get { return firstLineReports9; }
			set { firstLineReports9 = value; }
		}

		public string FirstLineReports10
		{
			get { return firstLineReports10; }
			set { firstLineReports10 = value; }
		}

		public string NextPositionName
		{
			get { return nextPositionName; }
			set { nextPositionName = value; }
		}
	}
}
