namespace Brilabex.Admin.Framework.DataClasses.StoredProcedures
{
	/// <summary>
	/// Calls spI_Company.
	/// </summary>
	public class spI_Company : StoredProcedure
	{
		public spI_Company(bool throwExceptionOnExecutionError) : base(throwExceptionOnExecutionError)
		{
		}

		public bool Execute(ref Parameters.spI_Company parameters)
		{
			// Param_companySid is read back and holds the new sid afterwards.
			return Run(parameters, null, 0, 0, "Param_companySid");
		}
	}
}
