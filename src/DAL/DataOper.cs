using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace DAL
{
    /// <summary>
    /// 以参数写入表：Hashtable 的键为列名，值为列值（null 写入 NULL）
    /// </summary>
    public class DataOper
    {
        public static bool UpdateTable(string table, Hashtable values, string[] where)
        {
            // The keys name both the columns and the parameters. For example, {name, age} gives
            // "set name=@name,age=@age where ...".
            string[] keys = values.Keys.Cast<string>().ToArray();
            string sql = "update " + table + " set " + string.Join(",", keys.Select(k => k + "=@" + k).ToArray())
                + " where " + string.Join(" and ", where);
            // True only when at least one row changed.
            return Execute(sql, values) > 0;
        }

        internal static bool InsertTable(string table, Hashtable values)
        {
            string[] keys = values.Keys.Cast<string>().ToArray();
            // For example, {name, age} gives "insert into T (name,age) values (@name,@age)".
            string sql = "insert into " + table + " (" + string.Join(",", keys) + ") values (@" + string.Join(",@", keys) + ")";
            return Execute(sql, values) > 0;
        }

        internal static int Execute(string sql, Hashtable values)
        {
            // A null value goes as DBNull.Value, so the column gets NULL.
            SqlParameter[] ps = values.Keys.Cast<string>().Select(k => new SqlParameter("@" + k, values[k] ?? DBNull.Value)).ToArray();
            return SqlHelper.ExecuteNonQuery(CBase.strConn, CommandType.Text, sql, ps);
        }
    }
}
