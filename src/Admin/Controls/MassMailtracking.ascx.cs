/*
 * Shows mass mail tracking counts for one company or for the combined group in a grid with a
 * custom header. DisplayMass loads the list with both dates passed as "0" and remembers the
 * company value in one of two hidden fields. Export_Click reloads for a chosen date range, picking
 * the hidden field by the label text that DisplayMass wrote. Paging reruns whichever of the two
 * matches the current date inputs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SciRec.DBUtils;

namespace Admin.Controls
{
    public class MassMailtracking : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Label lblcompanyName;
        protected Infragistics.WebUI.WebSchedule.WebDateChooser datefromcontrol;
        protected Infragistics.WebUI.WebSchedule.WebDateChooser datetocontrol;
        protected System.Web.UI.WebControls.Button Export;
        protected System.Web.UI.WebControls.GridView massmailDataGrid;
        protected System.Web.UI.WebControls.Label lblSortBy;
        /// <summary>
        /// HiddenField1 holds a single company's value and HiddenField2 the group value "0"; the
        /// label text decides which one is read.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField HiddenField1;
        protected System.Web.UI.WebControls.HiddenField HiddenField2;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
               
            }
        }
        protected void Export_Click(object sender, EventArgs e)
        {
            
            if (datefromcontrol.Value != null && datetocontrol.Value != null)
            {
            // Month has no padding and day has two digits, so month 3 and day 5 give "3-05" after
            // the year.
            string format = "yyyy-M-dd";
            DateTime datef = Convert.ToDateTime(datefromcontrol.Value.ToString());
            datefrom = datef.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
            DateTime datet = Convert.ToDateTime(datetocontrol.Value.ToString());
            // The end date is moved one day later before it is sent, e.g. day 5 becomes day 6, so
            // the upper bound sits past the chosen day.
            datet = datet.AddDays(1);
            dateto = datet.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
            
            // Matches the exact text DisplayMass sets for the value "0", which selects the group.
            if (lblcompanyName.Text == "Contoso Group/Fabrikam,Northwind Traders,Tailspin Partners")
            {
                DataSet results = TempGRWDBUtil.GetMassMailList(HiddenField2.Value, datefrom, dateto);
                massmailDataGrid.DataSource = results;
                massmailDataGrid.DataBind();
            }
            else
            {
                DataSet results = TempGRWDBUtil.GetMassMailList(HiddenField1.Value, datefrom, dateto);
                massmailDataGrid.DataSource = results;
                massmailDataGrid.DataBind();
            }
            }
        }

        public void DisplayMass(string companyNameValue, string companyNameText)
        {
            
            // A value of "0" stands for the combined group and shows a fixed label instead of the
            // passed text.
            if (companyNameValue == "0")
            {
                lblcompanyName.Text = "Contoso Group/Fabrikam,Northwind Traders,Tailspin Partners";
                // Unlike Export_Click, no range is taken from the date choosers here; both bounds
                // are sent as "0".
                string datef = "0";
                string datet = "0";
               
                HiddenField2.Value = companyNameValue;
                
                DataSet results = TempGRWDBUtil.GetMassMailList(HiddenField2.Value, datef, datet); 
                massmailDataGrid.DataSource = results;
                massmailDataGrid.DataBind();
            }
            else
            {
                lblcompanyName.Text = companyNameText;
                string datef = "0";
                string datet = "0";

                HiddenField1.Value = companyNameValue;
               
                DataSet results = TempGRWDBUtil.GetMassMailList(HiddenField1.Value, datef, datet);   
                massmailDataGrid.DataSource = results;
                massmailDataGrid.DataBind();
            }
        }

        protected void massmailDataGrid_PageIndexChanging(Object sender, GridViewPageEventArgs e)
        {
            
            massmailDataGrid.PageIndex = e.NewPageIndex;
            // The rows are read again: with both dates as Export does, else as DisplayMass does.
            if (datefromcontrol.Value != null && datetocontrol.Value != null)
                Export_Click(sender, e);
            else
                DisplayMass(lblcompanyName.Text == "Contoso Group/Fabrikam,Northwind Traders,Tailspin Partners" ? "0" : HiddenField1.Value, lblcompanyName.Text);
           
        }

        protected void massmailDataGrid_OnRowCreated(object sender, GridViewRowEventArgs e)
        {
            // Only the header row is rebuilt from the config string; data rows are left as the
            // grid created them.
            if (e.Row.RowType == DataControlRowType.Header)
            {
                DynamicTHeaderHelper headerHelper = new DynamicTHeaderHelper();
                string headerConfig = "Date#Email 1 Clicked@Chinese,English#Email 1 Register@Chinese,English#Email 2 Clicked@Chinese,English#Email 3 Clicked@Chinese,English#Email 3 Register@Chinese,English#Email 1 Total#Email 2 Total#Email 3 Total";
                headerHelper.SplitTableHeader(e.Row, headerConfig);
            }
        }
        /// <summary>
        /// Filled by Export_Click on each request; they hold no value across postbacks.
        /// </summary>
        private string datefrom = string.Empty;
        private string dateto = string.Empty;
	}
}
