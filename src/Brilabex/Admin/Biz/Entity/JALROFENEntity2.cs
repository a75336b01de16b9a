using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A goal, responsibility or winning attribute of a matrix data set as the Excel upload web service sends and receives it; Sid 0 is a new entry.
	/// </summary>
	[Serializable]
	public class JALROFENEntity2
	{
		private int sid = 0;
		private int matrixDataSetSid = 0;
		private string kind = "";
		private string description = "";
		private bool isDisplayed = false;
		private int subCategorySid = 0;
		private int createdBy = 0;

		public JALROFENEntity2()
		{
		}

		public int Sid
		{
			get { return sid; }
			set { sid = value; }
		}

		public int MatrixDataSetSid
		{
			get { return matrixDataSetSid; }
			set { matrixDataSetSid = value; }
		}

		public string Kind
		{
			get { return kind; }
			set { kind = value; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		public bool IsDisplayed
		{
			get { return isDisplayed; }
			set { isDisplayed = value; }
		}

		public int SubCategorySid
		{
			get { return subCategorySid; }
			set { subCategorySid = value; }
		}

		public int CreatedBy
		{
			get { return createdBy; }
			set { createdBy = value; }
		}
	}
}
