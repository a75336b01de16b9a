/*
 * Browses the JALROFEN master list, or one of its goals, responsibilities or winning-attributes
 * lists, in a shared JALROFENControl with an optional filter from FilterControl. The displayCode
 * query value selects the list through SetDisplayMode, and btnGo_Click changes it by redirecting
 * with a new displayCode. Page_Load decides when data is fetched: a plain request searches and
 * sets visibility at once, while a filter or reset postback hands Search to the filter control's
 * FilterCallBack. BindData routes each mode to its own fetch method; when IsFilterOn is set, the
 * fetch filters through ViewProperties and then unhooks the callback.
 */
namespace Admin.JobMatrix {
	using System;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using SciRec.CommonClasses;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;

	public class BrowseJALROFEN : System.Web.UI.Page {
		//control tags defined in ascx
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
		protected System.Web.UI.WebControls.DropDownList listType;
		protected System.Web.UI.WebControls.Button btnGo;

		/// <summary>
		/// These are per-request fields. IsFilterOn is set only when the filter button posted the
		/// form, and it decides whether the fetch methods apply the filter.
		/// </summary>
		int displayCode = 0;
		bool IsFilterOn = false;



		private DISPLAYMODE displayMode = DISPLAYMODE.UNKNOWN;


		private void Page_Load(object sender, System.EventArgs e) {
			if (!IsPostBack) {
				controlJALROFEN.PageName = "BrowseJALROFEN.aspx";
			}

			#region DisplayMode

			controlJALROFEN.ShowJALROFENType();

			// A missing displayCode shows the master list. Any other value must convert with
			// Convert.ToInt32, so non-numeric text throws; numbers other than 1 to 3 fall through
			// to UNKNOWN in SetDisplayMode.
			object itemValue = Request.QueryString["displayCode"];
			if (itemValue == null) {
				displayMode = DISPLAYMODE.UNKNOWN;
				displayCode = 0;
			}
			else {
				displayCode = Convert.ToInt32(itemValue);
			}
			SetDisplayMode(displayCode);
			#endregion
			// The filter control's posted button names are checked directly because Page_Load runs
			// before any click event. On those postbacks Search is attached to FilterCallBack
			// instead of running here, and SetVisibility is called only on the plain path below.
			// Reset leaves IsFilterOn false, so its search loads the unfiltered list.
			if (Request.Form["controlFilter$filterButton"] != null) {
				IsFilterOn = true;
				controlFilter.FilterCallBack += new Admin.Controls.FilterDelegate(this.Search);
			}
			else if (Request.Form["controlFilter$resetButton"] != null)
				controlFilter.FilterCallBack += new Admin.Controls.FilterDelegate(this.Search);
			else {
				Search();
				SetVisibility();
			}

		}

		#region Web Form Designer generated code

