using System.Collections.Generic;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A list of winning-attribute categories; grids bind to it.
	/// </summary>
	public class JobWinningAttrCategories : List<JobWinningAttrCategory>
	{
	}
}
