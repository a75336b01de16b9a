using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxControlToolkit;
using YYControls;
using AjaxPro;

using BLL;
using Common;
using HisControl;
namespace Web.Admin
{
    public partial class System_OuterCode_Top : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        protected void btn_Add_Click(object sender, EventArgs e)
        {
            // HospitalID must be in the session here; if it is missing, ToString throws before any
            // input is read.
            string mHospitalID = this.Session["HospitalID"].ToString();
            string mOcTable, mOcField, mOcFieldTitle, mOcFieldDisplay, mOcFieldValue, mOcValueCondition, mOcStatisFlag; 
            mOcTable = this.txt_OcTable.Text.Trim();
            mOcField = this.txt_OcField.Text.Trim();
            mOcFieldTitle = this.txt_OcFieldTitle.Text.Trim();
            mOcFieldDisplay = this.txt_OcFieldDisplay.Text.Trim();
            mOcFieldValue = this.txt_OcFieldValue.Text.Trim();
            mOcValueCondition = this.txt_OcValueCondition.Text.Trim();
            mOcStatisFlag = this.ddl_OcStatisFlag.SelectedValue.Trim();
            string mSql = "";
            //不是重复主键
            
            if (!BLL.Admin.G_B_OuterCode.G_B_OuterCode_dt(mOcTable, mOcField, mHospitalID))
            {
                mSql += BLL.Admin.G_B_OuterCode.Insert_G_B_OuterCode_sql(mOcTable, mOcField, mOcFieldTitle, mOcFieldDisplay, mOcFieldValue, mOcValueCondition, mOcStatisFlag, mHospitalID);
                try
                {
                    // Zero affected rows is reported as a failure, just like an exception.
                    if (DAL.CBase.HISExecuteNonQuery(mSql.ToString()) == 0)
                    {
                        this.txt_Mess.Text = "新增失败";
                    }
                    else
                    {
                        this.txt_Mess.Text = "新增成功";
                    }
                }
                catch (Exception err)
                {
                    this.txt_Mess.Text = "新增失败";
                }
            }
            else
            {
                this.txt_Mess.Text = "记录重复新增失败";
            }
        }

        protected void btn_Update_Click(object sender, EventArgs e)
        {
            string mHospitalID = this.Session["HospitalID"].ToString();
            string mOcTable, mOcField, mOcFieldTitle, mOcFieldDisplay, mOcFieldValue, mOcValueCondition, mOcStatisFlag;
            mOcTable = this.txt_OcTable.Text.Trim();
            mOcField = this.txt_OcField.Text.Trim();
            mOcFieldTitle = this.txt_OcFieldTitle.Text.Trim();
            mOcFieldDisplay = this.txt_OcFieldDisplay.Text.Trim();
            mOcFieldValue = this.txt_OcFieldValue.Text.Trim();
            mOcValueCondition = this.txt_OcValueCondition.Text.Trim();
            mOcStatisFlag = this.ddl_OcStatisFlag.SelectedValue.Trim();
             mHospitalID = this.Session["HospitalID"].ToString();
             // The old table and field are sent along with the new values to find the row whose
             // key fields may be edited. Unlike the other inputs, they are not trimmed.
             string mOldOcTable = this.txt_old_OcTable.Text;
             string mOldOcField = this.txt_old_OcField.Text;
             string mSql = "";
             mSql += BLL.Admin.G_B_OuterCode.Update_G_B_OuterCode_sql(mOcTable, mOcField, mOcFieldTitle, mOcFieldDisplay, mOcFieldValue, mOcValueCondition, mOcStatisFlag, mHospitalID,mOldOcTable,mOldOcField);
                try
                {
                    // No duplicate check is made before updating. Zero affected rows is reported
                    // as a failure.
                    if (DAL.CBase.HISExecuteNonQuery(mSql.ToString()) == 0)
                    {
                        this.txt_Mess.Text = "修改失败";
                    }
                    else
                    {
                        this.txt_Mess.Text = "修改成功";
                    }
                }
                catch (Exception err)
                {
                    this.txt_Mess.Text = "修改失败";
                }
          
        }

     }
}
