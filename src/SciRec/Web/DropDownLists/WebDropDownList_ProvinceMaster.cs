/*
 * A drop-down list of provinces, filled from the province display stored procedure and optionally
 * limited to one country. Initialize must be called first with either a connection string or a
 * SqlConnection; it records which kind in LastKnownConnectionType, and RefreshData and
 * RefreshCurrentRecord both switch on that value. RefreshData runs the procedure, binds the rows
 * with "ID1" as the value and "Display" as the text, and can preselect a province.
 * RefreshCurrentRecord loads the full record of the selected item into a lazily created
 * Abstract_ProvinceMaster.
 */
using System;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Framework;
using Brilabex.Admin.Framework.DataClasses;
using Brilabex.Admin.Framework.AbstractClasses;

namespace SciRec.Web.DropDownLists
{
	[ToolboxBitmap (typeof (SciRec.Web.DropDownLists.WebDropDownList_ProvinceMaster), "WebDropDownList.bmp")]
	public sealed class WebDropDownList_ProvinceMaster : DropDownList
	{
		private SqlInt32 FK_CountrySid = SqlInt32.Null;
		private Brilabex.Admin.Framework.DataClasses.Parameters.spS_ProvinceMaster_Display param;
		private Abstract_ProvinceMaster oAbstract_ProvinceMaster;

		/// <summary>
		/// Starts as None; each Initialize call replaces it, so the next refresh uses the
		/// connection from the latest call.
		/// </summary>
		private ConnectionType LastKnownConnectionType = ConnectionType.None;
		private string connectionString;
		private SqlConnection sqlConnection;

		#region Properties
		public ConnectionType ConnectionType
		{
			get { return LastKnownConnectionType; }
		}

		public String ConnectionString
		{
			get
			{
				// Reading the connection kind that was not given throws; after Initialize with a
				// SqlConnection, this getter throws.
				if (LastKnownConnectionType != ConnectionType.ConnectionString)
					throw new InvalidOperationException ("The connection string was not set in the class constructor."); 

				return this.connectionString;
			}
		}

		public SqlConnection SqlConnection
		{
			get
			{
				if (LastKnownConnectionType != ConnectionType.SqlConnection)
					throw new InvalidOperationException ("The SqlConnection was not set in the class constructor."); 

				return this.sqlConnection;
			}
		}

		public Brilabex.Admin.Framework.DataClasses.Parameters.spS_ProvinceMaster_Display SP_Parameter
		{
			get { return param; }
		}

		public Abstract_ProvinceMaster Abstract_ProvinceMaster
		{
			get { return oAbstract_ProvinceMaster; }
		}

		public SqlInt32 SelectedRecordID
		{
			// SelectedItem is null when nothing is selected, and a value that is not a whole
			// number makes Convert.ToInt32 throw. The resulting int converts implicitly to
			// SqlInt32.
			get { return Convert.ToInt32 (this.SelectedItem.Value); }
		}
		#endregion

		#region Dispose()
		public override void Dispose()
		{	
			this.oAbstract_ProvinceMaster = null;
			this.FK_CountrySid = SqlInt32.Null;

			// param exists only after a RefreshData call, hence the null check.
			if (this.param != null)
				this.param.Dispose();

			base.Dispose();
		}
		#endregion

		#region Attributes
		private bool doDataBindAfterRefreshData = true;
		public bool DoDataBindAfterRefreshData
		{
			get { return doDataBindAfterRefreshData; }
			set { doDataBindAfterRefreshData = value; }
		}
		#endregion

		#region Initialize(string connectionString, SqlInt32 FK_CountrySid)
		public void Initialize (string connectionString, SqlInt32 FK_CountrySid)
		{
			// An empty string passes this check; only null is rejected.
			if (connectionString == null)
				throw new ArgumentNullException ("connectionString", "connectionString can be an empty string but can not be null.");

			this.connectionString = connectionString;
			this.LastKnownConnectionType = ConnectionType.ConnectionString;

			this.FK_CountrySid = FK_CountrySid;
		}

