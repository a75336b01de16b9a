using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxPro;
using System.Data.SqlClient;

using DAL;
using Common;
using HisControl;
using BLL;

namespace Web.Admin
{
    public partial class Report_Print_Index : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The session is checked and caching is disabled before the Ajax proxy for this page
            // is registered.
            HisLogin.ChkSession("");

            HisLogin.SetHeaderNoCache();
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Report_Print_Index));

        }

        /// <summary>
        /// Read access to the session is needed for HospitalID. The method returns "1" on success,
        /// or else the full exception text.
        /// </summary>
        [AjaxPro.AjaxMethod(HttpSessionStateRequirement.Read)]
        public string ReBuildSource()
        {
            string sqlStr = "Proc_ReBuildReportPrintXML";
            SqlParameter paramHospitalID = new SqlParameter();
            paramHospitalID.ParameterName = "@HospitalID";
            paramHospitalID.SqlDbType = SqlDbType.VarChar;
            // With Size 2, a longer HospitalID is truncated when sent. A missing session value is
            // sent as an empty string.
            paramHospitalID.Size = 2;
            paramHospitalID.Value = Session["HospitalID"] == null ? "" : Session["HospitalID"].ToString();
            string msg = "";
            try
            {
                SqlHelper.ExecuteNonQuery(DAL.CBase.strConn, CommandType.StoredProcedure, sqlStr, paramHospitalID);
                msg = "1";
            }
            catch (Exception err)
            {
                msg = err.ToString(); ;
            }


            return msg;
        }
    }
}
