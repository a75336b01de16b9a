using System.Collections.Generic;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A list of free-form job titles; grids bind to it.
	/// </summary>
	public class FreeFormJobTitles : List<FreeFormJobTitle>
	{
	}
}
