/*
 * Imports a job matrix from an uploaded Excel workbook: it previews the workbook's goals,
 * responsibilities and winning attributes in three grids, and can create them through the job
 * services. Both buttons begin with the same parse. BindDataFromExcel saves the posted file beside
 * the page and reads the CommonData table through OLE DB. It fills the management-function and
 * level text boxes from the first two rows and splits the later rows into three lists by section
 * header. Go only binds those lists to the grids, while Upload finds a matrix data set id from the
 * two text boxes and creates one record per list entry, linking each record to that data set.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;


using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;
using Brilabex.Admin.Framework;
using System.Data.OleDb;
using System.IO;


namespace Admin.Excel
{
	/// <summary>
	/// Summary description for BrowseExcelDocument.
	/// </summary>
	public class BrowseExcelDocument : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox filePath;
		protected System.Web.UI.WebControls.TextBox managementFunction;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox levelOfPosition;
		protected System.Web.UI.WebControls.Button go;
		protected System.Web.UI.WebControls.DataGrid dataGridGoals;
		protected System.Web.UI.WebControls.DataGrid datagridResp;
		protected System.Web.UI.WebControls.DataGrid dataWinnAttrib;
		protected System.Web.UI.WebControls.DropDownList managementFunctionList;
		protected System.Web.UI.WebControls.DropDownList levelofPositionList;
		protected System.Web.UI.WebControls.Button copy;
		protected System.Web.UI.HtmlControls.HtmlInputFile filePathAndName;
		protected System.Web.UI.WebControls.DataGrid dataGrid;
		protected System.Web.UI.WebControls.Button upload;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Panel Panel3;

		/// <summary>
		/// Runs on every request, so excelfile holds the client-side name of the file posted with
		/// this request, or is empty when none was chosen.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			excelfile = filePathAndName.Value.Trim();
		}

		private void Page_Error(Object sender, EventArgs e)
		{
			// This function will be called when
			// some unhandled exception ocurs in our
			// web application.
			Exception ex = Server.GetLastError().GetBaseException();
			System.String strErr;
			strErr = "<b>Error Caught in Page_Error event</b><hr><br><br>" +
				"<b>Error in: </b>"   + HttpUtility.HtmlEncode(Request.Url.ToString())   +
				"<br><b>Error Message: </b>" + HttpUtility.HtmlEncode(ex.Message.ToString())+
				"<br><b>Stack Trace:</b><br>"   +
				ex.StackTrace.ToString();
			Response.Write(strErr.ToString());
			// Clearing the error stops ASP.NET's own error handling, so the HTML written above is
			// what the client receives.
			Server.ClearError();						
		}
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit so the Click, Error and Load handlers
			// are attached before the page raises those events.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.go.Click += new System.EventHandler(this.go_Click);
			this.upload.Click += new System.EventHandler(this.upload_Click);
			this.Error += new System.EventHandler(this.Page_Error);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		#region Matrix data
		public void BindManagementFunctionMatrix()
		{
			managementFunctionList.DataSource = GetManagementFunctionList();
			managementFunctionList.DataValueField="Sid";
			managementFunctionList.DataTextField="Description";
			managementFunctionList.DataBind();
			// Replaces the display text of the currently selected item with the text box value;
			// which item is selected is left unchanged.
			managementFunctionList.SelectedItem.Text = managementFunction.Text;
		}
		/// <summary>
		/// The placeholder with Sid 0 is inserted at index 0 of the list the service returned, so
		/// the drop-down opens on a prompt.
		/// </summary>
		private ArrayList GetManagementFunctionList()
		{
			MatrixEntity emptyItem = new MatrixEntity();
			emptyItem.Sid = 0;
			emptyItem.Description = "*** Select Management Function ***";

			ArrayList list = JobMatrixService.GetManagementFunctionList();
			list.Insert(0, emptyItem);
			return list;
		}
		
		public void BindLevelMatrix()
		{
			levelofPositionList.DataSource = GetLevelMatrix();
			levelofPositionList.DataValueField="Sid";
			levelofPositionList.DataTextField="Description";
			levelofPositionList.DataBind();
			// Only the abbreviation Mgmt. is renamed, and only in the selected item's text.
			if (levelOfPosition.Text == "Mgmt.") 
			{
				levelofPositionList.SelectedItem.Text = "Managerial"; // "Mgmt."
			}
		
		}
		private ArrayList GetLevelMatrix()
		{
			MatrixEntity emptyItem = new MatrixEntity();
			emptyItem.Sid = 0;
			emptyItem.Description = "*** Select Level of Position ***";

			ArrayList list = JobMatrixService.GetLevelMatrix();
			list.Insert(0, emptyItem);
			return list;
		}

		#region [ Bind Data From Excel To ArrayList ]
		/// <summary>
		/// Filled by BindDataFromExcel, one list per section; a list stays null if its header row
		/// never appears and is replaced by a fresh list if the header appears again.
		/// </summary>
		private ArrayList goalsList = null;
		private ArrayList respList = null;
		private ArrayList winnAttribList = null;

		/// <summary>
		/// At most one flag is true at a time; the latest section header sets them, and they choose
		/// which list receives the following data rows.
		/// </summary>
		private bool IsAddingGoals = false;
		private bool IsAddingResp = false;
		private bool IsAddingWinnAttrib = false;

		/// <summary>
		/// Set by GetMatrixDataSetSid; with JALROFENKind and JALROFENSid it makes up the arguments
		/// InsertJobMatrixDataSetJALROFEN sends for the item just created.
		/// </summary>
		private int matrixDataSetSid = 0;
		private string JALROFENKind = "";
		private int JALROFENSid = 0;
		/// <summary>
		/// 1. Get Common Data Then Bind to ManagementFunction+levelOfPosition;
		/// 2. Get All JALROFEN Category Items and Relavent JALROFEN
		/// 3. Get Selected SubCategory Item
		/// </summary>
		private string excelfile="";
		private void go_Click(object sender, System.EventArgs e)
		{
			// Exceptions raised here and in the parse reach Page_Error, which writes the message
			// into the response.
			if (excelfile.Length == 0)
			{
				throw new Exception("Excel file name cannot be empty/null");				
			}
			Response.Write(filePathAndName.Value);
			
			try
			{				
				BindDataFromExcel();
				BindDataToGrid();
			}
			catch(Exception ex)
			{
				throw(ex);
			}
		}
			
		private void BindDataFromExcel()
		{
			OleDbConnection thisconn=null;
			try
			{
			// Retrieve the uploaded file.  
			//取得上传文档（如果有多个文件，如何处理，目前只处理一个文档文件）
			HttpPostedFile TheFile = Request.Files.Get(0);
			
			// Save the file.
			string location = Server.MapPath("") + "\\" + System.IO.Path.ChangeExtension(System.IO.Path.GetFileName(TheFile.FileName), ".xls");
			
			// Example: a client file plan.xlsx is stored as plan.xls in the page's folder, because
			// GetFileName drops the client path and ChangeExtension forces .xls for the Excel 8.0
			// provider.
			TheFile.SaveAs(location); 
			

			
			// Create the connection object
			string sConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + 
				location+";Extended Properties=Excel 8.0;";

			thisconn = new OleDbConnection(sConnectionString);
			// Open the connection
			thisconn.Open();
			
			// Create the command
			OleDbCommand cmd = new OleDbCommand("SELECT * FROM CommonData", thisconn);

			// Create the data adapter to retrieve the data
			OleDbDataAdapter da = new OleDbDataAdapter();
			da.SelectCommand = cmd;
			
			// Create a dataset to contain the data
			DataSet ds = new DataSet();
			
			// Fill the DataSet
			da.Fill(ds, "XLData");

			if (ds != null || ds.Tables != null || ds.Tables.Count > 0)
			{
				// With the provider's default header handling the sheet's first row supplies
				// column names, so Rows[0] is the first data row; its first cell is the management
				// function and the next row's first cell is the level of position.
				managementFunction.Text = ds.Tables[0].Rows[0][0].ToString();
				levelOfPosition.Text = ds.Tables[0].Rows[1][0].ToString();
				if (levelOfPosition.Text == "Mgmt.") 
				{
					levelOfPosition.Text = "Managerial"; // "Mgmt."
				}
				string description="";
				int k=0;
				// k skips row 0; row 1, the level, is also seen here but falls through because no
				// section flag is set yet. Rows with an empty first cell are ignored without
				// ending the current section.
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					if (k > 0 && dr[0].ToString().Length > 0) 
					{
						description = dr[0].ToString();
						bool isDisplay = false;
						int subCategorySid = 0;
						
						// Column 1 is kept only when it is all digits; only winning attributes use
						// it, as the subcategory id.
						if (!(dr[1] == System.DBNull.Value))
						{
							if (IsDigit(dr[1].ToString())) 
							{
								subCategorySid = System.Convert.ToInt32(dr[1].ToString());
							}
						}
						// Only the exact text 1 marks a row as displayed; 0, other digits or text
						// leave isDisplay false.
						if (!(dr[2] == System.DBNull.Value))
						{
							if (IsDigit(dr[2].ToString())) 
							{
								isDisplay = (dr[2].ToString() == "1")?true:false;
							}
						}

						// Header rows switch the target list and are not added themselves.
						// Example: rows Goals, A, B, Responsibilities, C give goalsList A, B and
						// respList C.
						if (dr[0].ToString() == "Goals") 
						{
							JALROFENKind = "Goals";

							IsAddingGoals = true;
							IsAddingResp = false;
							IsAddingWinnAttrib = false;
							goalsList = new ArrayList();

						}
						else if (dr[0].ToString() == "Responsibilities") 
						{
							JALROFENKind = "Responsibilities";
							
							IsAddingGoals = false;
							IsAddingResp = true;
							IsAddingWinnAttrib = false;
							respList = new ArrayList();

						}
						else if (dr[0].ToString() == "Winning Attributes") 
						{
							JALROFENKind = "Winning Attributes";

							IsAddingGoals = false;
							IsAddingResp = false;
							IsAddingWinnAttrib = true;
							winnAttribList = new ArrayList();

						}

						else if (IsAddingGoals) 
						{
							AddData(ref goalsList, description, isDisplay, 0);
						}

						else if (IsAddingResp) 
						{
							AddData(ref respList, description, isDisplay, 0);
						}
						
						else if (IsAddingWinnAttrib) 
						{
							AddData(ref winnAttribList, description, isDisplay, subCategorySid);
						}
					}
					k++;
				}
			}
			}
			catch(Exception ex)
			{
				throw(ex);
			}
			finally
			{
				if (thisconn != null)
				{
					thisconn.Close();
				}
			}
		}

		/// <summary>
		/// Sid is the entry's position in its list, so entries get 0, 1, 2 in sheet order; only
		/// winning attributes receive a nonzero subCategorySid from the caller.
		/// </summary>
		private void AddData(ref ArrayList array, string description, bool isDisplay, int subCategorySid) 
		{
			ExcelDocumentEntity ee = new ExcelDocumentEntity();
			ee.Sid = array.Count;
			ee.Description = description;
			ee.IsDisplay = isDisplay;
			ee.SubCategorySid = subCategorySid;

			array.Add(ee);
		}
		private void BindDataToGrid()
		{
			


			dataGridGoals.DataSource = goalsList;
			dataGridGoals.DataBind();

			datagridResp.DataSource = respList;
			datagridResp.DataBind();

			dataWinnAttrib.DataSource = winnAttribList;
			dataWinnAttrib.DataBind();
			
		}
		#endregion

		#region [Create New JALROFEN ]
		
		/// <summary>
		/// Expects goalsList from BindDataFromExcel. JALROFENSid is overwritten for each goal
		/// before the link call, so each call links the goal just added to the current matrix data
		/// set.
		/// </summary>
		private void CreateNewGoal() 
		{
			JALROFENKind = "Goals";
			JobGoal goal;
			foreach (ExcelDocumentEntity ee in goalsList)
			{
				goal = new JobGoal();
				goal.Name = ee.Description;
				goal.IsDisplayed = ee.IsDisplay;
				JALROFENSid = JobGoalService.AddGoal(goal, 0, GetAdminUser());

				InsertJobMatrixDataSetJALROFEN();
			}
		}
		/// <summary>
		/// Same pattern as CreateNewGoal, applied to respList.
		/// </summary>
		private void CreateNewResponsibility() 
		{
			JALROFENKind = "Responsibilities";

			JobResponsibility resp;
			foreach (ExcelDocumentEntity ee in respList)
			{
				resp = new JobResponsibility();
				resp.Name = ee.Description;
				resp.IsDisplayed = ee.IsDisplay;
				JALROFENSid = JobResponsibilityService.AddResponsibility(resp, 0, GetAdminUser());

				InsertJobMatrixDataSetJALROFEN();
			
			}
		}

		private void CreateNewJobWinningAttribute() 
		{
			JALROFENKind = "Winning Attributes";
			JobWinningAttribute winAttr;
			JobWinningAttrCategory subCatg;
			foreach (ExcelDocumentEntity ee in winnAttribList)
			{
				winAttr = new JobWinningAttribute();
				winAttr.Name = ee.Description;
				winAttr.IsDisplayed = ee.IsDisplay;
				// The category comes from the sheet's column 1 value, which is 0 when that cell
				// was blank or not numeric.
				subCatg = new JobWinningAttrCategory(ee.SubCategorySid);

				winAttr.JobWinningAttrCategory = subCatg;
				JALROFENSid = JobWinningAttrService.AddWinningAttr(winAttr, 0, GetAdminUser());
				
				InsertJobMatrixDataSetJALROFEN();
			}
		}

		#endregion
		/// <summary>
		/// The session item is cast directly, so a stored object of another type would throw
		/// InvalidCastException; a missing item is returned as null.
		/// </summary>
		private CompanyUsers GetAdminUser()
		{
			object obj = Utility.GetCompanyItem("AdminUser", Session);
			if (null == obj)
			{
				return null;
			}
			else
			{
				return (CompanyUsers)obj;
			}
		}

		/// <summary>
		/// Reads the shared fields at call time, so it must follow the assignment of JALROFENSid
		/// for the same item.
		/// </summary>
		private bool InsertJobMatrixDataSetJALROFEN()
		{
			return JobMatrixService.InsertJobMatrixDataSetJALROFEN("", this.matrixDataSetSid, JALROFENSid, JALROFENKind, 0, 0, true);
		}
		
		/// <summary>
		/// Looks up by the text box values that BindDataFromExcel set, so it must run after that
		/// parse.
		/// </summary>
		private void GetMatrixDataSetSid() 
		{
			matrixDataSetSid = JobMatrixService.GetMatrixDataSetSid(managementFunction.Text, levelOfPosition.Text, GetAdminUser().Sid, 0);
		}


		/// <summary>
		/// Returns true for an empty string because the loop never runs; char.IsDigit also accepts
		/// Unicode decimal digits besides 0 to 9.
		/// </summary>
		private bool IsDigit(string s) 
		{
			for(int i = 0; i < s.Length; i++)
				if( !char.IsDigit(s, i) )
					return false;
			return true;
		}
		/// <summary>
		/// Convert.ToBoolean accepts True or False in any letter case, so "true" gives true here
		/// while "1" throws and gives false.
		/// </summary>
		private bool IsBoolean(string s) 
		{
			try 
			{
				bool blRes = System.Convert.ToBoolean(s);
				return true;
			}
			catch 
			{
				return false;
			}

		}

		#endregion
		// Upload the Excel File to update job matrix for client.
		private void upload_Click(object sender, System.EventArgs e)
		{
			// Returns quietly when no file was posted, where go_Click throws instead.
			if (excelfile.Length == 0) return;
			BindDataFromExcel();

			// Page fields do not survive postbacks, so the file is parsed again above before this
			// lookup; if no data set id is found (0), nothing is created.
			GetMatrixDataSetSid();
			if (matrixDataSetSid == 0) return;

			// Goals, responsibilities and winning attributes are created in that order, each from
			// its list filled by the parse.
			CreateNewGoal();
			
			CreateNewResponsibility();
		
			CreateNewJobWinningAttribute();
		}
		private void ErrorMessage(string error)
		{
			// Sets only the validator's message text; it does not mark the validator as invalid.
			CustomValidator1.ErrorMessage = error;
		}



	}
}
