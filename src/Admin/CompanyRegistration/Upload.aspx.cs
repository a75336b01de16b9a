/*
 * Lets an admin replace the company logo image and turn its display on or off. An upload must pass
 * both a MIME-type check and a file-extension check. Every file in the Images\logo folder under
 * the application root is then deleted, and the new file is saved there under its original name,
 * so the folder holds one logo. The apply button stores the check box state as the showLogo
 * configuration value.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Configuration;
using System.IO;

namespace Admin.CompanyRegistration
{
    /// <summary>
    /// Summary description for Upload.
    /// </summary>
    public class Upload : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected Admin.Controls.Header Header1;
        protected Admin.Controls.Navigator menu;
        protected System.Web.UI.WebControls.CheckBox showLogo;
        protected System.Web.UI.WebControls.Button btnApply;
        protected System.Web.UI.HtmlControls.HtmlInputFile File1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Label lblInfo;
        protected Admin.Controls.Footer Footer1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Convert.ToString(Session["SeniorAdmin"]) == "false")
            {
                menu.SourceFile = "~/Controls/NavigatorMenuLite.xml";
            }
        }

        protected void btnUpload_Click(object sender, System.EventArgs e)
        {
            string msg = "Please upload a valid image file";

            // An empty or absent file shows the generic message.
            if (File1.PostedFile.ContentLength > 0)
            {
                HttpPostedFile fileaspdf = Request.Files.Get(0);

                //check for valid image file types
                if (fileaspdf.ContentType != "image/gif"
                    && fileaspdf.ContentType != "image/x-png"
                    && fileaspdf.ContentType != "image/png"
                    && fileaspdf.ContentType != "image/bmp"
                    && fileaspdf.ContentType != "image/pjpeg"
                    && fileaspdf.ContentType != "image/jpeg")
                {
                    lblInfo.Text = "Please upload a valid image file.(GIF JPEG BMP or PNG)";
                }
                else
                {

                    string fileName = System.Configuration.ConfigurationManager.AppSettings["CompanyImagePath"];
                    string strRootPath = Request.ApplicationPath;
                    string defaultPath = System.Web.Hosting.HostingEnvironment.MapPath(strRootPath) + "\\Images\\logo";

                    // Some browsers send the full client path; cutting after the last backslash
                    // and then applying Path.GetFileName keep only the name, so a path ending in
                    // \pics\Logo.PNG gives Logo.PNG.
                    String Origpath = File1.PostedFile.FileName;
                    int file_loc = Origpath.LastIndexOf("\\");

                    string OrigName = Path.GetFileName(Origpath.Substring(file_loc + 1));

                    // The MIME type is supplied by the browser, so the extension is checked as
                    // well.
                    if (!IsImageExtension(Path.GetExtension(OrigName)))
                    {
                        lblInfo.Text = "Please upload a valid image file.(GIF JPEG BMP or PNG)";
                        return;
                    }

                    // All existing files are removed before saving, so a file with the same name
                    // is replaced and no older logo remains.
                    DirectoryInfo imagedir = new DirectoryInfo(defaultPath);
                    FileInfo[] file = imagedir.GetFiles();
                    foreach (FileInfo f in file)
                    {
                        f.Delete();
                    }
                    File1.PostedFile.SaveAs(defaultPath + "\\" + OrigName);
                    lblInfo.Text = "Upload Success!";
                }

            }
            else
            {
                lblInfo.Text = msg;
            }
        }

        /// <summary>
        /// The check ignores case, so .JPG becomes .jpg and passes; a null or empty extension
        /// fails.
        /// </summary>
        private static bool IsImageExtension(string extension)
        {
            string ext = (extension == null) ? string.Empty : extension.ToLowerInvariant();
            return ext == ".gif" || ext == ".png" || ext == ".bmp"
                || ext == ".jpg" || ext == ".jpeg" || ext == ".jpe";
        }

        /// <summary>
        /// Stores the literal string true or false under showLogo and reports the choice in the
        /// label.
        /// </summary>
        protected void btnApply_Click(object sender, System.EventArgs e)
        {
            if (showLogo.Checked)
            {
                Priremex.SciRec.DataAccess.MainDAL.GeneralDAL GD = new Priremex.SciRec.DataAccess.MainDAL.GeneralDAL();
                GD.UpdateConfiguration("showLogo", "true");
                lblInfo.Text = "Display pop-up window setted!";
            }
            else
            {
                Priremex.SciRec.DataAccess.MainDAL.GeneralDAL GD = new Priremex.SciRec.DataAccess.MainDAL.GeneralDAL();
                GD.UpdateConfiguration("showLogo", "false");
                lblInfo.Text = "Not display pop-up window setted!";
            }

        }

    }
}
