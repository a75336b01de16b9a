using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxPro;
using BLL.Admin;
using DAL;
namespace Admin
{
    //确认删除
    public partial class ConfrimDelete : System.Web.UI.Page
    {
        //定义整个字符串变量
        public string Tab = "";
     
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers the page with AjaxPro on every request, so client script can call DelTable
            // and RecoTable.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(ConfrimDelete));
            // Bind runs on first load only; on a postback Tab stays "".
            if (!Page.IsPostBack)
            {
                //初始化权限
                GetRights_Del();
                //显示数据列表
                Bind();                       
            }
        }

        #region  绑定数据
        /// <summary>
        /// Builds the list of rows with isDelete=1: first the tables in View_ConfrimDelete, then
        /// those in G_S_Table, each only when it has such rows. Returns Tab and sets hid_allFlag.
        /// </summary>
        public string Bind()
        {
            // Counts the tables that produced a block; any at all sets hid_allFlag to "1".
            int _tablesCount = 0; //所有可显示出的列头总个数            
            // Single quotes are doubled so the value stays inside the quoted literal below, e.g.
            // a'b becomes a''b. A missing session value throws NullReferenceException.
            string HospitalID = Session["HospitalID"].ToString().Replace("'", "''");

            //表名称
            String[] tableName = GetTableName().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            String[] tableCNameAndHospitalIDFlag;
            String[] tcName;
            String[] tableName_view_values;
            string sql = "";
            //表名称
            string tableName_view = GetTableName_view();
            // Entries look like "T1#name#1": table, Cname and isHospitalID. A Cname holding ',' or
            // '#' would shift the fields.
            tcName = tableName_view.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            //生成表名称字符串
            Tab = "<div id='div_div' name='ConfirmDelete'  style='width:100%;height:560px;overflow:auto;'>";
            //全选
            Tab = Tab + "<div id='div_all'name='ConfirmDelete'><table><tr><th> <input type='checkbox' id='all' onclick='checkall()' />全选</th></tr></table></div>";
            
                
                for (int j = 0; j < tcName.Length; j++)
                {
                    // Fewer than three '#' parts makes the indexing below throw
                    // IndexOutOfRangeException.
                    tableName_view_values = tcName[j].Split('#');
                    String tableName_view_value = tableName_view_values[0];
                    String Cname1 = tableName_view_values[1];
                    String isHospitalID1 = tableName_view_values[2];
                    String PrimaryKeyFlag1 = "";


                    // Key columns are comma-joined, e.g. "A,B", or "" when the table has none.
                    PrimaryKeyFlag1 = GetpriKeyField_view(tableName_view_value);

                    /*主表有医院不判断医院,否则 选择医院判断*/
                    if (isHospitalID1 == "1")
                    {                        
                        // The hospital filter applies only to tables whose flag is "1"; the table
                        // name comes from View_ConfrimDelete, not from the request.
                        sql = "select  *  from " + tableName_view_value + " where isDelete=1 and HospitalID='" + HospitalID + "'";
                    }
                    else
                    {                       
                        sql = " select  *  from " + tableName_view_value + " where isDelete=1";
                    }                   

                    DataTable dt_view = DAL.CBase.myDataTable(sql);
                    /*选中HospitalID，但是该表中没有此HospitalID无法显示，所以应该忽略有HospitalID的表*/
                    if (dt_view.Rows.Count > 0)
                    {
                        _tablesCount++;
                        string FieldCName_view = GetFieldCName_view(tableName_view_value);
                        // Headers come from FieldCName and cells from FieldName, two separate
                        // queries; they line up only if both return the same fields in the same
                        // order.
                        String[] fieldName_View_CName = FieldCName_view.Split(',');

                        String FieldName_View_Name = GetFieldName_view(tableName_view_value);
                        String[] fieldName_View = FieldName_View_Name.Split(',');


                        // Collects the current row's key values and is emptied after its last
                        // column.
                        String view_TabValue = "";

                        // 先创建div标签
                        Tab = Tab + "<div id='div_" + tableName_view_value + "' name='ConfirmDelete' width='98%'>"
                            //表名称
                            + "<table ><tr><th>字典名称:" + Cname1 + "</th></tr></table>";
                        // 创建table标签                   
                      
                           
                                Tab = Tab + "<table id='" + tableName_view_value + "' " +
                                      "border='1' class='gridViewstyle' " +
                                      "cellspacing='0' " +
                                      "cellpadding='3' " +
                                      "rules='all' " +
                                      "style='background-color:White;border-color:#ACC2E2;border-width:1px;border-style:None;width:98%;border-collapse:collapse;'  >";


                           

                            //先生成标题栏
                            Tab = Tab + "<tr class='HeaderRow' " +
                                "style='color:Black;border-style:Double;font-weight:bold;'>";
                            Tab = Tab + "<th scope='col' style='width:30px'>\r\n                                     <input type='checkbox' id='item'  name='item' onclick='checkitem()'/> </th>";
                            for (int columnsindex = 0; columnsindex < fieldName_View_CName.Length; columnsindex++)
                            {
                                //动态生成列头名称
                                Tab = Tab + "<th scope='col'>" + fieldName_View_CName[columnsindex].ToString() + "</th>";
                            }
                            Tab = Tab + "</tr>";

                            for (int rowindex = 0; rowindex < dt_view.Rows.Count; rowindex++)
                            {
                                Tab = Tab + "<tr>";
                                Tab = Tab + "<th scope='col' style='width:30px'>\r\n                                     <input type='checkbox' id='ck' name='ck' />\r\n                                    </th>";
                                for (int columnsindex = 0; columnsindex < fieldName_View.Length; columnsindex++)
                                {
                                    string column = fieldName_View[columnsindex].ToString();

                                     
                                    // For a composite key, values of key columns are appended with
                                    // a trailing comma, e.g. keys "A,B" with values 3 and 7 give
                                    // "3,7,".
                                    if (PrimaryKeyFlag1.Contains(','))
                                    {
                                        foreach (string pkManyColumn in PrimaryKeyFlag1.Split(','))
                                        {
                                            if (pkManyColumn == column)
                                                view_TabValue = view_TabValue + dt_view.Rows[rowindex][column].ToString() + ",";
                                        }
                                    }
                                    else
                                        if (PrimaryKeyFlag1 == column)                                       
                                            view_TabValue = view_TabValue + dt_view.Rows[rowindex][column].ToString();
                                    

                                    // Cell text is HTML-encoded; the column name goes into the id
                                    // as is.
                                    Tab = Tab + "<td id='"+column+"'>" + HttpUtility.HtmlEncode(dt_view.Rows[rowindex][column].ToString()) + "</td>";

                                    //最后一列是多个主键
                                    if (columnsindex == fieldName_View.Length - 1)
                                    {
                                        //把最后一个“，”号去掉                                        
                                        if (view_TabValue.IndexOf(",") != -1)
                                        {
                                            // Drops the trailing comma, so "3,7," becomes "3,7".
                                            view_TabValue = view_TabValue.Substring(0, view_TabValue.Length - 1);
                                        }

                                        // Written once per row, after its last column, so it holds
                                        // the key values gathered from every column. The hidden
                                        // inputs carry the key fields, key values and table name.
                                        Tab = Tab + "<td Style='display:none' > " +
                                            "<input type='textbox' id='txtpriKeyField' value='" + PrimaryKeyFlag1 + "'  " +
                                            "Style='display:'/>" +
                                             "<input type='textbox' id='txtpriKeyID' value='" + view_TabValue + "'  " +
                                            "Style='display:none'/>" +
                                             "<input type='textbox' id='txttableName' value='" + tableName_view_value + "'  " +
                                            "Style='display:none'/> </td>";
                                        view_TabValue = "";
                                    }
                                }
                                Tab = Tab + "</tr>";
                            }

                            //添加</table>和<br>到尾部
                            Tab = Tab + "</table><br></div>";
                        
                    }
                }



                #region 表
                // Second pass over the tables listed in G_S_Table, built the same way as the view
                // blocks above.
                for (int t = 0; t < tableName.Length; t++)
                {
                    tableCNameAndHospitalIDFlag = tableName[t].Split('#');
                    String tabValue = tableCNameAndHospitalIDFlag[0];
                    // HospitalIDFlag is '1' when the table has a HospitalID column (see
                    // GetTableName).
                    String HospitalIDFlag = tableCNameAndHospitalIDFlag[1];

                    string tableCName = GetTableCName(tabValue);
                    //主键（多组）
                    string priKeyField = GetpriKeyField(tabValue);
                    /*主表有医院不判断医院,否则 选择医院判断*/
                    if (HospitalIDFlag == "1")
                    {
                        sql = "select  *  from " + tabValue + " where isDelete=1 and HospitalID='" + HospitalID + "'";
                    }
                    else
                    {
                        sql = " select  *  from " + tabValue + " where isDelete=1";
                    }

                    DataTable dt = DAL.CBase.myDataTable(sql);
                    /*选中HospitalID，但是该表中没有此HospitalID无法显示，所以应该忽略有HospitalID的表*/
                    if (dt.Rows.Count > 0)
                    {
                        _tablesCount++;
                        string FieldCName = GetFieldCName(tabValue);
                        String[] fieldCName = FieldCName.Split(',');

                        String FieldName = GetFieldName(tabValue);
                        String[] fieldName = FieldName.Split(',');


                        String TabValue = "";

                        // 先创建div标签
                        Tab = Tab + "<div id='div_" + tabValue + "' name='ConfirmDelete'  width='80%'  >"
                            //表名称
                            + "<table><tr><th>字典名称:" + tableCName + "</th></tr></table>";
                        // 创建table标签                   
                     
                           Tab = Tab + "<table id='" + tabValue + "' " +
                                       "class='gridViewstyle' " +
                                       "cellspacing='0' " +
                                       "cellpadding='3' " +
                                       "rules='all' " +
                                       "border='1'  " +
                                        "style='background-color:White;border-color:#ACC2E2;border-width:1px;border-style:None;width:98%;border-collapse:collapse;'>";
                        
                        


                        //先生成标题栏
                        Tab = Tab + "<tr class='HeaderRow' " +
                            "style='color:Black;border-style:Double;font-weight:bold;'>";
                        Tab = Tab + "<th scope='col' style='width:30px'>\r\n                                     <input type='checkbox' id='item'  name='item' onclick='checkitem()'/> </th>";
                        for (int columnsindex = 0; columnsindex < fieldCName.Length; columnsindex++)
                        {
                            //动态生成列头名称
                            Tab = Tab + "<th scope='col'>" + fieldCName[columnsindex].ToString() + "</th>";
                        }
                        Tab = Tab + "</tr>";

                        for (int rowindex = 0; rowindex < dt.Rows.Count; rowindex++)
                        {
                            Tab = Tab + "<tr>";
                            Tab = Tab + "<th scope='col' style='width:30px'>\r\n                                     <input type='checkbox' id='ck' name='ck' />\r\n                                    </th>";
                            for (int columnsindex = 0; columnsindex < fieldName.Length; columnsindex++)
                            {
                                string column = fieldName[columnsindex].ToString();

                                // Same key rule as the view pass: keys "A,B" give "3,7," before
                                // the comma is trimmed.
                                if (priKeyField.Contains(','))
                                {
                                    foreach (string pkManyColumn in priKeyField.Split(','))
                                    {
                                        if (pkManyColumn == column)
                                            TabValue = TabValue + dt.Rows[rowindex][column].ToString() + ",";
                                    }
                                }
                                else
                                    if (priKeyField == column)
                                        TabValue = TabValue + dt.Rows[rowindex][column].ToString();

                           
                                Tab = Tab + "<td id='"+column+"'>" + HttpUtility.HtmlEncode(dt.Rows[rowindex][column].ToString()) + "</td>";

                                //最后一列是多个主键
                                if (columnsindex == fieldName.Length - 1)
                                {
                                    //把最后一个“，”号去掉                                        
                                    if (TabValue.IndexOf(",") != -1)
                                    {
                                        TabValue = TabValue.Substring(0, TabValue.Length - 1);
                                    }

                                    Tab = Tab + "<td Style='display:none' > " +
                                        "<input type='textbox' id='txtpriKeyField' value='" + priKeyField + "'  " +
                                        "Style='display:'/>" +
                                         "<input type='textbox' id='txtpriKeyID' value='" + TabValue + "'  " +
                                        "Style='display:none'/>" +
                                         "<input type='textbox' id='txttableName' value='" + tabValue + "'  " +
                                        "Style='display:none'/> </td>";
                                    TabValue = "";
                                }
                            }
                            Tab = Tab + "</tr>";
                        }

                        //添加</table>和<br>到尾部
                        Tab = Tab + "</table><br></div>";
                    }
                }
                #endregion

                // Closes div_div, opened at the start.
                Tab += "</div>";

            if (_tablesCount > 0)
            {
                hid_allFlag.Value = "1";
            }
            else
                hid_allFlag.Value = "0";
                return Tab;
            }

