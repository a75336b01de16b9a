namespace Admin.Words
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Web;
    using System.Web.SessionState;
    /// <summary>
    /// Summary description for NoiseWordRemove.
    /// </summary>
    public class NoiseWordRemove : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected Admin.Controls.Header Header1;
        protected Admin.Controls.Navigator menu;
        protected System.Web.UI.WebControls.Label lblName;
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected Admin.Controls.Footer Footer1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Sid and referrer are kept in session for Submit and Cancel. Opening this page again
            // in the same session overwrites them.
            if (!IsPostBack)
            {
                string Sid = Request.QueryString["Sid"];

                ArrayList al = SciRec.DBUtils.WordsDBUtil.GetNoiseWord(Sid);
                // The lookup must return at least one word; an empty list throws here.
                Brilabex.Admin.Biz.Entity.Words word = (Brilabex.Admin.Biz.Entity.Words)al[0];
                this.lblName.Text = word.Description;
                Session["wordSid"] = Sid;

                Uri backUrl = Page.Request.UrlReferrer;
                Session["backURL"] = backUrl;
                
            }
        }

        #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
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
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void btnSubmit_Click(object sender, System.EventArgs e)
        {
            string Sid = Session["wordSid"].ToString();

            SciRec.DBUtils.WordsDBUtil.RemoveNoiseWord(Sid);
            Uri url = (Uri)Session["backURL"];
            // Passing false lets the request finish instead of aborting the thread.
            this.Page.Response.Redirect(GetLocalBackUrl(url), false);
 
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Uri backUrl = (Uri)Session["backURL"];

            this.Page.Response.Redirect(GetLocalBackUrl(backUrl), false);
 
        }

        /// <summary>
        /// The referrer is used only when scheme, host and port match the current request.
        /// Otherwise, or with no referrer, the application root is returned.
        /// </summary>
        private string GetLocalBackUrl(Uri url)
        {
            if (url != null && Uri.Compare(url, Request.Url, UriComponents.SchemeAndServer, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return url.AbsoluteUri;
            }
            return Request.ApplicationPath;
        }
    }
}
