// Stand-in for AjaxControlToolkit's ListSearchExtender: typing in a list selects the matching item,
// which browsers already do for a <select>; nothing more is added.
namespace AjaxControlToolkit
{
    public class ListSearchExtender : ExtenderControlBase { }
}
