/*
 * Shows a read-only summary of a temporary job matrix. The caller sets the four ID properties
 * before Load. On the first request, JobMatrixDAL fills the four type names and the common and
 * special matrix IDs, and they are written to labels. CommonMatrixID and SpecialMatrixID parse the
 * label text instead of the fields, so they return what was shown at first load.
 */
namespace Admin.Controls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	using SciRec.DBUtils;
	using SciRec.CommonClasses;
	using Brilabex.Admin.Framework;
	using Priremex.SciRec.DataAccess;
	using Priremex.SciRec.DataAccess.AdminDAL;
	

	/// <summary>
	///		Summary description for TempJobMatrixInfo.
	/// </summary>
	public class TempJobMatrixInfo : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label lblCommonMatrixID;
		protected System.Web.UI.WebControls.Label lblSpecialMatrixID;
		protected System.Web.UI.WebControls.Label lblMgmFunction;
		protected System.Web.UI.WebControls.Label lblLevel;
		protected System.Web.UI.WebControls.Label lblBusinessFunc;
		protected System.Web.UI.WebControls.Label lblIndustry;

		/// <summary>
		/// All six fields default to 0. The ID setters must run before Page_Load, because the
		/// lookup reads them then.
		/// </summary>
		private int commonMatrixID =0;
		private int specialMatrixID=0;
		private int mgmtFuncID =0;
		private int levelID=0;
		private int businessFuncID=0;
		private int industryID=0;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			string mgmType, levelType, bfType, indType;
			if(!IsPostBack)
			{
				// The two matrix IDs come back as out parameters and overwrite the fields.
				JobMatrixDAL.GetTempMatrixDetails(mgmtFuncID,levelID,businessFuncID,industryID, out mgmType,
					out levelType, out bfType, out indType, out commonMatrixID, out specialMatrixID);
				lblMgmFunction.Text = mgmType;
				lblLevel.Text = levelType;
				lblBusinessFunc.Text = bfType;
				lblIndustry.Text = indType;
				lblCommonMatrixID.Text = commonMatrixID.ToString();
				lblSpecialMatrixID.Text = specialMatrixID.ToString();
			}
		}

		public int CommonMatrixID
		{
			get
			{
				// int.Parse throws FormatException while the label is still empty, for example
				// before the first load has filled it.
				return int.Parse(lblCommonMatrixID.Text);
			}
		}

		public int SpecialMatrixID
		{
			get
			{
				return int.Parse(lblSpecialMatrixID.Text);
			}
		}

		public int MgmtFuncID
		{
			get
			{
				return mgmtFuncID;
			}
			set
			{
				mgmtFuncID = value;
			}
		}
		
		public int LevelID
		{
			get
			{
				return levelID;
			}
			set
			{
				levelID = value;
			}
		}
		
		public int BusinessFuncID
		{
			get
			{
				return businessFuncID;
			}
			set
			{
				businessFuncID = value;
			}
		}
		
		public int IndustryID
		{
			get
			{
				return industryID;
			}
			set
			{
				industryID = value;
			}
		}
	}
}
