/*
 * Signs an administrator in from an email and password form. The click handler looks the pair up
 * through CompanyDBUtil.RetrieveCompanySid and flags customLoginValidator when no user comes back
 * or IsAdmin is false. Otherwise it stores the user and display name in session, writes a forms
 * authentication cookie whose lifetime and user data come from settimeout and setrole, and
 * redirects by admin kind.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Web.Security;


using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;
using Brilabex.Admin.Framework;
using Brilabex.Admin.Biz.Service;

namespace Admin
{
	/// <summary>
	/// Summary description for AdminLogin.
	/// </summary>
	public class AdminLogin : System.Web.UI.Page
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
		protected override void OnInit(EventArgs e)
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
			// False when the required or email-format validators fail, in which case no lookup
			// happens and the validator messages render instead.
			if (Page.IsValid)
			{
				CompanyUsers oUser1;
				
				oUser1 = CompanyDBUtil.RetrieveCompanySid(txtEmail.Text, txtPassword.Text);
                if (oUser1 == null)
				{
					// Marking the custom validator invalid shows its message on the re-rendered
					// page; the same path is taken below for users who are not admins.
					customLoginValidator.IsValid = false;
				}
				else
				{
					// check if admin is true then allow login otherwise deny login
					if (oUser1.IsAdmin == true)
					{
						oUser1.EmailAddress = txtEmail.Text.Trim();

						Utility.SetCompanyItem("AdminUser", Session, oUser1);

						Session["loginUser"] = oUser1.FirstName + " " + oUser1.LastName;
					
						bool cookiePresistance = false;

						// Version 1 ticket named by the trimmed email, issued now and expiring
						// settimeout() minutes later, non-persistent, with "admin" as its user
						// data; a setting of 20 gives a ticket that lasts 20 minutes.
						FormsAuthenticationTicket ticket = new 
							FormsAuthenticationTicket(1, oUser1.EmailAddress, 
							System.DateTime.Now, 
							System.DateTime.Now.AddMinutes(settimeout()), 
							cookiePresistance,  setrole(), FormsAuthentication.FormsCookiePath);

						string encTicket = FormsAuthentication.Encrypt(ticket);
						// The cookie gets no Expires value, so the browser keeps it only for its
						// session, matching the non-persistent ticket.
						Response.Cookies.Add(new HttpCookie(FormsAuthentication.FormsCookieName, encTicket));
						// Returns the ReturnUrl query value if present, otherwise the configured
						// default page; only senior admins are sent there.
						string redirecturl = FormsAuthentication.GetRedirectUrl(oUser1.EmailAddress, cookiePresistance);
						// check if authorized Administrator is "senior admin"
						if (oUser1.SeniorAdmin)
						{
							Session["SeniorAdmin"] = "true";
							// Senior admins get type "1" in session whatever their AdminUserType
							// property holds.
							Session["AdminUserType"] = "1";
							Response.Redirect(redirecturl);
						}
						else
						{
							Session["SeniorAdmin"] = "false";
							// check if authorized Administrator type is 0
							if (oUser1.AdminUserType == 0)
							{
								Session["AdminUserType"] = "0";
								Response.Redirect("~/AdminIndex.aspx");
							}
							// check if authorized Administrator type is 2
							else if (oUser1.AdminUserType == 2)
							{
								Session["AdminUserType"] = "2";
								Response.Redirect("~/MassMail.aspx");
							}
							else if (oUser1.AdminUserType == 3)
							{
								Session["AdminUserType"] = "3";
								Response.Redirect("~/MassMailStatus.aspx");
							}
						}
					}
					else
					{
						customLoginValidator.IsValid = false;
					}
				}
			}
		}//end method

		/// <summary>
		/// Reads the Admin.TimeOut setting as a whole number of minutes; the conversion goes
		/// through Int16, so the value must fit that range.
		/// </summary>
		private int settimeout()
		{
			int iTimeOut = System.Convert.ToInt16(Brilabex.Admin.Framework.Environment.GetSetting("Admin.TimeOut"));
			return iTimeOut;
		}

		private string setrole()
		{
			string role = "admin";

			return role;
		}

	}//end class
}
