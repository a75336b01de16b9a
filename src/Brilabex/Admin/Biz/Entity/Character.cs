using System;
using System.Data;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A master character (a personal trait), in a category.
	/// </summary>
	[Serializable]
	public class Character : BaseBizClass
	{
		private CharacterCategory characterCategory = null;
		private bool isDisplayed = false;

		/// <summary>
		/// Read&lt;T&gt; and LoadList&lt;T&gt; need this parameterless constructor.
		/// </summary>
		public Character()
		{
		}

		public Character(int id)
		{
			Load("spS_CharactersMaster", id);
		}

		public CharacterCategory CharacterCategory
		{
			get { return characterCategory; }
			set { characterCategory = value; }
		}

		public bool IsDisplayed
		{
			get { return isDisplayed; }
			set { isDisplayed = value; }
		}

		/// <summary>
		/// Needs the isDisplayed column besides sid and name, and categoryName whenever categorySid
		/// is not NULL; a NULL isDisplayed throws.
		/// </summary>
		protected override void Fill(IDataRecord record)
		{
			base.Fill(record);
			characterCategory = Read<CharacterCategory>(record, "category");
			isDisplayed = Convert.ToBoolean(record["isDisplayed"]);
		}
	}
}
