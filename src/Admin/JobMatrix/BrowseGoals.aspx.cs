/*
 * Lets a user pick goals from a list and add them to the job matrix data set named by the ID query
 * value. Page_Load reads that ID and takes one of three paths: a filter postback, a reset
 * postback, or a first load that fills the data set control, loads the goals and sets what is
 * visible. Filtering subscribes Search to the filter control's callback, and GetGoals removes that
 * subscription after it runs. The create button inserts a row for each ticked goal, then reloads
 * the controls the same way a first load does.
 */
namespace Admin.JobMatrix
{
	using System;
	using System.Collections;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

    using Brilabex.Admin.Biz.Entity;
    using Brilabex.Admin.Biz.Service;
    using Scirec.App.Utility;

    /// <summary>
    /// Page for browsing goals and adding them to a job matrix data set.
    /// </summary>
    public class BrowseGoals : System.Web.UI.Page
    {
        #region Fields
        private const int displayCode = 1;

        protected Admin.Controls.Navigator menu;
        protected Admin.Controls.JALROFENControl controlJALROFEN;
        protected Admin.Controls.FilterControl controlFilter;
        protected System.Web.UI.WebControls.Label message;
        protected Admin.Controls.MatrixDataSetControl controlMatrixDataSet;
        protected System.Web.UI.WebControls.Button create;

        public int matrixDataSetSid = 0;
        private int JALROFENSid = 0;

        private bool IsFilterOn = false;
        private string descriptionType = "";
        #endregion

        #region Event Handler

        private void Page_Load(object sender, System.EventArgs e)
        {
            object id = Request.QueryString["ID"];
            // Convert.ToInt32 turns a missing ID into 0 but throws FormatException on text such as
            // "x".
            matrixDataSetSid = Convert.ToInt32(id);
            
            controlJALROFEN.IsCheckBoxSidVisible = true;

            // filter pages
            if (Request.Form["controlFilter$filterButton"] != null)
            {
                // The button that posted back is found from the raw form keys, because Page_Load
                // runs before button click events. Only the filter button turns filtering on, so a
                // reset loads the full list.
                IsFilterOn = true;
                controlFilter.FilterCallBack += new Admin.Controls.FilterDelegate(Search);
            }
            else if (Request.Form["controlFilter$resetButton"] != null)
                controlFilter.FilterCallBack += new Admin.Controls.FilterDelegate(Search);
            else
            {
                // Needs both an ID and a first request; a create-button postback falls through
                // here and relies on add_Click to reload.
                if (id != null && !IsPostBack)
                {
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

        #region InitializeComponent

        private void InitializeComponent()
        {
            this.create.Click += new System.EventHandler(this.add_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        #endregion

        #endregion

        #region PopulateMatrixDataSet
        private void PopulateMatrixDataSet()
        {
            // Zeros for the management, business, level and industry arguments leave the sid as
            // the only selector.
            ArrayList matrixDataSet = GetJobMatrixDataSet(matrixDataSetSid, 0, 0, 0, 0);
            
            controlMatrixDataSet.DataSource = matrixDataSet;

            if(matrixDataSet.Count > 0) // will only have one element
            {
                // With an empty list, descriptionType keeps its initial empty string.
                descriptionType = ((MatrixDataSetEntity) matrixDataSet[0]).Description;
            }
        }
        #endregion

        #region Search
        private void Search()
        {
            GetGoals(matrixDataSetSid);
        }
        #endregion

        #region web service methods
        private ArrayList GetJobMatrixDataSet(int sid, int managementFunctionSid, int businessFunctionSid, int levelOfPositionSid, int industrySid)
        {
            return JobMatrixService.GetJobMatrixDataSet(sid, managementFunctionSid, businessFunctionSid, levelOfPositionSid, industrySid);
        }

        private void GetGoals(int matrixDataSetSid)
        {
            ArrayList goals = JobMatrixService.GetGoalsMaster(matrixDataSetSid);

            // IsFilterOn is true only when Page_Load saw the filter button, so a reset or first
            // load binds the unfiltered goals.
            if (IsFilterOn)
            {
                Admin.Controls.ViewProperties vp = new Admin.Controls.ViewProperties(goals);
                vp.ApplyFilter(controlFilter.FilterColumnsListSelectedText, controlFilter.FilterStrTextBox, controlFilter.FilterOperand);
                // The filtered list, not the original goals, becomes the source, using the column,
                // text and operand chosen in the filter control.
                controlJALROFEN.DataSource = vp.FilteredList;
            }
            else
            {
                controlJALROFEN.DataSource = goals;
            }

            // Removing a newly created delegate works because delegate equality compares target
            // and method, so this undoes the subscription made in Page_Load. Where none was made,
            // on a first load or from add_Click, the removal does nothing.
            controlFilter.FilterCallBack -= new Admin.Controls.FilterDelegate(Search);
        }
        #endregion


        #region SetVisibility
        private void SetVisibility()
        {
            // With no goals the message shows in place of the create button; otherwise the goal
            // and filter controls are made visible.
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
                    controlFilter.FilterColumnsDataSource = controlJALROFEN.ColumnList;
            }
        }
        #endregion

        #region add_Click
        private void add_Click(object sender, System.EventArgs e)
        {
            // Runs first, while the grid still holds the posted checkbox states, and uses the
            // matrixDataSetSid that Page_Load already set. The rebinding below comes afterwards.
            DetermineSelection();
            
            object id = Request.QueryString["ID"];
            matrixDataSetSid = Convert.ToInt32(id);

            controlJALROFEN.IsCheckBoxSidVisible = true;

            PopulateMatrixDataSet();
            Search();
            SetVisibility();
        }
        #endregion

        #region DetermineSelection
        private void DetermineSelection()
        {    
            // loop thru the datagrid
            foreach (DataGridItem dataGridItem in controlJALROFEN.GetDataGridItems)
            {              
                System.Web.UI.WebControls.CheckBox checkBoxSid = (System.Web.UI.WebControls.CheckBox) dataGridItem.FindControl("checkBoxSid");            
                
                if (checkBoxSid != null)
                {                      
                    if (checkBoxSid.Checked)
                    {
                        // The checkbox Text carries the goal's sid; non-numeric text throws here.
                        // The insert reads JALROFENSid and matrixDataSetSid from fields, so each
                        // must be set before the call.
                        JALROFENSid = Convert.ToInt32(checkBoxSid.Text);
                        InsertJobMatrixDataSetJALROFEN();
                    }
                }
            }
        }
        #endregion

        #region RemoveDataSetAndJALROFENGrouping()
        private void RemoveDataSetAndJALROFENGrouping()
        {
            if (descriptionType.Length == 0) return;
        }
        #endregion


        #region web service methods

        private bool InsertJobMatrixDataSetJALROFEN()
        {
            return JobMatrixService.InsertJobMatrixDataSetJALROFEN("", matrixDataSetSid, JALROFENSid, "Goals", 0, 0, true);
        }
        #endregion

    }
}
