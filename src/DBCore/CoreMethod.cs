/*
 * Creates a temporary Oracle BLOB with an anonymous PL/SQL block on a command the caller supplies,
 * and returns it through an output parameter. The command's text and parameters are left changed
 * for the caller to reset.
 */
using System.Data;
using System.Data.OracleClient;

namespace DBCore
{
    /// <summary>
    /// Oracle的公共方法
    /// </summary>
    public class CoreMethod
    {
        public CoreMethod()
        {
        }

        /// <summary>
        /// 在cmd的连接和事务上创建一个临时BLOB。调用者随后清除参数并设置自己的CommandText
        /// </summary>
        public OracleLob CreateTempLob(OracleCommand cmd)
        {
            cmd.CommandText = "DECLARE tempblob BLOB; BEGIN DBMS_LOB.CREATETEMPORARY(tempblob, TRUE); :tempblob := tempblob; END;";
            cmd.CommandType = CommandType.Text;
            OracleParameter tempBlob = cmd.Parameters.Add("tempblob", OracleType.Blob);
            tempBlob.Direction = ParameterDirection.Output;
            cmd.ExecuteNonQuery();
            return (OracleLob)tempBlob.Value;
        }
    }
}
