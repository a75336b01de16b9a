namespace Admin.Controls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;
	
	
	/// <summary>
	///		Summary description for JobMatrixControl.
	/// </summary>
	public class JobMatrixControl : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DropDownList managementFunctionList;
		protected System.Web.UI.WebControls.DropDownList levelofPositionList;
		protected System.Web.UI.WebControls.DropDownList businessFunctionList;
		protected System.Web.UI.WebControls.DropDownList industryList;
		/// <summary>
		/// When the host sets IsBindComplete before Load, the four lists are not rebound, so it can
		/// fill them itself.
		/// </summary>
		private bool isBindComplete=false;
		

		/// <summary>
		/// For the first call from page load
		/// </summary>
		/// <param name="sender">default</param>
		/// <param name="e">default</param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Binding only on the first request keeps the posted selections; rebinding on a
			// postback would reset them.
			if(!IsPostBack && !isBindComplete)
			{
				BindBusinessFunctionMatrix();
				BindLevelMatrix();
				BindManagementFunctionMatrix();
				BindIndustryMatrix();
			}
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
			this.Load += new System.EventHandler(this.Page_Load);
			this.managementFunctionList.SelectedIndexChanged += new System.EventHandler(this.mangement_Changed);
			this.levelofPositionList.SelectedIndexChanged += new System.EventHandler(this.level_Changed);
			this.businessFunctionList.SelectedIndexChanged += new System.EventHandler(this.business_Changed);
			this.industryList.SelectedIndexChanged += new System.EventHandler(this.industry_Changed);
		}
		#endregion

		/// <summary>
		/// Bind business function drop down
		/// </summary>
		public void BindBusinessFunctionMatrix()
		{
			businessFunctionList.DataSource= GetBusinessFunctionMatrix();
			businessFunctionList.DataValueField = "Sid";
			businessFunctionList.DataTextField = "Description";
			businessFunctionList.DataBind();
		}
		
		/// <summary>
		/// get the business function array list
		/// </summary>
		/// <returns>array list</returns>
		private System.Collections.ArrayList GetBusinessFunctionMatrix()
		{
			// Placeholder entry with Sid 0, so a value of 0 means that nothing is selected.
			MatrixEntity mtx= new MatrixEntity();
			mtx.Sid=0;
			mtx.Description="*** Select Business Function ***";
				
			System.Collections.ArrayList templist= JobMatrixService.GetBusinessFunctionMatrix();
			// Insert changes the list returned by the service, so a cached list would gain one
			// placeholder per call.
			templist.Insert(0,mtx);
			return templist;
		}

		/// <summary>
		/// Bind level of position drop down
		/// </summary>
		public void BindLevelMatrix()
		{
			levelofPositionList.DataSource= GetLevelMatrix();
			levelofPositionList.DataValueField = "Sid";
			levelofPositionList.DataTextField = "Description";
			levelofPositionList.DataBind();
		}
		
		/// <summary>
		/// get the level matrix array list
		/// </summary>
		/// <returns>array list</returns>
		private System.Collections.ArrayList GetLevelMatrix()
		{
			MatrixEntity mtx= new MatrixEntity();
			mtx.Sid=0;
			mtx.Description="*** Select Level of Position ***";
			
			System.Collections.ArrayList templist= JobMatrixService.GetLevelMatrix();
			templist.Insert(0,mtx);
			return templist;
		}

		/// <summary>
		/// For Bind management function matrix
		/// </summary>
		public void BindManagementFunctionMatrix()
		{
			managementFunctionList.DataSource= GetManagementFunctionList();
			managementFunctionList.DataValueField = "Sid";
			managementFunctionList.DataTextField = "Description";
			managementFunctionList.DataBind();
		}
		
		/// <summary>
		/// Get to MAnagemnet function array list
		/// </summary>
		/// <returns>array list</returns>
		private System.Collections.ArrayList GetManagementFunctionList()
		{
			MatrixEntity mtx= new MatrixEntity();
			mtx.Sid=0;
			mtx.Description="*** Select Management Function ***";
				
			System.Collections.ArrayList templist= JobMatrixService.GetManagementFunctionList();
			templist.Insert(0,mtx);
			return templist;
		}
		
		/// <summary>
		/// Bind industry matrix drop down
		/// </summary>
		public void BindIndustryMatrix()
		{
			industryList.DataSource= GetIndustryCodeMaster();
			industryList.DataValueField = "Sid";
			industryList.DataTextField = "Description";
			industryList.DataBind();
		}

		/// <summary>
		/// GEt the industry master array list
		/// </summary>
		/// <returns>array list</returns>
		private System.Collections.ArrayList GetIndustryCodeMaster()
		{
			MatrixEntity mtx= new MatrixEntity();
			mtx.Sid=0;
			mtx.Description="*** Select Industry ***";
				
			System.Collections.ArrayList templist= JobMatrixService.GetIndustryCodeMaster();
			templist.Insert(0,mtx);
			return templist;
		}

		/// <summary>
		/// Get and set is complete load or not
		/// </summary>
		public bool IsBindComplete
		{
			get{return isBindComplete;}
			set{isBindComplete=value;}
		}

		/// <summary>
		/// Get the Management function selected vlaue of the drop down
		/// </summary>
		public int ManagementFunctionListSelectedValue
		{
			get
			{ 
				if(managementFunctionList ==null)
				{
					return 0;
				}
				else
				{
					// Returns 0 while the placeholder is selected. SelectedValue is empty before
					// binding, and Convert.ToInt32 of an empty string throws.
					return Convert.ToInt32(managementFunctionList.SelectedValue);
				}
			}
			set
			{
				// Setting a value missing from the list makes DropDownList throw
				// ArgumentOutOfRangeException.
				managementFunctionList.SelectedValue = Convert.ToString(value);
			}
		}
		
		/// <summary>
		/// Get the level of the position selected value of drop down
		/// </summary>
		public int LevelofPositionListSelectedValue
		{
			get{ 
				if(levelofPositionList ==null)
				{
					return 0;
				}
				else
				{
					return Convert.ToInt32(levelofPositionList.SelectedValue);
				}
			}
			set
			{
				levelofPositionList.SelectedValue = Convert.ToString(value);
			}
		}

		/// <summary>
		/// Get the business function selected value of the drop down
		/// </summary>
		public int BusinessFunctionListSelectedValue
		{
			get{ 
				if(businessFunctionList ==null)
				{
					return 0;
				}
				else
				{
					return Convert.ToInt32(businessFunctionList.SelectedValue);
				}
			}
			set
			{
				businessFunctionList.SelectedValue = Convert.ToString(value);
			}
		}

		/// <summary>
		/// Get the directory of the industry selected value of the drop down
		/// </summary>
		public int IndustryListSelectedValue
		{
			get{ 
				if(industryList ==null)
				{
					return 0;
				}
				else
				{
					return Convert.ToInt32(industryList.SelectedValue);
				}
			}
			set
			{
				industryList.SelectedValue = Convert.ToString(value);
			}
		}

		/// <summary>
		/// Event handler when the management function drop down change the value, calling the
		/// ISelectedMatrixChanged's function to set the value
		/// </summary>
		/// <param name="sender">Default</param>
		/// <param name="e">Default</param>
		protected void mangement_Changed(object sender, System.EventArgs e)
		{
			((SciRec.Interfaces.ISelectedMatrixChanged)this.Page).IsSelectedMatrixChanged=true;
		} 

		/// <summary>
		/// Event handler when the level of position drop down change the value, calling the
		/// ISelectedMatrixChanged's function to set the value
		/// </summary>
		/// <param name="sender">Default</param>
		/// <param name="e">Default</param>
		protected void level_Changed(object sender, System.EventArgs e)
		{
			((SciRec.Interfaces.ISelectedMatrixChanged)this.Page).IsSelectedMatrixChanged=true;
		} 

		/// <summary>
		/// Event handler when the business function drop down change the value, calling the
		/// ISelectedMatrixChanged's function to set the value
		/// </summary>
		/// <param name="sender">Default</param>
		/// <param name="e">Default</param>
		protected void business_Changed(object sender, System.EventArgs e)
		{
			((SciRec.Interfaces.ISelectedMatrixChanged)this.Page).IsSelectedMatrixChanged=true;
		} 

		/// <summary>
		/// Event handler when the industry matrix drop down change the value, calling the
		/// ISelectedMatrixChanged's function to set the value
		/// </summary>
		/// <param name="sender">Default</param>
		/// <param name="e">Default</param>
		protected void industry_Changed(object sender, System.EventArgs e)
		{
			((SciRec.Interfaces.ISelectedMatrixChanged)this.Page).IsSelectedMatrixChanged=true;
		} 
	}
}
