using System.Collections.Generic;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A list of character categories; grids bind to it.
	/// </summary>
	public class CharacterCategories : List<CharacterCategory>
	{
	}
}
