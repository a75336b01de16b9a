namespace Brilabex.Admin.Framework.DataClasses.Parameters
{
	/// <summary>
	/// Parameters of spS_CountryMaster_Display: the country list.
	/// </summary>
	public class spS_CountryMaster_Display : ParameterSet
	{
		public spS_CountryMaster_Display(bool useDefaults)
		{
		}
	}
}
