namespace Web.Admin
{
    public partial class Dept_VS_Ward
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::Web.UserCtrl.TitleTool TitleTool1;
        protected global::System.Web.UI.WebControls.LinkButton btn_Search;
        protected global::System.Web.UI.WebControls.LinkButton btn_Save;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::YYControls.SmartGridView sgv1;
        protected global::System.Web.UI.WebControls.ObjectDataSource objSrcGridView;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidPaAreaID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidDeptID;
        protected global::System.Web.UI.WebControls.Label labPaAreaName;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Unit;
        protected global::AjaxControlToolkit.ListSearchExtender ddl_Unit_ListSearchExtender;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox txtNum;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
        protected global::System.Web.UI.WebControls.Label lb_mx;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::YYControls.SmartGridView sgv2;
        protected global::System.Web.UI.WebControls.ObjectDataSource objSrcGridView2;
    }
}
