namespace Web.Admin
{
    public partial class Log4netTest
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.Label lblMsg;
    }
}
