// Stand-in for YYControls.Helper.SmartGridView: the data keys of the rows whose check box is ticked.
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;

namespace YYControls.Helper
{
    public static class SmartGridView
    {
        public static List<DataKey> GetCheckedDataKey(GridView gv, int columnIndex)
        {
            return gv.Rows.Cast<GridViewRow>()
                .Where(r => r.Cells[columnIndex].Controls.OfType<CheckBox>().Any(c => c.Checked))
                .Select(r => gv.DataKeys[r.RowIndex]).ToList();
        }
    }
}
