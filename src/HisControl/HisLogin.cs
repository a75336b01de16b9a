using System.Web;

namespace HisControl
{
    /// <summary>
    /// 登录状态
    /// </summary>
    public class HisLogin
    {
        /// <summary>未登录（会话中没有医院ID）时转到登录页</summary>
        public static void ChkSession(string moduleID)
        {
            HttpContext context = HttpContext.Current;
            // Only the session's HospitalID decides whether the user counts as logged in.
            if (context.Session["HospitalID"] == null)
            {
                // Redirect(url) ends the response, so nothing after ChkSession runs when the user
                // is sent away.
                context.Response.Redirect("~/Default.aspx");
            }
        }

        public static void SetHeaderNoCache()
        {
            // NoCache sets the cacheability header, and NoStore keeps the page from being stored.
            HttpContext.Current.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            HttpContext.Current.Response.Cache.SetNoStore();
        }
    }
}
