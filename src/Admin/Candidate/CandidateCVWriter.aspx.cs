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
using BrilaBex.CommonClasses;
using SciRec.DBUtils;
using BrilaBex.DBUtils;

namespace Admin.Candidate
{
	/// <summary>
	/// Summary description for CandidateCVWriter.
	/// </summary>
	public class CandidateCVWriter : System.Web.UI.Page
	{
        protected System.Web.UI.WebControls.Button btnInactivate;
        protected Admin.Controls.Navigator menu;
        protected System.Web.UI.WebControls.Button btnDelete;
        protected Admin.Controls.BrowseCVWriter moduleCandidate;



        /* event handler **************************************************************/

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Only the exact session string "false" switches to the lite menu. A missing value
            // converts to an empty string and keeps the default menu.
            if (Convert.ToString(Session["SeniorAdmin"]) == "false") { menu.SourceFile = "~/Controls/NavigatorMenuLite.xml"; } 


            if (!IsPostBack)
            {
                // Only a first request parameter equal to "1" shows deleted candidates. The button
                // text set here later picks the redirect target after a submit.
                string pValue = Request.Params[0];

                if (pValue != null && pValue == "1")
                {
                    moduleCandidate.ShowDeleted = true;
                    this.btnDelete.Text = "Submit Restorations";
                }
                else
                {
                    moduleCandidate.ShowDeleted = false;
                    this.btnDelete.Text = "Submit Deletions";
                }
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
        #endregion

        #region event handler

        /// <summary>
        /// The button text also serves as the mode flag. "Submit Deletions" returns to the normal
        /// list, and any other text returns to the deleted view.
        /// </summary>
        private void btnDelete_Click(Object sender, System.EventArgs e)
        {
            Hashtable hashDeletedUsers = new Hashtable();

            // DeleteSelected fills the table with candidate id and new deleted flag. Nothing is
            // written here when it returns false.
            if (moduleCandidate.DeleteSelected(ref hashDeletedUsers))
            {
                bool bDeleted = false;

                foreach (System.Collections.DictionaryEntry valueDeleted in hashDeletedUsers)
                {
                    int iKey = Convert.ToInt32(valueDeleted.Key);
                    bool bVal = Convert.ToBoolean(valueDeleted.Value);

                    CandidateDBUtil.UpdateCandidateIsDeleted(iKey, bVal);
                    bDeleted = true;
                }

                // remove datagrid session data for refreshing (only cached if it was opened before)
                if (bDeleted)
                {
                    // Both cached views are dropped, because a change of flag moves rows from one
                    // view to the other.
                    Session.Remove("SESSIONKEY_BROWSECANDIDATEDATAVIEW");
                    Session.Remove("SESSIONKEY_BROWSEDELETEDCANDIDATEDATAVIEW");
                }

                if (this.btnDelete.Text == "Submit Deletions")
                {
                    // Response.Redirect ends the response, so nothing after this call runs.
                    Response.Redirect (string.Format("{0}", "CandidateCVWriter.aspx"));
                }
                else
                {
                    Response.Redirect (string.Format("{0}?showDelete=1", "CandidateCVWriter.aspx"));
                }
            }
        }

        #endregion
    }
}
