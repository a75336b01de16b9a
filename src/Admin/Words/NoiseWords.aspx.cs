/*
 * Lists noise words in a paged grid and routes row commands to other pages. The grid is rebound
 * from WordsDBUtil on every Load, including postbacks. A row command "Edit" or "Remove" redirects
 * with the word's Sid in the query string. The Add button opens the edit page without a Sid.
 */
namespace Admin.Words
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using SciRec.DBUtils;
	using System.Collections;

	/// <summary>
	/// Summary description for NoiseWords.
	/// </summary>
	public class NoiseWords : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected Admin.Controls.Header Header1;
		protected Admin.Controls.Navigator menu;
		protected System.Web.UI.WebControls.DataGrid noiseWordsDataGrid;
		protected System.Web.UI.WebControls.Button btnAdd;
		protected Admin.Controls.Footer Footer1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Binding runs on every request before event handlers. A page change therefore binds
			// once here and again after the new index is set.
			BindGrid();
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.noiseWordsDataGrid.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.noiseWordsDataGrid_ItemCommand);
			this.noiseWordsDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.noiseWordsDataGrid_PageIndexChanged);
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		//**bind grid
		private void BindGrid()
		{
			noiseWordsDataGrid.DataSource = GetNoiseWords();
			noiseWordsDataGrid.DataBind();
		}//BindGrid


		private ArrayList GetNoiseWords()
		{
			return WordsDBUtil.GetNoiseWords();
		}//GetNoiseWords


		private void noiseWordsDataGrid_ItemCommand(object sender, DataGridCommandEventArgs e)
		{
			string wordSid = (string)e.CommandArgument;
			// An empty command argument, such as one from a pager item, makes the handler do
			// nothing.
			if (wordSid != null && wordSid.Length > 0)
			{
				string cmdName = ((LinkButton)e.CommandSource).CommandName;
				if (cmdName != null)
				{
					// Any command name other than "Edit" or "Remove" is ignored. Example: "Edit"
					// with Sid 5 redirects to "/Words/NoiseWordEdit.aspx?Sid=5" under the
					// application path.
					switch (cmdName) 
					{
						case "Edit" :
							Response.Redirect(Request.ApplicationPath + "/Words/NoiseWordEdit.aspx?Sid="+ wordSid);
							break;
						case "Remove" :
							Response.Redirect(Request.ApplicationPath + "/Words/NoiseWordRemove.aspx?Sid="+ wordSid);
							break;
					}
				}
			}
		}//noiseWordsDataGrid_ItemCommand


		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// This is the same edit page as the "Edit" command, opened without a Sid parameter.
			Response.Redirect(Request.ApplicationPath + "/Words/NoiseWordEdit.aspx");
		}//btnAdd_Click

		private void noiseWordsDataGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			this.noiseWordsDataGrid.CurrentPageIndex = e.NewPageIndex;
			this.BindGrid();
		}
	}
}
