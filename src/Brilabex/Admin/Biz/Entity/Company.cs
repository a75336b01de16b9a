using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A company that posts jobs: its profile, logos and posting options; a registration waiting
	/// for acceptance carries its account password, mail language and status.
	/// </summary>
	[Serializable]
	public class Company
	{
		/// <summary>
		/// The values Status takes. Status starts empty, so a new instance holds none of them until
		/// set.
		/// </summary>
		public const string STATUS_NEW = "New";
		public const string STATUS_ACCEPTED = "Accepted";
		public const string STATUS_ACTIVE = "Active";

		private int sid = 0;
		private string name = "";
		private string description = "";
		private string division = "";
		private string address1 = "";
		private string address2 = "";
		private string address3 = "";
		private string city = "";
		private string zipCode = "";
		private int countrySid = 0;
		private int provinceSid = 0;
		/// <summary>
		/// The phone is split into country code, area code and number, with the numbers in the
		/// names giving that order. PhoneExt holds the extension, and the fax follows the same
		/// split.
		/// </summary>
		private string phone1Countrycode = "";
		private string phone2Areacode = "";
		private string phone3Phone = "";
		private string phoneExt = "";
		private string fax1Countrycode = "";
		private string fax2Areacode = "";
		private string fax3Fax = "";
		private string mobilePhone = "";
		private string regNo = "";
		/// <summary>
		/// 0 until set.
		/// </summary>
		private int postingNo = 0;
		private string website = "";
		private string positionTitle = "";
		private string contactEmail = "";
		private string contactName = "";
		private string blindAdName = "";
		/// <summary>
		/// These profile values are bytes, so each holds 0 to 255; all start at 0.
		/// </summary>
		private byte size = 0;
		private byte environment = 0;
		private byte stage = 0;
		private byte style = 0;
		private byte coverage = 0;
		private byte typeOfIndustry = 0;
		/// <summary>
		/// The images are null until set, not empty arrays, so check for null before reading their
		/// length.
		/// </summary>
		private byte[] logo = null;
		private byte[] miniLogo = null;
		private byte[] flashImage = null;
		private bool isApplyBold = false;
		private bool isApplyColor = false;
		private bool isApplyAvator = false;
		private bool isApplyFlash = false;
		/// <summary>
		/// Starts empty. Any value held here stays with the instance and goes into every serialized
		/// copy of it.
		/// </summary>
		private string password = "";
		private string mailLanguage = "";
		private string status = "";
		/// <summary>
		/// A flag only: an instance with it set is still a complete object.
		/// </summary>
		private bool isDeleted = false;

		public Company()
		{
		}

		public int Sid
		{
			get { return sid; }
			set { sid = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		public string Division
		{
			get { return division; }
			set { division = value; }
		}

		public string Address1
		{
			get { return address1; }
			set { address1 = value; }
		}

		public string Address2
		{
			get { return address2; }
			set { address2 = value; }
		}

		public string Address3
		{
			get { return address3; }
			set { address3 = value; }
		}

		public string City
		{
			get { return city; }
			set { city = value; }
		}

		public string ZipCode
		{
			get { return zipCode; }
			set { zipCode = value; }
		}

		public int CountrySid
		{
			get { return countrySid; }
			set { countrySid = value; }
		}

		public int ProvinceSid
		{
			get { return provinceSid; }
			set { provinceSid = value; }
		}

		public string Phone1Countrycode
		{
			get { return phone1Countrycode; }
			set { phone1Countrycode = value; }
		}

		public string Phone2Areacode
		{
			get { return phone2Areacode; }
			set { phone2Areacode = value; }
		}

		public string Phone3Phone
		{
			get { return phone3Phone; }
			set { phone3Phone = value; }
		}

		public string PhoneExt
		{
			get { return phoneExt; }
			set { phoneExt = value; }
		}

		public string Fax1Countrycode
		{
			get { return fax1Countrycode; }
			set { fax1Countrycode = value; }
		}

		public string Fax2Areacode
		{
			get { return fax2Areacode; }
			set { fax2Areacode = value; }
		}

		public string Fax3Fax
		{
			get { return fax3Fax; }
			set { fax3Fax = value; }
		}

		public string MobilePhone
		{
			get { return mobilePhone; }
			set { mobilePhone = value; }
		}

		public string RegNo
		{
			get { return regNo; }
			set { regNo = value; }
		}

		public int PostingNo
		{
			get { return postingNo; }
			set { postingNo = value; }
		}

		public string Website
		{
			get { return website; }
			set { website = value; }
		}

		public string PositionTitle
		{
			get { return positionTitle; }
			set { positionTitle = value; }
		}

		public string ContactEmail
		{
			get { return contactEmail; }
			set { contactEmail = value; }
		}

		public string ContactName
		{
			get { return contactName; }
			set { contactName = value; }
		}

		public string BlindAdName
		{
			get { return blindAdName; }
			set { blindAdName = value; }
		}

		public byte Size
		{
			get { return size; }
			set { size = value; }
		}

		public byte Environment
		{
			get { return environment; }
			set { environment = value; }
		}

		public byte Stage
		{
			get { return stage; }
			set { stage = value; }
		}

		public byte Style
		{
			get { return style; }
			set { style = value; }
		}

		public byte Coverage
		{
			get { return coverage; }
			set { coverage = value; }
		}

		public byte TypeOfIndustry
		{
			get { return typeOfIndustry; }
			set { typeOfIndustry = value; }
		}

		public byte[] Logo
		{
			get { return logo; }
			set { logo = value; }
		}

		public byte[] MiniLogo
		{
			get { return miniLogo; }
			set { miniLogo = value; }
		}

		public byte[] FlashImage
		{
			get { return flashImage; }
			set { flashImage = value; }
		}

		public bool IsApplyBold
		{
			get { return isApplyBold; }
			set { isApplyBold = value; }
		}

		public bool IsApplyColor
		{
			get { return isApplyColor; }
			set { isApplyColor = value; }
		}

		public bool IsApplyAvator
		{
			get { return isApplyAvator; }
			set { isApplyAvator = value; }
		}

		public bool IsApplyFlash
		{
			get { return isApplyFlash; }
			set { isApplyFlash = value; }
		}

		public string Password
		{
			get { return password; }
			set { password = value; }
		}

		public string MailLanguage
		{
			get { return mailLanguage; }
			set { mailLanguage = value; }
		}

		/// <summary>
		/// Compare with the STATUS_ constants. String comparison is on exact text, case included.
		/// </summary>
		public string Status
		{
			get { return status; }
			set { status = value; }
		}

		public bool IsDeleted
		{
			get { return isDeleted; }
			set { isDeleted = value; }
		}
	}
}
