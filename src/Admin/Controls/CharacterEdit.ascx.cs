using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;

namespace Admin.Controls
{
	/// <summary>
	///	The UserControl that controls the edit action of a Character.
	/// </summary>
	public class CharacterEdit : BaseAdmin
	{

        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.HtmlControls.HtmlTable table1;
        protected System.Web.UI.WebControls.DropDownList ddlCategory;
        protected System.Web.UI.WebControls.Label lblTitle;
        protected System.Web.UI.WebControls.CheckBox chkDisplay;
		
		/// <summary>
		/// Private member fields
		/// </summary>
		public int characterID = 0;
		private Brilabex.Admin.Biz.Entity.Character character = null;
		
		//----------------------------------------------------------------------
		//		LIFECYCLE METHODS
		//----------------------------------------------------------------------
		
		/// <summary> 
		/// Handles the Page Load event.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e) 
		{
			// Instantiate the Character object.
			GetCharacter();
			
			if (!IsPostBack)
			{
				if (null != character)
				{
					ShowPage();
				}
			}
		}
				
		//----------------------------------------------------------------------
			//		EVENT HANDLING
			//----------------------------------------------------------------------

        /// <summary>
        /// Handles the OnClick event of the Submit button. Adds the character.
        /// </summary>
        private void btnSubmit_Click(object sender, System.EventArgs e)
        {
            string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
            message.Visible = false;

            character.Name = txtName.Text;
            // With no categories listed, SelectedValue is empty and Int32.Parse throws
            // FormatException.
            character.CharacterCategory.ID = Int32.Parse(ddlCategory.SelectedValue);
            character.IsDisplayed = chkDisplay.Checked;

            int isExist = SciRec.DBUtils.GeneralDBUtil.GetGRWCMasterSid(txtName.Text, "Characters", lingo);
            if (isExist != 0 && isExist != character.ID)
                message.Visible = true;
            else
            {
                CharacterService.AddCharacter(character, adminUser);
                SciRec.DBUtils.GRWCIndexingDBUtil objGRWCIndexingDBUtil = new SciRec.DBUtils.GRWCIndexingDBUtil();
                // This runs after AddCharacter, so the words are taken from the name just saved,
                // using en-US root words.
                JobMatrixService.JALROFENUpdateMapEnglishWords(character.ID, 4, objGRWCIndexingDBUtil.GetRootWords(character.Name, "en-US"));
                // Passing false does not end the response, so the rest of the page lifecycle still
                // runs.
                Response.Redirect(Request.ApplicationPath + "/Character/Character.aspx", false);
            }
        }

        /// <summary>
        /// Handles the OnClick event of the Cancel button.
        /// </summary>		
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Response.Redirect(Request.ApplicationPath + "/Character/Character.aspx", false);
        }

        //----------------------------------------------------------------------
        //		BODY OUTPUT GENERATION METHODS
        //----------------------------------------------------------------------

        /// <summary>
        /// Populates the inputs with the field values of the current instance.
        /// </summary>
        protected void ShowPage()
        {
            CharacterCategories objCharacterCategories = CharacterCategoryService.GetAllCharacterCategories();

            txtName.Text = character.Name;
            chkDisplay.Checked = character.IsDisplayed;

            ddlCategory.Controls.Clear();
            if (objCharacterCategories != null)
            {
                ListItem objListItem;
                // Each category becomes an item whose value is its ID. The one that matches the
                // character's category is preselected; the IDs are compared as strings.
                for (int i = 0; i < objCharacterCategories.Count; i++)
                {
                    objListItem = new ListItem();
                    objListItem.Text = objCharacterCategories[i].Name.ToString();
                    objListItem.Value = objCharacterCategories[i].ID.ToString();

                    if (character.CharacterCategory.ID.ToString() == objListItem.Value)
                        objListItem.Selected = true;

                    ddlCategory.Items.Add(objListItem);
                }
            }//end  if object not null
        }
		
		/// <summary>
		/// Instantiates the Character object.
		/// </summary>
		private void GetCharacter()
		{
			if( characterID > 0 )
			{
				character = new Brilabex.Admin.Biz.Entity.Character( characterID );
				lblTitle.Text = "Edit";
			}
			else
			{
				character = new Brilabex.Admin.Biz.Entity.Character();
				// A new character gets an empty category, so ShowPage and btnSubmit_Click can read
				// and write CharacterCategory.ID without a null check.
				character.CharacterCategory = new CharacterCategory();
				lblTitle.Text = "Add New";
			}
		}
		
		

		//---------------------------------------------------------------------------
		//		ASP.NET LIFECYCLE						
		//---------------------------------------------------------------------------

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Wires the events to their respective handler methods.
		/// </summary>
		private void InitializeComponent()
		{    
			btnSubmit.Click += new EventHandler(btnSubmit_Click);
			btnCancel.Click += new EventHandler(btnCancel_Click);
			this.Load += new EventHandler(Page_Load);
		}
        protected System.Web.UI.WebControls.Label message;
	}
}
