using System.Data.SqlClient;
using Brilabex.Admin.Biz.Entity;

namespace Brilabex.Admin.Biz.Service
{
	/// <summary>
	/// Master characters and the free-form characters mapped to them.
	/// </summary>
	public class CharacterService
	{
		private CharacterService()
		{
		}

		/// <summary>
		/// All master characters, by name.
		/// </summary>
		public static Characters GetAllCharacters()
		{
			Characters characters = new Characters();
			BaseBizClass.LoadList(characters, "spS_Characters");
			return characters;
		}

		/// <summary>
		/// Inserts the character (ID 0; it takes its new ID) or updates it.
		/// </summary>
		public static void AddCharacter(Character character, CompanyUsers admin)
		{
			BaseBizClass.Save(character, "spU_CharactersMaster", new SqlParameter("@description", character.Name),
				new SqlParameter("@subCategorySid", character.CharacterCategory.ID), new SqlParameter("@isDisplayed", character.IsDisplayed));
		}

		public static void DeleteCharacter(Character character, CompanyUsers admin)
		{
			BaseBizClass.Execute("spD_CharactersMaster", new SqlParameter("@sid", character.ID));
		}

		/// <summary>
		/// All free-form characters, by name.
		/// </summary>
		public static FreeFormCharacters GetAllFreeFormCharacters()
		{
			FreeFormCharacters characters = new FreeFormCharacters();
			BaseBizClass.LoadList(characters, "spS_FreeFormCharacters");
			return characters;
		}

		public static void AddFreeFormCharacter(FreeFormCharacter character, CompanyUsers admin)
		{
			BaseBizClass.Execute("spI_FreeFormCharacter", new SqlParameter("@description", character.Name));
		}

		/// <summary>
		/// Maps the free-form character to the master character; 0 removes its mapping.
		/// </summary>
		public static void UpdateFreeFormCharacterMapping(int freeFormCharacterId, int masterCharacterId, CompanyUsers admin)
		{
			BaseBizClass.Execute("spU_FreeFormCharacter", new SqlParameter("@sid", freeFormCharacterId),
				new SqlParameter("@characterSid", masterCharacterId));
		}

		public static void DeleteFreeFormCharacter(FreeFormCharacter character, CompanyUsers admin)
		{
			BaseBizClass.Execute("spD_FreeFormCharacter", new SqlParameter("@sid", character.ID));
		}
	}
}
