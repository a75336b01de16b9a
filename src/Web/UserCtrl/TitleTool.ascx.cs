using System.Collections.Generic;
using System.Web;
using System.Web.UI;

namespace Web.UserCtrl
{
    /// <summary>
    /// 页面标题栏：一排标签，点击执行各自的脚本
    /// </summary>
    public class TitleTool : UserControl
    {
        /// <summary>
        /// Each entry is a pair: the caption, then the onclick script.
        /// </summary>
        private readonly List<string[]> items = new List<string[]>();

        /// <summary>
        /// The tab at this index gets class "selected". An index outside the list marks no tab.
        /// </summary>
        public int SelectIndex { get; set; }

        public void Add(string caption, string onClickScript)
        {
            items.Add(new string[] { caption, onClickScript });
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<table class=\"TitleTool\"><tr>");
            for (int i = 0; i < items.Count; i++)
            {
                // The script is attribute-encoded and the caption HTML-encoded, so quotes and tags
                // in them are written as text.
                writer.Write("<th" + (i == SelectIndex ? " class=\"selected\"" : "") + " onclick=\"" + HttpUtility.HtmlAttributeEncode(items[i][1]) + "\">"
                    + HttpUtility.HtmlEncode(items[i][0]) + "</th>");
            }
            writer.Write("</tr></table>");
        }
    }
}
