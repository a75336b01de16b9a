using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;

namespace Web.Admin
{
    public partial class Price_VS_Recipe : System.Web.UI.Page
    {
        /// <summary>
        /// Set from the session on every request; stays empty when the session has expired, and
        /// every query below then filters on an empty HospitalID.
        /// </summary>
        string strHospitalID = "";
        string strTableName = "G_B_Price_vs_recipe_Class";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["HospitalID"] != null)
            {
                strHospitalID = Session["HospitalID"].ToString();
            }
            // A Label keeps its text in view state, so the old message is cleared first or it
            // would show again after any postback.
            lb_mx.Text = "";

            TitleTool1.Add("价表项目分类与处方项目分类对照", "");
            // First load only: the filter, the default sort and the page index are kept in
            // ViewState, and every later postback handler reads them back from there.
            if (!IsPostBack)
            {
                ArrayList al = new ArrayList();
                al.Add("HospitalID='" + strHospitalID + "'");

                // Sorting, paging, save and delete cast this back to ArrayList, so it has to be
                // set before any of those postbacks can run.
                ViewState["str_arr"] = al;

                string strSQL = Get_SQL2(al);

                // Starts at asc, so the first header click in sgv1_Sorting flips the order to
                // desc.
                ViewState["SortExpression"] = "RecipeName";
                ViewState["SortDirection"] = "asc";
                string order = ViewState["SortExpression"].ToString();
                string orderType = ViewState["SortDirection"].ToString();
                Bind(strSQL, order, orderType);
                // Stored as a boxed int because sgv_Sorted unboxes it with an (int) cast.
                ViewState["Page_Index"] = 0;
                sgv1.PageIndex = (int)ViewState["Page_Index"];

                bind_ddl_Price();
                bind_ddl_Recipe();
            }
            if (strHospitalID == "")
            {
                lb_mx.Text = "时间已超时，请重新登录！";
            }
        }

        /// <summary>
        /// Item attributes are not kept in view state, which is why the handlers rebind both lists
        /// after each postback. Index 0 is always the empty placeholder, and btn_Save treats
        /// SelectedIndex &gt; 0 as a real choice.
        /// </summary>
        private void bind_ddl_Recipe()
        {
            ddl_Recipe.Items.Clear();
            DataTable dt = new DataTable();
            ArrayList al = new ArrayList();
            al.Add("HospitalID='" + strHospitalID + "'");

            string strSQL = Get_SQL("G_B_recipe_Class", al);
            dt = BLL.BLL.getDataTable(strSQL);
            ddl_Recipe.DataSource = dt;
            ddl_Recipe.DataTextField = "ClassName";
            ddl_Recipe.DataValueField = "ClassCode";
            ddl_Recipe.DataBind();

            // Items[i] lines up with Rows[i] only because the placeholder is inserted after this
            // loop.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ddl_Recipe.Items[i].Attributes.Add("wangCode", dt.Rows[i]["wangCode"].ToString());
                ddl_Recipe.Items[i].Attributes.Add("phoneticCode", dt.Rows[i]["phoneticCode"].ToString());
            }
            ListItem li = new ListItem("请选择... ", "");
            ddl_Recipe.Items.Insert(0, li);
            ddl_Recipe.Items[0].Attributes.Add("wangCode", "");
            ddl_Recipe.Items[0].Attributes.Add("phoneticCode", "");
        }

        /// <summary>
        /// Same layout as bind_ddl_Recipe, with the placeholder at index 0.
        /// </summary>
        private void bind_ddl_Price()
        {
            ddl_Price.Items.Clear();
            DataTable dt = new DataTable();
            ArrayList al = new ArrayList();
            al.Add("HospitalID='" + strHospitalID + "'");

            string strSQL = Get_SQL("G_B_Price_Class", al);
            dt = BLL.BLL.getDataTable(strSQL);
            ddl_Price.DataSource = dt;
            ddl_Price.DataTextField = "ClassName";
            ddl_Price.DataValueField = "ClassCode";
            ddl_Price.DataBind();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ddl_Price.Items[i].Attributes.Add("wangCode", dt.Rows[i]["wangCode"].ToString());
                ddl_Price.Items[i].Attributes.Add("phoneticCode", dt.Rows[i]["phoneticCode"].ToString());
            }
            ListItem li = new ListItem("请选择... ", "");
            ddl_Price.Items.Insert(0, li);
            ddl_Price.Items[0].Attributes.Add("wangCode", "");
            ddl_Price.Items[0].Attributes.Add("phoneticCode", "");
        }

        /// <summary>
        /// 使用datatable绑定GridView
        /// </summary>
        private void Bind(string strSQL, string order, string orderType)
        {
            // The direction is only ever "desc" or "asc". For example, ("PriceName", "desc")
            // appends " order by PriceName desc", and any orderType other than "desc" gives asc.
            string strSQL2 = strSQL + " order by " + GetOrderColumn(order) + " " + (orderType == "desc" ? "desc" : "asc");
            sgv1.DataSource = BLL.BLL.getDataTable(strSQL2);
            sgv1.DataBind();
        }

        /// <summary>
        /// Accepts a single plain identifier only. Null, "RecipeName desc" or "a.b" all fall back
        /// to RecipeName.
        /// </summary>
        private static string GetOrderColumn(string order)
        {
            if (order != null && Regex.IsMatch(order, @"^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                return order;
            }
            return "RecipeName";
        }

        protected void sgv1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // A double-click opens the row for editing through the same path as the edit button,
            // so CommandArgument must carry the row index.
            if (e.CommandName == "DoubleClick")
            {
                btnUpdate_Command(sender, e);
            }
        }

        /// <summary>
        /// The direction toggles on every click, even when the column changes, and the page index
        /// is left unchanged.
        /// </summary>
        protected void sgv1_Sorting(object sender, GridViewSortEventArgs e)
        {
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
            string strSQL = Get_SQL2((ArrayList)ViewState["str_arr"]);
            string order = ViewState["SortExpression"].ToString();
            string orderType = ViewState["SortDirection"].ToString();
            Bind(strSQL, order, orderType);
        }

        /// <summary>
        /// 排序后恢复页索引并重新绑定下拉列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void sgv_Sorted(object sender, EventArgs e)
        {
            // Restores the page saved by sgv1_PageIndexChanging, or page 0 when none was saved.
            if (ViewState["Page_Index"] != null)
            {
                sgv1.PageIndex = (int)ViewState["Page_Index"];
            }
            else
            {
                sgv1.PageIndex = 0;
            }

            bind_ddl_Price();
            bind_ddl_Recipe();
        }
        protected void sgv1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // PageIndex has to be set before Bind, or DataBind renders the old page.
            sgv1.PageIndex = e.NewPageIndex;
            ViewState["Page_Index"] = e.NewPageIndex;

            string strSQL = Get_SQL2((ArrayList)ViewState["str_arr"]);
            string order = ViewState["SortExpression"].ToString();
            string orderType = ViewState["SortDirection"].ToString();
            Bind(strSQL, order, orderType);
            bind_ddl_Price();
            bind_ddl_Recipe();
        }

        protected void btnUpdate_Command(object sender, CommandEventArgs e)
        {
            // Rebinding first means FindByValue below searches a fresh item list.
            bind_ddl_Price();
            bind_ddl_Recipe();
            int rowIndex = Convert.ToInt32(e.CommandArgument);
            int pageSize = Convert.ToInt32(sgv1.PageSize);
            // CommandArgument is treated as an absolute row number. For example, 23 with PageSize
            // 10 gives row 3 on the current page.
            int gridviewIndex = rowIndex % pageSize;
            // "1" marks edit mode. labRecipe and LabPrice keep the row's current codes as the key
            // for the update's where clause.
            labFlag.InnerText = "1";
            // Cells 0 and 2 are read as the recipe code and the price code. An empty cell renders
            // as "&nbsp;", which is why that text is stripped.
            labRecipe.InnerText = sgv1.Rows[gridviewIndex].Cells[0].Text.Replace("&nbsp;", "").Trim();
            LabPrice.InnerText = sgv1.Rows[gridviewIndex].Cells[2].Text.Replace("&nbsp;", "").Trim();
            // A code that is not in the list makes FindByValue return null, IndexOf returns -1,
            // and no item ends up selected.
            ddl_Recipe.SelectedIndex = ddl_Recipe.Items.IndexOf(ddl_Recipe.Items.FindByValue(sgv1.Rows[gridviewIndex].Cells[0].Text.Replace("&nbsp;", "").Trim()));
            ddl_Price.SelectedIndex = ddl_Price.Items.IndexOf(ddl_Price.Items.FindByValue(sgv1.Rows[gridviewIndex].Cells[2].Text.Replace("&nbsp;", "").Trim()));
        }

        protected void btn_Save_Click(object sender, EventArgs e)
        {
            Hashtable ht = new Hashtable();
            // Each failed check returns early and leaves edit mode and the selections as they are.
            if (ddl_Recipe.SelectedIndex > 0)
            {
                ht.Add("RecipeCode", ddl_Recipe.SelectedValue.Trim());
            }
            else
            {
                lb_mx.Text = "请选择处方项目分类";
                return;
            }
            if (ddl_Price.SelectedIndex > 0)
            {
                ht.Add("PriceCode", ddl_Price.SelectedValue.Trim());
            }
            else
            {
                lb_mx.Text = "请选择价表项目分类";
                return;
            }
            ht.Add("HospitalID", strHospitalID);
            // This checks the newly selected pair, so an edit that keeps both codes unchanged is
            // also refused, and edit mode is dropped.
            if (existOrNot() == true)
            {
                labFlag.InnerText = "0";
                lb_mx.Text = "记录已存在";
                bind_ddl_Recipe();
                bind_ddl_Price();

                return;
            }
            if (labFlag.InnerText.Trim() == "1")
            {
                // Matches the row by its old codes, so an edit can change both parts of the key.
                // Single quotes are doubled.
                string[] strWhere = { "RecipeCode='" + labRecipe.InnerText.Trim().Replace("'", "''") + "'", "PriceCode='" + LabPrice.InnerText.Trim().Replace("'", "''") + "'", "HospitalID='" + strHospitalID + "'" };
                if (BLL.BLL.UpdateData(strTableName, strWhere, ht))
                {
                    lb_mx.Text = "修改成功！";
                }
                else
                {
                    lb_mx.Text = "修改失败！";
                }
            }
            else
            {
                if (BLL.BLL.InsertData(strTableName, ht))
                {
                    lb_mx.Text = "添加成功";
                }
                else
                {
                    lb_mx.Text = "添加失败！";
                }
            }
            string strSQL = Get_SQL2((ArrayList)ViewState["str_arr"]);
            string order = ViewState["SortExpression"].ToString();
            string orderType = ViewState["SortDirection"].ToString();

            Bind(strSQL, order, orderType);

            // Back to insert mode, so the next save adds a new row.
            labFlag.InnerText = "0";
            ddl_Recipe.SelectedIndex = -1;
            ddl_Price.SelectedIndex = -1;
            bind_ddl_Price();
            bind_ddl_Recipe();
        }

        protected void btnDel_Command(object sender, CommandEventArgs e)
        {
            int rowIndex = Convert.ToInt32(e.CommandArgument);
            int pageSize = Convert.ToInt32(sgv1.PageSize);
            int gridviewIndex = rowIndex % pageSize;

            string Recipe = sgv1.Rows[gridviewIndex].Cells[0].Text.Replace("&nbsp", "").Trim();
            string Price = sgv1.Rows[gridviewIndex].Cells[2].Text.Replace("&nbsp", "").Trim();

            // Removes the single mapping row for this code pair within the current hospital.
            string[] strWhere = { "RecipeCode='" + Recipe.Replace("'", "''") + "'", "PriceCode='" + Price.Replace("'", "''") + "'", "HospitalID='" + strHospitalID + "'" };
            if (BLL.BLL.DelData(strTableName, strWhere))
            {
                lb_mx.Text = "删除成功！";
            }
            else
            {
                lb_mx.Text = "删除失败！";
            }

            string strSQL = Get_SQL2((ArrayList)ViewState["str_arr"]);
            string order = ViewState["SortExpression"].ToString();
            string orderType = ViewState["SortDirection"].ToString();
            Bind(strSQL, order, orderType);
            labFlag.InnerText = "0";
            // Index 0 is the placeholder. The rebind below rebuilds both lists anyway.
            ddl_Recipe.SelectedIndex = 0;
            ddl_Price.SelectedIndex = 0;
            bind_ddl_Price();
            bind_ddl_Recipe();
        }

        /// <summary>
        /// Selects every column of strTable, restricted by the conditions in AL.
        /// </summary>
        private string Get_SQL(string strTable, ArrayList AL)
        {
            string[] Tables = { strTable };
            string[] Columns = { "*" };
            return BLL.DBSelect.GetSqlByCondition(Tables, Columns, AL);
        }

        private string Get_SQL2(ArrayList AL)
        {
            string[] Tables = { strTableName };
            // Each name comes from a per-row subquery on the class tables of the same hospital. A
            // code with no matching class gives a NULL name, and a subquery that returns more than
            // one row fails, so ClassCode must be unique within a hospital.
            string[] Columns = new string[] { "RecipeCode", "RecipeName=(select ClassName from G_B_recipe_Class where G_B_recipe_Class.ClassCode=RecipeCode and HospitalID='" + strHospitalID + "')", "PriceCode", "PriceName=(select ClassName from G_B_Price_Class where G_B_Price_Class.ClassCode=PriceCode and HospitalID='" + strHospitalID + "')", "HospitalID" };
            return BLL.DBSelect.GetSqlByCondition(Tables, Columns, AL);
        }

        /// <summary>
        /// Checks the pair currently selected in the dropdowns, not the key of the row being
        /// edited.
        /// </summary>
        private bool existOrNot()
        {
            string[] Tables = new string[] { strTableName };
            ArrayList AL = new ArrayList();
            AL.Add("HospitalID='" + strHospitalID + "'");
            AL.Add("RecipeCode='" + ddl_Recipe.SelectedValue.Trim().Replace("'", "''") + "'");
            AL.Add("PriceCode='" + ddl_Price.SelectedValue.Trim().Replace("'", "''") + "'");
            return BLL.BLL.ExistOrNot(Tables, AL);
        }
    }
}
