using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace Admin.JobMatrix
{
	/// <summary>
	/// Summary description for MassMailtracking .
	/// </summary>
	public class MassMailtracking : System.Web.UI.Page
	{
		protected Controls.Header Header1;
		protected Controls.Navigator menu;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
		protected System.Web.UI.WebControls.DropDownList ddnHeardFromList;
		protected System.Web.UI.WebControls.Button buttonSearch;
		protected Controls.MassMailtracking MassMailtrackingControl;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div2;
		protected Controls.Footer Footer1;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Non-senior admins get a reduced menu by type: "0" gets the lite menu and "2" the
			// sales menu. Any other type, or a senior or missing flag, keeps the default menu.
			if (Convert.ToString(Session["SeniorAdmin"])=="false")
			{
				if (Convert.ToString(Session["AdminUserType"])=="0")
				{
					menu.SourceFile = "~/Controls/NavigatorMenuLite.xml";
				}
				if (Convert.ToString(Session["AdminUserType"])=="2")
				{
					menu.SourceFile ="~/Controls/NavigatorMenuSales.xml";
				}

			}

		}
	
		protected void buttonSearch_Click(object sender, System.EventArgs e)
		{
			// The control is made visible before it is filled. Both the selected value and its
			// display text are passed on.
			MassMailtrackingControl.Visible=true;
           MassMailtrackingControl.DisplayMass(ddnHeardFromList.SelectedValue,ddnHeardFromList.SelectedItem.Text);
		}
	
	}
}
