using System;
using System.Collections;
using SciRec.DBUtils;
using SciRec.CommonClasses;
using Admin.Controls;


namespace Admin.CompanyRegistration
{
    /// <summary>
    /// Page that hosts the company browse control. Its button applies the deleted flags that the
    /// control collects.
    /// </summary>
    public class BrowseActorIdentification : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Button btnDelete;
        protected Admin.Controls.Navigator menu;
        protected Admin.Controls.BrowseCompany moduleBrowseCompany;

        #region Event Handler
        private void Page_Load(object sender, System.EventArgs e)
        {
            if ( Convert.ToString(Session["SeniorAdmin"]) == "false")
            {
                menu.SourceFile = "~/Controls/NavigatorMenuLite.xml";
            }
        
        }
        #endregion

        #region Web Form Designer generated code

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
            this.btnDelete.Click += new EventHandler(btnDelete_Click);
            this.Load += new System.EventHandler(Page_Load);

        }
        #endregion

        /// <summary>
        /// Each entry maps a company ID to its new deleted flag. When DeleteSelected returns false,
        /// nothing is written and no redirect happens.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            Hashtable rowsToBeDeleted = new Hashtable();;
            if (moduleBrowseCompany.DeleteSelected(ref rowsToBeDeleted))
            {
                foreach (DictionaryEntry deleteRows in rowsToBeDeleted)
                {
                    int CompanyID = Convert.ToInt32(deleteRows.Key);
                    bool isDelete = Convert.ToBoolean(deleteRows.Value);
                    CompanyDBUtil.UpdateCompany_isDeleted(CompanyID, isDelete);
                }

                // The redirect ends this request, and the list is rebuilt on the target page.
                Response.Redirect(string.Format("{0}", "BrowseCompany.aspx"));
            }
        }
}
}
