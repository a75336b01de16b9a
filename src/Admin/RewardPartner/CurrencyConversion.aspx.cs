/*
 * Lists reward partner currencies with editable rates and saves only the rates that changed. On
 * the first GET it binds the grid and keeps a snapshot of each currency's rate, keyed by sid, in
 * view state. The change button compares each row's text box with that snapshot, updates changed
 * rates in the database and refreshes the snapshot. Failures in single rows are gathered into one
 * message instead of stopping the loop.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Framework;
using SciRec.DBUtils;
using SciRec.CommonClasses;

namespace Admin.RewardPartner
{
    /// <summary>
    /// Summary description for CurrencyConversion.
    /// </summary>
    public class CurrencyConversion : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.DataGrid dgdCurrency;
        protected System.Web.UI.WebControls.Button btnAddCurrency;
        protected System.Web.UI.WebControls.Button btnChangeCurrency;
        protected Admin.Controls.Navigator menu;

        protected System.Web.UI.WebControls.Label lblMessage;

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                try
                {
                    ArrayList Currencies = BindGridFromDB();
                    dgdCurrency.DataSource = Currencies;
                    dgdCurrency.DataBind();

                    //must be placed here after the bind function
                    Hashtable currencyIds = new Hashtable();
                    // Rates are kept as strings keyed by the sid text; Hashtable.Add throws if two
                    // currencies share a sid.
                    for (int i = 0; i < Currencies.Count; i++)
                    {
                        RTPCurrency currency = (RTPCurrency)Currencies[i];
                        currencyIds.Add(currency.Sid.ToString(), currency.Rate.ToString());
                    }
                    ViewState[Key] = currencyIds;
                }
                catch (Exception ex)
                {
                    // Errors are reported but not rethrown, so the page still renders.
                    ErrorHandler.HandleError(ex);
                }
            }
        }

        private ArrayList BindGridFromDB()
        {
            ArrayList Currencies = RewardPartnerDBUtil.RetrieveRTPCurrency(0);//0-all currencies
            return Currencies;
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAddCurrency.Click += new System.EventHandler(this.btnAddCurrency_Click);
            this.btnChangeCurrency.Click += new System.EventHandler(this.btnChangeCurrency_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void btnAddCurrency_Click(object sender, System.EventArgs e)
        {
            // Passing false lets the current request finish instead of ending it at once.
            Response.Redirect("AddRTPCurrency.aspx",false);
        }

        private void btnChangeCurrency_Click(object sender, System.EventArgs e)
        {
            if (Page.IsValid)
            {
                // Snapshot stored by Page_Load and refreshed at the end of each save.
                Hashtable oldValue = (Hashtable)ViewState[Key];

                string invalids = "";
                // Taken once, so every rate changed in one click gets the same modified time.
                DateTime modifiedDate = DateTime.Now;
                CompanyUsers user = (CompanyUsers)Utility.GetCompanyItem("AdminUser", Session);
                int createdByID = user.Sid;
                for (int i = 0; i < dgdCurrency.Items.Count; i++)
                {
                    Label currencyName = null;
                    try
                    {
                        DataGridItem row = dgdCurrency.Items[i];
                        currencyName = (Label)row.FindControl("currencyName");
                        Label lblSid = (Label)row.FindControl("lblSid");
                        TextBox txtRate = (TextBox)row.FindControl("txtRate");
                        // Both rates go through decimal.Parse before comparing, so a snapshot of
                        // 1.25 and a typed 1.250 are equal and nothing is updated; typing 1.3
                        // updates the row and stores "1.3" in the snapshot.
                        decimal oldRate = decimal.Parse(oldValue[lblSid.Text].ToString());
                        decimal newRate = decimal.Parse(txtRate.Text);
                        if (oldRate != newRate)
                        {
                            updateRate(int.Parse(lblSid.Text), newRate, modifiedDate, createdByID);
                            oldValue[lblSid.Text] = newRate.ToString();
                        }

                        string err = "Currency changes have been accepted";
                        // The confirmation alert is created for every row that reaches this point
                        // without an exception, changed or not.
                        MessageBox.CreateMessageAlert(this, err, "confirmCanCred");
                    }
                    catch (Exception ex)
                    {
                        // Row errors, such as a rate that is not a number, are joined with <br>
                        // and shown together in lblMessage; when there are none, the empty string
                        // clears any earlier message.
                        if (invalids.Length > 0)
                            invalids += "<br>";
                        invalids += currencyName.Text + ": " + ex.Message;
                    }
                }
                lblMessage.Text = invalids;

                // Storing the updated snapshot back makes the next save compare against the new
                // rates.
                ViewState[Key] = oldValue;
            }
        }

        private void updateRate(int Sid, decimal rate, DateTime modifiedDate, int createdByID)
        {
            RewardPartnerDBUtil.UpdateRTPCurrency_Rate(Sid, rate, modifiedDate, createdByID);
        }

        /// <summary>
        /// View state key shared by Page_Load and btnChangeCurrency_Click for the rate snapshot.
        /// </summary>
        private static string Key = "oldValue";
    }
}
