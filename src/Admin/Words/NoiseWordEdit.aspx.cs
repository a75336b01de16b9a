using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Biz.Service;
using Brilabex.Admin.Biz.Entity;

namespace Admin.Words
{
	/// <summary>
	/// Summary description for NoiseWordEdit.
	/// </summary>
	public class NoiseWordEdit : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected Admin.Controls.Header Header1;
		protected Admin.Controls.Navigator menu;
		protected System.Web.UI.WebControls.Label lblMode;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Label lblException;
		protected Admin.Controls.Footer Footer1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack) 
			{
				string Sid;
				ArrayList alWordDetail;
				Brilabex.Admin.Biz.Entity.Words wordObj;

				Sid = Request.QueryString["Sid"];
				// Having an id means edit mode; its first record fills the text box, and an empty
				// result throws on index zero.
				if(Sid != null)
				{
					alWordDetail = SciRec.DBUtils.WordsDBUtil.GetNoiseWord(Sid);
					wordObj = (Brilabex.Admin.Biz.Entity.Words)alWordDetail[0];
					txtName.Text = wordObj.Description;
					// The id stays in session so the submit handler can tell an update from an
					// insert.
					Session["wordSid"]= Sid;
					lblMode.Text="EDIT MODE";
				}
				else
				{
					Session["wordSid"]= null;
					lblMode.Text="ADD MODE";
				}

				//Keep track of the page where this page is called from
				Uri urlReferrer = this.Page.Request.UrlReferrer;
				// The referring address is stored so submit and cancel can return there; it is
				// null if the browser sent no referrer.
				Session["backURL"] = urlReferrer;
			}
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
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			int Sid=0;
			string addWordSid;

			lblException.Text = "";
			// Stops before saving when any character is above 255, leaving the message label set.
			if(!checkChinese(txtName.Text))
			{
				return;
			}

			//Update if existing, Insert if New
			if(Session["wordSid"] != null)
			{
				addWordSid = Session["wordSid"].ToString();
				SciRec.DBUtils.WordsDBUtil.UpdateNoiseWord(addWordSid, txtName.Text);
			}
			else
			{
				Sid = SciRec.DBUtils.WordsDBUtil.AddNoiseWord(txtName.Text);
				// A word that is not added (Sid 0) keeps the page here with the message.
				if(Sid == 0)
					lblException.Text = "Noise word\" "+ txtName.Text +"\" already exist!";
			}
			
			//Redirect back to the Original Page
			Uri url = (Uri)Session["backURL"];
			// Redirects only when no message was set; false lets the page finish its lifecycle
			// rather than end the response.
			if(lblException.Text.Length==0)
				this.Page.Response.Redirect(url.AbsoluteUri,false);

			return;
		}//btnSubmit_Click

		private bool checkChinese(string text)
		{
			char[] chars = text.ToCharArray();
			foreach(char ch in chars)
			{
				if(ch>255)
				{
					lblException.Text="Only support English word";
					return false;
				}
			}
			return true;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Uri url = (Uri)Session["backURL"];
			this.Page.Response.Redirect(url.AbsoluteUri,false);

			return;
		}	
	}
}
