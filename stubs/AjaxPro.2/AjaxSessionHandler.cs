// Stand-in for AjaxPro.2: the handler for [AjaxMethod(HttpSessionStateRequirement.Read...)] methods.
using System.Web.SessionState;

namespace AjaxPro
{
    public class AjaxSessionHandler : AjaxHandler, IRequiresSessionState { }
}
