/*
 * Lists the XML files found under the ExportDir app setting in a paged grid, and lets the user
 * upload more, delete one, or tick several and import them into SQL Server through stored
 * procedures. Ticks are kept per page as strings in a Hashtable in ViewState["page"]:
 * saveIndexChange writes them before the grid leaves a page, and grdImportFromXml_ItemDataBound
 * reads them back on each rebind, so fileBind must follow every change of CurrentPageIndex. An
 * import loads each file into a MatrixJALROFENDataSet and first inserts the matrix row, the master
 * rows and the word stems, writing each returned sid into NEW... columns of the rows that referred
 * to the old sid. Only after that does it insert the link and map rows that need those new sids,
 * then archives the file under an "(Imported)" name and shows counts of new and duplicate rows.
 */
using System;
using System.Web;
using System.Web.UI;
using KWLDao;
using System.Data.SqlClient;
using System.IO;
using System.Data;
using System.Collections;
using System.Configuration;
using System.Collections.Generic;
using System.Web.UI.WebControls;


namespace Admin.Controls
{
    /// <summary>
    /// Keeps no state of its own between requests beyond ViewState["page"]; the file list is read
    /// again from ExportDir, and ticks are read from the posted controls on each request.
    /// </summary>
    public class ImportFromXml : System.Web.UI.UserControl
    {
        protected FileUpload FileUpload1;
        protected Button upload;
        /// <summary>
        /// Paged list of files. Each data row is expected to hold a CheckBox with ID chkSelect, and
        /// once fileBind has set DataKeyField, DataKeys[i] gives the full path of row i on the
        /// current page.
        /// </summary>
        protected DataGrid grdImportFromXml;
        /// <summary>
        /// Shows the import summary, or the prompt when nothing is ticked; upload and delete
        /// outcomes are reported instead by browser alerts registered as startup scripts.
        /// </summary>
        protected Label lblMessage;
        protected Button btnImport;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binds only on the first request. On a postback the grid is rebuilt from view state
            // with the ticks the browser posted, and rebinding here would reset them before
            // saveIndexChange or the import could read them.
            if (!IsPostBack)
            {
                fileBind();
            }
        }


        #region function

      


        /// <summary>
        /// FileBind
        /// </summary>

