using System.Collections.Generic;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A list of free-form characters; grids bind to it.
	/// </summary>
	public class FreeFormCharacters : List<FreeFormCharacter>
	{
	}
}
