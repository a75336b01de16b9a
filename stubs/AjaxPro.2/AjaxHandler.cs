// Stand-in for AjaxPro.2's handler. GET ajaxpro/core.ashx: the client core; GET ajaxpro/<Type>,<Assembly>.ashx:
// a proxy object with one function per [AjaxMethod]; POST there with header X-AjaxPro-Method and a JSON
// object of the arguments by name: calls the method and answers {"value":...} or {"error":{"Message":...}}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Script.Serialization;

namespace AjaxPro
{
    public class AjaxHandler : IHttpHandler
    {
        const string Core = "var AjaxPro={ns:function(p){var o=window;p.split('.').forEach(function(n){o=o[n]=o[n]||{};});return o;},"
            + "invoke:function(u,m,a,cb){var x=new XMLHttpRequest();x.open('POST',u,!!cb);x.setRequestHeader('X-AjaxPro-Method',m);"
            + "function r(){var v=JSON.parse(x.responseText);if(cb)cb(v);return v;}"
            + "if(cb)x.onreadystatechange=function(){if(x.readyState==4)r();};x.send(JSON.stringify(a));return cb?null:r();}};";

        public bool IsReusable { get { return false; } }

        internal static Type GetAjaxType(HttpContext context)
        {
            return Type.GetType(Path.GetFileNameWithoutExtension(context.Request.FilePath), false);
        }

        public void ProcessRequest(HttpContext context)
        {
            HttpResponse r = context.Response;
            string method = context.Request.Headers["X-AjaxPro-Method"];
            Type type = GetAjaxType(context);
            r.ContentType = method == null ? "text/javascript" : "application/json";
            if (type == null)
            {
                r.Write(Core);
                return;
            }
            var json = new JavaScriptSerializer();
            if (method == null)
            {
                string url = json.Serialize(context.Request.FilePath);
                r.Write("(function(o){");
                foreach (MethodInfo m in type.GetMethods().Where(x => x.IsDefined(typeof(AjaxMethodAttribute), true)))
                {
                    string[] ps = m.GetParameters().Select(p => p.Name).ToArray();
                    r.Write("o." + m.Name + "=function(" + string.Join(",", ps) + "){return AjaxPro.invoke(" + url + ",'" + m.Name + "',{"
                        + string.Join(",", ps.Select(p => p + ":" + p)) + "},arguments[" + ps.Length + "]);};");
                }
                r.Write("})(AjaxPro.ns('" + type.FullName + "'));");
                return;
            }
            var result = new Dictionary<string, object>();
            try
            {
                MethodInfo m = type.GetMethod(method);
                if (m == null || !m.IsDefined(typeof(AjaxMethodAttribute), true))
                    throw new MissingMethodException(type.FullName, method);
                string body = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding).ReadToEnd();
                var args = (json.DeserializeObject(body == "" ? "{}" : body) as IDictionary<string, object>) ?? new Dictionary<string, object>();
                // Only IConvertible values convert here, so array or object arguments end in an
                // error. AjaxPro.2 converts those with its own converters.
                object[] values = m.GetParameters().Select(p => args.ContainsKey(p.Name) && args[p.Name] != null
                    ? Convert.ChangeType(args[p.Name], p.ParameterType) : null).ToArray();
                result["value"] = m.Invoke(m.IsStatic ? null : Activator.CreateInstance(type), values);
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException ? e.InnerException : e;
                result["error"] = new Dictionary<string, object> { { "Message", inner.Message }, { "Type", inner.GetType().FullName } };
            }
            r.Write(json.Serialize(result));
        }
    }
}
