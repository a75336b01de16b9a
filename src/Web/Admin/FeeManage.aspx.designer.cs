namespace Web.Admin
{
    public partial class FeeManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::Web.UserCtrl.TitleTool TitleTool1;
        protected global::System.Web.UI.WebControls.LinkButton btnReset;
        protected global::System.Web.UI.WebControls.LinkButton btn_Save;
        protected global::System.Web.UI.UpdatePanel up1;
        protected global::System.Web.UI.WebControls.TextBox txt_Fee;
        protected global::System.Web.UI.WebControls.TextBox txt_PrepayLimit;
        protected global::System.Web.UI.WebControls.TextBox txt_PrepayRatio;
        protected global::System.Web.UI.WebControls.TextBox txt_ItemLimit;
        protected global::System.Web.UI.WebControls.TextBox txt_OutpDayLimit;
        protected global::System.Web.UI.WebControls.TextBox txt_ChronicDayLimit;
        protected global::System.Web.UI.WebControls.TextBox txt_EmergencyDayLimit;
        protected global::System.Web.UI.WebControls.TextBox txt_RecipeCostLimit;
        protected global::System.Web.UI.WebControls.TextBox Txt_MaxMedicationAdvance;
        protected global::System.Web.UI.WebControls.TextBox Txt_InputSettleDeadline;
        protected global::System.Web.UI.WebControls.TextBox txt_Flag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidValue;
        protected global::System.Web.UI.WebControls.Panel PL;
        protected global::System.Web.UI.WebControls.TextBox txtNum;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender txt_DoctorLimit_FilteredTextBoxExtender;
        protected global::System.Web.UI.WebControls.TextBox txtNumerator;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
        protected global::System.Web.UI.WebControls.TextBox txtDenominator;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender2;
        protected global::System.Web.UI.WebControls.CheckBox chb_VIP_Flag;
        protected global::System.Web.UI.WebControls.DropDownList ddl_PriorityFlag;
        protected global::System.Web.UI.WebControls.CheckBox chk_ArrearageFlag;
        protected global::System.Web.UI.WebControls.DropDownList ddl_PriceFavourable;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Print;
        protected global::System.Web.UI.WebControls.TextBox pym;
        protected global::System.Web.UI.WebControls.TextBox wbm;
        protected global::System.Web.UI.WebControls.Label lb_mx;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::YYControls.SmartGridView sgv1;
        protected global::System.Web.UI.WebControls.ObjectDataSource objSrcGridView;
    }
}
