/*
 * Hands a matrix selection from the request to the CopyMatrix user control on the first load. It
 * reads the optional matrixString parameter from Request.Params and four ids from the query
 * string. It sets the ids on the control, then passes all five values to
 * TempGRWDBUtil.GetNeedCopyList to fill the control's list.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SciRec.DBUtils;

namespace Admin.JobMatrix
{
	/// <summary>
	/// Summary description for CopyMatrix.
	/// </summary>
	public class CopyMatrix : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected Admin.Controls.Header Header1;
		protected Admin.Controls.Navigator menu;
		protected Admin.Controls.CopyMatrix CopyMatrix1;
		protected Admin.Controls.Footer Footer1;

    protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				string strBinaryMatrix = "";
				if (Request.Params["matrixString"] != null)
				{
					strBinaryMatrix = Request.Params["matrixString"].ToString();
				}else 
				{
				}

				// An absent or empty value becomes 0.
				int mgmtFuncID = getID(Request.QueryString["management"]);
				int businessFuncID = getID(Request.QueryString["business"]);
				int levelID = getID(Request.QueryString["level"]);
				int industryID = getID(Request.QueryString["industry"]);

				CopyMatrix1.MgmtFuncID = mgmtFuncID;
				CopyMatrix1.LevelID = levelID;
				CopyMatrix1.BusinessFuncID = businessFuncID;
				CopyMatrix1.IndustryID = industryID;
				
				CopyMatrix1.DataSource = TempGRWDBUtil.GetNeedCopyList(strBinaryMatrix,mgmtFuncID,businessFuncID,levelID,industryID);

			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Maps null or empty to 0; any other text that is not an integer makes int.Parse throw.
		/// </summary>
		private int getID(object val)
		{
			if (val == null)
				return 0;
			string strVal = val.ToString();
			if (strVal =="")
				return 0;
			else
				return int.Parse(strVal);
		}

		#endregion
	}
}
