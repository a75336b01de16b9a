namespace Admin.Excel
{
	/// <summary>
	/// Summary description for ExcelDocumentEntity.
	/// Just used to hold the Sid and description of a certain
	/// Excel Data Dictionary (Excel Document)
	/// </summary>
	public class ExcelDocumentEntity
	{
		private int sid = 0;
		private string description = "";
		private bool isDisplay = false;
		private int subCategorySid = 0;
		public ExcelDocumentEntity()
		{
		}


		public int Sid
		{
			get { return sid; }
			set { sid = value; }
		}


		public string Description
		{
			get { return description; }
			set { description = value; }
		}


		public bool IsDisplay
		{
			get { return isDisplay; }
			set { isDisplay = value; }
		}


		public int SubCategorySid
		{
			get { return subCategorySid; }
			set { subCategorySid = value; }
		}
	}
}
