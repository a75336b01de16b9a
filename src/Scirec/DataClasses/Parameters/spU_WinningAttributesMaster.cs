namespace Scirec.DataClasses.Parameters
{
	/// <summary>
	/// The parameters of the stored procedure spU_WinningAttributesMaster and the connection it
	/// runs on.
	/// </summary>
	public class spU_WinningAttributesMaster
	{
		private string connectionString = "";

		/// <param name="useDefaultValues">Unused: every parameter starts at its type's default.</param>
		public spU_WinningAttributesMaster(bool useDefaultValues)
		{
		}

		public void SetUpConnection(string connectionString)
		{
			this.connectionString = connectionString;
		}

		public string ConnectionString
		{
			get { return connectionString; }
		}

		/// <summary>The attribute's id; 0 inserts a new one.</summary>
		public int Param_sid { get; set; }

		public int Param_positionNameSid { get; set; }

		public string Param_description { get; set; }

		public int Param_subCatagorySid { get; set; }

		public bool Param_isDisplayed { get; set; }
	}
}
