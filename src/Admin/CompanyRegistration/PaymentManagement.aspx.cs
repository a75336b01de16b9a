using System;
using System.Collections;
using System.ComponentModel;
using Brilabex.Admin.Framework;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.CompanyRegistration
{
	/// <summary>
	/// Summary description for PaymentManagement.
	/// </summary>
    public class PaymentManagement : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Button btnDelete;
        protected Admin.Controls.Navigator menu;
        protected Admin.Controls.PaymentManagement moduleBrowseCompany;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected Admin.Controls.Header Header1;
        protected Admin.Controls.Footer Footer1;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Only the exact session string "false" switches to the lite menu.
            if (Convert.ToString(Session["SeniorAdmin"]) == "false") { menu.SourceFile = "~/Controls/NavigatorMenuLite.xml"; } 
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
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
        #endregion

        #region event handlers

        /// <summary>
        /// Any stored change comes from DeleteSelected itself. This handler adds no cache removal
        /// or redirect when it succeeds.
        /// </summary>
        public void btnDelete_Click(Object sender, System.EventArgs e)
        {
            System.Collections.Hashtable hashDeletedUsers = new System.Collections.Hashtable();

            if (moduleBrowseCompany.DeleteSelected(ref hashDeletedUsers))
            {
                
            }
        }

        #endregion
    }
}
