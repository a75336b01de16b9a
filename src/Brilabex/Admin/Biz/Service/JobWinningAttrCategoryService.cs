using System.Data.SqlClient;
using Brilabex.Admin.Biz.Entity;

namespace Brilabex.Admin.Biz.Service
{
	/// <summary>
	/// The categories of winning attributes.
	/// </summary>
	public class JobWinningAttrCategoryService
	{
		private JobWinningAttrCategoryService()
		{
		}

		/// <summary>
		/// The category with this id, or all of them for -1, by name.
		/// </summary>
		public static JobWinningAttrCategories GetJobWinningAttrCategories(int id)
		{
			JobWinningAttrCategories categories = new JobWinningAttrCategories();
			BaseBizClass.LoadList(categories, "spS_WinningAttributeCategories", new SqlParameter("@sid", id));
			return categories;
		}
	}
}
