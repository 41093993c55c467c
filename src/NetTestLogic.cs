/*
 * Stores a test file through a SQL Server stored procedure named by the caller. The bytes go in an
 * Image parameter, nt_file, next to an Int parameter, nt_id, that is given no value.
 */
using System.Data;
using System.Data.SqlClient;
using DBCore;
using SDE.CommonData;


namespace SDE
{
    /// <summary>
    /// 上载信息的逻辑处理类
    /// </summary>
    public class NetTestLogic
    {

        public NetTestLogic()
        {
        }

        /// <summary>
        /// 把外部的测试文件添加到指定的数据库
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="file"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public bool AddTestNetFile(string selectQuery, byte[] file, string SqlConString)
        {
            //构造参数集合
            SqlParameter paraId = new SqlParameter();
            paraId.ParameterName = "nt_id";
            paraId.SqlDbType = SqlDbType.Int;
            SqlParameter paraFile = new SqlParameter();
            paraFile.ParameterName = "nt_file";
            // SqlDbType.Image sends the whole byte array as one binary value.
            paraFile.SqlDbType = SqlDbType.Image;
            paraFile.Value = file;

            SqlParameter[] parameters = { paraId, paraFile };
            SqlHelper.ExecuteNonQuery(new SqlConnection(SqlConString), CommandType.StoredProcedure, selectQuery, parameters);

            // Returns true whenever the call returns; a failed execution throws to the caller.
            return true;
        }
    }
}
