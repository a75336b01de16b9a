/*
 * Edits or adds one job goal: its name and whether it is displayed. GetGoal runs on every load,
 * including postbacks, so the goal object exists when submit_Click copies the form into it and
 * saves it under the job id from Session. Submit and cancel both clear the goal id in Session and
 * redirect to the goals list.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;

namespace Admin.Controls
{
	/// <summary>
	///		Summary description for JobGoalEdit.
	/// </summary>
	public class JobGoalEdit : BaseAdmin
	{
		protected System.Web.UI.WebControls.Label title;
		protected System.Web.UI.WebControls.TextBox name;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Button submit;
		protected System.Web.UI.WebControls.Button cancel;
		protected System.Web.UI.HtmlControls.HtmlTable Job;
		protected System.Web.UI.WebControls.CheckBox isDisplay;

		/// <summary>
		/// Set by the hosting page through GoalID; used only when Session holds no goal id.
		/// </summary>
		private int goalID = 0;
		private JobGoal goal = null;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			this.GetGoal();

			if (!Page.IsPostBack)
			{
				if (null != goal)
				{
					this.ShowPage();
				}
			}
		}

		private void submit_Click(object sender, System.EventArgs e)
		{
			this.goal.Name = this.name.Text;
			this.goal.IsDisplayed = this.isDisplay.Checked;
			
			// Session["JobID"] must hold an integer string; a missing or non-numeric value throws
			// here.
			JobGoalService.AddGoal(goal, int.Parse((string) Session["JobID"]), this.adminUser);

			this.BackToDisp();	
		}

		private void cancel_Click(object sender, System.EventArgs e)
		{
			this.BackToDisp();			
		}

		private void BackToDisp()
		{
			// An empty id sends the next visit to Add New mode unless GoalID is set.
			Session["GoalID"] = "";
			Response.Redirect(Request.ApplicationPath + "/Job/JobGoals.aspx");
		}

		protected void ShowPage()
		{
			this.name.Text = this.goal.Name;
			this.isDisplay.Checked = this.goal.IsDisplayed;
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
			this.submit.Click += new System.EventHandler(this.submit_Click);
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void GetGoal()
		{
			// Selection order: a non-empty Session id, e.g. "5", loads goal 5 for editing;
			// otherwise a positive GoalID property loads that goal; otherwise a blank goal is made
			// for adding.
			string id = (string) Session["GoalID"];

			if (null != id && id.Length > 0)
			{
				this.goalID = int.Parse(id);
				this.goal = new JobGoal(goalID);
				title.Text = "Edit";
			}
			else if (goalID > 0)
			{
				this.goal = new JobGoal(goalID);
				title.Text = "Edit";
			}
			else
			{
				this.goal = new JobGoal();
				title.Text = "Add New";
			}
		}

		public int GoalID
		{
			get
			{
				return this.goalID;
			}
			set
			{
				this.goalID = value;
			}
		}

		public bool IsSubmitButtonVisible
		{
			get
			{
				return this.submit.Visible;
			}
			set
			{
				this.submit.Visible = value;
			}
		}

		public bool IsCancelButtonVisible
		{
			get
			{
				return this.cancel.Visible;
			}
			set
			{
				this.cancel.Visible = value;
			}
		}
		public string Description
		{
			get
			{
				return name.Text;
			}
		}
		public bool IsDisplay
		{
			get
			{
				return isDisplay.Checked;
			}
		}
	}
}
