using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using BrilaBex.DBUtils;
using Brilabex.Admin.Framework;
using Brilabex.Admin.Biz.Entity;


namespace Admin.Secure
{
	/// <summary>
	/// Summary description for Login.
	/// </summary>
	public class Login : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox txtEmail;
        protected System.Web.UI.WebControls.RequiredFieldValidator requiredEmailValidator;
        protected System.Web.UI.WebControls.RegularExpressionValidator regularExpressionEmail;
        protected System.Web.UI.WebControls.TextBox txtPassword;
        protected System.Web.UI.WebControls.RequiredFieldValidator requiredPasswordValidator;
        protected System.Web.UI.WebControls.Button btnEmployerLogin;
        protected System.Web.UI.WebControls.CustomValidator customLoginValidator;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.HtmlControls.HtmlTable login;

        private void Page_Load(object sender, System.EventArgs e)
        {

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
			this.btnEmployerLogin.Click += new System.EventHandler(this.btnEmployerLogin_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
        #endregion

        private void btnEmployerLogin_Click(object sender, System.EventArgs e)
        {
            // If the validators fail, the user stays on the page with their messages.
            if (Page.IsValid)
            {
                // Returns null when no account matches, which shows the custom login error.
                CompanyUsers user = CompanyDBUtil.RetrieveCompanySid(txtEmail.Text, txtPassword.Text);
                
                if (null != user)
                {
                    // The trimmed email becomes the ticket name and redirect name, while the
                    // lookup above used the untrimmed text.
                    user.EmailAddress = txtEmail.Text.Trim();
                    // Stored under "AdminUser", the key that GetAdminUser reads.
                    Brilabex.Admin.Framework.Utility.SetCompanyItem("AdminUser", this.Session, user);

                    bool IsCookiePersistent = false;
                    // Expires after the Admin.TimeOut minutes, with "admin" in the user data. A
                    // non-persistent cookie lasts only as long as the browser session.
                    FormsAuthenticationTicket authTicket = new FormsAuthenticationTicket(
                                                1,                                             // version
                                                user.EmailAddress,                               // user name
                                                DateTime.Now,                                // issue time
                                                DateTime.Now.AddMinutes(settimeout()),                        // expires after the configured timeout
                                                IsCookiePersistent,                                    // cookie is not persistent
                                                setrole(),                                     // user data
                                                FormsAuthentication.FormsCookiePath);          // cookie path
                    string encryptedTicket = FormsAuthentication.Encrypt(authTicket);
                    Response.Cookies.Add(new HttpCookie(FormsAuthentication.FormsCookieName, encryptedTicket));
                    // Returns the ReturnUrl from the query string, or the configured default page.
                    string strRedirect = FormsAuthentication.GetRedirectUrl(user.EmailAddress, IsCookiePersistent);

                    Response.Redirect(strRedirect);
                }
                else
                {
                    customLoginValidator.IsValid = false;
                }
            }

        }
        /// <summary>
        /// A missing or non-numeric setting throws, and values above 32767 overflow Int16.
        /// </summary>
        private int settimeout()
        {
            int retval = Convert.ToInt16(Brilabex.Admin.Framework.Environment.GetSetting("Admin.TimeOut"));
            return retval;
        }
        /// <summary>
        /// Every successful login receives the same role.
        /// </summary>
        private string setrole()
        {
            return "admin";
        }

    }
}
