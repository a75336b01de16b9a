using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;

namespace SciRec.DBUtils
{
	/// <summary>
	/// Noise words.
	/// </summary>
	public class WordsDBUtil
	{
		private WordsDBUtil()
		{
		}

		/// <summary>
		/// Every noise word, in alphabetical order.
		/// </summary>
		public static ArrayList GetNoiseWords()
		{
			return GetWords("spS_NoiseWords");
		}

		/// <summary>
		/// The noise word with this sid (a list of one, or empty).
		/// </summary>
		public static ArrayList GetNoiseWord(string sid)
		{
			return GetWords("spS_NoiseWord", new SqlParameter("@sid", Convert.ToInt32(sid)));
		}

		public static void UpdateNoiseWord(string sid, string description)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spU_NoiseWord",
					new SqlParameter("@sid", Convert.ToInt32(sid)), new SqlParameter("@description", description.Trim()));
			}
		}

		/// <summary>
		/// Adds the word; returns its new sid, or 0 when the word is empty or already there.
		/// </summary>
		public static int AddNoiseWord(string description)
		{
			SqlParameter sid = new SqlParameter("@sid", SqlDbType.Int);
			sid.Direction = ParameterDirection.Output;
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spI_NoiseWord",
					new SqlParameter("@description", description.Trim()), sid);
			}
			return Convert.ToInt32(sid.Value);
		}

		public static void RemoveNoiseWord(string sid)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spD_NoiseWord", new SqlParameter("@sid", Convert.ToInt32(sid)));
			}
		}

		private static ArrayList GetWords(string procedure, params SqlParameter[] parameters)
		{
			ArrayList words = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, procedure, parameters);
				while (reader.Read())
				{
					Words word = new Words();
					word.Sid = Convert.ToInt32(reader["sid"]);
					word.Description = reader["description"].ToString();
					words.Add(word);
				}
			}
			return words;
		}
	}
}
