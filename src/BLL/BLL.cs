using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Script.Serialization;
using DAL;

namespace BLL
{
    /// <summary>
    /// 通用业务操作：拼写SQL语句（页面交来的值多已按SqlEncode转义）、执行、查询
    /// </summary>
    public static class BLL
    {
        public static string SqlEncode(string value)
        {
            // Quotes are doubled: O'Brien becomes O''Brien.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>SqlEncode 的逆：'' 还原为一个 '，得到所输入的文字</summary>
        private static string SqlDecode(string value)
        {
            return value == null ? null : value.Replace("''", "'");
        }

        /// <summary>页面交来的值多已按SqlEncode转义：先还原，单个 ' 照原样，再转义一次</summary>
        private static string SqlLiteral(object value)
        {
            // Decoding before encoding gives the same result for raw and escaped input: "a'b" and
            // "a''b" both give 'a''b'. null gives an unquoted NULL.
            return value == null ? "NULL" : "'" + SqlEncode(SqlDecode(value.ToString())) + "'";
        }

        /// <summary>页面按SqlEncode转义后交来的各值还原为所输入的文字，以便作参数写入</summary>
        internal static Hashtable SqlDecode(Hashtable values)
        {
            Hashtable decoded = new Hashtable();
            // Only string values are decoded; other types are copied through unchanged.
            foreach (DictionaryEntry e in values) decoded[e.Key] = e.Value is string ? SqlDecode((string)e.Value) : e.Value;
            return decoded;
        }

        public static DataTable getDataTable(string sql)
        {
            return CBase.myDataTable(sql);
        }

        public static string getInsertSQL(string table, Hashtable values)
        {
            // One keys array supplies both the column list and the value list, so names and values
            // stay aligned whatever order the Hashtable enumerates in.
            string[] keys = values.Keys.Cast<string>().ToArray();
            return "insert into " + table + " (" + string.Join(",", keys) + ") values ("
                + string.Join(",", keys.Select(k => SqlLiteral(values[k])).ToArray()) + ")";
        }

        public static string getUpdateSQL(string table, Hashtable values, string[] where)
        {
            return "update " + table + " set " + string.Join(",", values.Keys.Cast<string>().Select(k => k + "=" + SqlLiteral(values[k])).ToArray())
                + " where " + string.Join(" and ", where);
        }

        public static string getDeleteSQL(string table, string[] where)
        {
            return "delete from " + table + " where " + string.Join(" and ", where);
        }

        public static string getDeleteSQL(string table, ArrayList where)
        {
            // Every item in where must be a string, or ToArray(typeof(string)) throws
            // InvalidCastException.
            return getDeleteSQL(table, (string[])where.ToArray(typeof(string)));
        }

        public static int ExecuteNonQuery(string sql)
        {
            return CBase.HISExecuteNonQuery(sql);
        }

        public static bool ExistOrNot(string[] tables, ArrayList where)
        {
            return getDataTable(DBSelect.GetSqlByCondition(tables, new string[] { "*" }, where)).Rows.Count > 0;
        }

        public static bool DelData(string table, string[] where)
        {
            return ExecuteNonQuery(getDeleteSQL(table, where)) > 0;
        }

        public static bool InsertData(string table, Hashtable values)
        {
            return DataOper.InsertTable(table, values);
        }

        public static bool UpdateData(string table, string[] where, Hashtable values)
        {
            return DataOper.UpdateTable(table, values, where);
        }

        /// <summary>取最大序号；表中尚无记录时为1</summary>
        public static int getMaxNum(string sql)
        {
            DataTable dt = getDataTable(sql);
            // max() over no rows returns one NULL row, hence the DBNull test alongside the empty
            // check.
            return dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value ? 1 : Convert.ToInt32(dt.Rows[0][0]);
        }

        /// <summary>临时编号：医院ID加时间</summary>
        public static string GetTempID(string idName, string hospitalID)
        {
            // The time runs to milliseconds; two calls for one hospital within the same
            // millisecond give the same ID.
            return hospitalID + DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }

        public static DataTable GetSubSysSelect()
        {
            return getDataTable("select SubSysID,SubSysName from G_S_SubSys order by SubSysID");
        }

        /// <summary>{"表名":[{"列名":值,...},...]}</summary>
        public static string DataTable2Json(DataTable dt)
        {
            // DBNull becomes null, so the serializer writes JSON null rather than an object.
            var rows = dt.Rows.Cast<DataRow>().Select(r => dt.Columns.Cast<DataColumn>()
                .ToDictionary(c => c.ColumnName, c => r[c] == DBNull.Value ? null : r[c])).ToList();
            return new JavaScriptSerializer().Serialize(new Dictionary<string, object> { { dt.TableName, rows } });
        }
    }
}
