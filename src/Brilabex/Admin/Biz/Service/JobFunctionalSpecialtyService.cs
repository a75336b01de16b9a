using System.Data.SqlClient;
using Brilabex.Admin.Biz.Entity;

namespace Brilabex.Admin.Biz.Service
{
	/// <summary>
	/// The functional specialties job titles belong to.
	/// </summary>
	public class JobFunctionalSpecialtyService
	{
		private JobFunctionalSpecialtyService()
		{
		}

		/// <summary>
		/// The specialty with this id, or all of them for -1, by name.
		/// </summary>
		public static JobFunctionalSpecialties GetJobFunctionalSpecialties(int id)
		{
			JobFunctionalSpecialties specialties = new JobFunctionalSpecialties();
			BaseBizClass.LoadList(specialties, "spS_FunctionalSpecialties", new SqlParameter("@sid", id));
			return specialties;
		}
	}
}
