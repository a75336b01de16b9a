using System.Data;
using System.Data.SqlClient;

namespace DAL
{
    /// <summary>
    /// 执行SQL语句或存储过程
    /// </summary>
    public class SqlHelper
    {
        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                // The connection is closed when the using block ends, even on an exception.
                SqlCommand cmd = new SqlCommand(commandText, conn);
                cmd.CommandType = commandType;
                // With no parameters given, params passes an empty array. A null array throws
                // ArgumentNullException.
                cmd.Parameters.AddRange(commandParameters);
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
