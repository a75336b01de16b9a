using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SciRec.DBUtils;
using SciRec.CommonClasses;
using Admin.Controls;

namespace Admin.Candidate
{
    /// <summary>
    /// Page that hosts the candidate browse control. The caption of btnDelete works as the mode
    /// switch: "Submit Deletions" selects active candidates, and any other caption selects deleted
    /// ones. Both the control and the click handler read it back.
    /// </summary>
    public class BrowseCandidate : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Button btnInactivate;
        protected Admin.Controls.Navigator menu;
        protected System.Web.UI.WebControls.Button btnDelete;
        protected Admin.Controls.BrowseCandidate moduleCandidate;

        #region Event Handler
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Only the exact string "false" switches to the reduced menu. A missing session value
            // converts to an empty string and keeps the full menu.
            if (Convert.ToString(Session["SeniorAdmin"]) == "false")
            {
                menu.SourceFile = "~/Controls/NavigatorMenuLite.xml";
            }

            if (!IsPostBack)
            {
                // The mode is read from the first request parameter only on the first load. On
                // postbacks it is kept through the button caption in view state.
                string param = Request.Params[0];
                if (param != null && param == "1")
                {
                    // The page's Load runs before the child control's Load, so this flag is
                    // already set when the control picks its saved state.
                    moduleCandidate.ShowDeleted = true;
                    btnDelete.Text = "Submit Restorations";
                }
                else
                {
                    moduleCandidate.ShowDeleted = false;
                    btnDelete.Text = "Submit Deletions";
                }
            }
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
            this.btnDelete.Click += new EventHandler(btnDelete_Click);
            this.Load += new System.EventHandler(Page_Load);

        }
        #endregion


        private void btnDelete_Click(object sender, EventArgs e)
        {
            Hashtable rowsToBeDeleted = new Hashtable(); ;
            if (moduleCandidate.DeleteSelected(ref rowsToBeDeleted))
            {
                bool IsModified = false;
                foreach (DictionaryEntry deleteRows in rowsToBeDeleted)
                {
                    int candidateID = Convert.ToInt32(deleteRows.Key);
                    bool isDelete = Convert.ToBoolean(deleteRows.Value);
                    CandidateDBUtil.UpdateCandidateIsDeleted(candidateID, isDelete);
                    IsModified = true;

                }

                if (IsModified)
                {
                    // Dropping both cached views makes the control reload from the database after
                    // the redirect.
                    Session.Remove("SESSIONKEY_BROWSECANDIDATEDATAVIEW");
                    Session.Remove("SESSIONKEY_BROWSEDELETEDCANDIDATEDATAVIEW");
                }

                // Redirects back to the same mode, chosen by the caption set on first load.
                if (btnDelete.Text == "Submit Deletions")
                {
                    Response.Redirect(string.Format("{0}", "BrowseCandidate.aspx"));
                }
                else
                {
                    Response.Redirect(string.Format("{0}?showDelete=1", "BrowseCandidate.aspx"));
                }
            }
        }
    }
}
