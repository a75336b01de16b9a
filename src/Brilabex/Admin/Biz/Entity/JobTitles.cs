using System.Collections.Generic;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A list of master job titles; grids bind to it.
	/// </summary>
	public class JobTitles : List<JobTitle>
	{
	}
}
