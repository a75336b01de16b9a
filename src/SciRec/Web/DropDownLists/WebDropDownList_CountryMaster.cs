/*
 * Fills a drop-down list of countries from a display stored procedure, using column ID1 as each
 * item's value and Display as its text. Initialize must be called first with a connection string
 * or a SqlConnection. It records which kind was given, and RefreshData and RefreshCurrentRecord
 * branch on that record. RefreshData runs the procedure, optionally binds, and can preselect a
 * country by ID. RefreshCurrentRecord loads the selected item's record into an
 * Abstract_CountryMaster that is created on first use with the same connection.
 */
using System;
using System.Drawing;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Framework;
using Brilabex.Admin.Framework.DataClasses;
using Brilabex.Admin.Framework.DataClasses.StoredProcedures;
using Brilabex.Admin.Framework.DataClasses.Parameters;
using Brilabex.Admin.Framework.AbstractClasses;

namespace SciRec.Web.DropDownLists
{
	[ToolboxBitmap( typeof( WebDropDownList_CountryMaster ), "WebDropDownList.bmp" )]
	public sealed class WebDropDownList_CountryMaster   : System.Web.UI.WebControls.DropDownList
	{
		#region Private Variables
		/// <summary>
		/// Stays NotSet until an Initialize overload runs; the ConnectionString and SqlConnection
		/// getters throw unless the matching kind was recorded.
		/// </summary>
		private ConnectionType LastKnownConnectionType = ConnectionType.NotSet;
		private Brilabex.Admin.Framework.DataClasses.Parameters.spS_CountryMaster_Display	param;
		private Abstract_CountryMaster		oAbstract_CountryMaster;
		private string connectionString;
		private SqlConnection sqlConnection;
		#endregion

		#region Public Properties
		#region ConnectionType
		public ConnectionType ConnectionType
		{
			get
			{
				return LastKnownConnectionType; 
			}
		}
		#endregion

		#region ConnectionString
		public string ConnectionString
		{
			get
			{
				if( LastKnownConnectionType == ConnectionType.ConnectionString )
					return connectionString; 
				throw new InvalidOperationException( "The connection string was not set in the class constructor." );
			}
		}
		#endregion

		#region SqlConnection
		public SqlConnection SqlConnection
		{
			get
			{
				if( LastKnownConnectionType == ConnectionType.SqlConnnectionObject )
					return sqlConnection;
				throw new System.InvalidOperationException( "The SqlConnection was not set in the class constructor." );
			}
		}
		#endregion

		#region SP_Parameter
		public Brilabex.Admin.Framework.DataClasses.Parameters.spS_CountryMaster_Display SP_Parameter
		{
			get{ return param; }
		}
		#endregion

		#region Abstract_CountryMaster
		public Abstract_CountryMaster Abstract_CountryMaster
		{
			get{ return oAbstract_CountryMaster; }
		}
		#endregion

		#region SelectedRecordID
		public SqlInt32 SelectedRecordID
		{
			get
			{
				// Throws when nothing is selected or the value is not an integer; the int converts
				// implicitly to SqlInt32.
				return Convert.ToInt32( this.SelectedItem.Value );
			}
		}
		#endregion
		#endregion

		#region Public Methods
		#region Dispose
		public override void Dispose()
		{
			oAbstract_CountryMaster = null;
			// param exists only after RefreshData has run, hence the null check.
			if( param != null ) param.Dispose();
			base.Dispose();
		}
		#endregion
		#endregion


      
		public WebDropDownList_CountryMaster()
		{
		}
		#region DoDataBindAfterRefreshData
		/// <summary>
		/// When false, RefreshData only sets DataSource and the value and text fields, leaving
		/// DataBind to the caller; preselection then finds only the items already in the list.
		/// </summary>
		private bool doDataBindAfterRefreshData = true;
		public bool DoDataBindAfterRefreshData
		{
			get{ return doDataBindAfterRefreshData; }
			set{ doDataBindAfterRefreshData = value; }
		}
		#endregion DoDataBindAfterRefreshData

