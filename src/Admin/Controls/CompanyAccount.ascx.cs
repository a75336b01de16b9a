/*
 * Edits a company record from an admin page in one of two ways. It can collect a new company's
 * details and hand them to the user-creation page, or it can load an existing company, let the
 * admin change it and save it back. On the first request Page_Load takes one of three paths:
 * restore the form from Context.Items and Session when the query string has "b", load the company
 * named by Context.Items["companysid"] in edit mode, or fill the country and state lists for a
 * blank form. btnNext_Click copies the form into Context.Items and Session and transfers to
 * CreateCompanyUser.aspx. btnUpdate_Click checks the posting count, saves through
 * UpdateCompanyInformationfromGUI and transfers to BrowseCompany.aspx. Logo, mini logo and flash
 * images are checked, turned into Bitmaps, shown and kept in Session, where the read-only image
 * properties read them back.
 */
namespace Admin.Controls
{
	using System;
	using System.Data.SqlTypes;
	using System.Drawing;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Collections;
	using BrilaBex.DBUtils;
	using SciRec.CommonClasses;
	using BrilaBex.CommonClasses;
	using ErrorHandler = SciRec.CommonClasses.ErrorHandler;
	using GeneralUtil = SciRec.CommonClasses.GeneralUtil;
	using BrilaBex.Web;

	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;

	/// <summary>
	/// A new instance is built for each request, so editMode, isUpdate and the Bitmap caches start
	/// at their defaults every time; only Session, control state and Context.Items carry data
	/// between steps.
	/// </summary>
	public class CompanyAccount : UserControl
	{

		/// <summary>
		/// Return codes of UpdateCompanyInformationfromGUI. On ERROR btnUpdate_Click stops; on OK
		/// it goes on to the posting-status step and the transfer.
		/// </summary>
		private readonly int ERROR = 1;
		private readonly int OK = 0;

		/// <summary>
		/// Set by the host through EditMode. It gates the three image properties and picks the edit
		/// path in Page_Load, so it must be set before this control's Load event.
		/// </summary>
		private bool editMode = false;   // this property indicates whether it is in edit mode

        public Bitmap bitmapp = null;
        /// <summary>
        /// Cache filled by UploadFile or LogoFromDB, or lazily from Session by CompanyLogo;
        /// UploadFile and LogoFromDB also write the same Bitmap to Session["companyLogo"].
        /// </summary>
        public Bitmap companyLogo = null;
        public Bitmap companyMiniLogo = null;

