using System;
using System.Collections;
using System.Data.SqlClient;
using DAL;

namespace BLL.Admin
{
    /// <summary>
    /// 角色及其权限（G_B_Role）
    /// </summary>
    public class GroupManage
    {
        public static bool InsertGroupRights(string table, Hashtable values)
        {
            // Values come from the page escaped with SqlEncode. SqlDecode restores the typed text
            // before it is written.
            return DataOper.InsertTable(table, BLL.SqlDecode(values));
        }

        public static bool UpdateGroupRights(string table, Hashtable values, string[] where)
        {
            return DataOper.UpdateTable(table, BLL.SqlDecode(values), where);
        }

        public static bool DelGroupRights(string table, string[] where)
        {
            return BLL.DelData(table, where);
        }

        /// <summary>子系统中同名角色的个数</summary>
        public static int GetRoleNameNum(string subSysID, string roleName)
        {
            // count(*) always yields exactly one row, so Rows[0] exists. 0 means no role of that
            // name in the subsystem.
            return Convert.ToInt32(CBase.myDataTable("select count(*) from G_B_Role where SubsysID=@SubsysID and RoleName=@RoleName",
                new SqlParameter("@SubsysID", subSysID), new SqlParameter("@RoleName", roleName)).Rows[0][0]);
        }
    }
}
