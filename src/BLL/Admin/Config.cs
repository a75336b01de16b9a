using System.Web.UI;
using System.Web.UI.WebControls;

namespace BLL.Admin
{
    /// <summary>
    /// 控件样式
    /// </summary>
    public class Config
    {
        /// <summary>
        /// Every control must be a WebControl; any other Control throws InvalidCastException on the
        /// cast.
        /// </summary>
        public void SetCtrlMode(Control[] ctrls, string cssClass)
        {
            foreach (Control c in ctrls)
            {
                ((WebControl)c).CssClass = cssClass;
            }
        }
    }
}
