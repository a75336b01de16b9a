namespace Web.Admin
{
    public partial class FeeManageIndex
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::Web.UserCtrl.TitleTool TitleTool1;
        protected global::System.Web.UI.WebControls.LinkButton btnReset;
        protected global::System.Web.UI.WebControls.LinkButton btn_Save;
        protected global::System.Web.UI.UpdatePanel up1;
        protected global::System.Web.UI.WebControls.TextBox txt_Fee;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidValue;
        protected global::System.Web.UI.WebControls.Panel PL;
        protected global::System.Web.UI.WebControls.TextBox txtNum;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender txt_DoctorLimit_FilteredTextBoxExtender;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender2;
        protected global::System.Web.UI.WebControls.TextBox pym;
        protected global::System.Web.UI.WebControls.TextBox wbm;
        protected global::System.Web.UI.WebControls.TextBox Txt_AreaPatTypeNo;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::YYControls.SmartGridView sgv1;
        protected global::System.Web.UI.WebControls.ObjectDataSource objSrcGridView;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden h_fag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden h_save;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden h_HospitalID;
    }
}
