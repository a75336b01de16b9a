/*
 * Image control that renders an in-memory bitmap or byte array by pointing its URL at a separate
 * page with a cache key. Setting either image clears the ViewState key, and the next ImageUrl read
 * creates a new GUID key. PreRender then stores the image in the page cache under that key for
 * twenty minutes, so the serving page can look it up by its data query value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.Controls
{
	/// <summary>
	///		Summary description for DynamicImage.
	/// </summary>
	[DefaultProperty("BitmapImage"),
	ToolboxData("<{0}:DynamicImage runat=server></{0}:DynamicImage>")]
	public class DynamicImage : System.Web.UI.WebControls.Image
	{
		const string DYNAMIC_URL = "../DynamicImage.aspx?data={0}";

		protected string StorageKey
		{
			get
			{
				return Convert.ToString(this.ViewState["StorageKey"]);
			}
			set
			{
				this.ViewState["StorageKey"]=value;
			}
		}

		private Bitmap bitmapImage;
		private byte[] imageBytes;

		public DynamicImage()
		{
			imageBytes = null;
			bitmapImage = null;

			this.PreRender += new EventHandler(DynamicImage_PreRender);
		}

		[Browsable(false)]
		public byte[] ImageBytes
		{
			get{ return imageBytes; }
			set
			{
				// Clearing the key forces GetImageUrl to make a new one, so a changed image never
				// reuses an older cache entry.
				StorageKey="";
				imageBytes = value;
			}
		}

		[Browsable(false)]
		public Bitmap BitmapImage
		{
			get{ return bitmapImage; }
			set
			{ 
				StorageKey="";
				bitmapImage = value; 
			}
		}

		public override string ImageUrl
		{
			get
			{ 
				return GetImageUrl();
			}
			set
			{ 							
				// The URL is always derived from the stored key, so it cannot be assigned.
				throw new NotSupportedException();
			}
		}

		public string GetImageUrl()
		{
			string url = "";

			// With no image assigned the URL is empty, and PreRender then stores nothing.
			if (ImageBytes != null || BitmapImage != null)
			{
				if (StorageKey.Length == 0)
				{
					Guid g = Guid.NewGuid();
					StorageKey = g.ToString();
				}
			
				return GetCachedImageUrl();				
			
			}
			
			return url;	
		}

		private void DynamicImage_PreRender(object sender, EventArgs e)
		{			
			// Reading ImageUrl here is what creates the key before StoreData uses it; bytes win
			// when both images are set.
			if (ImageUrl.Length == 0)
				return;		

			if (ImageBytes != null)
				StoreImageBytes();
			else if (BitmapImage != null)
				StoreBitmap();
				
		}

		private string GetCachedImageUrl()
		{			
			return string.Format(DYNAMIC_URL, StorageKey);
			
		}

		public void StoreBitmap()
		{
			StoreData(bitmapImage);
		}

		public void StoreImageBytes()
		{
			StoreData(imageBytes);
		}

		private void StoreData(object data)
		{
			// An existing entry under the key is kept rather than replaced; expiry is absolute,
			// twenty minutes after the add, with no sliding renewal.
			if (Page.Cache[StorageKey] == null)
			{
				Page.Cache.Add(StorageKey, data, null, DateTime.Now.AddMinutes(20), System.Web.Caching.Cache.NoSlidingExpiration,System.Web.Caching.CacheItemPriority.High, null);
				
			}
		}
	}
}
