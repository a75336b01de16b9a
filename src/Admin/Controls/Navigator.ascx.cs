namespace Admin.Controls
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Xml.Xsl;
	using System.Xml.XPath;
	using System.Xml;
	using System.IO;
	using System.Text.RegularExpressions; 

	/// <summary>
	///	Navigator control.
	/// </summary>
	public class Navigator : System.Web.UI.Control
	{	
		// Page attributes
		private string transformFilePath;
		private string sourceFilePath;
		private string currentPage="";
		/// <summary>
		/// Greedy up to the last slash, so replacing it leaves only the file name. For example,
		/// "/app/Job/JobTitle.aspx" becomes "JobTitle.aspx".
		/// </summary>
		private Regex rex = new Regex(@"(.*)/", RegexOptions.IgnoreCase);

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
		}

	
		/*
		 * Renders the control to the specified HTML writer.
		 * */
		protected override void Render(HtmlTextWriter writer)
		{			

			// Create relative path for images
			string BaseRef = "";
			
			// CurrentPage set by the page takes precedence; otherwise it is taken from the request
			// path.
			if(currentPage.Length==0)
			{
				currentPage= rex.Replace(Context.Request.Path,"");
			
			}
			
			// A root application has ApplicationPath "/", so BaseRef stays empty there to avoid a
			// doubled slash.
			if (Context.Request.ApplicationPath.Length > 1)
				BaseRef = Context.Request.ApplicationPath;

			// read the navigator XML file
			XPathDocument doc;
			using (XmlTextReader sourceReader = new XmlTextReader(Context.Server.MapPath(sourceFilePath)))
			{
				// A null resolver stops the XML and XSLT readers from fetching external entities or
				// resources.
				sourceReader.XmlResolver = null;
				doc = new XPathDocument(sourceReader);
			}
			XslCompiledTransform trans = new XslCompiledTransform();
 
			// construct XSLT argument list
			XsltArgumentList argList = new XsltArgumentList();
			// The parameter names must match xsl:param names in the transform file.
			argList.AddParam("CurrentPage", "", currentPage);
			argList.AddParam("BaseRef", "", BaseRef);

			// read XSLT transform file 
			using (XmlTextReader tmpReader=new XmlTextReader(Context.Server.MapPath(transformFilePath)))
			{
				tmpReader.XmlResolver = null;

				// load XSLT
				trans.Load(tmpReader);
			}

			// transform document
			trans.Transform(doc, argList ,writer); 
		}

		/// <summary>
		/// Get/Set the XSLT Transform File to transform navigator.
		/// </summary>
		public string TransformFile
		{
			get
			{
				return transformFilePath;
			}
			set
			{
				transformFilePath = value;
			}
		}

		/// <summary>
		///Get/Set the source file set the path for navigator. 
		/// </summary>
		public string SourceFile
		{
			get
			{
				return sourceFilePath;
			}
			set
			{
				sourceFilePath = value;
			}
		}
		/// <summary>
		///Get/Set this to currentPage  
		/// </summary>
		public string CurrentPage
		{
			get
			{
				return currentPage;
			}
			set
			{
				currentPage = value;
			}
		}
		


	}
}
