namespace Brilabex.Admin.Framework.DataClasses.StoredProcedures
{
	/// <summary>
	/// Calls spI_CompanyUsers.
	/// </summary>
	public class spI_CompanyUsers : StoredProcedure
	{
		public spI_CompanyUsers(bool throwExceptionOnExecutionError) : base(throwExceptionOnExecutionError)
		{
		}

		public bool Execute(ref Parameters.spI_CompanyUsers parameters)
		{
			// There are no outputs, so the new user's sid is not read back.
			return Run(parameters, null, 0, 0);
		}
	}
}
