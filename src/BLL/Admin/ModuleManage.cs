using System.Collections;
using System.Data;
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
            // Same query as GetModuleList; only the where list narrows it to one module.
            return GetModuleList(where);
        }

        public static DataSet GetModuleList(ArrayList where)
        {
            DataSet ds = new DataSet();
            // The DataSet holds a single table, at index 0.
            ds.Tables.Add(CBase.myDataTable(DBSelect.GetSqlByCondition(new string[] { "G_S_Module" }, new string[] { "*" }, where)));
            return ds;
        }

        public static bool InsertModule(string table, Hashtable values)
        {
            // Values are decoded from the page's SqlEncode form before being written.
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
