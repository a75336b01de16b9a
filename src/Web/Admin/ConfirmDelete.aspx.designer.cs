namespace Admin
{
    public partial class ConfirmDelete_Left
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hid_Hospital;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hid_Dept;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden h_HospitalName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden h_ConfrimDeleteDetail;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden h_ConfrimDeleteDetail_view;
    }
}
