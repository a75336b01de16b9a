namespace Admin.Controls
{
    using System;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Admin.Common;

	using Brilabex.Admin.Framework.DataClasses.StoredProcedures;
	using Brilabex.Admin.Framework.DataClasses.Parameters;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Entity.Common;
	using Brilabex.Admin.Biz.Service;
	using Brilabex.Admin.Framework.AbstractClasses;


    /// <summary>
    ///		Summary description for UserAccount.
    /// </summary>
    public class UserAccount : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.TextBox txtFName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox txtMname;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.TextBox txtLname;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator7;
        protected System.Web.UI.WebControls.TextBox txtEmail;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.TextBox txtPassword;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected System.Web.UI.WebControls.TextBox txtConfirmpass;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected System.Web.UI.WebControls.Button btnUpdate;
        protected System.Web.UI.WebControls.Label lblException;
        protected System.Web.UI.WebControls.PlaceHolder plnAdmin;
        protected System.Web.UI.WebControls.Label lblCompanyname;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hdCompanyUserSid;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiddenCompanySid;
        protected System.Web.UI.WebControls.DropDownList ddnUserType;
        protected System.Web.UI.WebControls.DropDownList ddnAdminUserType;
        protected System.Web.UI.WebControls.CheckBox chkAdmin;

        private string companySid = string.Empty;
        private string companyName = string.Empty;
        private string companyUserSid = string.Empty;
        private string userType = string.Empty;
        private bool editMode = false;

        #region Page Handler Methods
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Only the exact string "false" disables the list. A missing session value converts to
            // an empty string and leaves it enabled.
            if(Convert.ToString(Session["SeniorAdmin"]) == "false")
            {
                ddnAdminUserType.Enabled = false;
            }

            if (!IsPostBack)
            {
                try
                {
                    // These Context.Items entries must be set by the hosting page during the same
                    // request. A missing key throws here, and the message ends up in lblException.
                    lblCompanyname.Text = Context.Items["companyname"].ToString();
                    companySid = Context.Items["companysid"].ToString();
                    companyName = Context.Items["companyname"].ToString();
                    // The company sid is kept in a hidden field because private fields reset on
                    // every request. AddUser reads it back on postback.
                    hiddenCompanySid.Value = companySid;

                    // The list must be bound before either branch selects a user type, because
                    // FindByText only searches bound items.
                    PopulateUserTypeList();

                    //-- EditMode is a public property set by the hosting page
                    if (EditMode)
                    {
                        // The hidden field carries the user sid to the postback, where EditUser
                        // parses it.
                        companyUserSid = Context.Items["companyusersid"].ToString();
                        hdCompanyUserSid.Value = companyUserSid;
                        
                        //-- Call edit user info
                        PopulateCompanyInformation();
                    }
                    else
                    {
                        btnUpdate.Text = "Add";
                        ddnUserType.ClearSelection();
                        // FindByText returns null when no "CompanyUser" item exists. Setting
                        // Selected then throws, which the catch below reports.
                        ddnUserType.Items.FindByText("CompanyUser").Selected = true;
                    }

                }
                catch (Exception ex)
                {
                    lblException.Text = ex.Message;
                }
            }
        }
        #endregion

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
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        #region Populate Functions

        /// <summary>
        /// This method populates UserType dropdown field
        /// </summary>
        private void PopulateUserTypeList()
        {
            try
            {
                // Each item shows the UserType column and holds Sid as its value. AddUser and
                // EditUser convert that value to an int.
                ddnUserType.DataSource = SciRec.DBUtils.CompanyDBUtil.GetAllUserType();
                ddnUserType.DataTextField = "UserType";
                ddnUserType.DataValueField = "Sid";
                ddnUserType.DataBind();
            }
            catch (Exception handledException)
            {
                lblException.Text = handledException.Message;
            }
        }

        private void PopulateCompanyInformation()
        {
            try
            {
                // create the stored procedure
                Abstract_CompanyUsers getCompanyUsers = new Abstract_CompanyUsers("");
                getCompanyUsers.Reset();

                // Convert.ToInt32 throws FormatException on an empty or non-numeric sid; the catch
                // below reports it.
                SqlInt32 companyUserSid = new SqlInt32(Convert.ToInt32(this.companyUserSid));
                getCompanyUsers.Refresh(companyUserSid);

                // Each column is checked for null first, so null columns leave their fields blank.
                if (!(getCompanyUsers.Col_firstName.IsNull))
                {
                    txtFName.Text = getCompanyUsers.Col_firstName.Value;
                }

                if (!(getCompanyUsers.Col_middleName.IsNull))
                {
                    txtMname.Text = getCompanyUsers.Col_middleName.Value;
                }

                if (!(getCompanyUsers.Col_lastName.IsNull))
                {
                    txtLname.Text = getCompanyUsers.Col_lastName.Value;
                }

                int userAdminType;

                if (!(getCompanyUsers.Col_emailAddress.IsNull))
                {
                    txtEmail.Text = getCompanyUsers.Col_emailAddress.Value;
                    // The admin type is looked up by email, so the admin type list is only
                    // preselected for users who have an email.
                    userAdminType = SciRec.DBUtils.CompanyDBUtil.RetrieveAdminType(txtEmail.Text);
                    
                    // For a user of admin type 1 viewed by a non-senior admin, the password boxes
                    // and admin panel are hidden and Update is disabled.
                    if(userAdminType == 1)
                    {
                        ddnAdminUserType.ClearSelection();
                        ddnAdminUserType.Items.FindByValue("1").Selected = true;

                        if(Convert.ToString(Session["SeniorAdmin"]) == "false")
                        {
                            //--Hide and disable fileds
                            txtPassword.Visible = false;
                            txtConfirmpass.Visible = false;
                            btnUpdate.Enabled = false;
                        
                            //--Default senior/admin to not visible
                            plnAdmin.Visible = false;
                        }
                    }
                }

                if (!(getCompanyUsers.Col_password.IsNull))
                {
                    txtPassword.Text = getCompanyUsers.Col_password.Value;
                    // Both boxes get the same value so they match when neither is edited.
                    txtConfirmpass.Text = txtPassword.Text;
                }

                if (!(getCompanyUsers.Col_userType.IsNull))
                {
                    ddnUserType.ClearSelection();
                    // Selection is by display text, so the stored userType must equal one of the
                    // UserType labels bound in PopulateUserTypeList. Otherwise FindByText returns
                    // null and this throws.
                    ddnUserType.Items.FindByText(getCompanyUsers.Col_userType.Value).Selected = true;
                }

                if (!(getCompanyUsers.Col_isAdmin.IsNull))
                {
                    chkAdmin.Checked = getCompanyUsers.Col_isAdmin.Value;
                }

            }
            catch (Exception ex2)
            {
                lblException.Text = ex2.Message;
            }

        }

        #endregion

        #region Event Handlers
        private void btnUpdate_Click(object sender, System.EventArgs e)
        {
            lblException.Text = "";

            // EditMode is not persisted, so the hosting page must set it again on the postback
            // that raises this click. Otherwise the click falls through to AddUser.
            if (EditMode)
            {
                EditUser();
            }

            else
            {
                AddUser();
            }

        }

        #endregion

        #region Database Calls

        private void EditUser()
        {
            try
            {
                //-- Update user information
            	Brilabex.Admin.Framework.DataClasses.Parameters.spU_CompanyUsers spU_CompanyUsers = new Brilabex.Admin.Framework.DataClasses.Parameters.spU_CompanyUsers(true);
                Brilabex.Admin.Framework.DataClasses.StoredProcedures.spU_CompanyUsers spU_CompanyUsers2 = new Brilabex.Admin.Framework.DataClasses.StoredProcedures.spU_CompanyUsers(true);
            	// The sid comes from the hidden field written on first load. int.Parse throws on
            	// an empty value, which the general catch reports.
            	spU_CompanyUsers.Param_companyUserSid = new SqlInt32(int.Parse(hdCompanyUserSid.Value));
            	spU_CompanyUsers.SetUpConnection("");
                spU_CompanyUsers.Param_firstName = new SqlString(txtFName.Text);
                spU_CompanyUsers.Param_middleName = new SqlString(txtMname.Text);
                spU_CompanyUsers.Param_lastName = new SqlString(txtLname.Text);
                spU_CompanyUsers.Param_emailAddress = new SqlString(txtEmail.Text);
                // Both add and edit pass the password through GetEncryptPassword before it is
                // stored.
                spU_CompanyUsers.Param_password = new SqlString(BrilaBex.DBUtils.CompanyDBUtil.GetEncryptPassword(txtPassword.Text));
            	spU_CompanyUsers.Param_userType = new SqlInt32(Convert.ToInt32(ddnUserType.SelectedValue));
                spU_CompanyUsers.Param_isAdmin = new SqlBoolean(chkAdmin.Checked);

            	spU_CompanyUsers2.Execute(ref spU_CompanyUsers);

                //-- Set admin permissions default 0. valid values - 0 or 1
                SciRec.DBUtils.CompanyDBUtil.UpdateAdminType(txtEmail.Text.Trim(), GetSelectedAdminType());

            	lblMessage.Text = string.Format("User, {0}, information successfully updated.", txtFName.Text);
            }
            catch (SqlException sqe)
            {
                lblException.Text = sqe.Message + sqe.StackTrace;
            }
            catch (Exception ex)
            {
                lblException.Text = ex.Message + ex.StackTrace;
            }
        }

        private void AddUser()
        {
            //-- Insert New User Info

            lblException.Text = "";

            try
            {
                Brilabex.Admin.Framework.DataClasses.Parameters.spI_CompanyUsers spI_CompanyUsers = new Brilabex.Admin.Framework.DataClasses.Parameters.spI_CompanyUsers(true);
                Brilabex.Admin.Framework.DataClasses.StoredProcedures.spI_CompanyUsers spI_CompanyUsers2 = new Brilabex.Admin.Framework.DataClasses.StoredProcedures.spI_CompanyUsers(true);
                // The company sid is taken from the hidden field set on first load.
                spI_CompanyUsers.Param_companySid = new SqlInt32(int.Parse(hiddenCompanySid.Value));
                spI_CompanyUsers.SetUpConnection("");
                spI_CompanyUsers.Param_firstName = new SqlString(txtFName.Text);
                spI_CompanyUsers.Param_middleName = new SqlString(txtMname.Text);
                spI_CompanyUsers.Param_lastName = new SqlString(txtLname.Text);
                spI_CompanyUsers.Param_emailAddress = new SqlString(txtEmail.Text.Trim());
                spI_CompanyUsers.Param_password = new SqlString(BrilaBex.DBUtils.CompanyDBUtil.GetEncryptPassword(txtPassword.Text));
                spI_CompanyUsers.Param_userType = new SqlInt32(Convert.ToInt32(ddnUserType.SelectedValue));
                spI_CompanyUsers.Param_isAdmin = new SqlBoolean(chkAdmin.Checked);

                spI_CompanyUsers2.Execute(ref spI_CompanyUsers);

                //-- Set admin permissions default 0. valid values - 0 or 1
                SciRec.DBUtils.CompanyDBUtil.UpdateAdminType(txtEmail.Text.Trim(), GetSelectedAdminType());

                lblMessage.Text = string.Format("User, {0}, information successfully added.", txtFName.Text);
            }
            catch(SqlException sqlex)
            {
                //--Check for any violation because it most likely indicates that emailaddress is not unique
                string error = sqlex.Message;

                // An error naming the IX_CompanyUsers index is shown as a duplicate email. Any
                // other SQL error goes to lblException.
                if (error.IndexOf("IX_CompanyUsers") != -1)
                    lblMessage.Text = "Email already exist!";
                else
                    lblException.Text = sqlex.Message + sqlex.StackTrace;
                
            }
            catch (Exception ex)
            {
                lblException.Text = ex.Message + ex.StackTrace;
            }
        }
        #endregion

        /// <summary>
        /// Admin type to store; only a senior admin may choose it.
        /// </summary>
        private string GetSelectedAdminType()
        {
            // A non-senior admin always stores "0", whatever the dropdown shows. Only the exact
            // string "false" triggers this.
            if (Convert.ToString(Session["SeniorAdmin"]) == "false")
            {
                return "0";
            }
            return ddnAdminUserType.SelectedValue;
        }

        /// <summary>
        /// Determines whether this is new record or existing one being edited.
        /// </summary>
        public bool EditMode
        {
            get
            {
                return editMode;
            }
            set
            {
                editMode = value;
            }
        }
    }
}
