using Brilabex.Admin.Biz.Entity;

namespace Brilabex.Admin.Biz.Service
{
	/// <summary>
	/// The categories of master characters.
	/// </summary>
	public class CharacterCategoryService
	{
		/// <summary>
		/// Only static members; the private constructor stops instances being made.
		/// </summary>
		private CharacterCategoryService()
		{
		}

		public static CharacterCategories GetAllCharacterCategories()
		{
			CharacterCategories categories = new CharacterCategories();
			BaseBizClass.LoadList(categories, "spS_CharacterCategories");
			return categories;
		}
	}
}
