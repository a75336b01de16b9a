// Stand-in for the Infragistics tab control: a row of tabs, each showing its page
// (TargetUrl) in the pane below; the first tab's page is shown first.
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebTab
{
	[ParseChildren(true), PersistChildren(false)]
	public class UltraWebTab : WebControl
	{
		private readonly List<Tab> tabs = new List<Tab>();

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public List<Tab> Tabs
		{
			get { return tabs; }
		}

		protected override void Render(HtmlTextWriter writer)
		{
			string pane = ClientID + "_pane";
			writer.Write("<table id=\"" + ClientID + "\" width=\"100%\"><tr><td>");
			foreach (Tab tab in tabs)
				writer.Write("<a href=\"" + ResolveUrl(tab.TargetUrl) + "\" target=\"" + pane + "\">" + tab.Text + "</a> | ");
			writer.Write("</td></tr><tr><td><iframe name=\"" + pane + "\" width=\"100%\" height=\"600\"");
			if (tabs.Count > 0)
				writer.Write(" src=\"" + ResolveUrl(tabs[0].TargetUrl) + "\"");
			writer.Write("></iframe></td></tr></table>");
		}
	}

	public class Tab
	{
		public string Text { get; set; }

		public string TargetUrl { get; set; }
	}
}
