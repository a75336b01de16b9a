namespace Admin.RewardPartner
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Brilabex.Admin.Biz.Entity;
	using SciRec.DBUtils;
	using SciRec.CommonClasses;

	/// <summary>
	/// Summary description for RTPCurrencyAudit.
	/// </summary>
	public class RTPCurrencyAudit : System.Web.UI.Page
	{
		protected Admin.Controls.Navigator menu;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		protected System.Web.UI.WebControls.DataGrid dgdAudit;
		
		/// <summary>
		/// For the first call from page load
		/// </summary>
		/// <param name="sender">default</param>
		/// <param name="e">default</param>

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if (!IsPostBack)
			{
				try
				{
					// The grid is filled only on the first request and relies on view state
					// afterwards.
					System.Collections.ArrayList arr = BindGridFromDB();
					dgdAudit.DataSource = arr;
					dgdAudit.DataBind();
					//Iterate and get SID as hashtable key
					System.Collections.Hashtable gridHash = new System.Collections.Hashtable();
					// Hashtable.Add throws on a repeated Sid, and that exception is passed to the
					// error handler after the grid is already bound.
					for (int i = 0; i < arr.Count; i++)
					{
						RTPCurrency rtpCurr = (RTPCurrency)arr[i];
						gridHash.Add(rtpCurr.Sid.ToString(),rtpCurr.Rate.ToString());
					}

				}
				catch(Exception exp)
				{
                    ErrorHandler.HandleError(exp);
				}
			}
		}

		/// <summary>
		/// calling call to datagrade
		/// </summary>
		/// <returns>return array list </returns>
		private System.Collections.ArrayList BindGridFromDB()
		{
			return RewardPartnerDBUtil.RetrieveRTPCurrencyAudit();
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
