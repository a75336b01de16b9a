using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// An entry of a look-up list: its id and its text.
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
