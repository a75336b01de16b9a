using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// The base of the entities kept in the database: an id and a name, read from the "sid" and
	/// "name" columns of a stored procedure's rows.
	/// </summary>
	[Serializable]
	public abstract class BaseBizClass
	{
		private int id = 0;
		private string name = null;

		public int ID
		{
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// Null until set or loaded, so an id that finds no row leaves it null.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Fills the entity from the row the procedure returns for @sid = id, if any.
		/// </summary>
		protected void Load(string procedure, int id)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, procedure, new SqlParameter("@sid", id));
				if (reader.Read())
					Fill(reader);
			}
		}

		/// <summary>
		/// Reads the row's columns; entities with more fields read theirs after these.
		/// </summary>
		protected virtual void Fill(IDataRecord record)
		{
			id = Convert.ToInt32(record["sid"]);
			name = record["name"].ToString();
		}

		/// <summary>
		/// The related entity named by the row's columns prefix + "Sid" and prefix + "Name", or null
		/// when that id is NULL.
		/// </summary>
		protected static T Read<T>(IDataRecord record, string prefix) where T : BaseBizClass, new()
		{
			if (record[prefix + "Sid"] is DBNull)
				return null;
			T item = new T();
			item.ID = Convert.ToInt32(record[prefix + "Sid"]);
			item.Name = record[prefix + "Name"].ToString();
			return item;
		}

		/// <summary>
		/// Adds an entity to the list for each row the procedure returns.
		/// </summary>
		internal static void LoadList<T>(List<T> list, string procedure, params SqlParameter[] parameters) where T : BaseBizClass, new()
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, procedure, parameters);
				while (reader.Read())
				{
					T item = new T();
					item.Fill(reader);
					list.Add(item);
				}
			}
		}

		/// <summary>
		/// Runs an insert-or-update procedure with @sid = the entity's id (0 inserts) and the given
		/// values; the entity takes the id the procedure returns in @newSid, which is also returned.
		/// </summary>
		internal static int Save(BaseBizClass entity, string procedure, params SqlParameter[] parameters)
		{
			SqlParameter newSid = new SqlParameter("@newSid", SqlDbType.Int);
			newSid.Direction = ParameterDirection.Output;
			List<SqlParameter> all = new List<SqlParameter>(parameters);
			all.Add(new SqlParameter("@sid", entity.ID));
			all.Add(newSid);
			Execute(procedure, all.ToArray());
			entity.ID = Convert.ToInt32(newSid.Value);
			return entity.ID;
		}

		/// <summary>
		/// Runs a procedure that returns no rows.
		/// </summary>
		internal static void Execute(string procedure, params SqlParameter[] parameters)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, procedure, parameters);
			}
		}
	}
}
