using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.Job
{
    /// <summary>
    /// Load is wired, but its handler is empty.
    /// </summary>
    public class CharacterDisplay : System.Web.UI.Page
    {
        #region Event Handler
        private void Page_Load(object sender, System.EventArgs e)
        {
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
