/*
 * Maintains a table that pairs the departments shown in grid sgv1 with departments chosen in
 * ddl_Unit, scoped to the hospital ID held in session. Double-clicking an sgv1 row stores its ID
 * in hidPaAreaID (saved as WardCode), and that value filters grid sgv2, which lists the pairs.
 * Both grids load through ObjectDataSource controls whose select parameters (SQL text, sort
 * column, direction) are set by CreateObjSrcPara. Filter lists, sort keys and page indexes are
 * kept in ViewState so later postbacks can rebuild the same SQL. ddl_Unit's Enabled state tells
 * Save whether to add (enabled) or update (disabled after double-clicking an sgv2 row).
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using YYControls;

namespace Web.Admin
{
    public partial class Dept_VS_Ward : System.Web.UI.Page
    {
        /// <summary>
        /// Read again from session on every request; it stays empty when the session has no
        /// HospitalID, and every filter then compares HospitalID with an empty string.
        /// </summary>
        string strHospitalID = "";
        /// <summary>
        /// Target table for insert, update, delete, the existence check, the serial-number maximum
        /// and the sgv2 query.
        /// </summary>
        string strTbName = "G_B_Dept_VS_Ward";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["HospitalID"] != null)
            {
                strHospitalID = Session["HospitalID"].ToString();
            }
            // Cleared on each request so a message from an earlier postback does not stay on
            // screen.
            lb_mx.Text = "";
            this.TitleTool1.Add("临床科室与病房对照", "");
            // Runs on first load only; later postbacks rebuild queries from the ViewState entries
            // set here.
            if (!IsPostBack)
            {
                //sgv1数据源
                ArrayList AL = new ArrayList();
                // Each entry is one condition fragment handed to GetSqlByCondition.
                AL.Add("HospitalID='" + strHospitalID + "'");
                AL.Add("ClinicFlag='3'");
                // Kept so sorting and sgv2 paging can rebuild the sgv1 query without repeating
                // these conditions.
                this.ViewState["str_arr"] = AL;
                string strSQL = Get_SQL("G_B_Dept", AL);
                this.ViewState["SortExpression"] = "DeptNo";
                this.ViewState["SortDirection"] = "asc";
                string order = "DeptNo";
                string orderType = "asc";
                // Only sets the data source parameters; the query runs when the grid binds.
                Bind(strSQL, order, orderType);
                this.ViewState["Page_Index"] = 0;
                sgv1.PageIndex = (int)this.ViewState["Page_Index"];
                bind_ddl_Unit();
                //sgv2数据源
                ArrayList AL2 = new ArrayList();
                AL2.Add("HospitalID='" + strHospitalID + "'");
                // When sgv1 has no rows, the ward fields stay empty and sgv2 is filtered by
                // hospital alone.
                if (sgv1.Rows.Count > 0)
                {
                    // GridView renders an empty cell as "&nbsp;", so it is stripped to get an
                    // empty string; cell 0 holds the ID and cell 1 the name.
                    hidPaAreaID.Value = sgv1.Rows[0].Cells[0].Text.Replace("&nbsp;", "").Trim();
                    labPaAreaName.Text = sgv1.Rows[0].Cells[1].Text.Replace("&nbsp;", "").Trim();
                    // Computed after hidPaAreaID is set, because getMaxNum filters by that ward.
                    txtNum.Text = getMaxNum().ToString();
                    if (hidPaAreaID.Value.Trim() != "")
                    {
                        AL2.Add("WardCode='" + SqlText(hidPaAreaID.Value.Trim()) + "'");
                    }
                }
                this.ViewState["str_arr2"] = AL2;
                strSQL = Get_SQL2(AL2);
                this.ViewState["SortExpression2"] = "SerialNo";
                this.ViewState["SortDirection2"] = "asc";
                order = this.ViewState["SortExpression2"].ToString();
                orderType = this.ViewState["SortDirection2"].ToString();
                Bind_sgv2(strSQL, order, orderType);
                this.ViewState["Page_Index2"] = 0;
                sgv2.PageIndex = (int)this.ViewState["Page_Index2"];
            }
            // Checked after the first-load block, so on an expired session the queries above have
            // already run with an empty hospital ID before the timeout message is shown.
            if (strHospitalID == "")
            {
                lb_mx.Text = "时间已超时，请重新登录！";
            }
        }
        /// <summary>
        ///绑定科室下拉框列表
        /// </summary>
        private void bind_ddl_Unit()
        {
            // Reloads the list from the database on each call, which drops any selection; callers
            // needing a selection set it afterwards. ListItem attributes are not kept in view
            // state, so the custom attributes exist only on a list rebound in the current request.
            ArrayList AL = new ArrayList();
            AL.Add("HospitalID='" + strHospitalID + "'");
            AL.Add("ClinicFlag='1'");
            string strSQL = Get_SQL("G_B_Dept", AL);
            DataTable dt = BLL.BLL.getDataTable(strSQL);
            this.ddl_Unit.DataSource = dt;
            this.ddl_Unit.DataTextField = dt.Columns["DeptName"].ToString();
            this.ddl_Unit.DataValueField = dt.Columns["DeptID"].ToString();
            this.ddl_Unit.DataBind();
            // Item i matches row i because DataBind adds one item per row in order, and this loop
            // runs before the placeholder is inserted at index 0.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                this.ddl_Unit.Items[i].Attributes.Add("wangCode", dt.Rows[i]["wangCode"].ToString());
                this.ddl_Unit.Items[i].Attributes.Add("phoneticCode", dt.Rows[i]["phoneticCode"].ToString());
            }
            // The placeholder has an empty value; Save rejects index 0 and Search treats it as no
            // department filter.
            System.Web.UI.WebControls.ListItem item = new ListItem("请选择... ", "");
            this.ddl_Unit.Items.Insert(0, item);
            this.ddl_Unit.Items[0].Attributes.Add("wangCode", "");
            this.ddl_Unit.Items[0].Attributes.Add("phoneticCode", "");
        }
        /// <summary>
        /// 重新绑定数据到GridView
        /// </summary>
        /// <param name="strSQL"></param>
        private void Bind(string strSQL, string order, string orderType)
        {
            CreateObjSrcPara(this.objSrcGridView, strSQL, order, orderType);
        }

        private void Bind_sgv2(string strSQL, string order, string orderType)
        {
            CreateObjSrcPara(this.objSrcGridView2, strSQL, order, orderType);
        }

        /// <summary>
        /// 用于objSrc数据源控件接收参数,重绑GridView数据源
        /// </summary>
        /// <param name="objSrc">数据源,GridView数据源objSrcGridView ,GridView2数据源 objSrcGridView2</param>
        public void CreateObjSrcPara(ObjectDataSource objSrc, string strSQL, string order, string orderType)
        {
            // Cleared first so repeated calls replace the three parameters instead of adding
            // duplicates.
            objSrc.SelectParameters.Clear();
            // The select method must accept parameters named strSQL, order and orderType, all
            // passed as strings through DefaultValue.
            objSrc.SelectMethod = "GetOnePageData";
            System.Web.UI.WebControls.Parameter inputParameterstrSQL = new System.Web.UI.WebControls.Parameter("strSQL", System.TypeCode.String);
            System.Web.UI.WebControls.Parameter inputParameterOrder = new System.Web.UI.WebControls.Parameter("order", System.TypeCode.String);
            System.Web.UI.WebControls.Parameter inputParameterOrderType = new System.Web.UI.WebControls.Parameter("orderType", System.TypeCode.String);
            objSrc.SelectParameters.Add(inputParameterstrSQL);
            objSrc.SelectParameters.Add(inputParameterOrder);
            objSrc.SelectParameters.Add(inputParameterOrderType);
            inputParameterstrSQL.DefaultValue = strSQL;
            inputParameterOrder.DefaultValue = order;
            inputParameterOrderType.DefaultValue = orderType;
        }
        protected void sgv1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "DoubleClick")
            {
                // The argument is treated as an index across all pages and reduced to a row on the
                // current page; with PageSize 10, argument 23 gives row 3.
                int intIndex = Convert.ToInt32(e.CommandArgument);
                int iDataCount = Convert.ToInt32(sgv1.PageSize);
                int iNum = intIndex % iDataCount;
                hidPaAreaID.Value = sgv1.Rows[iNum].Cells[0].Text.Replace("&nbsp;", "").Trim();
                labPaAreaName.Text = sgv1.Rows[iNum].Cells[1].Text.Replace("&nbsp;", "").Trim();
                //以下由单击创建时设置的选项
                ddl_Unit.Enabled = true;
                ddl_Unit.SelectedIndex = -1;
                // Runs after hidPaAreaID changes, so the suggested serial number belongs to the
                // newly chosen ward.
                txtNum.Text = getMaxNum().ToString(); 
                //数据源更改   
                ArrayList AL = new ArrayList();
                AL.Add("HospitalID='" + strHospitalID + "'");
                AL.Add("WardCode='" + SqlText(hidPaAreaID.Value.Trim()) + "'");
                this.ViewState["str_arr2"] = AL;
                string strSQL1 = Get_SQL2(AL);
                string order1 = this.ViewState["SortExpression2"].ToString();
                string orderType1 = this.ViewState["SortDirection2"].ToString();
                Bind_sgv2(strSQL1, order1, orderType1);
                // The filter changed, so sgv2 returns to its first page.
                this.ViewState["Page_Index2"] = 0;
                sgv2.PageIndex = 0;
            }
            // Runs for every row command, not only DoubleClick.
            bind_ddl_Unit();
        }
        protected void sgv2_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "DoubleClick")
            {
                // GridViewCommandEventArgs derives from CommandEventArgs, so the edit handler
                // reads the row index from the same CommandArgument.
                btnUpdate_Command(sender, e);
            }
        }

        protected void sgv1_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Each header click flips the direction, even when a different column is clicked;
            // sorted asc by DeptNo, a click on another column sorts it desc.
            this.ViewState["SortExpression"] = e.SortExpression;
            if (this.ViewState["SortDirection"] == null)
            {
                this.ViewState["SortDirection"] = "asc";
            }
            else
            {
                //改变当前排序方向
                if (this.ViewState["SortDirection"].ToString() == "asc")
                {
                    this.ViewState["SortDirection"] = "desc";
                }
                else
                {
                    this.ViewState["SortDirection"] = "asc";
                }
            }
            // Reuses the condition list stored on first load.
            string strSQL = Get_SQL("G_B_Dept", this.ViewState["str_arr"] as ArrayList);
            string order = this.ViewState["SortExpression"].ToString();
            string orderType = this.ViewState["SortDirection"].ToString();
            Bind(strSQL, order, orderType);
            bind_ddl_Unit();
        }

        protected void sgv2_Sorting(object sender, GridViewSortEventArgs e)
        {
            this.ViewState["SortExpression2"] = e.SortExpression;
            if (this.ViewState["SortDirection2"] == null)
            {
                this.ViewState["SortDirection2"] = "asc";
            }
            else
            {
                //改变当前排序方向
                if (this.ViewState["SortDirection2"].ToString() == "asc")
                {
                    this.ViewState["SortDirection2"] = "desc";
                }
                else
                {
                    this.ViewState["SortDirection2"] = "asc";
                }
            }
            string strSQL = Get_SQL2(this.ViewState["str_arr2"] as ArrayList);
            string order = this.ViewState["SortExpression2"].ToString();
            string orderType = this.ViewState["SortDirection2"].ToString();
            Bind_sgv2(strSQL, order, orderType);
            bind_ddl_Unit();
        }

        /// <summary>
        /// Restores the page index recorded by paging, or 0 when none was stored.
        /// </summary>
        protected void sgv_Sorted(object sender, EventArgs e)
        {
            if (this.ViewState["Page_Index"] != null)
            {
                sgv1.PageIndex = (int)this.ViewState["Page_Index"];
            }
            else
            {
                sgv1.PageIndex = 0;
            }
            bind_ddl_Unit();
        }

        protected void sgv2_Sorted(object sender, EventArgs e)
        {
            if (this.ViewState["Page_Index2"] != null)
            {
                sgv2.PageIndex = (int)this.ViewState["Page_Index2"];
            }
            else
            {
                sgv2.PageIndex = 0;
            }
        }


        protected void sgv1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            sgv1.PageIndex = e.NewPageIndex;
            // Stored so sorting and sgv2 paging can return sgv1 to this page.
            this.ViewState["Page_Index"] = e.NewPageIndex;
            bind_ddl_Unit();
        }

        protected void sgv2_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            sgv2.PageIndex = e.NewPageIndex;
            this.ViewState["Page_Index2"] = e.NewPageIndex;

            // Paging sgv2 also rebinds sgv1 with its stored sort and page index.
            string strSQL = Get_SQL("G_B_Dept", this.ViewState["str_arr"] as ArrayList);
            string order = this.ViewState["SortExpression"].ToString();
            string orderType = this.ViewState["SortDirection"].ToString();
            Bind(strSQL, order, orderType);
            sgv1.PageIndex = (int)this.ViewState["Page_Index"];
            bind_ddl_Unit();
        }



        /// <summary>
        /// sgv2 修改 回传 科室下拉列表，病区，序号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnUpdate_Command(object sender, CommandEventArgs e)
        {
            // Same page-relative row mapping as in sgv1_RowCommand; sgv2 cell 0 holds SerialNo and
            // cell 2 holds DeptCode.
            int intIndex = Convert.ToInt32(e.CommandArgument);
            int iDataCount = Convert.ToInt32(sgv2.PageSize);
            int iNum = intIndex % iDataCount;
            // FindByValue returns null when no item has that value, IndexOf then gives -1, and the
            // list ends up with no selection.
            this.ddl_Unit.SelectedIndex = this.ddl_Unit.Items.IndexOf(ddl_Unit.Items.FindByValue(sgv2.Rows[iNum].Cells[2].Text.Replace("&nbsp;", "").Trim()));
            // Disabling the list marks edit mode for Save; hidDeptID keeps the row's DeptCode, and
            // Save uses it in the update condition.
            this.ddl_Unit.Enabled = false;
            this.txtNum.Text = sgv2.Rows[iNum].Cells[0].Text.Replace("&nbsp;", "").Trim();
            hidDeptID.Value = sgv2.Rows[iNum].Cells[2].Text.Replace("&nbsp;", "").Trim();
        }
        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btn_Search_Click(object sender, EventArgs e)
        {
            // Unlike a ward selection, this filter drops the WardCode condition and lists pairs of
            // every ward, narrowed only by the chosen department.
            ArrayList AL = new ArrayList();
            AL.Add("HospitalID='" + strHospitalID + "'");
            if (ddl_Unit.SelectedIndex > 0)
            {
                AL.Add("DeptCode='" + SqlText(ddl_Unit.SelectedValue) + "'");
            }
            this.ViewState["str_arr2"] = AL;
            string strSQL = Get_SQL2(AL);
            string order = this.ViewState["SortExpression2"].ToString();
            string orderType = this.ViewState["SortDirection2"].ToString();
            Bind_sgv2(strSQL, order, orderType);
            this.ViewState["Page_Index2"] = 0;
            sgv2.PageIndex = 0;
            bind_ddl_Unit();
        }
        /// <summary>
        /// 保存- 新增/修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btn_Save_Click(object sender, EventArgs e)
        {
            // Index 0 is the placeholder, so any index below 1 means no department was chosen.
            if (ddl_Unit.SelectedIndex < 1)
            {
                this.lb_mx.Text = "请选择科室！";
                return;
            }
            Hashtable HT = new Hashtable();
            HT.Add("WardCode", hidPaAreaID.Value.Trim());
            string strDeptId = "";
            strDeptId = ddl_Unit.SelectedValue;
            if (strDeptId == "")
            {
                this.lb_mx.Text = "请选择科室！";
                return;
            }
            // Set before existOrNot, which reads the department from hidDeptID rather than from
            // the list.
            hidDeptID.Value = strDeptId;
            HT.Add("DeptCode", strDeptId);
            HT.Add("SerialNo", this.txtNum.Text.Trim());
            HT.Add("HospitalID", strHospitalID);
            // Rebinding clears the selection but not Enabled, so the add/edit branch below still
            // sees the mode set earlier.
            bind_ddl_Unit();
            // Add mode first refuses a ward, department and hospital triple that already exists.
            if (ddl_Unit.Enabled == true)
            {//如果为true表示是新增，否则为修改保存
             //判断是否已存在记录
                if (existOrNot())
                {
                    this.lb_mx.Text = "记录已存在，添加失败！";
                    return;
                }
                if (BLL.BLL.InsertData(strTbName, HT))
                {
                    this.lb_mx.Text = "添加成功";
                }
                else
                {
                    this.lb_mx.Text = "添加失败！";
                }
            }
            else
            {
                // The row is found by ward, hidDeptID and hospital, and the values in HT are
                // written to it.
                string[] strCondition = { "WardCode='" + SqlText(hidPaAreaID.Value.Trim()) + "'", "DeptCode='" + SqlText(hidDeptID.Value.Trim()) + "'", "HospitalID='" + strHospitalID + "'" };
                if (BLL.BLL.UpdateData(strTbName, strCondition, HT))
                {
                    this.lb_mx.Text = "修改成功！";
                }
                else
                {
                    this.lb_mx.Text = "修改失败！";
                }
            }
            // Runs after either branch, success or failure: it puts the form back into add mode
            // with a fresh serial number and shows the current ward's pairs again.
            reset();
            reBind();
        }
        /// <summary>
        /// 重新绑定右上角列表，使之根据病区定位，取当前病区
        /// </summary>
        private void reBind()
        {
            // Filters by the current ward only. It does not update str_arr2 or the page index, so
            // a later sort of sgv2 uses the last stored filter.
            ArrayList AL = new ArrayList();
            AL.Add("WardCode='" + SqlText(hidPaAreaID.Value.Trim()) + "'");
            AL.Add("HospitalID='" + strHospitalID + "'");
            string strSQL = Get_SQL2(AL);
            string order = this.ViewState["SortExpression2"].ToString();
            string orderType = this.ViewState["SortDirection2"].ToString();
            Bind_sgv2(strSQL, order, orderType);
        }
        /// <summary>
        /// 重置各种字段为默认值
        /// </summary>
        private void reset()
        {
            this.ddl_Unit.Enabled = true;
            // Selects the placeholder and re-enables the list, so the next Save adds a row.
            this.ddl_Unit.SelectedIndex = 0;
            this.txtNum.Text = getMaxNum().ToString();
            hidDeptID.Value = "";
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnDel_Command(object sender, CommandEventArgs e)
        {
            // The row is reduced with sgv1.PageSize, and its cell 2 supplies the DeptCode to
            // delete within the current ward and hospital.
            int intIndex = Convert.ToInt32(e.CommandArgument);
            int iDataCount = Convert.ToInt32(sgv1.PageSize);
            int iNum = intIndex % iDataCount;
            string[] strCondition = { "WardCode='" + SqlText(hidPaAreaID.Value.Trim()) + "'", "DeptCode='" + SqlText(sgv2.Rows[iNum].Cells[2].Text.Replace("&nbsp;", "").Trim()) + "'", "HospitalID='" + strHospitalID + "'" };
            if (BLL.BLL.DelData(strTbName, strCondition))
            {
                this.lb_mx.Text = "删除成功！";
            }
            else
            {
                this.lb_mx.Text = "删除失败！";
            }
            reset();
            reBind();
        }
        /// <summary>
        /// 根据名称查找对应ID
        /// </summary>
        /// <param name="strDeptName"></param>
        /// <returns></returns>
        private string getIdByName(string strDeptName)
        {
            // Returns the DeptID of the first department in this hospital whose name matches
            // exactly, or an empty string when none does.
            string strID = "";
            string[] sourceTable = { "G_B_Dept" };
            string[] arrColumns = { "DeptID" };
            ArrayList AL = new ArrayList();
            AL.Add("HospitalID='" + strHospitalID + "'");
            AL.Add("DeptName='" + SqlText(strDeptName) + "'");
            string strSQL = BLL.DBSelect.GetSqlByCondition(sourceTable, arrColumns, AL);
            DataTable dt = new DataTable();
            dt = BLL.BLL.getDataTable(strSQL);
            if (dt.Rows.Count > 0)
                strID = dt.Rows[0][0].ToString();
            return strID;
        }
        /// <summary>
        /// 获取sgv2所用SQL
        /// </summary>
        /// <param name="AL"></param>
        /// <returns></returns>
        private string Get_SQL2(ArrayList AL)
        {
            string[] sourceTable = { strTbName };
            // The two subqueries look up names for WardCode and DeptCode in G_B_Dept within the
            // same hospital.
            string[] arrColumns = { "DeptCode", "SerialNo", "WardCode", "WardCodeName=(select DeptName from G_B_Dept where WardCode=G_B_Dept.DeptID and HospitalID='" + strHospitalID + "')", "DeptCodeName=(select DeptName from G_B_Dept where DeptCode=G_B_Dept.DeptID and HospitalID='" + strHospitalID + "')", "HospitalID", "tempRowNumber" };
            return BLL.DBSelect.GetSqlByCondition(sourceTable, arrColumns, AL);
        }
        /// <summary>
        /// 获取sgv1所用SQL
        /// </summary>
        /// <param name="AL"></param>
        /// <returns></returns>
        private string Get_SQL(string strTable, ArrayList AL)
        {
            string[] sourceTable = { strTable };
            // Selects every column, so the grid and the dropdown can read DeptNo, DeptName, DeptID
            // and the code columns by name.
            string[] arrColumns = { "*" };
            return BLL.DBSelect.GetSqlByCondition(sourceTable, arrColumns, AL);
        }

        /// <summary>
        /// 判断该行数据是否已存在
        /// </summary>
        /// <returns></returns>
        private bool existOrNot()
        {
            // Returns whether a row with the current ward, hidDeptID and hospital already exists.
            string[] sourceTable = { strTbName };
            ArrayList AL = new ArrayList();
            AL.Add("WardCode='" + SqlText(hidPaAreaID.Value.Trim()) + "'");
            AL.Add("DeptCode='" + SqlText(hidDeptID.Value.Trim()) + "'");
            AL.Add("HospitalID='" + strHospitalID + "'");
            return BLL.BLL.ExistOrNot(sourceTable, AL);
        }
        /// <summary>
        /// 获取序号最大值
        /// </summary>
        /// <returns></returns>
        private int getMaxNum()
        {
            string strTable = strTbName;
            string[] sourceTable = { strTable };
            // The next serial number within the ward is the current maximum plus one: a maximum of
            // 4 gives 5, and a ward with no rows gives 1 through isnull.
            string[] arrColumns = { "isnull(max(SerialNo)+1,'1') as  SerialNo " };
            ArrayList AL = new ArrayList();
            AL.Add("HospitalID='" + strHospitalID + "'");
            AL.Add("WardCode='" + SqlText(hidPaAreaID.Value.Trim()) + "'");
            string Temp_SQL = BLL.DBSelect.GetSqlByCondition(sourceTable, arrColumns, AL);
            return BLL.BLL.getMaxNum(Temp_SQL);
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal: O'Hara
            // becomes O''Hara; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
