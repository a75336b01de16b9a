using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace KWLDao
{
	/// <summary>
	/// Moves job-matrix data between the database and XML files.
	/// </summary>
	public class XMLDao
	{
		/// <summary>
		/// The tables of an export, in the order sp_exportJALROFEN returns them.
		/// </summary>
		private static readonly string[] exportTables = { "MatrixDataSet", "MatrixDataSetJALROFEN", "PositionAchievementsMaster",
			"PositionResponsibilitiesMaster", "WinningAttributesMaster", "GoalsMapEnglishWords", "ResponsibilitiesMapEnglishWords",
			"WinningAttributesMapEnglishWords", "EnglishWordStems" };

		private XMLDao()
		{
		}

		/// <summary>
		/// The first result of a command.
		/// </summary>
		public static DataTable GetTableFromDB(string spName, string connectionString, CommandType commandType, params SqlParameter[] parameters)
		{
			DataSet ds = new DataSet();
			using (SqlConnection conn = new SqlConnection(connectionString))
			{
				new SqlDataAdapter(Command(spName, conn, commandType, parameters)).Fill(ds);
			}
			return ds.Tables[0];
		}

		/// <summary>
		/// The data set (matrixId; "" = that of the first entry), the chosen entries (mgrsids),
		/// their master entries, root words and word stems, as MatrixJALROFENDataSet's tables.
		/// The entries are marked exported.
		/// </summary>
		public static DataSet GetResourceDataSet(string matrixId, List<object> mgrsids, string connectionString)
		{
			DataSet ds = new DataSet("MatrixJALROFENDataSet");
			using (SqlConnection conn = new SqlConnection(connectionString))
			{
				new SqlDataAdapter(Command("sp_exportJALROFEN", conn, CommandType.StoredProcedure,
					new SqlParameter("@matrixid", matrixId == "" ? (object)DBNull.Value : matrixId),
					new SqlParameter("@mgrsids", string.Join(",", mgrsids.ConvertAll(delegate(object sid) { return sid.ToString(); }).ToArray())))).Fill(ds);
			}
			for (int i = 0; i < exportTables.Length; i++)
				ds.Tables[i].TableName = exportTables[i];
			return ds;
		}

		/// <summary>
		/// The XML files of a folder, as folder + "\" + file name (the form the import control
		/// takes apart; MONO_IOMAP maps the backslash).
		/// </summary>
		public static List<string> GetXmlFilePath(string directory)
		{
			List<string> paths = new List<string>();
			foreach (string file in Directory.GetFiles(directory, "*.xml"))
				paths.Add(directory + "\\" + Path.GetFileName(file));
			paths.Sort();
			return paths;
		}

		public static void XmlToDataSet(DataSet target, string xmlFilePath)
		{
			target.ReadXml(xmlFilePath);
		}

		/// <summary>
		/// Runs a command and returns its @newSid output.
		/// </summary>
		public static string ImportDataAndReturn(string spName, string connectionString, CommandType commandType, SqlParameter[] parameters)
		{
			ImportDataFromXml(spName, connectionString, commandType, parameters);
			foreach (SqlParameter parameter in parameters)
			{
				if (parameter.ParameterName == "@newSid")
					return parameter.Value.ToString();
			}
			return "";
		}

		/// <summary>
		/// Runs a command (a null value goes as NULL); returns the rows affected.
		/// </summary>
		public static int ImportDataFromXml(string spName, string connectionString, CommandType commandType, SqlParameter[] parameters)
		{
			using (SqlConnection conn = new SqlConnection(connectionString))
			{
				conn.Open();
				return Command(spName, conn, commandType, parameters).ExecuteNonQuery();
			}
		}

		private static SqlCommand Command(string text, SqlConnection conn, CommandType commandType, params SqlParameter[] parameters)
		{
			SqlCommand command = new SqlCommand(text, conn);
			command.CommandType = commandType;
			foreach (SqlParameter parameter in parameters)
			{
				if (parameter.Value == null && parameter.Direction == ParameterDirection.Input)
					parameter.Value = DBNull.Value;
				command.Parameters.Add(parameter);
			}
			return command;
		}
	}
}
