namespace Admin
{
    public partial class Lis_Exam_Dept_Select
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
