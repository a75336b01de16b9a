/*
 * Shows an admin dashboard of candidate and job posting statistics: two totals in labels and nine
 * grids, each filled from its own stored procedure on every request, postbacks included. The grids
 * form two tab groups. The candidate grids cover industry, function, age and degree; the job grids
 * cover open jobs by industry, function and salary and closed jobs by industry and function. Each
 * tab link handler first calls HideCandidate or HideJob to hide every grid and unmark every tab in
 * its own group, then marks one tab and shows one grid, so a click in one group never changes the
 * other. Database failures are passed to ErrorHandler and rethrown, which ends the request in an
 * error.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using SciRec.CommonClasses;

namespace Admin.CompanyRegistration
{
    /// <summary>
    /// Each grid, label and tab link used by the handlers is a protected field, which ASP.NET binds
    /// to the markup control with the same ID.
    /// </summary>
    public class Counter : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected Admin.Controls.Header Header1;
        protected Admin.Controls.Navigator menu;
        protected System.Web.UI.WebControls.Label lblTotalCandidate;
        protected System.Web.UI.WebControls.LinkButton lnkIndustry;
        protected System.Web.UI.WebControls.LinkButton lnkFunction;
        protected System.Web.UI.WebControls.LinkButton lnkAge;
        protected System.Web.UI.WebControls.LinkButton lnkAcademic;
        protected System.Web.UI.WebControls.LinkButton lnkHideCandidate;
        protected System.Web.UI.WebControls.GridView gvIndustry;
        protected System.Web.UI.WebControls.GridView gvFunction;
        protected System.Web.UI.WebControls.GridView gvAge;
        protected System.Web.UI.WebControls.GridView gvDegree;
        protected System.Web.UI.WebControls.Label lblTotalPosting;
        protected System.Web.UI.WebControls.LinkButton lnkPostIndustry;
        protected System.Web.UI.WebControls.LinkButton lnkPostFunction;
        protected System.Web.UI.WebControls.LinkButton lnkClosedJobIndustry;
        protected System.Web.UI.WebControls.LinkButton lnkClosedJobFunction;
        protected System.Web.UI.WebControls.LinkButton lnkPostSalary;
        protected System.Web.UI.WebControls.LinkButton lnkHideJob;
        protected System.Web.UI.WebControls.GridView gvPostIndustry;
        protected System.Web.UI.WebControls.GridView gvPostFunction;
        protected System.Web.UI.WebControls.GridView gvClosedIndustry;
        protected System.Web.UI.WebControls.GridView gvClosedFunction;
        protected System.Web.UI.WebControls.GridView gvPostSalary;
        protected Admin.Controls.Footer Footer1;

        /// <summary>
        /// Load runs before any postback click handler in the page life cycle, so every grid is
        /// rebound first and the handler afterwards only changes visibility and tab classes. With
        /// no IsPostBack check, each request makes eleven stored procedure calls, each Bind method
        /// on its own connection.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing "SeniorAdmin" entry keeps the default menu, and only
            // the exact string "false" switches to the reduced menu.
            if (Convert.ToString(Session["SeniorAdmin"]) == "false")
            {
                menu.SourceFile = "~/Controls/NavigatorMenuLite.xml";
            }

            // The nine Bind calls are independent of each other, so their order only decides which
            // query runs first; GetCandidateNumberAndPostingNumber fills the two labels last.
            BindGridIndustry();
            BindGridAge();
            BindGridDegree();
            BindGridFunction();
            BindOpenJobFunction();
            BindOpenJobIndustry();
            BindGridClosedFunction();
            BindGridClosedIndustry();
            BindGridSalary();
            GetCandidateNumberAndPostingNumber();
        }

        /// <summary>
        /// Reads two scalar counts over one connection: the first column of the first row of
        /// sp_TotalCandidate goes to lblTotalCandidate, then the same for sp_TotalPosting into
        /// lblTotalPosting. That column must be an int, since GetInt32 does no conversion; when a
        /// procedure returns no row, its label keeps its markup text.
        /// </summary>
        private void GetCandidateNumberAndPostingNumber()
        {
            try
            {
                SqlDataReader reader = null;
                using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
                {
                    reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "sp_TotalCandidate");
                    if (reader.Read())
                    {
                        lblTotalCandidate.Text = reader.GetInt32(0).ToString();
                    }
                    // The first reader has to be closed before a second command runs on the same
                    // connection, because a connection without multiple active result sets allows
                    // only one open reader.
                    reader.Close();
                    reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "sp_TotalPosting");
                    if (reader.Read())
                    {
                        lblTotalPosting.Text = reader.GetInt32(0).ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports the failure through ErrorHandler, then rethrows so the page does not
                // render with missing totals.
                ErrorHandler.HandleError(ex);
                throw ex;
            }

        }
        /// <summary>
        /// Shows the industry grid after hiding the candidate group, but unlike lnkIndustry_Click
        /// it leaves every candidate tab at NonSelectedTab.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            HideCandidate();
            gvIndustry.Visible = true;
        }

        /// <summary>
        /// Resets the candidate group: all four candidate grids hidden and all five candidate tab
        /// links, the hide tab included, set to NonSelectedTab. Callers then mark one tab and,
        /// except for the hide tab, show one grid.
        /// </summary>
        private void HideCandidate()
        {
            gvIndustry.Visible = gvFunction.Visible = gvAge.Visible = gvDegree.Visible = false;
            lnkIndustry.CssClass = lnkFunction.CssClass = lnkAge.CssClass = lnkAcademic.CssClass = lnkHideCandidate.CssClass = "NonSelectedTab";
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            HideCandidate();
            gvFunction.Visible = true;

        }

        /// <summary>
        /// Leaves the whole candidate group hidden with no tab marked.
        /// </summary>
        protected void Button3_Click(object sender, EventArgs e)
        {
            HideCandidate();

        }

        protected void Sort_Grid(Object sender, DataGridSortCommandEventArgs e)
        {
        }

        /// <summary>
        /// Binds gvIndustry straight to a data reader. DataBind must run inside the using block,
        /// because disposing the connection at its end leaves the reader unusable. The other Bind
        /// methods follow this same pattern, each with its own procedure and grid.
        /// </summary>
        private void BindGridIndustry()
        {
            try
            {
                SqlDataReader reader = null;
                using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
                {
                    reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "sp_CountCandidateByIndustry");
                    gvIndustry.DataSource = reader;
                    gvIndustry.DataBind();
                }
            }
            catch (Exception ex)
            {
                // Same report-and-rethrow handling as the totals, so one failing procedure stops
                // the whole page.
                ErrorHandler.HandleError(ex);
                throw ex;
            }
        }

        private void BindGridAge()
        {
            try
            {
                SqlDataReader reader = null;
                using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
                {
                    reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "sp_CountCandidateByAge");
                    gvAge.DataSource = reader;
                    gvAge.DataBind();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
                throw ex;
            }
        }

        private void BindGridDegree()
        {
            try
            {
                SqlDataReader reader = null;
                using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
                {
                    reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "sp_CountCandidateByDegree");
                    gvDegree.DataSource = reader;
                    gvDegree.DataBind();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
                throw ex;
            }
        }

        private void BindGridFunction()
        {
            try
            {
                SqlDataReader reader = null;
                using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
                {
                    reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "sp_CountCandidateByFunction");
                    gvFunction.DataSource = reader;
                    gvFunction.DataBind();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Open-job grids carry the Post prefix, so sp_CountOpenJobByIndustry feeds gvPostIndustry,
        /// whose tab is lnkPostIndustry.
        /// </summary>
        private void BindOpenJobIndustry()
        {
            try
            {
                SqlDataReader reader = null;
                using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
                {
                    reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "sp_CountOpenJobByIndustry");
                    gvPostIndustry.DataSource = reader;
                    gvPostIndustry.DataBind();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
                throw ex;
            }
        }

        private void BindOpenJobFunction()
        {

            try
            {
                SqlDataReader reader = null;
                using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
                {
                    reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "sp_CountOpenJobByFunction");
                    gvPostFunction.DataSource = reader;
                    gvPostFunction.DataBind();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Among the declared grids, only open jobs have a salary breakdown; it feeds gvPostSalary.
        /// </summary>
        private void BindGridSalary()
        {
            try
            {
                SqlDataReader reader = null;
                using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
                {
                    reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "sp_CountOpenJobBySalary");
                    gvPostSalary.DataSource = reader;
                    gvPostSalary.DataBind();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Closed-job counts feed gvClosedIndustry, whose tab link is lnkClosedJobIndustry rather
        /// than a name matching the grid.
        /// </summary>
        private void BindGridClosedIndustry()
        {
            try
            {
                SqlDataReader reader = null;
                using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
                {
                    reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "sp_CountClosedJobByIndustry");
                    gvClosedIndustry.DataSource = reader;
                    gvClosedIndustry.DataBind();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
                throw ex;
            }
        }
        private void BindGridClosedFunction()
        {
            try
            {
                SqlDataReader reader = null;
                using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
                {
                    reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "sp_CountClosedJobByFunction");
                    gvClosedFunction.DataSource = reader;
                    gvClosedFunction.DataBind();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Marks the hide tab as selected while all candidate grids stay hidden, so the selected
        /// style shows that the group is collapsed.
        /// </summary>
        protected void lnkHideCandidate_Click(object sender, EventArgs e)
        {
            HideCandidate();
            lnkHideCandidate.CssClass = "SelectedTab";
        }
        /// <summary>
        /// For example, after the age tab was selected, a click here hides gvAge through
        /// HideCandidate, sets lnkAge back to NonSelectedTab, then marks lnkIndustry and shows
        /// gvIndustry; the job grids keep their current visibility.
        /// </summary>
        protected void lnkIndustry_Click(object sender, EventArgs e)
        {
            HideCandidate();
            lnkIndustry.CssClass = "SelectedTab";
            gvIndustry.Visible = true;
        }
        protected void lnkFunction_Click(object sender, EventArgs e)
        {
            HideCandidate();
            lnkFunction.CssClass = "SelectedTab";
            gvFunction.Visible = true;
        }

        protected void lnkPostIndustry_Click(object sender, EventArgs e)
        {
            HideJob();
            lnkPostIndustry.CssClass = "SelectedTab";
            gvPostIndustry.Visible = true;
        }
        /// <summary>
        /// Job-group counterpart of HideCandidate: hides all five job grids and sets all six job
        /// tab links, lnkHideJob included, to NonSelectedTab.
        /// </summary>
        private void HideJob()
        {
            gvPostFunction.Visible = gvPostIndustry.Visible = gvClosedFunction.Visible = gvClosedIndustry.Visible = gvPostSalary.Visible = false;
            lnkPostFunction.CssClass = lnkPostIndustry.CssClass = lnkClosedJobFunction.CssClass = lnkClosedJobIndustry.CssClass = lnkPostSalary.CssClass
                = lnkHideJob.CssClass = "NonSelectedTab";
        }
        protected void lnkPostFunction_Click(object sender, EventArgs e)
        {
            HideJob();
            lnkPostFunction.CssClass = "SelectedTab";
            gvPostFunction.Visible = true;
        }
        protected void lnkClosedJobIndustry_Click(object sender, EventArgs e)
        {
            HideJob();
            lnkClosedJobIndustry.CssClass = "SelectedTab";
            gvClosedIndustry.Visible = true;
        }
        protected void lnkClosedJobFunction_Click(object sender, EventArgs e)
        {
            HideJob();
            lnkClosedJobFunction.CssClass = "SelectedTab";
            gvClosedFunction.Visible = true;
        }
        /// <summary>
        /// Collapses the job group and marks only the hide tab, leaving the candidate group as it
        /// was.
        /// </summary>
        protected void lnkHideJob_Click(object sender, EventArgs e)
        {
            HideJob();
            lnkHideJob.CssClass = "SelectedTab";
        }
        protected void lnkPostSalary_Click(object sender, EventArgs e)
        {
            HideJob();
            lnkPostSalary.CssClass = "SelectedTab";
            gvPostSalary.Visible = true;
        }
        protected void lnkAge_Click(object sender, EventArgs e)
        {
            HideCandidate();
            lnkAge.CssClass = "SelectedTab";
            gvAge.Visible = true;
        }
        /// <summary>
        /// The academic tab shows gvDegree, which is filled from sp_CountCandidateByDegree.
        /// </summary>
        protected void lnkAcademic_Click(object sender, EventArgs e)
        {
            HideCandidate();
            lnkAcademic.CssClass = "SelectedTab";
            gvDegree.Visible = true;
        }


    }
}
