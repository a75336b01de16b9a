// Stand-in for YYControls' SmartGridView: a GridView whose data rows post back a RowCommand "DoubleClick"
// (argument: the row's data index) when double-clicked, and that exports its rows with Export.
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace YYControls
{
    public class SmartGridView : GridView
    {
        /// <summary>Sends the rows as a download: "excel" (.xls) and "word" (.doc) as an HTML table, "text" (.txt) tab-separated.</summary>
        public void Export(string fileName)
        {
            Export(fileName, 0);
        }

        public void Export(string fileName, ExportFormat format)
        {
            bool text = fileName == "text";
            var sb = new StringBuilder(text ? "" : "<table border='1'>");
            if ((format & ExportFormat.NoTitle) == 0) AppendRow(sb, HeaderRow, text, format);
            foreach (GridViewRow row in Rows) AppendRow(sb, row, text, format);
            if (!text) sb.Append("</table>");
            HttpResponse r = Page.Response;
            r.Clear();
            r.ContentType = text ? "text/plain" : fileName == "word" ? "application/ms-word" : "application/ms-excel";
            r.AddHeader("Content-Disposition", "attachment; filename=" + fileName + (text ? ".txt" : fileName == "word" ? ".doc" : ".xls"));
            r.Charset = "utf-8";
            r.Write(sb.ToString());
            r.End();
        }

        static void AppendRow(StringBuilder sb, GridViewRow row, bool text, ExportFormat format)
        {
            if (row == null) return;
            sb.Append(text ? "" : "<tr>");
            foreach (TableCell cell in row.Cells)
            {
                DataControlFieldHeaderCell header = cell as DataControlFieldHeaderCell;
                string s = header != null ? header.ContainingField.HeaderText : cell.Text.Replace("&nbsp;", "");
                if ((format & ExportFormat.OmitMarks) != 0 || text) s = HttpUtility.HtmlDecode(Regex.Replace(s, "<[^>]*>", ""));
                sb.Append(text ? s + "\t" : "<td>" + s + "</td>");
            }
            sb.Append(text ? "\r\n" : "</tr>");
        }

        protected override void Render(HtmlTextWriter writer)
        {
            foreach (GridViewRow row in Rows)
                if (row.RowType == DataControlRowType.DataRow)
                    row.Attributes["ondblclick"] = Page.ClientScript.GetPostBackEventReference(this, "DoubleClick$" + row.DataItemIndex, true);
            base.Render(writer);
        }

        protected override void RaisePostBackEvent(string eventArgument)
        {
            if (eventArgument.StartsWith("DoubleClick$"))
                OnRowCommand(new GridViewCommandEventArgs(this, new CommandEventArgs("DoubleClick", eventArgument.Substring(12))));
            else
                base.RaisePostBackEvent(eventArgument);
        }
    }
}
