/*
 * Lists rows from the sp_retrieveJALROFEN stored procedure in a paged DataGrid, and writes the
 * checked rows to an XML file that is sent as a download. The rows are filtered by data type,
 * creator, date range, export flag and a matrix data set. getMatrixId finds the matrix data set by
 * matching four ids from the query string against MatrixDataSet. Checkbox state survives paging
 * through the "pagedata" hashtable in ViewState: saveIndexChange records the shown page's checks
 * before the index moves, and grdExportToXml_ItemDataBound restores them when a page is rebound.
 * matrixDataBind resets to the first page and binds, while matrixDataBind2 only sets the source,
 * so callers can pick the page before binding.
 */
namespace Admin.Controls {
	using System;
	using System.Data;
	using System.Configuration;
	using System.Collections;
	using System.Collections.Generic;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	using System.Web.UI.HtmlControls;
	using SciRec.CommonClasses;

	using System.IO;
	using KWLDao;
	using Microsoft.ApplicationBlocks.Data;
	using System.Data.SqlClient;

	/// <summary>
	///		Summary description for ExportToXml.
	/// </summary>
	public class ExportToXml : System.Web.UI.UserControl {
		#region AJAX controls
		protected System.Web.UI.WebControls.DropDownList drpDataType;
		protected System.Web.UI.WebControls.DropDownList drpCreateBy;
		protected Infragistics.WebUI.WebSchedule.WebDateChooser datefromcontrol;
		protected Infragistics.WebUI.WebSchedule.WebDateChooser datetocontrol;
		protected System.Web.UI.WebControls.DropDownList drpIsExported;
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.WebControls.DataGrid grdExportToXml;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Button btnExport;
		#endregion AJAX controls

		private System.Web.UI.WebControls.Label lblMatrixSid = null;

		private string getMatrixId()
		{
			string matrixid = string.Empty;
			// ExecuteScalar returns the first column of the first matching row. With no match,
			// Convert.ToString yields an empty string, and matrixDataBind then sends that empty id
			// as NULL.
			string strSql = "SELECT s.sid FROM [MatrixDataSet] s " +
				" WHERE s.managementFunctionSid =@managementFunctionSid AND s.businessFunctionSid   = @businessFunctionSid " +
				" AND s.levelOfPositionSid    = @levelOfPositionSid AND s.industrySid = @industrySid";
			SqlParameter[] sp = new SqlParameter[] { 
				new SqlParameter("@managementFunctionSid",SqlDbType.Int),
				new SqlParameter("@businessFunctionSid",SqlDbType.Int),
				new SqlParameter("@levelOfPositionSid",SqlDbType.Int),
				new SqlParameter("@industrySid",SqlDbType.Int)
			};
			// getID turns a missing or empty query value into 0, so an absent id is matched as 0
			// rather than ignored.
			sp[0].Value = getID(Request.QueryString["managementFunctionSid"]);
			sp[1].Value = getID(Request.QueryString["businessFunctionSid"]);
			sp[2].Value = getID(Request.QueryString["levelOfPositionSid"]);
			sp[3].Value = getID(Request.QueryString["industrySid"]);

			using (SqlConnection conn = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString()))
			{
				matrixid = Convert.ToString(SqlHelper.ExecuteScalar(conn, CommandType.Text, strSql, sp));
			}
			return matrixid;
		}

