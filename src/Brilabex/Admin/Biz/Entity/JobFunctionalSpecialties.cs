using System.Collections.Generic;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A list of functional specialties; grids bind to it.
	/// </summary>
	public class JobFunctionalSpecialties : List<JobFunctionalSpecialty>
	{
	}
}
