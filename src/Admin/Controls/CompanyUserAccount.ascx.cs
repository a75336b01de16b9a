/*
 * Shows a company's registration details, collects a first user's name, email and password, and
 * then either moves on to a confirmation page or creates the company and the user directly. On
 * first load, Page_Load fills labels and hidden inputs from Context.Items, or from the query
 * string when those items are absent. SetContextItems packs the displayed and typed values back
 * into Context.Items just before a Server.Transfer, in both btnNext_Click and GoBack.
 * btnCreateacc_Click inserts the company only while Session has no "companyid", keeps the new id
 * there, and then inserts a user under it, so later clicks in the same session add users to that
 * company.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Framework.DataClasses.Parameters;
using Brilabex.Admin.Framework.DataClasses.StoredProcedures;
using System.Data.SqlClient;
using Brilabex.Admin.Biz.Service;
using BrilaBex.DBUtils;
using Brilabex.Admin.Biz.Entity;
using System.Security.Cryptography; 

namespace Admin.Controls
{
	/// <summary>
	///		Summary description for CompanyUserAccount.
	/// </summary>
	public class CompanyUserAccount : System.Web.UI.UserControl
	{
		/// <summary>
		/// The create handler reads these labels back on a postback, so the text set on first load
		/// has to survive the round trip in view state.
		/// </summary>
		protected System.Web.UI.WebControls.Label lblCompanyname;
		protected System.Web.UI.WebControls.Label lblDivision;
		protected System.Web.UI.WebControls.Label lblAddress;	
		protected System.Web.UI.WebControls.Label lblAddress2;
		protected System.Web.UI.WebControls.Label lblAddress3;
		protected System.Web.UI.WebControls.Label lblPhone;
		protected System.Web.UI.WebControls.Label lblFax;
		protected System.Web.UI.WebControls.Label lblEmailvali;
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
		protected System.Web.UI.WebControls.Label lblException;
		/// <summary>
		/// Hidden inputs carry values that have no visible label, such as city, country, state, zip
		/// and description, and they come back with every posted form.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdCountry;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdCity;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdState;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdCompanyDescription;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdLogo;
		protected System.Web.UI.WebControls.Button btnBack;
		protected System.Web.UI.WebControls.Button btnCreateacc;
		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Button backButton;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdZip;
		protected System.Web.UI.WebControls.Label lblMobilePhone;
		protected System.Web.UI.WebControls.Label lblRegNo;
		protected System.Web.UI.WebControls.Label lblPostingNo;
		protected System.Web.UI.WebControls.Label lblContactName;
		protected System.Web.UI.WebControls.Label lblPositionTitle;
		protected System.Web.UI.WebControls.Label lblContactEmail;
		protected System.Web.UI.WebControls.Label lblWebsite;


		/// <summary>
		/// Page fills itself only on a first request; postbacks keep their values and just relabel
		/// the create button.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			//			Handle event from a hiden button
			this.Page.ClientScript.RegisterHiddenField("__EVENTTARGET", "btnNext");
			// Cleared on each request so that an error shows only on the request that raised it.
			lblException.Text = "";

			if (!IsPostBack) 			
			{			
				try
				{
					// Context.Items holds these keys only when a page that filled them handed this
					// request over with Server.Transfer; a direct request finds it empty and falls
					// to the query string.
					if (this.Context.Items ["companyname"] != null)
					{
						lblCompanyname.Text = this.Context.Items["companyname"].ToString();
						// Once companyname is present, every other key read here must exist too: a
						// missing key yields null, ToString throws, the catch below shows the
						// message, and every field after it stays unset.
						if (this.Context.Items["companydescription"].ToString()!="")
						{
							hdCompanyDescription.Value =  this.Context.Items["companydescription"].ToString();
						}
						// An empty value skips the assignment, so the label keeps whatever text
						// the markup gave it.
						if (this.Context.Items["division"].ToString()!="") 
						{
							lblDivision.Text = this.Context.Items["division"].ToString();
						}
					
						lblAddress.Text = this.Context.Items["address"].ToString();
						if (this.Context.Items["address1"].ToString()!="") 
						{
							lblAddress2.Text = this.Context.Items["address1"].ToString();
						}
						if (this.Context.Items["address2"].ToString()!="")
						{
							lblAddress3.Text = this.Context.Items["address2"].ToString();
						}
						if (this.Context.Items["phone"].ToString()!="")
						{
							lblPhone.Text = this.Context.Items["phone"].ToString();
						}

						if (this.Context.Items["mobilephone"].ToString()!="")
						{
							lblMobilePhone.Text = this.Context.Items["mobilephone"].ToString();
						}

						if (this.Context.Items["regno"].ToString()!="")
						{
							lblRegNo.Text = this.Context.Items["regno"].ToString();
						}

						if (this.Context.Items["postingno"].ToString()!="")
						{
							lblPostingNo.Text = this.Context.Items["postingno"].ToString();
						}

						if (this.Context.Items["contactname"].ToString()!="")
						{
							lblContactName.Text = this.Context.Items["contactname"].ToString();
						}

						if (this.Context.Items["positiontitle"].ToString()!="")
						{
							lblPositionTitle.Text = this.Context.Items["positiontitle"].ToString();
						}
						if (this.Context.Items["contactemail"].ToString()!="")
						{
							lblContactEmail.Text = this.Context.Items["contactemail"].ToString();
						}
						if (this.Context.Items["website"].ToString()!="")
						{
							lblWebsite.Text = this.Context.Items["website"].ToString();
						}
						if (this.Context.Items["fax"].ToString()!="")
						{
							lblFax.Text = this.Context.Items["fax"].ToString();
						}
						
						// City, country, zip and state are copied without an empty check, so empty
						// strings are stored as they are.
						hdCity.Value = this.Context.Items ["city"].ToString();
						hdCountry.Value = this.Context.Items ["country"].ToString();
						
						hdZip.Value = this.Context.Items ["zipcode"].ToString();
						hdState.Value = this.Context.Items ["state"].ToString();
					}			
					else
					{
						// The query-string path fills fewer fields; QueryString returns null for
						// an absent key, which renders as an empty label.
						lblCompanyname.Text = Request.QueryString["company"];
						lblDivision.Text = Request.QueryString["Division"];
						lblAddress.Text = Request.QueryString["Addr1"];
						lblAddress2.Text = Request.QueryString["Addr2"];
						lblAddress3.Text = Request.QueryString["Addr3"];
						lblPhone.Text = Request.QueryString["Phone"];
						lblFax.Text = Request.QueryString["Fax"];
						hdCity.Value = Request.QueryString["city"];
						btnCreateacc.Text = "Create Another Account";
					}
				}
				catch(Exception ee)
				{
					lblException.Text = ee.Message;
				}
			}
			else
			{
				// After any postback, for example a create click, a company may already sit in
				// Session, so further clicks only add users.
				btnCreateacc.Text = "Create Another Account";
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Handlers are attached before base.OnInit so that they are in place before the control's
		/// Load event fires.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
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
		private void InitializeComponent()
		{    
			this.btnCreateacc.Click += new System.EventHandler(this.btnCreateacc_Click);
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Context.Items.Add throws ArgumentException for a key that is already present, so this
		/// must run at most once per request. Company values go under keys ending in "1"
		/// (companyname1, not companyname), except companydescription, which keeps the same key
		/// that Page_Load reads.
		/// </summary>
		private void SetContextItems()
		{
			this.Context.Items.Add ("companyname1",lblCompanyname.Text);
			this.Context.Items.Add ("companydescription",hdCompanyDescription.Value);
			this.Context.Items.Add ("division1",lblDivision.Text);
			this.Context.Items.Add ("addr",lblAddress.Text);
			this.Context.Items.Add ("addr1",lblAddress2.Text);
			this.Context.Items.Add ("addr2",lblAddress3.Text);
			this.Context.Items.Add ("city1",hdCity.Value);
			this.Context.Items.Add ("country1",hdCountry.Value);
			this.Context.Items.Add ("state1", hdState.Value);
			this.Context.Items.Add ("zipcode1", hdZip.Value);
			this.Context.Items.Add ("phone1",lblPhone.Text);
			this.Context.Items.Add ("fax1",lblFax.Text);

			// The user's entries, including the password exactly as typed, go under keys with no
			// suffix.
			this.Context.Items.Add ("fname",txtFName.Text);
			this.Context.Items.Add ("mname",txtMname.Text);
			this.Context.Items.Add ("lname",txtLname.Text);
			this.Context.Items.Add ("email",txtEmail.Text);
			this.Context.Items.Add ("password",txtPassword.Text);
		}
		/// <summary>
		/// Validators run before the click handler, so IsValid reflects every validator on the
		/// page. Server.Transfer runs the target page inside the same request, which is why the
		/// Context.Items just added are still visible there; it also ends this page's response.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if (this.Page.IsValid) 
			{
				SetContextItems();
				Server.Transfer(Request.ApplicationPath + "/CompanyRegistration/ConfirmNewRegistration.aspx");
			}
		}

		/// <summary>
		/// Builds the company from labels, hidden inputs and many Session keys, then the user from
		/// the text boxes, and writes status or error text into lblMessage or lblException.
		/// </summary>
		private void btnCreateacc_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// Only the first successful click in a session creates a company; later clicks
				// reuse Session["companyid"].
				if (Session["companyid"]== null)
				{
					Brilabex.Admin.Framework.DataClasses.Parameters.spI_Company param_spI_Company = new Brilabex.Admin.Framework.DataClasses.Parameters.spI_Company(true);
					Brilabex.Admin.Framework.DataClasses.StoredProcedures.spI_Company proc_spI_Company = new Brilabex.Admin.Framework.DataClasses.StoredProcedures.spI_Company(true);

					byte[] logoImg;
					byte[] miniLogoImg;
					param_spI_Company.SetUpConnection("");				
					param_spI_Company.Param_Address1 =new System.Data.SqlTypes.SqlString(lblAddress.Text);
					param_spI_Company.Param_Address2 =new System.Data.SqlTypes.SqlString(lblAddress2.Text);
					param_spI_Company.Param_Address3 =new System.Data.SqlTypes.SqlString(lblAddress3.Text);
					param_spI_Company.Param_city = new System.Data.SqlTypes.SqlString(hdCity.Value);
					// int.Parse throws FormatException for a non-numeric value, and ToString
					// throws when the key is missing; the general catch below shows the message,
					// and nothing is inserted if this happens before Execute.
					param_spI_Company.Param_countrySid =new System.Data.SqlTypes.SqlInt32(int.Parse(Session["countrySid"].ToString()));
					param_spI_Company.Param_description = new System.Data.SqlTypes.SqlString(hdCompanyDescription.Value);

					// Logo images are optional; when absent from Session their parameters are left
					// at whatever the parameter class starts with.
					if (Session["logo"]!=null) 
					{
						logoImg = (byte[])Session["logo"];
						param_spI_Company.Param_logo = new System.Data.SqlTypes.SqlBinary(logoImg);
					}
					if (Session["minilogo"]!=null) 
					{
						miniLogoImg = (byte[])Session["minilogo"];
						param_spI_Company.Param_minilogo = new System.Data.SqlTypes.SqlBinary(miniLogoImg);
					}

					param_spI_Company.Param_Division =new System.Data.SqlTypes.SqlString(lblDivision.Text);
					// Phone and fax are sent as separate parts from Session, not as the single
					// strings shown in lblPhone and lblFax.
					param_spI_Company.Param_Fax1Countrycode =new System.Data.SqlTypes.SqlString(Session["fax1"].ToString());
					param_spI_Company.Param_Fax2Areacode =new System.Data.SqlTypes.SqlString(Session["fax2"].ToString());
					param_spI_Company.Param_Fax3Fax =new System.Data.SqlTypes.SqlString(Session["fax3"].ToString());		
					param_spI_Company.Param_name =new System.Data.SqlTypes.SqlString(lblCompanyname.Text);
					param_spI_Company.Param_Phone1Countrycode =new System.Data.SqlTypes.SqlString(Session["phone1"].ToString());
					param_spI_Company.Param_Phone2Areacode =new System.Data.SqlTypes.SqlString(Session["phone2"].ToString());
					param_spI_Company.Param_Phone3Phone =new System.Data.SqlTypes.SqlString(Session["phone3"].ToString());
					param_spI_Company.Param_PhoneExt =new System.Data.SqlTypes.SqlString(Session["ext"].ToString());
					param_spI_Company.Param_ProvinceSid =new System.Data.SqlTypes.SqlInt32(int.Parse(Session["provinceSid"].ToString()));

					param_spI_Company.Param_ZipCode=new System.Data.SqlTypes.SqlString(hdZip.Value);
					param_spI_Company.Param_MobilePhone=new System.Data.SqlTypes.SqlString(Session["mobilephone"].ToString());
					param_spI_Company.Param_RegNo=new System.Data.SqlTypes.SqlString(Session["regno"].ToString());
					// postingno must parse as an integer here and again for the posting status
					// below.
					param_spI_Company.Param_PostingNo=new System.Data.SqlTypes.SqlInt32(int.Parse(Session["postingno"].ToString()));
					param_spI_Company.Param_Website=new System.Data.SqlTypes.SqlString(Session["website"].ToString());

					param_spI_Company.Param_ContactName=new System.Data.SqlTypes.SqlString(Session["contactname"].ToString());
					param_spI_Company.Param_PositionTitle=new System.Data.SqlTypes.SqlString(Session["positiontitle"].ToString());
					param_spI_Company.Param_ContactEmail=new System.Data.SqlTypes.SqlString(Session["contactemail"].ToString());

					// Size and environment are set only when positive. For example, "3" becomes
					// SqlByte 3, while "0" leaves the parameter unset; byte.Parse throws
					// OverflowException above 255.
					if (int.Parse(Session["size"].ToString())>0)
					{param_spI_Company.Param_size =new System.Data.SqlTypes.SqlByte(byte.Parse(Session["size"].ToString()));}
					
					if (int.Parse(Session["environment"].ToString())>0)
					{       param_spI_Company.Param_environment =new System.Data.SqlTypes.SqlByte(byte.Parse(Session["environment"].ToString()));}
					
					  
					// Param_companySid is read right after Execute, so the new company's id comes
					// back through the parameter object. Session stores the SqlInt32 itself, and
					// later reads turn it back into an int through ToString and int.Parse.
					proc_spI_Company.Execute(ref param_spI_Company);
					Session["companyid"]  = param_spI_Company.Param_companySid;

					// Records the company's purchased posting count from the same postingno
					// session value.
					PostingStatus status=new PostingStatus();
					status.CompanySid=int.Parse(param_spI_Company.Param_companySid.ToString());
					status.UserName="Plan Admin";  // Hard code user name in administration 
					status.PlanPurchase=int.Parse(Session["postingno"].ToString());
					CompanyDBUtil.insertPostingStatus(status,(1));
					
					// The company name is HTML-encoded because Label renders its text as raw
					// markup. This assignment replaces any earlier message, and the user message
					// below is appended to it.
					lblMessage.Text =  string.Format("Company , {0}, successfully created.<br>",HttpUtility.HtmlEncode(lblCompanyname.Text));
				}

				// create users
				Brilabex.Admin.Framework.DataClasses.Parameters.spI_CompanyUsers param_spI_CompanyUsers = new Brilabex.Admin.Framework.DataClasses.Parameters.spI_CompanyUsers(true);
				// User creation runs on every click, whether or not the company was created in
				// this same click.
				Brilabex.Admin.Framework.DataClasses.StoredProcedures.spI_CompanyUsers proc_spI_CompanyUsers = new Brilabex.Admin.Framework.DataClasses.StoredProcedures.spI_CompanyUsers(true);
				
				param_spI_CompanyUsers.SetUpConnection("");
				param_spI_CompanyUsers.Param_companySid =new System.Data.SqlTypes.SqlInt32(int.Parse(Session["companyid"].ToString()));
				param_spI_CompanyUsers.Param_emailAddress =new System.Data.SqlTypes.SqlString(txtEmail.Text);
				param_spI_CompanyUsers.Param_firstName =new System.Data.SqlTypes.SqlString(txtFName.Text);
				param_spI_CompanyUsers.Param_middleName =new System.Data.SqlTypes.SqlString(txtMname.Text);
				param_spI_CompanyUsers.Param_lastName =new System.Data.SqlTypes.SqlString(txtLname.Text);

                // The typed password is stored in two forms, a string from GetEncryptPassword and
                // bytes from EncryptString.
                param_spI_CompanyUsers.Param_password = new System.Data.SqlTypes.SqlString(CompanyDBUtil.GetEncryptPassword(txtPassword.Text));
                param_spI_CompanyUsers.Param_pswEncr = new System.Data.SqlTypes.SqlBinary(CompanyDBUtil.EncryptString(txtPassword.Text));
                // Expiry is the current UTC time plus a configured number of months. For example,
                // with 3 months, a start on the 31st of a month that is followed three months
                // later by a 30-day month ends on the 30th, because AddMonths clamps the day.
                param_spI_CompanyUsers.Param_pswValidTo = new System.Data.SqlTypes.SqlDateTime(System.DateTime.UtcNow.AddMonths(CompanyDBUtil.GetPwdValidTimesFromCfg()));
       					param_spI_CompanyUsers.Param_userType =new System.Data.SqlTypes.SqlInt32(3);
					
				proc_spI_CompanyUsers.Execute(ref param_spI_CompanyUsers );
				string newMessage = string.Format("User account, {0}, successfully created.<br />",txtFName.Text );
				lblMessage.Text += newMessage;

			}
			catch (SqlException ex)
			{
				// SQL Server error 2601 is a duplicate key in a unique index. Any 2601 from either
				// insert is reported as a duplicate email here.
				if (ex.Number == 2601) 
				{
					lblException.Text = string.Format("User account, {0}, creation failed: Email Address already exists.", txtFName.Text);
				}
				else 
				{
					lblException.Text = ex.Message;
				}
			}
			catch (Exception ex)
			{
				// If the company insert succeeded and the user insert failed, Session keeps the
				// company id, so a retry adds only the user.
				lblException.Text = ex.Message;
			}
		}
		
		/// <summary>
		/// Repacks the current values and transfers to the registration page with b=1 on the query
		/// string. Page validity is not checked first, so partly filled entries are carried back as
		/// well.
		/// </summary>
		public void GoBack(Object source, EventArgs e) 
		{
			SetContextItems();
			Server.Transfer(string.Format("{0}{1}?b=1", Request.ApplicationPath,"/CompanyRegistration/NewRegistration.aspx"));		 

		}

	}
}
