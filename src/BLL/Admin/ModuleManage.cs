/*
 * Static helpers for module records in G_S_Module, plus insert, update and delete on whatever
 * table the caller names. Each method passes its work to the DAL and BLL helpers and returns their
 * result.
 */
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using DAL;

namespace BLL.Admin
{
    /// <summary>
    /// 系统模块（G_S_Module）
    /// </summary>
    public class ModuleManage
    {
        public static DataSet GetModuleByID(ArrayList where)
        {
            DataSet ds = new DataSet();
            // The where conditions go to GetSqlByCondition as given, with no parameters, and the
            // one result table is wrapped in a new DataSet.
            ds.Tables.Add(CBase.myDataTable(DBSelect.GetSqlByCondition(new string[] { "G_S_Module" }, new string[] { "*" }, where)));
            return ds;
        }

        /// <summary>where 为页面地址的各部分（列名=值）：列名加引号，值作参数</summary>
        public static DataSet GetModuleList(ArrayList where)
        {
            ArrayList conditions = new ArrayList();
            SqlParameter[] parameters = new SqlParameter[where.Count];
            for (int i = 0; i < where.Count; i++)
            {
                // Splits at the first '=' only, so a value may itself contain '='; an entry with
                // no '=' leaves pair[1] missing and throws IndexOutOfRangeException. Example:
                // "ModuleId=M02" gives "ModuleId"=@p0, with @p0 set to M02.
                string[] pair = where[i].ToString().Split(new char[] { '=' }, 2);
                conditions.Add("\"" + pair[0].Replace("\"", "\"\"") + "\"=@p" + i);
                parameters[i] = new SqlParameter("@p" + i, pair[1]);
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(CBase.myDataTable(DBSelect.GetSqlByCondition(new string[] { "G_S_Module" }, new string[] { "*" }, conditions), parameters));
            return ds;
        }

        public static bool InsertModule(string table, Hashtable values)
        {
            return DataOper.InsertTable(table, BLL.SqlDecode(values));
        }

        public static bool UpdateModule(string table, Hashtable values, string[] where)
        {
            return DataOper.UpdateTable(table, BLL.SqlDecode(values), where);
        }

        public static bool DelModule(string table, string[] where)
        {
            return BLL.DelData(table, where);
        }
    }
}
