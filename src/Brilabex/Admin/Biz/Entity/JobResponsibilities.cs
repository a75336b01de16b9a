using System.Collections.Generic;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A list of responsibilities of a job title; grids bind to it.
	/// </summary>
	public class JobResponsibilities : List<JobResponsibility>
	{
	}
}
