using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

namespace Web.Admin
{
    public partial class Clinic_Item_ChildPage : System.Web.UI.Page
    {
        /// <summary>
        /// These fields are filled by Page_Load, which also runs on postback before Save_Click. If
        /// Page_Load returns early, the remaining fields stay empty and Save_Click uses those empty
        /// values.
        /// </summary>
        private string strClinicClass = "";
        private string strClinicCode = "";
        private string Specification = "";
        private string Unit = "";
        private string strHospitalID = "";
        private string strTableName = "Clinic_Item_Name";
        protected string strTableRows = "";

        protected void Page_Load(object sender, EventArgs e)
        {

            // Sets an expiry date in the past plus no-cache headers, so the browser fetches fresh
            // rows each time instead of showing a cached list.
            Response.ContentType = "text/html";
            Response.Buffer = true;
            Response.ExpiresAbsolute = System.DateTime.Now.AddDays(-1);
            Response.AddHeader("pragma", "no-cache");
            Response.AddHeader("cache-control", "");
            Response.CacheControl = "no-cache";
            // Each of the four query values and the session hospital ID is required. The first one
            // missing stops the load, leaving strTableRows empty and the later fields unset.
            if (Request.QueryString["ClinicClass"] != null)
            {
                strClinicClass = BLL.BLL.SqlEncode(Request.QueryString["ClinicClass"]);
            }
            else
            {
                return;
            }

            if (Request.QueryString["ClinicCode"] != null)
            {
                strClinicCode = BLL.BLL.SqlEncode(Request.QueryString["ClinicCode"]);
            }
            else
            {
                return;
            }
            if (Request.QueryString["Specification"] != null)
            {
                Specification = BLL.BLL.SqlEncode(Request.QueryString["Specification"]);
            }
            else
            {
                return;
            }
            if (Request.QueryString["Unit"] != null)
            {
                Unit = BLL.BLL.SqlEncode(Request.QueryString["Unit"]);
            }
            else
            {
                return;
            }

            if (Session["HospitalID"] != null)
            {
                strHospitalID = BLL.BLL.SqlEncode(Session["HospitalID"].ToString());
            }
            else
            {
                return;
            }
            
            // The rows are selected by the same five key fields that Save_Click deletes and
            // re-inserts by.
            ArrayList arlist = new ArrayList();
            arlist.Add("ClinicClass='" + strClinicClass + "'");
            arlist.Add("ClinicCode='" + strClinicCode + "'");
            arlist.Add("HospitalID='" + strHospitalID + "'");
            arlist.Add("Specification='" + Specification + "'");
            arlist.Add("Unit='" + Unit + "'");
            string SQL = Get_SQL(strTableName, arlist);

            try
            {
                DataTable DT = BLL.BLL.getDataTable(SQL);
                if (DT.Rows.Count > 0)
                {
                    // i is 1-based, so the first row passes 1 to modify() and del().
                    int i = 0;
                    foreach (DataRow thisRow in DT.Rows)
                    {
                        i++;
                        // Each cell value is HTML-encoded before it is concatenated into the row
                        // markup.
                        strTableRows = strTableRows + "<tr><td>" + HttpUtility.HtmlEncode(thisRow["ClinicNo"].ToString()) + "</td><td>" +
                            HttpUtility.HtmlEncode(thisRow["ClinicName"].ToString()) + "</td><td>" + HttpUtility.HtmlEncode(thisRow["PhoneticCode"].ToString()) +
                            "</td><td>" + HttpUtility.HtmlEncode(thisRow["WangCode"].ToString()) + "</td><td><input type='button' value='修改' class='htc_btn' onclick='modify(" + i + ")' /></td>"
                            + "<td><input type='button' value='删除' class='htc_btn' onclick='del(" + i + ")' /></td></tr>";

                    }


                }
            }
            catch (Exception err)
            {
                // The original exception is kept as the inner exception.
                throw new ApplicationException("系统友情提示：" + err.Message + "\n" + err.InnerException, err);
            }
           
        }

