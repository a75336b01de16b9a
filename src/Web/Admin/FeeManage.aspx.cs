using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BLL;
using BLL.Admin;

namespace Web.Admin
{
    public partial class FeeManage : System.Web.UI.Page
    {
        /// <summary>
        /// Stays "" when the session has expired; Save and Delete check for that before writing.
        /// </summary>
        string strHospitalID = "";
        string strTableName = "G_B_Fee_Type";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["HospitalID"] != null)
                strHospitalID = Session["HospitalID"].ToString();  //登陆的医院ID

            // On leaving the fee box, the client function getCode fills pym and wbm.
            txt_Fee.Attributes.Add("onblur", "getCode('txt_Fee','pym','wbm')");

            // Reset on every request, so a message shows only for the postback that set it, and
            // hidValue is "1" only after an edit was loaded.
            lb_mx.Text = "";
            hidValue.Value = "0";
            TitleTool1.Add("费别维护", "");
            if (!IsPostBack)
            {
                txt_Flag.Text = "";
                // txt_Flag holds the mode, "Add" or "Update"; Save branches on it and does nothing
                // for any other value.
                txt_Flag.Text = "Add";

                ArrayList al_contion = new ArrayList();
                al_contion.Add("HospitalID='" + strHospitalID + "'");
                // The condition list is kept in ViewState so sorting, saving and deleting rebuild
                // the same query on postback.
                ViewState["str_arr"] = al_contion;
                string strSql = Get_SQL(strTableName, al_contion);

                // Save, Delete and Sorting read SortExpression with ToString, so these keys must
                // exist before any postback.
                ViewState["SortExpression"] = "No";
                ViewState["SortDirection"] = "asc";
                string order = ViewState["SortExpression"].ToString();
                string orderType = ViewState["SortDirection"].ToString();

                Bind(strSql, order, orderType);
                ViewState["Page_Index"] = 0;
                sgv1.PageIndex = (int)ViewState["Page_Index"];
                // Next number is max(No)+1 for this hospital, e.g. max 7 gives 8.
                txtNum.Text = getMaxNum().ToString();  //获取最大序号
            }
            