		private bool isUpdate = false;
		protected TextBox txtCompanyname;
		protected RequiredFieldValidator RequiredFieldValidator1;
		protected TextBox txtDivision;
		protected TextBox txtAddress;
		protected RequiredFieldValidator RequiredFieldValidator2;
		protected TextBox txtAddress1;
		protected TextBox txtAddress2;
		protected TextBox txtCity;
		protected RequiredFieldValidator RequiredFieldValidator3;
		protected RegularExpressionValidator RegularExpressionValidator1;
		protected TextBox txtZip;
		protected TextBox txtPh1;
		protected RegularExpressionValidator RegularExpressionValidator3;
		protected TextBox txtPh2;
		protected RegularExpressionValidator RegularExpressionValidator4;
		protected TextBox txtPh3;
		protected RegularExpressionValidator RegularExpressionValidator5;
		protected TextBox txtExt;
		protected RegularExpressionValidator RegularExpressionValidator6;
		protected RequiredFieldValidator RequiredFieldValidator6;
		protected RequiredFieldValidator RequiredFieldValidator7;
		protected RequiredFieldValidator RequiredFieldValidator8;
		protected TextBox txtFax1;
		protected RegularExpressionValidator RegularExpressionValidator7;
		protected TextBox txtFax2;
		protected RegularExpressionValidator RegularExpressionValidator8;
		protected TextBox txtFax3;
		protected RegularExpressionValidator RegularExpressionValidator9;
		protected Button btnNext;
		protected System.Web.UI.WebControls.Label lblUniquecompany;
		protected SciRec.Web.DropDownLists.WebDropDownList_CountryMaster cmbCountry;
		protected SciRec.Web.DropDownLists.WebDropDownList_ProvinceMaster cmbStates;
		protected System.Web.UI.WebControls.Label lblException;
		protected System.Web.UI.WebControls.Panel pnlNext;
		protected Button btnUpdate;
		protected System.Web.UI.WebControls.Panel pnlUpdate;
		protected TextBox txtCompanyDescription;
		protected Button btnBrowse;
		protected System.Web.UI.HtmlControls.HtmlInputFile txtLogo;
		protected System.Web.UI.HtmlControls.HtmlInputFile txtMiniLogo;
		/// <summary>
		/// Returns null outside edit mode. Otherwise it returns the cached Bitmap, or on first use
		/// takes it from Session["companyLogo"]; Session["companySid"] must then be present and
		/// hold a boxed int, since the (int) cast throws on null or any other type.
		/// </summary>
		public Bitmap CompanyLogo 
		{
			get
			{
				if (!editMode)
					return null;

				if (companyLogo == null)
				{
					if (Session["companyLogo"] == null)  
						return null;
					else if ((int)Session["companySid"] != int.Parse(Session["companySid"].ToString()))
						return null;
					else
						companyLogo = (Bitmap) Session["companyLogo"];
				}
				return companyLogo;
			}
		}
		/// <summary>
		/// Same lookup as CompanyLogo, over companyMiniLogo and Session["companyMiniLogo"].
		/// </summary>
		public Bitmap CompanyMiniLogo 
		{
			get
			{
				if (!editMode)
					return null;

				if (companyMiniLogo == null)
				{
					if (Session["companyMiniLogo"] == null)  
						return null;
					else if ((int)Session["companySid"] != int.Parse(Session["companySid"].ToString()))
						return null;
					else
						companyMiniLogo = (Bitmap) Session["companyMiniLogo"];
				}
				return companyMiniLogo;
			}
		}
		protected System.Web.UI.WebControls.Image logoImage;
		protected DynamicImage dynamicImage;
		protected DynamicImage minidynamicImage;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected CustomValidator IncorrectSpecs;
		protected CustomValidator IncorrectMiniSpecs;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularexpressionvalidatortxtPh1;
		protected System.Web.UI.WebControls.DropDownList rdoListComSize;
		protected System.Web.UI.WebControls.DropDownList rdoListOrganizEnviron;
		protected System.Web.UI.WebControls.DropDownList rdoListOrganizStage;
		protected System.Web.UI.WebControls.DropDownList rdoListOrganizStyle;
		protected System.Web.UI.WebControls.DropDownList rdoListCoverage;
		protected System.Web.UI.WebControls.DropDownList rdoListIndustryType;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.WebControls.TextBox txtBlindAdName;
		protected System.Web.UI.WebControls.PlaceHolder plhMiniLogo;
		/// <summary>
		/// Set by the host before Load. On the first request Page_Load uses it to show or hide the
		/// mini-logo and plan-addition placeholders.
		/// </summary>
		public bool IsUpdate
		{
			get{return isUpdate;}
			set{isUpdate=value;}
		}
		protected System.Web.UI.WebControls.CheckBox chkBold;
		protected System.Web.UI.WebControls.CheckBox chkColor;
		protected System.Web.UI.WebControls.CheckBox chkAvator;
		protected System.Web.UI.WebControls.TextBox txtMob;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
		protected System.Web.UI.WebControls.CustomValidator CustomValidatePlanAddition1;
		protected System.Web.UI.WebControls.CustomValidator CustomValidatePlanAddition2;
		protected System.Web.UI.WebControls.TextBox txtRegNo;
		protected System.Web.UI.WebControls.TextBox txtPostingNo;
		protected System.Web.UI.WebControls.TextBox txtWebsite;
		protected System.Web.UI.WebControls.TextBox txtContactName;
		protected System.Web.UI.WebControls.TextBox txtPositionTitle;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		protected System.Web.UI.WebControls.PlaceHolder plhPlanAddition;
		protected System.Web.UI.WebControls.CheckBox chkPlanAddition;
		protected System.Web.UI.WebControls.CheckBox chkFlash;
		protected DynamicImage flashdynamicImage;
		protected CustomValidator IncorrectFlashSpecs;
		protected HtmlInputFile txtFlash;
		public Bitmap companyFlash = null;
		/// <summary>
		/// Same lookup as CompanyLogo, over companyFlash and Session["companyFlash"], which are
		/// filled by UploadFlashFile or FlashFromDB.
		/// </summary>
		public Bitmap CompanyFlash 
		{
			get
			{
				if (!editMode)
					return null;

				if (companyFlash == null)
				{
					if (Session["companyFlash"] == null)  
						return null;
					else if ((int)Session["companySid"] != int.Parse(Session["companySid"].ToString()))
						return null;
					else
						companyFlash = (Bitmap) Session["companyFlash"];
				}
				return companyFlash;
			}
		}
		protected GridView PostingStatusGridView;

