namespace Admin.RewardPartner
{
	using System;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using SciRec.DBUtils;
	using SciRec.CommonClasses;
	using Brilabex.Admin.Framework;
	using Brilabex.Admin.Biz.Service;

	
	/// <summary>
	/// Summary description for AddRTPCurrency.
	/// </summary>
	public class AddRTPCurrency : System.Web.UI.Page
	{
		protected Admin.Controls.Navigator menu;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.TextBox txtCurrencyName;
		protected System.Web.UI.WebControls.TextBox txtSymbol;
		protected System.Web.UI.WebControls.TextBox txtRate;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;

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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		//	Inserts a reward partner currency record and returns the sid for use by calling method
		private void insertRTPCurrency(out int sid, string CurrencyName, decimal Rate, string Symbol, DateTime dt, int userid)
		{
			RewardPartnerDBUtil.InsertRTPCurrency(out sid, CurrencyName, Rate, Symbol, dt, userid);
		}//insertRTPCurrency


		//	Saves the currency entered in the form and returns to the currency conversion page.
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Saving happens only when the required and format validators passed, which also
			// protects decimal.Parse below.
			if(this.Page.IsValid)
			{
			try
			{
				DateTime now = DateTime.Now;							
				// The logged-in admin comes from session; if the session is missing, the cast
				// result is null and the exception message is shown.
				Brilabex.Admin.Biz.Entity.CompanyUsers userInfo = (Brilabex.Admin.Biz.Entity.CompanyUsers)Brilabex.Admin.Framework.Utility.GetCompanyItem("AdminUser",Session);
				int userID = userInfo.Sid;

				int sid = 0;
				insertRTPCurrency(out sid, txtCurrencyName.Text.Trim(), decimal.Parse(txtRate.Text), txtSymbol.Text , now, userID);

				// endResponse false avoids the ThreadAbortException that Redirect would raise
				// inside this try.
				Response.Redirect("CurrencyConversion.aspx", false);
			}
			catch(Exception ex)
			{
				lblMessage.Text = ex.Message;
			}
			}
		}//btnSave_Click


		private static String Key = "oldValue";

	}
}
