using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Admin.Controls;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;

namespace Admin.JobMatrix
{
	/// <summary>
	/// Summary description for BrowseWinningAttributes.
	/// </summary>
    public class BrowseWinningAttributes : System.Web.UI.Page
    {

        #region controls

        protected Admin.Controls.Navigator menu;
        protected Admin.Controls.JALROFENControl controlJALROFEN;
        protected Admin.Controls.FilterControl controlFilter;
        protected System.Web.UI.WebControls.Label message;
        protected Admin.Controls.MatrixDataSetControl controlMatrixDataSet;
        protected System.Web.UI.WebControls.Button create;

        #endregion

        #region constants

        const int displayCode = 3;

        #endregion

        #region variables

        public int matrixDataSetSid = 0;
        private int JALROFENSid = 0;

        private bool IsFilterOn = false;

        #endregion

        #region properties



        #endregion

        #region events

        /// <summary>
        /// A missing ID converts to 0. A non-numeric ID throws.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            object querySid = Request.QueryString["ID"];
            
            matrixDataSetSid = Convert.ToInt32(querySid);
            
            controlJALROFEN.IsCheckBoxSidVisible = true;

			// The filter buttons' click events fire after Load, so their raw form keys are checked
			// here. This lets the callback be attached before the control calls it. The keys
			// follow the control's unique IDs, so renaming the control or its buttons breaks this
			// check.
			if (Request.Form["controlFilter$filterButton"] != null )
            {
                IsFilterOn = true;
                controlFilter.FilterCallBack += new FilterDelegate(Search);
            }
			else if (Request.Form["controlFilter$resetButton"] != null)
				controlFilter.FilterCallBack += new FilterDelegate(Search);
			else
            {
                //Required when navigating away from and back to the Staging page.
                if (querySid != null && !IsPostBack)
                {
                    // Order matters: SetVisibility reads the row count that Search just bound.
                    PopulateMatrixDataSet();
                    Search();
                    SetVisibility();
                }
                
            }

          
        }

        #endregion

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
            this.create.Click += new System.EventHandler(this.create_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void Search()
        {
            GetWinningAttributes(matrixDataSetSid);
        }

        private void PopulateMatrixDataSet()
        {
            controlMatrixDataSet.DataSource = GetJobMatrixDataSet(matrixDataSetSid, 0, 0, 0, 0);
        }

        private ArrayList GetJobMatrixDataSet(int sid, int managementFunctionSid, int businessFunctionSid, int levelOfPositionSid, int industrySid)
        {
            return JobMatrixService.GetJobMatrixDataSet(sid, managementFunctionSid, businessFunctionSid, levelOfPositionSid, industrySid);
        }

        private void GetWinningAttributes(int matrixDataSetSid)
        {
            ArrayList list = JobMatrixService.GetWinningAttributesMaster(matrixDataSetSid);
            if (IsFilterOn)
            {
                ViewProperties properties = new ViewProperties(list);

                properties.ApplyFilter(controlFilter.FilterColumnsListSelectedText, controlFilter.FilterStrTextBox, controlFilter.FilterOperand);
                controlJALROFEN.DataSource = properties.FilteredList;

                // Detaching with a new delegate instance works, because delegates compare by
                // target and method. The callback therefore runs once per filtered request.
                controlFilter.FilterCallBack -= new FilterDelegate(Search);
            }
            else
            {
                controlJALROFEN.DataSource = list;
            }

           
        }

        /// <summary>
        /// With no rows, the message is shown and Create is hidden. The column list is handed over
        /// only when not filtering, so a filtered postback keeps the user's column choice.
        /// </summary>
        private void SetVisibility()
        {
            if (controlJALROFEN.Count == 0)
            {
                message.Visible = true;
                create.Visible = false;
            }
            else
            {
                controlJALROFEN.Visible = true;
                controlFilter.Visible = true;

                if (!IsFilterOn)
                {
                    controlFilter.FilterColumnsDataSource = controlJALROFEN.ColumnList;
                }
            }
        }

        /// <summary>
        /// DetermineSelection must run before rebinding, because it reads the checkboxes as they
        /// were posted. Page_Load has already set matrixDataSetSid on this request.
        /// </summary>
        private void create_Click(object sender, System.EventArgs e)
        {
            DetermineSelection();

            object querySid = Request.QueryString["ID"];//higher-level id

            matrixDataSetSid = Convert.ToInt32(querySid);

            controlJALROFEN.IsCheckBoxSidVisible = true;

            PopulateMatrixDataSet();
            Search();
            SetVisibility();


        }

        private void DetermineSelection()
        {
            CheckBox chkSelected;

            foreach (DataGridItem item in controlJALROFEN.GetDataGridItems)
            {
                chkSelected =  (CheckBox)item.FindControl("checkBoxSid");

                if (chkSelected != null)
                {
                    if (chkSelected.Checked)
                    {
                        // The checkbox text carries the sid, and a non-numeric text throws. Each
                        // checked row inserts one record.
                        JALROFENSid = Convert.ToInt32(chkSelected.Text);

                        InsertJobMatrixDataSetJALROFEN();
                     }
                    
                }
            }
        }

        private bool InsertJobMatrixDataSetJALROFEN()
        {
            // Reads matrixDataSetSid and the JALROFENSid just assigned, so it must run right after
            // that assignment.
            return JobMatrixService.InsertJobMatrixDataSetJALROFEN("", matrixDataSetSid, JALROFENSid, "Winning Attributes", 0, 0, true);
        }
    }
}