        //返回GTableName表中除view表的表名称
        public string GetTableName()
        {
            // The flag is '1' when the table has a HospitalID column. The right join keeps every
            // G_S_Table name, with '0' when it has no such column or no such table exists. Example
            // "T1#1,T2#0"; no rows give "".
            String tableName = "";
            String sql =
@"select t1.TableName as TableName,(case when col.name is null then '0' else '1' end) as HospitalIDFlag from sys.columns col 
INNER JOIN sys.tables tab on col.object_id=tab.object_id 
right join (select TableName from G_S_Table) t1 ON t1.TableName=tab.name and col.name='HospitalID'"; 
            DataTable dt = DAL.CBase.myDataTable(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (i == dt.Rows.Count - 1)
                {
                    tableName = tableName +
                                dt.Rows[i]["TableName"].ToString() + "#" + dt.Rows[i]["HospitalIDFlag"].ToString();
                }
                else
                {
                    tableName = tableName +
                                dt.Rows[i]["TableName"].ToString() + "#" + dt.Rows[i]["HospitalIDFlag"].ToString() + ",";
                }
            }
            return tableName;
        }

        //返回View_ConfrimDelete视图中的表名称
        public string GetTableName_view()
        {
            String tableName = "";
            // distinct covers all four columns, so a table listed with two Cnames appears twice;
            // entries are ordered by No.
            String sql = "select distinct TableName,Cname,isHospitalID,No  from View_ConfrimDelete order by No";
            DataTable dt = DAL.CBase.myDataTable(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (i == dt.Rows.Count - 1)
                {
                    tableName = tableName +
                                dt.Rows[i]["TableName"].ToString() +
                        "#" + dt.Rows[i]["Cname"].ToString() +
                       "#" + dt.Rows[i]["isHospitalID"].ToString();
                }
                else
                {
                    tableName = tableName +
                                dt.Rows[i]["TableName"].ToString() +
                        "#" + dt.Rows[i]["Cname"].ToString() +
                       "#" + dt.Rows[i]["isHospitalID"].ToString() + ",";
                }
            }
            return tableName;
        }

