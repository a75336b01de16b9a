// Stand-in for AjaxControlToolkit's AutoCompleteExtender: declared on a search box; no suggestions are offered.
namespace AjaxControlToolkit
{
    public class AutoCompleteExtender : ExtenderControlBase { }
}
