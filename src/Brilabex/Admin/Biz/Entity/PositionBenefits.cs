using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// The compensation a posting offers; zero or empty means not given.
	/// </summary>
	[Serializable]
	public class PositionBenefits
	{
		private decimal annualBaseSalary = 0;
		private decimal fixedBonus = 0;
		private decimal housingAllowance = 0;
		/// <summary>
		/// A decimal, so fractional values are kept exactly.
		/// </summary>
		private decimal overMonths = 0;
		/// <summary>
		/// A rate, not an amount. The basis it applies to is named in VariableBonusBasisName.
		/// </summary>
		private decimal variableBonusRate = 0;
		private decimal fixedCashAllowance = 0;
		private decimal variableCashAllowance = 0;
		/// <summary>
		/// Text, not an amount. Empty means no plan given.
		/// </summary>
		private string optionStockPlan = "";
		/// <summary>
		/// The amounts carry no currency of their own. All of them are read in the currency named
		/// here.
		/// </summary>
		private string currencyName = "";
		private string variableBonusBasisName = "";
		/// <summary>
		/// Housing is text beside the HousingAllowance amount, and either can be given alone.
		/// </summary>
		private string housing = "";
		private string notes = "";
		/// <summary>
		/// False covers both not offered and not given. A bool can't tell the two apart.
		/// </summary>
		private bool isMedInsurance = false;
		private bool isDentalInsurance = false;
		private bool isLifeInsurance = false;
		private bool isDisabilityInsurance = false;

		public PositionBenefits()
		{
		}

		public decimal AnnualBaseSalary
		{
			get { return annualBaseSalary; }
			set { annualBaseSalary = value; }
		}

		public decimal FixedBonus
		{
			get { return fixedBonus; }
			set { fixedBonus = value; }
		}

		public decimal HousingAllowance
		{
			get { return housingAllowance; }
			set { housingAllowance = value; }
		}

		public decimal OverMonths
		{
			get { return overMonths; }
			set { overMonths = value; }
		}

		public decimal VariableBonusRate
		{
			get { return variableBonusRate; }
			set { variableBonusRate = value; }
		}

		public decimal FixedCashAllowance
		{
			get { return fixedCashAllowance; }
			set { fixedCashAllowance = value; }
		}

		public decimal VariableCashAllowance
		{
			get { return variableCashAllowance; }
			set { variableCashAllowance = value; }
		}

		public string OptionStockPlan
		{
			get { return optionStockPlan; }
			set { optionStockPlan = value; }
		}

		public string CurrencyName
		{
			get { return currencyName; }
			set { currencyName = value; }
		}

		public string VariableBonusBasisName
		{
			get { return variableBonusBasisName; }
			set { variableBonusBasisName = value; }
		}

		public string Housing
		{
			get { return housing; }
			set { housing = value; }
		}

		public string Notes
		{
			get { return notes; }
			set { notes = value; }
		}

		public bool IsMedInsurance
		{
			get { return isMedInsurance; }
			set { isMedInsurance = value; }
		}

		public bool IsDentalInsurance
		{
			get { return isDentalInsurance; }
			set { isDentalInsurance = value; }
		}

		public bool IsLifeInsurance
		{
			get { return isLifeInsurance; }
			set { isLifeInsurance = value; }
		}

		public bool IsDisabilityInsurance
		{
			get { return isDisabilityInsurance; }
			set { isDisabilityInsurance = value; }
		}
	}
}
