using System.Web.UI.WebControls;

namespace BrilaBex.BusinessRules
{
	/// <summary>
	/// Helpers for page controls.
	/// </summary>
	public class ToolsClass
	{
		private ToolsClass()
		{
		}

		/// <summary>
		/// Pressing Enter in the text box clicks the button.
		/// </summary>
		public static void SetUpKeyDownFunction(TextBox box, Button button)
		{
			box.Attributes.Add("onkeydown", "if ((event.which && event.which == 13) || (event.keyCode && event.keyCode == 13))"
				+ "{document.getElementById('" + button.ClientID + "').click();return false;} else return true;");
		}
	}
}
