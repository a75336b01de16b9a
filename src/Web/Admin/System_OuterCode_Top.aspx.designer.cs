namespace Web.Admin
{
    public partial class System_OuterCode_Top
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button btn_Add;
        protected global::System.Web.UI.WebControls.Button btn_Update;
        protected global::System.Web.UI.WebControls.TextBox txt_old_OcTable;
        protected global::System.Web.UI.WebControls.TextBox txt_old_OcField;
        protected global::System.Web.UI.WebControls.TextBox OptionFlag;
        protected global::System.Web.UI.WebControls.TextBox txt_Mess;
        protected global::System.Web.UI.WebControls.TextBox txt_OcTable;
        protected global::System.Web.UI.WebControls.TextBox txt_OcField;
        protected global::System.Web.UI.WebControls.TextBox txt_OcFieldTitle;
        protected global::System.Web.UI.WebControls.TextBox txt_OcFieldDisplay;
        protected global::System.Web.UI.WebControls.TextBox txt_OcFieldValue;
        protected global::System.Web.UI.WebControls.DropDownList ddl_OcStatisFlag;
        protected global::System.Web.UI.WebControls.TextBox txt_OcValueCondition;
    }
}
