/*
 * Serves an admin page for adding, editing and deleting a role's set of rights within one
 * subsystem. On first load it reads the subsystem, role and action from the query string, fills
 * the subsystem list, builds the rights checklist and, in edit mode, ticks the rights the role
 * already holds. The hidden fields strActID, RoleID and hid_SubSysID carry the mode and the stored
 * role name and subsystem across postbacks, and save and delete match the existing row on RoleID
 * and hid_SubSysID. Ticked rights are stored as one comma-separated string, and after a save or
 * delete the page writes script that reloads the role tree in the left frame.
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
using BLL.Admin;
using AjaxPro;

namespace Web.Admin
{
    public partial class GroupEdit : System.Web.UI.Page
    {
        /// <summary>
        /// Shared by GetRights and GetSubSysRight to read rights from the business layer.
        /// </summary>
        UserPower userPowerBll = new UserPower();
        Config config = new Config();//所有的自定义样式
        protected void Page_Load(object sender, EventArgs e)
        {
            // Returning false from the confirm cancels the postback, so the server handler runs
            // only when the user accepts.
            btnDel.Attributes.Add("onClick", "javascript:return confirm('你要删除这个角色，确定吗？')");
            systemKey_cancel.Attributes.Add("onClick", "javascript:return confirm('你要取消本次操作，确定吗？')");

            // Runs on every request so that client script can call GetIsSameRoleName through
            // AjaxPro.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(GroupEdit));

            // Skipped on postbacks, so the fields and checklist keep what earlier requests set.
            if (!this.Page.IsPostBack)
            {
                string subSysName = Request.QueryString["subSysName"];
                string subSysID = Request.QueryString["subSysID"];
                string roleID = Request.QueryString["RoleID"];
                string roleName = Request.QueryString["RoleName"];
                strActID.Value = Request.QueryString["strAct"];
                RoleName.Text = roleName;
                RoleID.Value = roleID;
                drpSubSys.DataSource = BLL.BLL.GetSubSysSelect();
                drpSubSys.DataTextField = "SubSysName";
                drpSubSys.DataValueField = "SubSysID";
                this.DataBind();
                drpSubSys.SelectedValue = subSysID;
                string ssID = drpSubSys.SelectedValue.Trim();
                if (ssID != null && !ssID.Equals(""))
                {
                    // Must run before GetRights, which only ticks items that this call has already
                    // added.
                    GetSubSysRight(ssID);

                }

                // "mod" ticks the role's current rights, "add" leaves every box unticked, and any
                // other value disables delete.
                if (strActID.Value == "mod")
                {

                    string rolename = RoleName.Text.Trim();
                    if (ssID != null && !ssID.Equals("") &&rolename!="")
                    {
                        GetRights(rolename,  ssID);
                    }

                }
                else if (strActID.Value == "add")
                {

                }
                else
                    btnDel.Enabled = false;

                // Records the subsystem the role was loaded under, so switching the dropdown does
                // not change which row save or delete matches.
                hid_SubSysID.Value = drpSubSys.SelectedValue;
            }
           
        }
       
        // 改变界面样式
        private void Init_Prop()
        {
            Control[] parentCtrls = new Control[] { };
            Control[] control1 = new Control[] { RoleName, drpSubSys };
            parentCtrls = control1;
            // Applies the "htc_txt" mode to the role name box and the subsystem list.
            config.SetCtrlMode(parentCtrls, "htc_txt"); 
            Control[] control2 = new Control[] { RoleName, drpSubSys };
            parentCtrls = control2;
        }

        /// <summary>
        /// Chooses insert or update from strActID, and always ends by reloading the tree frame.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (strActID.Value == "add")
            {
                //添加
                string subsysID = BLL.BLL.SqlEncode(drpSubSys.SelectedValue);
                string roleRight = BLL.BLL.SqlEncode(AddRoleRight());
                string roleName = BLL.BLL.SqlEncode(RoleName.Text);
                string max = BLL.BLL.GetTempID("GroupID", Session["HospitalID"].ToString());
                Hashtable htName = new Hashtable();
                htName.Add("SubsysID", subsysID);
                htName.Add("RoleRight", roleRight);
                htName.Add("RoleName", roleName);
                BLL.Admin.GroupManage.InsertGroupRights("G_B_Role", htName);
                // Switches the page to edit mode, with RoleID set to the new name, so a second
                // save updates this row and does not insert again.
                strActID.Value = "mod";
                btnDel.Enabled = true;
                RoleID.Value = RoleName.Text;
                labMessage.Text = "添加角色成功！";
            }
            else if (strActID.Value == "mod")
            {
                //修改
                string okRoleName = BLL.BLL.SqlEncode(RoleID.Value);
                string roleName = BLL.BLL.SqlEncode(RoleName.Text);
                string subsysID = BLL.BLL.SqlEncode(drpSubSys.SelectedValue);
                Hashtable htName = new Hashtable();
                htName.Add("SubsysID", subsysID);
                htName.Add("RoleName", roleName);
                htName.Add("RoleRight", AddRoleRight());
                // Matches on the old name and subsystem, so renaming or moving a role works. For
                // example, role A in subsystem 3 renamed B in 5 matches RoleName='A' and
                // SubsysID='3', and afterwards RoleID is "B" and hid_SubSysID is "5".
                if (BLL.Admin.GroupManage.UpdateGroupRights("G_B_Role", htName, new string[] {"RoleName='" + okRoleName + "'","SubsysID='"+BLL.BLL.SqlEncode(hid_SubSysID.Value)+"'"}))
                {
                    labMessage.Text = "修改角色成功！";
                    RoleID.Value = RoleName.Text;
                    hid_SubSysID.Value = subsysID;
                }
                else
                {
                    labMessage.Text = "修改角色失败！";
                }
            }
            Response.Write("<script language=javascript>");
            Response.Write("    window.parent.frames('frmLeft').location.href='GroupTree.aspx';");
            Response.Write("</script>");
        }

        protected void btnDel_Click(object sender, EventArgs e)
        {
            //获取角色名称
            string roleName = BLL.BLL.SqlEncode(RoleID.Value);
            // Deletes by the stored name and subsystem. On success it reloads the tree and blanks
            // the right-hand frame.
            if (BLL.Admin.GroupManage.DelGroupRights("G_B_Role", new string[] { "RoleName='" + roleName + "'", "SubsysID='" + BLL.BLL.SqlEncode(hid_SubSysID.Value) + "'" }))
            {
                labMessage.Text = "删除角色成功！";
                Response.Write("<script language=javascript>");
                Response.Write("    window.parent.frames('frmLeft').location.href='GroupTree.aspx';");
                Response.Write("    window.parent.frames('frmRight').location.href='../OtherPage/black.htm';");
                Response.Write("</script>");
            }
            else
            {
                labMessage.Text = "删除角色失败！";
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Write("<script language=javascript>");
            Response.Write("    window.location.href='../OtherPage/black.htm';");
            Response.Write("</script>");
        }

        //获取角色权限列表
        private void GetRights(string roleName,   string SubSys)
        {
            new UserPower();
            // Stored rights come back as a comma-separated list, and each piece must equal an item
            // value exactly. For example, "x,y" ticks the items valued x and y and ignores unknown
            // values. Ticks are only added, never removed.
            string access = userPowerBll.getAccessByGroup(roleName,  SubSys);
            string[] language1 = access.Split(',');
            for (int i = 0; i < language1.Length; i++)
            {
                for (int iItem = 0; iItem < chkRights.Items.Count; iItem++)
                {
                    if (language1[i].Equals(chkRights.Items[iItem].Value))
                    {
                        chkRights.Items[iItem].Selected = true;
                    }
                }
            }
        }

        //获取子系统权限
        private void GetSubSysRight(string SubSys)
        {
            DataTable dtRights = userPowerBll.GetRightsForSubSys(SubSys);
            // With no rights table the checklist is emptied and the role name box is cleared too.
            if (dtRights == null)
            {
                if (chkRights.Items.Count > 0)
                {
                    chkRights.Items.Clear();
                }
                RoleName.Text = "";
                return;
            }


            if (chkRights.Items.Count > 0)
                chkRights.Items.Clear();

            for (int i = 0; i < dtRights.Rows.Count; i++)
            {
                // The Rights column gives both the text and the value, and items whose UseableFlag
                // is not "1" are shown disabled.
                ListItem item1 = new ListItem(dtRights.Rows[i]["Rights"].ToString(), dtRights.Rows[i]["Rights"].ToString());
                if (!dtRights.Rows[i]["UseableFlag"].ToString().Equals("1"))
                {
                    item1.Enabled = false;
                }
                chkRights.Items.Add(item1);
            }


        }

        protected void drpSubSys_SelectedIndexChanged(object sender, EventArgs e)
        {
            string ssID = drpSubSys.SelectedValue.Trim();
            // Rebuilding the list drops every current tick, and hid_SubSysID keeps the old
            // subsystem until a save succeeds.
            GetSubSysRight(ssID);
        }

        private string AddRoleRight()
        {
            // Joins the ticked values with a trailing comma and then trims it. For example,
            // ticking a and c gives "a,c," and then "a,c". With nothing ticked it returns "". This
            // is the format GetRights splits.
            string rightlist = "";
            //添加选中的权限
            for (int i = 0; i < chkRights.Items.Count; i++)
            {
                if (chkRights.Items[i].Selected)
                {
                    rightlist += chkRights.Items[i].Value + ",";
                }
            }
            if (rightlist.Length < 1) return "";
            return rightlist.Substring(0, rightlist.Length - 1);
        }

        // 检查是否重名
        [AjaxMethod]
        public bool GetIsSameRoleName(string strSubSysID, string strRoleName)
        {
            // Returns true when no role of that name exists in the subsystem, so true means the
            // name is free.
            if (BLL.Admin.GroupManage.GetRoleNameNum(strSubSysID, strRoleName) == 0)
                return true;
            return false;
        }

       
    }
}
