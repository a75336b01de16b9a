/*
 * Shows reward partners in a paged, filterable grid and collects changes to their deleted flags.
 * On a first load, the filter controls get a default that hides deleted rows. The database is
 * queried once, and the resulting DataView is kept in session. Paging and the filter button rebind
 * from that session copy, rebuilding the filter string from the posted controls. DeleteSelected
 * compares the grid checkboxes with the session rows and saves paging and filter state under a
 * session key that Page_Load restores and clears on the next first load. Link handlers transfer to
 * other pages carrying the clicked row's command argument.
 */
namespace Admin.Controls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using Brilabex.Admin.Framework.AbstractClasses;
    using System.Web.UI;
    using System.Collections;
    using System.Text;
    using SciRec.CommonClasses;
    using SciRec.DBUtils;
	/// <summary>
	///		Browses the reward partners.
	/// </summary>
    public class BrowseRewardPartner : System.Web.UI.UserControl
	{
        #region Fields

        /// <summary>
        /// RowFilter expression, for example [isDeleted]='false' when the operator value is =;
        /// empty means no filter. As an instance field it starts empty on every request, so it must
        /// be rebuilt from the posted filter controls before each bind.
        /// </summary>
        private string filterExpression=string.Empty;

        protected System.Web.UI.WebControls.Label BrowseLable;
		protected System.Web.UI.WebControls.DropDownList FilterColumnsList; 
		protected System.Web.UI.WebControls.TextBox FilterStrTextBox; 
		protected System.Web.UI.WebControls.Button FilterButton; 
		protected System.Web.UI.WebControls.DropDownList FilterOperaterList; 
		protected System.Web.UI.WebControls.ImageButton ModifyImageButton; 
		protected System.Web.UI.WebControls.ImageButton DeleteImageButton; 
		protected System.Web.UI.WebControls.DataGrid BrowseRewardPartnerDataGrid;
        protected Brilabex.Admin.Framework.AbstractClasses.Abstract_Company company;
        
		#endregion Fields
		#region Events
        private void Page_Load(object sender, System.EventArgs e)
		{
            // A fresh state object is used when nothing was saved, so the grid page restore below
            // works either way.
            SciRec.CommonClasses.AdminSessionState aminSessionState= new AdminSessionState();
            try
            {
                // Page size is read from configuration on every request; Convert.ToInt16 throws on
                // a non-numeric setting, and the catch below passes that to ErrorHandler.
                this.BrowseRewardPartnerDataGrid.PageSize = Convert.ToInt16(Brilabex.Admin.Framework.Environment.GetSetting("Admin.PageSize"));
                if (!IsPostBack)
                {
                    // State is saved by DeleteSelected; it is restored only on a first load and
                    // then cleared, so a later visit starts from defaults.
                    if (Session["SAVESTATEREWARDPARTNER"] != null)
                    {
                        aminSessionState=(SciRec.CommonClasses.AdminSessionState)Session["SAVESTATEREWARDPARTNER"];
                        aminSessionState.RestoreUI(ref filterExpression,ref FilterColumnsList,ref FilterOperaterList,ref FilterStrTextBox);
                        Session["SAVESTATEREWARDPARTNER"]=null;
                    }
                    aminSessionState.RestoreGridPageNumber(ref BrowseRewardPartnerDataGrid);
                    // BindGridFromDB sets the filter controls and filterExpression back to the
                    // not-deleted default, replacing what RestoreUI put there.
                    BindGridFromDB();
                }
                // this call will correctrly restore datagrid page number after going back from AddUser
                aminSessionState.RestoreGridPageNumber(ref BrowseRewardPartnerDataGrid);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        /// <summary>
        /// Sets the grid page and rebinds from the session view without rebuilding the filter; on a
        /// postback filterExpression is still empty here, so BindGrid clears the view's row filter.
        /// </summary>
        public void Page_Grid(object sender, DataGridPageChangedEventArgs e) 
		{ 
			//define paging infomation of datagird. 
			this.BrowseRewardPartnerDataGrid.CurrentPageIndex = e.NewPageIndex; 
			//Bind the datagirid From Session
			BindGridFromSession();
		}
        /// <summary>
        /// CreateDataSource for Datagrid Companys
        /// </summary>
        /// <returns>DataView</returns>
        private DataView CreateDataSource()
        {        
            // Queries all reward partners; the first table of the returned set becomes the grid
            // source.
            DataSet roleDS=RewardPartnerDBUtil.BrowseRewardPartner();
            DataView dsview=null;
            
            if (roleDS!=null)
            {
                dsview = new DataView(roleDS.Tables[0]);
                // The view is kept in session so paging, filtering and DeleteSelected reuse it
                // without another query; when the query returns null, the session keeps its
                // previous view.
                Session["SESSIONKEY_BROWSEREWARDPARTNERDATAVIEW"]=dsview;
            }
               
            return dsview;
        }
        private void BindGridFromDB()
        {
            // Column names come back as one comma-joined string, [Sid],[providerName],[isDeleted],
            // and are split into the filter column choices. The brackets let a selected value go
            // straight into a RowFilter expression.
            StringBuilder columnnames=CreateColumns(BrowseRewardPartnerDataGrid);
            string[] headerMenuItems = columnnames.ToString().Split(',');    
            FilterColumnsList.DataSource=headerMenuItems;
            FilterColumnsList.DataBind();
            //Default filter shows the rows that are not deleted
            FilterColumnsList.SelectedValue= "[isDeleted]";
            FilterStrTextBox.Text="false";
            // Index 2 selects the operator used for the default not-deleted filter; its value
            // comes from the list's items.
            FilterOperaterList.SelectedIndex = 2;
            BuildFilterString();
            //Change to auto postback and always call data base
            DataView dv=CreateDataSource();
            BindGrid(dv);
        }
        /// <summary>
        /// Bind the Datagrid from Session
        /// </summary>
        private void BindGridFromSession()
        {
            // Null when the session holds no view yet; BindGrid then binds nothing.
            DataView dv =(DataView)Session["SESSIONKEY_BROWSEREWARDPARTNERDATAVIEW"];
            BindGrid(dv);
        }
        /// <summary>
        /// Bind grid
        /// </summary>
        private void BindGrid(DataView dv)
        {
            try
            {
                if (dv != null)
                {
                    if (filterExpression.Length > 0)
                    {
                        try
                        {
                            // An expression the DataView cannot parse, such as one naming a column
                            // the table lacks, throws here; the empty catch lets the bind
                            // continue.
                            dv.RowFilter = filterExpression;
                        }
                        catch { }
                    }
                    else
                    {
                        // The view comes from session and may still carry a filter set on an
                        // earlier bind, so it is cleared explicitly.
                        dv.RowFilter = "";
                    }
                    this.BrowseRewardPartnerDataGrid.DataSource = dv;
                    CreateColumns(BrowseRewardPartnerDataGrid);
                    this.BrowseRewardPartnerDataGrid.DataBind();
                }

            }
            catch(Exception ex)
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
		///		Design the UI.
		/// </summary>
		private void InitializeComponent()
		{
            this.FilterButton.Click += new System.EventHandler(this.FilterButton_Click);
            this.BrowseRewardPartnerDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.BrowseCompanyDataGrid_PageIndexChanged);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		#endregion Events
		
		#region Methods
        /// <summary>
        /// Apply the filter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilterButton_Click(object sender, System.EventArgs e)
        {
            // Filtering starts again from the first page, since the filtered view may have fewer
            // pages than the current index.
            BrowseRewardPartnerDataGrid.CurrentPageIndex = 0;
            //Build filter string
            BuildFilterString();
            //Bind the datagrid from session
            BindGridFromSession();
        }
        /// <summary>
        /// Build the filterExpression string 
        /// </summary>
        private void BuildFilterString()
        {
            // The value "0" on either list means no selection; when a part is missing or the text
            // is blank, filterExpression keeps its current value.
            if((FilterColumnsList.SelectedItem.Value!="0")&&(FilterOperaterList.SelectedItem.Value!="0")&&FilterStrTextBox.Text.Trim()!=string.Empty)
            {
                // Single quotes in the text are doubled so the value stays one string literal:
                // O'Brien with operator = on [providerName] gives [providerName]='O''Brien'.
                filterExpression = new StringBuilder().Append(FilterColumnsList.SelectedItem.Value).Append(FilterOperaterList.SelectedItem.Value).
                    Append("'").Append(FilterStrTextBox.Text.Replace("'", "''")).Append("'").ToString();
            }
        }        
        /// <summary>
		/// Create datagrid columns from string format
		/// </summary>
		/// <param name="dataGrid"></param>
		/// <returns>Strin splitted with ','</returns>
		public StringBuilder CreateColumns(DataGrid dataGrid) 
		{
			// Bracketed names are the column names used in row filter expressions and in the
			// filter column list.
			string[] columns = {"[Sid]","[providerName]",
							   "[isDeleted]"}; 

			StringBuilder columnNames = new StringBuilder(string.Join(",",columns)); 
			return columnNames;
            
		} 
		private void BrowseCompanyDataGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			// Set the new CurrentPageIndex. 
			this.BrowseRewardPartnerDataGrid.CurrentPageIndex = e.NewPageIndex; 
			// The filter is rebuilt from the posted controls because filterExpression does not
			// persist between requests; without this the new page would show unfiltered rows.
			BuildFilterString();
			// Change from database
			BindGridFromSession();
		}
        /// <summary>
        /// This event happens when users selects for Users in Commpany
        /// </summary>
        /// <param name="source">source</param>
        /// <param name="e">e</param>
        public void BrowseUser(object source, System.EventArgs e)
        {
            LinkButton linkButton = (LinkButton)source; 
            string userid=linkButton.CommandArgument;
            // The command argument is expected as sid;name; without a semicolon, data[1] throws
            // IndexOutOfRangeException.
            string[] data=userid.Split(';');

            // Context.Items carries the values to the target page because Server.Transfer runs it
            // within this same request.
            this.Context.Items.Add("companysid",data[0]);
            this.Context.Items.Add("companyname",data[1]);
            Server.Transfer(Request.ApplicationPath + "/CompanyRegistration/BrowseUser.aspx");
            
        }
        public void ImageUpload(object source, System.EventArgs e)
        {
            LinkButton linkButton = (LinkButton)source;
            string userid = linkButton.CommandArgument;
            // Splits at the first comma, so the name may itself contain commas: 12,Acme, Inc gives
            // Sid=12 and Name=Acme%2c+Inc. An argument without any comma makes Substring throw.
            int index = userid.IndexOf(",");
            
            string sid = userid.Substring(0, index);
            string url = Request.ApplicationPath + "/RewardPartner/RTPLogoUpload.aspx?Sid=" +  sid+ "&Name=" + System.Web.HttpUtility.UrlEncode(userid.Substring(index+1,userid.Length-index-1))+"&Type=1"; 

            Server.Transfer(url);
        }
        /// <summary>
        /// This event happens when users selects for Comapny Edit
        /// </summary>
        /// <param name="source">source</param>
        /// <param name="e">e</param>
		public void UpdateCompany(object source, System.EventArgs e)
		{
			LinkButton linkButton = (LinkButton)source; 
            string userid=linkButton.CommandArgument;

            // The argument is appended to the query string as is, without URL encoding.
            string url = Request.ApplicationPath + "/RewardPartner/UpdateRegistration.aspx?RewardPartnerID=" + userid; 

            Server.Transfer(url);
        }
        /// <summary>
        /// Collect the rows whose deleted flag was changed
        /// </summary>
        /// <param name="colDeleteCompanies">changed sids with their new deleted flag</param>
        public bool DeleteSelected(ref Hashtable colDeleteCompanies)
        {
            int i=0;
            int companySid=0;
            try
            {
                //Get the original view from session
                DataView dv=(DataView)Session["SESSIONKEY_BROWSEREWARDPARTNERDATAVIEW"];
                //Sort the view by company sid
                DataView sortedView = new DataView(dv.Table,"","Sid",DataViewRowState.CurrentRows);

                // The sorted view is built on the session view's table, so it ignores that view's
                // row filter and can find any row by Sid. Only rows on the grid's current page are
                // examined.
                for (i=0;i<BrowseRewardPartnerDataGrid.Items.Count;i++)
                {
                    DataGridItem objItem=BrowseRewardPartnerDataGrid.Items[i];
                    Label lblSid=(Label)objItem.FindControl("companySid");
                    CheckBox chkDeleted=(CheckBox)objItem.FindControl("isDeleted");
                    // A blank or non-numeric sid falls back to 0, which then matches only a row
                    // whose Sid is 0.
                    if (lblSid.Text.Length > 0 && GeneralUtil.IsNumeric(lblSid.Text))
                        companySid = Convert.ToInt32(lblSid.Text);
                    else
                        companySid = 0;

                    // FindRows searches the Sid sort key and returns every matching row, or an
                    // empty array when none match.
                    DataRowView[] drv=sortedView.FindRows(companySid);
                    //Compare with the original rows
                    if(drv.Length>0)
                    {
                        foreach(DataRowView row in drv)
                        {
                            bool originalValue= Convert.ToBoolean(row["isDeleted"]);
                            // Example: Sid 7 stored as not deleted with its box now checked adds 7
                            // → true; an unchanged box adds nothing.
                            if (chkDeleted.Checked != originalValue)
                            {
                                // ContainsKey keeps the first entry for a sid, so duplicate Sid
                                // rows or an already filled table do not make Add throw.
                                if(!colDeleteCompanies.ContainsKey(companySid))
                                {
                                    colDeleteCompanies.Add(companySid,chkDeleted.Checked);
                                }
                            }
                        }
                    }

                }

                //Save the session before going to userregistraion
                BuildFilterString();
                // Saves page index, filter expression and the three filter control states, which
                // Page_Load restores on the next first load.
                AdminSessionState adminSessionState=new AdminSessionState(this.BrowseRewardPartnerDataGrid.CurrentPageIndex,filterExpression,this.FilterColumnsList.SelectedIndex,this.FilterOperaterList.SelectedIndex,this.FilterStrTextBox.Text);
                Session["SAVESTATEREWARDPARTNER"]=adminSessionState;

                return true;
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);

                // False tells the caller the collection may be incomplete because an error was
                // handled.
                return false;
            }
        }
		#endregion Methods
    }
}
