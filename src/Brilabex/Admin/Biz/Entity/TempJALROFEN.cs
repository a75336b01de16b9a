using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A goal, responsibility or winning attribute of a data set: staged by an admin, typed in free form
	/// or linked to the data set (then MatrixJALROFENSid is the link and Sid the master entry).
	/// </summary>
	[Serializable]
	public class TempJALROFEN
	{
		private int sid = 0;
		private int matrixDataSetSid = 0;
		/// <summary>
		/// 0 when the entry isn't linked to the data set. When it is linked, this holds the link
		/// and Sid holds the master entry.
		/// </summary>
		private int matrixJALROFENSid = 0;
		private string kind = "";
		/// <summary>
		/// Kind and MatrixType are free strings, and nothing here checks their values.
		/// </summary>
		private string matrixType = "";
		private string description = "";
		/// <summary>
		/// New entries start active and displayed. In JALROFENEntity2, IsDisplayed starts false.
		/// </summary>
		private bool isActive = true;
		private bool isDisplayed = true;
		private bool showInSpecial = false;
		private int subCategorySid = 0;
		/// <summary>
		/// CreatedBy and UpdatedBy are user ids. The Name fields hold the matching names as text.
		/// </summary>
		private int createdBy = 0;
		private string createdByName = "";
		private DateTime createdDate = DateTime.MinValue;
		private int updatedBy = 0;
		private string updatedByName = "";
		/// <summary>
		/// MinValue until set, so an entry that has never been updated keeps MinValue here.
		/// </summary>
		private DateTime updatedDate = DateTime.MinValue;

		public TempJALROFEN()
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

		public int MatrixJALROFENSid
		{
			get { return matrixJALROFENSid; }
			set { matrixJALROFENSid = value; }
		}

		public string Kind
		{
			get { return kind; }
			set { kind = value; }
		}

		public string MatrixType
		{
			get { return matrixType; }
			set { matrixType = value; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		public bool IsActive
		{
			get { return isActive; }
			set { isActive = value; }
		}

		public bool IsDisplayed
		{
			get { return isDisplayed; }
			set { isDisplayed = value; }
		}

		public bool ShowInSpecial
		{
			get { return showInSpecial; }
			set { showInSpecial = value; }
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

		public string CreatedByName
		{
			get { return createdByName; }
			set { createdByName = value; }
		}

		public DateTime CreatedDate
		{
			get { return createdDate; }
			set { createdDate = value; }
		}

		public int UpdatedBy
		{
			get { return updatedBy; }
			set { updatedBy = value; }
		}

		public string UpdatedByName
		{
			get { return updatedByName; }
			set { updatedByName = value; }
		}

		public DateTime UpdatedDate
		{
			get { return updatedDate; }
			set { updatedDate = value; }
		}
	}
}
