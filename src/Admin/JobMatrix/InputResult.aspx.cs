using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Framework;
using Brilabex.Admin.Biz.Service;
using Brilabex.Admin.Biz.Entity;
using Priremex.BrilaBex.DataAccess.AdminDAL;

namespace Admin.JobMatrix
{
	/// <summary>
	/// Summary description for InputResult.
	/// </summary>
	public class InputResult : System.Web.UI.Page
	{
        protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected Admin.Controls.Header Header1;
		protected Admin.Controls.Navigator menu;
        protected Admin.Controls.InputResult InputResult1;
		protected Admin.Controls.Footer Footer1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The matrix and edit link are built on the first request only.
			if (!IsPostBack)
			{
				//get Matrix of the Selected Level of Position
				InputResult1.MgmtFuncID = getID(Request.QueryString["management"]);
				InputResult1.BusinessFuncID = getID(Request.QueryString["business"]);
				InputResult1.LevelID = getID(Request.QueryString["level"]);
				InputResult1.IndustryID = getID(Request.QueryString["industry"]);

				// chosenkey and matrixString are required: ToString on a missing parameter throws.
				string strChosenKey = Request.QueryString["chosenkey"].ToString();
				string strMarixString = Request.QueryString["matrixString"].ToString();

				System.Collections.ArrayList oArray = JobMatrixDAL.GetMatrixJALROFENListCopyed(InputResult1.MgmtFuncID, InputResult1.LevelID, InputResult1.BusinessFuncID, InputResult1.IndustryID, 0,
					strMarixString, strChosenKey);

				InputResult1.DataSource = oArray;

				//Form the edit string ad pass to the control
				string EditArgString = "&management=" + InputResult1.MgmtFuncID.ToString();
				EditArgString = EditArgString + "&level=" + InputResult1.LevelID.ToString();
				EditArgString = EditArgString + "&business=" + InputResult1.BusinessFuncID.ToString();
				EditArgString = EditArgString + "&industry=" + InputResult1.IndustryID.ToString();
				InputResult1.EditArg = EditArgString;
			}
		}

		private int getID(object val)
		{
			if (val == null) return 0;
			string idStr = val.ToString();
			if (idStr == "") return 0;
			return int.Parse(idStr);
		}
	}
}
