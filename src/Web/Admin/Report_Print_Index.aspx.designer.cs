namespace Web.Admin
{
    public partial class Report_Print_Index
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl result;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.HiddenField strActID;
        protected global::System.Web.UI.UserControl TitleTool1;
    }
}