        private void fileBind()
        {
            // Reads the file list again on every call rather than caching it, so an upload, delete
            // or archive shows on the next bind. The page bound is whatever CurrentPageIndex
            // holds, so callers set it first.
            string exportDir = System.Configuration.ConfigurationManager.AppSettings["ExportDir"];
            List<string> xmlFileInfoArr = XMLDao.GetXmlFilePath(exportDir);
            DataTable dt = new DataTable();
            dt.Columns.Add("fullfilename");
            dt.Columns.Add("filename");
            DataRow drTemp;
            foreach (string tempStr in xmlFileInfoArr)
            {
                drTemp = dt.NewRow();
                drTemp["fullfilename"] = tempStr;
                // Shows only the text after the last backslash, e.g. "C:\exp\jobs.xml" gives
                // "jobs.xml"; a path with no backslash makes LastIndexOf return -1, so the whole
                // string is shown.
                drTemp["filename"] = tempStr.Substring(tempStr.LastIndexOf(@"\") + 1);
                dt.Rows.Add(drTemp);
            }

            grdImportFromXml.DataSource = dt;
            // Keying rows by full path lets the import and delete handlers get a row's file from
            // DataKeys without reading its cells.
            grdImportFromXml.DataKeyField = "fullfilename";

            grdImportFromXml.DataBind();
        }

        #region import event

        /// <summary>
        /// btnImport_ButtonClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnImport_ButtonClick(object sender, EventArgs e)
        {
            // Collects the ticked files from every page, not only the one on screen, then imports
            // them one file at a time and reports counts in lblMessage. An exception from any
            // stored procedure or file step ends the handler there: files handled before it stay
            // imported and archived, and no summary is written.
            List<string> selectedFilePath = new List<string>();
            int n = 0;

            int countIndex = grdImportFromXml.PageCount;
            for (n = 0; n < countIndex; n++)
            {
                // The first pass saves the page the user is looking at before the grid leaves it.
                // Later passes save the page just rebound, whose ticks were restored from the same
                // store, so nothing is lost. Example with 3 pages, shown on page 1: pass 0 saves
                // page 1 and binds page 0, pass 1 saves page 0 and binds page 1, pass 2 saves page
                // 1 again and binds page 2.
                saveIndexChange();//每次进入循环前先保存选择  1001001
                grdImportFromXml.CurrentPageIndex = n;
                fileBind();
                // Items holds only the rows of the page just bound, so i runs over that page
                // alone.
                for (int i = 0; i < grdImportFromXml.Items.Count; i++)
                {
                    DataGridItem source = grdImportFromXml.Items[i];
                    // FindControl gives null when a row has no chkSelect, and such a row is passed
                    // over.
                    CheckBox ddl = (CheckBox)source.FindControl("chkSelect");//判断是否选中的CheckBox
                    if (ddl != null && ddl.Checked)
                    {
                        // DataKeys is read right after the bind of page n, so index i names the
                        // same row as Items[i].
                        selectedFilePath.Add(grdImportFromXml.DataKeys[i].ToString());
                    }
                }
            }


            if (selectedFilePath.Count > 0)
            {
                #region New Data

                // totalcount counts MatrixDataSetJALROFEN link rows across all files. addcount counts
                // rows the three master procedures report as inserted. Their difference is shown
                // as duplicates.
                int totalcount = 0;
                int addcount = 0;
                // Cleared before any file moves, so later binds of the grid show no stale ticks,
                // even if the import stops part way.
                this.ViewState["page"] = null;

                // Files are imported in the order they were collected, page by page from the first
                // page. Each file gets a fresh dataset, so no table carries rows from one file
                // into the next.
                foreach (string xmlFileNameTemp in selectedFilePath)
                {
                    MatrixJALROFENDataSet MatrixJALROFENDataSet = new MatrixJALROFENDataSet();
                    XMLDao.XmlToDataSet(MatrixJALROFENDataSet, xmlFileNameTemp);

                    DataTable dtMatrixDataSetJALROFEN;
                    DataTable dtWinningAttributesMaster;
                    DataTable dtPositionAchievementsMaster;
                    DataTable dtPositionResponsibilitiesMaster;
                    DataTable dtMatrixDataSet;
                    DataTable dtGoalsMapEnglishWords;
                    DataTable dtResponsibilitiesMapEnglishWords;
                    DataTable dtWinningAttributesMapEnglishWords;
                    DataTable dtEnglishWordStems;

                    // Tables are fetched by name, and a name missing from the dataset gives null,
                    // so the first use of that table throws. The NEW... columns written below,
                    // such as NEWmatrixDataSetSid and NEWGRWSid, must also exist in these tables,
                    // since assigning a column a row does not have throws.
                    dtMatrixDataSetJALROFEN = MatrixJALROFENDataSet.Tables["MatrixDataSetJALROFEN"];
                    dtWinningAttributesMaster = MatrixJALROFENDataSet.Tables["WinningAttributesMaster"];
                    dtPositionAchievementsMaster = MatrixJALROFENDataSet.Tables["PositionAchievementsMaster"];
                    dtPositionResponsibilitiesMaster = MatrixJALROFENDataSet.Tables["PositionResponsibilitiesMaster"];
                    dtMatrixDataSet = MatrixJALROFENDataSet.Tables["MatrixDataSet"];
                    dtGoalsMapEnglishWords = MatrixJALROFENDataSet.Tables["GoalsMapEnglishWords"];
                    dtResponsibilitiesMapEnglishWords = MatrixJALROFENDataSet.Tables["ResponsibilitiesMapEnglishWords"];
                    dtWinningAttributesMapEnglishWords = MatrixJALROFENDataSet.Tables["WinningAttributesMapEnglishWords"];
                    dtEnglishWordStems = MatrixJALROFENDataSet.Tables["EnglishWordStems"];




                    #region import MatrixDataSetJALROFEN

                    // Example: a file with 12 JALROFEN rows where the master procedures insert 9 rows
                    // leaves 3 counted as duplicates in the final message.
                    totalcount = totalcount + Convert.ToInt32(dtMatrixDataSetJALROFEN.Rows.Count.ToString());

                    SqlConnection myConnection = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString());
                    try
                    {
                        // Only the first MatrixDataSet row is imported, so a file carries one
                        // matrix. Each empty text field is passed as null; a field with text is
                        // passed as a string and converted to its parameter's SqlDbType when the
                        // command runs.
                        SqlParameter[] parm = new SqlParameter[12];
                        parm[0] = new SqlParameter("@sid", SqlDbType.Int);
                        parm[0].Value = string.IsNullOrEmpty(dtMatrixDataSet.Rows[0]["sid"].ToString()) == true ? null : dtMatrixDataSet.Rows[0]["sid"].ToString();

                        parm[1] = new SqlParameter("@description", SqlDbType.NVarChar, 255);
                        parm[1].Value = string.IsNullOrEmpty(dtMatrixDataSet.Rows[0]["description"].ToString()) == true ? null : dtMatrixDataSet.Rows[0]["description"].ToString();

                        parm[2] = new SqlParameter("@classification", SqlDbType.NVarChar, 255);
                        parm[2].Value = string.IsNullOrEmpty(dtMatrixDataSet.Rows[0]["classification"].ToString()) == true ? null : dtMatrixDataSet.Rows[0]["classification"].ToString();

                        parm[3] = new SqlParameter("@managementFunctionSid", SqlDbType.Int);
                        parm[3].Value = string.IsNullOrEmpty(dtMatrixDataSet.Rows[0]["managementFunctionSid"].ToString()) == true ? null : dtMatrixDataSet.Rows[0]["managementFunctionSid"].ToString();

                        parm[4] = new SqlParameter("@businessFunctionSid", SqlDbType.Int);
                        parm[4].Value = string.IsNullOrEmpty(dtMatrixDataSet.Rows[0]["businessFunctionSid"].ToString()) == true ? null : dtMatrixDataSet.Rows[0]["businessFunctionSid"].ToString();

                        parm[5] = new SqlParameter("@levelOfPositionSid", SqlDbType.Int);
                        parm[5].Value = string.IsNullOrEmpty(dtMatrixDataSet.Rows[0]["levelOfPositionSid"].ToString()) == true ? null : dtMatrixDataSet.Rows[0]["levelOfPositionSid"].ToString();

                        parm[6] = new SqlParameter("@industrySid", SqlDbType.Int);
                        parm[6].Value = string.IsNullOrEmpty(dtMatrixDataSet.Rows[0]["industrySid"].ToString()) == true ? null : dtMatrixDataSet.Rows[0]["industrySid"].ToString();

                        parm[7] = new SqlParameter("@isActive", SqlDbType.Bit);
                        // Only "true" in any letter case gives true; "1", an empty field or any
                        // other text gives false. Every Bit flag in this method follows the same
                        // rule.
                        parm[7].Value = dtMatrixDataSet.Rows[0]["isActive"].ToString().ToLower() == "true" ? true : false;

                        parm[8] = new SqlParameter("@enteredBy", SqlDbType.Int);
                        // An empty enteredBy is sent as DBNull.Value here, so the else branch only
                        // ever sees a non-empty value; updatedBy below is handled the same way.
                        if (dtMatrixDataSet.Rows[0]["enteredBy"].ToString() == "")
                        {
                            parm[8].Value = DBNull.Value;
                        }
                        else
                        {
                            parm[8].Value = string.IsNullOrEmpty(dtMatrixDataSet.Rows[0]["enteredBy"].ToString()) == true ? null : dtMatrixDataSet.Rows[0]["enteredBy"].ToString();
                        }

                        parm[9] = new SqlParameter("@updatedBy", SqlDbType.Int);
                        if (dtMatrixDataSet.Rows[0]["updatedBy"].ToString() == "")
                        {
                            parm[9].Value = DBNull.Value;
                        }
                        else
                        {
                            parm[9].Value = string.IsNullOrEmpty(dtMatrixDataSet.Rows[0]["updatedBy"].ToString()) == true ? null : dtMatrixDataSet.Rows[0]["updatedBy"].ToString();
                        }

                        parm[10] = new SqlParameter("@createdDate", SqlDbType.DateTime);
                        // A missing createdDate is replaced by the current server time as text, so
                        // the row is still dated. Every createdDate and updatedDate below uses the
                        // same fallback.
                        parm[10].Value = string.IsNullOrEmpty(dtMatrixDataSet.Rows[0]["createdDate"].ToString()) == true ? DateTime.Now.ToString() : dtMatrixDataSet.Rows[0]["createdDate"].ToString();

                        // Output parameter for the sid the procedure assigns; the code takes the
                        // string ImportDataAndReturn returns as the new matrix sid.
                        parm[11] = new SqlParameter("@newSid", SqlDbType.Int);
                        parm[11].Direction = ParameterDirection.Output;

                        #region import sp_importMatrixDataSet

                        // An empty result here leaves NEWmatrixDataSetSid empty on the matching
                        // link rows, and they are then inserted below with no matrix id.
                        string newsid = XMLDao.ImportDataAndReturn("sp_importMatrixDataSet",
                                    ConfigurationManager.AppSettings["ConnectionString"].ToString(), CommandType.StoredProcedure, parm);

                        // Every JALROFEN row pointing at the old matrix sid gets the new one, compared
                        // as trimmed text. Rows pointing at another sid keep an empty
                        // NEWmatrixDataSetSid and are later sent with a null matrix id.
                        for (int i = 0; i < dtMatrixDataSetJALROFEN.Rows.Count; i++)
                        {
                            if (dtMatrixDataSetJALROFEN.Rows[i]["matrixDataSetSid"].ToString().Trim().Equals(dtMatrixDataSet.Rows[0]["sid"].ToString().Trim()))
                            {
                                dtMatrixDataSetJALROFEN.Rows[i]["NEWmatrixDataSetSid"] = newsid;
                                dtMatrixDataSetJALROFEN.AcceptChanges();
                            }
                        }
                        #endregion

                        string NewNewsid = dtMatrixDataSetJALROFEN.Rows[0]["NEWmatrixDataSetSid"].ToString();
                    }
                    finally
                    {
                        if (myConnection != null) myConnection.Dispose();
                    }
                    #endregion





                    #region import JALROFEN

                    // Each JALROFEN row of a kind consumes the next row of the matching master table,
                    // in order. The nth "Goals" row uses the nth PositionAchievementsMaster row,
                    // and so on. The file must keep both tables in the same order and count; an
                    // extra JALROFEN row of a kind throws an index error.
                    int posachindex = 0, posrespindex = 0, winbriefindex = 0;

                    // First pass over the link rows. It inserts only master rows and records their
                    // new sids. The link rows themselves are inserted in a later pass, once
                    // NEWGRWSid is filled for all of them.
                    for (int i = 0; i < dtMatrixDataSetJALROFEN.Rows.Count; i++)
                    {
                        SqlParameter[] parm = new SqlParameter[11];

                        // The kind must match a case label exactly, with no trimming. A row of any
                        // other kind inserts nothing and moves no master index, and its NEWGRWSid
                        // stays empty unless the trimmed matching in a case below fills it, so it
                        // is usually inserted later with a null JALROFENSid.
                        switch (dtMatrixDataSetJALROFEN.Rows[i]["JALROFENKind"].ToString())
                        {
                            case "Goals":

                                // Achievement text is sent as VarChar with size 4000, and the
                                // parameter size caps how much of a longer text is sent.
                                parm[0] = new SqlParameter("@Achievement", SqlDbType.VarChar, 4000);
                                parm[0].Value = dtPositionAchievementsMaster.Rows[posachindex]["Achievement"].ToString();
                                parm[1] = new SqlParameter("@positionNameSid", SqlDbType.Int);
                                parm[1].Value = string.IsNullOrEmpty(dtPositionAchievementsMaster.Rows[posachindex]["positionNameSid"].ToString()) ? null : dtPositionAchievementsMaster.Rows[posachindex]["positionNameSid"].ToString();
                                parm[2] = new SqlParameter("@subCategorySid", SqlDbType.Int);
                                parm[2].Value = string.IsNullOrEmpty(dtPositionAchievementsMaster.Rows[posachindex]["subCategorySid"].ToString()) ? null : dtPositionAchievementsMaster.Rows[posachindex]["subCategorySid"].ToString();

                                parm[3] = new SqlParameter("@isDisplayed", SqlDbType.Bit);
                                // Flags follow the true-text rule, the two dates fall back to the
                                // current time, and empty ids become null here and then DBNull in
                                // the loop below.
                                parm[3].Value = dtPositionAchievementsMaster.Rows[posachindex]["isDisplayed"].ToString().ToLower() == "true" ? true : false;
                                parm[4] = new SqlParameter("@isActive", SqlDbType.Bit);
                                parm[4].Value = dtPositionAchievementsMaster.Rows[posachindex]["isActive"].ToString().ToLower() == "true" ? true : false;
                                parm[5] = new SqlParameter("@isTemp", SqlDbType.Bit);
                                parm[5].Value = dtPositionAchievementsMaster.Rows[posachindex]["isTemp"].ToString().ToLower() == "true" ? true : false;
                                parm[6] = new SqlParameter("@createdBy", SqlDbType.Int);
                                parm[6].Value = string.IsNullOrEmpty(dtPositionAchievementsMaster.Rows[posachindex]["createdBy"].ToString()) == true ? null : dtPositionAchievementsMaster.Rows[posachindex]["createdBy"].ToString();
                                parm[7] = new SqlParameter("@createdDate", SqlDbType.DateTime);
                                parm[7].Value = string.IsNullOrEmpty(dtPositionAchievementsMaster.Rows[posachindex]["createdDate"].ToString()) == true ? DateTime.Now.ToString() : dtPositionAchievementsMaster.Rows[posachindex]["createdDate"].ToString();
                                parm[8] = new SqlParameter("@updatedBy", SqlDbType.Int);
                                parm[8].Value = string.IsNullOrEmpty(dtPositionAchievementsMaster.Rows[posachindex]["updatedBy"].ToString()) == true ? null : dtPositionAchievementsMaster.Rows[posachindex]["updatedBy"].ToString();
                                parm[9] = new SqlParameter("@updatedDate", SqlDbType.DateTime);
                                parm[9].Value = string.IsNullOrEmpty(dtPositionAchievementsMaster.Rows[posachindex]["updatedDate"].ToString()) == true ? DateTime.Now.ToString() : dtPositionAchievementsMaster.Rows[posachindex]["updatedDate"].ToString();
                                parm[10] = new SqlParameter("@newSid", SqlDbType.Int);
                                parm[10].Direction = ParameterDirection.Output;
                                // The array is sent as is, so each null left by the empty-field
                                // checks becomes DBNull.Value, which goes to the server as SQL
                                // NULL. The output slot also starts with a null Value and is set
                                // the same way.
                                foreach (SqlParameter par in parm)
                                {
                                    if (par.Value == null)
                                    {
                                        par.Value = DBNull.Value;
                                    }
                                }
                                string newJALROFENSid = string.Empty;
                                // Each master row opens and disposes its own connection, so a file
                                // with 50 link rows of these three kinds opens 50 connections in
                                // turn. The finally block disposes the connection even when the
                                // procedure throws.
                                SqlConnection conn = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString());
                                try
                                {
                                    conn.Open();
                                    SqlCommand command = new SqlCommand("sp_import_PositionAchievementsMaster", conn);
                                    command.CommandType = CommandType.StoredProcedure;
                                    foreach (SqlParameter par in parm)
                                    {
                                        command.Parameters.Add(par);
                                    }
                                    // ExecuteNonQuery returns the row count the server reports,
                                    // which is -1 when the procedure turns row counts off. The
                                    // result > 0 test keeps such a value from lowering addcount,
                                    // and that row then falls into the duplicate figure.
                                    int result = command.ExecuteNonQuery();
                                    // When the procedure leaves @newSid unset, its Value is DBNull
                                    // and ToString gives an empty string, so the link and map rows
                                    // below get no new goal sid and are inserted with NULL.
                                    newJALROFENSid = command.Parameters["@newSid"].Value.ToString();
                                    if (result > 0)
                                    {
                                        addcount = addcount + result;
                                    }
                                }
                                finally
                                {
                                    if (conn != null) conn.Dispose();
                                }


                                // Every Goals link row whose old sid is this master row's sid gets
                                // the new sid, so several link rows that share one goal all
                                // receive it. Both sides are trimmed and compared as exact text.
                                for (int j = 0; j < dtMatrixDataSetJALROFEN.Rows.Count; j++)
                                {
                                    if (dtMatrixDataSetJALROFEN.Rows[j]["JALROFENSid"].ToString().Trim().Equals(dtPositionAchievementsMaster.Rows[posachindex]["sid"].ToString().Trim()) && dtMatrixDataSetJALROFEN.Rows[j]["JALROFENKind"].ToString().Trim().Equals("Goals"))
                                    {
                                        dtMatrixDataSetJALROFEN.Rows[j]["NEWGRWSid"] = newJALROFENSid;
                                        dtMatrixDataSetJALROFEN.AcceptChanges();
                                    }
                                    string newsid = dtMatrixDataSetJALROFEN.Rows[j]["NEWGRWSid"].ToString();

                                }



                                // Same remap for the goal-to-word map: each map row naming the old
                                // goal sid gets the new one, and the map import at the end reads
                                // it from NEWGoalSid.
                                for (int j = 0; j < dtGoalsMapEnglishWords.Rows.Count; j++)
                                {
                                    if (dtGoalsMapEnglishWords.Rows[j]["GoalSid"].ToString().Trim().Equals(dtPositionAchievementsMaster.Rows[posachindex]["sid"].ToString().Trim()))
                                    {
                                        dtGoalsMapEnglishWords.Rows[j]["NEWGoalSid"] = newJALROFENSid;
                                        dtGoalsMapEnglishWords.AcceptChanges();
                                    }
                                    string newsid = dtGoalsMapEnglishWords.Rows[j]["NEWGoalSid"].ToString();

                                }

                                // Advanced once per Goals link row, after both remaps above have
                                // used the current master row.
                                posachindex++;
                                break;
                            // Mirrors the Goals case, using PositionResponsibilitiesMaster and
                            // sp_import_PositionResponsibilitiesMaster, and fills NEWGRWSid and
                            // NEWResponsibilitySid.
                            case "Responsibilities":
                                parm[0] = new SqlParameter("@description", SqlDbType.VarChar, 4000);
                                parm[0].Value = dtPositionResponsibilitiesMaster.Rows[posrespindex]["Description"].ToString();
                                parm[1] = new SqlParameter("@positionNameSid", SqlDbType.Int);
                                parm[1].Value = string.IsNullOrEmpty(dtPositionResponsibilitiesMaster.Rows[posrespindex]["positionNameSid"].ToString()) ? null : dtPositionResponsibilitiesMaster.Rows[posrespindex]["positionNameSid"].ToString();
                                parm[2] = new SqlParameter("@subCategorySid", SqlDbType.Int);
                                parm[2].Value = string.IsNullOrEmpty(dtPositionResponsibilitiesMaster.Rows[posrespindex]["subCategorySid"].ToString()) ? null : dtPositionResponsibilitiesMaster.Rows[posrespindex]["subCategorySid"].ToString();

                                parm[3] = new SqlParameter("@isDisplayed", SqlDbType.Bit);
                                parm[3].Value = dtPositionResponsibilitiesMaster.Rows[posrespindex]["isDisplayed"].ToString().ToLower() == "true" ? true : false;
                                parm[4] = new SqlParameter("@isActive", SqlDbType.Bit);
                                parm[4].Value = dtPositionResponsibilitiesMaster.Rows[posrespindex]["isActive"].ToString().ToLower() == "true" ? true : false;
                                parm[5] = new SqlParameter("@isTemp", SqlDbType.Bit);
                                parm[5].Value = dtPositionResponsibilitiesMaster.Rows[posrespindex]["isTemp"].ToString().ToLower() == "true" ? true : false;
                                parm[6] = new SqlParameter("@createdBy", SqlDbType.Int);
                                parm[6].Value = string.IsNullOrEmpty(dtPositionResponsibilitiesMaster.Rows[posrespindex]["createdBy"].ToString()) == true ? null : dtPositionResponsibilitiesMaster.Rows[posrespindex]["createdBy"].ToString();
                                parm[7] = new SqlParameter("@createdDate", SqlDbType.DateTime);
                                parm[7].Value = string.IsNullOrEmpty(dtPositionResponsibilitiesMaster.Rows[posrespindex]["createdDate"].ToString()) == true ? DateTime.Now.ToString() : dtPositionResponsibilitiesMaster.Rows[posrespindex]["createdDate"].ToString();
                                parm[8] = new SqlParameter("@updatedBy", SqlDbType.Int);
                                parm[8].Value = string.IsNullOrEmpty(dtPositionResponsibilitiesMaster.Rows[posrespindex]["updatedBy"].ToString()) == true ? null : dtPositionResponsibilitiesMaster.Rows[posrespindex]["updatedBy"].ToString();
                                parm[9] = new SqlParameter("@updatedDate", SqlDbType.DateTime);
                                parm[9].Value = string.IsNullOrEmpty(dtPositionResponsibilitiesMaster.Rows[posrespindex]["updatedDate"].ToString()) == true ? DateTime.Now.ToString() : dtPositionResponsibilitiesMaster.Rows[posrespindex]["updatedDate"].ToString();
                                parm[10] = new SqlParameter("@newSid", SqlDbType.Int);
                                parm[10].Direction = ParameterDirection.Output;
                                foreach (SqlParameter par in parm)
                                {
                                    if (par.Value == null)
                                    {
                                        par.Value = DBNull.Value;
                                    }
                                }
                                string newJALROFENDateSid = string.Empty;
                                SqlConnection connrd = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString());
                                try
                                {
                                    connrd.Open();
                                    SqlCommand commandrd = new SqlCommand("sp_import_PositionResponsibilitiesMaster", connrd);
                                    commandrd.CommandType = CommandType.StoredProcedure;
                                    foreach (SqlParameter par in parm)
                                    {
                                        commandrd.Parameters.Add(par);
                                    }
                                    int result = commandrd.ExecuteNonQuery();
                                    newJALROFENDateSid = commandrd.Parameters["@newSid"].Value.ToString();
                                    if (result > 0)
                                    {
                                        addcount = addcount + result;
                                    }
                                }
                                finally
                                {
                                    if (connrd != null) connrd.Dispose();
                                }

                                for (int j = 0; j < dtMatrixDataSetJALROFEN.Rows.Count; j++)
                                {
                                    if (dtMatrixDataSetJALROFEN.Rows[j]["JALROFENSid"].ToString().Trim().Equals(dtPositionResponsibilitiesMaster.Rows[posrespindex]["sid"].ToString().Trim()) && dtMatrixDataSetJALROFEN.Rows[j]["JALROFENKind"].ToString().Trim().Equals("Responsibilities"))
                                    {
                                        dtMatrixDataSetJALROFEN.Rows[j]["NEWGRWSid"] = newJALROFENDateSid;
                                        dtMatrixDataSetJALROFEN.AcceptChanges();
                                    }
                                    string newsid = dtMatrixDataSetJALROFEN.Rows[j]["NEWGRWSid"].ToString();

                                }



                                for (int j = 0; j < dtResponsibilitiesMapEnglishWords.Rows.Count; j++)
                                {
                                    if (dtResponsibilitiesMapEnglishWords.Rows[j]["ResponsibilitySid"].ToString().Trim().Equals(dtPositionResponsibilitiesMaster.Rows[posrespindex]["sid"].ToString().Trim()))
                                    {
                                        dtResponsibilitiesMapEnglishWords.Rows[j]["NEWResponsibilitySid"] = newJALROFENDateSid;
                                        dtResponsibilitiesMapEnglishWords.AcceptChanges();
                                    }
                                    string newsid = dtResponsibilitiesMapEnglishWords.Rows[j]["NEWResponsibilitySid"].ToString();

                                }

                                posrespindex++;
                                break;
                            // Same steps using WinningAttributesMaster and
                            // sp_import_WinningAttributesMaster. Here the sub-category is read
                            // from the column subCatagorySid, and the remaps fill NEWGRWSid and
                            // NEWWinningAttributeSid.
                            case "Winning Attributes":
                                parm[0] = new SqlParameter("@description", SqlDbType.VarChar, 4000);
                                parm[0].Value = dtWinningAttributesMaster.Rows[winbriefindex]["description"].ToString();
                                parm[1] = new SqlParameter("@positionNameSid", SqlDbType.Int);
                                parm[1].Value = string.IsNullOrEmpty(dtWinningAttributesMaster.Rows[winbriefindex]["positionNameSid"].ToString()) ? null : dtWinningAttributesMaster.Rows[winbriefindex]["positionNameSid"].ToString();
                                parm[2] = new SqlParameter("@subCategorySid", SqlDbType.Int);
                                parm[2].Value = string.IsNullOrEmpty(dtWinningAttributesMaster.Rows[winbriefindex]["subCatagorySid"].ToString()) ? null : dtWinningAttributesMaster.Rows[winbriefindex]["subCatagorySid"].ToString();

                                parm[3] = new SqlParameter("@isDisplayed", SqlDbType.Bit);
                                parm[3].Value = dtWinningAttributesMaster.Rows[winbriefindex]["isDisplayed"].ToString().ToLower() == "true" ? true : false;
                                parm[4] = new SqlParameter("@isActive", SqlDbType.Bit);
                                parm[4].Value = dtWinningAttributesMaster.Rows[winbriefindex]["isActive"].ToString().ToLower() == "true" ? true : false;
                                parm[5] = new SqlParameter("@isTemp", SqlDbType.Bit);
                                parm[5].Value = dtWinningAttributesMaster.Rows[winbriefindex]["isTemp"].ToString().ToLower() == "true" ? true : false;
                                parm[6] = new SqlParameter("@createdBy", SqlDbType.Int);
                                parm[6].Value = string.IsNullOrEmpty(dtWinningAttributesMaster.Rows[winbriefindex]["createdBy"].ToString()) == true ? null : dtWinningAttributesMaster.Rows[winbriefindex]["createdBy"].ToString();
                                parm[7] = new SqlParameter("@createdDate", SqlDbType.DateTime);
                                parm[7].Value = string.IsNullOrEmpty(dtWinningAttributesMaster.Rows[winbriefindex]["createdDate"].ToString()) == true ? DateTime.Now.ToString() : dtWinningAttributesMaster.Rows[winbriefindex]["createdDate"].ToString();
                                parm[8] = new SqlParameter("@updatedBy", SqlDbType.Int);
                                parm[8].Value = string.IsNullOrEmpty(dtWinningAttributesMaster.Rows[winbriefindex]["updatedBy"].ToString()) == true ? null : dtWinningAttributesMaster.Rows[winbriefindex]["updatedBy"].ToString();
                                parm[9] = new SqlParameter("@updatedDate", SqlDbType.DateTime);
                                parm[9].Value = string.IsNullOrEmpty(dtWinningAttributesMaster.Rows[winbriefindex]["updatedDate"].ToString()) == true ? DateTime.Now.ToString() : dtWinningAttributesMaster.Rows[winbriefindex]["updatedDate"].ToString();
                                parm[10] = new SqlParameter("@newSid", SqlDbType.Int);
                                parm[10].Direction = ParameterDirection.Output;
                                foreach (SqlParameter par in parm)
                                {
                                    if (par.Value == null)
                                    {
                                        par.Value = DBNull.Value;
                                    }
                                }
                                string newWinningAttrSid = string.Empty;
                                SqlConnection conn1 = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString());
                                try
                                {
                                    conn1.Open();
                                    SqlCommand command = new SqlCommand("sp_import_WinningAttributesMaster", conn1);
                                    command.CommandType = CommandType.StoredProcedure;
                                    foreach (SqlParameter par in parm)
                                    {
                                        command.Parameters.Add(par);
                                    }
                                    int result = command.ExecuteNonQuery();
                                    newWinningAttrSid = command.Parameters["@newSid"].Value.ToString();
                                    if (result > 0)
                                    {
                                        addcount = addcount + result;
                                    }
                                }
                                finally
                                {
                                    if (conn1 != null) conn1.Dispose();
                                }

                                for (int j = 0; j < dtMatrixDataSetJALROFEN.Rows.Count; j++)
                                {
                                    if (dtMatrixDataSetJALROFEN.Rows[j]["JALROFENSid"].ToString().Trim().Equals(dtWinningAttributesMaster.Rows[winbriefindex]["sid"].ToString().Trim()) && dtMatrixDataSetJALROFEN.Rows[j]["JALROFENKind"].ToString().Trim().Equals("Winning Attributes"))
                                    {
                                        dtMatrixDataSetJALROFEN.Rows[j]["NEWGRWSid"] = newWinningAttrSid;
                                        dtMatrixDataSetJALROFEN.AcceptChanges();
                                    }
                                    string newsid = dtMatrixDataSetJALROFEN.Rows[j]["NEWGRWSid"].ToString();

                                }



                                for (int j = 0; j < dtWinningAttributesMapEnglishWords.Rows.Count; j++)
                                {
                                    if (dtWinningAttributesMapEnglishWords.Rows[j]["WinningAttributeSid"].ToString().Trim().Equals(dtWinningAttributesMaster.Rows[winbriefindex]["sid"].ToString().Trim()))
                                    {
                                        dtWinningAttributesMapEnglishWords.Rows[j]["NEWWinningAttributeSid"] = newWinningAttrSid;
                                        dtWinningAttributesMapEnglishWords.AcceptChanges();
                                    }
                                    string newsid = dtWinningAttributesMapEnglishWords.Rows[j]["NEWWinningAttributeSid"].ToString();

                                }


                                winbriefindex++;
                                break;
                            default:
                                break;
                        }

                    }

                    #endregion

                    #region import EnglishWordStems

                    // Every stem row is inserted whether or not any map row uses it, and its
                    // returned sid is copied into NEWEnglishWordStemSid of all three map tables
                    // wherever the old stem sid matches. This must finish before the map imports
                    // below, which read those columns.
                    for (int i = 0; i < dtEnglishWordStems.Rows.Count; i++)
                    {
                        SqlParameter[] parm = new SqlParameter[3];
                        parm[0] = new SqlParameter("@sid", SqlDbType.Int);
                        parm[0].Value = string.IsNullOrEmpty(dtEnglishWordStems.Rows[i]["Sid"].ToString()) == true ? null : dtEnglishWordStems.Rows[i]["Sid"].ToString();

                        // Stem text is sent as NVarChar 50, so the parameter size caps a longer
                        // stem.
                        parm[1] = new SqlParameter("@stem", SqlDbType.NVarChar, 50);
                        parm[1].Value = string.IsNullOrEmpty(dtEnglishWordStems.Rows[i]["Stem"].ToString()) == true ? null : dtEnglishWordStems.Rows[i]["Stem"].ToString();

                        #region import sp_import_EnglishWordStems

                        parm[2] = new SqlParameter("@newSid", SqlDbType.Int);
                        parm[2].Direction = ParameterDirection.Output;
                        foreach (SqlParameter par in parm)
                        {
                            if (par.Value == null)
                            {
                                par.Value = DBNull.Value;
                            }
                        }
                        // An empty return leaves the matching map rows with an empty
                        // NEWEnglishWordStemSid, and they are later inserted with a NULL stem id.
                        string newEnglishWordStemSid = XMLDao.ImportDataAndReturn("sp_import_EnglishWordStems",
                                    ConfigurationManager.AppSettings["ConnectionString"].ToString(), CommandType.StoredProcedure, parm);

                        // One stem sid may appear in all three maps, and each map is updated on
                        // its own.
                        for (int j = 0; j < dtGoalsMapEnglishWords.Rows.Count; j++)
                        {
                            if (dtGoalsMapEnglishWords.Rows[j]["EnglishWordStemSid"].ToString().Trim().Equals(dtEnglishWordStems.Rows[i]["Sid"].ToString().Trim()))
                            {
                                dtGoalsMapEnglishWords.Rows[j]["NEWEnglishWordStemSid"] = newEnglishWordStemSid;
                                dtGoalsMapEnglishWords.AcceptChanges();
                            }
                            string newsid = dtGoalsMapEnglishWords.Rows[j]["NEWEnglishWordStemSid"].ToString();

                        }


                        for (int j = 0; j < dtResponsibilitiesMapEnglishWords.Rows.Count; j++)
                        {
                            if (dtResponsibilitiesMapEnglishWords.Rows[j]["EnglishWordStemSid"].ToString().Trim().Equals(dtEnglishWordStems.Rows[i]["Sid"].ToString().Trim()))
                            {
                                dtResponsibilitiesMapEnglishWords.Rows[j]["NEWEnglishWordStemSid"] = newEnglishWordStemSid;
                                dtResponsibilitiesMapEnglishWords.AcceptChanges();
                            }
                            string newsid = dtResponsibilitiesMapEnglishWords.Rows[j]["NEWEnglishWordStemSid"].ToString();

                        }


                        for (int j = 0; j < dtWinningAttributesMapEnglishWords.Rows.Count; j++)
                        {
                            if (dtWinningAttributesMapEnglishWords.Rows[j]["EnglishWordStemSid"].ToString().Trim().Equals(dtEnglishWordStems.Rows[i]["Sid"].ToString().Trim()))
                            {
                                dtWinningAttributesMapEnglishWords.Rows[j]["NEWEnglishWordStemSid"] = newEnglishWordStemSid;
                                dtWinningAttributesMapEnglishWords.AcceptChanges();
                            }
                            string newsid = dtWinningAttributesMapEnglishWords.Rows[j]["NEWEnglishWordStemSid"].ToString();

                        }
                        #endregion
                    }


                    #endregion

                    #region import MatrixDataSetJALROFEN

                    // Second pass over the link rows, now that NEWmatrixDataSetSid and NEWGRWSid
                    // hold the sids the database assigned; the old ids in matrixDataSetSid and
                    // JALROFENSid are not sent. These inserts go through ImportDataFromXml, and
                    // nothing about them is counted.
                    for (int i = 0; i < dtMatrixDataSetJALROFEN.Rows.Count; i++)
                    {
                        SqlParameter[] parm = new SqlParameter[9];
                        // Description is capped at 100 characters here, shorter than the 4000 used
                        // for master text.
                        parm[0] = new SqlParameter("@description", SqlDbType.NVarChar, 100);
                        parm[0].Value = string.IsNullOrEmpty(dtMatrixDataSetJALROFEN.Rows[i]["description"].ToString()) ? null : dtMatrixDataSetJALROFEN.Rows[i]["description"].ToString();
                        parm[1] = new SqlParameter("@matrixDataSetSid", SqlDbType.Int);
                        parm[1].Value = string.IsNullOrEmpty(dtMatrixDataSetJALROFEN.Rows[i]["NEWmatrixDataSetSid"].ToString()) ? null : dtMatrixDataSetJALROFEN.Rows[i]["NEWmatrixDataSetSid"].ToString();
                        parm[2] = new SqlParameter("@JALROFENSid", SqlDbType.Int);
                        parm[2].Value = string.IsNullOrEmpty(dtMatrixDataSetJALROFEN.Rows[i]["NEWGRWSid"].ToString()) ? null : dtMatrixDataSetJALROFEN.Rows[i]["NEWGRWSid"].ToString();
                        parm[3] = new SqlParameter("@JALROFENKind", SqlDbType.NVarChar, 50);
                        parm[3].Value = string.IsNullOrEmpty(dtMatrixDataSetJALROFEN.Rows[i]["JALROFENKind"].ToString()) == true ? null : dtMatrixDataSetJALROFEN.Rows[i]["JALROFENKind"].ToString();
                        parm[4] = new SqlParameter("@enteredBy", SqlDbType.Int);
                        parm[4].Value = string.IsNullOrEmpty(dtMatrixDataSetJALROFEN.Rows[i]["enteredBy"].ToString()) == true ? null : dtMatrixDataSetJALROFEN.Rows[i]["enteredBy"].ToString();
                        parm[5] = new SqlParameter("@updatedBy", SqlDbType.Int);
                        parm[5].Value = string.IsNullOrEmpty(dtMatrixDataSetJALROFEN.Rows[i]["updatedBy"].ToString()) == true ? null : dtMatrixDataSetJALROFEN.Rows[i]["updatedBy"].ToString();
                        parm[6] = new SqlParameter("@isActive", SqlDbType.Int);
                        parm[6].Value = dtMatrixDataSetJALROFEN.Rows[i]["isActive"].ToString().ToLower() == "true" ? true : false;
                        parm[7] = new SqlParameter("@createdDate", SqlDbType.DateTime);
                        parm[7].Value = string.IsNullOrEmpty(dtMatrixDataSetJALROFEN.Rows[i]["createdDate"].ToString()) == true ? DateTime.Now.ToString() : dtMatrixDataSetJALROFEN.Rows[i]["createdDate"].ToString();
                        parm[8] = new SqlParameter("@hasExported", SqlDbType.Bit);
                        parm[8].Value = dtMatrixDataSetJALROFEN.Rows[i]["hasExported"].ToString().ToLower() == "true" ? true : false;

                        foreach (SqlParameter par in parm)
                        {
                            if (par.Value == null)
                            {
                                par.Value = DBNull.Value;
                            }
                        }
                        XMLDao.ImportDataFromXml("sp_import_MatrixDataSetJALROFEN",
                                    ConfigurationManager.AppSettings["ConnectionString"].ToString(), CommandType.StoredProcedure, parm);
                    }

                    #endregion

                    #region import GoalsMapEnglishWords

                    // Each map row is inserted with only its two new ids. A row whose old goal or
                    // stem sid matched nothing in this file goes in with NULL in that column; for
                    // example, a map row with GoalSid 7, where no Goals master row with sid 7 was
                    // consumed, keeps NEWGoalSid empty and sends DBNull.
                    for (int i = 0; i < dtGoalsMapEnglishWords.Rows.Count; i++)
                    {
                        SqlParameter[] parm = new SqlParameter[2];
                        parm[0] = new SqlParameter("@GoalSid", SqlDbType.Int);
                        parm[0].Value = string.IsNullOrEmpty(dtGoalsMapEnglishWords.Rows[i]["NEWGoalSid"].ToString()) ? null : dtGoalsMapEnglishWords.Rows[i]["NEWGoalSid"].ToString();
                        parm[1] = new SqlParameter("@EnglishWordStemSid", SqlDbType.Int);
                        parm[1].Value = string.IsNullOrEmpty(dtGoalsMapEnglishWords.Rows[i]["NEWEnglishWordStemSid"].ToString()) ? null : dtGoalsMapEnglishWords.Rows[i]["NEWEnglishWordStemSid"].ToString();

                        foreach (SqlParameter par in parm)
                        {
                            if (par.Value == null)
                            {
                                par.Value = DBNull.Value;
                            }
                        }
                        XMLDao.ImportDataFromXml("sp_import_GoalsMapEnglishWords",
                                    ConfigurationManager.AppSettings["ConnectionString"].ToString(), CommandType.StoredProcedure, parm);
                    }
                    #endregion

                    #region import ResponsibilitiesMapEnglishWords

                    // Same as the goal map, using NEWResponsibilitySid and NEWEnglishWordStemSid.
                    for (int i = 0; i < dtResponsibilitiesMapEnglishWords.Rows.Count; i++)
                    {
                        SqlParameter[] parm = new SqlParameter[2];
                        parm[0] = new SqlParameter("@ResponsibilitySid", SqlDbType.Int);
                        parm[0].Value = string.IsNullOrEmpty(dtResponsibilitiesMapEnglishWords.Rows[i]["NEWResponsibilitySid"].ToString()) ? null : dtResponsibilitiesMapEnglishWords.Rows[i]["NEWResponsibilitySid"].ToString();
                        parm[1] = new SqlParameter("@EnglishWordStemSid", SqlDbType.Int);
                        parm[1].Value = string.IsNullOrEmpty(dtResponsibilitiesMapEnglishWords.Rows[i]["NEWEnglishWordStemSid"].ToString()) ? null : dtResponsibilitiesMapEnglishWords.Rows[i]["NEWEnglishWordStemSid"].ToString();

                        foreach (SqlParameter par in parm)
                        {
                            if (par.Value == null)
                            {
                                par.Value = DBNull.Value;
                            }
                        }
                        XMLDao.ImportDataFromXml("sp_import_ResponsibilitiesMapEnglishWords",
                                    ConfigurationManager.AppSettings["ConnectionString"].ToString(), CommandType.StoredProcedure, parm);
                    }
                    #endregion

                    #region import WinningAttributesMapEnglishWords

                    // Same as the goal map, using NEWWinningAttributeSid and
                    // NEWEnglishWordStemSid.
                    for (int i = 0; i < dtWinningAttributesMapEnglishWords.Rows.Count; i++)
                    {
                        SqlParameter[] parm = new SqlParameter[2];
                        parm[0] = new SqlParameter("@WinningAttributeSid", SqlDbType.Int);
                        parm[0].Value = string.IsNullOrEmpty(dtWinningAttributesMapEnglishWords.Rows[i]["NEWWinningAttributeSid"].ToString()) ? null : dtWinningAttributesMapEnglishWords.Rows[i]["NEWWinningAttributeSid"].ToString();
                        parm[1] = new SqlParameter("@EnglishWordStemSid", SqlDbType.Int);
                        parm[1].Value = string.IsNullOrEmpty(dtWinningAttributesMapEnglishWords.Rows[i]["NEWEnglishWordStemSid"].ToString()) ? null : dtWinningAttributesMapEnglishWords.Rows[i]["NEWEnglishWordStemSid"].ToString();

                        foreach (SqlParameter par in parm)
                        {
                            if (par.Value == null)
                            {
                                par.Value = DBNull.Value;
                            }
                        }
                        XMLDao.ImportDataFromXml("sp_import_WinningAttributesMapEnglishWords",
                                    ConfigurationManager.AppSettings["ConnectionString"].ToString(), CommandType.StoredProcedure, parm);
                    }
                    #endregion

                    // Empties this file's tables before the file is moved; the next file loads
                    // into a new dataset.
                    MatrixJALROFENDataSet.Clear();
                    dtMatrixDataSetJALROFEN.Clear();
                    dtWinningAttributesMaster.Clear();
                    dtPositionAchievementsMaster.Clear();
                    dtPositionResponsibilitiesMaster.Clear();
                    dtMatrixDataSet.Clear();
                    dtGoalsMapEnglishWords.Clear();
                    dtResponsibilitiesMapEnglishWords.Clear();
                    dtWinningAttributesMapEnglishWords.Clear();
                    dtEnglishWordStems.Clear();
                    // Unless the file is itself an "(Imported)" copy, it is archived beside the
                    // others, e.g. "C:\exp\jobs.xml" becomes ExportDir + "\jobs(Imported).xml",
                    // overwriting an earlier copy of that name, and the original is deleted. A name
                    // without a dot makes LastIndexOf return -1, and the Substring call then throws.
                    // The copy is made here, not while the pages are read, as a new file would shift
                    // the rows of the pages still to be read.
                    if (!xmlFileNameTemp.Contains("(Imported)"))
                    {
                        string fileName = xmlFileNameTemp.Substring(xmlFileNameTemp.LastIndexOf("\\") + 1);
                        string fileNameTemp = fileName.Substring(0, fileName.LastIndexOf("."));
                        string newName = ConfigurationManager.AppSettings["ExportDir"] + "\\" + fileNameTemp + "(Imported).xml";
                        // The true flag lets the copy replace an earlier archive of the same name.
                        // If the delete then throws, the handler stops with both the original and
                        // its copy in ExportDir.
                        File.Copy(xmlFileNameTemp, newName, true);
                        File.Delete(xmlFileNameTemp);
                    }

                    // Rebinds after each file so the grid matches the directory; the page index
                    // still holds where the page walk left it, the last page.
                    fileBind();
                }

