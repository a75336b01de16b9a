using System;
using System.Web;
using System.Web.UI;
using System.Collections;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Reflection;
using System.ComponentModel;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;
using Brilabex.Admin.Framework;
using SciRec.CommonClasses;
using SciRec.DBUtils;

namespace Admin.Controls
{
	/// <summary>
	/// Wraps a paged DataGrid. The bound list is kept in session so a page change can rebind it
	/// without the host page supplying it again.
	/// </summary>
	public class JALROFENControl : System.Web.UI.UserControl
	{
    private int displayCode = 0;
    private string pagename = null;
    protected System.Web.UI.WebControls.DataGrid JALROFENDataGrid;

    public void ShowJALROFENType()
    {
      // Column 2 must exist in the grid markup, or this throws.
      JALROFENDataGrid.Columns[2].Visible = true;
    }

    private void Page_Load(object sender, System.EventArgs e)
    {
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
      this.JALROFENDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.JALROFENDataGrid_PageIndexChanged);
      this.Load += new System.EventHandler(this.Page_Load);

    }
    #endregion

    public int DisplayCode
    {
      get 
      {
        return displayCode;
        
      } 
      set
      { 
        displayCode = value;
        // Copied into session as text because the field resets to 0 on every request. The paging
        // handler reads it back from there.
        Session["displayCode"] = displayCode.ToString();
      } 

    }
    
    public ArrayList DataSource 
    {
      set
      {
        JALROFENDataGrid.DataSource = value;

        // With paging on, a stale CurrentPageIndex makes DataBind throw when the new list has
        // fewer pages. For example, page index 4 fails for a 12-item list at 10 per page, which
        // has only 2 pages. Binding is then retried from page 0, and a second failure propagates.
        try
        {
          JALROFENDataGrid.DataBind();
        }
        catch
        {
          JALROFENDataGrid.CurrentPageIndex = 0;
          JALROFENDataGrid.DataBind();
        }

        // Stored only after a bind succeeds, so a list that fails to bind never replaces the one
        // paging relies on.
        Session["SESSIONKEY_GRWDATAARRAYLIST"] = value;
      
      }
    }

    private void BindGridFromSession()
    {
      
      object objArrayList = Session["SESSIONKEY_GRWDATAARRAYLIST"];
      if(objArrayList==null) return;
      ArrayList arrayList =  (ArrayList)objArrayList;

      if (arrayList != null)
      {
        JALROFENDataGrid.DataSource = arrayList ;
        
        try
        {
          JALROFENDataGrid.DataBind();
        }
        catch
        {
          JALROFENDataGrid.CurrentPageIndex = 0;
          JALROFENDataGrid.DataBind();
        }
      }
      
    }
    
    private void JALROFENDataGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {
      // DisplayCode must have been set earlier in the session; a missing entry throws here.
      displayCode = int.Parse(Session["displayCode"].ToString());
        
        // Set before rebinding so DataBind renders the requested page.
        JALROFENDataGrid.CurrentPageIndex = e.NewPageIndex;

        BindGridFromSession();
    }


    public int Count
    {   
      get 
      {
        if (JALROFENDataGrid.DataSource == null)
        {
          return 0;
        }
        else
        {           
          // Counts the rows on the current page only, not the whole list. Returns 0 until a data
          // source is set during this request.
          return (int) JALROFENDataGrid.Items.Count;
        }
      }
    }

    public bool IsCheckBoxSidVisible 
    { 
       set
       {
         // The assigned value is ignored; any assignment hides column 0 and shows column 1.
         JALROFENDataGrid.Columns[0].Visible = false;
         JALROFENDataGrid.Columns[1].Visible = true;
       }
    }


    public string PageName 
    { 
      get 
      {
        if (this.ViewState["pagename"] == null)
          pagename = null;
        else
          pagename = this.ViewState["pagename"].ToString();
        // Exact, case-sensitive match. An unset or different name falls back to the default page.
        if (pagename == "BrowseJALROFEN.aspx")
        {
          return "UpdateMasterJALROFEN2.aspx";
        }
        else
        {
          return "UpdateMasterJALROFEN.aspx";
        }
      }
      set
      {
        this.ViewState["pagename"] = value;

      }
     }

    public DataGridItemCollection GetDataGridItems
    {
      get 
      {
        return   JALROFENDataGrid.Items ;
      }
    }
    public int PageSize
    {
      get { return JALROFENDataGrid.PageSize; }
      set { JALROFENDataGrid.PageSize = value; }
    }

    public System.Collections.ArrayList ColumnList
    {
      get
      {
        // The data source must be an ArrayList. An empty list gives null, not an empty list.
        if (this.JALROFENDataGrid == null || this.JALROFENDataGrid.DataSource == null || ((System.Collections.ArrayList)this.JALROFENDataGrid.DataSource).Count == 0)
          return null;
        else
        {
          int iColCounter = 0;

          // Columns come from the first element's type, so all elements are taken to share it.
          PropertyDescriptorCollection oProperties = TypeDescriptor.GetProperties(((System.Collections.ArrayList)this.JALROFENDataGrid.DataSource)[0].GetType());

          System.Collections.ArrayList arrayList = new System.Collections.ArrayList(oProperties.Count);

          string columnName; 

          ListItem oListItem;

          bool retView;

          foreach (PropertyDescriptor oProperty in oProperties)
          {
            retView = false;
            // The value is the property name followed by its type code name. For example, an int
            // property Age gives "AgeInt32".
            columnName = oProperty.Name + Type.GetTypeCode(oProperty.PropertyType);
            oListItem = new ListItem(oProperty.Name, columnName);
            arrayList.Add(oListItem);
            iColCounter++;
          }

          return arrayList;
        }


      }
    }



   }
}
