/*
 * Lists modules in a sortable, pageable grid whose filter comes from the page's query string. On
 * the first request, Page_Load splits the raw query string into URL-decoded pieces and stores them
 * in ViewState["Module_Al"]. Sort, paging, delete and refresh handlers all pass that same list to
 * Bind, which fetches data through ModuleManage.GetModuleList and applies the sort kept in
 * ViewState. Add and edit load ModuleEdit.aspx into the 'myiframe' frame with a startup script and
 * show the modal popup. Deletes go through ModuleManage.DelModule, and feedback appears as alert
 * scripts written into Label1.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using YYControls;

using BLL;
using Common;
using HisControl;
using Web.Admin;


namespace Web.Admin
{
    public partial class ModuleList : System.Web.UI.Page
    {
        /// <summary>
        /// Runs on every request. It rebuilds the title tabs with the third (this page) selected,
        /// attaches the delete confirmation, and clears Label1 so an alert from the previous
        /// postback does not fire again.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            this.TitleTool1.Add("角色", "document.location.href='GroupManage.aspx';");
            this.TitleTool1.Add("用户", "document.location.href='AccountList.aspx';");
            this.TitleTool1.Add("模块", "alert('当前操作页面！');");
            this.TitleTool1.SelectIndex = 2;
            this.btnDel.Attributes.Add("onClick", "javascript:return confirm('你要删除这个模块，真的要如此吗！')");
            this.Label1.Text = "";


            // Only the first request reads the query string; postbacks reuse the list saved in
            // ViewState.
            if (!IsPostBack)
            {
                ArrayList al = new ArrayList();


                #region 判断是否跳转
                // Example: "a=1&b=x%20y" becomes ["a=1", "b=x y"], and each item keeps its
                // name=value form. An empty query string leaves the list empty.
                if (Request.QueryString.ToString() != "")
                {
                    string qString = Request.QueryString.ToString();
                    string[] qUrl = qString.Split('&');
                    for (int i = 0; i < qUrl.Length; i++)
                    {
                        al.Add(Server.UrlDecode(qUrl[i].ToString()));
                    }
                }
                #endregion
                // The list is kept in ViewState because postback handlers do not parse the query
                // string again, yet they must bind with the same filter.
                this.ViewState["Module_Al"] = al;
                this.Bind(this.ViewState["Module_Al"] as ArrayList);
            }

        }
        protected void sgv_RowCommand(object sender, GridViewCommandEventArgs e)
        {

        }
        protected void btn_Command(object sender, CommandEventArgs e)
        {
            // CommandName picks the export format; an unknown name does nothing.
            switch (e.CommandName)
            {
                case "ExportExcel":
                    this.sgvGrid.Export("excel");
                    break;
                case "ExportWord":
                    this.sgvGrid.Export("word", ExportFormat.OmitMarks);
                    break;
                case "ExportText":
                    this.sgvGrid.Export("text", ExportFormat.NoTitle);
                    break;
            }
        }
        /// <summary>
        /// Fetches the data again on each call and sorts the first table's DefaultView before
        /// binding it to the grid.
        /// </summary>
        public void Bind(ArrayList Module_GV_AL)
        {


            DataSet ds = BLL.Admin.ModuleManage.GetModuleList(Module_GV_AL);
            DataView dv = ds.Tables[0].DefaultView;
            // SortDirection is set in the same handler as SortExpression, so it is present here.
            // Example: "ModuleName asc".
            if (this.ViewState["SortExpression"] != null)
            {
                string SortExp = this.ViewState["SortExpression"].ToString() + " " + this.ViewState["SortDirection"].ToString();
                dv.Sort = SortExp;
            }
            this.sgvGrid.DataSource = dv;
            this.sgvGrid.DataBind();

        }

        protected void sgvGrid_Sorting(object sender, GridViewSortEventArgs e)
        {

            this.ViewState["SortExpression"] = e.SortExpression;
            // The direction flips on every sort click, whichever column is clicked. The first
            // click gives asc, the next gives desc, even if that click is on another column.
            if (this.ViewState["SortDirection"] == null)
            {
                this.ViewState["SortDirection"] = "asc";
            }
            else
            {
                if (this.ViewState["SortDirection"].ToString() == "asc")
                {
                    this.ViewState["SortDirection"] = "desc";
                }
                else
                {
                    this.ViewState["SortDirection"] = "asc";
                }
            }
            this.Bind(this.ViewState["Module_Al"] as ArrayList);
        }

        protected void sgvGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new index must be set before Bind so that DataBind renders the requested page.
            this.sgvGrid.PageIndex = e.NewPageIndex;
            this.Bind(this.ViewState["Module_Al"] as ArrayList);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {

            // Add and edit use the same script key, and the ModuleEdit.aspx form tells the two
            // modes apart by strAct.
            this.Page.RegisterStartupScript("跳转", "<script>document.getElementById('myiframe').src='ModuleEdit.aspx?strAct=add';</script>");
            TM_ModalPopupExtender.Show();

        }

        protected void ImageButton1_Command(object sender, CommandEventArgs e)
        {

            #region 修改
            string ModuleID = e.CommandArgument.ToString();
            string script = "<script>document.getElementById('myiframe').src='ModuleEdit.aspx?strAct=mod&ModuleId=" + ModuleID + "'</script>";
            this.Page.RegisterStartupScript("跳转", script);
            TM_ModalPopupExtender.Show();
            #endregion
        }

        protected void ImageButton2_Command(object sender, CommandEventArgs e)
        {
            #region 删除
            string ModuleID = e.CommandArgument.ToString();
            string table = "G_S_Module";
            string[] columns = new string[1];
            // Single quotes in the id are doubled so the value stays inside the quoted literal of
            // the condition passed to DelModule.
            columns[0] = "ModuleId='" + ModuleID.Replace("'", "''") + "'";
            // The grid is rebound only when DelModule returns true. If it returns false, the page
            // stays as it is and no message is shown.
            if (BLL.Admin.ModuleManage.DelModule(table, columns))
            {
                this.Bind(this.ViewState["Module_Al"] as ArrayList);
            }
            #endregion
        }

        /// <summary>
        /// Editing from checkboxes needs exactly one checked row; zero rows or more than one row
        /// only show an alert.
        /// </summary>
        protected void btnModify_Click(object sender, EventArgs e)
        {
            //重置Label1
            this.Label1.Text = "";
            //得到选择项并放入数组
            List<DataKey> dks = YYControls.Helper.SmartGridView.GetCheckedDataKey(this.sgvGrid, 0);
            Array ids = dks.ToArray();
            //判断是否有记录被选中
            if (ids.Length == 0)
            {
                this.Label1.Text = "<script>javascript:alert('请选择项！')</script>";
                return;
            }
            //判断是否只有一项被选中
            if (ids.Length == 1)
            {
                // This loop runs exactly once, because the branch above requires a single key.
                foreach (DataKey dk in ids)
                {
                    //得到键值
                    string id = System.Convert.ToString(dk.Value);
                    try
                    {
                        string script = "<script>document.getElementById('myiframe').src='ModuleEdit.aspx?strAct=mod&ModuleId=" + id.ToString() + "'</script>";
                        this.Page.RegisterStartupScript("跳转", script);
                        TM_ModalPopupExtender.Show();
                    }
                    catch { }
                }
            }
            else
            {
                this.Label1.Text = "<script>javascript:alert('请选择一项！')</script>";
            }

        }

        /// <summary>
        /// Refreshes the grid with the saved filter and sort.
        /// </summary>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            this.Bind(this.ViewState["Module_Al"] as ArrayList);
        }

        /// <summary>
        /// Deletes each checked row one at a time. An exception on any row sets the result to
        /// failure, but the loop keeps going. Example: with three rows checked and the second
        /// throwing, the first and third are still attempted and the alert reports failure.
        /// </summary>
        protected void btnDel_Click(object sender, EventArgs e)
        {
            //重置Label1
            this.Label1.Text = "";
            //得到选择项并放入数组
            List<DataKey> dks = YYControls.Helper.SmartGridView.GetCheckedDataKey(this.sgvGrid, 0);
            Array ids = dks.ToArray();
            //判断是否有记录被选中
            if (ids.Length == 0)
            {
                this.Label1.Text = "<script>javascript:alert('请选择项！')</script>";
                return;
            }
            string result = "删除成功！";
            //循环时间处理
            foreach (DataKey dk in ids)
            {
                //得到键值
                string id = System.Convert.ToString(dk.Value);
                try
                {
                    string table = "G_S_Module";
                    string[] columns = new string[1];
                    columns[0] = "G_S_Module.ModuleId='" + id.ToString().Replace("'", "''") + "'";
                    // The return value is ignored here, so a delete that returns false still
                    // counts as success.
                    BLL.Admin.ModuleManage.DelModule(table, columns);

                }
                catch { result = "删除失败！"; }
            }
            // One alert is shown after all rows are processed, and then the grid is rebound to
            // drop the deleted rows.
            this.Label1.Text = "<script>javascript:alert('" + result + "')</script>";
            this.Bind(this.ViewState["Module_Al"] as ArrayList);
        }
    }

}
