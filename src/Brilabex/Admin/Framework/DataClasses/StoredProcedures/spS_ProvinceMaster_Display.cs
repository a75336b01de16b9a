using System.Data;

namespace Brilabex.Admin.Framework.DataClasses.StoredProcedures
{
	/// <summary>
	/// Calls spS_ProvinceMaster_Display; the rows fill the DataSet, made when null.
	/// </summary>
	public class spS_ProvinceMaster_Display : StoredProcedure
	{
		public spS_ProvinceMaster_Display(bool throwExceptionOnExecutionError) : base(throwExceptionOnExecutionError)
		{
		}

		public bool Execute(ref Parameters.spS_ProvinceMaster_Display parameters, ref DataSet dataSet, int startRecord, int maxRecords)
		{
			if (dataSet == null)
				dataSet = new DataSet();
			return Run(parameters, dataSet, startRecord, maxRecords);
		}
	}
}
