using System;
using System.Configuration;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.ApplicationBlocks.Data;


namespace Admin
{
    public class MassMail2 : System.Web.UI.Page
    {
        private int pageSize = 10;
        private int currentPageNumber = 1;
        private int rowCount;
        private int pageCount;

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Admin.Controls.Header Header1;
        protected Admin.Controls.Navigator menu;
        protected System.Web.UI.WebControls.DropDownList ddlCustomerStatus;
        protected System.Web.UI.WebControls.DropDownList ddlUserType;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.LinkButton lbtnFirst;
        protected System.Web.UI.WebControls.LinkButton lbtnPrevious;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.LinkButton lbtnNext;
        protected System.Web.UI.WebControls.LinkButton lbtnLast;
        protected System.Web.UI.WebControls.DropDownList dropPage;
        protected System.Web.UI.WebControls.GridView gvCustomer;
        protected Admin.Controls.Footer Footer1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Convert.ToString turns a missing session value into "", so only type "3" swaps the
            // menu.
            if (Convert.ToString(Session["AdminUserType"]) == "3")
            {
                menu.SourceFile = "~/Controls/NavigatorMenuSalesLite.xml";
            }
            if (!IsPostBack)
            {
                BindCustomer();
                lbtnPrevious.Enabled = false;
                lbtnFirst.Enabled = false;
                SetComboxControl();
            }
            else if (this.ViewState["pageCount"] != null)
            {
                pageCount = (int)this.ViewState["pageCount"];
            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            this.BindCustomer();            
            this.SetComboxControl();

            // FindByValue returns null for a value not in the list. Page "1" always exists because
            // pageCount is at least 1.
            this.dropPage.SelectedValue = dropPage.Items.FindByValue(currentPageNumber.ToString()).Value;
            lbtnPrevious.Enabled = false;
            lbtnFirst.Enabled = false;
            lbtnNext.Enabled = true;
            lbtnLast.Enabled = true;
        }

        /// <summary>
        /// Bind the CustomerID,CustomerName,CustomerStatus,Telephone,Email into the GridView and show the count of the result on the page
        /// </summary>
        protected void BindCustomer()
        {
            SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "SelectCustomer";

            //table name
            cmd.Parameters.Add("@tbName", SqlDbType.NVarChar).Value = "MassMailUsers";
            //table columns
            cmd.Parameters.Add("@tbFields", SqlDbType.NVarChar).Value =
                "sid,[name],emailAddress,phoneNumber,status,createtime,substring(template,16,1) as usertype,"+ 
            "case when substring(template,35,3)= '1.a' then 'Good News...' "+
            "when substring(template,35,3)= '2.a'  then 'Seize...' "+
            "when substring(template,35,3)= '3.a'  then 'Explore...'  " + 
            "when substring(template,35,3)= '4.a'  then 'Find out...'  " + 
            "when substring(template,35,3)= 'te1'  then 'Experience...'  " + 
            "when substring(template,35,3)= 'te2'  then 'Maximize...'  " + 
            "when substring(template,35,3)= 'te3'  then 'Improve your...'    "+ 
            "when substring(template,35,3)= 'te4'  then N'提升您...'  "+ 
            "when substring(template,35,3)= '5.a'  then N'深入了解...'   "+ 
            "when substring(template,35,3)= '6.a'  then N'An Automatic...' " +
            "when substring(template,35,3)= '7.a'  then N'寻找...'  " +
            "else 'Others' end as emailsub";
            cmd.Parameters.Add("@OrderField", SqlDbType.NVarChar).Value = "sid";
            cmd.Parameters.Add("@PageSize", SqlDbType.Int).Value = pageSize;
            cmd.Parameters.Add("@PageIndex", SqlDbType.Int).Value = currentPageNumber;
            cmd.Parameters.Add("@OrderType", SqlDbType.Bit).Value = 1;

            //Search condition
            //search customer status
            string strWhere = " 1 = 1 ";
            // Index 0 applies no status filter. TryParse lets only integer text into the where
            // clause.
            if (ddlCustomerStatus.SelectedIndex > 0)
            {
                int status;
                if (int.TryParse(ddlCustomerStatus.SelectedValue, out status))
                {
                    strWhere = strWhere + " and status = " + status.ToString();
                }
            }
            if (ddlUserType.SelectedIndex > 0)
            {
                // Value "1" filters on 'a'. Every other non-first selection filters on 'o'.
                if (ddlUserType.SelectedValue == "1")
                {
                    strWhere += " and substring(template,16,1) = 'a' ";
                }
                else
                {
                    strWhere += " and substring(template,16,1) = 'o' ";
                }
            }

            // The whole where clause must fit in 500 characters.
            cmd.Parameters.Add("@strWhere", SqlDbType.NVarChar,500).Value = strWhere;
            cmd.Parameters.Add("@Total", SqlDbType.Int, 8).Direction = ParameterDirection.Output;

            SqlDataAdapter da = new SqlDataAdapter(cmd);
            DataSet ds = new DataSet();
            da.Fill(ds);
            this.gvCustomer.DataSource = ds;
            this.gvCustomer.DataBind();           

            // The output value is available here because Fill has already closed the reader.
            rowCount = (int)cmd.Parameters["@Total"].Value;
            // Integer division: 25 rows give 24/10+1 = 3 pages, 20 rows give 2, and 0 rows give 1,
            // since -1/10 truncates to 0.
            pageCount = (rowCount - 1) / pageSize + 1;
            this.ViewState["pageCount"] = pageCount;
            
            this.ViewState["currentPageNumber"] = currentPageNumber;
            this.lblMessage.Text = "共找到" + rowCount + "条记录, 当前第" + currentPageNumber + "/" + pageCount + "页";
        }

