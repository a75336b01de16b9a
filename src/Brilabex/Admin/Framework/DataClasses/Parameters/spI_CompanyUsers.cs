using System.Data.SqlTypes;

namespace Brilabex.Admin.Framework.DataClasses.Parameters
{
	/// <summary>
	/// Parameters of spI_CompanyUsers: a new company user.
	/// </summary>
	public class spI_CompanyUsers : ParameterSet
	{
		/// <summary>
		/// useDefaults is not read. Every property starts null and is sent as NULL unless set.
		/// </summary>
		public spI_CompanyUsers(bool useDefaults)
		{
		}

		public SqlInt32 Param_companySid { get; set; }
		public SqlString Param_emailAddress { get; set; }
		public SqlString Param_firstName { get; set; }
		public SqlString Param_middleName { get; set; }
		public SqlString Param_lastName { get; set; }
		public SqlString Param_password { get; set; }
		public SqlBinary Param_pswEncr { get; set; }
		public SqlDateTime Param_pswValidTo { get; set; }
		/// <summary>
		/// The user type is sent as a number, though Abstract_CompanyUsers reads it back as a name.
		/// </summary>
		public SqlInt32 Param_userType { get; set; }
		public SqlBoolean Param_isAdmin { get; set; }
	}
}
