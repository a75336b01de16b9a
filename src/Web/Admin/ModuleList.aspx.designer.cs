namespace Web.Admin
{
    public partial class ModuleList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl result;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::Web.UserCtrl.TitleTool TitleTool1;
        protected global::System.Web.UI.WebControls.LinkButton btnAdd;
        protected global::System.Web.UI.WebControls.LinkButton btnModify;
        protected global::System.Web.UI.WebControls.LinkButton btnDel;
        protected global::System.Web.UI.WebControls.Button btnExcel;
        protected global::System.Web.UI.WebControls.Button btnWord;
        protected global::YYControls.SmartGridView sgvGrid;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Label lblTitle;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton2;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton3;
        protected global::System.Web.UI.WebControls.LinkButton TM;
        protected global::AjaxControlToolkit.ConfirmButtonExtender TM_ConfirmButtonExtender;
        protected global::AjaxControlToolkit.ModalPopupExtender TM_ModalPopupExtender;
        protected global::System.Web.UI.WebControls.Label Label1;
    }
}
