using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Data;
using System.Text;
using System.Configuration;
using SciRec.CommonClasses;
using BrilaBex.CommonClasses;
using ErrorHandler = SciRec.CommonClasses.ErrorHandler;
using GeneralUtil = SciRec.CommonClasses.GeneralUtil;
using BrilaBex.DBUtils;
using Brilabex.Admin.Framework;
using Brilabex.Admin.Framework.AbstractClasses;
using Brilabex.Admin.Biz.Entity;

namespace Admin.Controls
{
	/// <summary>
	/// Summary description for BrowseNewCompany.
	/// </summary>
	public class BrowseNewCompany : System.Web.UI.UserControl
	{
		/// <summary>
		/// Lists newly registered companies from a DataView cached in session, with filtering,
		/// paging, deletion marks and acceptance.
		/// </summary>
		protected System.Web.UI.WebControls.Label BrowseLable;
        protected System.Web.UI.WebControls.ImageButton ModifyImageButton;
        protected System.Web.UI.WebControls.ImageButton DeleteImageButton;
        protected Brilabex.Admin.Framework.AbstractClasses.Abstract_Company company;
        protected System.Web.UI.WebControls.DropDownList FilterColumnsList;
        protected System.Web.UI.WebControls.DropDownList FilterOperaterList;
        protected System.Web.UI.WebControls.TextBox FilterStrTextBox;
        protected System.Web.UI.WebControls.Button FilterButton;
        protected System.Web.UI.WebControls.DataGrid BrowseCompanyDataGrid;

        /// <summary>
        /// Cell indexes used by ItemDataBound. They must match the column order of the grid markup.
        /// </summary>
        private const int BCDG_COLUMN_INDEX_NAME_CONTACT = 3;
        private const int BCDG_COLUMN_INDEX_ADDRESS = 6;
        private const int BCDG_COLUMN_INDEX_TEL_CONCAT = 7;
        private const int BCDG_COLUMN_INDEX_STATUS = 8;

        private string sSortExpression = string.Empty;
        private string filterExpression = string.Empty;
        private bool showDeleted = false;

