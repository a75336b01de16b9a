using System;
using System.Data;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A character as a user typed it, and the master character it is mapped to.
	/// </summary>
	[Serializable]
	public class FreeFormCharacter : BaseBizClass
	{
		private Character mappedCharacter = null;

		public FreeFormCharacter()
		{
		}

		public FreeFormCharacter(int id)
		{
			Load("spS_FreeFormCharacter", id);
		}

		/// <summary>
		/// The master character (ID and Name), or null when the character is not mapped.
		/// </summary>
		public Character MappedCharacter
		{
			get { return mappedCharacter; }
		}

		protected override void Fill(IDataRecord record)
		{
			base.Fill(record);
			mappedCharacter = Read<Character>(record, "mapped");
		}
	}
}
