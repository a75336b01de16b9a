using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A reward partner: a provider whose points candidates earn, with its contact, colours and
	/// point currency.
	/// </summary>
	[Serializable]
	public class RewardPartner
	{
		private int sid = 0;
		private string providerName = "";
		private string contactPersonName = "";
		private string contactPersonEmail = "";
		private string contactPersonPhone = "";
		private string faxNo = "";
		/// <summary>
		/// Two free lines of address. Either may be empty.
		/// </summary>
		private string mailingAddress1 = "";
		private string mailingAddress2 = "";
		/// <summary>
		/// Colours are held as text, and their format isn't checked here.
		/// </summary>
		private string primaryColor = "";
		private string secondaryColor = "";
		private string disclaimer = "";
		/// <summary>
		/// Zero until chosen. It is a sid, not a currency name or symbol.
		/// </summary>
		private int currencyOfPoint = 0;
		/// <summary>
		/// Example: a ratio of 10 means 10 points per 1 unit of the currency.
		/// </summary>
		private decimal ratio = 0;
		/// <summary>
		/// The partner's own symbol, stored apart from RTPCurrency.Symbol, so the two can differ.
		/// </summary>
		private string pointSymbol = "";
		/// <summary>
		/// Compare with "true" and "false" rather than using bool.Parse, which throws
		/// FormatException on the empty string.
		/// </summary>
		private string providerStatus = "";
		private string programDescription = "";
		/// <summary>
		/// Kept as text and never checked to be a valid address.
		/// </summary>
		private string urlOfProvider = "";

		public RewardPartner()
		{
		}

		public int Sid
		{
			get { return sid; }
			set { sid = value; }
		}

		public string ProviderName
		{
			get { return providerName; }
			set { providerName = value; }
		}

		public string ContactPersonName
		{
			get { return contactPersonName; }
			set { contactPersonName = value; }
		}

		public string ContactPersonEmail
		{
			get { return contactPersonEmail; }
			set { contactPersonEmail = value; }
		}

		public string ContactPersonPhone
		{
			get { return contactPersonPhone; }
			set { contactPersonPhone = value; }
		}

		public string FaxNo
		{
			get { return faxNo; }
			set { faxNo = value; }
		}

		public string MailingAddress1
		{
			get { return mailingAddress1; }
			set { mailingAddress1 = value; }
		}

		public string MailingAddress2
		{
			get { return mailingAddress2; }
			set { mailingAddress2 = value; }
		}

		public string PrimaryColor
		{
			get { return primaryColor; }
			set { primaryColor = value; }
		}

		public string SecondaryColor
		{
			get { return secondaryColor; }
			set { secondaryColor = value; }
		}

		public string Disclaimer
		{
			get { return disclaimer; }
			set { disclaimer = value; }
		}

		/// <summary>
		/// The point currency (RTPCurrency sid) the points are counted against.
		/// </summary>
		public int CurrencyOfPoint
		{
			get { return currencyOfPoint; }
			set { currencyOfPoint = value; }
		}

		/// <summary>
		/// Points per unit of the currency; 0 when not given.
		/// </summary>
		public decimal Ratio
		{
			get { return ratio; }
			set { ratio = value; }
		}

		public string PointSymbol
		{
			get { return pointSymbol; }
			set { pointSymbol = value; }
		}

		/// <summary>
		/// "true" (active), "false" (inactive) or "" (not chosen).
		/// </summary>
		public string ProviderStatus
		{
			get { return providerStatus; }
			set { providerStatus = value; }
		}

		public string ProgramDescription
		{
			get { return programDescription; }
			set { programDescription = value; }
		}

		public string UrlOfProvider
		{
			get { return urlOfProvider; }
			set { urlOfProvider = value; }
		}
	}
}
