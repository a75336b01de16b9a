using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Web.SessionState;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;
using SciRec.CommonClasses.SciRecCommonSession;
using SciRec.DBUtils;

namespace SciRec.CommonClasses
{
	/// <summary>
	/// Loads a posting into the company items of the session.
	/// </summary>
	public class RetrieveCompanyInfo
	{
		private HttpSessionState session;

		public RetrieveCompanyInfo(HttpSessionState session)
		{
			this.session = session;
		}

		/// <summary>
		/// Sets POSITION, POSITION_COMPANY, COMPANY_COMPENSATION (one PositionBenefits) and the
		/// lists of MatrixEntity; each is null when the posting or the list has nothing.
		/// </summary>
		public void RetrieveEntirePosition(int positionSid, string lingo)
		{
			DataTable position;
			DataTable items;
			// Both tables are read on one connection and filled into memory, so they stay usable
			// after the using block closes it.
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				position = SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_Position",
					new SqlParameter("@positionSid", positionSid)).Tables[0];
				items = SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_PositionItems",
					new SqlParameter("@positionSid", positionSid)).Tables[0];
			}
			// POSITION comes from a second read of spS_Position with its own connection, and is
			// set to null when the posting has no row.
			ArrayList positions = CompanyDBUtil.retrievePosition(positionSid, lingo);
			SciRecSession.SetCompanyItem("POSITION", session, positions.Count > 0 ? positions[0] : null);

			PositionCompany company = null;
			ArrayList compensation = null;
			// With no posting row, company and compensation stay null, but the item lists below
			// are still stored from items.
			if (position.Rows.Count > 0)
			{
				// Only the first row is used. Each column converted here must hold a value, since
				// Convert throws on DBNull.
				DataRow row = position.Rows[0];
				company = new PositionCompany();
				company.Size = Convert.ToInt32(row["size"]);
				company.Environment = Convert.ToInt32(row["environment"]);
				company.Stage = Convert.ToInt32(row["stage"]);
				company.Style = Convert.ToInt32(row["style"]);
				company.Coverage = Convert.ToInt32(row["coverage"]);
				company.TypeOfIndustry = Convert.ToInt32(row["typeOfIndustry"]);
				company.MarketSector = Convert.ToInt32(row["marketSector"]);
				company.NumOfEmployees = Convert.ToInt32(row["numOfEmployees"]);
				company.IndustryList = GetItems(items, "Industry");
				// ProvinceList is created at the first geography row only, so it stays null when
				// there are none, as GetItems returns null.
				foreach (DataRow item in items.Select("kind = 'Geography'"))
				{
					PositionCompanyGeographies geography = new PositionCompanyGeographies();
					geography.GeogCoverageSid = Convert.ToInt32(item["sid"]);
					geography.Description = item["description"].ToString();
					if (company.ProvinceList == null)
						company.ProvinceList = new ArrayList();
					company.ProvinceList.Add(geography);
				}

				PositionBenefits benefits = new PositionBenefits();
				benefits.AnnualBaseSalary = Convert.ToDecimal(row["annualBaseSalary"]);
				benefits.FixedBonus = Convert.ToDecimal(row["fixedBonus"]);
				benefits.HousingAllowance = Convert.ToDecimal(row["housingAllowance"]);
				benefits.OverMonths = Convert.ToDecimal(row["overMonths"]);
				benefits.VariableBonusRate = Convert.ToDecimal(row["variableBonusRate"]);
				benefits.FixedCashAllowance = Convert.ToDecimal(row["fixedCashAllowance"]);
				benefits.VariableCashAllowance = Convert.ToDecimal(row["variableCashAllowance"]);
				benefits.OptionStockPlan = row["optionStockPlan"].ToString();
				benefits.CurrencyName = row["currencyName"].ToString();
				benefits.VariableBonusBasisName = row["variableBonusBasisName"].ToString();
				benefits.Housing = row["housing"].ToString();
				benefits.Notes = row["notes"].ToString();
				benefits.IsMedInsurance = Convert.ToBoolean(row["isMedInsurance"]);
				benefits.IsDentalInsurance = Convert.ToBoolean(row["isDentalInsurance"]);
				benefits.IsLifeInsurance = Convert.ToBoolean(row["isLifeInsurance"]);
				benefits.IsDisabilityInsurance = Convert.ToBoolean(row["isDisabilityInsurance"]);
				// The compensation item is a list holding exactly this one PositionBenefits.
				compensation = new ArrayList();
				compensation.Add(benefits);
			}
			SciRecSession.SetCompanyItem("POSITION_COMPANY", session, company);
			SciRecSession.SetCompanyItem("COMPANY_COMPENSATION", session, compensation);
			SciRecSession.SetCompanyItem("COMPANY_OBJECTIVE_RESPONSIBILITY", session, GetItems(items, "Objective"));
			SciRecSession.SetCompanyItem("POSITION_RESPONSIBILITY_SUMMARY", session, GetItems(items, "Responsibility"));
			SciRecSession.SetCompanyItem("COMPANY_WINNING_ATTRIBUTES", session, GetItems(items, "WinningAttribute"));
			SciRecSession.SetCompanyItem("POSITIONCHARACTER", session, GetItems(items, "Character"));
			SciRecSession.SetCompanyItem("POSITION_QUALIFICATIONS", session, GetItems(items, "Qualification"));
		}

		/// <summary>
		/// The items of one kind as MatrixEntity (sid and description), or null when there are none.
		/// </summary>
		private static ArrayList GetItems(DataTable items, string kind)
		{
			ArrayList list = new ArrayList();
			// The kind is placed between single quotes in the filter expression, so it must
			// contain no quote. The callers pass fixed names.
			foreach (DataRow row in items.Select("kind = '" + kind + "'"))
			{
				MatrixEntity item = new MatrixEntity();
				item.Sid = Convert.ToInt32(row["sid"]);
				item.Description = row["description"].ToString();
				list.Add(item);
			}
			// An empty result becomes null, so a session item for a kind with no rows reads as
			// null rather than as an empty list.
			return list.Count > 0 ? list : null;
		}
	}
}
