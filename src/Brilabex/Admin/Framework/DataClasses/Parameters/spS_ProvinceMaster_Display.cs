using System.Data.SqlTypes;

namespace Brilabex.Admin.Framework.DataClasses.Parameters
{
	/// <summary>
	/// Parameters of spS_ProvinceMaster_Display: the province list of a country (NULL: all).
	/// </summary>
	public class spS_ProvinceMaster_Display : ParameterSet
	{
		public spS_ProvinceMaster_Display(bool useDefaults)
		{
		}

		public SqlInt32 Param_CountrySid { get; set; }
	}
}