        /// <summary>
        /// 事件保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Save_Click(object sender, EventArgs e )
        {
            string strSQL = ""; ;
            string strClinicItemName = "";
            // Holds the five key fields. The clone taken next for Clinic_Item keeps only these,
            // and ClinicName is added later. The four per-record columns are added to this table
            // only after the clone.
            Hashtable Hashtable添加 = new Hashtable();
            Hashtable添加.Add("ClinicClass", strClinicClass);
            Hashtable添加.Add("ClinicCode", strClinicCode);
            Hashtable添加.Add("HospitalID", strHospitalID);
            Hashtable添加["Specification"] = Specification;
           Hashtable添加["Unit"] = Unit;
           Hashtable Hashtable总收费项目添加 = (Hashtable)Hashtable添加.Clone();
           Hashtable添加.Add("ClinicNo", "");
           Hashtable添加.Add("ClinicName", "");
           Hashtable添加.Add("PhoneticCode", "");
           Hashtable添加.Add("WangCode", "");

            ArrayList arlist = new ArrayList();
            arlist.Add("ClinicClass='" + strClinicClass + "'");
            arlist.Add("ClinicCode='" + strClinicCode + "'");
            arlist.Add("Specification='" + Specification + "'");
            arlist.Add("Unit='" + Unit + "'");
            arlist.Add("HospitalID='" + strHospitalID + "'");

            // The deletes come before every insert in one batch, so saving replaces all rows for
            // this key. With no records posted, only the deletes run.
            strSQL = BLL.BLL.getDeleteSQL(strTableName, arlist) + ";";
            strSQL = strSQL + BLL.BLL.getDeleteSQL("Clinic_Item", arlist) + ";";
            // The records are separated by ';' and their fields by ','. Each record needs at least
            // four fields, or the indexing below throws IndexOutOfRangeException. For example,
            // "1,A,a,b;2,B,c,d" gives two inserts.
            string[] haveins = hidRecordsValues.Value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);   
            string[] reocrdvalue = new string[4]; 
            for (int i = 0; i < haveins.Count(); i++)
            {
                reocrdvalue = haveins[i].Split(',');

                Hashtable添加["ClinicNo"] = BLL.BLL.SqlEncode(reocrdvalue[0]);
                Hashtable添加["ClinicName"] = BLL.BLL.SqlEncode(reocrdvalue[1]);
                Hashtable添加["PhoneticCode"] = BLL.BLL.SqlEncode(reocrdvalue[2]);
                Hashtable添加["WangCode"] = BLL.BLL.SqlEncode(reocrdvalue[3]);
                strSQL = strSQL + BLL.BLL.getInsertSQL(strTableName, Hashtable添加) + ";";
                // The record whose ClinicNo is "1" is also inserted into Clinic_Item, and its name
                // goes back to the opener. A second "1" would make Hashtable.Add throw
                // ArgumentException for the duplicate ClinicName key.
                if (reocrdvalue[0] == "1")
                {
                    strClinicItemName = reocrdvalue[1];
                    Hashtable总收费项目添加.Add("ClinicName", BLL.BLL.SqlEncode(reocrdvalue[1]));
                    strSQL = strSQL + BLL.BLL.getInsertSQL("Clinic_Item", Hashtable总收费项目添加) + ";";
                }

            }
            try
            {
               if ( BLL.BLL.ExecuteNonQuery( strSQL) > 0 )
                {
                    // The page reloads itself afterwards, so Page_Load rebuilds the table from the
                    // saved rows.
                    string strReturn = "<script>window.returnValue='" + strClinicItemName + "'; alert('保存成功');window.location.href = window.location.href;;</script>";
                    this.Page.RegisterStartupScript("跳转",strReturn);
                }
               else
               {
                   string strReturn = "<script>window.returnValue='';alert('保存失败'); window.location.href = window.location.href;</script>";
                   this.Page.RegisterStartupScript("跳转", strReturn);
               }
            }
            catch (Exception err)
            {
                throw new ApplicationException("系统友情提示：" + err.Message + "\n" + err.InnerException, err);
            }
            
           
        }
        
        private string Get_SQL(string strTable, ArrayList AL)
        {

            string[] strTableName = new string[] { strTable };
            string[] strTableField = new string[] { "*" };
            return BLL.DBSelect.GetSqlByCondition(strTableName, strTableField, AL);

        }

    }
}
