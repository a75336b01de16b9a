/*
 * Logs a user in. UserPower().GetAccount looks up the trimmed account and the password as typed.
 * The first returned row's account id, hospital id and hospital name are stored in the session
 * before a redirect to Admin/Index.aspx.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using BLL.Admin;

namespace Web
{
    /// <summary>
    /// 登录：账号与密码对上后记下医院，进入系统
    /// </summary>
    public class _Default : System.Web.UI.Page
    {
        protected TextBox txtAccount;
        protected TextBox txtPassword;
        protected Label labMessage;

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            DataTable dt = new UserPower().GetAccount(txtAccount.Text.Trim(), txtPassword.Text);
            // No returned row means the login failed: the message is shown and the session is left
            // unchanged.
            if (dt.Rows.Count == 0)
            {
                labMessage.Text = "账号或密码错误！";
                return;
            }
            Session["AccountID"] = dt.Rows[0]["AccountID"].ToString();
            Session["HospitalID"] = dt.Rows[0]["HospitalID"].ToString();
            Session["HospitalName"] = dt.Rows[0]["HospitalName"].ToString();
            Response.Redirect("Admin/Index.aspx");
        }
    }
}