		#region Public Methods
		public void Initialize( string connectionString )
		{
			if( connectionString == null )
				throw new ArgumentNullException( "connectionString", "connectionString can be an empty string but can not be null." );
			this.connectionString = connectionString;
			LastKnownConnectionType = ConnectionType.ConnectionString;
		}

		public void Initialize( SqlConnection sqlConnection )
		{
			if( sqlConnection == null )
				throw new ArgumentNullException( "sqlConnection", "Invalid connection!" );
			this.sqlConnection = sqlConnection;
			LastKnownConnectionType = ConnectionType.SqlConnnectionObject;
		}

		public void RefreshData()
		{
			RefreshData( SqlInt32.Null, -1, -1 );
		}

		public void RefreshData( int startRecord, int maxRecords )
		{
			RefreshData( SqlInt32.Null, startRecord, maxRecords );
		}

		public void RefreshData( SqlInt32 PK_CountrySid )
		{
			RefreshData( PK_CountrySid, -1, -1 );
		}

		public void RefreshData( SqlInt32 PK_CountrySid, int startRecord, int maxRecords )
		{
			// A new parameter object is made on each call and is exposed afterwards through
			// SP_Parameter.
			param = new Brilabex.Admin.Framework.DataClasses.Parameters.spS_CountryMaster_Display( true );
			switch ( LastKnownConnectionType )
			{
				case ConnectionType.ConnectionString:
					param.SetUpConnection( connectionString );
					break;
				case ConnectionType.SqlConnnectionObject:
					param.SetUpConnection( sqlConnection );
					break;
				default:
					throw new System.InvalidOperationException( "This control has not been initialized. You must call the Initialize method before calling this method." );
			}

			DataSet ds = null;
			Brilabex.Admin.Framework.DataClasses.StoredProcedures.spS_CountryMaster_Display sp = new Brilabex.Admin.Framework.DataClasses.StoredProcedures.spS_CountryMaster_Display( false );

			// On failure the procedure object is disposed and a CustomException is built from
			// param and the method name.
			if( sp.Execute( ref param, ref ds, startRecord, maxRecords ) ) 
			{
				this.DataSource = ds.Tables["spS_CountryMaster_Display"].DefaultView;
				this.DataValueField = "ID1";
				this.DataTextField = "Display";

				if( doDataBindAfterRefreshData )
				{
					this.DataBind();
				}

				if( ! PK_CountrySid.IsNull )
				{
					// Matches by the value's string form, so SqlInt32 42 looks for "42"; if no
					// item has that value, nothing is selected.
					ListItem li = this.Items.FindByValue( PK_CountrySid.Value.ToString() );
					
					if( li != null )
					{
						li.Selected = true;
					}
				}

			}
			else
			{	
				sp.Dispose();
				throw new CustomException( param, GetType ().ToString(), "RefreshData" );
			}
		}

		/// <summary>
		/// With no selection, the cached record is reset and false is returned. Otherwise the
		/// record object is created on first use with the recorded connection, and Refresh's result
		/// is returned.
		/// </summary>
		public bool RefreshCurrentRecord()
		{
			if( this.SelectedIndex == -1 )
			{
				if( oAbstract_CountryMaster != null ) oAbstract_CountryMaster.Reset();
				return false;
			}
			else
			{
				SqlInt32 currentItemValue = Convert.ToInt32( this.SelectedItem.Value );
				if( oAbstract_CountryMaster == null )
				{
					switch ( LastKnownConnectionType )
					{
						case ConnectionType.ConnectionString:
							oAbstract_CountryMaster = new Abstract_CountryMaster( connectionString );
							break;
						case ConnectionType.SqlConnnectionObject:
							oAbstract_CountryMaster = new Abstract_CountryMaster( sqlConnection );
							break;
					}
				}
				return oAbstract_CountryMaster.Refresh( currentItemValue );
			}
		}
		#endregion
	}
}