        public string GetTableCName(string tableName)
        {
            string sql = "select CName from G_S_Table where TableName='" + SqlText(tableName) + "'";
            DataTable dt_text = DAL.CBase.myDataTable(sql);
            // Throws IndexOutOfRangeException when the name has no G_S_Table row.
            return dt_text.Rows[0]["CName"].ToString(); 
        }

        //获取某个表的中文列名称
        public string GetFieldCName(string tableName)
        {
            String FieldCName = "";
            string sql = "select FieldCName from G_S_Table_Field where TableName='" + SqlText(tableName) + "'";
            DataTable dt_text = DAL.CBase.myDataTable(sql);
            for (int i = 0; i < dt_text.Rows.Count; i++)
            {
                if (i == dt_text.Rows.Count - 1)
                {
                    FieldCName += dt_text.Rows[i]["FieldCName"].ToString();
                }
                else
                {
                    FieldCName = FieldCName + dt_text.Rows[i]["FieldCName"].ToString() + ",";
                }
            }
            return FieldCName;
        }

        //获取某个表的中文列名称
        public string GetFieldCName_view(string tableName_view)
        {
            String FieldCName = "";
            string sql = "select FieldCName from View_ConfrimDelete where TableName='" + SqlText(tableName_view) + "'";
            DataTable dt_text = DAL.CBase.myDataTable(sql);
            for (int i = 0; i < dt_text.Rows.Count; i++)
            {
                if (i == dt_text.Rows.Count - 1)
                {
                    FieldCName += dt_text.Rows[i]["FieldCName"].ToString();
                }
                else
                {
                    FieldCName = FieldCName + dt_text.Rows[i]["FieldCName"].ToString() + ",";
                }
            }
            return FieldCName;
        }