                // addcount only grows from the three master procedures, so link rows of unknown
                // kinds and master inserts with no reported row count all land in the duplicate
                // figure.
                int duplicateNum = totalcount - addcount;

                lblMessage.Text = "The total counts:" + totalcount + " ,the new records :" + addcount + " ,the duplicate records:" + duplicateNum + " !";
                #endregion
            }
            else
            {
                // Reached when no checkbox on any page is ticked, including when the grid has no
                // rows at all.
                lblMessage.Text = "Please select at least one item！";
            }
        }

        /// <summary>
        /// grdImportFromXml_PageIndexChanged
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void grdImportFromXml_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // Runs before CurrentPageIndex changes, so the key saved is the page being left; the
            // rebind then restores the new page's ticks if that page was saved before. Example:
            // ticking rows 1 and 5 of a five-row page 0 and moving on stores " 10001" under key 0.
            saveIndexChange();//用户翻页时保存
            grdImportFromXml.CurrentPageIndex = e.NewPageIndex;
            fileBind();
        }

        /// <summary>
        /// grdImportFromXml_ItemDataBound
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void grdImportFromXml_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Only data rows are handled; header, footer and pager rows are left alone.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                if (this.ViewState["page"] != null)
                {
                    Hashtable hpage = (Hashtable)this.ViewState["page"];
                    // A page that was never saved keeps the checkbox state its template gives it.
                    if (hpage.Contains(grdImportFromXml.CurrentPageIndex))
                    {
                        // The saved string must hold a character for every row of this page; a
                        // shorter one, such as " 01" for a three-row page, makes the character
                        // read below throw.
                        CheckBox chkSelectAll = (CheckBox)e.Item.FindControl("chkSelect");
                        // The saved string starts with a space, so item k reads character k+1.
                        // Example: " 010" ticks only item 1. Upload, import and delete drop the saved
                        // ticks, as the rows have moved since they were saved.
                        chkSelectAll.Checked = hpage[grdImportFromXml.CurrentPageIndex].ToString()[e.Item.ItemIndex + 1].ToString() == "1" ? true : false;//body的chk

                    }
                }
            }
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // Adds a browser confirm to the third cell of each data row. Cancelling makes the
                // click return false, which cancels the default action of a button or link clicked
                // inside that cell.
                e.Item.Cells[2].Attributes.Add("onclick", "return confirm('确定删除吗？');");
            }
        }

        /// <summary>
        /// saveIndexChange   将当前页中的选中情况保存在viewstate中   1001001
        /// </summary>
        public void saveIndexChange()
        {
            // Starts with one space so that row k's flag is character k+1, then appends "1" or "0"
            // for each row in grid order. Every row must contain chkSelect, as a missing one
            // leaves cbxChk null and the Checked read throws.
            string strAdd = " ";
            foreach (DataGridItem ddgi in grdImportFromXml.Items)
            {
                CheckBox cbxChk = (CheckBox)ddgi.FindControl("chkSelect");
                if (cbxChk.Checked) strAdd += "1"; else strAdd += "0";
            }

            Hashtable ht;


            // The table is created on first use and kept across postbacks in view state. Each call
            // stores the string for the current page, replacing any earlier one under that page
            // index.
            if (this.ViewState["page"] != null)
            {
                ht = (Hashtable)this.ViewState["page"];

                if (ht.Contains(grdImportFromXml.CurrentPageIndex)) ht[grdImportFromXml.CurrentPageIndex] = strAdd; else ht.Add(grdImportFromXml.CurrentPageIndex, strAdd);

                ViewState["page"] = ht;
            }
            else
            {
                ht = new Hashtable();
                ht.Add(grdImportFromXml.CurrentPageIndex, strAdd);
                ViewState["page"] = ht;
            }
        }

        #endregion

        /// <summary>
        /// upload_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void upload_Click(object sender, EventArgs e)
        {
            // Rebinds the current page afterwards so the uploaded files appear; the page index is
            // not reset.
            UpFile();
            this.ViewState["page"] = null;
            fileBind();
        }

        /// <summary>
        /// UpFile
        /// </summary>
        private void UpFile()
        {
            // Saves every file in the posted request, not only the one from FileUpload1, into
            // ExportDir under its own name. GetFileName strips any client folder, e.g.
            // "C:\docs\jobs.xml" is saved as "jobs.xml".
            string FileDirectory1 = System.Configuration.ConfigurationManager.AppSettings["ExportDir"];

            HttpFileCollection files = Request.Files;
            for (int f = 0; f < files.Count; f++)
            {
                HttpPostedFile file = files[f];
                try
                {
                    // A file input with no file chosen arrives with ContentLength 0 and is
                    // reported by alert instead of saved.
                    if (files[f].ContentLength > 0)
                    {
                        file.SaveAs(FileDirectory1 + "//" + System.IO.Path.GetFileName(file.FileName));
                        // Startup scripts are registered by key, and a second registration with
                        // the same key in one request is ignored, so uploading several files shows
                        // one success alert.
                        this.Page.RegisterStartupScript("sb1", "<script>alert('上传成功！')</script>");
                    }
                    else
                    {
                        this.Page.RegisterStartupScript("sb4", "<script>alert('对不起，请先选择上传的文件路径！')</script>");
                    }

                }
                catch
                {
                    // Any exception from saving is caught and reported by alert, and the loop goes
                    // on to the next posted file.
                    this.Page.RegisterStartupScript("sb2", "<script>alert('对不起，下载失败！')</script>");
                }

            }
        }
        /// <summary>
        /// grdImportFromXml_ItemCommand
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void grdImportFromXml_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // Only the Delete command is handled. The clicked row's file name is matched against a
            // fresh listing of ExportDir, and every listed path with that same name part is
            // deleted, not only the clicked path.
            if (e.CommandName == "Delete")
            {
                string exportDir = System.Configuration.ConfigurationManager.AppSettings["ExportDir"];
                List<string> xmlFileInfoArr = XMLDao.GetXmlFilePath(exportDir);

                // e.Item.ItemIndex is the row's index on the current page, which is also its index
                // into DataKeys.
                string xmlFileName = grdImportFromXml.DataKeys[e.Item.ItemIndex].ToString();
                string diffName = xmlFileName.Substring(xmlFileName.LastIndexOf(@"\") + 1);

                foreach (string tempStr in xmlFileInfoArr)
                {
                    string tempFileFullName = tempStr;
                    string tempFileName = tempStr.Substring(tempStr.LastIndexOf(@"\") + 1);
                    if (tempFileName == diffName)
                    {
                        if (File.Exists(tempFileFullName))
                        {
                            FileInfo tempFileInfo = new FileInfo(tempFileFullName);
                            // Attributes is a flags value whose text lists each set flag, e.g.
                            // "ReadOnly, Archive", so this finds the read-only flag. Setting
                            // Normal clears it, because File.Delete refuses a read-only file.
                            if (tempFileInfo.Attributes.ToString().IndexOf("ReadOnly") != -1)
                            {
                                tempFileInfo.Attributes = FileAttributes.Normal;
                            }
                            File.Delete(tempFileFullName);
                            // Going back to page 0 keeps the index valid if the delete removed the
                            // only row on the last page.
                            grdImportFromXml.CurrentPageIndex = 0;
                            this.ViewState["page"] = null;
                            fileBind();
                            // When no listed name matches, nothing is deleted, the grid is not
                            // rebound and no alert is shown.
                            this.Page.RegisterStartupScript("sb5", "<script>alert('删除成功！')</script>");
                        }
                    }
                }
            }
        }

        #endregion


    }
}