		private void Page_Load(object sender, System.EventArgs e)
		{			
			// Registers a hidden __EVENTTARGET field holding btnNext on every request, postbacks
			// included.
			this.Page.ClientScript.RegisterHiddenField("__EVENTTARGET", "btnNext");
			this.Page.DataBind();
			// Read outside the try block below, so a failure here escapes Page_Load instead of
			// landing in lblException. The text is passed on to CompanyDBUtil.RetrieveCompany.
			String lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString(); 

			if (!IsPostBack)	
			{
				try
				{
                    // Clears a logo left by an earlier company in this session, so CompanyLogo
                    // cannot hand back the wrong image; in edit mode LogoFromDB puts the current
                    // one back.
                    Session.Remove("companyLogo");
					// The "b" query key takes the restore path and wins over edit mode.
					// GetContextItems refills the form from Session values stored by btnNext_Click
					// and from items set by the transferring request.
					if(Request.QueryString["b"]!=null)
						GetContextItems();
					else if (this.EditMode)
					{
						
				      // The company id comes from Context.Items, so it must be set by the request
				      // that transfers here; a direct request shows the not-found message.
				      if(this.Context.Items["companysid"]!=null)
                      {
                         // Stored as a boxed int because the image properties unbox it with (int).
                         // PopulateCompanyInformation reads it back from Session, so this
                         // assignment must come first.
                         Session["companySid"]=int.Parse(this.Context.Items["companysid"].ToString());
                         PopulateCompanyInformation(lingo);
                         fnPanelToggle();

                         // The posting history for the same company id fills
                         // PostingStatusGridView.
                         System.Collections.ArrayList postingStatus= CompanyDBUtil.RetrievePostingStatus(int.Parse(Session["companySid"].ToString()));
                         PostingStatusGridView.DataSource = postingStatus;
                        PostingStatusGridView.DataBind();
                      }
                      else
                        lblException.Text = "Company Id not found.";
					}
					else
					{
						// Blank form for a new company. The country list loads first because the
						// state list is filtered by the country's selected record id.
						cmbCountry.Initialize("");
						cmbCountry.RefreshData();
						cmbStates.Initialize("",cmbCountry.SelectedRecordID);
						cmbStates.RefreshData();
					}	
				}
				catch (Exception exp)
				{
					// A failure in any of the three paths only shows its message; the placeholder
					// visibility below still runs.
					lblException.Text = exp.Message;
				}

				// Visibility is set only on the first request.
				if (this.isUpdate==true)
				{
					plhMiniLogo.Visible=true;
                    plhPlanAddition.Visible = true;		
					
				}
				else
				{
					plhMiniLogo.Visible=false;
                    plhPlanAddition.Visible = false; 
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
			this.cmbCountry.SelectedIndexChanged += new System.EventHandler(this.cmbCountry_SelectedIndexChanged);
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Go to the CreateCompanyUser.aspx to choose Add User
		/// or go to Regular User Account page.
		/// And move information from the form to context.Items
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// Transfers only when every validator passes; otherwise the page re-renders with their
			// messages.
			if(Page.IsValid==true)
			{	
				// Prepare for transfering to next page
				Session.Remove("companyid");
				// Context.Items lives for this request only but survives Server.Transfer, which is
				// how CreateCompanyUser.aspx receives these values. Adding a key that is already
				// present throws.
				this.Context.Items.Add("companyname",txtCompanyname.Text); 
				this.Context.Items.Add("companydescription",txtCompanyDescription.Text);
 
				// UploadFile checks and serializes a chosen logo. If it rejects the file, the
				// method returns before the transfer, leaving the message from UploadFile or its
				// validator on screen.
				if (txtLogo.Value.Length > 0)
				{
					Session.Remove("logo"); // in case user upload logo and the re-click this button, we will upload new
					Session["logo"] = UploadFile();
					if (Session["logo"] == null) 
					{
						return;
					}			
				}

				// Same for the mini logo, read from the second posted file. UploadMiniFile also
				// needs Session["companySid"] to build its save path.
				if (txtMiniLogo.Value.Length > 0)
				{
					Session.Remove("minilogo"); // in case user upload logo and the re-click this button, we will upload new
					Session["minilogo"] = UploadMiniFile();
					if (Session["minilogo"] == null) 
					{
						return;
					}			
				}
				this.Context.Items.Add("division",txtDivision.Text); 
				this.Context.Items.Add("address",txtAddress.Text); 
				this.Context.Items.Add("address1",txtAddress1.Text); 
				this.Context.Items.Add("address2",txtAddress2.Text); 
				this.Context.Items.Add("city",txtCity.Text); 
				this.Context.Items.Add("country",cmbCountry.SelectedItem.Text);
				this.Context.Items.Add("state",cmbStates.SelectedItem.Text); 
				this.Context.Items.Add("zipcode",txtZip.Text); 
				// Phone text is built as country-area-number(ext), leaving out the area part and
				// the extension when they are empty. For example "1", "416", "5551234", "22" gives
				// "1-416-5551234(22)", and with no area or extension the result is "1-5551234".
				string phone=txtPh1.Text;
				if (txtPh2.Text.Length>0)
				{
					phone+= "-"    + txtPh2.Text;
				}
				phone+= "-" + txtPh3.Text;
				if (txtExt.Text.Length > 0 )
				{
					phone += "(" + txtExt.Text + ")";
				}
				this.Context.Items.Add("phone",phone);
				
				// Fax parts are always joined with dashes, so three empty boxes give "--".
				this.Context.Items.Add("fax",txtFax1.Text + "-" + txtFax2.Text + "-" + txtFax3.Text);
				this.Context.Items.Add("mobilephone",txtMob.Text);

				this.Context.Items.Add("regno",txtRegNo.Text);
				this.Context.Items.Add("postingno",txtPostingNo.Text);
				this.Context.Items.Add("website",txtWebsite.Text);
				this.Context.Items.Add("contactname",txtContactName.Text);
				this.Context.Items.Add("positiontitle",txtPositionTitle.Text);
				this.Context.Items.Add("contactemail",txtEmail.Text);

				// The separate parts also go to Session because Context.Items does not outlive
				// this request. GetContextItems reads them back when the user returns with the "b"
				// query key.
				Session["phone1"]=txtPh1.Text;
				Session["phone2"]=txtPh2.Text;
				Session["phone3"]=txtPh3.Text;
				Session["ext"]=txtExt.Text;
				Session["mobilephone"]=txtMob.Text;

				Session["regno"]=txtRegNo.Text;
				Session["postingno"]=txtPostingNo.Text;
				Session["website"]=txtWebsite.Text;
				Session["contactname"]=txtContactName.Text;
				Session["positiontitle"]=txtPositionTitle.Text;
				Session["contactemail"]=txtEmail.Text;

				Session["fax1"]=txtFax1.Text;
				Session["fax2"]=txtFax2.Text;
				Session["fax3"]=txtFax3.Text;
				// The lists keep record ids rather than display text, so GetContextItems can
				// reselect them with RefreshData.
				Session["countrySid"]=cmbCountry.SelectedRecordID;
				Session["provinceSid"]=cmbStates.SelectedRecordID;
				// SelectedItem.Value is read on each dropdown, so each list needs a selected item
				// or this throws.
				Session["size"]=rdoListComSize.SelectedItem.Value.ToString();
				Session["environment"]=rdoListOrganizEnviron.SelectedItem.Value.ToString();
				Session["stage"]=rdoListOrganizStage.SelectedItem.Value.ToString();
				Session["style"]=rdoListOrganizStyle.SelectedItem.Value.ToString();
				Session["coverage"]=rdoListCoverage.SelectedItem.Value.ToString();
				Session["typeOfIndustry"]=rdoListIndustryType.SelectedItem.Value.ToString();
                

				// Server.Transfer ends this request's processing here; nothing after it runs.
				Server.Transfer(Request.ApplicationPath + "/CompanyRegistration/CreateCompanyUser.aspx");
			}
		}

		/// <summary>
		/// populate states dropdownlist when country changed
		/// </summary>
		private void cmbCountry_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Reloads the states for the newly selected country; on failure the old list stays
				// and the message is shown.
				cmbStates.Initialize("",cmbCountry.SelectedRecordID);
				cmbStates.RefreshData();
			}
			catch (Exception exp)
			{
				this.lblException.Text = exp.Message;
			}
		}


