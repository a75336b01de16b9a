// Stand-in for AjaxControlToolkit's FilteredTextBoxExtender: the text box accepts only ValidChars.
using System;

namespace AjaxControlToolkit
{
    public class FilteredTextBoxExtender : ExtenderControlBase
    {
        public string ValidChars { get; set; }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Target.SetAttribute("onkeypress", "return '" + ValidChars + "'.indexOf(String.fromCharCode(event.which||event.keyCode))>=0;");
        }
    }
}
