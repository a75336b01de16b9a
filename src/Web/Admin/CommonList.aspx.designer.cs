namespace Web.Admin
{
    public partial class CommonList
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl result;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::Web.UserCtrl.TitleTool TitleTool1;
    }
}