		/// <summary>
		/// Edit mode hides the Next panel and shows the Update panel, so btnUpdate_Click handles
		/// submissions.
		/// </summary>
		private void fnPanelToggle()
		{
			pnlNext.Visible =false;
			pnlUpdate.Visible = true;
		}
	

		
		/// <summary>
		/// Read Company Information from the database and store into GUI
		/// </summary>
		private void PopulateCompanyInformation(String lingo)
		{
			// Stays -1 unless Session["companySid"] holds numeric text; -1 skips the database
			// read.
			int companySid = -1;
			ArrayList companyList=null;		
			Company company=null;
			
			try
			{
				String tempCompanySid = Convert.ToString(Session["companySid"]);
				if (tempCompanySid != null && tempCompanySid.Length > 0 && GeneralUtil.IsNumeric(tempCompanySid))
				{
					companySid = Convert.ToInt32(tempCompanySid);
				}


				// retrieve the selected record
				if (companySid > 0)
					companyList = CompanyDBUtil.RetrieveCompany(companySid,lingo);
				// If nothing was found, company stays null and the first property read below
				// throws. The catch then shows the exception message and the form stays blank.
				if (companyList != null && companyList.Count > 0)
				{
					company = (Company)companyList[0];
				}
				
				txtCompanyname.Text = company.Name;
				txtCompanyDescription.Text = company.Description;
				// Each image helper catches its own failures, so a bad stored image does not stop
				// the rest of the form from filling.
				LogoFromDB(company.Logo);
				MiniLogoFromDB(company.MiniLogo);
				txtDivision.Text = company.Division;
				txtAddress.Text = company.Address1;
				txtAddress1.Text = company.Address2;
				txtAddress2.Text = company.Address3;
				txtPh1.Text=company.Phone1Countrycode;
				txtPh2.Text=company.Phone2Areacode;
				txtPh3.Text=company.Phone3Phone;
				txtExt.Text=company.PhoneExt;
				txtFax1.Text=company.Fax1Countrycode;
				txtFax2.Text=company.Fax2Areacode;
				txtFax3.Text=company.Fax3Fax;
				txtCity.Text = company.City;

				txtZip.Text = company.ZipCode;
				txtMob.Text=company.MobilePhone;
				txtRegNo.Text=company.RegNo;
				txtPostingNo.Text=company.PostingNo.ToString();
				// Kept for btnUpdate_Click, which compares the edited posting count with this
				// stored one.
				Session["OldPostingNo"]=company.PostingNo;
				txtWebsite.Text=company.Website;
				txtPositionTitle.Text=company.PositionTitle;
				txtEmail.Text=company.ContactEmail;
				txtContactName.Text=company.ContactName;

				// Country is refreshed before state because the state list is initialized with
				// cmbCountry.SelectedRecordID.Value, which needs a selected country.
				if (company.CountrySid>0)
				{
					cmbCountry.Initialize("");
					cmbCountry.RefreshData(company.CountrySid);					
				}
				else
				{
					cmbCountry.Initialize("");
					cmbCountry.RefreshData();
				}
				if (company.ProvinceSid>0)
				{
					cmbStates.Initialize("",cmbCountry.SelectedRecordID.Value);					
					cmbStates.RefreshData(company.ProvinceSid);
				}
				else
				{
					cmbStates.Initialize("",cmbCountry.SelectedRecordID.Value);					
					cmbStates.RefreshData();
				}
				// A value of zero or less leaves the list's default selection. Setting
				// SelectedValue to a value not in the list throws, and the catch then skips every
				// later field, including the blind ad name, the checkboxes and the flash image.
				if (company.Size>0)
				{
					rdoListComSize.SelectedValue=company.Size.ToString();
				}
				// Environment is tested by the length of its text rather than by being above zero,
				// so any value whose text is non-empty is applied, 0 included.
				if (company.Environment.ToString().Length>0 )
				{
					rdoListOrganizEnviron.SelectedValue=company.Environment.ToString();
				}
				if (company.Stage>0)
				{
					rdoListOrganizStage.SelectedValue=company.Stage.ToString();
				}
				if (company.Style>0)
				{
					rdoListOrganizStyle.SelectedValue=company.Style.ToString();
				}
				if (company.Coverage>0)
				{
					rdoListCoverage.SelectedValue=company.Coverage.ToString();
				}
				if (company.TypeOfIndustry>0)
				{
					rdoListIndustryType.SelectedValue=company.TypeOfIndustry.ToString();
				}
				if (company.BlindAdName.Length>0)
					txtBlindAdName.Text=company.BlindAdName;
				chkBold.Checked=company.IsApplyBold;
				chkColor.Checked=company.IsApplyColor;
				chkAvator.Checked=company.IsApplyAvator;
				

				FlashFromDB(company.FlashImage);
				chkFlash.Checked=company.IsApplyFlash;

			 }
			 catch(Exception exp)
			 {
				this.lblException.Text = exp.Message;
			 }
		}
		
	
		/// <summary>
		/// Copies the form into company and saves it with two CompanyDBUtil calls, returning OK or
		/// ERROR. A null company, or a session company id of zero or less, returns OK without
		/// saving. Image uploads run first: a rejected logo or mini logo returns ERROR at once,
		/// while a rejected flash image does not return early.
		/// </summary>
		private int UpdateCompanyInformationfromGUI(Company company)
		{
			if (company==null)
				return OK;

			try
			{
				// --------------------------------------
				// 3: SAVE NEW DATA
				// -------------------------------------
				company.Sid = Convert.ToInt32(Session["companySid"].ToString() );

				if (company.Sid > 0)
				{
				
					company.Address1 = txtAddress.Text;
					company.Address2 = txtAddress1.Text;
					company.Address3 = txtAddress2.Text;
					company.City = txtCity.Text;
					// Convert.ToInt32 throws on non-numeric list values, which ends in the catch
					// with ERROR.
					company.CountrySid = Convert.ToInt32(cmbCountry.SelectedValue);
					company.Description = txtCompanyDescription.Text;
                    
                    byte[] bimg;
					// Only a chosen file sets company.Logo; with no file the property is left as
					// it was passed in.
					if (txtLogo.Value.Length > 0)
					{
						bimg= UploadFile();
			   
						if (bimg == null)
						{
							return ERROR;
						}
						company.Logo = bimg;
					}
					// save minilogo
					if (txtMiniLogo.Value.Length > 0)
					{
					   bimg = UploadMiniFile();
            
						if (bimg == null)
						{
							return ERROR;
						}
						company.MiniLogo = bimg;
					}
					
					// save flash image
					if (txtFlash.Value.Length > 0)
					{
						// Assigned even when UploadFlashFile returns null. Unlike the two logos, a
						// rejection here does not return ERROR.
						company.FlashImage = UploadFlashFile();
					}
					 
					// Checked after the uploads because they can mark IncorrectSpecs,
					// IncorrectMiniSpecs or IncorrectFlashSpecs invalid; an invalid page skips the
					// save and still returns OK.
					if (Page.IsValid==true)
					{
						company.Division = txtDivision.Text;
						company.Fax1Countrycode = txtFax1.Text;
						company.Fax2Areacode = txtFax2.Text;
						company.Fax3Fax = txtFax3.Text;
						company.Name = txtCompanyname.Text;
						company.Phone1Countrycode = txtPh1.Text;
						company.Phone2Areacode = txtPh2.Text;
						company.Phone3Phone = txtPh3.Text;
						company.PhoneExt = txtExt.Text;
						company.ProvinceSid = Convert.ToInt32(cmbStates.SelectedValue);
						company.ZipCode = txtZip.Text;
						// Convert.ToByte needs list values from 0 to 255; anything else throws and
						// ends in the catch.
						company.Size=Convert.ToByte(rdoListComSize.SelectedItem.Value);
						company.Environment=Convert.ToByte(rdoListOrganizEnviron.SelectedItem.Value);
						company.Stage=Convert.ToByte(rdoListOrganizStage.SelectedItem.Value);
						company.Style=Convert.ToByte(rdoListOrganizStyle.SelectedItem.Value);
						company.Coverage=Convert.ToByte(rdoListCoverage.SelectedItem.Value);
						company.TypeOfIndustry=Convert.ToByte(rdoListIndustryType.SelectedItem.Value);

						company.MobilePhone=txtMob.Text;

					
						company.RegNo=txtRegNo.Text;
						// btnUpdate_Click has already confirmed that this text parses, using
						// int.TryParse.
						company.PostingNo=int.Parse(txtPostingNo.Text);
						company.Website=txtWebsite.Text;
						company.PositionTitle=txtPositionTitle.Text;
						company.ContactEmail=txtEmail.Text;
						company.ContactName=txtContactName.Text;
						company.BlindAdName=txtBlindAdName.Text;
						company.IsApplyBold=chkBold.Checked;
						company.IsApplyColor=chkColor.Checked;
						company.IsApplyAvator=chkAvator.Checked;
						company.IsApplyFlash=chkFlash.Checked;
				
						// A second call writes the bold, color, avatar and flash settings again,
						// together with the flash image bytes.
						CompanyDBUtil.UpdateCompany(company);
						CompanyDBUtil.UpdateCompanyBoldColor(company.Sid, chkBold.Checked, chkColor.Checked, chkAvator.Checked, company.IsApplyFlash,company.FlashImage);
				
					}
				}

			}
			catch (Exception exp)
			{
				// Exceptions are passed to the error handler and ERROR is returned, so the
				// caller stops before its posting-status step and transfer.
				ErrorHandler.HandleError(exp);
				return ERROR;
			}
			return OK;
		}

	
		/// <summary>
		/// Refills the form on the "b" return path. Name, division, address, city and zip read
		/// Context.Items keys (companyname1, division1, addr, addr1, addr2, city1, zipcode1) that
		/// differ from those btnNext_Click adds, so the request that transfers here must supply
		/// them. Phone, fax and contact fields come from the Session values btnNext_Click stored,
		/// and a missing entry leaves its box unchanged.
		/// </summary>
		private void GetContextItems()
		{
			if (this.Context.Items["companyname1"]!=null)
			{				
				txtCompanyname.Text=this.Context.Items["companyname1"].ToString(); 
				
			}
			if (this.Context.Items["companydescription"]!=null)
			{				
				txtCompanyDescription.Text=this.Context.Items["companydescription"].ToString(); 
				
			}
			if (this.Context.Items["division1"]!=null)
			{				
				txtDivision.Text=this.Context.Items["division1"].ToString(); 				
			}
			if (this.Context.Items["addr"]!=null)
			{
				txtAddress.Text=this.Context.Items["addr"].ToString(); 				
			}
			if (this.Context.Items["addr1"]!=null)
			{				
				txtAddress1.Text=this.Context.Items["addr1"].ToString(); 				
			}
			if (this.Context.Items["addr2"]!=null)
			{				
				txtAddress2.Text=this.Context.Items["addr2"].ToString();
 
			}
			if (this.Context.Items["city1"]!=null)
			{				
				txtCity.Text=this.Context.Items["city1"].ToString(); 
				
			}
			// Country goes first because the state list is built from
			// cmbCountry.SelectedRecordID.Value; the stored record ids reselect the earlier
			// choices.
			if (Session["countrySid"] !=null)
			{
				cmbCountry.Initialize("");
				cmbCountry.RefreshData(Int32.Parse(Session["countrySid"].ToString()));
			}
			else
			{
				cmbCountry.Initialize("");
				cmbCountry.RefreshData();
			}
			
			if (Session["provinceSid"]!=null)
			{
				cmbStates.Initialize("",cmbCountry.SelectedRecordID.Value);
				cmbStates.RefreshData(Int32.Parse(Session["provinceSid"].ToString()));		
			}
			else
			{
				cmbStates.Initialize("",cmbCountry.SelectedRecordID.Value);
				cmbStates.RefreshData();
			}
			if (this.Context.Items["zipcode1"]!=null)
			{				
				txtZip.Text=this.Context.Items["zipcode1"].ToString();	 				
			}
			if (Session["phone1"]!=null)
			{				
				txtPh1.Text=Session["phone1"].ToString();	 				
			}
													
			if (Session["phone2"]!=null)
			{				
				txtPh2.Text=Session["phone2"].ToString(); 				
			}
			
			if (Session["phone3"]!=null)
			{				
				txtPh3.Text=Session["phone3"].ToString(); 				
			}
			if (Session["mobilephone"]!=null)
			{				
				txtMob.Text=Session["mobilephone"].ToString();
			}
			if (Session["regno"]!=null)
			{				
				txtRegNo.Text=Session["regno"].ToString();
			}
			if (Session["postingno"]!=null)
			{				
				txtPostingNo.Text=Session["postingno"].ToString();
			}
			if (Session["website"]!=null)
			{				
				txtWebsite.Text=Session["website"].ToString();
			}
			if (Session["contactname"]!=null)
			{				
				txtContactName.Text=Session["contactname"].ToString();
			}
			if (Session["positiontitle"]!=null)
			{				
				txtPositionTitle.Text=Session["positiontitle"].ToString(); 
			}
			if (Session["contactemail"]!=null)
			{				
				txtEmail.Text=Session["contactemail"].ToString(); 
			}
			if (Session["ext"]!=null)
			{				
				txtExt.Text=Session["ext"].ToString(); 
			}
			if (Session["fax1"]!=null)
			{				
				txtFax1.Text=Session["fax1"].ToString(); 
			}
			if (Session["fax2"]!=null)
			{				
				txtFax2.Text=Session["fax2"].ToString(); 
			}
			if (Session["fax3"]!=null)
			{				
				txtFax3.Text=Session["fax3"].ToString(); 
			}
		}

		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			// OldPostingNo is stored only by PopulateCompanyInformation on the first load in edit
			// mode. This handler therefore depends on that load having happened in the same
			// session. Blank or non-numeric posting count text stops the handler with a message.
			int oldPosting=int.Parse(Session["OldPostingNo"].ToString());
			int newPosting;
			if(!int.TryParse(txtPostingNo.Text, out newPosting))
			{
				lblException.Text = "Please enter a numeric posting count";
				return;
			}

