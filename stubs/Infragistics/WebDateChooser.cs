// Stand-in for the Infragistics date chooser: a text input for a date (yyyy-MM-dd).
// Value is the date, or null when the input is empty or not a date.
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.WebSchedule
{
	public class WebDateChooser : WebControl, IPostBackDataHandler
	{
		private readonly CalendarLayout calendarLayout = new CalendarLayout();

		public object Value
		{
			get { return ViewState["Value"]; }
			set { ViewState["Value"] = value; }
		}

		public string Text
		{
			get { return Value == null ? "" : ((DateTime)Value).ToString("yyyy-MM-dd"); }
		}

		public CalendarLayout CalendarLayout
		{
			get { return calendarLayout; }
		}

		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			Value = Parse(postCollection[postDataKey]);
			return false;
		}

		public void RaisePostDataChangedEvent()
		{
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			Page.RegisterRequiresPostBack(this);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.Write("<input type=\"text\" name=\"" + UniqueID + "\" id=\"" + ClientID + "\" value=\"" + Text + "\" />");
		}

		private static object Parse(string text)
		{
			DateTime date;
			if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
				return date;
			return null;
		}
	}

	public class CalendarLayout
	{
		public DateTime VisibleMonth { get; set; }
	}
}
