// Stand-in for AjaxControlToolkit's ConfirmButtonExtender: the button asks ConfirmText before it posts.
using System;

namespace AjaxControlToolkit
{
    public class ConfirmButtonExtender : ExtenderControlBase
    {
        public string ConfirmText { get; set; }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Target.SetAttribute("onclick", "if(!confirm('" + ConfirmText + "'))return false;");
        }
    }
}
