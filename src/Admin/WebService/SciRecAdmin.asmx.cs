using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using Brilabex.Admin.Biz.Service;
using Brilabex.Admin.Biz.Entity;


namespace Admin.WebService
{
    /// <summary>
    /// Summary description for SciRecAdmin.
    /// </summary>
    public class SciRecAdmin : System.Web.Services.WebService
    {
        public SciRecAdmin()
        {
            //CODEGEN: This call is required by the ASP.NET Web Services Designer
            InitializeComponent();
        }

        #region Component Designer generated code

        //Required by the Web Services Designer 
        private IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Each method creates its own ExcelUploadService. The catch blocks rethrow, so failures
        /// reach the SOAP client as faults.
        /// </summary>
        [WebMethod]
        public int LoginUser(string email, string password)
        {           
            try
            {                
                ExcelUploadService objEUService = new ExcelUploadService();
                return objEUService.LoginUser(email, password);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [WebMethod]
        [XmlInclude(typeof(MatrixEntity2))]
        public IList GetBusinessFunctionMatrix()
        {
            try
            {
                // A prompt entry with Sid 0 is put first, so Sid 0 in this list means "no
                // selection". Insert throws if the service returns a fixed-size or read-only list.
                MatrixEntity2 entity = new MatrixEntity2();
                entity.Sid = 0;
                entity.Description = "*** Select Business Function ***";
                
                ExcelUploadService objEUService = new ExcelUploadService();
                IList list = objEUService.GetBusinessFunctionMatrix();
                list.Insert(0,entity);
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [WebMethod]
        [XmlInclude(typeof(MatrixEntity2))]
        public IList GetLevelMatrix()
        {
            try
            {
                MatrixEntity2 entity = new MatrixEntity2();
                entity.Sid = 0;
                entity.Description = "*** Select Level of Position ***";

                ExcelUploadService objEUService = new ExcelUploadService();
                IList list = objEUService.GetLevelMatrix();
                list.Insert(0, entity);
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [WebMethod]
        [XmlInclude(typeof(MatrixEntity2))]
        public IList GetManagementFunctionList()
        {
            try
            {
                MatrixEntity2 entity = new MatrixEntity2();
                entity.Sid = 0;
                entity.Description = "*** Select Management Function ***";

                ExcelUploadService objEUService = new ExcelUploadService();
                IList list = objEUService.GetManagementFunctionList();
                list.Insert(0, entity);
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [WebMethod]
        [XmlInclude(typeof(MatrixEntity2))]
        public IList GetIndustryCodeMaster()
        {
            try
            {
                MatrixEntity2 entity = new MatrixEntity2();
                entity.Sid = 0;
                entity.Description = "*** Select Industry ***";

                ExcelUploadService objEUService = new ExcelUploadService();
                IList list = objEUService.GetIndustryCodeMaster();
                list.Insert(0, entity);
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [WebMethod]
        public void GetMatrixDetail(int matrixDataSetSid, int lockedBy, out int managementFunctionSid, out int levelOfPositionSid, out int businessFunctionSid, out int industrySid)
        {
            try
            {
                // Each out value starts at 0, and the service call then assigns them.
                managementFunctionSid = 0;
                levelOfPositionSid = 0;
                businessFunctionSid = 0;
                industrySid = 0;
                ExcelUploadService objEUService = new ExcelUploadService();
                objEUService.GetMatrixDetails(matrixDataSetSid, lockedBy, out managementFunctionSid, out levelOfPositionSid, out businessFunctionSid, out industrySid);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [WebMethod]
        public IList GetGWR()
        {
            try
            {
                
                ExcelUploadService objEUService = new ExcelUploadService();               
                return objEUService.GetGWR();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The elements are serialized as JALROFENEntity2. The message text comes only from the
        /// service.
        /// </summary>
        [WebMethod]
        [XmlInclude(typeof(JALROFENEntity2))]
        public IList GetAllGWRBy(bool exclusiveLock, int managementFunctionSid, int levelOfPositionSid, int businessFunctionSid, int industrySid, int createdBy, out string message)
        {
            try
            {
                ExcelUploadService objEUService = new ExcelUploadService();
                return objEUService.GetAllGWRBy(exclusiveLock, managementFunctionSid, levelOfPositionSid, businessFunctionSid, industrySid, createdBy, out message);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The object[] parameter lets clients send JALROFENEntity2 elements, which XmlInclude
        /// declares to the serializer.
        /// </summary>
        [WebMethod]
        [XmlInclude(typeof(JALROFENEntity2))]
        public bool PutGWR(object[] jalrofen, out string message)
        {
            // Assigned first because every out parameter needs a value; the service call
            // overwrites it.
            message = "";
            try
            {
                
                ExcelUploadService objEUService = new ExcelUploadService();
                return objEUService.PutGWR(jalrofen, out message);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
