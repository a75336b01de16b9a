using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SciRec.DBUtils;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;

namespace Admin.Controls
{
	/// <summary>
	///		Summary description for RewardPartner.
	/// </summary>
	public class RewardPartner : BaseAdmin 
	{
		protected System.Web.UI.WebControls.TextBox txtContactName;
		protected System.Web.UI.WebControls.TextBox txtContactEmail;
		protected System.Web.UI.WebControls.TextBox txtContactPhoneNo;
		protected System.Web.UI.WebControls.TextBox txtFaxNo;
		protected System.Web.UI.WebControls.TextBox txtAddress1;
		protected System.Web.UI.WebControls.TextBox txtAddress2;
		protected System.Web.UI.WebControls.TextBox txtPrimaryColor;
		protected System.Web.UI.WebControls.TextBox txtSecondaryColor;
		protected System.Web.UI.WebControls.DropDownList cmbCurrency;
		protected System.Web.UI.WebControls.TextBox txtRatio;
		protected System.Web.UI.WebControls.TextBox txtPointSymbol;
		protected System.Web.UI.WebControls.DropDownList cmbStatus;
		protected System.Web.UI.WebControls.TextBox txtProgramDescription;
		protected System.Web.UI.WebControls.TextBox txtUrlOfProvider;
		protected System.Web.UI.WebControls.TextBox txtProviderName;
		protected System.Web.UI.WebControls.Button btnUpdate;
		protected System.Web.UI.WebControls.TextBox txtDisclaimer;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequireProviderName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequireContactName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequireContactEmail;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequirePrimaryColor;
		protected System.Web.UI.WebControls.CompareValidator RequireCurrencyOfPoint;

		protected System.Web.UI.WebControls.Label lblException;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequireContactPhoneNo;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator6;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequireRatio;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionRatio;
		protected System.Web.UI.WebControls.CompareValidator CompareRatio;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredPointSymbol;
		
		/// <summary>
		/// The host sets this before the first Load. 0 means a new partner.
		/// </summary>
		public int rewardPartnerID = 0;
		public int RewardPartnerID 
		{
			get {return rewardPartnerID ;}
			set 
			{
				rewardPartnerID = value;
			}
		}

