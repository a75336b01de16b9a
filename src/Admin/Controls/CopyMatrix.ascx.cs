/*
 * Lets a user copy job matrix rows from one matrix slot into other slots. Page_Load reads the
 * management, business, level and industry ids and a matrix string from the request, fills two
 * labels, and checks and locks the checkbox of the source slot. The grid lists candidate rows, and
 * its per-row checkboxes survive paging through a ViewState table of per-page strings.
 * saveIndexChange writes that table and item binding reads it back. On submit, the chosen slots
 * are packed into a six-character key and checked against the available combinations. The key and
 * collected row sids then go to JobMatrixDAL.CopyMatrix before a redirect to the result page.
 */
namespace Admin.Controls
{
    using System;
    using System.Data;
    using System.Collections;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Collections.Generic;
    using Priremex.SciRec.DataAccess.AdminDAL;
    using Brilabex.Admin.Biz.Entity;
    using Brilabex.Admin.Framework;
    using System.Drawing;

    /// <summary>
    /// Matrix copy Control.
    /// </summary>
    
    public class CopyMatrix : System.Web.UI.UserControl
    {
        #region Fields

        // store copy job matrix id.
        private int commonMatrixID;

        // store special job matrix id.
        private int specialMatrixID;

        // store mgmtFunctionID.
        private int mgmtFuncID;

        // store level.
        private int levelID;

        // store businessFunctionID.
        private int businessFuncID;

        // store industryID.
        private int industryID;

        /// <summary>
        /// Comma-separated key:value pairs from the request, for example 1:358,4:24; null when the
        /// request has none.
        /// </summary>
        private string matrixString;

        /// <summary>
        /// Ids parsed from the query string on every load; 0 when missing or empty.
        /// </summary>
        private int management;

        private int level;

        private int business;

        private int industry;
        #endregion

        /// <summary>
        /// Page load event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load( object sender, EventArgs e )
        {
            if (Request.Params["matrixString"] != null)
            {
                matrixString = Request.Params["matrixString"].ToString();
            }
            else
            {

            }
           
            // getID throws FormatException on a non-numeric value, and nothing here catches it.
            management = getID(Request.QueryString["management"]);
            business = getID(Request.QueryString["business"]);
            level = getID(Request.QueryString["level"]);
            industry = getID(Request.QueryString["industry"]);
            // fill data.
            string mgmtFuncID;
            string levelText;
            string businessText;
            string industryId;

            // Fills the label texts and the two matrix id fields from the stored matrix for these
            // four ids.
            JobMatrixDAL.GetTempMatrixDetails( management, level, business, industry, out mgmtFuncID,out levelText,out businessText, out industryId, out commonMatrixID, out specialMatrixID );

            lblMgmtFuncID.Text = mgmtFuncID;
            lblIndustryID.Text = industryId;

            // Runs on every request, postbacks included, so the source checkbox stays checked and
            // locked.
            FillCheckBox();
        }

        private int getID(object val)
        {
            if (val == null) return 0;
            string stringVal = val.ToString();
            if (stringVal == "") return 0;
            // int.Parse also throws OverflowException for values beyond the Int32 range.
            return int.Parse(stringVal);
        }

        private string matrixName(int matrixId)
        {
            // Maps a position 0-5 of the six-character key to a slot name. Dividing by 3 separates
            // 0-2 (Managerial) from 3-5 (Support), and the remainder picks Services, Manufacturing
            // or both; position 4 gives Support / Manufacturing.
            string header1 = matrixId / 3 == 0 ? "Managerial" : "Support";
            string header2 = matrixId % 3 == 0 ? "Services" : matrixId % 3 == 1 ? "Manufacturing" : "Services & Manufacturing";
            return header1 + " / " + header2;
        }

