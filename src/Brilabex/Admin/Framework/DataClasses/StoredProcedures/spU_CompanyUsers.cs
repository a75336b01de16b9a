namespace Brilabex.Admin.Framework.DataClasses.StoredProcedures
{
	/// <summary>
	/// Calls spU_CompanyUsers.
	/// </summary>
	public class spU_CompanyUsers : StoredProcedure
	{
		public spU_CompanyUsers(bool throwExceptionOnExecutionError) : base(throwExceptionOnExecutionError)
		{
		}

		public bool Execute(ref Parameters.spU_CompanyUsers parameters)
		{
			// There are no outputs. When errors are not thrown, the result tells whether the call
			// worked.
			return Run(parameters, null, 0, 0);
		}
	}
}
