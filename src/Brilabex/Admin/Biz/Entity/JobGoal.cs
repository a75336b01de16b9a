using System;
using System.Data;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A goal of a master job title.
	/// </summary>
	[Serializable]
	public class JobGoal : BaseBizClass
	{
		private bool isDisplayed = false;

		public JobGoal()
		{
		}

		public JobGoal(int id)
		{
			Load("spS_PositionAchievementsMaster", id);
		}

		public bool IsDisplayed
		{
			get { return isDisplayed; }
			set { isDisplayed = value; }
		}

		protected override void Fill(IDataRecord record)
		{
			base.Fill(record);
			// Convert.ToBoolean throws on DBNull, so the procedure must return a non-null
			// isDisplayed.
			isDisplayed = Convert.ToBoolean(record["isDisplayed"]);
		}
	}
}