        //获取某个表的列名称
        public string GetFieldName(string tableName)
        {
            String FieldName = "";
            string sql = "select FieldName from G_S_Table_Field where TableName='" + SqlText(tableName) + "'";
            DataTable dt_text = DAL.CBase.myDataTable(sql);
            for (int i = 0; i < dt_text.Rows.Count; i++)
            {
                if (i == dt_text.Rows.Count - 1)
                {
                    FieldName += dt_text.Rows[i]["FieldName"].ToString();
                }
                else
                {
                    FieldName = FieldName + dt_text.Rows[i]["FieldName"].ToString() + ",";
                }
            }
            return FieldName;
        }
        //获取某个表的列名称
        public string GetFieldName_view(string tableName_view)
        {
            String FieldName = "";
            string sql = "select FieldName from View_ConfrimDelete where TableName='" + SqlText(tableName_view) + "'";
            DataTable dt_text = DAL.CBase.myDataTable(sql);
            for (int i = 0; i < dt_text.Rows.Count; i++)
            {
                if (i == dt_text.Rows.Count - 1)
                {
                    FieldName += dt_text.Rows[i]["FieldName"].ToString();
                }
                else
                {
                    FieldName = FieldName + dt_text.Rows[i]["FieldName"].ToString() + ",";
                }
            }
            return FieldName;
        }

