// Stand-in for AjaxPro.2's HttpSessionStateRequirement: whether an [AjaxMethod] call gets the session.
namespace AjaxPro
{
    public enum HttpSessionStateRequirement { None, Read, ReadWrite }
}
