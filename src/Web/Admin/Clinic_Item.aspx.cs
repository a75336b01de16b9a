/*
 * Maintains a hospital's clinical treatment items: a grid lists Clinic_Item rows scoped to the
 * session's HospitalID, a search panel narrows them, and an edit form is filled from a grid row
 * and saved back. The grid is not bound directly; each query is turned into a SQL string and
 * handed to objSrcGridView as parameters for its GetOnePageData select method. ViewState carries
 * the current WHERE conditions (str_arr), sort column, sort direction and page index between
 * postbacks, so sorting, saving and deleting all rebuild the same query. hidIsModify picks insert
 * or update on save, and the old key (class, code, specification, unit) is held in lab_OldValue,
 * lab_Code and the two hidden text boxes. Saving writes Clinic_Item and Clinic_Item_Name in one
 * batch, and deleting removes matching rows from three tables.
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
using BLL;

namespace Web.Admin
{  
    public class Clinic_Item : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        /// <summary>
        /// Holds the specification of the row loaded for editing, so an update can still find the
        /// record after the visible field is changed.
        /// </summary>
        protected TextBox txt_Specification_Hid;
        protected TextBox txt_Unit_Hid;
        protected TextBox txt_000;
        protected Web.UserCtrl.TitleTool TitleTool1;
        protected LinkButton btn_refresh;
        protected LinkButton lbtn_Add;
        protected LinkButton btn_Save;
        /// <summary>
        /// Set to "1" when a grid row is loaded for editing, so save issues UPDATEs; any other
        /// value makes save INSERT a new item.
        /// </summary>
        protected HtmlInputHidden hidIsModify;
        protected DropDownList ddl_Type_S;
        protected AjaxControlToolkit.ListSearchExtender ddl_Unit_ListSearchExtender;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox txt_Code_S;
        protected AjaxControlToolkit.AutoCompleteExtender acName;
        protected TextBox txt_Name_S;
        protected RadioButton rad_Indistinct;
        protected RadioButton rad_Exact;
        protected DropDownList ddl_Type;
        /// <summary>
        /// Holds the class code of the row loaded for editing; with lab_Code and the hidden spec
        /// and unit boxes it forms the old key in update conditions.
        /// </summary>
        protected Label lab_OldValue;
        protected AjaxControlToolkit.ListSearchExtender ListSearchExtender1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txt_Code;
        protected Label lab_Code;
        protected HtmlInputText txt_Name;
        protected HtmlInputHidden txt_Name_New;
        /// <summary>
        /// Hidden values that save writes to Clinic_Item_Name as PhoneticCode and WangCode.
        /// </summary>
        protected HtmlInputHidden pym;
        protected HtmlInputHidden wbm;
        protected TextBox txt_Specification;
        protected TextBox txt_Unit;
        protected Label lb_mx;
        protected YYControls.SmartGridView sgv1;
        protected ObjectDataSource objSrcGridView;

        /// <summary>
        /// Filled from the session at the start of every request and put into every WHERE condition
        /// to scope rows to one hospital; stays empty when the session has no HospitalID.
        /// </summary>
        private string strHospitalID = "";
        /// <summary>
        /// Main table for the grid, inserts, updates, deletes and duplicate checks;
        /// Clinic_Item_Name and Price_VS_Clinic are named inline where they are used.
        /// </summary>
        private string strTableName = "Clinic_Item";
        /// <summary>
        /// Runs before any control event handler, so strHospitalID is set by the time sorting,
        /// saving or deleting builds its SQL.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["HospitalID"] != null)
            {
                strHospitalID = Session["HospitalID"].ToString();
            }
            // Registers the page type with AjaxPro so client script can call methods marked with
            // AjaxMethodAttribute, such as isExistItemNum.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Clinic_Item));
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Clinic_Item));
            // Cleared on each request so that only a message set during this request is shown.
            lb_mx.Text = "";
            TitleTool1.Add("临床诊疗项目维护", "");
            // First load only: the hospital-only condition list is stored in ViewState["str_arr"],
            // and later handlers rebuild the grid query from it together with the stored sort and
            // page index.
            if (!IsPostBack)
            {
                ArrayList al = new ArrayList();               
                al.Add("HospitalID='" + strHospitalID + "'");
                ViewState["str_arr"] = al;
                string sqlstr = Get_SQL2(strTableName, ViewState["str_arr"] as ArrayList);
                ViewState["SortExpression"] = "ClinicClass";
                ViewState["SortDirection"] = "asc";
                string SortExpression = ViewState["SortExpression"].ToString();
                string SortDirection = ViewState["SortDirection"].ToString();
                Bind(sqlstr, SortExpression, SortDirection);
                ViewState["Page_Index"] = 0;
                sgv1.PageIndex = (int)ViewState["Page_Index"];
                bind_ddl_Type();
            }
            // Event handlers run after Page_Load and may replace this message with their own.
            if (strHospitalID == "")
            {
                lb_mx.Text = "时间已超时，请重新登录！";
            }
        }
        /// <summary>
        /// 绑定类型下拉框
        /// </summary>
        private void bind_ddl_Type()
        {
            // Fills the search and edit class dropdowns from G_B_Clinic_Class for this hospital.
            // Each option gets wangCode and phoneticCode attributes for the client. Item
            // attributes are not saved in view state and DataBind resets the selection, so
            // handlers call this again before re-rendering or selecting a class.
            DataTable dt = new DataTable();
            ArrayList al = new ArrayList();
            al.Add("HospitalID='" + strHospitalID + "'");
            string strSql = Get_SQL("G_B_Clinic_Class", al);
            dt = BLL.BLL.getDataTable(strSql);
            ddl_Type_S.DataSource = dt;
            ddl_Type_S.DataTextField = "ClassName";
            ddl_Type_S.DataValueField = "ClassCode";
            ddl_Type_S.DataBind();
            // Item i lines up with row i here because the placeholder is inserted only after the
            // loop.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ddl_Type_S.Items[i].Attributes.Add("wangCode", dt.Rows[i]["wangCode"].ToString());
                ddl_Type_S.Items[i].Attributes.Add("phoneticCode", dt.Rows[i]["phoneticCode"].ToString());
            }
            // Placeholder with an empty value at index 0; btn_Save_Click treats SelectedIndex 0 as
            // no class chosen.
            ListItem li = new ListItem("请选择... ", "");
            ddl_Type_S.Items.Insert(0, li);
            ddl_Type_S.Items[0].Attributes.Add("wangCode", "");
            ddl_Type_S.Items[0].Attributes.Add("phoneticCode", "");

            ddl_Type.DataSource = dt;
            ddl_Type.DataTextField = "ClassName";
            ddl_Type.DataValueField = "ClassCode";
            ddl_Type.DataBind();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ddl_Type.Items[i].Attributes.Add("wangCode", dt.Rows[i]["wangCode"].ToString());
                ddl_Type.Items[i].Attributes.Add("phoneticCode", dt.Rows[i]["phoneticCode"].ToString());
            }
            ddl_Type.Items.Insert(0, li);
            ddl_Type.Items[0].Attributes.Add("wangCode", "");
            ddl_Type.Items[0].Attributes.Add("phoneticCode", "");
        }
        /// <summary>
        /// 绑定Gridview
        /// </summary>
        private void Bind(string strSQL, string order, string orderType)
        {
            // Only sets the data source parameters; the grid fetches rows through objSrcGridView
            // when it data-binds.
            CreateObjSrcPara(objSrcGridView, strSQL, order, orderType);
        }
        /// <summary>
        /// 主功能块
        /// </summary>
        public void CreateObjSrcPara(ObjectDataSource objSrc, string strSQL, string order, string orderType)
        {
            // Clearing first keeps repeated calls from piling up duplicate parameters.
            // GetOnePageData receives the SQL text, the ORDER BY column list and the direction,
            // each passed as a parameter DefaultValue.
            objSrc.SelectParameters.Clear();
            objSrc.SelectMethod = "GetOnePageData";
            Parameter p1 = new Parameter("strSQL", System.TypeCode.String);
            Parameter p2 = new Parameter("order", System.TypeCode.String);
            Parameter p3 = new Parameter("orderType", System.TypeCode.String);

            objSrc.SelectParameters.Add(p1);
            objSrc.SelectParameters.Add(p2);
            objSrc.SelectParameters.Add(p3);

            p1.DefaultValue = strSQL;
            p2.DefaultValue = order;
            p3.DefaultValue = orderType;
        }
        /// <summary>
        /// 行命令事件
        /// </summary>
        protected void sgv1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // A double-click on a row goes to the same code as the edit button, so its
            // CommandArgument must also be a row number.
            if (e.CommandName == "DoubleClick")
            {
                btnUpdate_Command(sender, e);
            }
        }
        /// <summary>
        /// 排序时重新绑定数据
        /// </summary>
        protected void sgv1_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The direction flips on every sort request, even when a different column is clicked.
            // For example, if the grid is sorted "asc" by ClinicClass, clicking Unit sorts by Unit
            // "desc".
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
            // Rebuilds the query from the conditions saved by the last load or search, so sorting
            // keeps the current filter.
            string sqlstr = Get_SQL2(strTableName, ViewState["str_arr"] as ArrayList);
            string SortExpression = ViewState["SortExpression"].ToString();
            string SortDirection = ViewState["SortDirection"].ToString();
            Bind(sqlstr, SortExpression, SortDirection);
        }
        /// <summary>
        /// 排序后恢复页码
        /// </summary>
        protected void sgv_Sorted(object sender, EventArgs e)
        {
            // Puts the grid back on the page saved by sgv1_PageIndexChanging, or on the first page
            // if none is saved, then rebinds the class dropdowns.
            if (ViewState["Page_Index"] != null)
            {
                sgv1.PageIndex = (int)ViewState["Page_Index"];
            }
            else
            {
                sgv1.PageIndex = 0;
            }
            bind_ddl_Type();
        }
        /// <summary>
        /// 在换页时重新绑定数据
        /// </summary>
        protected void sgv1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new index is also kept in ViewState so that sgv_Sorted can restore it after a
            // sort.
            sgv1.PageIndex = e.NewPageIndex;
            ViewState["Page_Index"] = e.NewPageIndex;

            bind_ddl_Type();
        }

        /// <summary>
        /// Loads a grid row into the edit form. The CommandArgument is a running row number, and
        /// the modulo gives the row on the current page: argument 23 with PageSize 10 gives row 3.
        /// Cells are read by position: 0 class code, 2 item code, 3 name (from the hid_Name label),
        /// 4 specification, 5 unit.
        /// </summary>
        protected void btnUpdate_Command(object sender, CommandEventArgs e)
        {
            //获得当前点击的行
            int index = System.Convert.ToInt32(e.CommandArgument);
            int number = System.Convert.ToInt32(this.sgv1.PageSize);
            int dex = index % number;
            // Rebinding must come before the class is selected, because DataBind resets the
            // selection.
            bind_ddl_Type();

            // If the row's class is not in the list, FindByValue returns null and IndexOf returns
            // -1.
            ddl_Type.SelectedIndex = ddl_Type.Items.IndexOf(ddl_Type.Items.FindByValue(sgv1.Rows[dex].Cells[0].Text.Replace("&nbsp;", "").Trim()));

           
            // The values loaded here become the old key that the update conditions in
            // btn_Save_Click match against.
            lab_OldValue.Text = ddl_Type.SelectedValue;           
            hidIsModify.Value = "1";

            // "copy" loads the same values but stays in insert mode, so saving creates a new item
            // from them.
            if(e.CommandName=="copy")
            {
                hidIsModify.Value = "0";
            }

            // Empty grid cells render as "&nbsp;", which is stripped so that blank fields come
            // through as empty strings.
            txt_Code.Text=sgv1.Rows[dex].Cells[2].Text.Replace("&nbsp;","").Trim();
            lab_Code.Text = txt_Code.Text;
            txt_Name.Value=((Label)sgv1.Rows[dex].Cells[3].FindControl("hid_Name")).Text.Trim() ;
            txt_Name_New.Value = txt_Name.Value; 

            txt_Unit_Hid.Text = sgv1.Rows[dex].Cells[5].Text.Trim().Replace("&nbsp;", "");
            txt_Specification_Hid.Text = sgv1.Rows[dex].Cells[4].Text.Trim().Replace("&nbsp;", "");
            txt_Unit.Text = sgv1.Rows[dex].Cells[5].Text.Trim().Replace("&nbsp;", "");
            txt_Specification.Text = sgv1.Rows[dex].Cells[4].Text.Trim().Replace("&nbsp;", "");
        }

        protected void lbtn_Add_Click(object sender, EventArgs e)
        {
            reset();
        }

        /// <summary>
        /// Returns the form to insert mode. The old-key labels, class, code and name are cleared,
        /// but specification, unit and their hidden copies are left as they are.
        /// </summary>
        private void reset()
        {
            lab_OldValue.Text = "";
            lab_Code.Text = "";
            hidIsModify.Value = "0";
            ddl_Type.SelectedIndex = -1;
            txt_Code.Text = "";
            txt_Name.Value = "";
        }

        /// <summary>
        /// Validates class and code, then runs an update batch (hidIsModify "1") or an insert
        /// batch. Both keep Clinic_Item and its Clinic_Item_Name rows on the same key. On success
        /// or failure of the database call the grid is rebound and the form reset; validation and
        /// duplicate failures return early without rebinding.
        /// </summary>
        protected void btn_Save_Click(object sender, EventArgs e)
        {
            string sqlStr="";
            Hashtable has = new Hashtable();
            if (ddl_Type.SelectedIndex > 0)
            {
                has.Add("ClinicClass", ddl_Type.SelectedValue.Trim());
            }
            else
            {
                lb_mx.Text = "请选择项目分类";
                bind_ddl_Type();
                return;
            }

            if (txt_Code.Text.Trim() == "")
            {
                lb_mx.Text = "请输入项目代码";
                bind_ddl_Type();
                return;
            }


            
            has.Add("ClinicCode", txt_Code.Text.Trim());
            has.Add("ClinicName", txt_Name.Value.Trim());
            has.Add("Specification", txt_Specification.Text);
            has.Add("Unit", txt_Unit.Text);
            has.Add("HospitalID", strHospitalID);
            if (hidIsModify.Value == "1")
            {
                // Locates the old Clinic_Item row by its old key; str_arr1 adds ClinicNo='1' to
                // pick the main name row in Clinic_Item_Name.
                string[] str_arr = 
                { "ClinicClass=" + "'" + SqlValue(lab_OldValue.Text.Trim()) + "'", "ClinicCode=" + "'" + SqlValue(lab_Code.Text.Trim()) + "'", "Specification=" + "'" + SqlValue(txt_Specification_Hid.Text.Trim()) + "'", "Unit=" + "'" + SqlValue(txt_Unit_Hid.Text.Trim()) + "'", "HospitalID='" + strHospitalID + "'" };

                string[] str_arr1 = 
                {"ClinicClass=" + "'" + SqlValue(lab_OldValue.Text.Trim()) + "'", "ClinicCode=" + "'" + SqlValue(lab_Code.Text.Trim()) + "'", "Specification=" + "'" + SqlValue(txt_Specification_Hid.Text.Trim()) + "'", "Unit=" + "'" + SqlValue(txt_Unit_Hid.Text.Trim()) + "'","ClinicNo='1'", "HospitalID='" + strHospitalID + "'"};

                // Built before ClinicNo and the codes are added to has, so the Clinic_Item UPDATE
                // sets only class, code, name, specification, unit and hospital.
                sqlStr = BLL.BLL.getUpdateSQL(strTableName, has, str_arr);
                has.Add("ClinicNo", "1");

                // PhoneticCode and WangCode are set only when non-empty, so blank hidden fields
                // leave the stored codes unchanged.
                if (pym.Value.Trim() != "")
                {
                    has.Add("PhoneticCode", pym.Value.Trim());
                }
                if (wbm.Value.Trim() != "")
                {
                    has.Add("WangCode", wbm.Value.Trim());
                }

                // The statements are joined with ";" and sent as one batch through a single
                // ExecuteNonQuery.
                sqlStr = sqlStr + ";" + BLL.BLL.getUpdateSQL("Clinic_Item_Name", has, str_arr1);

                // The class, code, spec and unit form the key. When any of them changes, the new
                // key is checked for duplicates, and every name row still on the old key is moved to it.
                if (ddl_Type.SelectedValue != lab_OldValue.Text || txt_Code.Text.Trim() != lab_Code.Text
                    || txt_Specification.Text.Trim() != txt_Specification_Hid.Text.Trim() || txt_Unit.Text.Trim() != txt_Unit_Hid.Text.Trim())
                {
                    // The duplicate check runs against Clinic_Item using the new key.
                    ArrayList a_al = new ArrayList();
                    a_al.Add("ClinicClass='" + SqlValue(ddl_Type.SelectedValue.Trim()) + "'");
                    a_al.Add("ClinicCode='" + SqlValue(txt_Code.Text.Trim()) + "'");
                    a_al.Add("Specification='" + SqlValue(txt_Specification.Text.Trim()) + "'");
                    a_al.Add("Unit='" + SqlValue(txt_Unit.Text.Trim()) + "'");
                    a_al.Add("HospitalID='" + strHospitalID + "'");
                    if (existOrNot(a_al))
                    {
                        lb_mx.Text = "记录已存在";
                        bind_ddl_Type();
                        reset();
                        return;
                    }
                    // By now the ClinicNo 1 name row already carries the new key from the
                    // statement above. This third UPDATE sets only the key columns on the name
                    // rows still matching the old key, which moves every other name row.
                    has.Clear();
                    has.Add("ClinicClass",ddl_Type.SelectedValue);
                    has.Add("ClinicCode",txt_Code.Text.Trim());
                    has.Add("Specification",txt_Specification.Text);
                    has.Add("Unit",txt_Unit.Text)  ;
                    has.Add("HospitalID",strHospitalID );
                    sqlStr = sqlStr + ";" + BLL.BLL.getUpdateSQL("Clinic_Item_Name", has, str_arr);
                }
                try
                {
                    // Any positive affected-row count counts as success; specification and unit
                    // are cleared only then.
                    if (BLL.BLL.ExecuteNonQuery(sqlStr) > 0)
                    {
                        lb_mx.Text = "修改成功！";

                        txt_Specification.Text = "";
                        txt_Unit.Text = "";
                    }
                    else
                    {
                        lb_mx.Text = "修改失败！";
                    }
                }
                catch (Exception ex)
                {
                    // Wraps the error with its message and inner exception text, keeping the
                    // original as InnerException.
                    throw new ApplicationException("中科友情提示：" + ex.Message + "\n" + ex.InnerException , ex);
                }
            }
            else
            {
                // Insert path: the duplicate check uses the same five key conditions as the update
                // path.
                ArrayList a_al = new ArrayList();
                a_al.Add("ClinicClass='" + SqlValue(ddl_Type.SelectedValue.Trim()) + "'");
                a_al.Add("ClinicCode='" + SqlValue(txt_Code.Text.Trim()) + "'");
                a_al.Add("Specification='" + SqlValue(txt_Specification.Text.Trim()) + "'");
                a_al.Add("Unit='" + SqlValue(txt_Unit.Text.Trim()) + "'");

                a_al.Add("HospitalID='" + strHospitalID + "'");
                if (existOrNot(a_al))
                {
                    lb_mx.Text = "记录已存在";
                    bind_ddl_Type();
                    reset();
                    return;
                }

                // The Clinic_Item INSERT is built before ClinicNo and the codes are added, so only
                // the name row gets them. PhoneticCode and WangCode are written even when empty.
                sqlStr = BLL.BLL.getInsertSQL(strTableName, has);

                has.Add("ClinicNo", "1");
                has.Add("PhoneticCode", pym.Value.Trim());
                has.Add("WangCode", wbm.Value.Trim());
                sqlStr = sqlStr + ";" + BLL.BLL.getInsertSQL("Clinic_Item_Name", has);
               
                try
                {
                    if (BLL.BLL.ExecuteNonQuery(sqlStr) > 0)
                    {
                        lb_mx.Text = "添加成功";
                        txt_Specification.Text = "";
                        txt_Unit.Text = "";
                    }
                    else
                    {
                        lb_mx.Text = "添加失败！";
                    }
                }
                catch (Exception ex)
                {
                    throw new ApplicationException("中科友情提示：" + ex.Message + "\n" + ex.InnerException, ex);
                }
                // Cleared after every insert attempt so that a later update does not match against
                // a stale old key.
                txt_Specification_Hid.Text = "";
                txt_Unit_Hid.Text = "";
            }
            // Rebinds with the saved conditions and sort so the grid shows the change under the
            // current filter, then returns the form to insert mode.
            sqlStr = Get_SQL2(strTableName, ViewState["str_arr"] as ArrayList);
            string SortExpression = ViewState["SortExpression"].ToString();
            string SortDirection = ViewState["SortDirection"].ToString();
            Bind(sqlStr, SortExpression, SortDirection);
            reset();
        }

        protected void btnDel_Command(object sender, CommandEventArgs e)
        {
            // Uses the same row-number-to-page-row mapping and cell positions as btnUpdate_Command
            // to read the key of the clicked row.
            int index = System.Convert.ToInt32(e.CommandArgument);
            int number = System.Convert.ToInt32(this.sgv1.PageSize);
            int dex = index % number;
            string ClinicClass = sgv1.Rows[dex].Cells[0].Text.Replace("&nbsp", "").Trim();
            string ClinicCode = sgv1.Rows[dex].Cells[2].Text.Replace("&nbsp", "").Trim();
            string Unit = sgv1.Rows[dex].Cells[5].Text.Trim().Replace("&nbsp;", "");
            string Specification = sgv1.Rows[dex].Cells[4].Text.Trim().Replace("&nbsp;", "");
            string[] str_arr = { "ClinicClass=" + "'" + SqlValue(ClinicClass) + "'", "ClinicCode=" + "'" + SqlValue(ClinicCode) + "'"
                                     , "Specification=" + "'" + SqlValue(Specification) + "'", "Unit=" + "'" + SqlValue(Unit) + "'"
                                     , "HospitalID" + "='" + strHospitalID + "'" };
            delete(str_arr);
        }
        /// <summary>
        /// 删除方法
        /// </summary>
        private void delete(string[] strArr)
        {
            // Deletes rows matching the same key conditions from Clinic_Item, Price_VS_Clinic and
            // Clinic_Item_Name in one batch, so those column names must exist in all three tables.
            // The grid is then rebound and the form reset.
            string sqlStr = "";
            sqlStr = sqlStr + BLL.BLL.getDeleteSQL(strTableName, strArr);
            sqlStr = sqlStr + ";" + BLL.BLL.getDeleteSQL("Price_VS_Clinic", strArr);
            sqlStr = sqlStr + ";" + BLL.BLL.getDeleteSQL("Clinic_Item_Name", strArr);

            if (BLL.BLL.ExecuteNonQuery(sqlStr) > 0)
            {
                lb_mx.Text = "删除成功！";
            }
            else
            {
                lb_mx.Text = "删除失败！";
            }

            sqlStr = Get_SQL2(strTableName, ViewState["str_arr"] as ArrayList);
            string SortExpression = ViewState["SortExpression"].ToString();
            string SortDirection = ViewState["SortDirection"].ToString();
            Bind(sqlStr, SortExpression, SortDirection);
            reset();
            bind_ddl_Type();
        }
        /// <summary>
        /// 刷新Button的事件
        /// </summary>
        protected void btn_refresh_Click(object sender, EventArgs e)
        {
            // Builds new filter conditions from the search panel. A blank field adds no condition,
            // and the hospital condition is always added. The name filter is an exact match or a
            // LIKE '%text%' match, depending on which radio button is checked, and is skipped when
            // neither is checked.
            ArrayList al = new ArrayList();
            if (ddl_Type_S.SelectedIndex > 0)
            {
                al.Add("ClinicClass='" + SqlValue(ddl_Type_S.SelectedValue.Trim()) + "'");
            }
            if (txt_Code_S.Text.Trim() != "")
            {
                al.Add("ClinicCode='" + SqlValue(txt_Code_S.Text.Trim()) + "'");
            }
            if (txt_Name_S.Text.Trim() != "" && rad_Exact.Checked == true)
            {
                al.Add("ClinicName='" + SqlValue(txt_Name_S.Text.Trim()) + "'");
            }
            else if (txt_Name_S.Text.Trim() != "" && rad_Indistinct.Checked == true)
            {
                al.Add("ClinicName like '%" + SqlValue(txt_Name_S.Text.Trim()) + "%'");
            }
            al.Add("HospitalID='" + strHospitalID + "'");
            // The conditions and sort are saved so that later sorting, saving and deleting repeat
            // this search. The ORDER BY becomes two columns, both ascending.
            ViewState["str_arr"] = al;
            ViewState["SortExpression"] = "ClinicClass, ClinicCode";
            ViewState["SortDirection"] = "asc";
            // Get_SQL3 produces the same column list as Get_SQL2; the page index goes back to 0
            // because the result set has changed.
            string sqlstr = Get_SQL3("Clinic_Item", ViewState["str_arr"] as ArrayList);
            Bind(sqlstr, "ClinicClass, ClinicCode", "asc");
            ViewState["Page_Index"] = 0;
            sgv1.PageIndex = (int)ViewState["Page_Index"];
            bind_ddl_Type();
        }
        #region Sql
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlValue(string value)
        {
            // Doubles single quotes so a value can sit inside a quoted SQL literal: a'b becomes
            // a''b. Null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 取得SQL语句
        /// </summary>
        /// <param name="strTable">表名</param>
        /// <param name="AL">条件集合</param>
        private string Get_SQL(string strTable, ArrayList AL)
        {
            // Selects every column of the given table under the given conditions.
            string[] sqlTableArr1 = new string[] { strTable };
            string[] sqlQueryArr1 = new string[] { "*" };

            return BLL.DBSelect.GetSqlByCondition(sqlTableArr1, sqlQueryArr1, AL);
        }
        /// <summary>
        /// 取得用于重新查询的SQL语句
        /// </summary>
        private string Get_SQL3(string strTableName, ArrayList AL)
        {
            string[] sqlTableArr1 = new string[] { strTableName };
            // ClassName comes from a correlated subquery that looks up the class name matching the
            // row's class code and hospital. These aliases are the columns the grid reads.
            string[] sqlQueryArr1 = new string[] {"ClinicClass",
                                                  "ClassName=(select ClassName from G_B_Clinic_Class where ClinicClass=ClassCode and G_B_Clinic_Class.HospitalID = Clinic_Item.HospitalID)",
                                                  "ClinicCode","ClinicName",
                                                  "Specification","Unit","HospitalID","tempRowNumber" };
            return BLL.DBSelect.GetSqlByCondition(sqlTableArr1, sqlQueryArr1, AL);
        }
        /// <summary>
        /// 取得用于新建查询的SQL语句
        /// </summary>
        private string Get_SQL2(string strTableName, ArrayList AL)
        {
            string[] sqlTableArr1 = new string[] { strTableName };
            string[] sqlQueryArr1 = new string[] { "ClinicClass", 
                    "ClassName=(select ClassName from G_B_Clinic_Class where ClinicClass=ClassCode and G_B_Clinic_Class.HospitalID = Clinic_Item.HospitalID)",
                            "ClinicCode","ClinicName", 
                            "Specification","Unit","HospitalID","tempRowNumber" };

            return BLL.DBSelect.GetSqlByCondition(sqlTableArr1, sqlQueryArr1, AL);
        }
        #endregion
        /// <summary>
        /// 取得Price_VS_Clinic表数据
        /// </summary>
        public static DataTable Get_Price_VS_Clinic(ArrayList ArrCondition)
        {
            // Lists the price links of clinical items. PriceID joins price class, code, spec, unit
            // and hospital with '$' separators, and ClinicID concatenates the clinic key columns
            // without separators. LEFT JOINs keep a link even when the price class or price list
            // row is missing, with ClassName and Name null.
            string strSql = "";
            strSql += " Select distinct (Price_VS_Clinic.PriceClass+'$'+ Price_VS_Clinic.PriceCode+'$'+Price_VS_Clinic.PriceSpec+'$'+ Price_VS_Clinic.PriceUnit+'$'+Price_VS_Clinic.HospitalID+'$') as PriceID "
                 + ", (Price_VS_Clinic.ClinicClass+Price_VS_Clinic.ClinicCode+ Price_VS_Clinic.Specification+ Price_VS_Clinic.Unit+Price_VS_Clinic.HospitalID) as ClinicID "
                 + ", Price_VS_Clinic.PriceNo ,PriceCode, Price_VS_Clinic.ClinicClass , Price_VS_Clinic.ClinicCode "
                 + ", Price_VS_Clinic.Specification, Price_VS_Clinic.Unit, G_B_Price_Class.ClassName "
                 + ", price_list.Name , Price_VS_Clinic.PriceSpec , Price_VS_Clinic.PriceUnit "
                 + ", Price_VS_Clinic.PriceAmount from Price_VS_Clinic Left JOIN G_B_Price_Class ON Price_VS_Clinic.PriceClass = G_B_Price_Class.ClassCode AND Price_VS_Clinic.HospitalID = G_B_Price_Class.HospitalID "
                 + "Left JOIN price_list ON Price_VS_Clinic.PriceClass = price_list.Class AND Price_VS_Clinic.PriceCode = price_list.Code" +
                 "  AND Price_VS_Clinic.HospitalID = price_list.HospitalID ";
            string strWhere = "";
            if (ArrCondition != null)
            {
                IEnumerator myEnumerator = ArrCondition.GetEnumerator();
                // Each condition is followed by " and ", and the last five characters drop the
                // trailing one: ["a='1'", "b='2'"] gives "a='1' and b='2'". A null or empty list
                // adds no WHERE clause.
                while (myEnumerator.MoveNext())
                    strWhere = strWhere + Convert.ToString(myEnumerator.Current) + " and ";
                if (strWhere.Length > 0) strWhere = strWhere.Substring(0, strWhere.Length - 5);
            }
            if (strWhere != "") strSql = strSql + " where " + strWhere;
            try
            {
                // Database errors are wrapped with their message and inner exception text, keeping
                // the original exception as InnerException.
                return DAL.CBase.myDataTable(strSql);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("中科友情提示：" + ex.Message + "\n" + ex.InnerException , ex);
            }
        }
        /// <summary>
        /// 验证记录是否存在
        /// </summary>
        private bool existOrNot(ArrayList al)
        {
            // Checks for rows only in Clinic_Item, whatever conditions are passed in.
            string[] strTable = { strTableName };
             return BLL.BLL.ExistOrNot(strTable, al);
        }
        /// <summary>
        /// 项目是否已有对应的价表记录
        /// </summary>
        /// <param name="strClinicClass">项目分类</param>
        /// <param name="strClinicCode">项目代码</param>
        [AjaxPro.AjaxMethodAttribute(AjaxPro.HttpSessionStateRequirement.Read)]
        public bool isExistItemNum(string strClinicClass, string strClinicCode, string strSpec,string strUnit)
        {
            // Callable from client script through AjaxPro with read access to session state. It
            // reads HospitalID from Session directly and returns true when at least one
            // Price_VS_Clinic row matches the item's class, code, specification, unit and
            // hospital.
            bool blnIsExist = false;
            ArrayList arl = new ArrayList();
            arl.Add("Price_VS_Clinic.ClinicClass='" + SqlValue(strClinicClass) + "'");
            arl.Add("Price_VS_Clinic.ClinicCode='" + SqlValue(strClinicCode) + "'");
            arl.Add("Price_VS_Clinic.Specification='" + SqlValue(strSpec) + "'");
            arl.Add("Price_VS_Clinic.Unit='" + SqlValue(strUnit) + "'");
            arl.Add("Price_VS_Clinic.HospitalID='" + Session["HospitalID"].ToString() + "'");
            DataTable dt = Get_Price_VS_Clinic(arl);
            if (dt.Rows.Count > 0)
            {
                blnIsExist = true;
            }          
            return blnIsExist;
            
        }
    }
}
