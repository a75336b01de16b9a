namespace Admin.Controls
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Web.UI.WebControls;
	using BrilaBex.DBUtils;
	using SciRec.CommonClasses;

	/// <summary>
	///		The payments: postings bought by the companies, with a tick to delete each.
	/// </summary>
	public class PaymentManagement : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataGrid PaymentDataGrid;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				BindGrid();
			}
		}

		private void BindGrid()
		{
			PaymentDataGrid.DataSource = CompanyDBUtil.BrowsePayment();
			PaymentDataGrid.DataBind();
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Deletes the ticked payments, adds each (sid, true) to colDeletePayments and shows the list
		/// again; false after logging a failure.
		/// </summary>
		public bool DeleteSelected(ref Hashtable colDeletePayments)
		{
			try
			{
				foreach (DataGridItem item in PaymentDataGrid.Items)
				{
					CheckBox isDeleted = (CheckBox)item.FindControl("isDeleted");
					if (isDeleted.Checked)
					{
						int sid = Convert.ToInt32(((Label)item.FindControl("postingStatusSid")).Text);
						CompanyDBUtil.UpdatePayment_isDeleted(sid, true);
						colDeletePayments.Add(sid, true);
					}
				}
				BindGrid();
				return true;
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
				return false;
			}
		}
	}
}