        /// <summary>
        /// Fill check boxes with current status.
        /// </summary>
        public void FillCheckBox()
        {
            // Overwrites levelID and businessFuncID, replacing any values set earlier through
            // LevelID or BusinessFuncID.
            levelID = level;
            businessFuncID = business;

            // Level 1 picks a Support box and level 2 a Managerial box; business 1, 2 and 3 pick
            // the box whose key position matrixName calls Services, Manufacturing or both.
            // Disabling the source box makes checkCheckBox report 0 for it.
            if (levelID == 1 && businessFuncID == 1)
            {
                chkSupport2.Checked = true;
                chkSupport2.Enabled = false;
            }

            if (levelID == 1 && businessFuncID == 2)
            {
                chkSupport1.Checked = true;
                chkSupport1.Enabled = false;
            }

            if (levelID == 1 && businessFuncID == 3)
            {
                chkSupport3.Checked = true;
                chkSupport3.Enabled = false;
            }

            if (levelID == 2 && businessFuncID == 1)
            {
                chkManagerial2.Checked = true;
                chkManagerial2.Enabled = false;
            }

            if (levelID == 2 && businessFuncID == 2)
            {
                chkManagerial1.Checked = true;
                chkManagerial1.Enabled = false;
            }

            if (levelID == 2 && businessFuncID == 3)
            {
                chkManagerial3.Checked = true;
                chkManagerial3.Enabled = false;
            }
        }

        /// <summary>
        /// Binds the data set to the grid, starting at the first page.
        /// </summary>
        public DataSet DataSource
        {
            set
            {
                EntryDataGrid.DataSource = value;
                // Resetting to page 0 keeps the page index in range when the new data set has
                // fewer pages.
                EntryDataGrid.CurrentPageIndex = 0;
                EntryDataGrid.DataBind();
            }
        }

        protected DataGrid EntryDataGrid;

        protected Label lblMessage;

        protected Label lblMgmtFuncID;

        protected Label lblIndustryID;

        //Check Box
        protected CheckBox chkManagerial1;
        protected CheckBox chkSupport1;
        protected CheckBox chkManagerial2;
        protected CheckBox chkSupport2;
        protected CheckBox chkManagerial3;
        protected CheckBox chkSupport3;
        protected CheckBox CheckBox6;

        protected Button Button1;

        private Label lblMatrixSid = null;

