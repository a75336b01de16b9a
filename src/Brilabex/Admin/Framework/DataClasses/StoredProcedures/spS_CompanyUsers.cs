using System.Data;

namespace Brilabex.Admin.Framework.DataClasses.StoredProcedures
{
	/// <summary>
	/// Calls spS_CompanyUsers; the rows fill the DataSet.
	/// </summary>
	public class spS_CompanyUsers : StoredProcedure
	{
		public spS_CompanyUsers(bool throwExceptionOnExecutionError) : base(throwExceptionOnExecutionError)
		{
		}

		public bool Execute(ref Parameters.spS_CompanyUsers parameters, ref DataSet dataSet)
		{
			return Run(parameters, dataSet, 0, 0);
		}
	}
}
