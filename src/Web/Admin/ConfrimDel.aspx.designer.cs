namespace Admin
{
    public partial class ConfrimDelete
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hid_DelRight;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hid_allFlag;

        protected global::System.Web.UI.UserControl TitleTool1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnDel;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnReco;
    }
}
