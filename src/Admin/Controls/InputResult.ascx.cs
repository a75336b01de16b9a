/*
 * Shows job-matrix details for a combination of management function, level, business function and
 * industry, and gathers further matrix ids for it. On first load it sends the four ids to
 * JobMatrixDAL.GetTempMatrixDetails and fills the labels. It then reads a six-character
 * "chosenkey" query value, where each '1' picks a fixed level and business-function pair and
 * queries again. Each new result is merged into its label as a comma-separated list without
 * repeats, so the labels hold the gathered state, and CommonMatrixID and SpecialMatrixID read back
 * their first entries. An edit command redirects to an edit page, carrying EditArg from view
 * state.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Priremex.SciRec.DataAccess.AdminDAL;

namespace Admin.Controls
{
    public class InputResult : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Label lblCommonMatrixID;
        protected System.Web.UI.WebControls.Label lblSpecialMatrixID;
        protected System.Web.UI.WebControls.Label lblIndustry;
        protected System.Web.UI.WebControls.Label lblMgmFunction;
        protected System.Web.UI.WebControls.Label lblLevel;
        protected System.Web.UI.WebControls.Label lblBusinessFunc;
        protected System.Web.UI.WebControls.DataGrid InputResultGrid;
        protected System.Web.UI.WebControls.Button btnReturn;

        /// <summary>
        /// Both matrix ids are out targets of every GetTempMatrixDetails call, so each call in
        /// Page_Load or fillData overwrites them; only the labels keep the gathered list.
        /// </summary>
        private int commonMatrixID;
        private int specialMatrixID;
        /// <summary>
        /// These ids are set through the public properties and must be assigned before the first
        /// Page_Load, which passes them to the DAL; as plain fields they do not survive a postback.
        /// </summary>
        private int mgmtFuncID;
        private int levelID;
        private int businessFuncID;
        private int industryID;

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                string mgmFunction, level, businessFunction, industry; //declare
                
                // get matrix details
                JobMatrixDAL.GetTempMatrixDetails(mgmtFuncID, levelID, businessFuncID, industryID, out mgmFunction, out level, out businessFunction, out industry, out commonMatrixID, out specialMatrixID);

                lblMgmFunction.Text = mgmFunction;
                lblIndustry.Text = industry;
                lblLevel.Text = level;
                lblBusinessFunc.Text = businessFunction;

                lblCommonMatrixID.Text = commonMatrixID.ToString();
                lblSpecialMatrixID.Text = specialMatrixID.ToString();

                // Runs after the labels hold the base values, so fillData's merges start from
                // them.
                ChosenData();
            }

        }
        //Matrix id calculation
        public void ChosenData()
        {
            // The key needs at least six characters: a missing key, or one that is shorter, throws
            // at the Substring calls. Characters other than '1' select nothing.
            string key = Request.QueryString["chosenkey"];

            string A, B, C, ITC, ICC, FCACC;
            A = key.Substring(0, 1);
            B = key.Substring(1, 1);
            C = key.Substring(2, 1);
            ITC = key.Substring(3, 1);
            ICC = key.Substring(4, 1);
            FCACC = key.Substring(5, 1);

            // first case
            if (A == "1")
            {
                // Positions 0-2 select level 2 with business function 1, 2 or 3, and positions 3-5
                // select level 1 with the same three; for example "100010" calls fillData twice,
                // for (2,1) and then (1,2). Each branch overwrites levelID and businessFuncID, so
                // afterwards they hold the last pair chosen.
                levelID = 2;
                businessFuncID = 1;
                fillData();
            }
            if (B == "1")
            {
                levelID = 2;
                businessFuncID = 2;
                fillData();
            }
            if (C == "1")
            {
                levelID = 2;
                businessFuncID = 3;
                fillData();
            }
            if (ITC == "1")
            {
                levelID = 1;
                businessFuncID = 1;
                fillData();
            }
            if (ICC == "1")
            {
                levelID = 1;
                businessFuncID = 2;
                fillData();
            }
            if (FCACC == "1")
            {
                levelID = 1;
                businessFuncID = 3;
                fillData();
            }

        }

        public void fillData()
        {
            string mgmFunction, level, businessFunction, industry;//declare
            // Queries again with the levelID and businessFuncID that ChosenData has just set,
            // keeping the stored management function and industry.
            JobMatrixDAL.GetTempMatrixDetails(mgmtFuncID, levelID, businessFuncID, industryID, out mgmFunction, out level, out businessFunction, out industry, out commonMatrixID, out specialMatrixID);

            lblLevel.Text = getResults(lblLevel.Text, level);
            lblBusinessFunc.Text = getResults(lblBusinessFunc.Text, businessFunction);

            // A zero id is not appended, so a combination without a matrix leaves the id labels as
            // they were.
            if (commonMatrixID != 0)
            {
                lblCommonMatrixID.Text = getResults(lblCommonMatrixID.Text, commonMatrixID.ToString());
            }
            if (specialMatrixID != 0)
            {
                lblSpecialMatrixID.Text = getResults(lblSpecialMatrixID.Text, specialMatrixID.ToString());
            }
        }
        /// <summary>
        /// Treats cmp1 as a comma-separated list and appends cmp2 only if no element equals it
        /// exactly (case-sensitive). For example, "Senior,Middle" with "Middle" comes back
        /// unchanged, while with "Junior" it becomes "Senior,Middle,Junior"; an empty cmp1 gives
        /// ",Junior".
        /// </summary>
        public string getResults(string cmp1, string cmp2)
        {
            string[] mycmp1;
            int mylen;
            int i;
            mycmp1 = cmp1.Split(',');
            mylen = mycmp1.Length;
            for (i = 0; i < mylen; i++)
            {
                if (mycmp1[i] == cmp2)
                {
                    return cmp1; // if children value is equal to base value then return values
                }
            }
            cmp1 = cmp1 + "," + cmp2;
            return cmp1;
        }
        private string SubstringLastChar(string str)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(str))
            {
                result = str.Substring(0, str.LastIndexOf(","));
            }
            return result;
        }

        public System.Collections.ArrayList DataSource
        {
            set
            {
                // Write-only; setting it rebinds the grid and resets it to the first page.
                InputResultGrid.DataSource = value;
                InputResultGrid.CurrentPageIndex = 0;
                InputResultGrid.DataBind();
            }
        }

        #region lnkEdit_Comand
        protected void lnkEdit_Comand(object sender, CommandEventArgs e)
        {
            // 1) remove comma, 2) split into array device sid, type
            string key = e.CommandArgument.ToString();
            // The argument must look like "sid,type"; only the first comma splits it, and an
            // argument with no comma throws because IndexOf returns -1.
            int splitPosition = key.IndexOf(",");
            string matrixJALROFENSid = key.Substring(0, splitPosition);
            string type = key.Substring(splitPosition + 1, key.Length - splitPosition - 1); //G or R or W
            string site = "EditJALROFEN.aspx?matrixJALROFENSid=" + matrixJALROFENSid;
            site += "&matrixType=" + type;
            // EditArg is appended as it is, so any further query parameters in it must start with
            // their own '&'.
            site += this.EditArg;
            Response.Redirect(site);
        }
        #endregion

        public string EditArg
        {
            get
            {
                // ViewState returns null when EditArg was never set, so reading it in that case
                // throws.
                return ViewState["EditArg"].ToString();
            }
            set
            {
                ViewState["EditArg"] = value;
            }
        }

        public int CommonMatrixID
        {
            get
            {
                // Only the first id is returned once fillData has added more, for example "3,7".
                return int.Parse(lblCommonMatrixID.Text.Split(',')[0]);
            }
        }

        public int SpecialMatrixID
        {
            get
            {
                // Like CommonMatrixID, this parses only the first comma-separated entry of the
                // label.
                return int.Parse(lblSpecialMatrixID.Text.Split(',')[0]);
            }
        }

        public int MgmtFuncID
        {
            get
            {
                return mgmtFuncID;
            }
            set
            {
                mgmtFuncID = value;
            }
        }

        public int LevelID
        {
            get
            {
                return levelID;
            }
            set
            {
                levelID = value;
            }
        }

        public int BusinessFuncID
        {
            get
            {
                return businessFuncID;
            }
            set
            {
                businessFuncID = value;
            }
        }

        public int IndustryID
        {
            get
            {
                return this.industryID;
            }
            set
            {
                this.industryID = value;
            }
        }

        protected void btnReturn_Click(object sender, EventArgs e)
        {
            Uri backURL = (Uri)Session["backURL"];
            // Session must hold a Uri under "backURL"; passing false lets the request finish
            // without ending the response through a thread abort.
            this.Page.Response.Redirect(backURL.AbsoluteUri, false);

        }
        protected void InputResultGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {

        }
    }
}
