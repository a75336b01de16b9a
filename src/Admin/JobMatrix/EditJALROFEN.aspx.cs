/*
 * Edits one job matrix entry identified by query string values. On the first GET it reads the
 * management, business, level and industry IDs plus the entry sid and matrix type, copies them
 * into view state, loads the record and fills the form. Later postbacks rely on those view state
 * properties and on label text set at load, not on the query string. Save writes the edited fields
 * back and returns to the browse page with the same IDs, while Remove deletes the mapping from the
 * common or special matrix and hides Save and Remove.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Admin.Controls;
using Admin.Common;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;
using Priremex.SciRec.DataAccess.AdminDAL;
using AdminDAL = Priremex.SciRec.DataAccess.AdminDAL;


namespace Admin.JobMatrix
{
	/// <summary>
	/// Summary description for EditJALROFEN.
	/// </summary>
	public class EditJALROFEN : System.Web.UI.Page
    {
        protected Admin.Controls.Header Header1;
        protected Admin.Controls.Navigator menu;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected TempJobMatrixInfo TempJobMatrixInfo1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.HtmlControls.HtmlTableRow msgPart;
        protected System.Web.UI.WebControls.Label lblMatrixType;
        protected System.Web.UI.WebControls.Label lblDataID;
        protected System.Web.UI.WebControls.TextBox jalrofenDescription;
        protected System.Web.UI.WebControls.Label lblgrwKind;
        protected System.Web.UI.WebControls.CheckBox chkActive;
        protected System.Web.UI.WebControls.CheckBox chkDisplay;
        protected System.Web.UI.WebControls.CheckBox chkShowSpecial;
        protected System.Web.UI.HtmlControls.HtmlGenericControl noSubCategoery;
        protected System.Web.UI.WebControls.DropDownList dpdSubCategory;
        protected System.Web.UI.WebControls.Label lblCreatedBy;
        protected System.Web.UI.WebControls.Label lblCreatedDate;
        protected System.Web.UI.WebControls.Label lblUpdatedBy;
        protected System.Web.UI.WebControls.Label lblUpdatedDate;
        protected System.Web.UI.WebControls.Button btnRemoveMapping;
        protected System.Web.UI.WebControls.Button btnBack;
        protected System.Web.UI.WebControls.Button btnSave;
        protected Admin.Controls.Footer Footer1;
        /// <summary>
        /// These properties keep IDs as strings in ViewState and parse them on each read, so they
        /// survive postbacks; a read before the first set fails because the entry is null.
        /// </summary>
        public int ManagementFuncID
        {
            set { this.ViewState["ManagementFuncID"] = value.ToString(); }
            get { return int.Parse(this.ViewState["ManagementFuncID"].ToString()); }
        }
        public int LevalID
        {
            set { this.ViewState["LevalID"] = value.ToString(); }
            get { return int.Parse(this.ViewState["LevalID"].ToString()); }

        }
        public int BusinessFuncID
        {
            set { this.ViewState["BusinessFuncID"] = value.ToString(); }
            get { return int.Parse(this.ViewState["BusinessFuncID"].ToString()); }
        }
        public int IndustryID
        {
            set { this.ViewState["IndustryID"] = value.ToString(); }
            get { return int.Parse(this.ViewState["IndustryID"].ToString()); }
        }
        public int UserID
        {
            set { this.ViewState["UserID"] = value.ToString(); }
            get { return int.Parse(this.ViewState["UserID"].ToString()); }
        }
        /// <summary>
        /// Stored under the view state key MatrixID, not MatrixSid.
        /// </summary>
        public int MatrixSid
        {
            set { this.ViewState["MatrixID"] = value.ToString(); }
            get { return int.Parse(this.ViewState["MatrixID"].ToString()); }
        }
        public int MatrixJALROFENSid
        {
            set { this.ViewState["MatrixJALROFENSid"] = value.ToString(); }
            get { return int.Parse(this.ViewState["MatrixJALROFENSid"].ToString()); }
        }
        public string MatrixType
        {
            set { this.ViewState["MatrixType"] = value.ToString(); }
            get { return this.ViewState["MatrixType"].ToString(); }
        }
        /// <summary>
        /// Fills the sub category list with a "* Select *" placeholder of value 0, then one item
        /// per category keyed by its ID and showing the name cut at its first space, so "Team
        /// Leadership" becomes "Team". A name with no space, or whose first space is at index 0, is
        /// kept whole. The placeholder is the item CustomValidator1_ServerValidate rejects.
        /// </summary>
        protected void fileSubCategoryList()
        {
            JobWinningAttrCategories jobWinningAttrCategories;
             jobWinningAttrCategories = JobWinningAttrCategoryService.GetJobWinningAttrCategories(-1);

             dpdSubCategory.Controls.Clear();
            ListItem li = new ListItem();
            li.Text = "* Select *";
            li.Value = "0";
            this.dpdSubCategory.Items.Add(li);
            if (jobWinningAttrCategories != null)
            {

                for (int i = 0;  i< jobWinningAttrCategories.Count;i++ )
                {
                    li = new ListItem();
                    string name = jobWinningAttrCategories[i].Name.ToString();
                    int j = name.IndexOf(' ');
                    if (j > 0)
                    {
                        name = name.Remove(j);
                    }
                    li.Text = name;
                    li.Value = jobWinningAttrCategories[i].ID.ToString();
                    this.dpdSubCategory.Items.Add(li);
                }
            }
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The list is filled first because SelectedValue is set further down and can only pick
            // an item that already exists.
            if (!IsPostBack)
            {
                this.fileSubCategoryList();
                TempJobMatrixInfo1.MgmtFuncID = getID(Request.QueryString["management"]);
                TempJobMatrixInfo1.BusinessFuncID = getID(Request.QueryString["business"]);
                TempJobMatrixInfo1.LevelID = getID(Request.QueryString["level"]);
                TempJobMatrixInfo1.IndustryID = getID(Request.QueryString["industry"]);
                // Copied into view state so the postback handlers can build the update and the
                // back link without the query string.
                MatrixJALROFENSid = getID(Request.QueryString["MatrixJALROFENSid"]);
                MatrixType = Request.QueryString["matrixType"];
                ManagementFuncID = TempJobMatrixInfo1.MgmtFuncID;
                LevalID = TempJobMatrixInfo1.LevelID;
                BusinessFuncID = TempJobMatrixInfo1.BusinessFuncID;
                IndustryID = TempJobMatrixInfo1.IndustryID;
             
                TempJALROFEN jalrofen = null;
                jalrofen = AdminDAL.JobMatrixDAL.JALROFENMaster_Select_withSpecial(MatrixJALROFENSid, MatrixType, ManagementFuncID, LevalID, BusinessFuncID, IndustryID);
                lblMatrixType.Text = jalrofen.MatrixType;
                lblDataID.Text = jalrofen.Sid.ToString();
                jalrofenDescription.Text = jalrofen.Description;
                lblgrwKind.Text = jalrofen.Kind;

               
                chkActive.Checked = jalrofen.IsActive;
                chkDisplay.Checked = jalrofen.IsDisplayed;
                chkShowSpecial.Checked = jalrofen.ShowInSpecial;
                // Show in special can be changed only for a common entry when both the business
                // function and industry IDs are greater than zero; ToLower makes the type match
                // case-insensitive, so "Common" also qualifies.
                if (BusinessFuncID > 0 && IndustryID > 0 && jalrofen.MatrixType.ToLower() == "common")
                {
                    chkShowSpecial.Enabled = true;
                }
                else
                {
                    chkShowSpecial.Enabled = false;  
                }
                //for winning attributes
                if (jalrofen.SubCategorySid == 0)
                {
                    // A sub category of 0 means none is set, so a message replaces the list. Any
                    // other value must be one of the loaded category IDs, since setting
                    // SelectedValue to a value not in the list throws.
                    noSubCategoery.Visible = true;
                    dpdSubCategory.Visible = false;
                }
                else
                {
                    noSubCategoery.Visible = false;

                    dpdSubCategory.Visible = true;
                    dpdSubCategory.SelectedValue = jalrofen.SubCategorySid.ToString();

                }
                lblCreatedBy.Text = jalrofen.CreatedByName;
                // Dates are shown as abbreviated month, two-digit day and four-digit year.
                lblCreatedDate.Text = jalrofen.CreatedDate.ToString("MMM dd, yyyy");
                lblUpdatedBy.Text = jalrofen.UpdatedByName;
                lblUpdatedDate.Text = jalrofen.UpdatedDate.ToString("MMM dd, yyyy");
                
            }
        }
        /// <summary>
        /// Turns a query string value into an ID: null or empty gives 0, anything else goes through
        /// int.Parse, so a non-numeric value throws FormatException.
        /// </summary>
        private int getID(object val)
        {
            if (val == null)
                return 0;
            string str = val.ToString();
            if (str == "")
                return 0;
            else
                return int.Parse(str);
        }
        /// <summary>
        /// Picks the matrix to delete from by type, common or else special, taking its ID from
        /// TempJobMatrixInfo1 and the entry sid and kind from the labels filled on first load.
        /// After deletion the message row is shown and Save and Remove are hidden, leaving Back as
        /// the way out.
        /// </summary>
        protected void btnRemoveMappings_Clicked(object sender, System.EventArgs e)
        {
            int MatrixID = 0;
            if (MatrixType.ToLower() == "common")
            {
                MatrixID = this.TempJobMatrixInfo1.CommonMatrixID;
            }
            else
            {
                MatrixID = this.TempJobMatrixInfo1.SpecialMatrixID;
            }
            int jalrofenSid = int.Parse(this.lblDataID.Text);
            JobMatrixService.DeleteJobMatrixDataSetJALROFEN(MatrixID, jalrofenSid, this.lblgrwKind.Text);
            msgPart.Visible = true;
            btnSave.Visible = false;
            btnRemoveMapping.Visible = false;

        }
        private void goback()
        {
            // The browse page gets the four IDs under its own parameter names; IDs 3, 0, 5 and 0
            // give
            // BrowseTempJALROFEN.aspx?managementFunctionSid=3&levelOfPositionSid=0&businessFunctionSid=5&industrySid=0.
            string urlRedirect = "BrowseTempJALROFEN.aspx?";
            urlRedirect += "managementFunctionSid=" + ManagementFuncID.ToString();
            urlRedirect += "&levelOfPositionSid=" + LevalID.ToString();
            urlRedirect += "&businessFunctionSid=" + BusinessFuncID.ToString();
            urlRedirect += "&industrySid=" + IndustryID.ToString();
            Response.Redirect(urlRedirect);

        }

        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            // Stops here if any validator, the sub category check included, failed.
            if (!Page.IsValid)
                return;
            try
            {
                CommonFunctions objCom = new CommonFunctions();
                TempJALROFEN jalrofen = new TempJALROFEN();
                jalrofen.Sid = int.Parse(lblDataID.Text);
                jalrofen.MatrixJALROFENSid = MatrixJALROFENSid;
                jalrofen.MatrixType = MatrixType;
                jalrofen.Description = jalrofenDescription.Text;
                jalrofen.Kind = lblgrwKind.Text;
                jalrofen.IsDisplayed = chkDisplay.Checked;
                jalrofen.ShowInSpecial = chkShowSpecial.Checked;
                //for winning attributes
                jalrofen.SubCategorySid = int.Parse(this.dpdSubCategory.SelectedValue);
                // UpdatedBy comes from the admin user that CommonFunctions returns; the update is
                // sent with the business function and industry IDs and the en-US culture.
                jalrofen.UpdatedBy = objCom.GetAdminUser().Sid;
                AdminDAL.JobMatrixDAL.JALROFENMaster_Update_withSpecial(jalrofen, BusinessFuncID, IndustryID, "en-US");
                // Redirects only after the update call returns without an exception.
                goback();

            }
            catch (Exception ex)
            {
                // A failure keeps the user on the page with the exception message in lblError.
                lblError.Text = ex.Message;

            }
        }
        protected void btnBack_Click(object sender, System.EventArgs e)
        {
            this.goback();    
        }

        /// <summary>
        /// Valid unless the kind label reads exactly "Winning Attributes" and the list still sits
        /// on the placeholder at index 0; other kinds pass whatever is selected.
        /// </summary>
        protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
        {
            args.IsValid = true;
            if (lblgrwKind.Text == "Winning Attributes")
            {
                if (dpdSubCategory.SelectedIndex == 0)
                {
                    args.IsValid = false;
                }

            }
            
        }
    }
}
