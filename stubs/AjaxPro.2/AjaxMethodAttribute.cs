// Stand-in for AjaxPro.2's AjaxMethodAttribute: marks a method the ajaxpro/*.ashx handler may call.
using System;

namespace AjaxPro
{
    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
        public HttpSessionStateRequirement RequireSessionState { get; private set; }

        public AjaxMethodAttribute() { }

        public AjaxMethodAttribute(HttpSessionStateRequirement requireSessionState)
        {
            RequireSessionState = requireSessionState;
        }
    }
}
