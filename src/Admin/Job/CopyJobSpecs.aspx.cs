/*
 * Admin search page for job specs. On first load it fills the company, management-function and
 * industry drop-downs, each with a placeholder entry of Sid 0 at index 0. Each search button
 * queries CopyJobSpecsDBUtil.GetPositionsInfo and shows the results in the paged jobSpecs grid, or
 * shows the no-results panel when the result is empty. Every search except the job-id one records
 * its kind in Session["SEARCH_BY"], and the paging handler reads that entry to rerun the same
 * search. Picking a company in the copy list rebinds the user list for that company and copies the
 * posted SelectedJobSid value into a label.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using Infragistics.WebUI.UltraWebTab;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Entity.Common;
using Brilabex.Admin.Biz.Service;


namespace Admin.Job
{
	/// <summary>
	/// Summary description for CopyJobSpecs.
	/// </summary>
	public class CopyJobSpecs : System.Web.UI.Page
	{
		protected Admin.Controls.Navigator menu;

		protected System.Web.UI.WebControls.Button btnSearchByJobId;
		protected System.Web.UI.WebControls.Button btnSearchByText;
		protected System.Web.UI.WebControls.Button btnSearchByCompany;
		protected System.Web.UI.WebControls.Button btnSearchByManagementFunction;
		protected System.Web.UI.WebControls.Button btnSearchByIndustry;

		protected System.Web.UI.WebControls.Label message;
		protected System.Web.UI.WebControls.Panel ExistingJobSpecsPanel;
		protected System.Web.UI.WebControls.Panel NonExistingJobSpecsPanel;
		protected System.Web.UI.WebControls.TextBox searchJobId;
		protected System.Web.UI.WebControls.TextBox searchText;
		protected System.Web.UI.WebControls.DropDownList searchCompanyList;
		protected System.Web.UI.WebControls.DropDownList searchManagementFunctionList;
		protected System.Web.UI.WebControls.DropDownList searchIndustryList;
		protected System.Web.UI.WebControls.DropDownList copyCompanyList;
		protected System.Web.UI.WebControls.DropDownList userList;
		protected System.Web.UI.WebControls.DataGrid jobSpecs;
		protected System.Web.UI.WebControls.Label lblOutput;
		protected System.Web.UI.WebControls.Label lblSelectedJobSid;
		

		/// <summary>
		/// Lists are bound only on the first request. On postbacks their items and selections come
		/// back from view state, and rebinding here would reset the chosen values before the click
		/// handlers read them.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				BindCompanyList();
				BindManagementFunctionList();
				BindIndustryList();
			}
		}

		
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
			this.btnSearchByJobId.Click += new System.EventHandler(this.btnSearchByJobId_Click);
			this.btnSearchByText.Click += new System.EventHandler(this.btnSearchByText_Click);
			this.btnSearchByCompany.Click += new System.EventHandler(this.btnSearchByCompany_Click);
			this.copyCompanyList.SelectedIndexChanged += new System.EventHandler(this.copyCompanyList_SelectedIndexChanged);
			this.jobSpecs.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.jobSpecs_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
			this.btnSearchByManagementFunction.Click += new System.EventHandler(this.btnSearchByManagementFunction_Click);
			this.btnSearchByIndustry.Click += new System.EventHandler(this.btnSearchByIndustry_Click);

		}


		/// <summary>
		/// Each control gets its own result of GetCompanyList, so the company query runs twice and
		/// the two lists never share an instance.
		/// </summary>
		private void BindCompanyList()
		{
			searchCompanyList.DataSource = GetCompanyList();
			searchCompanyList.DataValueField = "Sid";
			searchCompanyList.DataTextField = "Description";
			searchCompanyList.DataBind();

			copyCompanyList.DataSource = GetCompanyList();
			copyCompanyList.DataValueField = "Sid";
			copyCompanyList.DataTextField = "Description";
			copyCompanyList.DataBind();
		}


		private void BindManagementFunctionList()
		{
			searchManagementFunctionList.DataSource = GetManagementFunctionList();
			searchManagementFunctionList.DataValueField = "Sid";
			searchManagementFunctionList.DataTextField = "Description";
			searchManagementFunctionList.DataBind();
		}


		private void BindIndustryList()
		{
			searchIndustryList.DataSource = GetIndustryList();
			// IndustryEntity exposes its key as IndustrySid, so this value field differs from the
			// Sid used by the other lists.
			searchIndustryList.DataValueField = "IndustrySid";
			searchIndustryList.DataTextField = "Description";
			searchIndustryList.DataBind();
		}


		/// <summary>
		/// The Sid 0 placeholder sits at index 0. The searches treat SelectedIndex 0 as no choice,
		/// and the copy handler passes this 0 to GetUserList, which then returns an empty list.
		/// </summary>
		private ArrayList GetCompanyList()
		{
			MatrixEntity matrixEntity = new MatrixEntity();
			matrixEntity.Sid = 0;
			matrixEntity.Description = "*** Select Company ***";

			ArrayList list = CopyJobSpecsDBUtil.GetCompaniesInfo();
			list.Insert(0, matrixEntity);

			return list;
		}


		private ArrayList GetManagementFunctionList()
		{
			ManagementFunctionEntity mgmntFunctionEntity = new ManagementFunctionEntity();
			mgmntFunctionEntity.Sid = 0;
			mgmntFunctionEntity.Description = "*** Select Management Function ***";

			// Management functions and industries are both fetched with the fixed culture name
			// en-US.
			ArrayList list = GeneralDBUtil.RetrieveManagementFunctionList("en-US");
			list.Insert(0, mgmntFunctionEntity);

			return list;
		}


		private ArrayList GetIndustryList()
		{
			IndustryEntity industryEntity = new IndustryEntity();
			industryEntity.IndustrySid = 0;
			industryEntity.Description = "*** Select Industry ***";

			ArrayList list = GeneralDBUtil.RetrieveIndustryList("en-US");
			list.Insert(0, industryEntity);

			return list;
		}


		private void doSearchByJobId()
		{
			// Both the non-empty check and the numeric check must pass. Otherwise only the message
			// label changes, and the grid and panels keep their previous state.
			if (searchJobId.Text.Length > 0 && GeneralUtil.IsNumeric(searchJobId.Text))
			{
				int jobSid = Convert.ToInt32(searchJobId.Text);

				// The second argument names the kind of filter applied to the first argument, here
				// jobSid.
				ArrayList list = CopyJobSpecsDBUtil.GetPositionsInfo(jobSid, "jobSid");

				if (list.Count > 0)
				{
					jobSpecs.DataSource = list;
					
					// DataBind can fail when CurrentPageIndex, kept from an earlier and larger
					// result, lies beyond the pages of this one. For example, page index 4 cannot
					// be shown for a 12-row result at 10 rows per page. The catch resets to the
					// first page and binds again; any other failure is raised again by the second
					// bind.
					try
					{
						jobSpecs.DataBind();
					}
					catch
					{
						jobSpecs.CurrentPageIndex = 0;
						jobSpecs.DataBind();
					}

					ExistingJobSpecsPanel.Visible = true;
					NonExistingJobSpecsPanel.Visible = false;
				}
				else
				{
					ExistingJobSpecsPanel.Visible = false;
					NonExistingJobSpecsPanel.Visible = true;
				}

				lblOutput.Text = "";
			}
			else
			{
				lblOutput.Text = "Please enter a numeric job id.";
			}
		}


		private void doSearchByText()
		{
			// The kind is recorded before the text check, so even an empty text search becomes the
			// one that paging replays.
			Session["SEARCH_BY"] = "searchByText";

			if (searchText.Text.Length > 0)
			{
				string text = searchText.Text;

				// For a text search the value argument is -1, and the search text itself takes the
				// place of the filter name.
				ArrayList list = CopyJobSpecsDBUtil.GetPositionsInfo(-1, text);

				if (list.Count > 0)
				{
					jobSpecs.DataSource = list;

					try
					{
						jobSpecs.DataBind();
					}
					catch
					{
						jobSpecs.CurrentPageIndex = 0;
						jobSpecs.DataBind();
					}

					ExistingJobSpecsPanel.Visible = true;
					NonExistingJobSpecsPanel.Visible = false;
				}
				else
				{
					ExistingJobSpecsPanel.Visible = false;
					NonExistingJobSpecsPanel.Visible = true;
				}

				lblOutput.Text = "";
			}
			else
			{
				lblOutput.Text = "Please enter a text.";
			}
		}


		private void doSearchByCompanySid()
		{
			Session["SEARCH_BY"] = "searchByCompany";

			// Index 0 is the placeholder from GetCompanyList, so only a real company passes.
			// SelectedValue is then the Sid bound as the value field.
			if (searchCompanyList.SelectedIndex > 0)
			{
				int companySid = Convert.ToInt32(searchCompanyList.SelectedValue);

				ArrayList list = CopyJobSpecsDBUtil.GetPositionsInfo(companySid, "companySid");

				if (list.Count > 0)
				{
					jobSpecs.DataSource = list;

					try
					{
						jobSpecs.DataBind();
					}
					catch
					{
						jobSpecs.CurrentPageIndex = 0;
						jobSpecs.DataBind();
					}

					ExistingJobSpecsPanel.Visible = true;
					NonExistingJobSpecsPanel.Visible = false;
				}
				else
				{
					ExistingJobSpecsPanel.Visible = false;
					NonExistingJobSpecsPanel.Visible = true;
				}

				lblOutput.Text = "";
			}
			else
			{
				lblOutput.Text = "Please select a company.";
			}
		}


		private void doSearchByManagementFunctionSid()
		{
			Session["SEARCH_BY"] = "searchByManagementFunction";

			if (searchManagementFunctionList.SelectedIndex > 0)
			{
				int mgmntFunctionSid = Convert.ToInt32(searchManagementFunctionList.SelectedValue);

				ArrayList list = CopyJobSpecsDBUtil.GetPositionsInfo(mgmntFunctionSid, "managementFunctionSid");

				if (list.Count > 0)
				{
					jobSpecs.DataSource = list;
					
					try
					{
						jobSpecs.DataBind();
					}
					catch
					{
						jobSpecs.CurrentPageIndex = 0;
						jobSpecs.DataBind();
					}

					ExistingJobSpecsPanel.Visible = true;
					NonExistingJobSpecsPanel.Visible = false;
				}
				else
				{
					ExistingJobSpecsPanel.Visible = false;
					NonExistingJobSpecsPanel.Visible = true;
				}

				lblOutput.Text = "";
			}
			else
			{
				lblOutput.Text = "Please select a management function.";
			}
		}


		private void doSearchByIndustrySid()
		{
			Session["SEARCH_BY"] = "searchByIndustry";

			if (searchIndustryList.SelectedIndex > 0)
			{
				int industrySid = Convert.ToInt32(searchIndustryList.SelectedValue);

				ArrayList list = CopyJobSpecsDBUtil.GetPositionsInfo(industrySid, "industrySid");
	
				if (list.Count > 0)
				{	
					jobSpecs.DataSource = list;

					try
					{
						jobSpecs.DataBind();
					}
					catch
					{
						jobSpecs.CurrentPageIndex = 0;
						jobSpecs.DataBind();
					}

					ExistingJobSpecsPanel.Visible = true;
					NonExistingJobSpecsPanel.Visible = false;
				}
				else
				{
					ExistingJobSpecsPanel.Visible = false;
					NonExistingJobSpecsPanel.Visible = true;
				}

				lblOutput.Text = "";
			}
			else
			{
				lblOutput.Text = "Please select an industry.";
			}
		}


		private ArrayList GetUserList(int companySid)
		{
			MatrixEntity matrixEntity = new MatrixEntity();
			matrixEntity.Sid = 0;
			matrixEntity.Description = "*** Select User ***";

			ArrayList list = new ArrayList();
			// For company 0 the list stays empty, with no placeholder, which clears the user
			// drop-down when the copy list is set back to its placeholder.
			if (companySid != 0)
			{
				list = CopyJobSpecsDBUtil.GetUsersInfo(companySid);
				list.Insert(0, matrixEntity);
			}

			return list;
		}


		private void BindUserList(int companySid)
		{
			userList.DataSource = GetUserList(companySid);
			userList.DataValueField = "Sid";
			userList.DataTextField = "Description";
			userList.DataBind();
		}


		private void btnSearchByJobId_Click(object sender, System.EventArgs e)
		{
			doSearchByJobId();
		}


		private void btnSearchByText_Click(object sender, System.EventArgs e)
		{
			doSearchByText();
		}


		private void btnSearchByCompany_Click(object sender, System.EventArgs e)
		{
			doSearchByCompanySid();
		}


		private void btnSearchByManagementFunction_Click(object sender, System.EventArgs e)
		{
			doSearchByManagementFunctionSid();
		}


		private void btnSearchByIndustry_Click(object sender, System.EventArgs e)
		{
			doSearchByIndustrySid();
		}


		private void copyCompanyList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedValue is the Sid of the chosen company, or 0 for the placeholder.
			int companySid = Convert.ToInt32(copyCompanyList.SelectedValue);
			BindUserList(companySid);
			saveSelectedJobSid();
		}


		private void jobSpecs_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			string searchBy = string.Empty;

			// The new page index is set before the search reruns, so the rebind inside the search
			// shows that page. The search reads its criteria again from the current posted
			// controls.
			jobSpecs.CurrentPageIndex = e.NewPageIndex;

			// Only the four recorded kinds are replayed. With no session entry, or a value that
			// matches none of them, the grid is not rebound.
			if (Session["SEARCH_BY"] != null)
			{
				searchBy = Session["SEARCH_BY"].ToString();

				if (searchBy == "searchByCompany")
					doSearchByCompanySid();
				else if (searchBy == "searchByText")
					doSearchByText();
				else if (searchBy == "searchByManagementFunction")
					doSearchByManagementFunctionSid();
				else if (searchBy == "searchByIndustry")
					doSearchByIndustrySid();
			}
		}


		private void saveSelectedJobSid()
		{
			// SelectedJobSid is read from the raw form post rather than from a server control. It
			// is HTML-encoded so the label shows the value as text.
			lblSelectedJobSid.Text = HttpUtility.HtmlEncode(Request.Form["SelectedJobSid"]);
		}
	}
}
