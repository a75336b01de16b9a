using System.Collections;
using System.Data;
using DAL;

namespace BLL
{
    /// <summary>
    /// 查询语句的拼写与GridView的数据源（ObjectDataSource TypeName="BLL.DBSelect"）
    /// </summary>
    public class DBSelect
    {
        public static string GetSqlByCondition(string[] tables, string[] columns, ArrayList conditions)
        {
            string sql = "select " + string.Join(",", columns) + " from " + string.Join(",", tables);
            // Null or empty conditions leave out the where clause, so all rows are returned.
            if (conditions != null && conditions.Count > 0)
            {
                sql += " where " + string.Join(" and ", (string[])conditions.ToArray(typeof(string)));
            }
            return sql;
        }

        /// <summary>按order排序取数据，列tempRowNumber为行号；GridView按PageSize分页显示</summary>
        public static DataTable GetOnePageData(string strSQL, string order, string orderType)
        {
            string orderBy = " order by " + order + " " + orderType;
            // strSQL must name tempRowNumber in its select list. One order by both numbers and
            // sorts the rows, so numbers follow display order; for example, order "Name" with
            // orderType "desc".
            return CBase.myDataTable(strSQL.Replace("tempRowNumber", "ROW_NUMBER() OVER(" + orderBy + ") as tempRowNumber") + orderBy);
        }
    }
}