        public bool ShowDeleted
        {
            get { return showDeleted; }
            set { showDeleted = value; }
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            AdminSessionState appUiState = new AdminSessionState();

            try
            {

                // A missing or non-numeric setting throws here. The error is handled below and the
                // grid is not bound on that request.
                BrowseCompanyDataGrid.PageSize = Convert.ToInt16(Brilabex.Admin.Framework.Environment.GetSetting("Admin.PageSize"));

                if (!IsPostBack)
                {

                    // The deleted view skips restoring saved state, so SAVESTATECOMPANY stays in
                    // session until the normal view loads.
                    if (showDeleted)
                    {
                    }
                    else
                    {
                        if (Session["SAVESTATECOMPANY"] != null)
                        {
                            // retrieve state
                            appUiState = (AdminSessionState)(Session["SAVESTATECOMPANY"]);
                            // The saved filter and selections are written back before binding, so
                            // BindGridFromDB applies the restored filter.
                            appUiState.RestoreUI(ref filterExpression, ref FilterColumnsList, ref FilterOperaterList, ref FilterStrTextBox);

                            // clear state
                            Session["SAVESTATECOMPANY"] = null;
                        }
                    }

                    // The page index is set before binding so that the first DataBind shows the
                    // saved page.
                    appUiState.RestoreGridPageNumber(ref BrowseCompanyDataGrid);
                    BindGridFromDB();

                    // Set after BindGridFromDB, because that call rebinds the column list and
                    // resets its selection.
                    if (showDeleted)
                        FilterColumnsList.SelectedValue = "[isDeleted]";

                    appUiState.RestoreGridPageNumber(ref BrowseCompanyDataGrid);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
 
        }

        /// <summary>
        /// Rebinds from the cached view without calling BuildFilterString, so filterExpression is
        /// empty on this path.
        /// </summary>
        public void Page_Grid(Object sender, DataGridPageChangedEventArgs e)
        {
            BrowseCompanyDataGrid.CurrentPageIndex=e.NewPageIndex;
            BindGridFromSession();
        }

        /// <summary>
        /// Queries the database and caches the view under the key that BindGridFromSession and
        /// DeleteSelected read. When no DataSet comes back it returns null and leaves the earlier
        /// cache in place.
        /// </summary>
        private DataView CreateDataSource()
        {
            DataSet ds = CompanyDBUtil.BrowseNewCompany();
            DataView dv = null;

            if (ds != null)
            {
                dv = new DataView(ds.Tables[0]);
                Session["SESSIONKEY_BROWSE_NEWCOMPANYDATAVIEW"] = dv;
            } 

            return dv;

        }

		/// <summary>
		/// Method to bind the gridview with the database 
		/// </summary>
        /// 
        private void BindGridFromDB()
        {
            DataView dv = CreateDataSource();
            BindGrid(dv);

            // Binding a string array gives each item the same text and value, a bracketed name
            // such as "[name]". BuildFilterString puts that value straight into the row filter.
            StringBuilder strCol = this.CreateColumns(this.BrowseCompanyDataGrid);
            string strSotCol = strCol.ToString();
            string[] arrayCol = strSotCol.Split(',');

            this.FilterColumnsList.DataSource = arrayCol;
            this.FilterColumnsList.DataBind();

        }

        /// <summary>
        /// When the session holds no view, dv is null and BindGrid does nothing.
        /// </summary>
        private void BindGridFromSession()
        {
            DataView dv = (DataView)(Session["SESSIONKEY_BROWSE_NEWCOMPANYDATAVIEW"]);

            BindGrid(dv);
        }

        private void BindGrid(DataView dv)
        {
            try
            {
                if (dv != null)
                {
                    if (filterExpression.Length > 0)
                    {
                        try{
                            dv.RowFilter = filterExpression;						
                        }
                        catch{}

                    }
                    else
                    {
                        // The view lives in session, so the filter must be cleared explicitly or
                        // the last one would carry over.
                        dv.RowFilter = "";
                    }

                    this.BrowseCompanyDataGrid.DataSource = dv;
                    this.CreateColumns(this.BrowseCompanyDataGrid);
                    BrowseCompanyDataGrid.DataBind();



                }

            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.FilterButton.Click += new System.EventHandler(this.FilterButton_Click);
            this.BrowseCompanyDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.BrowseCompanyDataGrid_PageIndexChanged);
            this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


        /// <summary>
        /// Choosing an isDeleted column redirects to the deleted view instead of filtering. The
        /// redirect ends the response, so the return is never reached.
        /// </summary>
        private void FilterButton_Click(object sender, EventArgs e)
        {
            string source = this.FilterColumnsList.SelectedItem.Text;

            if ((source.IndexOf("isDeleted") >= 0))
            {
                Response.Redirect(string.Format("{0}", "BrowseNewCompany.aspx?showDeleted=1"));
                return;
            }

            // Goes back to the first page so that a smaller filtered result is not shown past its
            // last page.
            BrowseCompanyDataGrid.CurrentPageIndex = 0;
            BuildFilterString();

            // Assumes the host page has a Button with ID btnDelete. Otherwise FindControl returns
            // null and this line throws.
            if (((Button)Parent.FindControl("btnDelete")).Text != "Submit Deletions")
            {
                ((Button)Parent.FindControl("btnDelete")).Text = "Submit Deletions";
            }

            BindGridFromSession();

            // Deleting is disabled when the filter leaves no rows on the shown page.
            if (BrowseCompanyDataGrid.Items.Count == 0)
            {
                ((Button)Parent.FindControl("btnDelete")).Enabled = false;
            }
            else
            {
                ((Button)Parent.FindControl("btnDelete")).Enabled = true;
            }

        }

        /// <summary>
        /// Column value, operator value and quoted text are joined with no spaces, and quotes in
        /// the text are doubled, so O'Neil becomes 'O''Neil'. If any part is unset or blank,
        /// filterExpression keeps its earlier value.
        /// </summary>
        private void BuildFilterString()
        {
            if (FilterColumnsList.SelectedItem.Value != "0" && FilterOperaterList.SelectedItem.Value != "0" && FilterStrTextBox.Text.Trim() != string.Empty)
            {
                filterExpression = new StringBuilder().Append(FilterColumnsList.SelectedItem.Value).Append(FilterOperaterList.SelectedItem.Value).Append("'").Append(FilterStrTextBox.Text.Replace("'", "''")).Append("'").ToString();
            }

        }


        /// <summary>
        /// The grid argument is not read. The result is always the same five column names.
        /// </summary>
        public StringBuilder CreateColumns(DataGrid dataGrid)
        {
            string[] cols = { "[companySid]", "[name]", "[regNo]", "[contactName]","[contactEmail]" };
            StringBuilder colBuilder = new StringBuilder(String.Join(",", cols));

            return colBuilder;

        }

        /// <summary>
        /// Rebuilds the filter from the controls, so paging keeps the current filter.
        /// </summary>
        private void BrowseCompanyDataGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            BrowseCompanyDataGrid.CurrentPageIndex = e.NewPageIndex;
            BuildFilterString();

            BindGridFromSession();
        }



        /// <summary>
        /// CommandArgument must be "sid;name", and fewer than two parts throws. Context.Items
        /// survives Server.Transfer because the request stays the same. Adding the same key twice
        /// in one request throws.
        /// </summary>
        public void BrowseUser(Object source, System.EventArgs e)
        {
            LinkButton l = (LinkButton)source;
            string[] id;
            string arg = l.CommandArgument;

            id = arg.Split(';');
            Context.Items.Add("companysid", id[0]);
            Context.Items.Add("companyname", id[1]);

            Server.Transfer(Request.ApplicationPath + "/CompanyRegistration/BrowseUser.aspx");
        }

        /// <summary>
        /// For each row on the shown page, records company sid and checked state in the table. A
        /// row is recorded only when its state differs from the cached isDeleted, and the first
        /// entry per sid wins. Returns false after handling any exception, including a missing
        /// cache.
        /// </summary>
        public bool DeleteSelected(ref Hashtable colDeleteCompanies)
        {
            int i = 0;
            int iCompanySid = 0;

            try
            {
                DataView dv = (DataView)(Session["SESSIONKEY_BROWSE_NEWCOMPANYDATAVIEW"]);
                // Sorted by CompanySid so that FindRows can look rows up by sid.
                DataView selection = new DataView(dv.Table, "", "CompanySid", DataViewRowState.CurrentRows);

                for (i = 0; i < BrowseCompanyDataGrid.Items.Count; i++)
                {
                    DataGridItem di = BrowseCompanyDataGrid.Items[i];

                    Label lbl = (Label)di.FindControl("companySid");
                    CheckBox chkDeleted = (CheckBox)di.FindControl("isDeleted");

                    // A blank or non-numeric label is looked up and written as sid 0.
                    if ((lbl.Text.Length > 0) && (GeneralUtil.IsNumeric(lbl.Text)))
                        iCompanySid = Convert.ToInt32(lbl.Text);
                    else
                        iCompanySid = 0;

                    if (chkDeleted.Checked)
                    {
                        // Only checked rows are written here. An unchecked change reaches the
                        // caller only through the table.
                        CompanyDBUtil.UpdateTempCompany_isDeleted(iCompanySid, chkDeleted.Checked);
                    }

                    DataRowView[] dr = selection.FindRows(iCompanySid);

                    if (dr.Length > 0)
                    {
                        foreach (DataRowView rw in dr)
                        {
                            bool originalDeletedStatus = Convert.ToBoolean(rw["isDeleted"]);
                            if (chkDeleted.Checked != originalDeletedStatus)
                            {
                                if (!colDeleteCompanies.ContainsKey(iCompanySid))
                                {
                                    colDeleteCompanies.Add(iCompanySid, chkDeleted.Checked);
                                }
                            }
                        }


                    }


                }

                // save state
                this.BuildFilterString();
                // State is saved before rebinding so that the next load of the normal view
                // restores the page and filter. BindGridFromDB then refreshes the cache from the
                // database.
                AdminSessionState appUiState = new AdminSessionState(BrowseCompanyDataGrid.CurrentPageIndex, filterExpression, FilterColumnsList.SelectedIndex, FilterOperaterList.SelectedIndex, FilterStrTextBox.Text);
                Session["SAVESTATECOMPANY"] = appUiState;
                this.BindGridFromDB();




                return true;
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);

                return false;
            }
        }

        /// <summary>
        /// Header and footer items carry no DataItem. The string casts throw on a DBNull column.
        /// Example: "44", "20", "1234567", "" gives "44-20-1234567", and "Ann", "", "Lee" gives
        /// "Ann Lee".
        /// </summary>
        protected void BrowseCompanyDataGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            DataRowView drv = (DataRowView)e.Item.DataItem;

            if(drv == null)
                return;
           
            string countryCode = (string)drv["Phone1Countrycode"];
            string areaCode = (string)drv["Phone2Areacode"];
            string phoneNumber = (string)drv["Phone3Phone"];
            string phoneExt = (string)drv["PhoneExt"];

            //Address
            String address1 = (string)drv["Address1"];
            String address2 = (string)drv["Address2"];
            String address3 = (string)drv["Address3"];
            // Parts are joined with single spaces and then trimmed, so an empty middle part leaves
            // a double space inside.
            String address = address1 + " " + address2 + " " + address3;

            e.Item.Cells[BCDG_COLUMN_INDEX_ADDRESS].Text = address.Trim();


            string phoneNo = countryCode + "-";

            if (areaCode.Length > 0)
            {
                phoneNo = phoneNo + areaCode + "-";
            }

            phoneNo = phoneNo + phoneNumber;

            if (phoneExt.Length > 0)
            {
                phoneNo = phoneNo + "(" + phoneExt + ")";
            }
            e.Item.Cells[BCDG_COLUMN_INDEX_TEL_CONCAT].Text = phoneNo;

            //Name
            String fName = (String)drv["firstName"];
            String mName = (String)drv["middleName"];
            String lName = (String)drv["lastName"];
            String email = fName + "";
            if(mName != null && mName.Length > 0)
                email = email + " " + mName;
            email = email + " " +lName;

            e.Item.Cells[BCDG_COLUMN_INDEX_NAME_CONTACT].Text = email;

            /****Accept Button**/
            Button btn = (e.Item.FindControl("btnAccept") as Button);

            /**Status change**/
            string status = (string)drv["companyStatus"];

            // Only Accepted and Active disable the Accept button. Any other status keeps the bound
            // cell text and leaves the button as it is.
            if (status != null && !status.Equals(""))
            {
                if (status.Equals(Brilabex.Admin.Biz.Entity.Company.STATUS_ACCEPTED))
                {
                    e.Item.Cells[BCDG_COLUMN_INDEX_STATUS].Text = "Accepted";
                    btn.Enabled = false;
                }
                else if (status.Equals(Brilabex.Admin.Biz.Entity.Company.STATUS_NEW))
                {
                    e.Item.Cells[BCDG_COLUMN_INDEX_STATUS].Text = "New";
                }
                else if (status.Equals(Brilabex.Admin.Biz.Entity.Company.STATUS_ACTIVE))
                {
                    e.Item.Cells[BCDG_COLUMN_INDEX_STATUS].Text = "Active";
                    btn.Enabled = false;
                }
            }

        }

