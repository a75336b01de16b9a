namespace Web.Admin
{
    public partial class System_OuterCode_Buttom
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button btn_SearchBed;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::YYControls.SmartGridView sgv1;
    }
}
