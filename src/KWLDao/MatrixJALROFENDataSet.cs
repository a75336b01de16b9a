using System;
using System.Data;

namespace KWLDao
{
	/// <summary>
	/// The tables of a job-matrix XML export, every column as text; the NEW* columns take the
	/// ids the rows get in the importing database.
	/// </summary>
	[Serializable]
	public class MatrixJALROFENDataSet : DataSet
	{
		/// <summary>
		/// {0} is the table's category column, and the leading comma joins this list to the first
		/// columns. For example, WinningAttributesMaster gives
		/// "sid,description,positionNameSid,subCatagorySid,isDisplayed,...".
		/// </summary>
		private const string masterColumns = ",positionNameSid,{0},isDisplayed,isActive,isTemp,createdBy,createdDate,updatedBy,updatedDate";

		/// <summary>
		/// The table and column names must match the XML element names for ReadXml to fill them.
		/// </summary>
		public MatrixJALROFENDataSet() : base("MatrixJALROFENDataSet")
		{
			AddTable("MatrixDataSet", "sid,description,classification,managementFunctionSid,businessFunctionSid,levelOfPositionSid,industrySid,isActive,enteredBy,updatedBy,createdDate");
			AddTable("MatrixDataSetJALROFEN", "matrixDataSetSid,JALROFENSid,JALROFENKind,description,enteredBy,updatedBy,isActive,createdDate,hasExported,NEWmatrixDataSetSid,NEWGRWSid");
			AddTable("PositionAchievementsMaster", "sid,Achievement" + string.Format(masterColumns, "subCategorySid"));
			AddTable("PositionResponsibilitiesMaster", "sid,Description" + string.Format(masterColumns, "subCategorySid"));
			AddTable("WinningAttributesMaster", "sid,description" + string.Format(masterColumns, "subCatagorySid"));
			AddTable("GoalsMapEnglishWords", "GoalSid,EnglishWordStemSid,NEWGoalSid,NEWEnglishWordStemSid");
			AddTable("ResponsibilitiesMapEnglishWords", "ResponsibilitySid,EnglishWordStemSid,NEWResponsibilitySid,NEWEnglishWordStemSid");
			AddTable("WinningAttributesMapEnglishWords", "WinningAttributeSid,EnglishWordStemSid,NEWWinningAttributeSid,NEWEnglishWordStemSid");
			AddTable("EnglishWordStems", "Sid,Stem");
		}

		private void AddTable(string name, string columns)
		{
			// Columns added without a type are strings, so every value is kept as text.
			DataTable table = Tables.Add(name);
			foreach (string column in columns.Split(','))
				table.Columns.Add(column);
		}
	}
}
