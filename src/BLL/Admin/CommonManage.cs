using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DAL;

namespace BLL.Admin
{
    /// <summary>
    /// 通用字典表维护：表（G_S_Table）、列（G_S_Table_Field）与已删除记录（isDelete=1）
    /// </summary>
    public class CommonManage
    {
        /// <summary>表的列（tablefieldname, cnfieldname, isList）</summary>
        public static DataTable GetColumns(string srcname)
        {
            return CBase.myDataTable("select FieldName as tablefieldname,FieldCName as cnfieldname,isList from G_S_Table_Field where TableName=@TableName",
                new SqlParameter("@TableName", srcname));
        }

        /// <summary>列表显示的列：columns 为加引号、逗号分隔的列名</summary>
        public static void UpdateSelectColumn(string srcname, string columns)
        {
            // Every field of the table is rewritten. Those named in columns get '1' and all others
            // '0', so the shown set is replaced, not added to.
            DataOper.Execute("update G_S_Table_Field set isList=case when FieldName in (" + columns + ") then '1' else '0' end where TableName=@TableName",
                new Hashtable { { "TableName", srcname } });
        }

        /// <summary>树：根节点“字典表”（id 1），其下为各表（parentId, name, id=表名）</summary>
        public static DataTable GetTablesList(ArrayList where)
        {
            // The root row has No 0, so it sorts ahead of tables numbered above 0. Each table row
            // has parentId '1', which hangs it under the root.
            return CBase.myDataTable("select '0' as parentId,'字典表' as name,'1' as id,0 as No union all "
                + DBSelect.GetSqlByCondition(new string[] { "G_S_Table" }, new string[] { "'1'", "CName", "TableName", "No" }, where) + " order by No");
        }

        /// <summary>彻底删除一条已删除的记录；pk 为主键值，多个主键以逗号分隔</summary>
        public static bool DelTable(string tableName, string pk, string hospitalIDFlag)
        {
            return Execute("delete from ", tableName, pk);
        }

        /// <summary>恢复一条已删除的记录</summary>
        public static bool RecoTable(string tableName, string pk, string hospitalIDFlag)
        {
            return Execute("update ", tableName, pk, " set isDelete=0");
        }

        /// <summary>
        /// verb and set wrap the table name. Delete builds "delete from T where …" and restore
        /// builds "update T set isDelete=0 where …".
        /// </summary>
        private static bool Execute(string verb, string tableName, string pk, string set = "")
        {
            // The values in pk are paired with these fields by position: fields (A, B) and pk
            // "1,2" give A=1 and B=2.
            string[] fields = CBase.myDataTable("select FieldName from G_S_Table_Field where TableName=@TableName and PrimaryKeyFlag='1'",
                new SqlParameter("@TableName", tableName)).Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
            string[] values = pk.Split(',');
            // A table with no key fields, or a count mismatch such as "1,2" for a one-key table,
            // returns false without touching the database.
            if (fields.Length == 0 || fields.Length != values.Length) return false;
            Hashtable ht = new Hashtable();
            for (int i = 0; i < fields.Length; i++) ht[fields[i]] = values[i];
            // isDelete=1 limits both delete and restore to records already marked deleted. The
            // result is true only when at least one row changed.
            return DataOper.Execute(verb + tableName + set + " where isDelete=1 and "
                + string.Join(" and ", fields.Select(f => f + "=@" + f).ToArray()), ht) > 0;
        }
    }
}
