using System.Collections;
using DAL;

namespace BLL.Admin
{
    /// <summary>
    /// 费别维护
    /// </summary>
    public class FeeManage
    {
        public static bool InsertTable(string table, Hashtable values)
        {
            // Values go through as given, with no SqlDecode as the role and module writers use.
            return DataOper.InsertTable(table, values);
        }
    }
}
