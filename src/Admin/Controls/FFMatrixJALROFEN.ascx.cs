/*
 * On the first request this fills a grid from JobMatrixDAL.GetFFGRWList and fills the sub-category
 * dropdown. When the list is empty, the form and the submit button are hidden. The dropdown starts
 * with a "* Select *" item whose value is "0", followed by one item per category, shown by the
 * first word of its name. Postbacks do not refill anything, so the controls rely on their own
 * state.
 */
namespace Admin.Controls
{
	using System;
	using System.Data.SqlClient;
	using System.Collections;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;
	using SciRec.DBUtils;
	using SciRec.CommonClasses;
	using Brilabex.Admin.Framework;
	using Priremex.SciRec.DataAccess;
	using Priremex.SciRec.DataAccess.AdminDAL;

	/// <summary>
	///		Summary description for FFMatrixJALROFEN.
	/// </summary>
	
	public class FFMatrixJALROFEN : System.Web.UI.UserControl
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl frm;
		protected System.Web.UI.WebControls.DataGrid FFGRWDataGrid;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
		protected System.Web.UI.WebControls.Label lblMatrixType;
		protected System.Web.UI.WebControls.Label lblDataID;
		protected System.Web.UI.WebControls.TextBox jalrofenDescription;
		protected System.Web.UI.WebControls.DropDownList dpdDataTypes;
		protected System.Web.UI.WebControls.CheckBox chkDisplay;
		protected System.Web.UI.WebControls.DropDownList dpdSubCategory;
		protected System.Web.UI.WebControls.Button Button1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				fillData();
				fileSubCategoryList();
			}
		}

		private void fillData()
		{
			int matrixType = 0;
			int rowCount = 0;
			ArrayList grws = JobMatrixDAL.GetFFGRWList(ref matrixType);

			FFGRWDataGrid.DataSource = grws;
			// An empty list hides the form area and the submit button, so nothing can be submitted
			// without rows.
			if (grws.Count == 0)
			{
				frm.Visible = false;
				btnSubmit.Visible = false;
			}
			else
			{
				frm.Visible = true;
				btnSubmit.Visible = true;
			}
			FFGRWDataGrid.DataBind(); 
		}


		
		/// <summary>
		/// Joins the Sid of each TempJALROFEN item with commas. Example: sids 3, 8 and 12 give
		/// "3,8,12", and an empty list gives "". An element of any other type throws
		/// InvalidCastException.
		/// </summary>
		private string getSidList(ArrayList array)
		{
			TempJALROFEN gr = null;
			string SidList = "";
			for (int i=0; i < array.Count ; i++)
			{
				gr = (TempJALROFEN)array[i];
				if (SidList.Length > 0)
				{
					SidList += ",";
				}
				SidList += gr.Sid.ToString();
			}
			return SidList;
		}

		protected void fileSubCategoryList()
		{
			JobWinningAttrCategories jobWinningAttrCategories = JobWinningAttrCategoryService.GetJobWinningAttrCategories(-1);
			dpdSubCategory.Controls.Clear();
			ListItem liS;
			liS = new ListItem();
			liS.Text = "* Select *";
			// A value of "0" marks the placeholder, so that "no choice" can be told apart from any
			// real category ID.
			liS.Value = "0";
			dpdSubCategory.Items.Add(liS);
	
			if (jobWinningAttrCategories != null)
			{
				ListItem li;
				for (int i=0; i < jobWinningAttrCategories.Count ; i++)
				{
					li = new ListItem();
					string jwt = jobWinningAttrCategories[i].Name.ToString();
					// Only the first word is shown: "Senior Staff" becomes "Senior". A name with
					// no space, or with a space only at index 0, stays unchanged.
					int st = jwt.IndexOf(' ');
					if (st > 0) 
					{
						jwt = jwt.Remove(st);
					}
					li.Text = jwt;
					li.Value = jobWinningAttrCategories[i].ID.ToString();
					dpdSubCategory.Items.Add(li);
				}
			}
		}

		protected void TempJALROFENDataGrid_ItemDataBound(object sender, DataGridItemEventArgs e) 
		{
		}
	}
}
