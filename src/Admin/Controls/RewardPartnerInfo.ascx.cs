namespace Admin.Controls
{
	using System;
	using System.Collections;
	using SciRec.DBUtils;

	/// <summary>
	///		Shows one reward partner's details.
	/// </summary>
	public class RewardPartnerInfo : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label lblProviderName;
		protected System.Web.UI.WebControls.Label lblContactName;
		protected System.Web.UI.WebControls.Label lblContactEmail;
		protected System.Web.UI.WebControls.Label lblContactPhoneNo;
		protected System.Web.UI.WebControls.Label lblCurrency;
		protected System.Web.UI.WebControls.Label lblRatio;
		protected System.Web.UI.WebControls.Label lblPointSymbol;
		protected System.Web.UI.WebControls.Label lblUrlOfProvider;

		/// <summary>
		/// The value stays 0 unless the host sets it.
		/// </summary>
		private int rewardPartnerID = 0;

		/// <summary>
		/// The partner to show; the host sets it in its Load, before this control's Load.
		/// </summary>
		public int RewardPartnerID
		{
			get { return rewardPartnerID; }
			set { rewardPartnerID = value; }
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// This runs on every request, postbacks included. At least one partner must be
			// returned, or list[0] throws.
			ArrayList list = RewardPartnerDBUtil.RetrieveRewardPartner(RewardPartnerID);
			Brilabex.Admin.Biz.Entity.RewardPartner rewardPartner = (Brilabex.Admin.Biz.Entity.RewardPartner)list[0];
			lblProviderName.Text = rewardPartner.ProviderName;
			lblContactName.Text = rewardPartner.ContactPersonName;
			lblContactEmail.Text = rewardPartner.ContactPersonEmail;
			lblContactPhoneNo.Text = rewardPartner.ContactPersonPhone;
			// CurrencyOfPoint is the key into the currency master, and the label shows the value
			// it maps to.
			lblCurrency.Text = (string)GeneralDBUtil.GetCurrencyMaster()[rewardPartner.CurrencyOfPoint];
			lblRatio.Text = rewardPartner.Ratio.ToString();
			lblPointSymbol.Text = rewardPartner.PointSymbol;
			lblUrlOfProvider.Text = rewardPartner.UrlOfProvider;
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
