using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A candidate's personal details, as the résumé pages read them (public fields with the
	/// names they use; strings are never null).
	/// </summary>
	[Serializable]
	public class Candidate
	{
		/// <summary>
		/// The values of status; the summary page's status list uses the same numbers.
		/// </summary>
		public enum Status
		{
			Open = 0,
			Pending = 1
		}

		public string firstName = "";
		public string lastName = "";
		public string fullName = "";
		public string emailAddress = "";
		public string password = "";
		public string homeAddrLine1 = "";
		public string homeAddrLine2 = "";
		public string city = "";
		public string homeProvinceName = "";
		public string homeCountryName = "";
		public string zipCode = "";
		public string phoneType1description = "";
		public string phoneType2description = "";
		public string phoneType3description = "";
		public string phoneType4description = "";
		public string phone1CountryCode = "";
		public string phone1AreaCode = "";
		public string phone1Phone = "";
		public string phone1Ext = "";
		public string phone2CountryCode = "";
		public string phone2AreaCode = "";
		public string phone2Phone = "";
		public string phone2Ext = "";
		public string phone3CountryCode = "";
		public string phone3AreaCode = "";
		public string phone3Phone = "";
		public string phone3Ext = "";
		public string phone4CountryCode = "";
		public string phone4AreaCode = "";
		public string phone4Phone = "";
		public string phone4Ext = "";
		public int birthDay = -1;
		public int birthMonth = -1;
		public int birthYear = -1;
		public string birthCountry = "";
		public string birthProvince = "";
		public string citizenship = "";
		public int ethnicitySid = 0;
		public string ethnicityDescription = "";
		private int sid = 0;
		private int candidateStatus = 0;
		private DateTime createdDate = DateTime.MinValue;

		public Candidate()
		{
		}

		public int Sid
		{
			get { return sid; }
			set { sid = value; }
		}

		/// <summary>
		/// One of the Status values.
		/// </summary>
		public int status
		{
			get { return candidateStatus; }
			set { candidateStatus = value; }
		}

		public DateTime CreatedDate
		{
			get { return createdDate; }
			set { createdDate = value; }
		}
	}
}