            // Runs after the first-load bind, so with no session the grid is bound with
            // HospitalID='' and the message still shows.
            if (strHospitalID == "")
            {
                lb_mx.Text = "时间已超时，请重新登录！";
            }
            
        }

        /// <summary>
        /// 绑定显示GridView
        /// </summary>
        /// <param name="strSQL">字符串，Sql语句</param>
        /// <param name="order">字符串,根据哪一列的数据进行排序</param>
        /// <param name="orderType">字符串：规定排序方式，asc：升序，des：降序</param>
        /// 返回值：无
        private void Bind(string strSQL, string order, string orderType)
        {
            CreateObjSrcPara(objSrcGridView, strSQL, order, orderType);
        }

        /// <summary>
        ///对ObjectDataSource对象进行赋值
        /// </summary>
        /// <param name="objSrc">ObjectDataSource对象</param>
        /// <param name="strSQL">字符串，Sql语句</param>
        /// <param name="order">字符串,根据哪一列的数据进行排序</param>
        /// <param name="orderType">字符串：规定排序方式，asc：升序，des：降序</param>
        /// 返回值：无
        public void CreateObjSrcPara(ObjectDataSource objSrc, String strSQL, string order, string orderType)
        {
            objSrc.SelectParameters.Clear();
            // ObjectDataSource matches parameters by name, so strSQL, order and orderType must
            // match the signature of GetOnePageData.
            objSrc.SelectMethod = "GetOnePageData";

            //查询数据的参数名称不能改
            Parameter pe_strSql = new Parameter("strSQL", TypeCode.String);
            Parameter pe_order = new Parameter("order", TypeCode.String);
            Parameter pe_orderType = new Parameter("orderType", TypeCode.String);

            objSrc.SelectParameters.Add(pe_strSql);
            objSrc.SelectParameters.Add(pe_order);
            objSrc.SelectParameters.Add(pe_orderType);

            pe_strSql.DefaultValue = strSQL;
            pe_order.DefaultValue = order;
            pe_orderType.DefaultValue = orderType;
        }

        //点击GridView栏位
        protected void sgv1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "DoubleClick")
            {
                // A double-click goes to the edit handler, so its CommandArgument must be a row
                // index as well.
                btnUpdate_Command(sender, e);
            }
        }

        //点击GridView标题栏
        protected void sgv1_Sorting(object sender, GridViewSortEventArgs e)
        {
            ViewState["SortExpression"] = e.SortExpression;

            // Direction flips on every header click, even when a different column is clicked.
            if (ViewState["SortDirection"] == null)
            {
                ViewState["SortDirection"] = "asc";
            }
            else
            {
                if (ViewState["SortDirection"].ToString() == "asc")
                {
                    ViewState["SortDirection"] = "desc";
                }
                else
                {
                    ViewState["SortDirection"] = "asc";
                }
            }
            
            string strSql = Get_SQL(strTableName, ViewState["str_arr"] as ArrayList);
            
            string order = ViewState["SortExpression"].ToString();
            string orderType = ViewState["SortDirection"].ToString();
            Bind(strSql, order, orderType);
        }


        protected void sgv_Sorted(object sender, EventArgs e)
        {
            // Sorting resets the page, so the page saved in PageIndexChanging is restored here.
            if (ViewState["Page_Index"] != null)
                sgv1.PageIndex = (int)ViewState["Page_Index"];
            else
                sgv1.PageIndex = 0;
        }
        //GridView分页控制
        protected void sgv1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            sgv1.PageIndex = e.NewPageIndex;
            ViewState["Page_Index"] = e.NewPageIndex;
        }

        //修改
        protected void btnUpdate_Command(object sender, CommandEventArgs e)
        {
            // Maps the row index to a row on the current page, e.g. PageSize 10 and argument 23
            // give row 3; an index already below PageSize is unchanged.
            int rowNum = Convert.ToInt32(e.CommandArgument);
            int pageCount = Convert.ToInt32(sgv1.PageSize);
            int rownumber = rowNum % pageCount;
            hidValue.Value = "1";
            // Cells are read by position, so the indexes follow the grid's column order; "&nbsp;"
            // is what an empty bound cell renders.
            txt_Fee.Text = sgv1.Rows[rownumber].Cells[0].Text.Replace("&nbsp;", "").Trim();
            // Fee type is the key of the update condition, so it is locked while editing.
            txt_Fee.Enabled = false;
            txtNum.Text = sgv1.Rows[rownumber].Cells[1].Text.Replace("&nbsp;", "").Trim();
            string strFlag = sgv1.Rows[rownumber].Cells[2].Text.Replace("&nbsp;", "").Trim();
            string strArrearageFlag = sgv1.Rows[rownumber].Cells[3].Text.Replace("&nbsp;", "").Trim();
            //修改显示
            //是否vip患者
            if (strFlag == "1")
            {
                this.chb_VIP_Flag.Checked = true;
            }
            else
            {
                this.chb_VIP_Flag.Checked = false;
            }
            //是否允许欠费
            if (strArrearageFlag == "允许")
            {
                chk_ArrearageFlag.Checked = true;
            }
            else
            {
                chk_ArrearageFlag.Checked = false;
            }
            //价格比例
            txtNumerator.Text = sgv1.Rows[rownumber].Cells[4].Text.Replace("&nbsp;", "").Trim();  //分子
            txtDenominator.Text = sgv1.Rows[rownumber].Cells[5].Text.Replace("&nbsp;", "").Trim();  //分母

            strFlag = sgv1.Rows[rownumber].Cells[6].Text.Replace("&nbsp;", "").Trim();  //优先标志
            // Item 0 is the blank choice; codes 0,1,2,3,9 map to items 1 to 5, so the dropdown's
            // item order must match.
            if (strFlag == "0")
            {
                ddl_PriorityFlag.SelectedIndex = 1;
            }
            else if (strFlag == "1" )
            {
                ddl_PriorityFlag.SelectedIndex = 2;
            }
            else if (strFlag == "2")
            {
                ddl_PriorityFlag.SelectedIndex = 3;
            }
            else if (strFlag == "3")
            {
                ddl_PriorityFlag.SelectedIndex = 4;
            }
            else if (strFlag == "9")
            {
                ddl_PriorityFlag.SelectedIndex = 5;
            }
            else
            {
                ddl_PriorityFlag.SelectedIndex = 0;
            }
            strFlag = sgv1.Rows[rownumber].Cells[9].Text.Replace("&nbsp;", "").Trim();  //价格标志
            // There is no price code 2: codes 0,1,3,9 map to items 1 to 4.
            if (strFlag == "0")
            {
                ddl_PriceFavourable.SelectedIndex = 1;
            }
            else if (strFlag == "1")
            {
                ddl_PriceFavourable.SelectedIndex = 2;
            }
            else if (strFlag == "3")
            {
                ddl_PriceFavourable.SelectedIndex = 3;
            }
            else if (strFlag == "9")
            {
                ddl_PriceFavourable.SelectedIndex = 4;
            }
            else
            {
                ddl_PriceFavourable.SelectedIndex = 0;
            }

            strFlag = sgv1.Rows[rownumber].Cells[11].Text.Replace("&nbsp;", "").Trim();  //打印标志
            // Codes 1,2,3 map to items 1 to 3 and code 0 to item 4.
            if (strFlag == "1")
            {
                ddl_Print.SelectedIndex = 1;
            }
            else if (strFlag == "2")
            {
                ddl_Print.SelectedIndex = 2;
            }
            else if (strFlag == "3")
            {
                ddl_Print.SelectedIndex = 3;
            }
            else if (strFlag == "0")
            {
                ddl_Print.SelectedIndex = 4;
            }
            else
            {
                ddl_Print.SelectedIndex = 0;
            }
            //费别限制 1：项目数；2：门诊必用药最大天数，3：慢性病必用药最大天数，4：急诊必用药最大天数，5：药剂限价
            //1:项目数
            txt_ItemLimit.Text = sgv1.Rows[rownumber].Cells[15].Text.Replace("&nbsp;", "").Trim();
            //2：门诊必用药最大天数
            txt_OutpDayLimit.Text = sgv1.Rows[rownumber].Cells[16].Text.Replace("&nbsp;", "").Trim();
            //3：慢性病必用药最大天数
            txt_ChronicDayLimit.Text = sgv1.Rows[rownumber].Cells[17].Text.Replace("&nbsp;", "").Trim();
            //4：急诊必用药最大天数
            txt_EmergencyDayLimit.Text = sgv1.Rows[rownumber].Cells[18].Text.Replace("&nbsp;", "").Trim(); 
            //5：药剂限价
            txt_RecipeCostLimit.Text = sgv1.Rows[rownumber].Cells[19].Text.Replace("&nbsp;", "").Trim();
  

            txt_PrepayLimit.Text = sgv1.Rows[rownumber].Cells[13].Text.Replace("&nbsp;", "").Trim();
            txt_PrepayRatio.Text = sgv1.Rows[rownumber].Cells[14].Text.Replace("&nbsp;", "").Trim();
            Txt_MaxMedicationAdvance.Text = sgv1.Rows[rownumber].Cells[20].Text.Replace("&nbsp;", "").Trim();
            Txt_InputSettleDeadline.Text = sgv1.Rows[rownumber].Cells[21].Text.Replace("&nbsp;", "").Trim();
            pym.Text = sgv1.Rows[rownumber].Cells[22].Text.Replace("&nbsp;", "").Trim();
            wbm.Text = sgv1.Rows[rownumber].Cells[23].Text.Replace("&nbsp;", "").Trim();
            txt_Flag.Text = "";//修改操作
            txt_Flag.Text = "Update";

            // Runs the page's client check() after the form is filled.
            Page.RegisterStartupScript("reflash", "<script>check();</script>");

        }

        //刷新
        protected void btnReset_Click(object sender, EventArgs e)
        {
            reset();
        }

        //保存
        protected void btn_Save_Click(object sender, EventArgs e)
        {
            // Without a hospital ID the update and duplicate check would target HospitalID=''.
            if (strHospitalID == "")
            {
                lb_mx.Text = "时间已超时，请重新登录！";
                return;
            }
            if (txt_Fee.Text.Trim() == "")
            {
                lb_mx.Text = "请输入费别";
                return;
            }

            Hashtable ht = new Hashtable();   //修改操作，传唯一条件

            ht.Add("FeeType", txt_Fee.Text.Trim());
            ht.Add("No", txtNum.Text.Trim());
            ht.Add("PriceNumerator", this.txtNumerator.Text.Trim());
            ht.Add("PriceDenominator", this.txtDenominator.Text.Trim());
            
            //VIP患者
            if (this.chb_VIP_Flag.Checked)
            {
                ht.Add("VIPFlag", "1");
            }
            else
            {
                ht.Add("VIPFlag", "0");
            }
            // PrepayLimit and PrepayRatio go into ht only when arrears are not allowed; an empty
            // box there sends null.
            if (chk_ArrearageFlag.Checked)
            {
                ht.Add("ArrearageFlag", "1");
            }
            else
            {
                ht.Add("ArrearageFlag", "0");

                if (this.txt_PrepayLimit.Text.Trim() != "")
                    ht.Add("PrepayLimit", txt_PrepayLimit.Text.Trim());
                else
                    ht.Add("PrepayLimit", null);

                if (txt_PrepayRatio.Text.Trim() != "")
                    ht.Add("PrepayRatio", txt_PrepayRatio.Text.Trim());
                else
                    ht.Add("PrepayRatio", null);
            }
            // Index 0 is the blank choice and is saved as null.
            if (ddl_PriorityFlag.SelectedIndex > 0)
            {
                ht.Add("PriorityFlag", ddl_PriorityFlag.SelectedValue.Trim());
            }
            else
                ht.Add("PriorityFlag", null);

            if (ddl_PriceFavourable.SelectedIndex > 0)
            {
                ht.Add("PriceFlag", ddl_PriceFavourable.SelectedValue.Trim());
            }
            else
                ht.Add("PriceFlag", null);

            if (ddl_Print.SelectedIndex > 0)
            {
                ht.Add("InvoicePrintFlag", ddl_Print.SelectedValue.Trim());
            }
            else
                ht.Add("InvoicePrintFlag", null);
            //费别限制
            ht.Add("ItemLimit", txt_ItemLimit.Text.Trim());
            ht.Add("OutpDayLimit", txt_OutpDayLimit.Text.Trim());
            ht.Add("ChronicDayLimit", txt_ChronicDayLimit.Text.Trim());
            ht.Add("EmergencyDayLimit", txt_EmergencyDayLimit.Text.Trim());
            ht.Add("RecipeCostLimit", txt_RecipeCostLimit.Text.Trim());
            ht.Add("MaxMedicationAdvance", Txt_MaxMedicationAdvance.Text.Trim());
            
            ht.Add("PhoneticCode", this.pym.Text.Trim());
            ht.Add("WangCode", wbm.Text.Trim());
            ht.Add("HospitalID", strHospitalID);  //医院ID
            ht.Add("InputSettleDeadline", this.Txt_InputSettleDeadline.Text);

            // Quotes in the fee type are doubled for the SQL literal; splitting on ',' gives the
            // two update conditions.
            string[] Condition = ("FeeType='" + txt_Fee.Text.Trim().Replace("'", "''") + "', HospitalID='" + strHospitalID + "'").Split(',');//修改条件

            if (txt_Flag.Text == "Update")
            {
                if (DAL.DataOper.UpdateTable(strTableName, ht, Condition))
                {
                    lb_mx.Text = "修改成功！";
                }
                else
                {
                    lb_mx.Text = "修改失败！";
                }
            }
            else if (txt_Flag.Text == "Add")
            {
                // Duplicates are checked only on Add, by hospital and fee type.
                if (!existOrNot())  //数据库是否已存在费别
                {
                    if (BLL.Admin.FeeManage.InsertTable(strTableName, ht))
                    {
                        lb_mx.Text = "保存成功！";
                    }
                    else
                        lb_mx.Text = "保存失败！";
                }
                else
                {
                    lb_mx.Text = "该费别已存在，添加失败！";
                }
            }
            //刷新重绑GridView

             string strSql = Get_SQL(strTableName, ViewState["str_arr"] as ArrayList);

             string order = ViewState["SortExpression"].ToString();
             string orderType = ViewState["SortDirection"].ToString();
             Bind(strSql, order, orderType);
             // Runs after the rebind: it returns the mode to "Add" and recomputes the next number,
             // so the new row is counted.
             reset();

         }



        /// <summary>
        /// 刷新输入框
        /// </summary>
        private void reset()
        {
            txt_Fee.Enabled = true;
            txt_Fee.Text = "";
            txtNumerator.Text = "";
            txtDenominator.Text = "";
            chb_VIP_Flag.Checked = false;
            chk_ArrearageFlag.Checked = false;
            ddl_PriceFavourable.SelectedIndex = 0;
            ddl_Print.SelectedIndex = 0;
            ddl_PriorityFlag.SelectedIndex = 0;
            txtNum.Text = getMaxNum().ToString();
            pym.Text = "";
            wbm.Text = "";
            txt_Flag.Text = "";
            Txt_InputSettleDeadline.Text = "";
            txt_ItemLimit.Text = "";
            txt_OutpDayLimit.Text = "";
            txt_ChronicDayLimit.Text = "";
            txt_EmergencyDayLimit.Text = "";
            txt_RecipeCostLimit.Text = "";
            txt_PrepayLimit.Text = "";
            txt_PrepayRatio.Text = "";
            Txt_MaxMedicationAdvance.Text = "";
            txt_Flag.Text = "Add";
        }

        //删除
        protected void btnDel_Command(object sender, CommandEventArgs e)
        {
            if (strHospitalID == "")
            {
                lb_mx.Text = "时间已超时，请重新登录！";
                return;
            }
            int rowNum = Convert.ToInt32(e.CommandArgument);
            int pageCount = Convert.ToInt32(sgv1.PageSize);
            int rownumber = rowNum % pageCount;
            // Only the fee type is read; the delete is limited to this hospital by the second
            // condition.
            string str = sgv1.Rows[rownumber].Cells[0].Text.Replace("&nbsp", "").Trim();   //获取选中费别，删除

            //多删除条件
            string[] arr = { "FeeType='" + str.Replace("'", "''") + "'", "HospitalID='"+strHospitalID+"'" };
            if (BLL.BLL.DelData(strTableName, arr))
            {
                lb_mx.Text = "删除成功！";
            }
            else
                lb_mx.Text = "删除失败！";

            string strSql = Get_SQL(strTableName, ViewState["str_arr"] as ArrayList);

            string order = ViewState["SortExpression"].ToString();
            string orderType = ViewState["SortDirection"].ToString();
            Bind(strSql, order, orderType);
            reset();
        }


        /// <summary>
        /// 组合Sql语句
        /// </summary>
        /// <param name="strTable">表名称</param>
        /// <param name="AL">条件集合对象</param>
        /// <returns>返回Sql字符串</returns>
        private string Get_SQL(string strTable, ArrayList AL)
        {
            string[] TableName = { strTable };  //表名称
            // ArrearageFlag is aliased to its text, so the grid shows "允许"/"不允许", which
            // btnUpdate_Command compares against.
            string[] Field ={
                                "FeeType",   //费别
                                "No",      //序号
                                "PriceNumerator",  //价格比例分子
                                "PriceDenominator",  //价格比例分母
                                "PriorityFlag",    //优先标志
                                "case PriorityFlag when '0' then '普通' when '1' then '优先门诊' when '2' then '优先门诊、住院' when '3' then '优先住院' when '9' then '优先其他' end as PriorityFlag_text",
                                "VIPFlag",    //vip患者
                                "case VIPFlag when '0' then '否' when '1' then '是' end as VIPFlag_text",
                                "PriceFlag",    //价格标志
                                "case PriceFlag when '0' then '适用标准价格' when '1' then '适用优惠价格' when '3' then 'VIP价' when '9' then '适用按收费比例收费' end as PriceFlag_text",
                                "InvoicePrintFlag",  //打印方式
                                "case InvoicePrintFlag when '1' then '只打印门诊发票' when '2' then '打印门诊发票与住院发票' when '3' then '只打印住院发票' when '0' then '不打印' end as InvoicePrintFlag_text",
                                "PrepayLimit",  //预交金限额
                                "PrepayRatio",  //预交金比例
                                "ItemLimit",
                                "OutpDayLimit",
                                "ChronicDayLimit",
                                "EmergencyDayLimit",
                                "RecipeCostLimit",
                                "PhoneticCode",
                                "WangCode",
                                "HospitalID",
                                "InputSettleDeadline",   //付费期限
                                "case ArrearageFlag when '0' then '不允许' when '1' then '允许' end as ArrearageFlag",
                                "MaxMedicationAdvance"
                                  };//表字段

            return BLL.DBSelect.GetSqlByCondition(TableName, Field, AL);
        }


        /// <summary>
        /// 判断数据库中是否已经存在该费别
        /// </summary>
        /// <returns></returns>
        private bool existOrNot()
        {
            string[] TableName = { strTableName };  //表名称
            ArrayList AL = new ArrayList();
            // Quotes in the fee type are doubled so the lookup matches what Save writes.
            AL.Add("HospitalID='"+strHospitalID+"'");
            AL.Add("FeeType='" + txt_Fee.Text.Trim().Replace("'", "''") + "'");
            return BLL.BLL.ExistOrNot(TableName, AL);
        }
        
        /// <summary>
        /// 获取最大序号
        /// </summary>
        /// <returns></returns>
        private int getMaxNum()
        {
            string strTable = strTableName;
            string[] TableName = { strTable };  //表名称
            // Evaluated only over this hospital's rows by the condition below.
            string[] Field = { "max(No)+1" };  //表字段
            ArrayList AL = new ArrayList();
            AL.Add("HospitalID='" + strHospitalID + "'");
            string strSql = BLL.DBSelect.GetSqlByCondition(TableName, Field, AL);
            return BLL.BLL.getMaxNum(strSql);
        }
    }
}
