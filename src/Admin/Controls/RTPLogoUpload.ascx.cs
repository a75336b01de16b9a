/*
 * Shows and replaces three GIF images for one reward partner. The name of each image is a fixed
 * prefix, the partner ID and ".gif". The first request stores the partner ID in ViewState, so the
 * upload postback uses the same ID even though the property is not set again. showImage points an
 * Image control at a relative URL and shows it only if the file exists in the configured
 * "CompanyImagePath" directory. On upload, each file input that has a value is saved over its
 * image, and each preview is refreshed. Exceptions are shown in lblMessage.
 */
namespace Admin.Controls
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Configuration ;
	
	using SciRec.CommonClasses;

	public class RTPLogoUpload : System.Web.UI.UserControl
	{
		protected System.Web.UI.HtmlControls.HtmlInputFile imgCobrandHeader;
		protected System.Web.UI.HtmlControls.HtmlInputFile imgAdCopyHeader;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Button btnUpload;
		protected System.Web.UI.WebControls.Image imageCobrandHeader;
		protected System.Web.UI.WebControls.Image imageAdCopyHeader;

		protected System.Web.UI.WebControls.Image imageDisclaimer;
		protected System.Web.UI.HtmlControls.HtmlInputFile imgDisclaimer;
		protected System.Web.UI.WebControls.Label lblProviderName;

		private string providerName;
		/// <summary>
		/// The default is 0, so a caller that never sets the ID works with files such as
		/// "200H_RTP0.gif".
		/// </summary>
		private int rewardPartnerID = 0;

		public int RewardPartnerID
		{
			get
			{
				return rewardPartnerID;
			}
			set
			{
				rewardPartnerID = value;
			}
		}
		
		public string ProviderName
		{
			get
			{
				return providerName;
			}
			set
			{
				providerName = value;
			}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				string fileName;
				
				if(!IsPostBack)
				{
					// ViewState carries the ID to the upload postback, where RewardPartnerID is
					// back to 0.
					this.ViewState["Sid"] =  RewardPartnerID;
					lblProviderName.Text = ProviderName;

					fileName = "";
					// Example: partner ID 42 gives "200H_RTP42.gif".
					fileName="200H_RTP" + RewardPartnerID + ".gif";
					showImage(ref imageCobrandHeader,fileName);

					
					fileName = "";
					fileName="150H_RTP" + RewardPartnerID + ".gif";
					showImage(ref imageAdCopyHeader,fileName);

					fileName = "";
					fileName="100H_RTP" + RewardPartnerID + ".gif";
					showImage(ref imageDisclaimer,fileName);
				}
			}
			catch (Exception  ex)
			{
				lblMessage.Text = ex.Message;
			}
		}

		private void showImage(ref System.Web.UI.WebControls.Image img, string dir)
		{
			string  strImagePath= System.Configuration.ConfigurationManager.AppSettings["CompanyImagePath"] + "\\";
			
			// The URL uses a fixed relative folder, while visibility depends on the configured
			// directory. The image is hidden whenever the file is absent there.
			img.ImageUrl = "../../en/UI/images/" + dir;
			if(System.IO.File.Exists(strImagePath + "\\" + dir))
			{
				img.Visible = true;
			}
			else
			{
				img.Visible = false;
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
			this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


		#region User Event Hanlders

		private void btnUpload_Click(object sender, System.EventArgs e)
		{
			try
			{
				int retVal;
				string Sid;
				string destFileName;

				retVal = 0;
				// If the "Sid" entry is missing, this throws NullReferenceException, and the
				// message appears in lblMessage.
				Sid = this.ViewState["Sid"].ToString();

				destFileName = "200H_RTP" + Sid + ".gif";

				// The three saves are independent. An input left empty saves nothing and keeps the
				// existing file, and showImage then reflects whatever is on disk.
				retVal = SaveFile(imgCobrandHeader,destFileName);
				showImage(ref imageCobrandHeader,destFileName);
				
				
				destFileName = "150H_RTP" + Sid + ".gif";
				retVal = SaveFile(imgAdCopyHeader,destFileName);
				showImage(ref imageAdCopyHeader,destFileName);
				
				destFileName = "100H_RTP" + Sid + ".gif";
				retVal = SaveFile(imgDisclaimer,destFileName);
				showImage(ref imageDisclaimer,destFileName);


			}
			catch(Exception  ex)
			{
				lblMessage.Text = ex.Message;
			}

		}//btnUpload

		/// <summary>
		/// Returns 1 after saving the posted file to the configured directory under destFileName,
		/// replacing any existing file. Returns 0 when the input is empty. The directory is created
		/// on first use.
		/// </summary>
		private int SaveFile(HtmlInputFile oFile,string destFileName)
		{
			string fileName;
			string  strImagePath= System.Configuration.ConfigurationManager.AppSettings["CompanyImagePath"] + "\\";
			string saveFile;

			fileName = oFile.PostedFile.FileName;
			fileName = System.IO.Path.GetFileName(strImagePath + destFileName);
			
			if (oFile.Value != "") 
			{
				// if directory does not exists then create it
				if (!System.IO.Directory.Exists(strImagePath))
				{
					System.IO.Directory.CreateDirectory(strImagePath);
				}
				saveFile = strImagePath + destFileName;
				oFile.PostedFile.SaveAs(saveFile);
				return 1;
			}
			else
			{
				return 0;
			}
		}//SaveFile
		#endregion
	}
}