		/// <summary>
		/// Binds the grid with the sp_retrieveJALROFEN rows; an empty filter value is sent as NULL. The
		/// grid always starts on the first page.
		/// </summary>
		private void matrixDataBind(
			string dataType,string createBy,
			string fromDate,string toDate,string hasExported,string matirxId)
		{
			SqlParameter sp_matirxId = new SqlParameter("@matrixid", SqlDbType.VarChar, 20);
			if (!string.IsNullOrEmpty(matirxId))
			{
				sp_matirxId.Value = matirxId;
			}
			else
			{
				sp_matirxId.Value = DBNull.Value;
			}
			SqlParameter sp_dataType = new SqlParameter("@datatype", SqlDbType.VarChar, 20);
			if (!string.IsNullOrEmpty(dataType))
			{
				sp_dataType.Value = dataType;
			}
			else
			{
				sp_dataType.Value = DBNull.Value;
			}
			SqlParameter sp_createdBy = new SqlParameter("@createby", SqlDbType.VarChar, 20);
			if (!string.IsNullOrEmpty(createBy))
			{
				sp_createdBy.Value = createBy;
			}
			else
			{
				sp_createdBy.Value = DBNull.Value;
			}
			SqlParameter sp_dateFrom = new SqlParameter("@fromdate", SqlDbType.VarChar, 20);
			if (!string.IsNullOrEmpty(fromDate))
			{
				sp_dateFrom.Value = fromDate;
			}
			else
			{
				sp_dateFrom.Value = DBNull.Value;
			}
			SqlParameter sp_dateTo = new SqlParameter("@todate", SqlDbType.VarChar, 20);
			if (!string.IsNullOrEmpty(toDate))
			{
				sp_dateTo.Value = toDate;
			}
			else
			{
				sp_dateTo.Value = DBNull.Value;
			}

			// Unlike the other filters, the export flag is passed as given, so an empty selection
			// reaches the procedure as an empty string rather than NULL; the parameter holds one
			// character.
			SqlParameter sp_exported = new SqlParameter("@hasexported", SqlDbType.VarChar, 1);
			sp_exported.Value=hasExported;
			
			string rtn="sp_retrieveJALROFEN";
			string conStr=ConfigurationManager.AppSettings["ConnectionString"].ToString();
			int cmdType=(int)CommandType.StoredProcedure;
			DataTable dt = XMLDao.GetTableFromDB(rtn, conStr, (CommandType)cmdType, sp_dataType,sp_createdBy,sp_dateFrom,
				sp_dateTo,sp_exported,sp_matirxId);

			grdExportToXml.DataSource = dt;
			grdExportToXml.CurrentPageIndex = 0;
			// DataKeyField must be set before DataBind so that DataKeys holds each row's mgrsid.
			// btnExport_ButtonClick reads those keys by row index.
			grdExportToXml.DataKeyField = "mgrsid";
			grdExportToXml.DataBind();

		}

		protected void Page_Load(object sender, System.EventArgs e) {
			if (!IsPostBack)
			{
				// No filter values are passed on first load; only the matrix set chosen by the
				// query string narrows the list.
				matrixDataBind("","","","","",getMatrixId());

				lblMessage.Text = "";
			}
		}

		/// <summary>
		/// A null or empty value maps to 0. Any other text must parse as an int, or int.Parse
		/// throws.
		/// </summary>
		private int getID(object val) {
			if (val == null)
				return 0;
			else {
				string Id = val.ToString();

				if (Id == "")
					return 0;
				else
					return int.Parse(Id);
			}
		}

		private string matrixName(int matrixId) {
			string matrixName1 = (matrixId / 3) == 0 ? "Managerial" : "Support";
			string matrixName2 = (matrixId % 3) == 0 ? "Services" :
				(matrixId % 3) == 1 ? "Manufacturing" :
				"Services & Manufacturing";

			return matrixName1 + " / " + matrixName2;
		}

