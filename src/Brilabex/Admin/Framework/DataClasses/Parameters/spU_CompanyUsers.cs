using System.Data.SqlTypes;

namespace Brilabex.Admin.Framework.DataClasses.Parameters
{
	/// <summary>
	/// Parameters of spU_CompanyUsers: a company user's changes.
	/// </summary>
	public class spU_CompanyUsers : ParameterSet
	{
		public spU_CompanyUsers(bool useDefaults)
		{
		}

		/// <summary>
		/// This is the key of the row to change. Properties left unset are still sent, as NULL.
		/// </summary>
		public SqlInt32 Param_companyUserSid { get; set; }
		public SqlString Param_firstName { get; set; }
		public SqlString Param_middleName { get; set; }
		public SqlString Param_lastName { get; set; }
		public SqlString Param_emailAddress { get; set; }
		public SqlString Param_password { get; set; }
		public SqlInt32 Param_userType { get; set; }
		public SqlBoolean Param_isAdmin { get; set; }
	}
}
