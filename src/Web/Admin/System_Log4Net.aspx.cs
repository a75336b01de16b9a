using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Web.Admin
{
    public partial class Log4netTest : System.Web.UI.Page
    {
        /// <summary>
        /// One logger per class, named after the declaring type.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        protected void Page_Load(object sender, EventArgs e)
        {

            log.Debug("这是一个测试信息!");

            //实现记录错误日志  

            try
            {
                if (!IsPostBack)
                {
                    lblMsg.Text = "Log4Net测试程序";
                    log.Debug("测试成功");
                }
            }
            catch (Exception ex)
            {
                // The check skips building the message when ERROR is disabled. Only ex.Message is
                // written, not the stack trace.
                if (log.IsErrorEnabled)                            //判断日志类型为ERROR  
                {
                    log.Error("页面初始失败" + ex.Message);      //记录日志  
                }
            }

        }
    }
}
