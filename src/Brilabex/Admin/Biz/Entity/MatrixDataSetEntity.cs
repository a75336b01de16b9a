using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A data set of a matrix combination, with the names of its parts.
	/// </summary>
	[Serializable]
	public class MatrixDataSetEntity
	{
		/// <summary>
		/// The parts are held as their display names, not their ids, so they can't be joined back
		/// to look-up lists.
		/// </summary>
		private int sid = 0;
		private string description = "";
		private string classification = "";
		private string managementFunction = "";
		private string levelOfPosition = "";
		private string businessFunction = "";
		private string industry = "";
		/// <summary>
		/// False by default, so a new data set stays inactive unless this is set.
		/// </summary>
		private bool isActive = false;
		/// <summary>
		/// DateTime.MinValue stands for no creation date yet.
		/// </summary>
		private DateTime createdDate = DateTime.MinValue;

		public MatrixDataSetEntity()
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

		public string Classification
		{
			get { return classification; }
			set { classification = value; }
		}

		public string ManagementFunction
		{
			get { return managementFunction; }
			set { managementFunction = value; }
		}

		public string LevelOfPosition
		{
			get { return levelOfPosition; }
			set { levelOfPosition = value; }
		}

		public string BusinessFunction
		{
			get { return businessFunction; }
			set { businessFunction = value; }
		}

		public string Industry
		{
			get { return industry; }
			set { industry = value; }
		}

		public bool IsActive
		{
			get { return isActive; }
			set { isActive = value; }
		}

		public DateTime CreatedDate
		{
			get { return createdDate; }
			set { createdDate = value; }
		}
	}
}