        protected void gvCustomer_RowEditing(object sender, GridViewEditEventArgs e)
        {
            GridViewRow row = gvCustomer.Rows[e.NewEditIndex];

            // Only rows whose sixth cell reads "0" are changed. The second cell supplies the user
            // id.
            if (row.Cells[5].Text == "0")
            {
                string connectionString = System.Configuration.ConfigurationManager.AppSettings["ConnectionString"].ToString();
                SqlConnection connection = new SqlConnection(connectionString);
                connection.Open();
                SqlDataAdapter dataAdapter = new SqlDataAdapter();

                dataAdapter.SelectCommand = new SqlCommand();
                dataAdapter.SelectCommand.Connection = connection;
                dataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;


                dataAdapter.SelectCommand.CommandText = "SetStatusNA";
                // The parameter size of 8 truncates longer ids before they are sent.
                dataAdapter.SelectCommand.Parameters.Add("@userid", SqlDbType.NVarChar, 8).Value = row.Cells[1].Text;
                dataAdapter.SelectCommand.ExecuteNonQuery();
                connection.Close();
                // Rebinds the page that was on screen, since the field itself defaults to 1.
                currentPageNumber = (int)this.ViewState["currentPageNumber"];
                BindCustomer();

            }
            else
                Response.Write(" <script> alert( '此用户状态不能设为NA') </script> ");

        }

        #region
        /// <summary>
        /// Select the command into the different event seperately. The event include : First,Previous,Next,Last
        /// </summary>
        /// <param name="sender">control</param>
        /// <param name="e">event related argument</param>
        protected void lbtnPage_Command(Object sender, CommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "First":
                    currentPageNumber = 1;
                    break;
                case "Previous":
                    // Clamped at 1, so Previous on page 1 stays on page 1.
                    currentPageNumber = ((int)(this.ViewState["currentPageNumber"]) - 1) <= 1 ? 1 : (int)this.ViewState["currentPageNumber"] - 1;
                    break;
                case "Next":
                    // Clamped at pageCount, so Next on page 3 of 3 stays on 3.
                    currentPageNumber = ((int)(this.ViewState["currentPageNumber"]) + 1) >= pageCount ? pageCount : (int)this.ViewState["currentPageNumber"] + 1;
                    break;
                case "Last":
                    currentPageNumber = pageCount;
                    break;
            }
            
            this.dropPage.SelectedValue = dropPage.Items.FindByValue(currentPageNumber.ToString()).Value;
            this.ViewState["currentPageNumber"] = currentPageNumber;
            // SetButton uses pageCount restored from ViewState, before BindCustomer recomputes it.
            SetButton(currentPageNumber);
            BindCustomer();
        }
        /// <summary>
        /// Select the selected index on the combo box to enter into the corresponding page
        /// </summary>
        /// <param name="sender">control</param>
        /// <param name="e">event related argument</param>
        protected void dropPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Item values are page numbers written as text, so int.Parse always succeeds.
            currentPageNumber = int.Parse(dropPage.SelectedValue);
            this.ViewState["currentPageNumber"] = currentPageNumber;
            SetButton(currentPageNumber);
            BindCustomer();
        }
        /// <summary>
        /// Set on the combo box,set the corresponding index's content
        /// </summary>
        protected void SetComboxControl()
        {
            // Clearing first keeps a repeated search from appending duplicate page numbers.
            this.dropPage.Items.Clear();
            for (int i = 1; i <= pageCount; i++)
            {
                this.dropPage.Items.Add(new ListItem(i.ToString(), i.ToString()));
            }
        }
        /// <summary>
        /// Set the control of the buton. When it turns to the first page,the first and previous-button's function will be invalid
        /// Or turns to the last page ,the next and last-button's function will be invalid
        /// </summary>
        /// <param name="currentPageNumber">current number</param>
        private void SetButton(int currentPageNumber)
        {
            // With a single page, all four links are disabled.
            lbtnFirst.Enabled = (currentPageNumber == 1 ? false : true);
            lbtnPrevious.Enabled = (currentPageNumber == 1 ? false : true);
            lbtnNext.Enabled = (currentPageNumber == pageCount ? false : true);
            lbtnLast.Enabled = (currentPageNumber == pageCount ? false : true);
        }
        #endregion
    }
}
