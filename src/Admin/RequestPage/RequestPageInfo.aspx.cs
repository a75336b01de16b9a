using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlTypes;
using Admin.JobMatrix;
using Brilabex.Admin.Biz.Entity;

namespace Admin.RequestPage
{
	/// <summary>
	/// Summary description for RequestPage.
	/// </summary>
	public class RequestPageInfo : System.Web.UI.Page
	{
		protected Admin.Controls.Navigator menu;
		protected Admin.Controls.JALROFENControl controlJALROFEN;
		protected Admin.Controls.FilterControl controlFilter;
		protected System.Web.UI.WebControls.Label message;
		protected System.Web.UI.WebControls.Label createNewHeaderMessage;
		protected System.Web.UI.WebControls.Button buttonAddJobGoal;
		protected System.Web.UI.WebControls.Panel pannelJobGoalEdit;
		protected System.Web.UI.WebControls.Button buttonJobResponsibility;
		protected System.Web.UI.WebControls.Panel panelJobResponsibilityEdit;
		protected System.Web.UI.WebControls.Button buttonJobWinningAttr;
		protected System.Web.UI.WebControls.Panel panelJobWinningAttrEdit;
		
		protected Admin.Controls.JobGoalEdit controlJobGoalEdit;
		protected Admin.Controls.JobResponsibilityEdit controlJobResponsibilityEdit;
		protected Admin.Controls.JobWinningAttrsEdit controlJobWinningAttrEdit;
		protected System.Web.UI.WebControls.Label headerMessage;
		protected System.Web.UI.WebControls.Label lblTitle;

	
		/// <summary>
		/// These fields are reset on every request, since each request gets a new page instance.
		/// displayMode starts as UNKNOWN and IsFilterOn as false.
		/// </summary>
		private int displayCode = 0;
		protected System.Web.UI.WebControls.DropDownList listType;
		
		protected System.Web.UI.WebControls.TextBox FilterStrTextBox;
		protected System.Web.UI.WebControls.DropDownList FilterColumnsList;
		protected System.Web.UI.WebControls.DropDownList FilterOperaterList;
		
		protected System.Web.UI.WebControls.DataGrid grdGetRequestPageInfo;
		protected System.Web.UI.WebControls.Button FilterButton;
		
		private bool IsFilterOn = false;
		private Admin.JobMatrix.DISPLAYMODE displayMode = Admin.JobMatrix.DISPLAYMODE.UNKNOWN;
		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent attaches the Load handler here, during Init, so it is in place when
		/// Load fires.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// do not put anything here!!!!!!!!!!!!!!!!!!
		}
		


		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}

		#endregion

		private void Search()
		{
			BindData();
		}

		private void BindData()
		{
		}

		private string GetParameterValue()
		{
			return "";
		}
	}
}
