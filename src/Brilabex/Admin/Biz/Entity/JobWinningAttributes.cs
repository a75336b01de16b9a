using System.Collections.Generic;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A list of winning attributes of a job title; grids bind to it.
	/// </summary>
	public class JobWinningAttributes : List<JobWinningAttribute>
	{
	}
}
