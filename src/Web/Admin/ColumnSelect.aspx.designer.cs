namespace Web.Admin
{
    public partial class ColumnSelect
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlInputButton subtn;
    }
}
