using System.Web;

namespace Web
{
    /// <summary>
    /// 出错时转到错误页（站点的错误页显示错误信息）
    /// </summary>
    public class ErrorManager
    {
        public void GoToErrorPage(int code, string message)
        {
            // Always throws. The status is 500 whatever the code, and the code appears only in the
            // message.
            throw new HttpException(500, "错误" + code + "：" + message);
        }
    }
}
