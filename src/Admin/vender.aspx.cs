using System;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Security.Cryptography; 
namespace Admin
{
	/// <summary>
	/// Summary description for vender.
	/// </summary>
	public class vender : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Image logo;
		protected System.Web.UI.WebControls.Label Label1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Shows the first file found in Images\logo under the application root. GetFiles gives no
		/// fixed order, and it throws if the folder does not exist.
		/// </summary>
		protected void LoadPicture(object sender, System.EventArgs e)
		{
			string path= "./Images";
			string relativePath=Request.ApplicationPath;
			string folderPath =System.Web.Hosting.HostingEnvironment.MapPath(relativePath) +"\\Images\\logo" ;
			DirectoryInfo dir=new DirectoryInfo(folderPath);
			FileInfo[] files= dir.GetFiles();
			// An empty folder leaves the image URL unchanged.
			if(files.Length>0)
			{
				string filename=files[0].Name;
				logo.ImageUrl=folderPath+"\\"+filename;
				// The URL is built from the application path so the browser receives a
				// site-relative address.
				logo.ImageUrl=relativePath+"/Images/logo/"+filename;
			}
		}
	
	}
}
