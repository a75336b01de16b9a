namespace Web.Admin
{
    public partial class Clinic_Item_ChildPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidRecordsValues;

        protected global::System.Web.UI.WebControls.TextBox txt_Num;

        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox chb_auto;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender txt_DoctorLimit_FilteredTextBoxExtender;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txt_Name;

        protected global::System.Web.UI.HtmlControls.HtmlInputText pym;

        protected global::System.Web.UI.HtmlControls.HtmlInputText wbm;

        protected global::System.Web.UI.WebControls.Button btn_Save;
    }
}
