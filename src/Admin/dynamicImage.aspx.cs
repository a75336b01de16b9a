namespace Admin
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	/// <summary>
	/// Summary description for dynamicImage.
	/// </summary>
	public class DynamicImage : System.Web.UI.Page
	{

		private void Page_Load(object sender, System.EventArgs e)
		{

			// Grab the item from the cache and render it to the browser
			string ID = "";

			// "data" is a cache key. Request[] searches the query string, form, cookies and server
			// variables in turn.
			if(Request["data"] ==null)
			{
				WriteError() ;
			}
				
			else
			{
				ID =Request["data"].ToString();
				// An expired or evicted entry gets the same text as a missing key.
				object o = Cache[ID];

				if(o==null)
				{
					WriteError();
				}
				else if (o is byte[])
				{
					// Bytes are sent as they are, labelled as GIF whatever format they hold.
					WriteImageBytes((byte[])o);
				}
				else if (o as Bitmap != null)
				{
					// Cached objects that are neither bytes nor a Bitmap produce an empty
					// response.
					WriteImage((Bitmap)o);
				}

			}

		}
		// for byte arrays
		private void WriteImageBytes(byte[] dynamicBytes)
		{
			Response.ContentType = "image/gif";
			Response.OutputStream.Write(dynamicBytes, 0, dynamicBytes.Length);
		}
		// for bitmaps
		private void WriteImage(Bitmap dynamicBitmap)
		{
			Response.ContentType = "image/gif";
			// The bitmap is encoded to GIF on every request. It is not cached in encoded form.
			dynamicBitmap.Save(Response.OutputStream, ImageFormat.Gif);
		}

		private void WriteError() 
		{
			Response.Write("No image specified");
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
		
	}
}
