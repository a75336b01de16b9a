using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace DAL
{
    /// <summary>
    /// 数据库连接与基本操作
    /// </summary>
    public class CBase
    {
        /// <summary>
        /// Read once, when the class is first used, so later config changes are not seen.
        /// </summary>
        public static string strConn = ConfigurationManager.AppSettings["ConnectionString"];

        public static DataTable myDataTable(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection conn = new SqlConnection(strConn))
            {
                // Fill opens the connection and closes it again.
                SqlDataAdapter da = new SqlDataAdapter(sql, conn);
                // A SqlParameter already added to another command cannot be added here; AddRange
                // throws.
                da.SelectCommand.Parameters.AddRange(parameters);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
        }

        public static int HISExecuteNonQuery(string sql)
        {
            // Plain SQL text with no parameters.
            return SqlHelper.ExecuteNonQuery(strConn, CommandType.Text, sql);
        }
    }
}
