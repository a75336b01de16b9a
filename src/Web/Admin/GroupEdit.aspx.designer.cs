namespace Web.Admin
{
    public partial class GroupEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        protected global::System.Web.UI.WebControls.HiddenField strActID;

        protected global::System.Web.UI.WebControls.DropDownList drpSubSys;

        protected global::System.Web.UI.WebControls.TextBox RoleName;

        protected global::System.Web.UI.WebControls.HiddenField RoleID;

        protected global::System.Web.UI.WebControls.CheckBoxList chkRights;

        protected global::System.Web.UI.WebControls.Label labMessage;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Button btnDel;

        protected global::System.Web.UI.WebControls.Button systemKey_cancel;

        protected global::System.Web.UI.WebControls.ValidationSummary ValIDationSummary1;

        protected global::System.Web.UI.WebControls.HiddenField hid_SubSysID;
    }
}
