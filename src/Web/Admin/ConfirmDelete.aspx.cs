using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BLL;
using BLL.Admin;

namespace Admin
{
    public partial class ConfirmDelete_Left : System.Web.UI.Page
    {
        public string HospitalID = "";
        /// <summary>
        /// 页面载入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Session must hold HospitalName and HospitalID here; a missing key makes ToString
                // throw NullReferenceException.
                this.h_HospitalName.Value = Session["HospitalName"].ToString();
                HospitalID =  Session["HospitalID"].ToString();
                // Calls this class's DataBind, which hides Control.DataBind, so no control data
                // binding runs.
                this.DataBind();
            }
        }
       
        //绑定数据
        public void DataBind()
        {
            // Entries look like "Table#flag,Table#flag"; flag "1" means the table has a HospitalID
            // column and rows are limited to this hospital.
            string table = GetTableName_view();
            string[] tableList = table.Split(',');
            string sql, sqlcount, newtable, newtableName, tablelist;
            sql = ""; sqlcount = ""; newtable = ""; newtableName = ""; tablelist = "";
            for (int i = 0; i < tableList.Length; i++)
            {
                // Every entry needs a '#'. An empty list still splits into one empty entry, so
                // tablenew[1] throws IndexOutOfRangeException.
                string[] tablenew = tableList[i].Split('#');
                newtable = tablenew[0]; newtableName = tablenew[1];               
                if (newtableName == "1")
                {
                    sql = "select  *  from " + newtable + " where isDelete=1"+" and HospitalID='"+HospitalID+"'";
                }
                else
                {
                    sql = " select  *  from " + newtable + " where isDelete=1";
                }
                DataTable dt = DAL.CBase.myDataTable(sql);
                // Only tables that currently hold soft-deleted rows (isDelete=1) are kept.
                if (dt.Rows.Count > 0)
                {
                    tablelist += newtable + ",";
                }            
            }
            if (tablelist.Length > 0)
            {
                tablelist = tablelist.Substring(0, tablelist.Length - 1);
                string[] newtableList = tablelist.Split(',');
                // Builds one bracketed OR list; for A,B,C: "( TableName='A' or  TableName='B' or
                // TableName='C' ) ", for A alone: "( TableName='A')".
                for (int j = 0; j < newtableList.Length; j++)
                {
                    if (newtableList.Length > 1)
                    {
                        if (j == 0)
                        {
                            sqlcount += "( TableName='" + newtableList[j] + "' or ";
                        }
                        else if (j == newtableList.Length - 1)
                        {
                            sqlcount += " TableName='" + newtableList[j] + "' ) ";
                        }
                        else
                        {
                            sqlcount += " TableName='" + newtableList[j] + "' or  ";
                        }
                    }
                    else
                    {
                        sqlcount += "( TableName='" + newtableList[j] + "')";
                    }
                }
            }
            string detail_sql_view = "";
            string detaillist_view = "";
            // When no table has deleted rows, the hidden field is set to "" instead of JSON.
            if (sqlcount != "")
            {
                detail_sql_view = "select distinct TableName,CName,No from View_ConfrimDelete where " + sqlcount + " order by No";
                DataTable dt_tea = DAL.CBase.myDataTable(detail_sql_view);
                dt_tea.TableName = "ConfrimDeleteTree_view";
                detaillist_view = BLL.BLL.DataTable2Json(dt_tea);
            }
            if (sqlcount != "")
                this.h_ConfrimDeleteDetail_view.Value = detaillist_view;
            else
                this.h_ConfrimDeleteDetail_view.Value = "";



            // Same pass as above, over G_S_Table, with the flag taken from sys.columns.
            string table1 = GetTableName();
            string[] tableList1 = table1.Split(',');
            string sql1, sqlcount1, newtable1, newtableName1, tablelist1;
            sql1 = ""; sqlcount1 = ""; newtable1 = ""; newtableName1 = ""; tablelist1 = "";
            for (int i = 0; i < tableList1.Length; i++)
            {
                string[] tablenew1 = tableList1[i].Split('#');
                newtable1 = tablenew1[0]; newtableName1 = tablenew1[1];
                if (newtableName1 == "1")
                {
                    sql1 = "select  *  from " + newtable1 + " where isDelete=1"+" and HospitalID='"+HospitalID+"'";
                }
                else
                {
                    sql1 = " select  *  from " + newtable1 + " where isDelete=1";
                }
                DataTable dt1 = DAL.CBase.myDataTable(sql1);
                if (dt1.Rows.Count > 0)
                {
                    tablelist1 += newtable1 + ",";
                }
            }
            if (tablelist1.Length > 0)
            {
                tablelist1 = tablelist1.Substring(0, tablelist1.Length - 1);
                string[] newtableList1 = tablelist1.Split(',');
                for (int j = 0; j < newtableList1.Length; j++)
                {
                    if (newtableList1.Length > 1)
                    {
                        if (j == 0)
                        {
                            sqlcount1 += "( TableName='" + newtableList1[j] + "' or ";
                        }
                        else if (j == newtableList1.Length - 1)
                        {
                            sqlcount1 += "TableName='" + newtableList1[j] + "' ) ";
                        }
                        else
                        {
                            sqlcount1 += " TableName='" + newtableList1[j] + "' or  ";
                        }
                    }
                    else
                    {
                        sqlcount1 += "( TableName='" + newtableList1[j] + "')";
                    }
                }
            }

            string detail_sql = "";
            string detaillist = "";
            if (sqlcount1 != "")
            {
                // The list's closing parenthesis is all that separates it from "and".
                detail_sql = "select TableName,CName,No from G_S_Table where " + sqlcount1 + "and  MaintFlag='1' order by CName";
                DataTable dt_tea = DAL.CBase.myDataTable(detail_sql);
                dt_tea.TableName = "ConfrimDeleteTree";
                detaillist = BLL.BLL.DataTable2Json(dt_tea);
            }
            if (sqlcount1 != "")
                this.h_ConfrimDeleteDetail.Value = detaillist;
            else
                this.h_ConfrimDeleteDetail.Value = "";
        }
        //获取数据表名
        public string GetTableName()
        {
            string returnValue = "";
            // The right join keeps every G_S_Table row; HospitalIDFlag is '1' only when that table
            // has a HospitalID column, otherwise '0'.
            string sql = "select t1.TableName as TableName,(case when col.name is null then '0' else '1' end) as HospitalIDFlag from sys.columns col \r\n" +
                         "INNER JOIN sys.tables tab on col.object_id=tab.object_id \r\n"+
                         "right join (select TableName from G_S_Table) t1 ON t1.TableName=tab.name and col.name='HospitalID'";
            DataTable dt = DAL.CBase.myDataTable(sql);
            // Joins rows as "Name#flag" with commas between and none trailing; no rows returns "".
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (i == dt.Rows.Count - 1)
                {
                    returnValue += dt.Rows[i]["TableName"].ToString() + "#" + dt.Rows[i]["HospitalIDFlag"].ToString();
                }
                else
                {
                    returnValue += dt.Rows[i]["TableName"].ToString() + "#" + dt.Rows[i]["HospitalIDFlag"].ToString() + ",";
                }
            }
            return returnValue;
        }

        public string GetTableName_view()
        {
            string returnValue = "";
            // distinct covers No as well, so a table listed under two No values appears twice and
            // is queried twice.
            string sql = "select distinct TableName,isHospitalID,No  from View_ConfrimDelete order by No";
            DataTable dt = DAL.CBase.myDataTable(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (i == dt.Rows.Count - 1)
                {
                    returnValue += dt.Rows[i]["TableName"].ToString() + "#" + dt.Rows[i]["isHospitalID"].ToString();
                }
                else
                {
                    returnValue += dt.Rows[i]["TableName"].ToString() + "#" + dt.Rows[i]["isHospitalID"].ToString() + ",";
                }
            }
            return returnValue;
        }
    }
}