        protected void EntryDataGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                if (this.ViewState["pagedata"] != null)
                {
                    System.Collections.Hashtable ht = (System.Collections.Hashtable)this.ViewState["pagedata"];
                    // Only pages saved by saveIndexChange have an entry; rows on other pages keep
                    // the checkbox state from binding.
                    if (ht.Contains( EntryDataGrid.CurrentPageIndex ))
                    {
                        CheckBox checkBoxdetail = (CheckBox)e.Item.FindControl("chkCopyed");
                        // Each saved page string starts with a space, so ItemIndex + 1 skips it:
                        // for " 101", row 0 is checked and row 1 unchecked.
                        checkBoxdetail.Checked = (ht[ EntryDataGrid.CurrentPageIndex ].ToString())[e.Item.ItemIndex + 1].ToString() == "1";
                    }
                }

            }
        }
        protected void btnSubmitMapping_Click(object sender, EventArgs e)
        {
            // Six characters, one per slot, in the order matrixName expects.
            string chosenKey = checkCheckBox();
            char[] chosenChars = chosenKey.ToCharArray();
            int mgmt = Convert.ToInt32(management);
            int ind = Convert.ToInt32(industry);
            // A combination without any 1 skips the availability check, and the copy goes ahead.
            string combination = JobMatrixDAL.CheckMatrixCombinations(mgmt, ind);
            if (combination.IndexOf("1") != -1) {
                char[] combinationChars = combination.ToCharArray();
                string err = "";
                // Positions are compared one by one, so combination must be at least as long as
                // chosenKey; key 010000 against 001000 reports Managerial / Manufacturing as N/A.
                for (int i = 0; i < chosenKey.Length; i++) {
                    if(chosenKey[i] == '1' && combinationChars[i] == '0') {
                        err = err + "matrix " + matrixName(i) + " is “N/A”";
                    }
                }
                if (err.Length > 0) {
                    lblMessage.Text = "One/more than one of the matrix chosen is “N/A”\n<br/>" + err;
                    lblMessage.ForeColor = Color.Red;
                    // Returning here leaves the page without copying anything.
                    return;
                }
            }
            
            // Walks every grid page and leaves the grid showing its last page.
            string matrixFrom = getNeedCopyRecord();
            Admin.Common.CommonFunctions commonfunctions = new Admin.Common.CommonFunctions();
            CompanyUsers user = commonfunctions.GetAdminUser();
            // Keeps only the pairs of matrixString whose keys are among the collected sids.
            string matrixSelected = MakeSelectedMatrix(matrixString, matrixFrom);

            JobMatrixDAL.CopyMatrix(management, industry, matrixFrom, business, level, chosenKey, matrixSelected, user.Sid, 0, true, "");

            // Query values are appended without encoding; matrixSelected contains commas and
            // colons.
            string url = "InputResult.aspx?chosenkey=" + chosenKey
                            + "&matrixString=" + matrixSelected
                            + "&management=" + management
                            + "&business=" + business
                            + "&level=" + level
                            + "&industry=" + industry;
            Response.Redirect(url);
        }

        /// <summary>
        /// Transform "1:358,2:228,3:114,4:24,5:34,6:41,7:36,8:96,9:66"
        /// -> "1:358,4:24,7:36"
        /// </summary>
        private static string MakeSelectedMatrix(string matrixString, string matrixFrom)
        {
            // Pairs keep the order of matrixString and the trailing comma is dropped; an empty
            // result means no key matched. Each item must contain a colon, or pair[1] throws.
            string matrixSelected = "";
            string[] matrixPairs = matrixString.Split(new char[] { ',' });
            string[] matrixFromKeys = matrixFrom.Split(new char[] { ',' });

            List<string> matrixFromKeyList = new List<string>();

            foreach (string key in matrixFromKeys)
            {
                matrixFromKeyList.Add(key);
            }

            foreach (string item in matrixPairs)
            {
                string[] pair = item.Split(new char[] { ':' });
                if (matrixFromKeyList.Contains(pair[0]))
                {
                    matrixSelected += pair[0] + ":" + pair[1] + ",";
                }
            }

            int length = matrixSelected.Length;
            if (length > 0)
            {
                matrixSelected = matrixSelected.Substring(0, length - 1);
            }

            return matrixSelected;
        }

        public string getNeedCopyRecord()
        {
            string sidNeedCopyedList = string.Empty;
            // Before each switch, saveIndexChange stores the page currently shown. The page is
            // then rebound so its rows regain their saved states through
            // EntryDataGrid_ItemDataBound, and only then are the checked sids read.
            int pageCount = EntryDataGrid.PageCount;
            for (int i = 0; i < pageCount; i++)
            {
                saveIndexChange();
                EntryDataGrid.CurrentPageIndex = i;
                // The candidate list is queried again for every page.
                EntryDataGrid.DataSource = SciRec.DBUtils.TempGRWDBUtil.GetNeedCopyList(matrixString, management, business, level, industry);
                EntryDataGrid.DataBind();

                for (int j = 0; j < EntryDataGrid.Items.Count; j++)
                {
                    DataGridItem objItem = EntryDataGrid.Items[j];
                    CheckBox chkInterviewed = (CheckBox)objItem.FindControl("chkCopyed");
                    if (chkInterviewed != null)
                    {
                        if (chkInterviewed.Checked)
                        {
                            lblMatrixSid = (Label)objItem.FindControl("MatrixSid");
                            if (lblMatrixSid.Text != "")
                            {
                                // Each checked sid gets a trailing comma that SubstringLastChar
                                // removes at the end: 12,15, becomes 12,15.
                                sidNeedCopyedList += lblMatrixSid.Text + ",";
                            }
                        }
                    }
                }
            }
            sidNeedCopyedList = SubstringLastChar(sidNeedCopyedList);
            return sidNeedCopyedList;
        }

        /// <summary>
        /// Check check boxes and return a string.
        /// </summary>
        public string checkCheckBox()
        {
            string production1;
            string production2;
            string production3;
            string service1;
            string service2;
            string service3;

            // Managerial boxes fill the first three characters and Support boxes the last three,
            // each triple ordered 2, 1, 3. Checking only chkSupport1 gives 000010, and a disabled
            // box always counts as 0.
            if ( chkManagerial1.Checked && chkManagerial1.Enabled) service2 = "1";
            else service2 = "0";

            if (chkSupport1.Checked && chkSupport1.Enabled) production1 = "1";
            else production1 = "0";

            if (chkManagerial2.Checked && chkManagerial2.Enabled) service1 = "1";
            else service1 = "0";

            if (chkSupport2.Checked && chkSupport2.Enabled) production2 = "1";
            else production2 = "0";

            if (chkManagerial3.Checked && chkManagerial3.Enabled) service3 = "1";
            else service3 = "0";

            if (chkSupport3.Checked && chkSupport3.Enabled) production3 = "1";
            else production3 = "0";

            return service1 + service2 + service3 + production2 + production1 + production3;
        }

        private string SubstringLastChar(string str)
        {
            string newStr = string.Empty;
            if (!string.IsNullOrEmpty(str))
            {
                // Cuts at the last comma, dropping it and anything after it; a non-empty string
                // without a comma makes Substring throw, while null or empty gives an empty
                // string.
                newStr = str.Substring(0, str.LastIndexOf(","));
            }
            return newStr;
        }
        #region Properties

        public int MgmtFuncID
        {
            get {return mgmtFuncID;}
            set {mgmtFuncID = value;}
        }

        public int LevelID
        {
            get {return levelID;}
            set {levelID = value;}
        }

        public int BusinessFuncID
        {
            get {return businessFuncID;}
            set {businessFuncID = value;}
        }

        public int IndustryID
        {
            get {return industryID;}
            set {industryID = value;}
        }

        #endregion

        protected void EntryDataGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The current page must be saved before the index changes, because saveIndexChange
            // keys its string by CurrentPageIndex.
            saveIndexChange();
            EntryDataGrid.CurrentPageIndex = e.NewPageIndex;
            EntryDataGrid.DataSource = SciRec.DBUtils.TempGRWDBUtil.GetNeedCopyList(matrixString, management, business, level, industry);
            EntryDataGrid.DataBind();
        }

        public void saveIndexChange()
        {
            // The leading space is the offset that EntryDataGrid_ItemDataBound skips with
            // ItemIndex + 1; each row then adds 1 if checked, else 0.
            string chkNeedCopyed = " ";
            foreach (DataGridItem objItem in EntryDataGrid.Items)
            {
                CheckBox chkInterviewed = (CheckBox)objItem.FindControl("chkCopyed");
                // Every grid row must hold a chkCopyed checkbox, or reading Checked throws
                // NullReferenceException.
                if (chkInterviewed.Checked)
                    chkNeedCopyed += "1";
                else
                    chkNeedCopyed += "0";
            }

            if (this.ViewState["pagedata"] != null)
            {
                System.Collections.Hashtable ht = (System.Collections.Hashtable)this.ViewState["pagedata"];
                if (ht.Contains(EntryDataGrid.CurrentPageIndex))
                    ht[ EntryDataGrid.CurrentPageIndex ] = chkNeedCopyed;
                else
                    ht.Add( EntryDataGrid.CurrentPageIndex, chkNeedCopyed );
                // The table is stored back in ViewState so the per-page strings travel with the
                // page to the next postback.
                this.ViewState[ "pagedata" ] = ht;
            }
            else
            {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();
                ht.Add( EntryDataGrid.CurrentPageIndex, chkNeedCopyed );
                this.ViewState[ "pagedata" ] = ht;
            }
        }
    }
}
