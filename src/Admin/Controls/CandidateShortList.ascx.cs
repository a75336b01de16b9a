namespace Admin.Controls {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using SciRec.CommonClasses;
	using SciRecCommonSession = SciRec.CommonClasses.SciRecCommonSession;
	using SciRec.DBUtils;
	using Brilabex.Admin.Biz.Entity;

	/// <summary>
	/// Short Listed candidate for a position.
	/// </summary>
	public class CandidateShortList : System.Web.UI.UserControl {
		/// <summary>
		/// These indexes must follow the column order of dgLongList.
		/// </summary>
		private const int RANK_COLUMN = 0;
		private const int CANDIDATE_COLUMN = 1;
		private const int SEARCH_RESULT_COLUMN = 2;
		private const int INVITATION_STATUS_COLUMN = 3;
		private const int HIDDEN_CANDIDATE_SID_COLUMN = 4;
		private const string CANDIDATE_LONG_LIST_SUMMARY = "~/UI/Company/OpenJob/CandidateResumeSummary.aspx";
		private const int ZERO = 0;
		private const int MAX_LOOP = 0;
		private const bool FIRSTBILL_SENT = true;
		private const int SEARCH_ATTEMPT_ONE = 1;	
		protected System.Web.UI.WebControls.DataGrid dgLongList;
		protected System.Web.UI.WebControls.Button btnOpenJobSpec;
		protected System.Web.UI.WebControls.Button btnActivateList;

		protected System.Web.UI.WebControls.Label lblJobPositionSid;
		protected System.Web.UI.WebControls.Label lblJobPositionName;
		protected System.Web.UI.WebControls.Label lblPositionCounts;
		protected System.Web.UI.WebControls.Button btnClear;
		
		/// <summary>
		/// Data is loaded only on the first request. On postback nothing is reloaded, and the grid
		/// keeps what view state restored.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e) {
			string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString(); ;
			Brilabex.Admin.Biz.Entity.Position position;
			System.Collections.ArrayList arrCandidates;
			Exception ex;
				
			try {
				if (!IsPostBack) {
					// Get Position Details from Sid
					position = GetPositionDetailsFromPositionSid(lingo);

					if (null != position) {
						lblJobPositionSid.Text = position.Sid.ToString();
						lblJobPositionName.Text = position.positionName;
					}

					try {

						// Get 10 Best Matches for this position (when position was active)
						// Search Date, First Search = true, SearchAttempt = 1
						arrCandidates = CompanyDBUtil.RetrieveOpenJobDetailsSelectedCandidates(position.Sid,true,lingo);
						BindDataToGrid(arrCandidates);
					} catch (Exception exception) {
						ex = exception;
						ErrorHandler.HandleError(ex);
					}
				}
			} catch (Exception exception) {
				ex = exception;
				ErrorHandler.HandleError(ex);
			}
		}
		
		/// <summary>
		/// GetPositionDetailsFromPositionSid.
		/// </summary>
		/// <return></return>
		private Position GetPositionDetailsFromPositionSid(string lingo) {
			Position position = null;

			// Check Querystring for Sid
			try 
			{
				int positionSid = GetPositionSidFromQueryString();
			
				System.Collections.ArrayList arrPositions = CompanyDBUtil.retrievePosition(positionSid,lingo);
				
				if (null != arrPositions) 
				{

					if (0 < arrPositions.Count) 
					{
						// If several rows come back, only the first is used.
						position = (Position) arrPositions[0];

						// Store hold in session for history
						SciRecCommonSession.SciRecSession.SetCompanyItem("DASHBOARD_POSITION",Session,position);
					}
				}
			}
			catch ( Exception exception) 
			{
				ErrorHandler.HandleError(exception);
			}

			return position;
		}
		
		/// <summary>
		/// GetPositionSidFromQueryString.
		/// </summary>
		/// <return></return>
		private int GetPositionSidFromQueryString() {
		
			int positionSid = -1;
			string positionSidFromQueryString = "";

			// Check Querystring for Sid			
			try 
			{
				positionSidFromQueryString = Request.QueryString.Get("positionSid");
				if ("" != positionSidFromQueryString) 
				{
					positionSid = System.Convert.ToInt32(positionSidFromQueryString);

					// Store position sid in session for history
					SciRecCommonSession.SciRecSession.SetCompanyItem("DASHBOARD_POSITION_SID",Session,positionSid);
				}
			}
			catch (Exception exception) 
			{
				ErrorHandler.HandleError(exception);
			}

			return positionSid;
		}
		
		#region Web Form Designer generated code

		override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {    
			this.dgLongList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgLongList_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// A null or empty list leaves the grid, the count label and the session untouched. Only a
		/// non-empty list is bound and cached under DASHBOARD_SHORT_LIST.
		/// </summary>
		private void BindDataToGrid(System.Collections.ArrayList arrCandidates) {

			if (null == arrCandidates) {
				// Invitations not sent yet
			} else if (null != arrCandidates) {

				if (0 < arrCandidates.Count) {

					lblPositionCounts.Text = arrCandidates.Count.ToString();

					// Bind Data
					dgLongList.DataSource = arrCandidates;
					dgLongList.DataBind();

					// Store hold in session for history
					SciRecCommonSession.SciRecSession.SetCompanyItem("DASHBOARD_SHORT_LIST",Session,arrCandidates);					
				}
			}
		}

		/// <summary>
		/// Header, footer and separator rows carry no data item, so they are skipped. For other
		/// rows, a failed cast to OpenJobDetails goes to ErrorHandler, and the remaining rows still
		/// bind.
		/// </summary>
		private void dgLongList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e) {
			ListItemType listItemType;
			System.Object objectItem;
			OpenJobDetails openJobDetails;
			Exception ex;	

			try {
				listItemType = e.Item.ItemType;
				switch (listItemType) {
					case ListItemType.Header:
					case ListItemType.Footer:
					case ListItemType.Separator:
						break;
					default:
						// Get the details this row is bound to
						objectItem=null;
						openJobDetails=null;
						
						try {
							objectItem = e.Item.DataItem;

							if (null != objectItem) {
								openJobDetails = (OpenJobDetails) objectItem;
							}
						} catch (Exception exception) {
							ex = exception;
							ErrorHandler.HandleError(ex);
						}
						break;
				}		
			} catch (Exception exception) {
				ex = exception;
				ErrorHandler.HandleError(ex);
			}
		}
	}
}
