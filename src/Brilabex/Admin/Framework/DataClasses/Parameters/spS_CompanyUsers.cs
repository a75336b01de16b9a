using System.Data.SqlTypes;

namespace Brilabex.Admin.Framework.DataClasses.Parameters
{
	/// <summary>
	/// Parameters of spS_CompanyUsers: the users of a company.
	/// </summary>
	public class spS_CompanyUsers : ParameterSet
	{
		public spS_CompanyUsers(bool useDefaults)
		{
		}

		public SqlInt32 Param_companySid { get; set; }
	}
}
