using System;
using System.Data;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A responsibility of a master job title.
	/// </summary>
	[Serializable]
	public class JobResponsibility : BaseBizClass
	{
		private bool isDisplayed = false;

		public JobResponsibility()
		{
		}

		public JobResponsibility(int id)
		{
			Load("spS_PositionResponsibilitiesMaster", id);
		}

		public bool IsDisplayed
		{
			get { return isDisplayed; }
			set { isDisplayed = value; }
		}

		protected override void Fill(IDataRecord record)
		{
			base.Fill(record);
			// Throws InvalidCastException if isDisplayed is DBNull, so the procedure's column must
			// be non-null.
			isDisplayed = Convert.ToBoolean(record["isDisplayed"]);
		}
	}
}