			// A changed count needs the plan-addition box ticked, or CustomValidatePlanAddition1
			// fails. With 10 stored and 15 entered, an unticked box fails and a ticked box passes;
			// with 10 entered both validators pass.
			if(oldPosting!=newPosting)
			{
				if(this.chkPlanAddition.Checked==false)
				{
					CustomValidatePlanAddition1.IsValid=false;
				}
				else
				{
					CustomValidatePlanAddition1.IsValid=true;
				}
			}
			else
			{
				CustomValidatePlanAddition1.IsValid=true;
			}
			// A lower count fails CustomValidatePlanAddition2 with a message naming the entered
			// number. With 10 stored and 8 entered the message is "Invalid entry - 8 cannot be
			// smaller than Total Postings Purchased.".
			if(oldPosting>newPosting)
			{
				CustomValidatePlanAddition2.ErrorMessage="Invalid entry - "+newPosting.ToString()+" cannot be smaller than Total Postings Purchased.";
				CustomValidatePlanAddition2.IsValid=false;
			}
			else
			{
				CustomValidatePlanAddition2.IsValid=true;
			}

			// Page.IsValid now also reflects the two validators set above.
			if (Page.IsValid==true)
			{
				// A fresh Company is filled entirely from the form and Session by
				// UpdateCompanyInformationfromGUI.
				Company company = new Company ();
				int rc = UpdateCompanyInformationfromGUI(company);
				if (rc == ERROR)
				{
					return;
				}
				// Only an increase is logged. With 10 stored and 15 entered, a purchase of 5 is
				// recorded under "Admin: " plus Session["loginUser"], which must be present.
				if(oldPosting<newPosting)
				{
					PostingStatus ps = new PostingStatus(); 
					ps.CompanySid =  Convert.ToInt32(Session["companySid"].ToString());
					CompanyUsers comUser = (CompanyUsers)Session["AdminUser"]; 
					ps.UserName = "Admin: " + Session["loginUser"].ToString();  
					ps.PlanPurchase= newPosting-oldPosting;
					CompanyDBUtil.insertPostingStatus(ps, 1);
				}
			}

