using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace Web.Admin
{
    public partial class FeeManageIndex : System.Web.UI.Page
    {
        private string strHospitalID = "";
        string strTableName = "G_B_Fee_Type";
        protected void Page_Load(object sender, EventArgs e)
        {
            HisControl.HisLogin.ChkSession("");
            HisControl.HisLogin.SetHeaderNoCache();

            // Lets client script call the AjaxPro methods marked on this page.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(FeeManageIndex));
            if (Session["HospitalID"] != null)
            {
                strHospitalID = Session["HospitalID"].ToString();
                h_HospitalID.Value = strHospitalID;
            }

            #region 开始页面加载
            //获取拼音文本框自动生成拼音码
            this.txt_Fee.Attributes.Add("onblur", "getCode('txt_Fee','pym','wbm')");
            this.TitleTool1.Add("费别维护", "");
            #endregion

            if (!IsPostBack)
            {
                this.h_fag.Value = "";
                this.h_save.Value = "Add";
                ArrayList lst1 = new ArrayList();
                lst1.Add("HospitalID='" + strHospitalID + "'");
                this.ViewState["str_arr"] = lst1;

                string strFillSQL = Get_SQL(strTableName, lst1);

                // The first load sorts by No in ascending order and starts on page 0.
                this.ViewState["SortExpression"] = "No";
                this.ViewState["SortDirection"] = "asc";
                string order = this.ViewState["SortExpression"].ToString();
                string orderType = this.ViewState["SortDirection"].ToString();
                Bind(strFillSQL, order, orderType);
                this.ViewState["Page_Index"] = 0;
                this.sgv1.PageIndex = (int)this.ViewState["Page_Index"];
            }
        }

        #region "按钮事件"
        protected void btnUpdate_Command(object sender, CommandEventArgs e)
        {
            int rowIndex = Convert.ToInt32(e.CommandArgument);
            int sgvPageSize = Convert.ToInt32(sgv1.PageSize);
            // CommandArgument is treated as a row index across all pages, while Rows holds only
            // the visible page. With page size 10, argument 23 gives row 3 of the current page.
            int RowID = rowIndex % sgvPageSize;
            // Cells 3 to 7 must match the grid's column order. Empty cells render as "&nbsp;", so
            // that text is stripped before filling the edit boxes.
            this.txt_Fee.Text = this.sgv1.Rows[RowID].Cells[3].Text.Replace("&nbsp;", "").Trim();
            this.txtNum.Text = this.sgv1.Rows[RowID].Cells[4].Text.Replace("&nbsp;", "").Trim();

            this.pym.Text = this.sgv1.Rows[RowID].Cells[5].Text.Replace("&nbsp;", "").Trim();
            this.wbm.Text = this.sgv1.Rows[RowID].Cells[6].Text.Replace("&nbsp;", "").Trim();

            this.Txt_AreaPatTypeNo.Text = this.sgv1.Rows[RowID].Cells[7].Text.Replace("&nbsp;", "").Trim();
            this.h_save.Value = "";
            // Marks the form as editing an existing row. Page_Load sets it back to "Add" only on
            // the first load.
            this.h_save.Value = "Update";
        }

        protected void btnDel_Command(object sender, CommandEventArgs e)
        {
            int rowIndex = Convert.ToInt32(e.CommandArgument);
            int sgvPageSize = Convert.ToInt32(sgv1.PageSize);
            int RowID = rowIndex % sgvPageSize;
            string strFeeType = this.sgv1.Rows[RowID].Cells[3].Text.Replace("&nbsp", "").Trim();
            // SqlEscape doubles single quotes so the value stays inside the quoted literal. For
            // example, O'Neil becomes O''Neil.
            string[] strWhere = new string[] { "FeeType='" + SqlEscape(strFeeType) + "'", "HospitalID='" + SqlEscape(strHospitalID) + "'" };
            if (BLL.BLL.DelData(strTableName, strWhere))
            {
                // A successful delete sets h_fag to "1" and a failed one to "2". The fag() startup
                // script below runs after this postback.
                this.h_fag.Value = "1";
            }
            else
            {
                this.h_fag.Value = "2";
            }
            Page.RegisterStartupScript("reflash", "<script>fag();</script>");
            // Rebinds with the filter and sort kept in ViewState, so the grid shows the deletion
            // without losing its order.
            string strFillSQL = Get_SQL(strTableName, this.ViewState["str_arr"] as ArrayList);

            string order = this.ViewState["SortExpression"].ToString();
            string orderType = this.ViewState["SortDirection"].ToString();
            Bind(strFillSQL, order, orderType);
        }

        //添加费别
        protected void btn_Save_Click(object sender, EventArgs e)
        {
            // This only refreshes the grid. Rows are written through the AjaxPro methods SaveFee
            // and UpdateFee.
            string strFillSQL = Get_SQL(strTableName, this.ViewState["str_arr"] as ArrayList);
            string order = this.ViewState["SortExpression"].ToString();
            string orderType = this.ViewState["SortDirection"].ToString();
            Bind(strFillSQL, order, orderType);
        }
        #endregion

        #region "绑定GridView"

        private void Bind(string strSQL, string order, string orderType)
        {
            CreateObjSrcPara(this.objSrcGridView, strSQL, order, orderType);
        }
        public void CreateObjSrcPara(ObjectDataSource objSrc, string strSQL, string order, string orderType)
        {
            // Cleared first so that repeated binds never add a second set of same-named
            // parameters.
            objSrc.SelectParameters.Clear();
            // GetOnePageData must take parameters named strSQL, order and orderType. The names
            // below have to match.
            objSrc.SelectMethod = "GetOnePageData";
            // 为ObjectDataSource控件添加传递参数
            System.Web.UI.WebControls.Parameter Param_strSQL = new System.Web.UI.WebControls.Parameter("strSQL", TypeCode.String);
            System.Web.UI.WebControls.Parameter Param_order = new System.Web.UI.WebControls.Parameter("order", TypeCode.String);
            System.Web.UI.WebControls.Parameter Param_orderType = new System.Web.UI.WebControls.Parameter("orderType", TypeCode.String);
            objSrc.SelectParameters.Add(Param_strSQL);
            objSrc.SelectParameters.Add(Param_order);
            objSrc.SelectParameters.Add(Param_orderType);
            //给参数赋值
            Param_strSQL.DefaultValue = strSQL;
            Param_order.DefaultValue = order;
            Param_orderType.DefaultValue = orderType;
        }
        #endregion

        #region 查GridView操作

        protected void sgv1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "DoubleClick")
            {
                // A double-click reuses the edit handler. GridViewCommandEventArgs carries the
                // same row-index CommandArgument as the edit button.
                this.btnUpdate_Command(sender, e);
            }
        }
        //记录排序表达式和排序方式
        protected void sgv1_Sorting(object sender, GridViewSortEventArgs e)
        {
            this.ViewState["SortExpression"] = e.SortExpression;
            // The direction flips on every sort, whichever column is clicked. Switching to a new
            // column therefore starts from the opposite of the last direction.
            if (this.ViewState["SortDirection"] == null)
            {
                this.ViewState["SortDirection"] = "asc";
            }
            else if (this.ViewState["SortDirection"].ToString() == "asc")
            {
                this.ViewState["SortDirection"] = "desc";
            }
            else
            {
                this.ViewState["SortDirection"] = "asc";
            }
            string strFillSQL = Get_SQL(strTableName, this.ViewState["str_arr"] as ArrayList);
            string order = this.ViewState["SortExpression"].ToString();
            string orderType = this.ViewState["SortDirection"].ToString();
            Bind(strFillSQL, order, orderType);
        }
        protected void sgv_Sorted(object sender, EventArgs e)
        {
            // GridView returns to the first page when sorting. The index saved on paging is
            // restored here.
            if (this.ViewState["Page_Index"] != null)
            {
                this.sgv1.PageIndex = (int)this.ViewState["Page_Index"];
            }
            else
            {
                this.sgv1.PageIndex = 0;
            }
        }
        //翻页事件
        protected void sgv1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            this.sgv1.PageIndex = e.NewPageIndex;
            // Saved so that sgv_Sorted can put the grid back on this page after a sort.
            this.ViewState["Page_Index"] = e.NewPageIndex;
        }
        #endregion

        //获取SQL
        private string Get_SQL(string strTable, ArrayList AL)
        {
            //表名
            string[] tablename = { strTable };
            //字段名
            string[] field = {"FeeType", "No", "PriceNumerator", "PriceDenominator", "PriorityFlag","case PriorityFlag when '0' then '普通' when '1' then '优先门诊' when '2' then '优先门诊、住院' when '3' then '优先住院' when '9' then '优先其他' end as PriorityFlag_text",
                            "VIPFlag","case VIPFlag when '0' then '否' when '1' then '是' end as VIPFlag_text","PriceFlag","case PriceFlag when '0' then '适用标准价格' when '1' then '适用优惠价格' when '3' then 'VIP价' when '9' then '适用按收费比例收费' end as PriceFlag_text",
                          "InvoicePrintFlag","case InvoicePrintFlag when '1' then '只打印门诊发票' when '2' then '打印门诊发票与住院发票' when '3' then '只打印住院发票' when '0' then '不打印' end as InvoicePrintFlag_text",
                          "PrepayLimit","PrepayRatio","ItemLimit","OutpDayLimit","ChronicDayLimit","EmergencyDayLimit",
                          "RecipeCostLimit","PhoneticCode","WangCode","HospitalID","InputSettleDeadline","AreaPatTypeNo","case ArrearageFlag when '0' then '不允许' when '1' then '允许' end as ArrearageFlag",
                          "MaxMedicationAdvance"};
            //生成SQL语句
            return BLL.DBSelect.GetSqlByCondition(tablename, field, AL);
        }

        private static string SqlEscape(string value)
        {
            // Null becomes an empty string, and each single quote is doubled for use inside a SQL
            // literal.
            return value == null ? "" : value.Replace("'", "''");
        }

        #region 插入数据库表
        //返回1插入成功
        //返回2插入失败
        /// <summary>
        /// 费别维护添加
        /// </summary>
        /// <param name="Fee"></param>
        /// <param name="no"></param>
        /// <param name="PhoneticCode"></param>
        /// <param name="WangCode"></param>
        /// <param name="HospitalID"></param>
        /// <param name="AreaPatTypeNo"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethodAttribute(AjaxPro.HttpSessionStateRequirement.Read)]
        public string SaveFee(string Fee, string no, string PhoneticCode, string WangCode, string HospitalID,string AreaPatTypeNo)
        {
            // If there is no session or no HospitalID, the call returns "2", the same as a failed
            // insert.
            if (HttpContext.Current.Session == null || HttpContext.Current.Session["HospitalID"] == null)
            {
                return "2";
            }
            // The HospitalID argument is always replaced by the session value, so only the session
            // decides the hospital.
            HospitalID = HttpContext.Current.Session["HospitalID"].ToString();
            Hashtable Table = new Hashtable();
            // A null Fee, PhoneticCode or WangCode throws here instead of returning "2".
            Table.Add("FeeType", Fee.Trim());
            Table.Add("No", no);
            // Only six values come from the caller. New rows get zero limits, empty flags and a
            // null priority and prepay.
            Table.Add("PriceNumerator", "0");
            Table.Add("PriceDenominator", "0");
            Table.Add("AreaPatTypeNo", AreaPatTypeNo);
            Table.Add("PriorityFlag", null);
            Table.Add("VIPFlag", "");
            Table.Add("ArrearageFlag", "0");
            Table.Add("PriceFlag", "");
            Table.Add("InvoicePrintFlag", "");
            Table.Add("PrepayLimit", null);
            Table.Add("PrepayRatio", null);
            Table.Add("ItemLimit", "0");
            Table.Add("OutpDayLimit", "0");
            Table.Add("ChronicDayLimit", "0");
            Table.Add("EmergencyDayLimit", "0");
            Table.Add("RecipeCostLimit", "0");
            Table.Add("MaxMedicationAdvance", "0");
            Table.Add("InputSettleDeadline", "");
            Table.Add("PhoneticCode", PhoneticCode.Trim());
            Table.Add("WangCode", WangCode.Trim());
            Table.Add("HospitalID",HospitalID.Trim());
            if (BLL.Admin.FeeManage.InsertTable(strTableName, Table))
            {
                return "1";
            }
            else
            {
                return "2";
            }
        }
        #endregion
        #region
        /// <summary>
        /// 费别修改方法
        /// </summary>
        /// <param name="Fee"></param>
        /// <param name="no"></param>
        /// <param name="PhoneticCode"></param>
        /// <param name="WangCode"></param>
        /// <param name="HospitalID"></param>
        /// <param name="AreaPatTypeNo"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethodAttribute(AjaxPro.HttpSessionStateRequirement.Read)]
        public string UpdateFee(string Fee, string no, string PhoneticCode, string WangCode,string HospitalID,string AreaPatTypeNo)
        {
            if (HttpContext.Current.Session == null || HttpContext.Current.Session["HospitalID"] == null)
            {
                return "2";
            }
            HospitalID = HttpContext.Current.Session["HospitalID"].ToString();
            Hashtable table = new Hashtable();
            // FeeType is both a value written and the key in the condition below, so this method
            // can never rename a fee type.
            table.Add("FeeType", Fee.Trim());
            table.Add("No", no);
            table.Add("PhoneticCode", PhoneticCode.Trim());
            table.Add("WangCode", WangCode.Trim());
            table.Add("HospitalID", HospitalID.Trim());
            table.Add("AreaPatTypeNo", AreaPatTypeNo);
            // Splitting on the comma yields one condition per column, in the same form that
            // DelData takes.
            string[] sb = ("FeeType='" + SqlEscape(Fee) + "', HospitalID='" + SqlEscape(HospitalID) + "'").Split(',');
            if (DAL.DataOper.UpdateTable(strTableName, table, sb))
            {
                return "1";
            }
            else
            {
                return "2";
            }

        }
        [AjaxPro.AjaxMethodAttribute]
        public string selectFee(string Fee,string HospitalID)
        {
            string sb = " select FeeType from G_B_Fee_Type  where FeeType='" + SqlEscape(Fee) + "' and   HospitalID='" + SqlEscape(HospitalID) + "'";
            string feeType;
            try
            {
                // When no row matches, Rows[0] throws. The caller then gets an
                // ApplicationException rather than an empty string.
                feeType = DAL.CBase.myDataTable(sb).Rows[0]["FeeType"].ToString();
            }
            catch (Exception ex)
            {
                throw new ApplicationException("中科友情提示：" + ex.Message + "\n" + ex.InnerException, ex);
            }
            return feeType;
        }
        #endregion
    }

}
