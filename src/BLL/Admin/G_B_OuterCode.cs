using System.Collections;
using System.Data;
using System.Data.SqlClient;
using DAL;

namespace BLL.Admin
{
    /// <summary>
    /// 系统外码（G_B_OuterCode，查询时别名A）
    /// </summary>
    public class G_B_OuterCode
    {
        public static DataTable G_B_OuterCode_dt(ArrayList where)
        {
            // The table is aliased A, so conditions in where may name columns as A.column.
            return CBase.myDataTable(DBSelect.GetSqlByCondition(new string[] { "G_B_OuterCode A" }, new string[] { "A.*" }, where));
        }

        /// <summary>该医院是否已有此表、字段的外码</summary>
        public static bool G_B_OuterCode_dt(string ocTable, string ocField, string hospitalID)
        {
            // True when at least one row matches all three values.
            return CBase.myDataTable("select OcTable from G_B_OuterCode where OcTable=@OcTable and OcField=@OcField and HospitalID=@HospitalID",
                new SqlParameter("@OcTable", ocTable), new SqlParameter("@OcField", ocField), new SqlParameter("@HospitalID", hospitalID)).Rows.Count > 0;
        }

        /// <summary>
        /// Returns SQL text only; the caller runs it.
        /// </summary>
        public static string Insert_G_B_OuterCode_sql(string ocTable, string ocField, string ocFieldTitle, string ocFieldDisplay, string ocFieldValue,
            string ocValueCondition, string ocStatisFlag, string hospitalID)
        {
            return BLL.getInsertSQL("G_B_OuterCode", Values(ocTable, ocField, ocFieldTitle, ocFieldDisplay, ocFieldValue, ocValueCondition, ocStatisFlag, hospitalID));
        }

        /// <summary>
        /// The row is found by its old table and field in the same hospital, so this update can
        /// change OcTable and OcField.
        /// </summary>
        public static string Update_G_B_OuterCode_sql(string ocTable, string ocField, string ocFieldTitle, string ocFieldDisplay, string ocFieldValue,
            string ocValueCondition, string ocStatisFlag, string hospitalID, string oldOcTable, string oldOcField)
        {
            return BLL.getUpdateSQL("G_B_OuterCode", Values(ocTable, ocField, ocFieldTitle, ocFieldDisplay, ocFieldValue, ocValueCondition, ocStatisFlag, hospitalID),
                Key(oldOcTable, oldOcField, hospitalID));
        }

        public static string Delete_G_B_OuterCode_sql(string ocTable, string ocField, string hospitalID)
        {
            return BLL.getDeleteSQL("G_B_OuterCode", Key(ocTable, ocField, hospitalID));
        }

        /// <summary>
        /// Each value is escaped once here. SqlLiteral later decodes and re-encodes, so the escape
        /// is not doubled: "a'b" becomes "a''b" here and is written as 'a''b'.
        /// </summary>
        private static Hashtable Values(string ocTable, string ocField, string ocFieldTitle, string ocFieldDisplay, string ocFieldValue,
            string ocValueCondition, string ocStatisFlag, string hospitalID)
        {
            return new Hashtable { { "OcTable", BLL.SqlEncode(ocTable) }, { "OcField", BLL.SqlEncode(ocField) }, { "OcFieldTitle", BLL.SqlEncode(ocFieldTitle) },
                { "OcFieldDisplay", BLL.SqlEncode(ocFieldDisplay) }, { "OcFieldValue", BLL.SqlEncode(ocFieldValue) }, { "OcValueCondition", BLL.SqlEncode(ocValueCondition) },
                { "OcStatisFlag", BLL.SqlEncode(ocStatisFlag) }, { "HospitalID", BLL.SqlEncode(hospitalID) } };
        }

        /// <summary>
        /// Key conditions are complete literal text, because getUpdateSQL and getDeleteSQL join the
        /// where strings as given.
        /// </summary>
        private static string[] Key(string ocTable, string ocField, string hospitalID)
        {
            return new string[] { "OcTable='" + BLL.SqlEncode(ocTable) + "'", "OcField='" + BLL.SqlEncode(ocField) + "'", "HospitalID='" + BLL.SqlEncode(hospitalID) + "'" };
        }
    }
}
