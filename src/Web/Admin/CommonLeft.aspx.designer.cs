namespace Web.Admin
{
    public partial class CommonLeft
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField hid_TableName;
        protected global::YYControls.SmartTreeView GroupTree;
    }
}
