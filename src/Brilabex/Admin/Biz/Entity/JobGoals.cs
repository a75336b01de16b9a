using System.Collections.Generic;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A list of goals of a job title; grids bind to it.
	/// </summary>
	public class JobGoals : List<JobGoal>
	{
	}
}
