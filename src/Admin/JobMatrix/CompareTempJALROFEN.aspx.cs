/*
 * Steps an admin through temporary entries. The first load looks up the entries named by the Sids
 * query value and keeps them in session with entryIndex 1 and the referring URL. Every request
 * then binds the grid with the comparison rows for the current entry. Save takes the checked row,
 * inserts it through JobMatrixService unless it is an already mapped master row, and appends a
 * sid:code token to the session matrixString. It then moves on, redirecting to CopyMatrix.aspx
 * after the last entry. Back steps to the previous entry or returns to the referrer, and a flag
 * kept in view state and session marks resubmitted posts.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using BrilaBex.DBUtils;
using BrilaBex.CommonClasses;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;


namespace Admin.JobMatrix
{
	public class CompareTempJALROFEN : Page
	{
		//default entity id
		private const int ENTITY_ID = 5;

		//default matrix id
		private const int MATRIX_ID = 6;


		
		protected HtmlForm form1;
		protected Admin.Controls.Header Header1;
		protected Admin.Controls.Navigator menu;
		protected Admin.Controls.TempJobMatrixInfo TempJobMatrixInfo1;
		protected System.Web.UI.WebControls.DataGrid jalrofenTempDataGrid;
		protected System.Web.UI.WebControls.Button btnBack;
		protected System.Web.UI.WebControls.Button btnSave;
		protected Admin.Controls.Footer Footer1;
		

		/// <summary>
		/// These fields last only one request. The entry table, the position, the referrer and the
		/// token string, which must survive postbacks, are kept in session.
		/// </summary>
		Hashtable htEntry = null;
		int index = 0;
		string matrixString = "";
		Uri backURL = null;
		bool refreshedState;
		bool isRefreshed;
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			//for Add bookmark button
			this.Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnBack");

			// Without Sids the grid and save button are hidden and nothing else loads, on
			// postbacks as well.
			object list = Request.QueryString["Sids"];

			if (list == null)
			{
				jalrofenTempDataGrid.Visible = false;
				btnSave.Visible = false;
			}
			else
			{
				if (!IsPostBack)
				{
					// The referrer is captured only on the first request, since on a postback it
					// would be this page itself.
					backURL = this.Page.Request.UrlReferrer;

					TempJobMatrixInfo1.MgmtFuncID = getID(Request.QueryString["management"]);
					TempJobMatrixInfo1.BusinessFuncID = getID(Request.QueryString["business"]);
					TempJobMatrixInfo1.LevelID = getID(Request.QueryString["level"]);
					TempJobMatrixInfo1.IndustryID = getID(Request.QueryString["industry"]);
	
					// Entries are looked up by integer key. entryIndex starts at 1, so the first
					// entry shown is the one under key 1.
					htEntry = TempGRWDBUtil.GetJALROFENEntryList(list.ToString());
					if (htEntry!=null && htEntry.Count>0)
					{
						this.Session["tempJALROFEN"] = htEntry;
						this.Session["entryIndex"] = 1;
						this.Session["backURL"] = backURL;
					}
				}
				// Without an entryIndex in session, for instance when the lookup above returned no
				// entries, there is nothing to compare.
				if (this.Session["entryIndex"] == null)
				{
					jalrofenTempDataGrid.Visible = false;
					btnSave.Visible = false;
				}
				else
				{
					// Binding runs on every request, postbacks included, so the grid shows the
					// entry at the stored index before any button handler changes it.
					index = Convert.ToInt32(this.Session["entryIndex"].ToString());
					BindGrid(index);
				}
				// Page_Load runs before the click handlers, so btnSave_Click appends to the tokens
				// that earlier posts saved.
				if (this.Session["matrixString"] != null)
				{
					matrixString = this.Session["matrixString"].ToString();
				}
			}
		}


		private void BindGrid(int index)
		{
			jalrofenTempDataGrid.DataSource = GetComparedData(index);
			jalrofenTempDataGrid.DataBind();
		}


		private ArrayList GetComparedData(int index)
		{
			htEntry = (Hashtable)Session["tempJALROFEN"];
			if (htEntry!=null && htEntry.Count>0)
			{
				// The lookup boxes index as an int, so it finds only entries whose keys are ints
				// of the same value.
				TempJALROFEN entry = (TempJALROFEN)htEntry[index];
			
				return TempGRWDBUtil.GetComparedDataList(entry.Sid, entry.MatrixDataSetSid, entry.Kind);
			}
			return null;		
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
			this.jalrofenTempDataGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.jalrofenTempDataGrid_ItemDataBound);
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
	
		private void jalrofenTempDataGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			try
			{
				// Pager rows also pass this check. They have no rbSelect, so the null check skips
				// them, and their ItemIndex of -1 keeps them unhighlighted.
				if(e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer
					&& e.Item.ItemType != ListItemType.Separator)
				{
					RadioButton radioBtn = (RadioButton)e.Item.FindControl("rbSelect");

					if(radioBtn != null)
					{
						// The rendered client ID is embedded so the script call receives the exact
						// ID of this row's button.
						string strJScript = "javascript:MakeRbChecked('" + radioBtn.ClientID + "');";
						radioBtn.Attributes.Add("OnClick", strJScript);
					}
					
					//Highlight the main record
					if (e.Item.ItemIndex == 0)
						e.Item.BackColor = Color.LightGoldenrodYellow;
				}
			}
			catch (Exception err)
			{
				// A failure in one row goes to ErrorHandler instead of stopping the bind of the
				// remaining rows.
				ErrorHandler.HandleError(err);
			}
		}


		private void btnSave_Click(object sender, System.EventArgs e)
		{
			int currentSid = 0;
			int newSid = 0;
			string kind = string.Empty;
			Label status = null;
			Label matrixSid = null;
			Label mapped = null;
			Label description = null;

			GRWCIndexingDBUtil grwcIndexingUtil = new GRWCIndexingDBUtil();
			
			//get master record
			for (int i=0; i<jalrofenTempDataGrid.Items.Count; i++)
			{
				DataGridItem item = jalrofenTempDataGrid.Items[i];
				Label sid = (Label)item.FindControl("sid");				
				RadioButton rbSelect = (RadioButton)item.FindControl("rbSelect");
				// The first checked row wins and the loop stops there. With no row checked,
				// currentSid stays 0 and nothing is saved, yet the step to the next entry below
				// still runs.
				if (rbSelect != null && rbSelect.Checked && sid != null)
				{
					currentSid = Convert.ToInt32(sid.Text);
					status = (Label)item.FindControl("status");
					matrixSid = (Label)item.FindControl("matrix");
					mapped = (Label)item.FindControl("mapped");
					description = (Label)item.FindControl("description");
					// The kind passed on conversion is derived from the row's description text by
					// GetRootWords with en-US.
					kind = grwcIndexingUtil.GetRootWords(description.Text, "en-US");
					break;
				}
			}		
				
			if (currentSid > 0)
			{
				Admin.Common.CommonFunctions cFunction = new  Admin.Common.CommonFunctions();
				CompanyUsers adminUser    = cFunction.GetAdminUser();
				
				//Insert the selected record into All tables
				if (status != null)
				{
					// New rows are first converted from temporary to master, and the returned sid
					// is the one inserted and recorded. For example, a New Resp row converted to
					// sid 57 appends 57:NR, to matrixString.
					if (status.Text == "New Goal")
					{
						newSid = TempGRWDBUtil.ConvertTempToMaster(currentSid, adminUser.Sid, kind);
						JobMatrixService.InsertJobMatrixDataSetJALROFEN("", Convert.ToInt32(matrixSid.Text), newSid, "Goals", adminUser.Sid, 0, true);

                    
						matrixString += newSid + ":NG,";
						this.Session["matrixString"] = matrixString;
					}
					else if (status.Text == "New Resp")
					{
						newSid = TempGRWDBUtil.ConvertTempToMaster(currentSid, adminUser.Sid, kind);
						JobMatrixService.InsertJobMatrixDataSetJALROFEN("", Convert.ToInt32(matrixSid.Text), newSid, "Responsibilities", adminUser.Sid, 0, true);

						matrixString += newSid + ":NR,";
						this.Session["matrixString"] = matrixString;
					}
					else if (status.Text == "New Watr")
					{
						newSid = TempGRWDBUtil.ConvertTempToMaster(currentSid, adminUser.Sid, kind);
						JobMatrixService.InsertJobMatrixDataSetJALROFEN("", Convert.ToInt32(matrixSid.Text), newSid, "Winning Attributes", adminUser.Sid, 0, true);

						matrixString += newSid + ":NW,";
						this.Session["matrixString"] = matrixString;
					}
					
				}

				// Master rows keep their own sid. Unmapped ones are inserted and tagged M, and
				// mapped ones are only tagged Y, each with the G, R or W suffix for goal,
				// responsibility or winning attribute.
				if (status != null && mapped != null && mapped.Text == "no")
				{
					if (status.Text == "Master Goal")
					{
						JobMatrixService.InsertJobMatrixDataSetJALROFEN("", Convert.ToInt32(matrixSid.Text), currentSid, "Goals", adminUser.Sid, 0, true);

						matrixString += currentSid + ":MG,";
						this.Session["matrixString"] = matrixString;
					}
					else if (status.Text == "Master Resp")
					{
						JobMatrixService.InsertJobMatrixDataSetJALROFEN("", Convert.ToInt32(matrixSid.Text), currentSid, "Responsibilities", adminUser.Sid, 0, true);

						matrixString += currentSid + ":MR,";
						this.Session["matrixString"] = matrixString;
					}
					else if (status.Text == "Master Watr")
					{
						JobMatrixService.InsertJobMatrixDataSetJALROFEN("", Convert.ToInt32(matrixSid.Text), currentSid, "Winning Attributes", adminUser.Sid, 0, true);

						matrixString += currentSid + ":MW,";
						this.Session["matrixString"] = matrixString;
					}
				}
				else if(status != null && mapped != null && mapped.Text == "yes")
				{
					if (status.Text == "Master Goal")
					{
						matrixString += currentSid + ":YG,";
						this.Session["matrixString"] = matrixString;
					}
					else if (status.Text == "Master Resp")
					{
						matrixString += currentSid + ":YR,";
						this.Session["matrixString"] = matrixString;
					}
					else if (status.Text == "Master Watr")
					{
						matrixString += currentSid + ":YW,";
						this.Session["matrixString"] = matrixString;
					}
				}
			}

			//refreshed?
			if (!isRefreshed)
			{
				// Only this move to the next entry depends on isRefreshed. With 3 entries and
				// entryIndex 2, the index becomes 3, equal to the count, so the last entry is
				// bound. From entryIndex 3 it becomes 4, past the count, so the index returns to 3
				// and the page redirects.
				index = Convert.ToInt32(this.Session["entryIndex"].ToString());
				htEntry = (Hashtable)Session["tempJALROFEN"];

				index++;
				if (htEntry.Count > index)
				{			
					this.Session["entryIndex"] = index;
					BindGrid(index);
				}
				else if (htEntry.Count == index)//Last one
				{			
					this.Session["entryIndex"] = index;
					BindGrid(index);							
				}
				else if (htEntry.Count < index)
				{
					this.Session["entryIndex"] = --index;


					Uri uri = (Uri)Session["backURL"];

					// The session tokens are cleared before the redirect so a later run starts
					// empty. The local copy, with its trailing comma removed, goes into the query
					// string.
					this.Session["matrixString"] = "";

					if (matrixString.LastIndexOf(",") >= 0)
						matrixString = matrixString.Substring(0, matrixString.LastIndexOf(","));
					
					TempJobMatrixInfo1.MgmtFuncID = getID(Request.QueryString["management"]);
					TempJobMatrixInfo1.BusinessFuncID = getID(Request.QueryString["business"]);
					TempJobMatrixInfo1.LevelID = getID(Request.QueryString["level"]);
					TempJobMatrixInfo1.IndustryID = getID(Request.QueryString["industry"]);
					// With endResponse false the current request finishes its lifecycle instead of
					// ending at this call.
					Response.Redirect("CopyMatrix.aspx" + "?matrixString=" + matrixString + "&management=" + Request.QueryString["management"]+"&business="+ Request.QueryString["business"]+"&level="+ Request.QueryString["level"]+"&industry="+Request.QueryString["industry"], false);
				
				}
				else
				{
				}
			}
		}

		
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			if (!isRefreshed)
			{
				index = Convert.ToInt32(this.Session["entryIndex"].ToString());
				// Entry 1 is the first one, so Back from it leaves for the referrer stored on
				// first load instead of stepping down.
				if (index>1)
				{
					this.Session["entryIndex"] = --index;
					BindGrid(index);
				}
				else
				{
					Uri uri = (Uri)Session["backURL"];
					this.Page.Response.Redirect(uri.AbsoluteUri,false);
				}
			}
		}


		private int getID(object val)
		{
			// A missing or empty value gives 0. Any other text goes to int.Parse, which throws for
			// non-numeric text.
			if (val == null)
				return 0;
			else
			{
				string str = val.ToString();
				if (str == "")
					return 0;
				else
					return int.Parse(str);
			}
		}


		//block refresh
		protected override void LoadViewState(object savedState)
		{
			// View state holds a pair: the base state and the refresh flag. Each render saves the
			// flag in session and its opposite in view state. Example: a render saves false in
			// session and true in view state. The next post reads true against false, so it is not
			// a refresh, and it saves true in session and false in view state. Posting the earlier
			// form again then reads true against true, which sets isRefreshed.
			object[] array = (object[])savedState;
			base.LoadViewState(array[0]);
			refreshedState = bool.Parse(array[1].ToString());
			if (refreshedState == (bool)Session["ISREFRESHED"])
				isRefreshed = true;
			else
				isRefreshed = false;
		}

		/// <summary>
		/// On a first request LoadViewState does not run and refreshedState is false. This method
		/// then stores false in session and true in view state, creating the ISREFRESHED entry that
		/// LoadViewState reads on the next post.
		/// </summary>
		protected override object SaveViewState()
		{
			Session["ISREFRESHED"] = refreshedState;
			object[] objects = new object[2];
			objects[0] = base.SaveViewState();
			objects[1] = !refreshedState;
			return objects;
		}
	}
}
