// Stand-in for YYControls' SmartTreeView: the pages use only what TreeView has.
using System.Web.UI.WebControls;

namespace YYControls
{
    public class SmartTreeView : TreeView { }
}
