using System.Collections.Generic;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A list of master characters; grids bind to it.
	/// </summary>
	public class Characters : List<Character>
	{
	}
}
