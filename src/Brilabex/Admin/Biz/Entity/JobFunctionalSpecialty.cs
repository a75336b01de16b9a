using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A functional specialty: the field a master job title belongs to.
	/// </summary>
	[Serializable]
	public class JobFunctionalSpecialty : BaseBizClass
	{
		public JobFunctionalSpecialty()
		{
		}
	}
}
