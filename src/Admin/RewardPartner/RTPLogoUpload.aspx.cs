using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;

namespace Admin.RewardPartner
{
	/// <summary>
	/// Summary description for RTPLogoUpload.
	/// </summary>
	public class RTPLogoUpload : System.Web.UI.Page
	{
		protected Admin.Controls.Navigator menu;
		protected Admin.Controls.RTPLogoUpload RTPLogoUpload1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Convert.ToString(Session["SeniorAdmin"])== "false")
			{
				menu.SourceFile ="~/Controls/NavigatorMenuLite.xml";
			}

			if(!IsPostBack)
			{
				// The query string is read by position: 0 is the partner id (int.Parse), 1 the
				// provider name, and 2 the "0"/"1" flag choosing the highlighted menu entry. Fewer
				// than three keys throws.
				if("0" == Request.QueryString[2].ToString())
				{
					menu.CurrentPage="RTPRegistration.aspx";
				}
				else if("1" == Request.QueryString[2].ToString())
				{
					menu.CurrentPage="BrowseRewardPartner.aspx";
				}

				this.RTPLogoUpload1.RewardPartnerID = int.Parse(Request.QueryString[0].ToString());
				this.RTPLogoUpload1.ProviderName = Request.QueryString[1].ToString();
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