		protected override void OnInit(EventArgs e) {
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			btnGo.Click += new System.EventHandler(this.btnGo_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnGo_Click(object sender, System.EventArgs e) {

			// Each choice redirects with its own displayCode; "0" omits the value so the master
			// list shows. Any other value returns and leaves the page as it is.
			switch (listType.SelectedValue) {
				case "0":
					Response.Redirect("BrowseJALROFEN.aspx");
					break;
				case "1":
					Response.Redirect("BrowseJALROFEN.aspx?displayCode=1");
					break;
				case "2":
					Response.Redirect("BrowseJALROFEN.aspx?displayCode=2");
					break;
				case "3":
					Response.Redirect("BrowseJALROFEN.aspx?displayCode=3");
					break;
				default:
					return;
			}
		}

		void Search() {
			BindData();
		}

		private void BindData() {

			// The control's DisplayCode is set to the mode's number before its data source is
			// assigned. Every list is fetched with 0 as the matrix data set id.
			switch (displayMode) {
				case DISPLAYMODE.GOALS:
					// Goals
					controlJALROFEN.DisplayCode = 1;
					GetGoalsMaster(0);
					break;
				case DISPLAYMODE.RESPONSIBILITIES:
					// Responsibilities
					controlJALROFEN.DisplayCode = 2;
					GetResponsibilitiesMaster(0);
					break;
				case DISPLAYMODE.WINNINGATTRIBUTES:
					// Winning Attributes
					controlJALROFEN.DisplayCode = 3;
					GetWinningAttributesMaster(0);
					break;
				default:
					controlJALROFEN.DisplayCode = 0;
					GetJALROFENMaster();
					break;
			}
		}

		private void GetGoalsMaster(int matrixDataSetSid) {
			System.Collections.ArrayList goalsCollection = JobMatrixService.GetGoalsMaster(matrixDataSetSid);

			if (IsFilterOn) {
				Admin.Controls.ViewProperties goalsView = new Admin.Controls.ViewProperties(goalsCollection);
				goalsView.ApplyFilter(controlFilter.FilterColumnsListSelectedText, controlFilter.FilterStrTextBox, controlFilter.FilterOperand);
				controlJALROFEN.DataSource = goalsView.FilteredList;
				// A new delegate to the same method on the same instance compares equal to the one
				// added in Page_Load, so this removes it after a single filtered search.
				controlFilter.FilterCallBack -= new Admin.Controls.FilterDelegate(this.Search);
			}
			else {
				controlJALROFEN.DataSource = goalsCollection;
			}
		}

		private void GetResponsibilitiesMaster(int matrixDataSetSid) {
			System.Collections.ArrayList responsibilitiesCollection = JobMatrixService.GetResponsibilitiesMaster(matrixDataSetSid);

			if (IsFilterOn) {
				Admin.Controls.ViewProperties responsibilitiesView = new Admin.Controls.ViewProperties(responsibilitiesCollection);
				responsibilitiesView.ApplyFilter(controlFilter.FilterColumnsListSelectedText, controlFilter.FilterStrTextBox, controlFilter.FilterOperand);
				controlJALROFEN.DataSource = responsibilitiesView.FilteredList;
				controlFilter.FilterCallBack -= new Admin.Controls.FilterDelegate(this.Search);
			}
			else {
				controlJALROFEN.DataSource = responsibilitiesCollection;
			}
		}

		private void GetWinningAttributesMaster(int matrixDataSetSid) {
			System.Collections.ArrayList winningattrsCollection = JobMatrixService.GetWinningAttributesMaster(matrixDataSetSid);

			if (IsFilterOn) {
				Admin.Controls.ViewProperties winningattrView = new Admin.Controls.ViewProperties(winningattrsCollection);
				winningattrView.ApplyFilter(controlFilter.FilterColumnsListSelectedText, controlFilter.FilterStrTextBox, controlFilter.FilterOperand);
				controlJALROFEN.DataSource = winningattrView.FilteredList;
				controlFilter.FilterCallBack -= new Admin.Controls.FilterDelegate(this.Search);
			}
			else {
				controlJALROFEN.DataSource = winningattrsCollection;
			}
		}

		private void GetJALROFENMaster() {
			System.Collections.ArrayList jalrofenCollection = JobMatrixService.GetJALROFENMaster();

			if (IsFilterOn) {
				Admin.Controls.ViewProperties jalrofenView = new Admin.Controls.ViewProperties(jalrofenCollection);
				jalrofenView.ApplyFilter(controlFilter.FilterColumnsListSelectedText, controlFilter.FilterStrTextBox, controlFilter.FilterOperand);
				controlJALROFEN.DataSource = jalrofenView.FilteredList;
				controlFilter.FilterCallBack -= new Admin.Controls.FilterDelegate(this.Search);
			}
			else {
				controlJALROFEN.DataSource = jalrofenCollection;
			}
		}
		private void SetVisibility() {
			// An empty list shows only the message. Otherwise the list and the filter are shown,
			// and the filter's columns come from the list control when no filter is active.
			if (controlJALROFEN.Count == 0) {
				message.Visible = true;
			}
			else {
				controlJALROFEN.Visible = true;
				controlFilter.Visible = true;
				if (!IsFilterOn) {
					controlFilter.FilterColumnsDataSource = controlJALROFEN.ColumnList;
				}
			}
		}

		/// <summary>
		/// Any value other than 1 to 3 sets UNKNOWN and leaves lblTitle as it is.
		/// </summary>
		void SetDisplayMode(int displayCode) {
			switch (displayCode) {
				case 1:
					displayMode = DISPLAYMODE.GOALS;
					lblTitle.Text = "Search Goals";
					break;
				case 2:
					displayMode = DISPLAYMODE.RESPONSIBILITIES;
					lblTitle.Text = "Search Responsibilities";
					break;
				case 3:
					displayMode = DISPLAYMODE.WINNINGATTRIBUTES;
					lblTitle.Text = "Search Winning Attributes";
					break;
				default:
					displayMode = DISPLAYMODE.UNKNOWN;
					break;
			}
		}
	}
}