        //获取某个表的主键列名称
        public string GetpriKeyField(string tableName)
        {
            String priKeyField = "";
            // Only fields flagged PrimaryKeyFlag='1' are returned; several are comma-joined, e.g.
            // "A,B".
            string sql = "select FieldName from G_S_Table_Field where TableName='" + SqlText(tableName) + "' and PrimaryKeyFlag='1'";
            DataTable dt_text = DAL.CBase.myDataTable(sql);
            for (int i = 0; i < dt_text.Rows.Count; i++)
            {
                if (i == dt_text.Rows.Count - 1)
                {
                    priKeyField += dt_text.Rows[i]["FieldName"].ToString();
                }
                else
                {
                    priKeyField = priKeyField + dt_text.Rows[i]["FieldName"].ToString() + ",";
                }
            }
            return priKeyField;
        }

        //获取某个表的主键列名称
        public string GetpriKeyField_view(string tableName_view)
        {
            String priKeyField = "";
            string sql = "select FieldName from View_ConfrimDelete where TableName='" + SqlText(tableName_view) + "' and PrimaryKeyFlag='1'";
            DataTable dt_text = DAL.CBase.myDataTable(sql);
            for (int i = 0; i < dt_text.Rows.Count; i++)
            {
                if (i == dt_text.Rows.Count - 1)
                {
                    priKeyField += dt_text.Rows[i]["FieldName"].ToString();
                }
                else
                {
                    priKeyField = priKeyField + dt_text.Rows[i]["FieldName"].ToString() + ",";
                }
            }
            return priKeyField;
        }

        //转义SQL字符串中的单引号
        private static string SqlText(string value)
        {
            // null stays null, and "O'B" becomes "O''B", so the name stays inside the quoted
            // literal.
            return value == null ? null : value.Replace("'", "''");
        }

        //当前用户是否有数据删除权限
        private bool HasDelRight()
        {
            // Session is read through HttpContext.Current so this works from the Ajax methods,
            // which request read access to session state.
            System.Web.SessionState.HttpSessionState s = HttpContext.Current.Session;
            // A missing session or key denies the right rather than throwing.
            if (s == null || s["AccountID"] == null || s["HospitalID"] == null)
                return false;
            string right = new UserPower().getSysRights(s["AccountID"].ToString().Trim(), "MAINT", s["HospitalID"].ToString());
            // The right is matched with commas on both sides, so a right whose name only contains
            // it does not match. The list must start and end with a comma for its first and last
            // right to count.
            return right != null && right.IndexOf(",数据删除,") >= 0;
        }