		public void Initialize (SqlConnection sqlConnection, SqlInt32 FK_CountrySid)
		{
			if (sqlConnection == null)
				throw new ArgumentNullException ("sqlConnection", "Invalid connection!"); 

			this.sqlConnection = sqlConnection;
			this.LastKnownConnectionType = ConnectionType.SqlConnection;

			this.FK_CountrySid = FK_CountrySid;
		}
		#endregion

		#region RefreshData
		public void RefreshData()
		{
			// The shorter overloads fill in SqlInt32.Null for no preselection and -1 for
			// startRecord and maxRecords, which go unchanged to Execute.
			this.RefreshData (SqlInt32.Null, -1, -1);
		}

		public void RefreshData (int startRecord, int maxRecords)
		{
			this.RefreshData (SqlInt32.Null, startRecord, maxRecords);
		}
			
		public void RefreshData (SqlInt32 PK_ProvinceSid)
		{
			this.RefreshData (PK_ProvinceSid, -1, -1);
		}

		public void RefreshData (SqlInt32 PK_ProvinceSid, int startRecord, int maxRecords)
		{
			// A new parameter object is built on each call and given the stored connection and
			// FK_CountrySid; a null country sid is passed as is.
			param = new Brilabex.Admin.Framework.DataClasses.Parameters.spS_ProvinceMaster_Display (true);

			switch (this.LastKnownConnectionType)
			{
				case ConnectionType.ConnectionString:
					param.SetUpConnection (this.connectionString);
					break;
				case ConnectionType.SqlConnection:
					param.SetUpConnection (this.sqlConnection);
					break;
				default:
					// None means Initialize was never called, and this throws before any database
					// work.
					throw new InvalidOperationException("This control has not been initialized. You must call the Initialize method before calling this method."); 
			}
		
			param.Param_CountrySid = FK_CountrySid;

			DataSet ds = null;

			Brilabex.Admin.Framework.DataClasses.StoredProcedures.spS_ProvinceMaster_Display oData = new Brilabex.Admin.Framework.DataClasses.StoredProcedures.spS_ProvinceMaster_Display (false);
            
			if (oData.Execute(ref param, ref ds, startRecord, maxRecords))
			{
				this.DataSource = ds.Tables[0].DefaultView;
				this.DataValueField = "ID1";
				this.DataTextField = "Display";

				// When this flag is false the caller must call DataBind; until then Items is
				// empty, so the preselection below finds no match.
				if (doDataBindAfterRefreshData)
					this.DataBind();

				// Only a matching value is selected; an unknown PK_ProvinceSid leaves the list as
				// bound.
				if (!PK_ProvinceSid.IsNull)
				{
					ListItem selectedListItem = this.Items.FindByValue (PK_ProvinceSid.Value.ToString());
					if (selectedListItem != null)
						selectedListItem.Selected = true;
				}
			}
			else
			{
				// On failure the procedure wrapper is disposed and a CustomException carrying
				// param is thrown.
				oData.Dispose();
				throw new CustomException (param,
										   "WebDropDownList_ProvinceMaster : DropDownList",
										   "RefreshData");
			}
		}
		#endregion

		#region RefreshCurrentRecord()
		public bool RefreshCurrentRecord ()
		{
			// -1 means no item is selected, so any cached record is reset and false is returned.
			if (this.SelectedIndex == -1)
			{	
				if (oAbstract_ProvinceMaster != null)
					oAbstract_ProvinceMaster.Reset ();

				return false;
			}
			else
			{
				SqlInt32 PK_ProvinceSid = Convert.ToInt32 (this.SelectedItem.Value);

				// Created once and reused, so it keeps the connection in effect when it was
				// created even if Initialize is called again; Dispose drops it.
				if (oAbstract_ProvinceMaster == null)
				{
					// No case covers None, so Initialize must have run first or the object is
					// still null when Refresh is called.
					switch (LastKnownConnectionType)
					{
						case ConnectionType.ConnectionString:
							oAbstract_ProvinceMaster = new Abstract_ProvinceMaster (connectionString);
							break;
						case ConnectionType.SqlConnection:
							oAbstract_ProvinceMaster = new Abstract_ProvinceMaster (sqlConnection);
							break;	
					}
				}

				return oAbstract_ProvinceMaster.Refresh (PK_ProvinceSid);
			}
		}
		#endregion
	}
}
