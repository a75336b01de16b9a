namespace Web.Admin
{
    public partial class CreateLocalDataSource
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.TextBox txt_Specification_Hid;
        protected global::System.Web.UI.WebControls.TextBox txt_Unit_Hid;
        protected global::Web.UserCtrl.TitleTool TitleTool1;
        protected global::System.Web.UI.WebControls.Button btnCrdata;
        protected global::System.Web.UI.WebControls.Label lblMsg;
    }
}