        //表名是否在字典表或视图中
        private bool IsListedTable(string tableName)
        {
            // Only names listed in G_S_Table or View_ConfrimDelete are accepted, by exact
            // case-sensitive comparison of the part before '#'. Both lists are re-queried on every
            // call.
            if (tableName == null || tableName == "")
                return false;
            foreach (string v in (GetTableName() + "," + GetTableName_view()).Split(','))
            {
                if (v.Split('#')[0] == tableName)
                    return true;
            }
            return false;
        }

        #endregion

        #region 删除表
        /// <summary>
        /// Session read access lets HasDelRight see AccountID and HospitalID.
        /// </summary>
        [AjaxMethod(HttpSessionStateRequirement.Read)]
        public bool DelTable(String RowValue)
        {

            try
            {
                if (RowValue == null || RowValue == "")
                    return false;
                // The right is checked here too; hid_DelRight only steers the page.
                if (!HasDelRight())
                    return false;
                // RowValue holds "table#keys#flag|" per row, e.g. "A#3#1|B#5,6#0|". The piece
                // after the last '|' is skipped, so every row must end with '|'.
                String[] rowArr = RowValue.Split('|');
                for (int i = 0; i < rowArr.Length - 1; i++)
                {
                    // Fewer than three '#' parts throws, and the catch turns that into false.
                    String[] str = rowArr[i].Split('#');
                    String tableName = str[0];
                    String PK = str[1];
                    String isHospitalIDFlag = str[2];
                    // An unlisted table stops the loop with false, but the rows before it were
                    // already passed to DelTable.
                    if (!IsListedTable(tableName))
                        return false;
                    if (isHospitalIDFlag == "1")
                    {
                        BLL.Admin.CommonManage.DelTable(tableName, PK, isHospitalIDFlag);
                    }
                    else
                    {
                        BLL.Admin.CommonManage.DelTable(tableName, PK, isHospitalIDFlag);
                    }
                }
            }
            catch
            {
                // Any exception gives false; rows handled before it stay handled.
                return false;
            }
            // true only when every row was handled.
            return true;
        }
        #endregion

        #region 恢复表
        [AjaxMethod(HttpSessionStateRequirement.Read)]
        public bool RecoTable(String RowValue)
        {

            try
            {
                if (RowValue == null || RowValue == "")
                    return false;
                if (!HasDelRight())
                    return false;
                // Same format and rules as DelTable, e.g. "A#3#1|B#5,6#0|", with the trailing
                // piece skipped.
                String[] rowArr = RowValue.Split('|');
                for (int i = 0; i < rowArr.Length - 1; i++)
                {
                    String[] str = rowArr[i].Split('#');
                    String tableName = str[0];
                    String PK = str[1];
                    String isHospitalIDFlag = str[2];
                    // Rows before an unlisted table were already passed to RecoTable.
                    if (!IsListedTable(tableName))
                        return false;
                    if (isHospitalIDFlag == "1")
                    {
                        BLL.Admin.CommonManage.RecoTable(tableName, PK, isHospitalIDFlag);
                    }
                    else
                    {
                        BLL.Admin.CommonManage.RecoTable(tableName, PK, isHospitalIDFlag);
                    }
                       
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        //删除权限
        public void GetRights_Del()
        {
            // Same rights lookup as HasDelRight; the result only sets hid_DelRight for the page.
            string HospitalID = Session["HospitalID"].ToString();
            UserPower name3 = new UserPower();
            string right1 = name3.getSysRights(Session["AccountID"].ToString().Trim(), "MAINT", HospitalID);
            if (right1.IndexOf(",数据删除,") >= 0)
            {
                hid_DelRight.Value = "1";
            }
            else
            {
                hid_DelRight.Value = "0";
            }
        }
    }
}
