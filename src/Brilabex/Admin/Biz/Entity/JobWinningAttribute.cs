using System;
using System.Data;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A winning attribute of a master job title, in a category.
	/// </summary>
	[Serializable]
	public class JobWinningAttribute : BaseBizClass
	{
		private JobWinningAttrCategory jobWinningAttrCategory = null;
		private bool isDisplayed = false;

		public JobWinningAttribute()
		{
		}

		public JobWinningAttribute(int id)
		{
			Load("spS_WinningAttributesMaster", id);
		}

		public JobWinningAttrCategory JobWinningAttrCategory
		{
			get { return jobWinningAttrCategory; }
			set { jobWinningAttrCategory = value; }
		}

		public bool IsDisplayed
		{
			get { return isDisplayed; }
			set { isDisplayed = value; }
		}

		protected override void Fill(IDataRecord record)
		{
			base.Fill(record);
			// The category is read from the attribute's own row, so that row must include the
			// category columns.
			jobWinningAttrCategory = Read<JobWinningAttrCategory>(record, "category");
			// Throws if the column is DBNull.
			isDisplayed = Convert.ToBoolean(record["isDisplayed"]);
		}
	}
}
