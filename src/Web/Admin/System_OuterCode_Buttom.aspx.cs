using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Web.Admin
{
    public partial class System_OuterCode_Buttom : System.Web.UI.Page
    {
        private string strHospitalID = "";
        private string strWard = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session, a script sends the outermost of three nested frames to
            // /Default.aspx, and the rest of the page still runs with an empty hospital ID.
            if (Session["HospitalID"] != null)
            {
                strHospitalID = Session["HospitalID"].ToString();
            }
            else
            {
                Response.Write("<script type='text/javascript'>");
                Response.Write(" window.parent.parent.parent.location.href='/Default.aspx'");
                Response.Write("</script>");
            }
            if (!IsPostBack)
            {
                ArrayList al = new ArrayList();
                al.Add("HospitalID='" + strHospitalID + "'");
                // Sorting, searching and delete rebind with this same stored filter.
                ViewState["_arr"] = al;
                Bind((ArrayList)ViewState["_arr"]);
            }
        }

        private void Bind(ArrayList al)
        {
            DataTable dt = null;
            try
            {
                dt = BLL.Admin.G_B_OuterCode.G_B_OuterCode_dt(al);
            }
            catch (Exception ex)
            {
                ErrorManager em = new ErrorManager();
                em.GoToErrorPage(1, " " + ex.Message + " ");
            }
            // Sorting happens in memory on the DataView, with an expression such as "OcTable
            // desc".
            DataView dv = dt.DefaultView;

            if (ViewState["SortExpression"] != null)
            {
                string strExpression = ViewState["SortExpression"].ToString() + " " + ViewState["SortDirection"].ToString();
                dv.Sort = strExpression;
            }
            sgv1.DataSource = dv;
            sgv1.DataBind();
            // Convert.ToInt32(null) is 0, so the first load shows page 0.
            sgv1.PageIndex = Convert.ToInt32(ViewState["PageIndex"]);
        }

        /// <summary>
        /// Turns the display text set in sgv1_RowDataBound back into its code, so the top frame's
        /// dropdown receives a value. Text it does not know is returned unchanged, and both
        /// mappings must stay in step.
        /// </summary>
        private static string StatisFlagCode(string strText)
        {
            if (strText == "不进行统计") return "0";
            if (strText == "日报统计") return "1";
            if (strText == "按日统计") return "3";
            return strText;
        }

        protected void sgv1_RowCommand(object sender, GridViewCommandEventArgs e)
        {

            if (e.CommandName == "DoubleClick")
            {
                int rowIndex = Convert.ToInt32(e.CommandArgument);
                int cc = Convert.ToInt32(sgv1.PageSize);
                // Row number modulo page size gives the row on the current page. For example, 15
                // with PageSize 10 gives row 5.
                int gridviewIndex = rowIndex % cc;
                string strOcTable = sgv1.Rows[gridviewIndex].Cells[0].Text.Replace("&nbsp;", "").Trim();
                string strOcField = sgv1.Rows[gridviewIndex].Cells[1].Text.Replace("&nbsp;", "").Trim();
                string strOcFieldTitle = sgv1.Rows[gridviewIndex].Cells[2].Text.Replace("&nbsp;", "").Trim();
                string strOcFieldDisplay = sgv1.Rows[gridviewIndex].Cells[3].Text.Replace("&nbsp;", "").Trim();
                string strOcFieldValue = sgv1.Rows[gridviewIndex].Cells[4].Text.Replace("&nbsp;", "").Trim();
                string strOcValueCondition = sgv1.Rows[gridviewIndex].Cells[5].Text.Replace("&nbsp;", "").Trim();
                string strOcStatisFlag = StatisFlagCode(sgv1.Rows[gridviewIndex].Cells[6].Text.Replace("&nbsp;", "").Trim());

                // Fills the editor fields in the 'Top' frame. The txt_old_ fields keep the current
                // table and field as the key for a later update there.
                Response.Write("<script type='text/javascript'>");
                Response.Write("window.parent.frames['Top'].document.getElementById('txt_OcTable').value='" + strOcTable + "';");
                Response.Write("window.parent.frames['Top'].document.getElementById('txt_OcField').value='" + strOcField + "';");
                Response.Write("window.parent.frames['Top'].document.getElementById('txt_OcFieldTitle').value='" + strOcFieldTitle + "';");
                Response.Write("window.parent.frames['Top'].document.getElementById('txt_OcFieldDisplay').value='" + strOcFieldDisplay + "';");
                Response.Write("window.parent.frames['Top'].document.getElementById('txt_OcFieldValue').value='" + strOcFieldValue + "';");
                Response.Write("window.parent.frames['Top'].document.getElementById('txt_OcValueCondition').value='" + strOcValueCondition + "';");
                Response.Write("window.parent.frames['Top'].document.getElementById('ddl_OcStatisFlag').value='" + strOcStatisFlag + "';");
                Response.Write("window.parent.frames['Top'].document.getElementById('txt_old_OcTable').value='" + strOcTable + "';");
                Response.Write("window.parent.frames['Top'].document.getElementById('txt_old_OcField').value='" + strOcField + "';");
                Response.Write("window.parent.frames['Top'].document.getElementById('txt_OcTable').value='" + strOcTable + "';");
                Response.Write("</script>");
            }
        }

        protected void img_sel_Command(object sender, CommandEventArgs e)
        {
            // This repeats sgv1_RowCommand, and the two must stay identical in cell order and
            // target fields.
            if (e.CommandName == "DoubleClick")
            {
                int rowIndex = Convert.ToInt32(e.CommandArgument);
                int pageSize = Convert.ToInt32(sgv1.PageSize);
                int gridviewIndex = rowIndex % pageSize;
                string strOcTable = sgv1.Rows[gridviewIndex].Cells[0].Text.Replace("&nbsp;", "").Trim();
                string strOcField = sgv1.Rows[gridviewIndex].Cells[1].Text.Replace("&nbsp;", "").Trim();
                string strOcFieldTitle = sgv1.Rows[gridviewIndex].Cells[2].Text.Replace("&nbsp;", "").Trim();
                string strOcFieldDisplay = sgv1.Rows[gridviewIndex].Cells[3].Text.Replace("&nbsp;", "").Trim();
                string strOcFieldValue = sgv1.Rows[gridviewIndex].Cells[4].Text.Replace("&nbsp;", "").Trim();
                string strOcValueCondition = sgv1.Rows[gridviewIndex].Cells[5].Text.Replace("&nbsp;", "").Trim();
                string strOcStatisFlag = StatisFlagCode(sgv1.Rows[gridviewIndex].Cells[6].Text.Replace("&nbsp;", "").Trim());

                Response.Write("<script type='text/javascript'>");
                Response.Write("window.parent.frames['Top'].document.getElementById('txt_OcTable').value='" + strOcTable + "';");
                Response.Write("window.parent.frames['Top'].document.getElementById('txt_OcField').value='" + strOcField + "';");
                Response.Write("window.parent.frames['Top'].document.getElementById('txt_OcFieldTitle').value='" + strOcFieldTitle + "';");
                Response.Write("window.parent.frames['Top'].document.getElementById('txt_OcFieldDisplay').value='" + strOcFieldDisplay + "';");
                Response.Write("window.parent.frames['Top'].document.getElementById('txt_OcFieldValue').value='" + strOcFieldValue + "';");
                Response.Write("window.parent.frames['Top'].document.getElementById('txt_OcValueCondition').value='" + strOcValueCondition + "';");
                Response.Write("window.parent.frames['Top'].document.getElementById('ddl_OcStatisFlag').value='" + strOcStatisFlag + "';");
                Response.Write("window.parent.frames['Top'].document.getElementById('txt_old_OcTable').value='" + strOcTable + "';");
                Response.Write("window.parent.frames['Top'].document.getElementById('txt_old_OcField').value='" + strOcField + "';");
                Response.Write("window.parent.frames['Top'].document.getElementById('txt_OcTable').value='" + strOcTable + "';");
                Response.Write("</script>");
            }
        }

        protected void sgv1_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The direction toggles on every click, even when the column changes. The expression
            // goes straight into DataView.Sort in Bind.
            ViewState["SortExpression"] = e.SortExpression;

            if (ViewState["SortDirection"] == null)
            {
                ViewState["SortDirection"] = "asc";
            }
            else
            {
                if (ViewState["SortDirection"].ToString() == "asc")
                    ViewState["SortDirection"] = "desc";
                else
                    ViewState["SortDirection"] = "asc";
            }
            Bind((ArrayList)ViewState["_arr"]);
        }

        protected void sgv1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            sgv1.PageIndex = e.NewPageIndex;
            ViewState["PageIndex"] = e.NewPageIndex;
            ArrayList al = new ArrayList();
            al.Add("A.HospitalID='" + strHospitalID + "'");

            Bind(al);
        }

        protected void sgv1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {//如果是数据行
                // Codes 0, 1 and 3 get a label, and any other value is shown as stored.
                if (e.Row.Cells[6].Text == "0")
                {
                    e.Row.Cells[6].Text = "不进行统计";
                }
                else if (e.Row.Cells[6].Text == "1")
                {
                    e.Row.Cells[6].Text = "日报统计";
                }
                else if (e.Row.Cells[6].Text == "3")
                {
                    e.Row.Cells[6].Text = "按日统计";
                }
            }
        }

        protected void btn_SearchBed_Click(object sender, EventArgs e)
        {
            Bind((ArrayList)ViewState["_arr"]); 
        }

        /// <summary>
        /// 删除指定数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void img_del_Command(object sender, CommandEventArgs e)
        {
            int rowIndex = Convert.ToInt32(e.CommandArgument);
            int pageSize = Convert.ToInt32(sgv1.PageSize);
            int gridviewIndex = rowIndex % pageSize;

            // A row is identified by table, field and hospital.
            string strHosptialID = strHospitalID;
            string strOcTable = sgv1.Rows[gridviewIndex].Cells[0].Text.Replace("&nbsp;", "").Trim();
            string strOcField = sgv1.Rows[gridviewIndex].Cells[1].Text.Replace("&nbsp;", "").Trim();

            string strSql = "";
            try
            {
                strSql = BLL.Admin.G_B_OuterCode.Delete_G_B_OuterCode_sql(strOcTable, strOcField, strHosptialID);
                // A result of 0 affected rows is reported as a failed delete.
                if (DAL.CBase.HISExecuteNonQuery(strSql.ToString()) == 0)
                {
                    Response.Write("<script type='text/javascript'>");
                    Response.Write("alert('删除失败，请检查操作！')");
                    Response.Write("</script>");
                }
                else
                {
                    Response.Write("<script type='text/javascript'>");
                    Response.Write("alert('删除成功！')");
                    Response.Write("</script>");
                }
            }
            catch (Exception ex)
            {
                ErrorManager em = new ErrorManager();
                em.GoToErrorPage(1, " " + ex.Message + " ");
            }
            // The grid is rebound whether the delete succeeded, affected no rows or threw.
            Bind((ArrayList)ViewState["_arr"]);
        }
    }
}
