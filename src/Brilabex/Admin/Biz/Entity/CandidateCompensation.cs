using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// What a candidate earns now and expects, as the résumé shows it.
	/// </summary>
	[Serializable]
	public class CandidateCompensation
	{
		public decimal annualBaseSalary = 0;
		/// <summary>
		/// Numbers and flags are 0 or false until set.
		/// </summary>
		public int overMonths = 0;
		public int currencySid = 0;
		public string currencyName = "";
		/// <summary>
		/// expectSalary is a double while the other amounts are decimal; combining them needs an
		/// explicit cast.
		/// </summary>
		public double expectSalary = 0;
		public decimal fixedBonus = 0;
		public decimal variableBonus = 0;
		public string variableBasisname = "";
		public decimal housing = 0;
		public decimal housingAllowance = 0;
		public decimal fixedCashAllowance = 0;
		public decimal variableCashAllowance = 0;
		public bool isMedicalInsurance = false;
		public bool isLifeInsurance = false;
		public bool isDisabilityInsurance = false;
		public bool isDentalInsurance = false;
		public int optionsSid = 0;
		public string stockPlanName = "";
		public string otherBenefits = "";

		public CandidateCompensation()
		{
		}
	}
}