		private Brilabex.Admin.Biz.Entity.RewardPartner rewardPartner = null ;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				try
				{
					// Fields reset to 0 on every postback, because a new control instance is built
					// per request. btnUpdate_Click reads the sid back from view state instead.
					this.ViewState["Sid"] = RewardPartnerID.ToString();

					cmbCurrency.DataSource = GeneralDBUtil.GetCurrencyMaster();
					cmbCurrency.DataValueField = "key";
					cmbCurrency.DataTextField = "value";
					cmbCurrency.DataBind();
					// The placeholder is inserted after DataBind because binding replaces the item
					// list. Its value "0" becomes CurrencyOfPoint 0 when nothing is chosen.
					cmbCurrency.Items.Insert( 0 , new ListItem("--Select--", "0"));

					// This must follow the currency binding so the partner's currency can be
					// selected. A CurrencyOfPoint with no matching item throws and lands in the
					// catch below.
					GetRewardPartner();
					lblException.Text = "";
				}
			catch(Exception ex)
				{
					// On failure the exception text is shown, and the remaining setup steps are
					// skipped.
					lblException.Text = ex.Message;
				}
			}
		}
		
		/// <summary>
		/// With an id above 0, the first returned row is shown; an empty result makes myList[0]
		/// throw, which Page_Load catches. The button reads "Next &gt;&gt;" for a new partner
		/// because saving then goes on to logo upload.
		/// </summary>
		private void GetRewardPartner()
		{
			if(RewardPartnerID > 0 )
			{
				btnUpdate.Text = "Update";
				ArrayList myList = RewardPartnerDBUtil.RetrieveRewardPartner(RewardPartnerID);
				displayRewardPartner((Brilabex.Admin.Biz.Entity.RewardPartner)myList[0]) ;
			}
			else
			{
				rewardPartner = new Brilabex.Admin.Biz.Entity.RewardPartner() ;
				displayRewardPartner(rewardPartner);
				btnUpdate.Text = "Next >>";
			}
		}

		private void displayRewardPartner(Brilabex.Admin.Biz.Entity.RewardPartner rewardPartner)
		{
			txtProviderName.Text = rewardPartner.ProviderName ;
			txtContactName.Text = rewardPartner.ContactPersonName;
			txtContactEmail.Text = rewardPartner.ContactPersonEmail;
			txtContactPhoneNo.Text = rewardPartner.ContactPersonPhone;
			txtFaxNo.Text = rewardPartner.FaxNo;
			txtAddress1.Text = rewardPartner.MailingAddress1;
			txtAddress2.Text = rewardPartner.MailingAddress2;
			txtPrimaryColor.Text = rewardPartner.PrimaryColor;
			txtSecondaryColor.Text = rewardPartner.SecondaryColor;
			
			txtDisclaimer.Text = rewardPartner.Disclaimer;
			cmbCurrency.SelectedValue = rewardPartner.CurrencyOfPoint.ToString();

			// A ratio of 0 is shown blank, and getDataFromUI turns a blank back into 0, so the
			// value round-trips.
			if (rewardPartner.Ratio==0)
			{
				txtRatio.Text = "";
			}
			else 
			{
				txtRatio.Text = rewardPartner.Ratio.ToString();
			}

			txtPointSymbol.Text = rewardPartner.PointSymbol;

			// Status is compared case-insensitively. Anything else, including an empty string,
			// selects "select", which getDataFromUI maps back to "".
			if(rewardPartner.ProviderStatus.ToLower() == "true")
			{
				cmbStatus.SelectedValue = "true" ; 
			}
			else if(rewardPartner.ProviderStatus.ToLower() == "false")
			{
				cmbStatus.SelectedValue = "false";
			}
			else
			{
				cmbStatus.SelectedValue = "select" ;
			}
			
			txtProgramDescription.Text = rewardPartner.ProgramDescription;
			txtUrlOfProvider.Text = rewardPartner.UrlOfProvider;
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
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// The sid from view state decides the action: 0 inserts, anything else updates. Validators
		/// must pass first; otherwise nothing is saved.
		/// </summary>
		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			if ( this.Page.IsValid )
			{
				try
				{
					//Get Reward Provider Data from UI
					Brilabex.Admin.Biz.Entity.RewardPartner rt = getDataFromUI();
					RewardPartnerID = int.Parse(this.ViewState["Sid"].ToString());
					rt.Sid = RewardPartnerID;

					if (RewardPartnerID == 0)
					{
						rt = RewardPartnerDBUtil.InsertRewardPartner(rt);
						RewardPartnerID = (int)rt.Sid ; 
						// The new sid is stored so a later postback of this form updates instead
						// of inserting again.
						this.ViewState["Sid"] = RewardPartnerID.ToString();

						// UrlEncode trims and encodes the name. Example: sid 15 and "Gold Points"
						// give ?Sid=15&Name=Gold+Points&Type=0.
						string uploadPage = Request.ApplicationPath + "/RewardPartner/RTPLogoUpload.aspx?Sid=" + RewardPartnerID.ToString() + "&Name=" + System.Web.HttpUtility.UrlEncode(txtProviderName.Text.Trim())+ "&Type=0" ; 
						// Passing false avoids the ThreadAbortException that ending the response
						// would raise inside this try block.
						Response.Redirect(uploadPage, false);

					}
					else
					{
						RewardPartnerDBUtil.UpdateRewardPartner(rt);
						lblException.Text = "Reward Partner Information Updated";
					}
				}
				catch(Exception ex)
				{
					lblException.Text = ex.Message;
				}
			}
		}

		/// <summary>
		/// This builds a fresh entity without a Sid; the caller sets it. An unparsable ratio throws
		/// FormatException, and btnUpdate_Click shows it.
		/// </summary>
		private Brilabex.Admin.Biz.Entity.RewardPartner getDataFromUI()
		{
			Brilabex.Admin.Biz.Entity.RewardPartner rt = new Brilabex.Admin.Biz.Entity.RewardPartner();

			rt.ProviderName = txtProviderName.Text;
			rt.ContactPersonName = txtContactName.Text;
			rt.ContactPersonEmail = txtContactEmail.Text;
			rt.ContactPersonPhone = txtContactPhoneNo.Text;
			rt.FaxNo = txtFaxNo.Text;
			rt.MailingAddress1 = txtAddress1.Text;
			rt.MailingAddress2 = txtAddress2.Text;
			rt.PrimaryColor = txtPrimaryColor.Text;
			rt.SecondaryColor = txtSecondaryColor.Text;
			rt.Disclaimer = txtDisclaimer.Text;
			rt.CurrencyOfPoint = int.Parse(cmbCurrency.SelectedValue);

			if (txtRatio.Text.Trim()=="" )
			{rt.Ratio = 0;}
			else 
			{rt.Ratio = decimal.Parse(txtRatio.Text);}

			rt.PointSymbol = txtPointSymbol.Text;

			// The "select" placeholder is stored as an empty status.
			if (cmbStatus.SelectedItem.Value.ToString() =="select")
			{
				rt.ProviderStatus = "";
			}
			else 
			{
				rt.ProviderStatus = cmbStatus.SelectedItem.Value.ToString() ;
			}

			rt.ProgramDescription = txtProgramDescription.Text;
			rt.UrlOfProvider = txtUrlOfProvider.Text;

			return rt;
		}

	}
}
