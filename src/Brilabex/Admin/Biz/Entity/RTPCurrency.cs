using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A reward-partner point currency and its rate; in the audit list, one change of the rate.
	/// </summary>
	[Serializable]
	public class RTPCurrency
	{
		private int sid = 0;
		private string currencyName = "";
		private string symbol = "";
		private decimal rate = 0;
		private DateTime modifiedDate = DateTime.MinValue;

		public RTPCurrency()
		{
		}

		public int Sid
		{
			get { return sid; }
			set { sid = value; }
		}

		public string CurrencyName
		{
			get { return currencyName; }
			set { currencyName = value; }
		}

		public string Symbol
		{
			get { return symbol; }
			set { symbol = value; }
		}

		public decimal Rate
		{
			get { return rate; }
			set { rate = value; }
		}

		/// <summary>
		/// When the rate was set (audit list only).
		/// </summary>
		public DateTime ModifiedDate
		{
			get { return modifiedDate; }
			set { modifiedDate = value; }
		}
	}
}
