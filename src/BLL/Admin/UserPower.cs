using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DAL;

namespace BLL.Admin
{
    /// <summary>
    /// 账号、角色与权限
    /// </summary>
    public class UserPower
    {
        /// <summary>登录：账号与密码相符时返回账号及其医院（AccountID, HospitalID, HospitalName）</summary>
        public DataTable GetAccount(string accountID, string password)
        {
            // This is an inner join, so an account whose HospitalID has no G_B_Hospital row
            // returns no row, the same as a wrong password.
            return CBase.myDataTable("select a.AccountID,a.HospitalID,h.HospitalName from G_B_Account a join G_B_Hospital h on h.HospitalID=a.HospitalID"
                + " where a.AccountID=@AccountID and a.Password=@Password",
                new SqlParameter("@AccountID", accountID), new SqlParameter("@Password", password));
        }

        /// <summary>角色的权限，逗号分隔</summary>
        public string getAccessByGroup(string roleName, string subSysID)
        {
            DataTable dt = CBase.myDataTable("select RoleRight from G_B_Role where RoleName=@RoleName and SubsysID=@SubsysID",
                new SqlParameter("@RoleName", roleName), new SqlParameter("@SubsysID", subSysID));
            // An unknown role gives "", never null.
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
        }

        /// <summary>子系统的全部权限（Rights, UseableFlag）</summary>
        public DataTable GetRightsForSubSys(string subSysID)
        {
            return CBase.myDataTable("select Rights,UseableFlag from G_S_SubSys_Right where SubSysID=@SubSysID", new SqlParameter("@SubSysID", subSysID));
        }

        /// <summary>账号在子系统中的权限，形如 ",权限1,权限2,"</summary>
        public string getSysRights(string accountID, string sysCode, string hospitalID)
        {
            DataTable dt = CBase.myDataTable("select r.RoleRight from G_B_Account_Role ar join G_B_Role r on r.SubsysID=ar.SubsysID and r.RoleName=ar.RoleName"
                + " join G_B_Account a on a.AccountID=ar.AccountID where ar.AccountID=@AccountID and ar.SubsysID=@SubsysID and a.HospitalID=@HospitalID",
                new SqlParameter("@AccountID", accountID), new SqlParameter("@SubsysID", sysCode), new SqlParameter("@HospitalID", hospitalID));
            // Rights of every role held are joined and wrapped in commas, so a right can be tested
            // as ",R," without matching a longer name. Roles "A,B" and "C" give ",A,B,C,"; no
            // roles give ",,".
            return "," + string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray()) + ",";
        }
    }
}