			// Checked again because UpdateCompanyInformationfromGUI may have marked an image
			// validator invalid; in that case the page re-renders with the message instead of
			// transferring.
			if(Page.IsValid==true)
			{
				Server.Transfer(Request.ApplicationPath + "/CompanyRegistration/BrowseCompany.aspx");
			}
			
		}
		/// <summary>
		/// Checks posted file 0: it must be image/gif, at most 10*1024 = 10240 bytes and at most
		/// 120 by 120 pixels. On success it shows the Bitmap, keeps it in companyLogo and
		/// Session["companyLogo"], and returns the array from
		/// SerializationHelper.ObjectToByteArray, the counterpart of the ByteArrayToObject call in
		/// LogoFromDB. Every failure returns null.
		/// </summary>
		public byte[] UploadFile()
		{
			HttpPostedFile myFile = Request.Files.Get(0);

        
			int nFilesize = 10*1024;
			// Checks the ContentType sent with the upload first, then the size; each early return
			// leaves its message in lblException.
			if (myFile.ContentType !="image/gif") 
			{
				lblException.Text = "Please upload GIF file only";				
				return null ;
			}
			else if (myFile.ContentLength > nFilesize)
			{
				lblException.Text = "Logo Size exceed Maximum Size, please re-upload a smaller file";				
				return null ;
			}

			// Type and size have already passed by now, so only an empty file name reaches the
			// else branch.
			if (myFile.FileName.Length > 0 && myFile.ContentLength <= nFilesize && myFile.ContentType=="image/gif") 
			{   
				
				try                 
				{	// reference to the stream containing the uploaded file data
					// stream object representing uploaded file.
					
					companyLogo = new System.Drawing.Bitmap(myFile.InputStream);
					// A GIF of 121 by 80 pixels fails here, marking IncorrectSpecs invalid and
					// returning null through the final return.
					if ((companyLogo.Width<=120)&&(companyLogo.Height<=120))
					{
						// convert this .NET 'Bitmap' object into a byte([]) array 
						byte[]  bimg = SerializationHelper.ObjectToByteArray(companyLogo); 
       
						// now show the uploaded image
						this.dynamicImage.BitmapImage = companyLogo;
						Session["companyLogo"] = companyLogo;
						this.dynamicImage.Visible = true;					    
						return bimg;
					}
					else
					{
						IncorrectSpecs.IsValid=false;
					}
				}
				catch (Exception ex)                
				{                    
				
					lblException.Text = (ex.InnerException ?? ex).Message;					
					return null;
				}               
			}
			else
			{
				IncorrectSpecs.IsValid = false;
			}
			return null;
		}
		/// <summary>
		/// Same checks as UploadFile, on posted file 1, with a 5*1024 = 5120 byte limit and only
		/// the width limited, to 50 pixels. On success it also writes the uploaded file to disk
		/// under the CompanyImagePath app setting, named 50w_ plus the session company id.
		/// </summary>
		public byte[] UploadMiniFile()
		{
			HttpPostedFile myFile = Request.Files.Get(1);

        
			int nFilesize = 5*1024;
			if (myFile.ContentType !="image/gif") 
			{
				lblException.Text = "Please upload GIF file only";				
				return null ;
			}
			else if (myFile.ContentLength > nFilesize)
			{
				lblException.Text = "Mini Logo Size exceed Maximum Size, please re-upload a smaller file";				
				return null ;
			}

			if (myFile.FileName.Length > 0 && myFile.ContentLength <= nFilesize && myFile.ContentType=="image/gif") 
			{   
				
				try                 
				{	// reference to the stream containing the uploaded file data
					// stream object representing uploaded file.
					
					companyMiniLogo = new System.Drawing.Bitmap(myFile.InputStream);
					if(companyMiniLogo.Width <= 50)
					{
						// convert this .NET 'Bitmap' object into a byte([]) array 
						byte[]  bimg = SerializationHelper.ObjectToByteArray(companyMiniLogo); 
       
						// now show the uploaded image
						this.minidynamicImage.BitmapImage = companyMiniLogo;
						Session["companyMiniLogo"] = companyMiniLogo;
						this.minidynamicImage.Visible = true;	
						// With a company id of 42 the name "\50w_42.gif" is appended to
						// CompanyImagePath. A missing Session["companySid"] throws here, after the
						// image is already shown and kept in Session, and the catch then reports
						// it and returns null.
						String strImageName="\\50w_"+Session["companySid"].ToString();
						strImageName=System.Configuration.ConfigurationManager.AppSettings["CompanyImagePath"]+strImageName+".gif";
						myFile.SaveAs(strImageName );
						return bimg;
					}
					else
					{
						IncorrectMiniSpecs.IsValid=false;
					}
				}
				catch (Exception ex)                
				{                    
				
					lblException.Text = (ex.InnerException ?? ex).Message;					
					return null;
				}               
			}
			else
			{
				IncorrectMiniSpecs.IsValid = false;
			}
			return null;
		}
		/// <summary>
		/// Reads posted file 2 with no early returns, so an empty name, more than 10000 bytes or a
		/// non-GIF type only marks IncorrectFlashSpecs invalid. An image up to 150 by 150 pixels is
		/// shown, kept in companyFlash and Session["companyFlash"], saved under CompanyImagePath as
		/// 50f_ plus the company id, and returned serialized.
		/// </summary>
		public byte[] UploadFlashFile()
		{
			HttpPostedFile myFile = Request.Files.Get(2);

			if (myFile.FileName.Length > 0 && myFile.ContentLength <= 10000 && myFile.ContentType=="image/gif") 
			{   
				
				try                 
				{	// reference to the stream containing the uploaded file data
					// stream object representing uploaded file.
					
					companyFlash = new System.Drawing.Bitmap(myFile.InputStream);
					if((companyFlash.Width<=150)&&(companyFlash.Height<=150))
					{
						// convert this .NET 'Bitmap' object into a byte([]) array 
						byte[]  bimg = SerializationHelper.ObjectToByteArray(companyFlash); 
       
						// now show the uploaded image
						this.flashdynamicImage.BitmapImage = companyFlash;
						Session["companyFlash"] = companyFlash;
						this.flashdynamicImage.Visible = true;	
						String strImageName="\\50f_"+Session["companySid"].ToString();
						strImageName=System.Configuration.ConfigurationManager.AppSettings["CompanyImagePath"]+strImageName+".gif";
						myFile.SaveAs(strImageName );
						return bimg;
					}
					else
					{
						IncorrectFlashSpecs.IsValid=false;
					}
				}
				catch (Exception ex)                
				{                    
				
					lblException.Text = (ex.InnerException ?? ex).Message;					
					return null;
				}               
			}
			else
			{
				IncorrectFlashSpecs.IsValid = false;
			}
			return null;
		}

