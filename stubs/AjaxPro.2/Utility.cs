// Stand-in for AjaxPro.2's Utility: RegisterTypeForAjax adds the client scripts that call a type's [AjaxMethod]s.
using System;
using System.Web;
using System.Web.UI;

namespace AjaxPro
{
    public static class Utility
    {
        public static void RegisterTypeForAjax(Type type)
        {
            Page page = (Page)HttpContext.Current.Handler;
            string root = VirtualPathUtility.ToAbsolute("~/ajaxpro/");
            page.ClientScript.RegisterClientScriptInclude(typeof(Utility), "core", root + "core.ashx");
            page.ClientScript.RegisterClientScriptInclude(typeof(Utility), type.FullName,
                root + type.FullName + "," + type.Assembly.GetName().Name + ".ashx");
        }
    }
}
