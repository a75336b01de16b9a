using System;
using System.Web;
using System.Web.UI.WebControls;
using BLL.Admin;
using System.Collections;
using System.Data;
using BLL;

namespace Web.Admin
{
    public partial class ModuleEdit : System.Web.UI.Page
    {
        private UserPower userPowerBll = new UserPower();

        protected void Page_Load(object sender, EventArgs e)
        {
       
            // Returning false from the confirm dialog cancels the delete postback.
            btnDel.Attributes.Add("onClick", "javascript:return confirm('你要删除这个模块，确定吗？')");           
            if (!IsPostBack)
            {
               
                // strActID holds the mode, "add" or "mod", across postbacks. Any other value makes
                // btnSave_Click do nothing.
                strActID.Value = Request.QueryString["strAct"];
                if (strActID.Value == "mod")
                {
                    string _ModuleId = BLL.BLL.SqlEncode(Request.QueryString["ModuleId"]);
                    ArrayList AL = new ArrayList();
                    AL.Add("G_S_Module.ModuleId='" + _ModuleId + "'");
                    ViewState["AL"] = AL;
                    Bind(ViewState["AL"] as ArrayList);
                }
                else
                {
                    btnDel.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Reads only the first row, so a ModuleId with no matching row throws when Rows[0] is
        /// indexed.
        /// </summary>
        protected void Bind(ArrayList AL)
        {
            DataSet moduleSet = BLL.Admin.ModuleManage.GetModuleByID(AL);
            txtModuleId.Text = moduleSet.Tables[0].Rows[0]["ModuleId"].ToString();
            txtModuleName.Text = moduleSet.Tables[0].Rows[0]["ModuleName"].ToString();
            txtModulePath.Text = moduleSet.Tables[0].Rows[0]["ModulePath"].ToString();
            txtModuleFileName.Text = moduleSet.Tables[0].Rows[0]["ModuleFileName"].ToString();
            txtModuleParameter.Text = moduleSet.Tables[0].Rows[0]["ModuleParameter"].ToString();
            txtModuleIconFileName.Text = moduleSet.Tables[0].Rows[0]["ModuleIconFileName"].ToString();
            txtModuleHelpMsg.Text = moduleSet.Tables[0].Rows[0]["ModuleHelpMsg"].ToString();
            txtSubsysID.Text = moduleSet.Tables[0].Rows[0]["SubSysId"].ToString();
            rdoUseableFlag.SelectedValue = moduleSet.Tables[0].Rows[0]["UseableFlag"].ToString();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {

            if (strActID.Value == "add")
            {
                //添加

                string ModuleId = BLL.BLL.SqlEncode(txtModuleId.Text);
                string ModuleName = BLL.BLL.SqlEncode(txtModuleName.Text);
                string ModulePath = BLL.BLL.SqlEncode(txtModulePath.Text);
                string ModuleFileName = BLL.BLL.SqlEncode(txtModuleFileName.Text);
                string ModuleParameter = BLL.BLL.SqlEncode(txtModuleParameter.Text);
                string ModuleIconFileName = BLL.BLL.SqlEncode(txtModuleIconFileName.Text);
                string ModuleHelpMsg = BLL.BLL.SqlEncode(txtModuleHelpMsg.Text);
                string SubSysId = BLL.BLL.SqlEncode(txtSubsysID.Text);
                string UseableFlag = BLL.BLL.SqlEncode(rdoUseableFlag.Text);

                Hashtable AH = new Hashtable();
                AH.Add("ModuleId", ModuleId);
                AH.Add("ModuleName", ModuleName);
                AH.Add("ModulePath", ModulePath);
                AH.Add("ModuleFileName", ModuleFileName);
                AH.Add("ModuleParameter", ModuleParameter);
                AH.Add("ModuleIconFileName", ModuleIconFileName);
                AH.Add("ModuleHelpMsg", ModuleHelpMsg);
                AH.Add("SubSysId", SubSysId);
                AH.Add("UseableFlag", UseableFlag);

                // Checks for an existing ModuleId before inserting, so a duplicate ID shows a
                // message instead of being inserted.
                ArrayList AL = new ArrayList();
                AL.Add("G_S_Module.ModuleId='" + ModuleId + "'");
                DataSet ds = BLL.Admin.ModuleManage.GetModuleByID(AL);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    labMessage.Text = "该模块ID已存在！";
                    return;
                }
                
                bool suc = BLL.Admin.ModuleManage.InsertModule("G_S_Module", AH);
                if (suc)
                {
                    // After a successful add the page switches to "mod", so the next save updates
                    // this module.
                    strActID.Value = "mod";
                    btnDel.Enabled = true;
                    txtModuleId.Text = ModuleId;
                    labMessage.Text = "添加模块成功！";
                }
                else
                {
                    labMessage.Text = "添加模块错误！";
                }
                return;
            }
            if (strActID.Value == "mod")
            {
                //修改
                string ModuleId = BLL.BLL.SqlEncode(txtModuleId.Text);
                string ModuleName = BLL.BLL.SqlEncode(txtModuleName.Text);
                string ModulePath = BLL.BLL.SqlEncode(txtModulePath.Text);
                string ModuleFileName = BLL.BLL.SqlEncode(txtModuleFileName.Text);
                string ModuleParameter = BLL.BLL.SqlEncode(txtModuleParameter.Text);
                string ModuleIconFileName = BLL.BLL.SqlEncode(txtModuleIconFileName.Text);
                string ModuleHelpMsg = BLL.BLL.SqlEncode(txtModuleHelpMsg.Text);
                string SubSysId = BLL.BLL.SqlEncode(txtSubsysID.Text);
                string UseableFlag = BLL.BLL.SqlEncode(rdoUseableFlag.Text);
                Hashtable AH = new Hashtable();
                AH.Add("ModuleId", ModuleId);
                AH.Add("ModuleName", ModuleName);
                AH.Add("ModulePath", ModulePath);
                AH.Add("ModuleFileName", ModuleFileName);
                AH.Add("ModuleParameter", ModuleParameter);
                AH.Add("ModuleIconFileName", ModuleIconFileName);
                AH.Add("ModuleHelpMsg", ModuleHelpMsg);
                AH.Add("SubSysId", SubSysId);
                AH.Add("UseableFlag", UseableFlag);

                // The update targets the ID currently in the text box, not the one originally
                // loaded.
                string[] Condition ={ "ModuleId='" + ModuleId + "'" };

                bool suc = BLL.Admin.ModuleManage.UpdateModule("G_S_Module", AH, Condition);
                if (suc)
                {
                    strActID.Value = "mod";
                    btnDel.Enabled = true;
                    txtModuleId.Text = ModuleId;
                    labMessage.Text = "修改模块成功！";

                }
                else
                {
                    labMessage.Text = "修改模块错误！";
                }
            }
        }

        protected void btnDel_Click(object sender, EventArgs e)
        {
            string ModuleId = BLL.BLL.SqlEncode(txtModuleId.Text);
            
            string[] Condition ={ "ModuleId='" + ModuleId + "'" };
            BLL.Admin.ModuleManage.DelModule("G_S_Module", Condition);
            labMessage.Text = "删除模块成功！";
        }

        /// <summary>
        /// 获取checkboolist 的选择状态
        /// </summary>
        /// <param name="cblName">获取的CheckBoxList Name</param>
        /// <returns></returns>
        protected string getCheckBoxList(CheckBoxList cblName)
        {
            // Builds one character per item: "1" for selected and "0" otherwise, padded with "0"
            // to 30 characters. For example, 3 items with the first and third selected give "101"
            // plus 27 zeros. An empty list leaves MyResult null, and .Length throws
            // NullReferenceException. With more than 30 items, len is negative and no padding is
            // added.
            string MyResult = null;
            foreach (ListItem LI in cblName.Items)
            {
                if (LI.Selected)
                {
                    MyResult += "1";
                }
                else
                {
                    MyResult += "0";
                }
            }
            int len = 30 - MyResult.Length;
            for (int i = 0; i < len; i++)
            {
                MyResult += "0";
            }
            return MyResult;
        }

        /// <summary>
        /// 设置checkBoxList的选择状态
        /// </summary>
        /// <param name="strCBL">用于设置的checkBoxList状态值</param>
        /// <param name="cblName">要设置的CheckBoxList Name</param>
        protected void setCheckBoxList(string strCBL, CheckBoxList cblName)
        {
            // strCBL needs at least as many characters as the list has items, or CBLArr[i] throws.
            // Items are only ever set to selected, so earlier selections are never cleared.
            char[] CBLArr = strCBL.ToCharArray();
            for (int i = 0; i < cblName.Items.Count; i++)
            {
                if (CBLArr[i].Equals('1'))
                {
                    cblName.Items[i].Selected = true;
                }
            }
        }
    }
}
