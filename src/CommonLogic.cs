/*
 * Runs single database round trips for SQL Server and Oracle: scalar and binary reads, existence
 * and row-count checks, non-query execution, BLOB inserts through stored procedures, and
 * connection strings built from a DBLinkParam. The SQL Server methods go through SqlHelper and the
 * Oracle reads through OracleHelper, and each call takes its own query and connection string, so
 * no connection is held between calls. The one field, a CoreMethod, serves only the Oracle BLOB
 * insert. Several read methods catch their errors and return null, zero or false, while others let
 * errors reach the caller.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
using DBCore;
using SDE.CommonData;

namespace SDE
{
    /// <summary>
    /// 公共数据库操作的逻辑处理类
    /// </summary>
    public class CommonLogic
    {
        /// <summary>
        /// Shared by every call on this instance; only AddNDataOrcl uses it, passing the command
        /// that is already bound to the open transaction.
        /// </summary>
        private CoreMethod mCoreMethod = new CoreMethod();
        public CommonLogic()
        {
        }

        /// <summary>
        /// 按给定的查询得到string类型的Id
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public string GetStringID(string selectQuery, string SqlConString)
        {
            SqlDataReader sqlDataReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);
            if (sqlDataReader == null)
            {
                return null;
            }
            String id = null;
            try
            {

                // Every row is read and each one overwrites id, so the result is the first column
                // of the last row; rows "a" then "b" give "b".
                while (sqlDataReader.Read())
                {
                    // GetString throws on a NULL or non-string value, and the empty catch then
                    // leaves id at what the previous row set, or null.
                    id = sqlDataReader.GetString(0);
                }
            }
            catch (System.Exception eSql)
            {
            }
            finally
            {
                sqlDataReader.Close();
            }

            return id;//失败返回null
        }

        /// <summary>
        /// 按给定的查询得到Int类型的Id
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public int QueryIntID(string selectQuery, string SqlConString)
        {
            SqlDataReader sqlDataReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);
            if (sqlDataReader == null)
            {
                return 0;
            }
            int id = 0;
            try
            {

                // As in GetStringID, the last row wins. No rows, a null reader or a failed read
                // all give 0, so a stored 0 cannot be told apart from a failure.
                while (sqlDataReader.Read())
                {
                    // GetInt32 needs an int column; a bigint or NULL value throws, and the catch
                    // swallows it.
                    id = sqlDataReader.GetInt32(0);
                }
            }
            catch (System.Exception eSql)
            {
            }
            finally
            {
                sqlDataReader.Close();
            }

            return id;//失败返回0
        }

        /// <summary>
        /// 按给定的查询得到Byte[]类型的数据
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public byte[] QueryData(string selectQuery, string SqlConString)
        {
            byte[] filedata = null;
            SqlDataReader sqlDataReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);
            if (sqlDataReader == null)
            {
                return null;
            }
            try
            {
                // Only the first row is read, unlike in the two ID methods above.
                if (sqlDataReader.Read())
                {
                    // SqlBinary.Value throws on a NULL column, which the catch turns into a null
                    // result.
                    filedata = sqlDataReader.GetSqlBinary(0).Value;
                }
            }
            catch (System.Exception eSql)
            {
            }
            finally
            {
                sqlDataReader.Close();
            }

            return filedata;
        }

        /// <summary>
        /// 添加任意数据到数据库
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="name"></param>
        /// <param name="file"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public bool AddNDataOrcl(string selectQuery, string name, byte[] file, string SqlConString)
        {
            //构造sqlcluster参数集合
            OracleConnection conn = new OracleConnection(SqlConString);
            // Open and BeginTransaction sit outside the try, so a failure here reaches the caller
            // and no rollback is attempted.
            conn.Open();
            OracleTransaction trans = conn.BeginTransaction();
            OracleCommand cmd = new OracleCommand("", conn);
            cmd.Transaction = trans;

            bool result = false;

            try
            {
                // The LOB is created first, while the command text is still empty, and the same
                // command is then reused for the procedure call.
                OracleLob tempLob = mCoreMethod.CreateTempLob(cmd);

                // insert statement
                cmd.CommandText = selectQuery;
                cmd.CommandType = CommandType.StoredProcedure;
                // Removes whatever parameters the command already holds before the two procedure
                // parameters are added.
                cmd.Parameters.Clear();
                cmd.Parameters.Add("v_name", OracleType.VarChar, 50);
                cmd.Parameters["v_name"].Value = name;
                // BLOB parameter
                cmd.Parameters.Add("v_file", OracleType.Blob);
                // populate the lob value with some bytes
                tempLob.BeginBatch(OracleLobOpenMode.ReadWrite);
                // A null file throws here; the catch then rolls back and the method returns false.
                tempLob.Write(file, 0, file.Length);
                tempLob.EndBatch();
                cmd.Parameters["v_file"].Value = tempLob;

                // insert a row to the table
                cmd.ExecuteNonQuery();
                // Commit runs only after the procedure returns; any exception from the LOB work or
                // from the call leads to Rollback instead.
                trans.Commit();

                result = true;
            }
            catch (System.Exception eCluster)
            {
                trans.Rollback();
            }
            finally
            {
                // cmd.Connection is conn, so the connection closes whether the insert committed or
                // rolled back.
                cmd.Connection.Close();
            }

            return result;
        }

        /// <summary>
        /// 按给定的查询更改数据
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public bool ExecuteNonQuery(string selectQuery, string SqlConString)
        {
            // Returns true whenever SqlHelper returns; an exception from the call is not caught
            // and reaches the caller.
            SqlHelper.ExecuteNonQuery(new SqlConnection(SqlConString), CommandType.Text, selectQuery, null);
            return true;
        }

        /// <summary>
        /// 从数据库ORACLE中读取二维化图片或者图块
        /// </summary>
        /// <param name="type"></param>
        /// <param name="selectQuery"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public byte[] QueryDataFNOrcl(string type, string selectQuery, string SqlConString)
        {
            byte[] twohalfdata = null;
            OracleParameter[] parameters = { 
										   new OracleParameter("v_name", OracleType.VarChar, 50), 
										   new OracleParameter("mc", OracleType.Cursor)
									   };
            int i = 0;
            // i++ gives type to the first parameter and moves on, so the next line marks the
            // second one, the mc cursor, as output.
            parameters[i++].Value = type;
            parameters[i].Direction = ParameterDirection.Output;
            long size = 0;
            OracleDataReader oracleDataReader = OracleHelper.ExecuteReader(SqlConString, CommandType.StoredProcedure, selectQuery, parameters);
            try
            {
                // Only the first cursor row is used; with no row the method returns null.
                if (oracleDataReader.Read())
                {
                    // GetBytes with a null buffer returns the field's length in bytes, which sizes
                    // the array for the second call that copies the data.
                    size = oracleDataReader.GetBytes(0, 0, null, 0, 0);
                    twohalfdata = new byte[(int)size];
                    oracleDataReader.GetBytes(0, 0, twohalfdata, 0, (int)size);
                }
            }
            finally
            {
                // There is no catch, so a failed read reaches the caller after the reader is
                // closed.
                oracleDataReader.Close();
            }
            return twohalfdata;
        }

        /// <summary>
        /// 从数据库ORACLE中读取二维化图片或者图块
        /// </summary>
        /// <param name="indexID"></param>
        /// <param name="selectQuery"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public byte[] QueryDataFIOrcl(int indexID, string selectQuery, string SqlConString)
        {
            byte[] twohalfdata = null;
            OracleParameter[] parameters = { 
										   new OracleParameter("v_id", OracleType.Number), 
										   new OracleParameter("mc", OracleType.Cursor)};
            int i = 0;
            // Same flow as QueryDataFNOrcl, except that the procedure is keyed by a numeric v_id
            // instead of a name.
            parameters[i++].Value = indexID;
            parameters[i].Direction = ParameterDirection.Output;
            long size = 0;
            OracleDataReader oracleDataReader = OracleHelper.ExecuteReader(SqlConString, CommandType.StoredProcedure, selectQuery, parameters);
            try
            {
                if (oracleDataReader.Read())
                {
                    size = oracleDataReader.GetBytes(0, 0, null, 0, 0);
                    twohalfdata = new byte[(int)size];
                    oracleDataReader.GetBytes(0, 0, twohalfdata, 0, (int)size);
                }
            }
            finally
            {
                oracleDataReader.Close();
            }
            return twohalfdata;
        }

        /// <summary>
        /// 按给定的查询的数据库表是否存在
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public bool ExistTlbOrcl(string selectQuery, string SqlConString)
        {
            OracleDataReader sqlDataReader = OracleHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);
            // True when the query returns at least one row, whatever that row holds; errors are
            // not caught.
            bool isExist = false;
            // The reader is read to the end and closed, which also closes its connection.
            while (sqlDataReader.Read())
            {
                isExist = true;
            }
            sqlDataReader.Close();
            return isExist;
        }

        /// <summary>
        /// 按给定的查询的数据库表是否存在
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public bool ExistTlb(string selectQuery, string SqlConString)
        {
            SqlDataReader sqlDataReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);
            bool isExist = false;
            // Same test as ExistTlbOrcl, run on SQL Server: any returned row makes the result
            // true.
            while (sqlDataReader.Read())
            {
                isExist = true;
            }
            sqlDataReader.Close();
            return isExist;
        }

        /// <summary>
        /// 按给定的查询更改数据
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public bool ExecuteNonQueryOrcl(string selectQuery, string SqlConString)
        {
            bool result = false;
            // The connection is handed to OracleHelper and is closed in the finally block whatever
            // happens.
            OracleConnection conn = new OracleConnection(SqlConString);
            try
            {
                // A failure throws; a result of -1 only means that the statement counts no rows.
                OracleHelper.ExecuteNonQuery(conn, CommandType.Text, selectQuery, null);
                // Reached only when no exception was thrown; the catch below leaves result false.
                result = true;
            }
            catch (System.Exception e)
            {
            }
            finally
            {
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 把DBLinkParam转化为ConString
        /// </summary>
        /// <param name="dbLinkParam"></param>
        /// <returns></returns>
        public string ConvertToConStr(DBLinkParam dbLinkParam)
        {
            // Joins keyword, value and separator in order. With ServerName "S", UserName "U", Pwd
            // "P" and DBName "D" the result is "server=S;User id=U;Pwd=P;database=D;Max Pool Size
            // = 100;Min Pool Size = 10;pooling=true". Values go in as given, without quoting.
            string conStr = DBSqlServerLinkParam.ServerStr + dbLinkParam.ServerName + DBSqlServerLinkParam.Semicolon +
                                DBSqlServerLinkParam.UserIdStr + dbLinkParam.UserName + DBSqlServerLinkParam.Semicolon +
                                DBSqlServerLinkParam.PwdStr + dbLinkParam.Pwd + DBSqlServerLinkParam.Semicolon +
                                DBSqlServerLinkParam.DBStr + dbLinkParam.DBName + DBSqlServerLinkParam.AddStr;
            return conStr;
        }

        /// <summary>
        /// 把DBLinkParamOrcl转化为ConString
        /// </summary>
        /// <param name="dbLinkParam"></param>
        /// <returns></returns>
        public string ConvertToConStrOrcl(DBLinkParam dbLinkParam)
        {
            // For Oracle, DBName fills Data Source and ServerName is not read. With DBName "D",
            // UserName "U" and Pwd "P" the result is "Data Source=D;User ID=U;Password=P;", ending
            // in a semicolon.
            string conStr = DBOrclLinkParam.DBStr + dbLinkParam.DBName + DBOrclLinkParam.Semicolon +
                                DBOrclLinkParam.UserIdStr + dbLinkParam.UserName + DBOrclLinkParam.Semicolon +
                                DBOrclLinkParam.PwdStr + dbLinkParam.Pwd + DBOrclLinkParam.Semicolon;
            return conStr;
        }

        /// <summary>
        /// 查看数据库表中是否有数据
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public bool TlbExistData(string selectQuery, string SqlConString)
        {
            bool result = false;
            SqlDataReader sqlDataReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);
            if (sqlDataReader == null)
            {
                return result;
            }
            try
            {
                int count = 0;
                // Expects one integer, such as a count, in the first column of the first row: a
                // count of 3 gives true, while 0 or no row gives false.
                if (sqlDataReader.Read())
                {
                    // A non-int or NULL value throws here, and the catch keeps result false.
                    count = sqlDataReader.GetInt32(0);
                }
                if (count == 0)//没有数据
                {
                    result = false;
                }
                else//有数据
                {
                    result = true;
                }
            }
            catch (System.Exception eSql)
            {
            }
            finally
            {
                sqlDataReader.Close();
            }
            return result;
        }

        /// <summary>
        /// 查看数据库表中是否有数据
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public bool TlbExistDataOrcl(string selectQuery, string SqlConString)
        {
            bool result = false;
            OracleDataReader sqlDataReader = OracleHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);
            if (sqlDataReader == null)
            {
                return result;
            }
            try
            {
                // Same rule as TlbExistData, read through an OracleDataReader; a null reader or
                // any exception also gives false.
                int count = 0;
                if (sqlDataReader.Read())
                {
                    count = sqlDataReader.GetInt32(0);
                }
                if (count == 0)//没有数据
                {
                    result = false;
                }
                else//有数据
                {
                    result = true;
                }
            }
            catch (System.Exception eSql)
            {
            }
            finally
            {
                sqlDataReader.Close();
            }
            return result;
        }
    }
}
