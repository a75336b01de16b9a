using System.Data.SqlTypes;

namespace Brilabex.Admin.Framework.DataClasses.Parameters
{
	/// <summary>
	/// Parameters of spI_Company: a new company; Param_companySid brings back its sid.
	/// </summary>
	public class spI_Company : ParameterSet
	{
		/// <summary>
		/// useDefaults is not read. Every property starts as its SqlTypes null and is sent as NULL
		/// unless set.
		/// </summary>
		public spI_Company(bool useDefaults)
		{
		}

		public SqlString Param_Address1 { get; set; }
		public SqlString Param_Address2 { get; set; }
		public SqlString Param_Address3 { get; set; }
		public SqlString Param_city { get; set; }
		public SqlString Param_description { get; set; }
		public SqlString Param_Division { get; set; }
		public SqlString Param_Fax1Countrycode { get; set; }
		public SqlString Param_Fax2Areacode { get; set; }
		public SqlString Param_Fax3Fax { get; set; }
		public SqlString Param_name { get; set; }
		public SqlString Param_Phone1Countrycode { get; set; }
		public SqlString Param_Phone2Areacode { get; set; }
		public SqlString Param_Phone3Phone { get; set; }
		public SqlString Param_PhoneExt { get; set; }
		public SqlString Param_ZipCode { get; set; }
		public SqlString Param_MobilePhone { get; set; }
		public SqlString Param_RegNo { get; set; }
		public SqlString Param_Website { get; set; }
		public SqlString Param_ContactName { get; set; }
		public SqlString Param_PositionTitle { get; set; }
		public SqlString Param_ContactEmail { get; set; }
		public SqlInt32 Param_countrySid { get; set; }
		public SqlInt32 Param_ProvinceSid { get; set; }
		public SqlInt32 Param_PostingNo { get; set; }
		public SqlBinary Param_logo { get; set; }
		public SqlBinary Param_minilogo { get; set; }
		public SqlByte Param_size { get; set; }
		public SqlByte Param_environment { get; set; }
		/// <summary>
		/// The only output: after Execute it holds the new company's sid, or null.
		/// </summary>
		public SqlInt32 Param_companySid { get; set; }
	}
}
