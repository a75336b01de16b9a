/*
 * Shows the job position chosen by the positionSid query value and keeps it in the company session
 * under DASHBOARD_POSITION_SID and DASHBOARD_POSITION. On the first request Page_Load reads the
 * Lingo resource. GetPositionDetailsFromPositionSid then gets the id from
 * GetPositionSidFromQueryString and asks CompanyDBUtil for the position, and the labels show its
 * sid and title. The lookup methods hand their own exceptions to ErrorHandler.HandleError and
 * return -1 or null instead. The grid helpers bind and read a list of OpenJobDetails rows.
 */
namespace Admin.Controls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Brilabex.Admin.Biz.Service;
	using Brilabex.Admin.Biz.Entity;
	using SciRec.CommonClasses;
	using SciRec.CommonClasses.SciRecCommonSession;
	
	/// <summary>
	///		Summary description for JobApplicants.
	/// </summary>
	public class JobApplicants : System.Web.UI.UserControl
	{
		private const int		RANK_COLUMN = 0;
		private const int		CANDIDATE_COLUMN = 1;
		private const int		SEARCH_RESULT_COLUMN = 2;
		private const int		HIDDEN_CANDIDATE_SID_COLUMN = 3;
		private const string	APPLICANTS = "Applicants";
		private const string	CANDIDATE_LONG_LIST_SUMMARY = "~/UI/Company/OpenJob/CandidateResumeSummary.aspx";
		protected System.Web.UI.WebControls.Label lblJobPositionSid;
		protected System.Web.UI.WebControls.Button btnSaveAsShortList;
		protected System.Web.UI.WebControls.DropDownList cmdSearchOptions;
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.WebControls.DataGrid dgLongList;
		protected System.Web.UI.WebControls.Label lblPositionCounts;
		protected System.Web.UI.WebControls.Label lblJobPositionName;
			 			
		private void Page_Load(object sender, System.EventArgs e)
		{
			
			string lingo = this.GetGlobalResourceObject("Resources","Lingo").ToString();
			try
			{
				Brilabex.Admin.Biz.Entity.Position position=null;
				if (!IsPostBack)
				{
					position = GetPositionDetailsFromPositionSid(lingo);
					if(null != position)
					{
						lblJobPositionSid.Text   = position.Sid.ToString();
						lblJobPositionName.Text = position.SummaryPositionTitle;
					}					
				}
			}
			catch(Exception exp)
			{
				ErrorHandler.HandleError(exp);
			}
		}

		private Brilabex.Admin.Biz.Entity.Position GetPositionDetailsFromPositionSid(string lingo)
		{
			Brilabex.Admin.Biz.Entity.Position position = null;
			try
			{
				// A missing or unparsable positionSid yields -1, which is still passed to the
				// lookup with the lingo value.
				int positionSid = GetPositionSidFromQueryString();
				System.Collections.ArrayList arrPosition = SciRec.DBUtils.CompanyDBUtil.retrievePosition(positionSid,lingo);
				if(null != arrPosition)
				{
					if(arrPosition.Count > 0)
					{
						// Only the first position returned is used, and it is stored in session as
						// DASHBOARD_POSITION before being returned.
						position = (Brilabex.Admin.Biz.Entity.Position)arrPosition[0]; 
						SciRec.CommonClasses.SciRecCommonSession.SciRecSession.SetCompanyItem("DASHBOARD_POSITION",Session, position); 
					}
				}
			}
			catch(Exception exp)
			{
				ErrorHandler.HandleError(exp);
			}
			return position;
		}

		private int GetPositionSidFromQueryString()
		{
			int positionSid = -1;
			string queryString= string.Empty;
			try
			{
				queryString = Request.QueryString.Get("positionSid");
				if(!string.IsNullOrEmpty(queryString))
				{
					// Convert.ToInt32 throws on text such as "12a"; the catch reports it and
					// positionSid keeps its -1 default, and the session value is written only
					// after a successful parse.
					positionSid = Convert.ToInt32(queryString);
					SciRec.CommonClasses.SciRecCommonSession.SciRecSession.SetCompanyItem("DASHBOARD_POSITION_SID",Session,positionSid);
				}
			}
			catch(Exception exp)
			{
				ErrorHandler.HandleError(exp);
			}
			return positionSid;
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
			this.dgLongList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgLongList_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		private void BindDataToGrid(System.Collections.ArrayList arrCandidates)
		{
			// A null list returns at once, and an empty one also leaves the grid and count label
			// as they were.
			if(null == arrCandidates)
			{
				return;
			}
			if(null != arrCandidates)
			{
				if(arrCandidates.Count > 0)
				{
					dgLongList.DataSource	= arrCandidates;
					dgLongList.DataBind();  
					// The count label shows the number of rows bound, e.g. 3 for a three-item
					// list.
					lblPositionCounts.Text = arrCandidates.Count.ToString();

				}
			}
		}
	
		private void dgLongList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// get the item type
			ListItemType itemType;
			try
			{
				itemType = e.Item.ItemType;
				// Header, footer and separator rows have no data item, so they are skipped; a
				// pager row goes on to the null check below.
				if (itemType == ListItemType.Header || itemType == ListItemType.Footer || itemType == ListItemType.Separator)
				{
					return;
				}

				object objLongList = null;
				Brilabex.Admin.Biz.Entity.OpenJobDetails objOpenJobDetails = null;

				try
				{
					objLongList = e.Item.DataItem;
					if(null != objLongList)
					{
						// A data item of any other type makes this cast throw, and the inner catch
						// reports it.
						objOpenJobDetails = (Brilabex.Admin.Biz.Entity.OpenJobDetails)objLongList;
					}

				}
				catch(Exception exp)
				{
					// cast failed
					ErrorHandler.HandleError(exp);
				}
			}
			catch(Exception exp)
			{
				ErrorHandler.HandleError(exp);
			}
		}
	}
}
