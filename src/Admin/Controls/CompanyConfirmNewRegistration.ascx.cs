/*
 * An ASP.NET user control that shows a read-only summary of a new company and its first user, then
 * writes both to the database. On the first request Page_Load copies values from Context.Items
 * into labels and hidden fields. It also copies the password into Session. On postback
 * btnCreateacc_Click reads them back, together with Session values such as phone parts and the
 * province and country ids. It inserts the company only once per session, inserts the user, and
 * then swaps panels so btnAdduser can redirect to CreateCompanyUser.aspx with the company details.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SciRec.CommonClasses.SciRecCommonSession;


namespace Admin.Controls
{
	/// <summary>
	///		Summary description for CompanyConfirmNewRegistration.
	/// </summary>
	public class CompanyConfirmNewRegistration : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label lblCompanyname;
		protected System.Web.UI.WebControls.Label lblDivision;
		protected System.Web.UI.WebControls.Label lblAddress;
		protected System.Web.UI.WebControls.Label lblAddress2;
		protected System.Web.UI.WebControls.Label lblAddress3;
		protected System.Web.UI.WebControls.Label lblPhone;
		protected System.Web.UI.WebControls.Label lblFax;
		protected System.Web.UI.WebControls.Label lblFname;
		protected System.Web.UI.WebControls.Label lblMname;
		protected System.Web.UI.WebControls.Label lblLname;
		protected System.Web.UI.WebControls.Label lblEmail;
		protected System.Web.UI.WebControls.Label lblPassword;
		protected System.Web.UI.WebControls.Panel pnlAdduser;
		protected System.Web.UI.WebControls.Label lblException;
		protected System.Web.UI.WebControls.Button btnCreateacc;
		protected System.Web.UI.WebControls.Panel pnlCreatebutton;
		/// <summary>
		/// These hidden inputs post back with the form, so values that no label shows can still
		/// reach btnCreateacc_Click. The insert reads city, zip and description from them, but
		/// takes country and province from Session ids.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdCountry;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdCity;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdState;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdZip;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdCompanyDescription; 
		protected System.Web.UI.HtmlControls.HtmlInputHidden hdLogo;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnAdduser;
	
		/// <summary>
		/// Context.Items lasts only for the current request, so it is read only on the first load.
		/// On postbacks the labels, hidden fields and Session supply the data instead.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		// Put user code to initialize the page here
			if (!IsPostBack)
			{
				try
				{
					// A missing key gives null, and calling ToString on it throws. The catch below
					// then shows the message, and any fields not yet filled stay unset.
					lblCompanyname.Text = this.Context.Items["companyname1"].ToString();


					// Empty optional values are skipped, so the control keeps whatever text it had
					// from the markup.
					if (this.Context.Items["companydescription"].ToString() != "")
					{
						hdCompanyDescription.Value = this.Context.Items["companydescription"].ToString();
					}
					
					if (this.Context.Items["division1"].ToString() != "")
					{
						lblDivision.Text = this.Context.Items["division1"].ToString();
					}
					

					lblAddress.Text = this.Context.Items["addr"].ToString();

					if (this.Context.Items["addr1"].ToString() != "")
					{
						lblAddress2.Text = this.Context.Items["addr1"].ToString();
					}

					if (this.Context.Items["addr2"].ToString() != "")
					{
						lblAddress3.Text = this.Context.Items["addr2"].ToString();
					}

					if (this.Context.Items["phone1"].ToString() != "")
					{
						lblPhone.Text = this.Context.Items["phone1"].ToString();
					}

					if (this.Context.Items["fax1"].ToString() != "")
					{
						lblFax.Text = this.Context.Items["fax1"].ToString();
					}

		
					
					// City, country, zip and state are required here: each is read without an
					// empty check, so a missing key throws.
					hdCity.Value = this.Context.Items["city1"].ToString();
					hdCountry.Value = this.Context.Items["country1"].ToString();
					hdZip.Value = this.Context.Items["zipcode1"].ToString();
					hdState.Value = this.Context.Items["state1"].ToString();

					lblFname.Text = this.Context.Items["fname"].ToString();
					lblMname.Text = this.Context.Items["mname"].ToString();
					lblLname.Text = this.Context.Items["lname"].ToString();
					lblEmail.Text = this.Context.Items["email"].ToString();
					// The password is shown masked and kept, hashed, in the session for the insert.
					lblPassword.Text = new string('*', this.Context.Items["password"].ToString().Length);
					Session["password"] = BrilaBex.DBUtils.CompanyDBUtil.GetEncryptPassword(this.Context.Items["password"].ToString());

				}
				catch(Exception ex) 
				{
					lblException.Text = ex.Message;
				}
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnCreateacc.Click += new System.EventHandler(this.btnCreateacc_Click);
			this.btnAdduser.ServerClick += new System.EventHandler(this.btnAdduser_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnCreateacc_Click(object sender, System.EventArgs e)
		{

			try
			{
				// A company id in Session means the company was already inserted earlier in this
				// session. A later click then only adds another user, which avoids a second
				// company row.
				if( Session["companyid"] == null )
				{	

					Brilabex.Admin.Framework.DataClasses.Parameters.spI_Company objparam = 
						new Brilabex.Admin.Framework.DataClasses.Parameters.spI_Company(true);
					Brilabex.Admin.Framework.DataClasses.StoredProcedures.spI_Company obj = 
						new Brilabex.Admin.Framework.DataClasses.StoredProcedures.spI_Company(true);
		
					objparam.SetUpConnection("");

					objparam.Param_Address1  = new System.Data.SqlTypes.SqlString(lblAddress.Text);
					objparam.Param_Address2   = new System.Data.SqlTypes.SqlString(lblAddress2.Text);
					objparam.Param_Address3    = new System.Data.SqlTypes.SqlString(lblAddress3.Text);
					objparam.Param_city    = new System.Data.SqlTypes.SqlString(hdCity.Value);
					// int.Parse throws FormatException on a non-numeric or empty value, and
					// NullReferenceException if the Session key is absent. Either way the general
					// catch reports it before anything is executed.
					objparam.Param_countrySid    = new System.Data.SqlTypes.SqlInt32(int.Parse(Session["countrySid"].ToString()));
					objparam.Param_description    = new System.Data.SqlTypes.SqlString(hdCompanyDescription.Value);

					// The logo is optional. Without a Session byte array, Param_logo is simply not
					// set.
					if (Session["logo"] != null)
					{
						Byte[] logoArray;
						
						logoArray = (Byte[])Session["logo"];
						
						objparam.Param_logo = new System.Data.SqlTypes.SqlBinary(logoArray);
					}
					objparam.Param_Division = new System.Data.SqlTypes.SqlString(lblDivision.Text);
					// Phone and fax are stored in split parts in Session, apart from the combined
					// text shown in lblPhone and lblFax.
					objparam.Param_Fax1Countrycode  = new System.Data.SqlTypes.SqlString(Session["fax1"].ToString());
					objparam.Param_Fax2Areacode = new System.Data.SqlTypes.SqlString(Session["fax2"].ToString());
					objparam.Param_Fax3Fax     = new System.Data.SqlTypes.SqlString(Session["fax3"].ToString());
					objparam.Param_name   = new System.Data.SqlTypes.SqlString(lblCompanyname.Text);
					objparam.Param_Phone1Countrycode   = new System.Data.SqlTypes.SqlString(Session["phone1"].ToString());
					objparam.Param_Phone2Areacode   = new System.Data.SqlTypes.SqlString(Session["phone2"].ToString());
					objparam.Param_Phone3Phone   = new System.Data.SqlTypes.SqlString(Session["phone3"].ToString());
					objparam.Param_PhoneExt   = new System.Data.SqlTypes.SqlString(Session["ext"].ToString());
					objparam.Param_ProvinceSid   = new System.Data.SqlTypes.SqlInt32(int.Parse(Session["provinceSid"].ToString()));
					objparam.Param_ZipCode = new System.Data.SqlTypes.SqlString(hdZip.Value);
		
					obj.Execute(ref objparam);

				

					// The new company id is read back from the parameter object after Execute. It
					// is kept so that repeat clicks and the user insert below use the same
					// company.
					Session["companyid"] = objparam.Param_companySid;

				}

				Brilabex.Admin.Framework.DataClasses.Parameters.spI_CompanyUsers objaddparam = 
                    new Brilabex.Admin.Framework.DataClasses.Parameters.spI_CompanyUsers(true);
				Brilabex.Admin.Framework.DataClasses.StoredProcedures.spI_CompanyUsers objadd = 
                    new Brilabex.Admin.Framework.DataClasses.StoredProcedures.spI_CompanyUsers(true);
		
				objaddparam.SetUpConnection("");

				
				// For example, a stored id of 42 becomes "42" and is parsed back to 42.
				objaddparam.Param_companySid = new System.Data.SqlTypes.SqlInt32(int.Parse(Session["companyid"].ToString()));
				objaddparam.Param_emailAddress = new System.Data.SqlTypes.SqlString(lblEmail.Text);
				objaddparam.Param_firstName = new System.Data.SqlTypes.SqlString(lblFname.Text);
				objaddparam.Param_middleName = new System.Data.SqlTypes.SqlString(lblMname.Text);
				objaddparam.Param_lastName  = new System.Data.SqlTypes.SqlString(lblLname.Text);
				// This is the value Page_Load produced with GetEncryptPassword, not the text the
				// user typed.
				objaddparam.Param_password = new System.Data.SqlTypes.SqlString(Session["password"].ToString());
		
				objadd.Execute(ref objaddparam);
				// The panels change only after both inserts succeed. After an exception the create
				// button stays visible, so the user can retry.
				fnPanelToggle();

			}
			catch (System.Data.SqlClient.SqlException sqlErr) 
			{			
				lblException.Text = sqlErr.Message;
				
			}
			catch(Exception ex) 
			{
				lblException.Text = ex.Message;
			}
		}

		/// <summary>
		/// Hides the create button and shows the add-user panel, so a finished registration cannot
		/// be submitted again from this view.
		/// </summary>
		private void fnPanelToggle()
		{
			pnlAdduser.Visible = true;
			pnlCreatebutton.Visible=false;
		}

		private void btnAdduser_ServerClick(object sender, System.EventArgs e)
		{
			
	
			// Every value is URL-encoded, so spaces, ampersands and similar characters in names or
			// addresses cannot break the query string. State, zip, country and the description are
			// not passed.
			Response.Redirect("CreateCompanyUser.aspx?company=" + HttpUtility.UrlEncode(lblCompanyname.Text) + "&Division=" + HttpUtility.UrlEncode(lblDivision.Text) + "&Addr1=" + HttpUtility.UrlEncode(lblAddress.Text) + "&Addr2=" +  HttpUtility.UrlEncode(lblAddress2.Text) + "&Addr3=" +  HttpUtility.UrlEncode(lblAddress3.Text) + "&Phone=" +  HttpUtility.UrlEncode(lblPhone.Text) + "&fax=" +  HttpUtility.UrlEncode(lblFax.Text) + "&city=" + HttpUtility.UrlEncode(hdCity.Value));
			
		}
     	
	}

	}
