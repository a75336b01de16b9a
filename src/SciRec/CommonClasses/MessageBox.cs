using System.Web;
using System.Web.UI;

namespace SciRec.CommonClasses
{
	/// <summary>
	/// Shows a message in a browser alert once the page has loaded.
	/// </summary>
	public class MessageBox
	{
		private MessageBox()
		{
		}

		/// <summary>
		/// Registers the alert under the key, so a second call with the same key adds none.
		/// </summary>
		public static void CreateMessageAlert(Page page, string message, string key)
		{
			page.ClientScript.RegisterStartupScript(typeof(MessageBox), key, "alert('" + HttpUtility.JavaScriptStringEncode(message) + "');", true);
		}
	}
}
