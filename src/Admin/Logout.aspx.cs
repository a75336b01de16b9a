using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin
{
    public class Logout : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.HyperLink HyperLink1;

        #region Event Handler
        /// <summary>
        /// Signs out of forms authentication, then abandons the session so values such as
        /// SeniorAdmin go too. The session is discarded at the end of this request.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            System.Web.Security.FormsAuthentication.SignOut();
            Session.Abandon();
        }
        #endregion

        #region Web Form Designer generated code

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(Page_Load);

        }
        #endregion
    }
}
