/*
 * Manages a temporary list of matrix entries for one combination of management function, level,
 * business function, industry and user. The host sets those ids, which are kept as strings in
 * ViewState, and first load fills the grid, the subcategory list and the input form. fillData
 * rereads the list after every add or single delete. It refreshes the sid list, the matrix sid and
 * whether the matrix is Special or Common, which later inserts and the compare redirect depend on.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections;
using Priremex.SciRec.DataAccess.AdminDAL;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;

namespace Admin.Controls
{
	/// <summary>
	///		Summary description for TempMatrixJALROFEN.
	/// </summary>
	public class TempMatrixJALROFEN : System.Web.UI.UserControl
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl frm;
		protected System.Web.UI.WebControls.DataGrid TempJALROFENDataGrid;
		protected System.Web.UI.WebControls.Button btnDeleteAll;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
		protected System.Web.UI.WebControls.Label lblMatrixType;
		protected System.Web.UI.WebControls.Label lblDataID;
		protected System.Web.UI.WebControls.TextBox jalrofenDescription;
		protected System.Web.UI.WebControls.DropDownList dpdDataTypes;		
		protected System.Web.UI.WebControls.CheckBox chkDisplay;		
		protected System.Web.UI.WebControls.DropDownList dpdSubCategory;
		protected System.Web.UI.WebControls.Button Button1;


		/// <summary>
		/// Each of these getters parses ViewState, so the host must set every id before the first
		/// load; reading one that was never set throws.
		/// </summary>
		public int ManagementFuncID{
			get{return int.Parse(ViewState["ManagementFuncID"].ToString());}
			set{ViewState["ManagementFuncID"]=value.ToString();}
		}
		public int LevalID{
			get{return int.Parse(ViewState["LevalID"].ToString());}
			set{ViewState["LevalID"]=value.ToString();}
		}
		public int BusinnessFuncID{
			get{return int.Parse(ViewState["BusinnessFuncID"].ToString());}	
			set{ViewState["BusinnessFuncID"]=value.ToString();}
		}
		public int IndustryID{
			get{return int.Parse(ViewState["IndustryID"].ToString());}
			set{ViewState["IndustryID"]=value.ToString();}
		}
		public int UserID{
			get{return int.Parse(ViewState["UserID"].ToString());}
			set{ViewState["UserID"]=value.ToString();}
		}
		public int MatrixSid{
			get{return int.Parse(ViewState["MatrixID"].ToString());}
			set{ViewState["MatrixID"]=value.ToString();}
		}
		public string MatrixType{
			get{return ViewState["MatrixType"].ToString();}
			set{ViewState["MatrixType"]=value.ToString();}
		}
		/// <summary>
		/// Comma-separated sids in grid order, rebuilt by fillData.
		/// </summary>
		public string SidList{
			get{return ViewState["SidList"].ToString();}
			set{ViewState["SidList"]=value.ToString();}
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{		
			// Put user code to initialize the page here
			if (!this.IsPostBack){	
				this.fillData();
				this.fileSubCategoryList();
				this.initInput();
			}
		}

		private void fillData(){
			int matrixID=0;
			// The DAL also returns the matrix sid through the out parameter, saved to MatrixSid
			// for inserts and delete-all.
			ArrayList array = JobMatrixDAL.GetTempMatrixJALROFENList(this.ManagementFuncID,this.LevalID,this.BusinnessFuncID,this.IndustryID,this.UserID,out matrixID);
			this.TempJALROFENDataGrid.DataSource=array;
			// An empty list hides the grid frame and both action buttons.
			if (array.Count==0){
				this.frm.Visible=false;
				this.btnSubmit.Visible=false;
				this.btnDeleteAll.Visible=false;
			}else{
				this.frm.Visible=true;
				this.btnSubmit.Visible=true;
				this.btnDeleteAll.Visible=true;
			}

			//setting datagrid span
			if (array.Count<4){
				// Height grows with the row count: 1 row gives 80px and 2 rows give 120px; 3 rows
				// leave the current height unchanged, and 4 or more fix it at 200px.
				int k=(array.Count+1)*40;
				string s=k.ToString()+"px";
				if (array.Count>=1 && array.Count<=2){
					this.frm.Style.Remove(HtmlTextWriterStyle.Height);
					this.frm.Style.Add(HtmlTextWriterStyle.Height,s);						
				}
			}else{
				this.frm.Style.Remove(HtmlTextWriterStyle.Height);
				this.frm.Style.Add(HtmlTextWriterStyle.Height,"200px");					
			}

			this.SidList=this.getSidList(array);
			this.MatrixSid=matrixID;
			this.TempJALROFENDataGrid.DataBind();

			// Special only when both the business function and industry ids are positive;
			// otherwise Common.
			if (this.BusinnessFuncID>0 && this.IndustryID>0){
				this.lblMatrixType.Text="Special";
				this.MatrixType="Special";
			} else{
				this.lblMatrixType.Text="Common";
				this.MatrixType="Common";
			}
		}

		private string getSidList(ArrayList array){
			TempJALROFEN so=null;
			string s="";
			// Example: entries with sids 7 and 9 give "7,9"; an empty list gives an empty string.
			for(int i=0;i<array.Count;i++){
				so=(TempJALROFEN)array[i];
				if (s.Length>0){s+=",";}
				s+=so.Sid.ToString();
			}

			return s;
		}

		protected void fileSubCategoryList(){
			JobWinningAttrCategories jwacList = JobWinningAttrCategoryService.GetJobWinningAttrCategories(-1);
			this.dpdSubCategory.Controls.Clear();
			// The placeholder has value "0", which CustomValidation treats as no subcategory
			// chosen and which is saved as the sid while the list is hidden.
			ListItem lstItem= new ListItem();			
			lstItem.Text = "* Select *";
			lstItem.Value = "0";
			this.dpdSubCategory.Items.Add(lstItem);

			if (jwacList != null)
			{
				ListItem dpdItem;
				for (int i=0; i<jwacList.Count; i++)
				{
					dpdItem = new ListItem();
					string s=jwacList[i].Name.ToString();
					// Only the text before the first space is shown, e.g. "Soft Skills" becomes
					// "Soft"; a name starting with a space is kept whole.
					int pos=s.IndexOf(' ');
					if (pos>0) s=s.Remove(pos);
					dpdItem.Text=s;
					dpdItem.Value= jwacList[i].ID.ToString();
					this.dpdSubCategory.Items.Add(dpdItem);
				}
			}		
		}

		protected void TempJALROFENDataGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
		}

		protected void TempJALROFENDataGrid_Delete(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// DataSource is not persisted across postbacks, so the row Sid is read from SidList,
			// which is kept in grid order.
			string[] sids=this.SidList.Split(',');
			int sid=int.Parse(sids[e.Item.ItemIndex]);
			JobMatrixDAL.TempJALROFEN_Delete(sid);
			this.fillData();
		}

		protected void btnRemove_Clicked(object sender, System.Web.UI.WebControls.CommandEventArgs e){
			string strKey=e.CommandArgument.ToString();
			// The command argument must be an integer sid; a non-numeric one throws.
			int key=int.Parse(strKey);
			JobMatrixDAL.TempJALROFEN_Delete(key);
			this.fillData();
		}

		private void initInput(){
			this.jalrofenDescription.Text="";			
			// Resets to the first entry, which CustomValidation rejects until a type is chosen.
			this.dpdDataTypes.SelectedIndex=0;
			this.chkDisplay.Checked=true;
			this.dpdSubCategory.SelectedIndex=0;
			this.dpdSubCategory.Visible=false;
		}

		protected void btnAdd_Clicked(object sender, System.EventArgs e){
			if (this.Page.IsValid){
				TempJALROFEN tempJalrofen = new TempJALROFEN();
				tempJalrofen.MatrixDataSetSid=this.MatrixSid;
				tempJalrofen.MatrixType=this.MatrixType;
				tempJalrofen.Description=this.jalrofenDescription.Text;
				tempJalrofen.Kind=this.dpdDataTypes.SelectedValue;			
				tempJalrofen.IsDisplayed=this.chkDisplay.Checked;
				// Reads "0" unless the data type at index 3 made the subcategory list visible and
				// a subcategory was picked.
				tempJalrofen.SubCategorySid=int.Parse(this.dpdSubCategory.SelectedValue);
				tempJalrofen.CreatedBy=this.UserID;
				// Saved with the fixed culture "en-US"; fillData and initInput then refresh the
				// list and clear the form.
				JobMatrixDAL.TempJALROFEN_Insert(tempJalrofen, "en-US");
				this.fillData();
				this.initInput();
			}							
		}

		protected void btnSubmit_Clicked(object sender, System.EventArgs e){
			// The sid list is URL-encoded because it contains commas; the numeric ids are appended
			// as plain text.
			string s = "CompareTempJALROFEN.aspx?sids="+Server.UrlEncode(this.SidList);
			s+="&management="+this.ManagementFuncID;
			s+="&level="+this.LevalID;
			s+="&business="+this.BusinnessFuncID;
			s+="&industry="+this.IndustryID;
			Response.Redirect(s);
		}		

		protected void dpdDataTypes_selectedIndexChanged(object sender, System.EventArgs e){
			this.dpdSubCategory.SelectedIndex=0;
			// Only the data type at index 3 uses a subcategory, so the list is shown for it alone
			// and reset to the placeholder on every change.
			if (this.dpdDataTypes.SelectedIndex==3){
				this.dpdSubCategory.Visible=true;
			} else{
				this.dpdSubCategory.Visible=false;
			}
		}


		protected void CustomValidation(object source, System.Web.UI.WebControls.ServerValidateEventArgs args){
			// Index 0 means no data type; index 3 also needs a subcategory other than the
			// placeholder.
			if (this.dpdDataTypes.SelectedIndex==0){
				this.CustomValidator1.ErrorMessage="Please select data type.";
				args.IsValid=false;
			}else{
				if (this.dpdDataTypes.SelectedIndex==3 && this.dpdSubCategory.SelectedIndex==0){
					this.CustomValidator1.ErrorMessage="Please select subcategory.";					
					args.IsValid=false;
				} else {
					args.IsValid=true;
				}
			}
		}

		protected void btnDeleteAll_Clicked(object sender, System.EventArgs e){
			// Every entry under the matrix sid is deleted and the grid is cleared without a
			// reread.
			JobMatrixDAL.TempJALROFEN_DeleteAll(this.MatrixSid);
			this.TempJALROFENDataGrid.DataSource=null;
			this.frm.Visible=false;
			this.btnSubmit.Visible=false;
			this.btnDeleteAll.Visible=false;
		}

	}
}
