using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// An entry of a matrix look-up list (management function, level, business function, industry).
	/// </summary>
	[Serializable]
	public class MatrixEntity
	{
		private int sid = 0;
		private string description = "";

		public MatrixEntity()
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
	}
}
