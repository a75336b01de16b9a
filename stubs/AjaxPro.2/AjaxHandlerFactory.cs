// Stand-in for AjaxPro.2's AjaxHandlerFactory (web.config: path "ajaxpro/*.ashx"): picks the handler,
// with session state when the called method's [AjaxMethod] asks for it.
using System;
using System.Reflection;
using System.Web;

namespace AjaxPro
{
    public class AjaxHandlerFactory : IHttpHandlerFactory
    {
        public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
        {
            string method = context.Request.Headers["X-AjaxPro-Method"];
            Type type = method == null ? null : AjaxHandler.GetAjaxType(context);
            MethodInfo m = type == null ? null : type.GetMethod(method);
            AjaxMethodAttribute a = m == null ? null : (AjaxMethodAttribute)Attribute.GetCustomAttribute(m, typeof(AjaxMethodAttribute));
            return a != null && a.RequireSessionState != HttpSessionStateRequirement.None ? new AjaxSessionHandler() : new AjaxHandler();
        }

        public void ReleaseHandler(IHttpHandler handler) { }
    }
}
