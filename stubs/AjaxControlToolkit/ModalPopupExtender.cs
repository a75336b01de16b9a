// Stand-in for AjaxControlToolkit's ModalPopupExtender: the PopupControlID panel is hidden until the
// target is clicked or the server calls Show().
using System;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class ModalPopupExtender : ExtenderControlBase
    {
        bool shown;

        public string PopupControlID { get; set; }

        public void Show()
        {
            shown = true;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            WebControl popup = (WebControl)NamingContainer.FindControl(PopupControlID);
            popup.Style["display"] = shown ? "block" : "none";
            Target.SetAttribute("onclick", "document.getElementById('" + popup.ClientID + "').style.display='block';return false;");
        }
    }
}
