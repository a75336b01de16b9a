using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SciRec.CommonClasses;
using SciRec.DBUtils;

namespace Admin.Job
{
    public class JobGoals : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox test;
        protected System.Web.UI.WebControls.Button Submit;
        protected System.Web.UI.WebControls.Label test2;

        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Attaches the private Page_Load to Load. InitializeComponent runs before base.OnInit
        /// raises the Init event.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }

    }
}
