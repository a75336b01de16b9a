using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;
using System.IO;
using Common;
using HisControl;
using BLL;
namespace Web.Admin
{
    public partial class CreateLocalDataSource : System.Web.UI.Page
    {
        private string strHospitalID = "";
        protected void Page_Load(object sender, EventArgs e)
        {
             if (Session["HospitalID"] != null)
            {
                strHospitalID = Session["HospitalID"].ToString();
            }
             TitleTool1.Add("生成本地数据源", "");
           
        }

        protected void btnCrdata_Click(object sender, EventArgs e)
        {
            StringBuilder strBuilder = new StringBuilder();
            string TableName = "";
            DataTable dt = null;
            try
            {
                // The call fills TableName by ref, so it must run before CreateJsData, which is
                // given that name together with the rows.
                dt=BLL.AutoCompleteData.Drug_name(ref TableName).Tables[0];
                #region 药品信息

                strBuilder.Append(BLL.AutoCompleteData.CreateJsData(TableName, dt));


                #endregion

                // The path resolves relative to this page's folder, so the file is written to
                // js/data one level up. File.CreateText replaces any existing content.
                string FilePath = Server.MapPath("..\\js\\data\\localdata.js");
                //如果文件为只读，就修改为可读写
                if (File.Exists(FilePath) && File.GetAttributes(FilePath).ToString().IndexOf("ReadOnly") != -1)
                {
                    try
                    {
                        File.SetAttributes(FilePath, FileAttributes.Normal);
                    }
                    catch (Exception Ex) { }
                }
                StreamWriter sw = File.CreateText(FilePath);
                sw.WriteLine(strBuilder.ToString());
                sw.Close();

                lblMsg.Text = "生成成功！";
            }
            catch (Exception err)
            {
                lblMsg.Text = "生成失败！";
                lblMsg.Text += err.Message;
                ErrorManager em = new ErrorManager();
                em.GoToErrorPage(1, err.Message);
            }
        }
        
    }  
}
