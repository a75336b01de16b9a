using System.Data;
using System.Linq;
using System.Web.Script.Serialization;
using DAL;

namespace BLL
{
    /// <summary>
    /// 本地自动完成数据源
    /// </summary>
    public class AutoCompleteData
    {
        /// <summary>药品名称及拼音码；tableName 取为数据源名</summary>
        public static DataSet Drug_name(ref string tableName)
        {
            // The source name goes back through ref and becomes the JavaScript variable name in
            // CreateJsData.
            tableName = "Drug_Dict";
            DataSet ds = new DataSet();
            ds.Tables.Add(CBase.myDataTable("select DrugName,PhoneticCode from Drug_Dict order by DrugName"));
            return ds;
        }

        /// <summary>var 数据源名 = [["列1值","列2值"],...];</summary>
        public static string CreateJsData(string tableName, DataTable dt)
        {
            // Every value is written as text, so numbers are quoted and DBNull becomes "".
            // tableName must be a valid JavaScript identifier.
            return "var " + tableName + " = " + new JavaScriptSerializer().Serialize(dt.Rows.Cast<DataRow>().Select(r => r.ItemArray.Select(v => v.ToString()).ToArray()).ToArray()) + ";";
        }
    }
}