        /// <summary>
        /// The button's CommandArgument is the company sid. Mail language "zh-CN" picks the Chinese
        /// text, and any other value picks English. The mailTo and SiteURL app settings must exist,
        /// because ToString on a missing one throws.
        /// </summary>
        public void AcceptCompany(Object source, System.EventArgs e)
        {
            int iCompanySid = -1;

            ArrayList colTempCompany = null;

            if (IsPostBack)
            {
                Button btn = (Button)source;
                string value = btn.CommandArgument;
                string sidValue = btn.CommandArgument;
                // The status update runs before the re-read, so the mail uses the updated stored
                // record when one is found.
                Brilabex.Admin.Biz.Entity.Company com = UpdateCompanyStatus(value, Brilabex.Admin.Biz.Entity.Company.STATUS_ACCEPTED);

                if (sidValue != null && sidValue.Length > 0 && GeneralUtil.IsNumeric(sidValue))
                {
                    iCompanySid = Convert.ToInt32(sidValue);
                }

                if (iCompanySid > 0)
                    colTempCompany = CompanyDBUtil.RetrieveTempCompany(iCompanySid);


                if (colTempCompany != null && colTempCompany.Count > 0)
                {
                    com = (Brilabex.Admin.Biz.Entity.Company)colTempCompany[0];
                }

                string password = com.Password;
                string strEmail = com.ContactEmail;
                string MailLanguage = com.MailLanguage;
                string Message = "";
                string MailSubject = "";
                if (MailLanguage == "zh-CN")
                {
                    Message = "<html><body><img src='http://www.recruit-portal.example/en/UI/images/company%20logo.png' border='0'><br> 尊敬的先生/女士：<br>" + "<br>您的企业账户验证已完成。<br>" + "<br>要启动您的账户，请登陆<A href='${URL}'>pelbeRo</A>网页"
                        + "或点击网址: <a href='${URL}'>${URL}</a><br>"
                        + "您登录2030Rx网页的账户信息如下:<ol>"
                        + "<li>账户: ${email}</li>"
                        + "<li>密码: ${password}</li>"
                        + "</ol>"
                    +"感谢你选择 2030Rx系统作为您的招聘伙伴。" + "<br>"
                    + "<br>"
                    + "<br>pelbeRo</body></html>";
                    Message = Message.Replace("${email}", com.ContactEmail);
                    Message = Message.Replace("${adminEmail}", ConfigurationManager.AppSettings["mailTo"].ToString());
                    Message = Message.Replace("${URL}", ConfigurationManager.AppSettings["SiteURL"].ToString() + "/en/ui/landingpage.aspx?Lingo=zh-CN");
                    Message = Message.Replace("${password}", password);
                    MailSubject = "pelbeRo 验证成功";
                }
                else
                {
                    Message = "<html><body><img src='http://www.recruit-portal.example/en/UI/images/company%20logo.png' border='0'><br> Dear Sirs,<br>" + "<br>Verification of your company status is completed.<br>" + "<br>To activate your account, please sign on the <A href='${URL}'>pelbeRo</A> homepage"
                       + " or click on the URL: <a href='${URL}'>${URL}</a><br>"
                        + "Login details of your account to the pelbeRo homepage are as follows:<ol>" 
                        + "<li>Account: ${email}</li>"
                        + "<li>Password: ${password}</li>"
                        + "</ol>" 
                    +"Thank you for choosing pelbeRo system as your partner in search." + "<br>" 
                    + "<br>Best Regards,<br>pelbeRo</body></html>";
                    Message = Message.Replace("${email}", com.ContactEmail);
                    Message = Message.Replace("${adminEmail}", ConfigurationManager.AppSettings["mailTo"].ToString());
                    Message = Message.Replace("${URL}", ConfigurationManager.AppSettings["SiteURL"].ToString() + "/en/ui/landingpage.aspx?Lingo=en-US");
                    Message = Message.Replace("${password}", password);
                    MailSubject = "pelbeRo:Verification Successful";
                }

                BrilaBex.CommonClasses.Email.SendHtmlMail(strEmail, MailSubject, Message);

                /**Update the grid**/
                BindGridFromDB();
            }
        }

        public void RejectCompany(Object source, System.EventArgs e)
        {

        }

        /// <summary>
        /// The sid must be positive, numeric and match a temp company. Otherwise comp stays null
        /// and setting IsDeleted throws. The record is marked deleted as well as given the new
        /// status.
        /// </summary>
        private Brilabex.Admin.Biz.Entity.Company UpdateCompanyStatus(string sid, string status)
        {
            string sidValue = sid;
            int iCompanySid = -1;

            ArrayList colCompany = null;
            Brilabex.Admin.Biz.Entity.Company comp = null;


            if (sidValue != null && sidValue.Length > 0 && GeneralUtil.IsNumeric(sidValue))
            {
                iCompanySid = Convert.ToInt32(sidValue);
            }

            if (iCompanySid > 0)
                colCompany = CompanyDBUtil.RetrieveTempCompany(iCompanySid);


            if (colCompany != null && colCompany.Count > 0)
            {
                comp = (Brilabex.Admin.Biz.Entity.Company)colCompany[0];
            }

            comp.IsDeleted = true;
            comp.Status = status;

            CompanyDBUtil.UpdateCompany(comp);

            return comp;
        }
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            
        }
	}
}
