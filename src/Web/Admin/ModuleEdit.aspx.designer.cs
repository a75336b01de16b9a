namespace Web.Admin
{
    public partial class ModuleEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm frm;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.HiddenField strActID;

        protected global::System.Web.UI.WebControls.TextBox txtModuleId;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator vfModuleID;

        protected global::System.Web.UI.WebControls.TextBox txtModuleName;

        protected global::System.Web.UI.WebControls.TextBox txtModulePath;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfModulePath;

        protected global::System.Web.UI.WebControls.TextBox txtModuleFileName;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfModuleFileName;

        protected global::System.Web.UI.WebControls.TextBox txtModuleIconFileName;

        protected global::System.Web.UI.WebControls.TextBox txtModuleHelpMsg;

        protected global::System.Web.UI.WebControls.TextBox txtSubsysID;

        protected global::System.Web.UI.WebControls.RadioButtonList rdoUseableFlag;

        protected global::System.Web.UI.WebControls.TextBox txtModuleParameter;

        protected global::System.Web.UI.WebControls.Label labMessage;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Button btnDel;

        protected global::System.Web.UI.WebControls.ValidationSummary ValIDationSummary1;
    }
}
