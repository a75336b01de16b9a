using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BLL.Admin;

namespace Web.Admin
{
    public partial class ColumnSelect :  System.Web.UI.Page
    {
        //拼接字符串
        protected string chkstr = "";
        private string srcname = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["srcname"] != null)
            {
                srcname = BLL.BLL.SqlEncode(Request.QueryString["srcname"]);
                DataTable dt = CommonManage.GetColumns(srcname);
                if (dt.Rows.Count > 0)
                {
                    // Six checkboxes per table row. With 12 columns, "</tr><tr>" follows the 6th
                    // and the 12th cell. The trailing one is cut back to "</tr>" below. With 8
                    // columns the markup ends on a cell, so "</tr>" is appended instead.
                    chkstr += "<table><tr>";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Columns whose isList is "1" start checked.
                        if (dt.Rows[i]["isList"].ToString() == "1")
                        {
                            chkstr += "<td style=\"height:45px;\"><input checked=\"checked\" type=\"checkbox\" name=\"column\" value=\"" + dt.Rows[i]["tablefieldname"].ToString() + "\" /><label style=\" padding-left:3px;padding-right:10px;\">" + dt.Rows[i]["cnfieldname"].ToString() + "</label></td>";
                        }
                        else {
                            chkstr += "<td style=\"height:45px;\"><input type=\"checkbox\" name=\"column\" value=\"" + dt.Rows[i]["tablefieldname"].ToString() + "\" /><label style=\" padding-left:3px;padding-right:10px;\">" + dt.Rows[i]["cnfieldname"].ToString() + "</label></td>";
                        }
                        if ((i + 1) % 6 == 0)
                        {
                            chkstr += "</tr><tr>";
                        }

                    }
                    if (chkstr.EndsWith("</tr><tr>"))
                    {
                        chkstr = chkstr.Substring(0, chkstr.LastIndexOf("<tr>"));
                    }
                    else {
                        chkstr += "</tr>";
                    }
                    chkstr += "</table>";
                }
            }
        }
        protected void subtn_Click(object sender, EventArgs e)
        {
            // Checked boxes sharing the name "column" post as one comma-joined value. For example,
            // "a,b" becomes "'a','b'". When nothing is checked the value is null and no update
            // happens, though the window still closes.
            string arrstr = Request.Form["column"];
            string[] array = arrstr != null ? arrstr.Split(',') : null;
            string columnstr = "";
            if (array != null && array.Length > 0)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    columnstr += "'" + BLL.BLL.SqlEncode(array[i]) + "',";
                }
                // Drops the trailing comma left by the loop.
                columnstr = columnstr.Substring(0, columnstr.Length - 1);
                CommonManage.UpdateSelectColumn(srcname, columnstr);
            }
            string strReturn = "<script>window.close();</script>";
            ClientScript.RegisterStartupScript(this.Page.GetType(), "跳转", strReturn);
        }
    }
}
