namespace Web.Admin
{
    public partial class Price_VS_Recipe
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::Web.UserCtrl.TitleTool TitleTool1;
        protected global::System.Web.UI.WebControls.LinkButton btnReset;
        protected global::System.Web.UI.WebControls.LinkButton btn_Save;
        protected global::System.Web.UI.UpdatePanel up1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl labFlag;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl labRecipe;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl LabPrice;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Recipe;
        protected global::AjaxControlToolkit.ListSearchExtender ddl_Unit_ListSearchExtender;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Price;
        protected global::AjaxControlToolkit.ListSearchExtender ListSearchExtender1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Label lb_mx;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::YYControls.SmartGridView sgv1;
    }
}
