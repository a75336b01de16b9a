/*
 * Page that shows word lists and line-library text for an industry, optionally combined with a
 * management function, picked on a page that cross-posts here. On first load it reads the two
 * dropdowns from PreviousPage, turns the selected names into industry and function numbers through
 * the Category table, and chooses which grids to fill: special words and general lines for
 * industry plus function, or abbreviation, keep and special words for industry alone. Each Bind
 * method reads one per-industry table whose name is built from the industry number, and reveals
 * its section only when rows come back. An industry with no number shows an error row instead.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;

using Microsoft.ApplicationBlocks.Data;
using Admin.Controls;

namespace Admin.JobMatrix
{
    /// <summary>
    /// Summary description for KTLDataManagementData.
    /// </summary>
    public class KTLDataManagementData : System.Web.UI.Page
    {
        protected Navigator menu;

        protected System.Web.UI.WebControls.Label lblIndustryName;

        protected System.Web.UI.WebControls.Label lblTitle;
        
        protected System.Web.UI.HtmlControls.HtmlTableRow trError;

        protected System.Web.UI.HtmlControls.HtmlTableRow trDescription;

        protected System.Web.UI.WebControls.GridView gvAbbreviation;
        
        protected System.Web.UI.WebControls.GridView gvKeep;
        
        protected System.Web.UI.WebControls.GridView gvSpecial;
        
        protected System.Web.UI.WebControls.GridView gvGeneral;
        
        protected System.Web.UI.HtmlControls.HtmlGenericControl spKeep;

        protected System.Web.UI.HtmlControls.HtmlGenericControl spAbbreviation;

        protected System.Web.UI.HtmlControls.HtmlGenericControl spSpecial;

        protected System.Web.UI.HtmlControls.HtmlGenericControl spGeneral;
        
        private string description = "";

        private int sid = 0;
        /// <summary>
        /// Display text of the selected function; stays empty when none was chosen.
        /// </summary>
        private string managementFunctionName = "";

        private string industryName = "";

        private bool IsFilterOn = false;

        /// <summary>
        /// Category number of the selected industry; empty means not chosen or not found, and it is
        /// the prefix of every table name queried below.
        /// </summary>
        private string industryNo = "";

        /// <summary>
        /// Category number of the selected function; empty when not chosen or not found, which
        /// sends binding to the industry-only set.
        /// </summary>
        private string functionNo = "";

        /// <summary>
        /// Indicator 'I' and 'F' keep industry and function rows apart in the shared Category
        /// table, so the same name can be looked up under each.
        /// </summary>
        private const string SQL_SELECT_INDUSTRY_NO = " SELECT Category_No as industryNo FROM Category WHERE category_name = @industryName and Indicator ='I'"; 
        
        private const string SQL_SELECT_FUNCTION_NO = " SELECT Category_No as functionNo FROM Category WHERE category_name = @functionName and Indicator ='F'";
       

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // Data comes only from a cross-page post; opened directly, or on its own
                // postbacks, the page binds nothing and shows only its markup.
                if (this.Page.PreviousPage != null)
                {
                    // The previous page must contain dropdowns with these IDs; in both, "0" means
                    // nothing selected.
                    DropDownList managementFunctionList = (DropDownList)this.Page.PreviousPage.FindControl("managementFunctionList");

                    DropDownList industryList = (DropDownList)this.Page.PreviousPage.FindControl("industryList");

                    // With a function but no industry selected, the title label keeps its markup
                    // text.
                    if (managementFunctionList.SelectedValue != "0" && industryList.SelectedValue != "0")

                        lblTitle.Text = "Industry/Function";

                    else if (industryList.SelectedValue != "0")

                        lblTitle.Text = "Industry";

                    if (managementFunctionList.SelectedValue != "0")
                    {
                        managementFunctionName = managementFunctionList.SelectedItem.Text;

                        functionNo = this.SelectFunctionNo(this.managementFunctionName);
                    }

                    if (industryList.SelectedValue != "0")
                    {
                        industryName = industryList.SelectedItem.Text;

                        // A chosen industry whose name has no Category number, or whose lookup
                        // failed, shows its name in the error row and stops before any binding.
                        industryNo = this.SelectIndustryNo(this.industryName);

                        if (industryNo.Equals(string.Empty))
                        {
                            this.lblIndustryName.Text = this.industryName;

                            this.trError.Visible = true;

                            return;
                        }
                    }
				
					//both not empty
                    if (!industryNo.Equals(string.Empty) && !functionNo.Equals(string.Empty))
                    {
                        // With both numbers, binding uses the function: special words filtered by
                        // it and general lines for the combined document set.
                        BindSpecialData();

                        BindGeneralData();
                    }//only industry
                    else if(!industryNo.Equals(string.Empty))
                    {
                        // Reached when no function was chosen or its lookup gave no number; a
                        // function alone, with no industry, reaches neither branch and nothing is
                        // bound.
                        BindAbbreviationData();

                        BindKeepData();

                        BindSpecialData();   
                    }
                }
            }
        }

        #region Bind Data

        /// <summary>
        /// Builds a bracket-quoted table name from industryNo plus a suffix, doubling any ']' so
        /// the name stays one identifier. Example: industryNo "A1" with "_KEEP_WORDS" gives
        /// "[A1_KEEP_WORDS]".
        /// </summary>
        private string IndustryTable(string suffix)
        {
            return "[" + (this.industryNo + suffix).Replace("]", "]]") + "]";
        }

        private void BindSpecialData()
        {
            ArrayList list = new ArrayList();

            // Matches words tagged 'All' plus those for the current function; in the industry-only
            // branch functionNo is "", so only 'All' rows and rows whose functionNo is an empty
            // string match.
            string strSQL = "select word_name from " + IndustryTable("_SPECIAL_WORD") + " where functionNo IN ('All', @functionNo)";

            SqlParameter[] parameters = { new SqlParameter("@functionNo", SqlDbType.VarChar, 500) };

            parameters[0].Value = this.functionNo;

            using (SqlConnection Conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
            {
                SqlDataReader rd = SqlHelper.ExecuteReader(Conn, CommandType.Text, strSQL, parameters);

                while (rd.Read())
                {
                    DataEntity entity = new DataEntity();

                    // A null word still adds a row, which shows the entity's empty default
                    // description.
                    if (!rd.IsDBNull(rd.GetOrdinal("word_name")))

                        entity.Description = rd.GetString(rd.GetOrdinal("word_name"));

                    list.Add(entity);
                }
            }

            // The section span and the shared description row are revealed only when rows came
            // back; an empty result leaves them as the markup set them.
            if (list.Count > 0)
            {
                this.gvSpecial.DataSource = list;

                this.gvSpecial.DataBind();

                this.spSpecial.Visible = true;

                this.trDescription.Visible = true;
            }
        }

        private void BindGeneralData()
        {
            ArrayList list = new ArrayList();

            // The subquery takes the line IDs recorded for the document set in the industry's
            // _LINE_POINT table and returns their text from its _LINE_LIBRARY table.
            string strSQL = "select line_string from " + IndustryTable("_LINE_LIBRARY") + " where line_id in (" +
                "select line_id from " + IndustryTable("_LINE_POINT") + " where Doc_Set_No = @docSetNo)";

            SqlParameter[] parameters = { new SqlParameter("@docSetNo", SqlDbType.VarChar, 500) };

            // The document set number joins the industry number, the function number and a
            // trailing "0". Example: "A1" and "F2" give "A1F20".
            parameters[0].Value = this.industryNo + this.functionNo + "0";

            using (SqlConnection Conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
            {
                SqlDataReader rd = SqlHelper.ExecuteReader(Conn, CommandType.Text, strSQL, parameters);

                while (rd.Read())
                {
                    DataEntity entity = new DataEntity();

                    if (!rd.IsDBNull(rd.GetOrdinal("line_string")))

                        entity.Description = rd.GetString(rd.GetOrdinal("line_string"));

                    list.Add(entity);
                }
            }

            if (list.Count > 0)
            {
                this.gvGeneral.DataSource = list;

                this.gvGeneral.DataBind();

                this.spGeneral.Visible = true;

                this.trDescription.Visible = true;
            }
        }

        private void BindAbbreviationData()
        {
            ArrayList list = new ArrayList();

            // Unfiltered: every abbreviation word of the industry is listed.
            string strSQL = "select word_name from " + IndustryTable("_ABBREVIATION_WORD");

            using (SqlConnection Conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
            {
                SqlDataReader rd = SqlHelper.ExecuteReader(Conn, CommandType.Text, strSQL);

                while (rd.Read())
                {
                    DataEntity entity = new DataEntity();

                    if (!rd.IsDBNull(rd.GetOrdinal("word_name")))

                        entity.Description = rd.GetString(rd.GetOrdinal("word_name"));

                    list.Add(entity);
                }
            }

            if (list.Count > 0)
            {
                this.gvAbbreviation.DataSource = list;

                this.gvAbbreviation.DataBind();

                this.spAbbreviation.Visible = true;

                this.trDescription.Visible = true;
            }
        }

        private void BindKeepData()
        {
            ArrayList list = new ArrayList();

            // Unfiltered, like the abbreviation list.
            string strSQL = "select word_name from " + IndustryTable("_KEEP_WORDS");

            using (SqlConnection Conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
            {
                SqlDataReader rd = SqlHelper.ExecuteReader(Conn, CommandType.Text, strSQL);

                while (rd.Read())
                {
                    DataEntity entity = new DataEntity();

                    if (!rd.IsDBNull(rd.GetOrdinal("word_name")))

                        entity.Description = rd.GetString(rd.GetOrdinal("word_name"));

                    list.Add(entity);
                }
            }

            if (list.Count > 0)
            {
                this.gvKeep.DataSource = list;

                this.gvKeep.DataBind();

                this.spKeep.Visible = true;

                this.trDescription.Visible = true;
            }
        }

        #endregion

        #region Protected Method

        /// <summary>
        /// Returns the Category number for an industry name, or "" when the name is empty, nothing
        /// matches, the value is null or the query throws. If several rows match, the last non-null
        /// one read wins. Because exceptions are swallowed, a database error looks to Page_Load
        /// like an unknown industry and shows the error row.
        /// </summary>
        private string SelectIndustryNo(string industryName)
        {
            string strindustryNo = "";

            try
            {
                if ("" != industryName)
                {
                    StringBuilder strSQL = new StringBuilder();

                    strSQL.Append(SQL_SELECT_INDUSTRY_NO);

                    using (SqlConnection Conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
                    {
                        SqlParameter[] parameters = { new SqlParameter("@industryName", SqlDbType.VarChar, 500) };

                        parameters[0].Value = industryName;

                        SqlDataReader rd = SqlHelper.ExecuteReader(Conn, CommandType.Text, strSQL.ToString(), parameters);

                        // A null reader is treated as no match.
                        if (null == rd) return "";

                        if (rd.HasRows)
                        {
                            while (rd.Read())
                            {
                                if (!rd.IsDBNull(rd.GetOrdinal("industryNo")))
                                {
                                    strindustryNo = rd.GetString(rd.GetOrdinal("industryNo"));
                                }
                            }
                        }
                    }
                    return strindustryNo;
                }

                return strindustryNo;
            }
            catch (Exception)
            {
                return strindustryNo;
            }
        }


        /// <summary>
        /// Same lookup as SelectIndustryNo but for Indicator 'F' rows, with the same empty results
        /// on no match or error; an empty result sends Page_Load to the industry-only branch.
        /// </summary>
        private string SelectFunctionNo(string functionName)
        {
            string strfunctionNo = "";

            try
            {

                if ("" != functionName)
                {
                    StringBuilder strSQL = new StringBuilder();

                    strSQL.Append(SQL_SELECT_FUNCTION_NO);

                    using (SqlConnection Conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
                    {
                        SqlParameter[] parameters = { new SqlParameter("@functionName", SqlDbType.VarChar, 500) };

                        parameters[0].Value = functionName;

                        SqlDataReader rd = SqlHelper.ExecuteReader(Conn, CommandType.Text, strSQL.ToString(), parameters);

                        if (null == rd) return "";

                        if (rd.HasRows)
                        {
                            while (rd.Read())
                            {
                                if (!rd.IsDBNull(rd.GetOrdinal("functionNo")))
                                {
                                    strfunctionNo = rd.GetString(rd.GetOrdinal("functionNo"));
                                }
                            }
                        }
                    }
                    return strfunctionNo;
                }

                return strfunctionNo;
            }
            catch (Exception)
            {
                return strfunctionNo;
            }
        }
        #endregion

        #region Data Entity

        /// <summary>
        /// Wraps one line of text so each word or line becomes a row object with a Description
        /// property for the grid views to bind.
        /// </summary>
        private class DataEntity
        {
            /// <summary>
            /// Defaults to empty so a null column value still renders as a blank cell.
            /// </summary>
            private string description = string.Empty;

            public string Description
            {
                get { return this.description; }

                set { this.description = value; }
            }
        }
        #endregion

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
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
