using System;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using System.Text;
using SciRec.CommonClasses;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Data.OleDb;
using System.Web;
namespace Admin
{
	/// <summary>
	/// Summary description for MassMail1.
	/// </summary>
	public class MassMail1 : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected Admin.Controls.Header Header1;
		protected Admin.Controls.Navigator menu;
		protected System.Web.UI.WebControls.FileUpload FileUpload1;
		protected System.Web.UI.WebControls.CheckBox cbIsExcel2007;
		protected System.Web.UI.WebControls.RadioButtonList rbUserType;
		protected System.Web.UI.WebControls.RadioButtonList rbCompanyEmailTemplate;
		protected System.Web.UI.WebControls.RadioButtonList rbCandidateEmailTemplate;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.TextBox test;
		protected Admin.Controls.Footer Footer1;

		#region SqlParameter define
		/// <summary>
		/// One connection per page instance. It is opened around the send loop, and AddNewCustomer
		/// requires it to be open.
		/// </summary>
		SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC);
		SqlDataAdapter da = new SqlDataAdapter();
		#endregion

		#region web page define

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// User type "3" gets the lite menu and a disabled button. Button1_Click repeats the
			// check so it never sends for that type.
			if(Convert.ToString(Session["AdminUserType"])=="3")
			{
				menu.SourceFile="~/Controls/NavigatorMenuSalesLite.xml";
				Button1.Enabled=false;
				lblMessage.Text = "You can't access this page.";				
			}
			// Index 0 of rbUserType is the company list; any other index shows the candidate list.
			if(IsPostBack)
			{
				if(rbUserType.SelectedIndex==0)
				{
					rbCompanyEmailTemplate.Visible = true;
					rbCandidateEmailTemplate.Visible = false;
				}
				else
				{
					rbCompanyEmailTemplate.Visible = false;
					rbCandidateEmailTemplate.Visible = true;
				}
			}
		}
		protected void Button1_Click(object sender, System.EventArgs e)
		{
			if(Convert.ToString(Session["AdminUserType"])=="3")
				return;
			if(FileUpload1.HasFile)
			{

				// The path argument is replaced inside GetExcelData; the upload is read from
				// Request.Files[0].
				DataSet dt = GetExcelData(FileUpload1.PostedFile.FileName,cbIsExcel2007.Checked);
				if(dt.Tables.Count>0)
				{
					string strMailContent =  "";
					string templatePage = "";
					if(rbUserType.SelectedIndex==0)
					{
						templatePage = rbCompanyEmailTemplate.SelectedValue;
					}
					else
					{
						templatePage = rbCandidateEmailTemplate.SelectedValue;
					}
					conn.Open();
					
					Button1.Enabled = false;
					DataTable tempdt = dt.Tables[0];
					// Columns by position: 0 name, 1 email, 2 phone. Rows whose email has no '@'
					// are skipped before any insert.
					for(int i=0;i<tempdt.Rows.Count;i++)
					{
						string strMailSubject="";
						
						string email = tempdt.Rows[i][1].ToString();
						if(email.IndexOf('@')==-1)
							continue;
						// The user is inserted first, and the returned sid goes into the links.
						string userSid=AddNewCustomer(rbUserType.SelectedValue,tempdt.Rows[i][0].ToString(),templatePage,email,tempdt.Rows[i][2].ToString());
						if(rbUserType.SelectedIndex==0)
						{
							strMailContent=RenderPage(rbCompanyEmailTemplate.SelectedValue);							

							// Subjects are tied to list position, so reordering template items
							// changes which subject goes with which page. An index with no case
							// leaves the subject empty.
							if(rbCompanyEmailTemplate.SelectedIndex==0)
							{
								strMailSubject="Good News for Recruiters! Introduction to 2030Rx Intelligent Matching";
							}
							else if(rbCompanyEmailTemplate.SelectedIndex==1)
							{
								strMailSubject="Seize the best candidates with the latest innovation - 2030Rx Intelligent Matching";
							}
							else if(rbCompanyEmailTemplate.SelectedIndex==2)
							{
								strMailSubject = "Explore the latest innovation in recruitment - 2030Rx Intelligent Matching";
							}
							else if(rbCompanyEmailTemplate.SelectedIndex==3)
							{
								strMailSubject = "Find out more about 2030Rx ahead of your competitors";
							}
							else if(rbCompanyEmailTemplate.SelectedIndex==4)
							{
								strMailSubject = "深入了解2030Rx，获取更多竞争先机";
							}
							else if(rbCompanyEmailTemplate.SelectedIndex==5)
							{
								strMailSubject = "An Automatic System to Find RIGHT CANDIDATE";
							}
							else if(rbCompanyEmailTemplate.SelectedIndex==6)
							{
								strMailSubject = "寻找合适候选人的智能匹配系统";
							}

						}
						else
						{
							strMailContent = RenderPage(rbCandidateEmailTemplate.SelectedValue);

							if(rbCandidateEmailTemplate.SelectedIndex==0)
							{
								strMailSubject="Experience the full power of 2030Rx - 2030 CV Writer";
							}
							else if(rbCandidateEmailTemplate.SelectedIndex==1)
							{
								strMailSubject="Maximize your shortlisting chance - 2030Rx is your best partner in job-hunt";
							}
							else if(rbCandidateEmailTemplate.SelectedIndex==2)
							{
								strMailSubject="Improve your prospect of gaining interviews";
							}
							else if(rbCandidateEmailTemplate.SelectedIndex==3)
							{
								strMailSubject="提升您获得面试的机会";
							}

						}
						// This tests SelectedValue "0", while the template choice tests
						// SelectedIndex 0. The two agree only while the first item's value is "0".
						if (rbUserType.SelectedValue == "0")
						{
							strMailContent = strMailContent.Replace("${Url}","http://www.portal.example/en/UI/Company/DemoEmployer.aspx?sid="+userSid);
							strMailContent = strMailContent.Replace("${Link}","http://www.portal.example/en/UI/Company/DemoCompany.aspx?sid="+userSid);
							strMailContent = strMailContent.Replace("${href}","http://www.portal.example/en/UI/Company/DemoEmployer.aspx?sid="+userSid);
						}
						else
						{
							strMailContent = strMailContent.Replace("${Url}","http://www.portal.example/en/UI/Candidate/DemoCandidate.aspx?sid="+userSid);
							strMailContent = strMailContent.Replace("${Link}","http://www.portal.example/en/UI/Candidate/DemoCandidateChn.aspx?sid="+userSid);
						}
						BrilaBex.CommonClasses.Email.SendHtmlMail(email,strMailSubject,strMailContent,1);						
								
					}
					conn.Close();
					lblMessage.Text="Send Successful";
					Button1.Enabled = true;
					
				}
			}
		}

		protected void Button0_Click(object sender, System.EventArgs e)
		{
			if(FileUpload1.HasFile)
			{
				DataSet dt = GetExcelData(FileUpload1.PostedFile.FileName,cbIsExcel2007.Checked);
				if(dt.Tables.Count>0)
				{
					DataTable tempdt = dt.Tables[0];
					string templateContent;
					string templatePage = "";
					if(rbUserType.SelectedIndex==0)
					{
						templatePage = rbCompanyEmailTemplate.SelectedValue;
					}
					else
					{
						templatePage = rbCandidateEmailTemplate.SelectedValue;
					}
					conn.Open();
					for(int i=0;i<tempdt.Rows.Count;i++)
					{
						string userSid=AddNewCustomer(rbUserType.SelectedValue,tempdt.Rows[i][0].ToString(),templatePage,tempdt.Rows[i][1].ToString(),tempdt.Rows[i][2].ToString());
										
						if(rbUserType.SelectedIndex==0)
						{
							templateContent=RenderPage(rbCompanyEmailTemplate.SelectedValue);
						}
						else
						{
							templateContent = RenderPage(rbCandidateEmailTemplate.SelectedValue);
						}
						templateContent = templateContent.Replace("${Url}","http://localhost:2005/web/Default3.aspx?sid="+userSid);
						BrilaBex.CommonClasses.Email.SendHtmlMail(tempdt.Rows[i][1].ToString(),"mailSubject",templateContent);
					}
					conn.Close();					
				}
				
			}
		}

		#endregion


		/// <summary>
		/// Saves the upload to the temp folder as "XLS" + session hash code + yyyyMMddHHmmss +
		/// ".xls", then reads Sheet1 through OLE DB. Any failure returns an empty DataSet, so
		/// callers send nothing.
		/// </summary>
		private DataSet GetExcelData(string filePath, bool isExcel2007)
		{
			List<MassMailUser> userList = new List<MassMailUser>();
			System.Web.HttpFileCollection uploadFiles = Request.Files;
			System.Web.HttpPostedFile myFile = uploadFiles[0];
			Int32 fileLen = myFile.ContentLength;
			System.IO.Stream a;//定义流
			byte[] file = new byte[fileLen];            
			a = myFile.InputStream;//流管理              
			a.Read(file, 0, fileLen);
			//以上将上传过来的文件先保存到内存流中；
			DateTime currentTime = System.DateTime.Now;
			string fileName = "XLS" + Session.GetHashCode().ToString() + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
			filePath = Server.MapPath(@"/en/PrireMex/temp/" + fileName);
			FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate);
			fs.Write(file, 0, file.Length);
			fs.Close();

			try
			{

				string strconn;

				if (isExcel2007)
				{
					

					// ACE for the 2007 format. HDR=YES makes the first row headers, so it is not a
					// recipient.
					strconn = "Provider=Microsoft.ACE.OLEDB.12.0;" +
						"Data Source=" + filePath + ";Extended Properties=\"Excel 12.0;HDR=YES\"";
				}
				else
				{
				
					strconn = " Provider = Microsoft.Jet.OLEDB.4.0 ; Data Source =" + filePath + ";Extended Properties=Excel 8.0";
				}




				OleDbConnection myExcelConn = new OleDbConnection(strconn);
				string strExcel = " SELECT * FROM [Sheet1$]";

				myExcelConn.Open();
				OleDbDataAdapter odda = new OleDbDataAdapter(strExcel, myExcelConn);
				DataSet ds = new DataSet();
				odda.Fill(ds, "[Sheet1$]");
				myExcelConn.Close();
				return ds;
			}
			catch (Exception ex)
			{
				DataSet ds = new DataSet();
				// Backslashes are doubled before quotes are escaped, and line breaks are removed,
				// so the message stays one single-quoted JavaScript literal.
				string alertText = ex.Message.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "").Replace("\n", " ");
				Response.Write(" <script> alert( '" + alertText + "') </script> ");
				return ds;

			}
		}

		/// <summary>
		/// Reads comma-separated lines in code page 936. Lines with fewer than two fields are
		/// skipped, and phone defaults to empty.
		/// </summary>
		List<MassMailUser> GetExcelData2(string filePath) 
		{ 
			List<MassMailUser> userList = new List<MassMailUser>();
			System.Web.HttpFileCollection uploadFiles = Request.Files;
			System.Web.HttpPostedFile myFile = uploadFiles[0];
			Int32 fileLen = myFile.ContentLength;
			System.IO.Stream a;//定义流
			byte[] file = new byte[fileLen];            
			a = myFile.InputStream;//流管理              
			a.Read(file, 0, fileLen);
			//以上将上传过来的文件先保存到内存流中；

			filePath = Server.MapPath(@"/en/PrireMex/temp/a.txt");
			FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate);
			fs.Write(file, 0, file.Length);
			fs.Close();
			//再用流打开该文件；
			FileStream fsopen = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None);
			StreamReader sr = new StreamReader(fsopen, System.Text.Encoding.GetEncoding(936));
			string nextLine = "";
			while (nextLine != null)
			{
				nextLine = sr.ReadLine();
				if (nextLine == null)
				{
					break;
				}
				MassMailUser user = new MassMailUser();
				string[] aa = new string[3];
				aa = nextLine.Split(',');
				Console.WriteLine(aa.Length);
				if (aa.Length < 2)
				{
				}
				else
				{
					user.Name = aa[0].ToString();
					user.Eamil = aa[1].ToString();
					if (aa.Length >= 3)
					{
						user.Phone = aa[2].ToString();
					}
					else
					{
						user.Phone = "";
					}
					userList.Add(user);
				}
			}
			sr.Close();
			return userList;
		}

		private string AddNewCustomer(string type,string name,string template,string email,string telephone)
		{
			da.SelectCommand = new SqlCommand();
			da.SelectCommand.Connection = conn;
			da.SelectCommand.CommandType = CommandType.StoredProcedure;
			da.SelectCommand.CommandText = "insertUserInformation";
			da.SelectCommand.Parameters.Add("@usertype",SqlDbType.NVarChar,8).Value = type;
			da.SelectCommand.Parameters.Add("@username",SqlDbType.NVarChar,50).Value = name;
			da.SelectCommand.Parameters.Add("@usertemplate",SqlDbType.NVarChar,200).Value = template;
			da.SelectCommand.Parameters.Add("@useremail",SqlDbType.NVarChar,100).Value = email;
			da.SelectCommand.Parameters.Add("@usertelephone",SqlDbType.NVarChar,30).Value = telephone;
			da.SelectCommand.Parameters.Add("@usersid",SqlDbType.NVarChar,8).Direction=ParameterDirection.Output;

			da.SelectCommand.ExecuteNonQuery();			
			return da.SelectCommand.Parameters["@usersid"].Value.ToString();
		}

		/// <summary>
		/// Server.Execute runs the template page inside the current request and captures its HTML
		/// as the mail body.
		/// </summary>
		public static string RenderPage(string pageLocation) 
		{
			HttpContext context = HttpContext.Current;
			StringBuilder str = new StringBuilder(1024);
			context.Server.Execute(pageLocation, new System.Web.UI.HtmlTextWriter(new System.IO.StringWriter(str)));
			return str.ToString();
		}
	}

	/// <summary>
	/// Summary description for MassMailUser.
	/// </summary>
	public class MassMailUser
	{
		string name;
		string email;
		string phone;

		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		public string Eamil
		{
			get { return email; }
			set { email = value; }
		}
		public string Phone
		{
			get { return phone; }
			set { phone = value; }
		}

	}
}
