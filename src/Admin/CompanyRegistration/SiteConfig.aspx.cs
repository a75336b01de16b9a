/*
 * Shows and edits five price components held in the configuration store that GeneralDAL reads and
 * writes. On first load PopupValue fills one text box per configuration key and shows their sum as
 * the one-post price. On postback the boxes keep what the user typed. btnApply_Click parses all
 * five boxes, writes each value back under its key and recomputes the same sum, so the total shown
 * matches what was just saved.
 */
namespace Admin.CompanyRegistration {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using SciRec.CommonClasses;
	using Priremex.SciRec;
	using Priremex.SciRec.DataAccess.MainDAL;

	/// <summary>
	/// Summary description for SiteConfig.
	/// </summary>
	public class PaymentConfig : System.Web.UI.Page {
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected Admin.Controls.Header Header1;
		protected Admin.Controls.Navigator menu;

		protected TextBox txtFlash;
		protected TextBox txtStar;
		protected TextBox txtBold;
		protected TextBox txtColor;
		protected TextBox txtBase;
		protected Label lblOnePostPrice;
		protected Label lblInfo;
		protected System.Web.UI.WebControls.Button btnApply;
		protected Label lblResult;
		protected Admin.Controls.Footer Footer1;
		//--------------------------------------------------------------------
		// Events
		//--------------------------------------------------------------------
		protected void Page_Load(object sender, System.EventArgs e) {

			// Only the first load reads the store. Page_Load runs before the button's click
			// handler, so reloading on postback would overwrite the user's edits before
			// btnApply_Click reads them.
			if(!IsPostBack)
			{
				lblResult.Visible=false;
				PopupValue();
			}

		}

		private void PopupValue()
		{
			GeneralDAL dal = new GeneralDAL();

			 System.Collections.Hashtable hash = dal.RetrieveConfiguration();
			txtFlash.Text=hash["flashLogoPrice"].ToString();
			txtBold.Text=hash["boldStypePrice"].ToString();
			txtColor.Text=hash["colorPrice"].ToString();
			txtStar.Text=hash["starAvatorPrice"].ToString();
			txtBase.Text=hash["basePrice"].ToString();
			
			
			//Calculation
			double flash, star, bold ,color,unit;
			flash=Convert.ToDouble(txtFlash.Text);
			star=Convert.ToDouble(txtStar.Text);
			bold=Convert.ToDouble(txtBold.Text);
			color=Convert.ToDouble(txtColor.Text);
			unit=Convert.ToDouble(txtBase.Text);
			lblInfo.Text=(flash+star+bold+color+unit).ToString()+ " USD";
		}

		protected void btnApply_Click(object sender, System.EventArgs e)
		{
			double flash, star, bold ,color,unit;
			// All five boxes are parsed before any update, so a non-numeric entry throws here and
			// none of the keys is written.
			flash=Convert.ToDouble(txtFlash.Text);
			star=Convert.ToDouble(txtStar.Text);
			bold=Convert.ToDouble(txtBold.Text);
			color=Convert.ToDouble(txtColor.Text);
			unit=Convert.ToDouble(txtBase.Text);

			GeneralDAL dal=new GeneralDAL();
			dal.UpdateConfiguration("boldStypePrice",bold.ToString());
			dal.UpdateConfiguration("colorPrice",color.ToString());
			dal.UpdateConfiguration("basePrice",unit.ToString());
			dal.UpdateConfiguration("flashLogoPrice",flash.ToString());
			dal.UpdateConfiguration("starAvatorPrice",star.ToString());
			lblInfo.Text=(flash+star+bold+color+unit).ToString()+ " USD";
			lblResult.Text="Save successful";
			lblResult.Visible=true;

		}
	}
}
