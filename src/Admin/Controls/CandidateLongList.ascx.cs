#region namespace Section
using System;

using SciRec.CommonClasses;
using SciRecCommonSession = SciRec.CommonClasses.SciRecCommonSession;
using SciRec.DBUtils;
using Brilabex.Admin.Biz.Service;
using Brilabex.Admin.Biz.Entity;
#endregion

#region class definition section
namespace Admin.Controls
{
	/// <summary>
	/// Summary description for CandidateLongList.
	/// </summary>
	public class CandidateLongList : System.Web.UI.UserControl
	{
		#region Constants
		private const int RANK_COLUMN =0;
		private const int CANDIDATE_COLUMN =1;
		private const int SEARCH_RESULT_COLUMN =2;
		private const int INVITATION_STATUS_COLUMN =3;
		private const int HIDDEN_CANDIDATE_SID_COLUMN = 4;
		
		private const int ZERO = 0;
		private const int MAX_LOOP = 0;
		private const bool FIRSTBILL_SENT = true;
		private const int SEARCH_ATTEMPT_ONE = 1; 

		private const string CANDIDATE_LONG_LIST_SUMMARY="~/UI/Company/OpenJob/CandidateResumeSummary.aspx";
		#endregion
		#region SetupFile - Controls on the Page
		protected System.Web.UI.WebControls.DataGrid dgLongList;
		protected System.Web.UI.WebControls.Button btnOpenJobSpec;
		protected System.Web.UI.WebControls.Button btnActivateList;
		protected System.Web.UI.WebControls.Label lblJobPositionSid ;
		protected System.Web.UI.WebControls.Label lblJobPositionName ;
		protected System.Web.UI.WebControls.Label lblPositionCounts ;
		protected System.Web.UI.WebControls.Button btnClear;
		
		#endregion

		#region Page Load

		/// <summary>
		/// On the first request this loads the position named by the positionSid query value and
		/// binds its selected candidates. Every exception goes to ErrorHandler instead of failing
		/// the page.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The "Lingo" global resource supplies the locale for every data call. ToString throws
			// if the resource is missing, and the outer catch handles that.
			string locale=this.GetGlobalResourceObject("Resources", "Lingo").ToString();
			Position objPosition;
			System.Collections.ArrayList arrAllCandidates;
			
			try
			{
			
				// Data is fetched and bound only on the first load. On postbacks the grid shows
				// rows only through its view state.
				if( !IsPostBack )
				{	
					objPosition = GetPositionDetailsFromPositionSid(locale);
					if(null!=objPosition)
					{
						lblJobPositionSid.Text = objPosition.Sid.ToString(); ;
						lblJobPositionName.Text = objPosition.positionName;
					}

					
					try
					{
						arrAllCandidates = CompanyDBUtil.RetrieveOpenJobDetailsSelectedCandidates(objPosition.Sid, false,locale);
						BindDataToGrid(arrAllCandidates);
		
					}
					catch(Exception ex)
					{
						SciRec.CommonClasses.ErrorHandler.HandleError(ex); 
					}  
				}
			}
			catch(Exception ex)
			{
				SciRec.CommonClasses.ErrorHandler.HandleError(ex); 
			}  
		} 
       
		/// <summary>
		/// Returns the first position found for the query-string sid and caches it in session under
		/// DASHBOARD_POSITION. Returns null when the list is null or empty, or when the lookup
		/// throws.
		/// </summary>
		private Position GetPositionDetailsFromPositionSid(string lingo)
		{
			Position objPosition = null;
			try
			{
				int iPositionSid = GetPositionSidFromQueryString();

				System.Collections.ArrayList arrPositions = CompanyDBUtil.retrievePosition(iPositionSid,lingo);

				if(null != arrPositions)
					if(arrPositions.Count > 0)
					{
						objPosition = (Position)arrPositions[0]; 
						SciRecCommonSession.SciRecSession.SetCompanyItem("DASHBOARD_POSITION",this.Session,objPosition); 
					}
			}
			catch(Exception ex)
			{
				SciRec.CommonClasses.ErrorHandler.HandleError(ex); 
			}

			return objPosition;
		}
		/// <summary>
		/// Returns -1 for non-numeric or out-of-range text, such as "12a" or "3000000000", because
		/// ToInt32 throws and the catch keeps the default. A missing parameter gives null, which
		/// passes the empty-string check; Convert.ToInt32(null) returns 0, so 0 is stored and
		/// returned.
		/// </summary>
		private int GetPositionSidFromQueryString()
		{
			int iPositionSid = -1;
			string  sPositionSid = string.Empty;

			try
			{
				sPositionSid = Request.QueryString.Get("positionSid");

				if(string.Empty != sPositionSid)
				{
					iPositionSid = System.Convert.ToInt32(sPositionSid);
				SciRecCommonSession.SciRecSession.SetCompanyItem ("DASHBOARD_POSITION_SID", Session, iPositionSid);
				}
			}
			catch(Exception ex)
			{
				SciRec.CommonClasses.ErrorHandler.HandleError(ex); 
			}

			return iPositionSid;
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// Page_Load and the ItemDataBound handler are private and are attached only through
		/// InitializeComponent.
		/// </summary>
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
		
		#region BindDataToGrid
		/// <summary>
		/// This function binds data to the grid of CandidateData Object
		/// </summary>
		/// <param name="arrCandidates"></param>
		private void BindDataToGrid(System.Collections.ArrayList arrCandidates)
		{
			// A null or empty list leaves the grid, the count label and the session entry
			// unchanged.
			if (null == arrCandidates) return;
			if(null != arrCandidates)
			{
				if(arrCandidates.Count > 0)
				{
					lblPositionCounts.Text = arrCandidates.Count.ToString();
					dgLongList.DataSource = arrCandidates;
					dgLongList.DataBind();
					// The bound list is also cached in session under DASHBOARD_SHORT_LIST.
					SciRecCommonSession.SciRecSession.SetCompanyItem ("DASHBOARD_SHORT_LIST", Session, arrCandidates);

					
				}
			}
		}
		#endregion

		#region dgLongList_ItemDataBound
		/// <summary>
		/// Header, footer and separator rows have no data item, so they are skipped. For other
		/// rows, a DataItem that is not an OpenJobDetails fails the cast, and that failure is
		/// logged.
		/// </summary>
		private void dgLongList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			try
			{
				System.Web.UI.WebControls.ListItemType liType = e.Item.ItemType ;
				switch (liType) 
				{  
					case System.Web.UI.WebControls.ListItemType.Header:  
					case System.Web.UI.WebControls.ListItemType.Footer:     
					case System.Web.UI.WebControls.ListItemType.Separator:      
						return;  
				} 
			
				object obj = null;
				Brilabex.Admin.Biz.Entity.OpenJobDetails odDetails=null;
				
				try
				{
					obj=e.Item.DataItem;
					if(null != obj)
					{
						odDetails=(Brilabex.Admin.Biz.Entity.OpenJobDetails)obj;
					}//End-If Candidate Object not null
				}
				catch(Exception ex)
				{
					SciRec.CommonClasses.ErrorHandler.HandleError(ex); 
				}
					
					

			}
			catch(Exception ex)
			{
				SciRec.CommonClasses.ErrorHandler.HandleError(ex); 
			}
		}
		#endregion
	}
}
#endregion
