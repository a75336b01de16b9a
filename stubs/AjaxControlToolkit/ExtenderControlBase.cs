// Stand-in for AjaxControlToolkit's ExtenderControlBase: an extender names the control it works on.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public abstract class ExtenderControlBase : Control
    {
        public string TargetControlID { get; set; }

        protected IAttributeAccessor Target
        {
            get { return (IAttributeAccessor)NamingContainer.FindControl(TargetControlID); }
        }
    }
}