		protected void btnSearch_ButtonClick(object sender, System.EventArgs e) {
			//clear the lbl text
			lblMessage.Text = "";
			// A new search can put different rows on each page index, so checks remembered from
			// the previous result set are dropped.
			this.ViewState["pagedata"] = null;
			string fromDate = "";
			string toDate = "";
			// The range applies only when both date choosers have a value; if either is empty,
			// both strings stay empty and both parameters become NULL. Dates go to the procedure
			// as invariant yyyy-MM-dd strings, and the end date is moved one day later before
			// formatting.
			if (datefromcontrol.Value != null && datetocontrol.Value != null)
			{
				string formatter = "yyyy-MM-dd";
				fromDate = Convert.ToDateTime(datefromcontrol.Value.ToString()).ToString(formatter, System.Globalization.DateTimeFormatInfo.InvariantInfo);
				DateTime date = Convert.ToDateTime(datetocontrol.Value.ToString());
				date = date.AddDays(1);
				toDate = date.ToString(formatter, System.Globalization.DateTimeFormatInfo.InvariantInfo);
			}
			matrixDataBind(drpDataType.SelectedValue, drpCreateBy.SelectedValue, fromDate, toDate, drpIsExported.SelectedValue,getMatrixId());
		}
		protected void btnExport_ButtonClick(object sender, System.EventArgs e) {
			List<object> mgrsid = new List<object>();
			string selectted = string.Empty;
			int selectededCount = 0;
			// PageCount comes from the grid as last bound. The loop then rebinds each page in turn
			// so that Items holds that page's rows and ItemDataBound reapplies its saved checks.
			int pages = grdExportToXml.PageCount;
			for (int i = 0; i < pages; i++)
			{
				// On the first pass this saves the checks of the page the user was viewing, under
				// that page's index. On later passes it saves the page just restored, which leaves
				// its entry unchanged.
				saveIndexChange();
				grdExportToXml.CurrentPageIndex = i;
				string fromDate = "";
				string toDate = "";
				if (datefromcontrol.Value != null && datetocontrol.Value != null)
				{
					string formatter = "yyyy-MM-dd";
					fromDate = Convert.ToDateTime(datefromcontrol.Value.ToString()).ToString(formatter, System.Globalization.DateTimeFormatInfo.InvariantInfo);
					DateTime date = Convert.ToDateTime(datetocontrol.Value.ToString());
					date = date.AddDays(1);
					toDate = date.ToString(formatter, System.Globalization.DateTimeFormatInfo.InvariantInfo);
				}
				matrixDataBind2(drpDataType.SelectedValue, drpCreateBy.SelectedValue, fromDate, toDate, drpIsExported.SelectedValue,getMatrixId());
				grdExportToXml.DataBind();

				// Items holds only the current page's rows, so j indexes both Items and DataKeys
				// for that page.
				for (int j = 0; j < grdExportToXml.Items.Count; j++)
				{
					DataGridItem item = grdExportToXml.Items[j];
					CheckBox chk = (CheckBox)item.FindControl("chkSelect");
					Label lb=(Label)item.FindControl("hasExported");
					if (chk != null && chk.Checked)
					{
						mgrsid.Add(grdExportToXml.DataKeys[j].ToString());
					}
				}
			}
			// When at least one row is checked, the collected mgrsid values and the matrix id go
			// to XMLDao.GetResourceDataSet. The result is written to the ExportDir folder under a
			// 17-digit timestamp name with an .xml extension.
			if (mgrsid.Count > 0)
			{
				string matirxId=getMatrixId();
				DataSet ds = XMLDao.GetResourceDataSet(matirxId, mgrsid,ConfigurationManager.AppSettings["ConnectionString"].ToString());
				string outputDir = ConfigurationManager.AppSettings["ExportDir"];
				string date = DateTime.Now.ToString("yyyyMMddHHmmssfff");
				string filePath=Path.Combine(outputDir, date);
				ds.WriteXml(filePath+".xml");
				
				FileInfo fi=new FileInfo(filePath+".xml");
				if (fi.Exists)
				{
					lblMessage.Text = "Export data successfully！";
					
					// The file is streamed as an octet-stream attachment. Response.End stops the
					// request here, so the page is not rendered on this path and the success
					// message above does not reach the browser.
					Response.Clear();
					Response.AddHeader("Content-Disposition", "attachment; filename=" + Server.UrlEncode(fi.Name));
					Response.AddHeader("Content-Length", fi.Length.ToString());
					Response.ContentType = "application/octet-stream";

					Response.Filter.Close();
					Response.WriteFile(fi.FullName);
					Response.End();
				}
			}
			else
			{
				lblMessage.Text = "Please select the data which isn't imported！";
			}
		}
		/// <summary>
		/// The stored string for a page starts with a space, so row n's flag sits at position n+1.
		/// For example, " 010" checks only row 1. Pages that have never been saved are left as the
		/// template renders them.
		/// </summary>
		protected void grdExportToXml_ItemDataBound(Object sender, DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				if (this.ViewState["pagedata"] != null)
				{
					Hashtable ht = (Hashtable)this.ViewState["pagedata"];
					if (ht.Contains(grdExportToXml.CurrentPageIndex))
					{
						CheckBox chk = (CheckBox)e.Item.FindControl("chkSelect");
						chk.Checked = ht[grdExportToXml.CurrentPageIndex].ToString()[e.Item.ItemIndex+1].ToString() == "1" ? true : false;
					}
				}
			}
		}

		/// <summary>
		/// The outgoing page's checks are saved under the old index before the index changes. The
		/// new page is then bound using the filter controls' current values, which may differ from
		/// those of the last search.
		/// </summary>
		protected void grdExportToXml_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			saveIndexChange();
			grdExportToXml.CurrentPageIndex = e.NewPageIndex;

			string fromDate = "";
			string toDate = "";
			if (datefromcontrol.Value != null && datetocontrol.Value != null)
			{
				string formatter = "yyyy-MM-dd";
				fromDate = Convert.ToDateTime(datefromcontrol.Value.ToString()).ToString(formatter, System.Globalization.DateTimeFormatInfo.InvariantInfo);
				DateTime date = Convert.ToDateTime(datetocontrol.Value.ToString());
				date = date.AddDays(1);
				toDate = date.ToString(formatter, System.Globalization.DateTimeFormatInfo.InvariantInfo);
			}

			matrixDataBind2(drpDataType.SelectedValue, drpCreateBy.SelectedValue, fromDate, toDate, drpIsExported.SelectedValue, getMatrixId());
			grdExportToXml.DataBind();
		}

		/// <summary>
		/// Builds the same parameters as matrixDataBind but leaves CurrentPageIndex and DataBind to
		/// the caller, so a page index set before the call is kept.
		/// </summary>
		private void matrixDataBind2(
			string dataType,string createBy,
			string fromDate,string toDate,string hasExported,string matirxId)
		{
			SqlParameter sp_matirxId = new SqlParameter("@matrixid", SqlDbType.VarChar, 20);
			if (!string.IsNullOrEmpty(matirxId))
			{
				sp_matirxId.Value = matirxId;
			}
			else
			{
				sp_matirxId.Value = DBNull.Value;
			}
			SqlParameter sp_dataType = new SqlParameter("@datatype", SqlDbType.VarChar, 20);
			if (!string.IsNullOrEmpty(dataType))
			{
				sp_dataType.Value = dataType;
			}
			else
			{
				sp_dataType.Value = DBNull.Value;
			}
			SqlParameter sp_createdBy = new SqlParameter("@createby", SqlDbType.VarChar, 20);
			if (!string.IsNullOrEmpty(createBy))
			{
				sp_createdBy.Value = createBy;
			}
			else
			{
				sp_createdBy.Value = DBNull.Value;
			}
			SqlParameter sp_dateFrom = new SqlParameter("@fromdate", SqlDbType.VarChar, 20);
			if (!string.IsNullOrEmpty(fromDate))
			{
				sp_dateFrom.Value = fromDate;
			}
			else
			{
				sp_dateFrom.Value = DBNull.Value;
			}
			SqlParameter sp_dateTo = new SqlParameter("@todate", SqlDbType.VarChar, 20);
			if (!string.IsNullOrEmpty(toDate))
			{
				sp_dateTo.Value = toDate;
			}
			else
			{
				sp_dateTo.Value = DBNull.Value;
			}

			SqlParameter sp_exported = new SqlParameter("@hasexported", SqlDbType.VarChar, 1);
			sp_exported.Value=hasExported;
			
			string rtn="sp_retrieveJALROFEN";
			string conStr=ConfigurationManager.AppSettings["ConnectionString"].ToString();
			int cmdType=(int)CommandType.StoredProcedure;
			DataTable dt = XMLDao.GetTableFromDB(rtn, conStr, (CommandType)cmdType, sp_dataType,sp_createdBy,sp_dateFrom,
				sp_dateTo,sp_exported,sp_matirxId);

			grdExportToXml.DataSource = dt;
			grdExportToXml.DataKeyField = "mgrsid";
		}

		/// <summary>
		/// Encodes the current page's checkboxes as a leading space followed by one '0' or '1' per
		/// row in display order; three rows with only the second checked give " 010". The string is
		/// stored under the current page index, replacing any earlier entry for that page.
		/// </summary>
		public void saveIndexChange() {
			string values = " ";

			foreach (DataGridItem item in grdExportToXml.Items){
				CheckBox chkToPrint = (CheckBox)item.FindControl("chkSelect");
				if (chkToPrint.Checked) 
					values = values + "1";
				else  
					values = values + "0";
			}
			if (this.ViewState["pagedata"] != null) {
				Hashtable ht = (Hashtable)this.ViewState["pagedata"];
				if (ht.Contains(grdExportToXml.CurrentPageIndex))
					ht[grdExportToXml.CurrentPageIndex] = values;
				else
					ht.Add(grdExportToXml.CurrentPageIndex, values);

				this.ViewState["pagedata"] = ht;
			} else {
				Hashtable ht = new Hashtable();
				ht.Add(grdExportToXml.CurrentPageIndex, values);
				this.ViewState["pagedata"] = ht;
			}
		}
		/// <summary>
		/// A value equal to the fixed string compared below is shown as blank. Any other value is
		/// parsed with Convert.ToDateTime and shown as MMM dd, yyyy; text that does not parse
		/// throws.
		/// </summary>
		public string FormatUpdatedDate(string updateddate) {

			string strValue;

			if (updateddate == "1/1/1900 12:00:00 AM") {
				strValue = "";
			} else {
				strValue = Convert.ToDateTime(updateddate.ToString()).ToString("MMM dd, yyyy");
			}

			return strValue;
		}
	}
}
