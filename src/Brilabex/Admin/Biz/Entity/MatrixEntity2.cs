using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// An entry of a matrix look-up list as the Excel upload web service sends it.
	/// </summary>
	[Serializable]
	public class MatrixEntity2
	{
		private int sid = 0;
		private string description = "";

		public MatrixEntity2()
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
