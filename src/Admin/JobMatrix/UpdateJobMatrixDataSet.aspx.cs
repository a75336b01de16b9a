using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Biz.Service;

namespace Admin.JobMatrix
{
	/// <summary>
	/// Summary description for UpdateJobMatrix.
	/// </summary>
	public class UpdateJobMatrix : System.Web.UI.Page
	{
		protected Controls.Navigator menu;
		protected Controls.UpdateMatrixDataSetControl controlUpdateMatrixDataSet;
		protected System.Web.UI.WebControls.Button buttonAddNewMatrixDataSet;

		/// <summary>
		/// 0 means a new data set; a nonzero ID from the query string means the existing one is
		/// updated.
		/// </summary>
		private int sid = 0;
		private int managementFunctionSid = 0;
		private int businessFunctionSid = 0;
		private int levelOfPositionSid = 0;
		private int industrySid = 0;
		private void Page_Load(object sender, System.EventArgs e)
		{
			GetContextInformation();		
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
			this.Load += new System.EventHandler(this.Page_Load);			 
		}
		#endregion

		/// <summary>
		/// Each classification id comes from Context.Items when another page transfers here, and
		/// from ViewState on later postbacks. The value found is written back to ViewState so it
		/// survives further postbacks; with neither source it stays 0.
		/// </summary>
		private void GetContextInformation()
		{
			// Convert.ToInt32 throws on a non-numeric ID.
			object obj = Request.QueryString["ID"];
			if ( obj != null)
				sid = System.Convert.ToInt32(obj);
			
			obj = this.Context.Items["managementFunctionSid"];
			if ( obj == null)
				obj = ViewState["managementFunctionSid"];
			if ( obj != null)
				ViewState["managementFunctionSid"] = managementFunctionSid = System.Convert.ToInt32(obj);

			obj = this.Context.Items["businessFunctionSid"];
			if ( obj == null)
				obj = ViewState["businessFunctionSid"];
			if ( obj != null)
				ViewState["businessFunctionSid"] = businessFunctionSid = System.Convert.ToInt32(obj);

			obj = this.Context.Items["levelOfPositionSid"];
			if ( obj == null)
				obj = ViewState["levelOfPositionSid"];
			if ( obj != null)
				ViewState["levelOfPositionSid"] = levelOfPositionSid = System.Convert.ToInt32(obj);

			obj = this.Context.Items["industrySid"];
			if ( obj == null)
				obj = ViewState["industrySid"];
			if ( obj != null)
				ViewState["industrySid"] = industrySid = System.Convert.ToInt32(obj);
		}


		/// <summary>
		/// Items.Add throws on a duplicate key, so this may run at most once per request.
		/// </summary>
		private void SetContextInformation()
		{
			this.Context.Items.Add("managementFunctionSid", managementFunctionSid);
			this.Context.Items.Add("businessFunctionSid", businessFunctionSid);
			this.Context.Items.Add("levelOfPositionSid", levelOfPositionSid);
			this.Context.Items.Add("industrySid", industrySid);


		}

		private bool CreateJobMatrix()
		{
			int newJobMatrixDataSetSid = 0;
			// The order here is management, level, business, industry, which differs from the
			// parameter order. For example, management 1, business 2, level 3 and industry 4 gives
			// "1,3,2,4".
			string classification = string.Format("{0},{1},{2},{3}", managementFunctionSid, levelOfPositionSid, businessFunctionSid, industrySid);	

			// Insert and update receive the same values; only the id differs, since insert always
			// gets 0.
			if (sid == 0)
			{
				return InsertJobMatrixDataSet(0,controlUpdateMatrixDataSet.Description,classification,managementFunctionSid, businessFunctionSid,
					levelOfPositionSid, industrySid, controlUpdateMatrixDataSet.Active, 0, 0, ref newJobMatrixDataSetSid);

			}
			else
			{
				return UpdateJobMatrixDataSet(sid,controlUpdateMatrixDataSet.Description,classification,managementFunctionSid, businessFunctionSid,
					levelOfPositionSid, industrySid, controlUpdateMatrixDataSet.Active, 0, 0, ref newJobMatrixDataSetSid);

			}

			

		}

		private bool InsertJobMatrixDataSet( int sid, string description, string classification, int managementFunctionSid, int businessFunctionSid,
			int levelOfPositionSid, int industrySid, bool isActive, int enteredBy, int updatedBy, ref int newJobMatrixDataSetSid)
		{

			return JobMatrixService.InsertJobMatrixDataSet(sid,description, classification, managementFunctionSid, businessFunctionSid,
					levelOfPositionSid, industrySid, isActive, enteredBy, updatedBy, ref newJobMatrixDataSetSid);
	
		}


		private bool UpdateJobMatrixDataSet( int sid, string description, string classification, int managementFunctionSid, int businessFunctionSid,
			int levelOfPositionSid, int industrySid, bool isActive, int enteredBy, int updatedBy, ref int newJobMatrixDataSetSid)
		{

			return JobMatrixService.UpdateJobMatrixDataSet(sid, description, classification, managementFunctionSid, businessFunctionSid,
				levelOfPositionSid, industrySid, isActive, enteredBy, updatedBy, ref newJobMatrixDataSetSid);
	
		}
		
	}
}
