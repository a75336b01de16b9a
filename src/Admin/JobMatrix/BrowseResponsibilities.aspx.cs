using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Infragistics.WebUI.UltraWebTab;
using Brilabex.Admin.Biz.Service;
using Brilabex.Admin.Biz.Entity;
using Admin.Controls;

namespace Admin.JobMatrix 
{
	/// <summary>
	/// Summary description for BrowseResponsibilities.
	/// </summary>
	public class BrowseResponsibilities : System.Web.UI.Page
	{
		protected Admin.Controls.Navigator menu;
		protected System.Web.UI.WebControls.Button add1;
		protected Admin.Controls.JALROFENControl controlJALROFEN;
		protected Admin.Controls.FilterControl controlFilter;
		protected System.Web.UI.WebControls.Label message;
		protected Admin.Controls.MatrixDataSetControl controlMatrixDataSet;
		protected System.Web.UI.WebControls.Button create;
		
		private const int displayCode = 2;
		public int matrixDataSetSid = 0;
		private int JALROFENSid = 0;
		private bool IsFilterOn = false;

		//----------------------------------------------------------------------
		//		LIFECYCLE METHODS
		//----------------------------------------------------------------------

		/// <summary> 
		/// Handles the Page Load event.
		/// </summary>		
		private void Page_Load(object sender, System.EventArgs e) 
		{
			Object sid_obj = Request.QueryString["ID"];
			// Convert.ToInt32 returns 0 for a missing ID; a non-numeric ID throws FormatException.
			this.matrixDataSetSid = Convert.ToInt32(sid_obj);
			controlJALROFEN.IsCheckBoxSidVisible = true;


			if ( Request.Form["controlFilter$filterButton"] != null )
			{
				// This must be set before Search runs, so that GetResponsibilities applies the
				// filter.
				this.IsFilterOn = true;
				controlFilter.FilterCallBack += new FilterDelegate(Search);
			}
			else if ( Request.Form["controlFilter$resetButton"] != null )
			{
				// On reset, IsFilterOn stays false, so the callback lists every responsibility
				// unfiltered.
				controlFilter.FilterCallBack += new FilterDelegate(Search);
			}
			else
			{
				// Without an ID, nothing is loaded on the first request.
				if (sid_obj != null)
				{
					if (!IsPostBack)
					{
						PopulateMatrixDataSet();
						Search();
						SetVisibility();
					}
				}
			}
		}
	

		//----------------------------------------------------------------------
			//		EVENT HANDLERS
			//----------------------------------------------------------------------
		
			/// <summary> 
			/// Calls a search on all the entities underneath the parent entity.
			/// </summary>			
			private void Search()
			{
				GetResponsibilities(matrixDataSetSid);//return the arraylist of entities for the parent
			}

			//----------------------------------------------------------------------
			//		BODY OUTPUT GENERATION
			//----------------------------------------------------------------------

			//
			// populate data to DataSetControl
			//
			private	void	PopulateMatrixDataSet()
			{
				controlMatrixDataSet.DataSource	=	GetJobMatrixDataSet(this.matrixDataSetSid, 0, 0, 0, 0);
			}


			
			//
			// return matrix data sets.
			//
			private ArrayList GetJobMatrixDataSet(int sid, int managementFunctionSid, int businessFunctionSid, int levelOfPositionSid, int industrySid) 
			{
				return JobMatrixService.GetJobMatrixDataSet(sid, managementFunctionSid, businessFunctionSid, levelOfPositionSid, industrySid) ;
			}
			
			

			/// <summary>
			/// Instantiates the individual business entity objects
			/// and sets the returned arraylist of these objects 
			/// as the DataSource to the JALROFENControl.
			/// </summary>
			private void GetResponsibilities(int matrixDataSetSid)
			{
				// Gets all the responsibilities for this matrix data set
				ArrayList responsibilities = JobMatrixService.GetResponsibilitiesMaster(matrixDataSetSid);

				//set the responsibilities arraylist to the DataSource property of the custom control--
				//the arraylist returned will be either filtered or not
				if (IsFilterOn)
				{
					ViewProperties filterProperties = new ViewProperties(responsibilities);
					filterProperties.ApplyFilter(controlFilter.FilterColumnsListSelectedText,
						controlFilter.FilterStrTextBox, controlFilter.FilterOperand);

					controlJALROFEN.DataSource = filterProperties.FilteredList;
					// Removing a new delegate instance works because delegates compare by target
					// and method. It stops Search from being called again through this event.
					controlFilter.FilterCallBack -= new FilterDelegate(Search);
				}
				else
				{
					controlJALROFEN.DataSource = responsibilities;
				}
				
			}

			
			
			 
			
			
			/// <summary> 
			///	Arranges visibility of the DataGrid controls.
			/// </summary>			
			private void SetVisibility()
			{
				// With no rows, the insert button is hidden because there is nothing to select.
				if (controlJALROFEN.Count == 0)
				{
					message.Visible = true;
					create.Visible = false;
				}
				else
				{
					controlJALROFEN.Visible = true;
					controlFilter.Visible = true;

					//set the FilterColumnsList property of the FilterControl, only when the actual grid is not filtered
					//this will make sure that the column names should not display as Item5 in the filter drop down list
					if ( !this.IsFilterOn )
					{
						controlFilter.FilterColumnsDataSource = controlJALROFEN.ColumnList;
					}
				}
			}
			
			/// <summary> 
			/// Handles the OnClick event of the Insert button.
			/// Adds the selected responsibilities to the matrix data set
			/// and reloads the grid.
			/// </summary>
			private void	create_Click(object sender, System.EventArgs e)
			{
				DetermineSelection();
		
				Object sid_obj = Request.QueryString["ID"];
				this.matrixDataSetSid = Convert.ToInt32(sid_obj);
				controlJALROFEN.IsCheckBoxSidVisible = true;
						
				PopulateMatrixDataSet();
						
				Search();
				SetVisibility();
					
			}

			// find out which entity is selected to transfer to the next step			
			private void DetermineSelection()
			{
				// Each checked row is inserted as soon as it is found. The checkbox Text holds the
				// sid, and non-numeric text throws FormatException, which stops the remaining
				// rows.
				foreach (DataGridItem dgi in controlJALROFEN.GetDataGridItems)
				{
					CheckBox cb = (CheckBox)(dgi.FindControl("checkBoxSid"));
					if (null != cb)
					{
						if (cb.Checked == true)
						{
							JALROFENSid = Convert.ToInt32(cb.Text);
							InsertJobMatrixDataSetJALROFEN();
						}
					}
					
				}
			}
			
			// insert the selected entity into the matrix data set
			private bool InsertJobMatrixDataSetJALROFEN()
			{
				return JobMatrixService.InsertJobMatrixDataSetJALROFEN("", matrixDataSetSid, JALROFENSid, "Responsibilities", 0, 0, true);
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
			this.create.Click += new System.EventHandler(this.create_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

	}
}
