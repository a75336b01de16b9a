namespace Web.Admin
{
    public partial class TestEdit
    {
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;

        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
