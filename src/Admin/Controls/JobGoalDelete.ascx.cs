namespace Admin.Controls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;
	using Brilabex.Admin.Framework;

	/// <summary>
	///		Summary description for JobGoalDelete.
	/// </summary>
	public class JobGoalDelete : BaseAdmin
	{
		protected System.Web.UI.WebControls.Label name;
		protected System.Web.UI.WebControls.Label deleteConfirm;
		protected System.Web.UI.WebControls.CheckBox isDisplayted;
		private int goalID = 0;
		private JobGoal goal;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlTable table1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The goal is loaded on every request so btnSubmit_Click can delete it on postback.
			// The name label is filled only on the first request.
			GetGoal();
			if(!IsPostBack)
			{
				if(goal!=null)
				{
					ShowPage();
				}
			}
		}

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			// With no GoalID in session there is no goal, so nothing is deleted and the page just
			// returns to the list.
			if(goal != null)
			{
				JobGoalService.DeleteGoal( goal, adminUser);
			}
			this.BackToDisp();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.BackToDisp();
		}

		/// <summary>
		/// ShowPage
		/// </summary>
		protected void ShowPage()
		{
			name.Text = goal.Name;
		}

		/// <summary>
		/// Loads the goal if any.
		/// </summary>
		private void GetGoal()
		{
			string goalID = (string)Session["GoalID"];
			// An empty string counts as no selection. BackToDisp writes "" so each selection is
			// used only once.
			if(goalID!=null && goalID.Length>0)
			{
				this.goalID = int.Parse(goalID);
				goal = new JobGoal(this.goalID);
				deleteConfirm.Text = "Delete Confirmation";

			}
			
		}

		/// <summary>
		/// Redirect the page to the search page
		/// </summary>
		private void BackToDisp()
		{
			Session["GoalID"] = "";
			Response.Redirect(Request.ApplicationPath + "/Job/JobGoals.aspx");
		}

		
	
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
