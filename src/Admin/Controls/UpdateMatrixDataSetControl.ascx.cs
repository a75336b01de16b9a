namespace Admin.Controls
{
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

	/// <summary>
	///		Summary description for UpdateMatrixDataSet.
	/// </summary>
	public class UpdateMatrixDataSetControl : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.TextBox textBoxDescription;
		/// <summary>
		/// Despite its name this is a CheckBox; Active returns its Checked state.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox textboxActive;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Description and Active are read-only and return what was posted back, so read them after
		/// postback data has loaded.
		/// </summary>
		public string Description
		{
			get
			{
				return textBoxDescription.Text;
			}
		}

		public bool Active
		{
			get
			{
				return textboxActive.Checked;
			}
		}
		#endregion
	}
}
