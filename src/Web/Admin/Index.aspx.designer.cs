namespace Web.Admin
{
    public partial class System_OuterCode_Index
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Web.UserCtrl.TitleTool TitleTool1;

        protected global::System.Web.UI.WebControls.LinkButton btnModify;
    }
}
