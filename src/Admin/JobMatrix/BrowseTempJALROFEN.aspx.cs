/*
 * Shows the temporary JALROFEN list for the management function, business function, level and
 * industry IDs given in the query string. On the first request it copies those four IDs into
 * TempJobMatrixInfo1 and TempMatrixJALROFEN1, loads the list with filter 0 and gives
 * TempJALROFENControl1 a query-string suffix through EditArg. The Go button reloads the list from
 * the IDs held by TempMatrixJALROFEN1, with the dropdown position as the filter.
 */
namespace Admin.JobMatrix
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

    using Brilabex.Admin.Biz.Entity;
    using Brilabex.Admin.Biz.Service;
    using Scirec.App.Utility;

    using Admin.Common;
    using Priremex.SciRec.DataAccess.AdminDAL;

	/// <summary>
	/// Page for browsing the temporary JALROFEN list of a job matrix.
	/// </summary>
	public class BrowseTempJALROFEN : System.Web.UI.Page
	{
        protected Admin.Controls.Header Header1;
        protected Admin.Controls.Navigator menu;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected Admin.Controls.TempJobMatrixInfo TempJobMatrixInfo1;
        protected Admin.Controls.TempMatrixJALROFEN TempMatrixJALROFEN1;
        protected System.Web.UI.WebControls.DropDownList dpdFilter;
        protected System.Web.UI.WebControls.Button btnGo;
        protected Admin.Controls.TempJALROFENControl TempJALROFENControl1;
        protected Admin.Controls.Footer Footer1;
			
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				TempJobMatrixInfo1.MgmtFuncID = getID( Request.QueryString["managementFunctionSid"] );
				TempJobMatrixInfo1.BusinessFuncID= getID( Request.QueryString["businessFunctionSid"] );
                TempJobMatrixInfo1.LevelID = getID(Request.QueryString["levelOfPositionSid"]);
				TempJobMatrixInfo1.IndustryID = getID( Request.QueryString["industrySid"] );

                // The argument order is management, level, business, industry, which differs from
                // the order the IDs are read above; the final 0 is the filter value.
                TempJALROFENControl1.DataSource = JobMatrixDAL.GetMatrixJALROFENList(TempJobMatrixInfo1.MgmtFuncID, TempJobMatrixInfo1.LevelID, TempJobMatrixInfo1.BusinessFuncID, TempJobMatrixInfo1.IndustryID, 0); 


				// Example: IDs 3, 0, 5 and 0 give "&management=3&level=0&business=5&industry=0".
				// The leading & lets the suffix be appended to a query string that already has a
				// parameter.
				string s = "&management=" + TempJobMatrixInfo1.MgmtFuncID.ToString();
				s += "&level=" + TempJobMatrixInfo1.LevelID.ToString();
				s += "&business=" + TempJobMatrixInfo1.BusinessFuncID.ToString();
				s += "&industry=" + TempJobMatrixInfo1.IndustryID.ToString();
                TempJALROFENControl1.EditArg = s;

                CommonFunctions commonFunctions = new CommonFunctions();

                TempMatrixJALROFEN1.ManagementFuncID = TempJobMatrixInfo1.MgmtFuncID;
                TempMatrixJALROFEN1.LevalID = TempJobMatrixInfo1.LevelID;
                TempMatrixJALROFEN1.BusinnessFuncID = TempJobMatrixInfo1.BusinessFuncID;
                TempMatrixJALROFEN1.IndustryID = TempJobMatrixInfo1.IndustryID;
                // The admin user's Sid comes from CommonFunctions and is stored with the four IDs.
                TempMatrixJALROFEN1.UserID = commonFunctions.GetAdminUser().Sid;
			}
		}

		private int getID( object val )
		{
			// Missing or empty values become 0; anything else must parse as an integer, so "7"
			// gives 7 and "abc" throws FormatException.
			if( val == null ) return 0;
			
			string str = val.ToString();
			if( str == "" ) return 0;

			return int.Parse( str );
		}

		protected void btnEdit_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Relies on TempMatrixJALROFEN1 keeping the IDs set on first load, since they are not read from
		/// the query string again here.
		/// </summary>
		protected void btnGo_Click(object sender, System.EventArgs e)
		{
            // SelectedIndex is the item's position, not its value, so the filter numbers follow
            // the order of the dropdown items.
            int filter = dpdFilter.SelectedIndex;
            TempJALROFENControl1.DataSource = JobMatrixDAL.GetMatrixJALROFENList(TempMatrixJALROFEN1.ManagementFuncID, TempMatrixJALROFEN1.LevalID, TempMatrixJALROFEN1.BusinnessFuncID, TempMatrixJALROFEN1.IndustryID, filter); 
		}
	}
}