		/// <summary>
		/// Decodes a stored logo for edit mode. A non-null value is deserialized with
		/// SerializationHelper, shown and put in Session["companyLogo"] for CompanyLogo, while a
		/// database null hides the image. A decode or cast failure shows its message and leaves the
		/// image's visibility as it was.
		/// </summary>
		private void LogoFromDB(SqlBinary logoBinary)
		{
			try
			{
				if (!logoBinary.IsNull)
				{
					object obj = SerializationHelper.ByteArrayToObject(logoBinary);
					this.companyLogo = (System.Drawing.Bitmap) obj;
       
					this.dynamicImage.BitmapImage = companyLogo;
					Session["companyLogo"] = this.companyLogo;
					this.dynamicImage.Visible = true;
            
				}
				else
				{
					this.dynamicImage.Visible = false;
				}

			}
			catch (Exception ex)                
			{                    
				
				lblException.Text = (ex.InnerException ?? ex).Message;
				
			}


		}
		/// <summary>
		/// Same as LogoFromDB, for the mini logo and Session["companyMiniLogo"].
		/// </summary>
		private void MiniLogoFromDB(SqlBinary logoBinary)
		{
			try
			{
				if (!logoBinary.IsNull)
				{
					object obj = SerializationHelper.ByteArrayToObject(logoBinary);
					this.companyMiniLogo = (System.Drawing.Bitmap) obj;
       
					this.minidynamicImage.BitmapImage = companyMiniLogo;
					Session["companyMiniLogo"] = this.companyMiniLogo;
					this.minidynamicImage.Visible = true;
            
				}
				else
				{
					this.minidynamicImage.Visible = false;
				}

			}
			catch (Exception ex)                
			{                    
				
				lblException.Text = (ex.InnerException ?? ex).Message;
				
			}


		}
		/// <summary>
		/// Same as LogoFromDB, for the flash image and Session["companyFlash"].
		/// </summary>
		private void FlashFromDB(SqlBinary flashBinary)
		{
			try
			{
				if (!flashBinary.IsNull)
				{
					object obj = SerializationHelper.ByteArrayToObject(flashBinary);
					this.companyFlash = (System.Drawing.Bitmap) obj;
       
					this.flashdynamicImage.BitmapImage = companyFlash;
					Session["companyFlash"] = this.companyFlash;
					this.flashdynamicImage.Visible = true;
            
				}
				else
				{
					this.flashdynamicImage.Visible = false;
				}

			}
			catch (Exception ex)                
			{                    
				
				lblException.Text = (ex.InnerException ?? ex).Message;
				
			}


		}

		/// <summary>
		/// The host must set this on each request before Load, since the field starts false
		/// whenever the control is created.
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
