/*
 * Runs SQL Server commands through one shared PrepareCommand. ExecuteReader owns its connection
 * until the reader closes and returns null on failure. ExecuteNonQuery opens and closes a caller's
 * connection and lets errors throw. ExecuteDataset fills a whole DataSet from a select.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace DBCore
{
    /// <summary>
    /// SQL Server数据库操作的公共方法
    /// </summary>
    public sealed class SqlHelper
    {
        /// <summary>
        /// Only static members exist, so no instance is ever needed.
        /// </summary>
        private SqlHelper()
        {
        }

        private static SqlCommand PrepareCommand(SqlConnection connection, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            SqlCommand command = new SqlCommand(commandText, connection);
            command.CommandType = commandType;
            // A null array means the command has no parameters.
            if (commandParameters != null)
            {
                command.Parameters.AddRange(commandParameters);
            }
            return command;
        }

        /// <summary>
        /// 执行查询，返回SqlDataReader。关闭reader时连接也随之关闭；失败返回null
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            SqlConnection connection = new SqlConnection(connectionString);
            try
            {
                connection.Open();
                // Closing the returned reader also closes the connection opened above. An unclosed
                // reader keeps holding it.
                return PrepareCommand(connection, commandType, commandText, commandParameters).ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception)
            {
                // Errors are swallowed here: the connection is closed and null is returned instead
                // of an exception.
                connection.Close();
                return null;
            }
        }

        /// <summary>
        /// 在给定的连接上执行命令，返回受影响的行数。连接在此打开并关闭；失败时抛出异常
        /// </summary>
        public static int ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            // The connection is opened before the try, so a failed open throws without calling
            // Close. A connection that is already open cannot be passed.
            connection.Open();
            try
            {
                return PrepareCommand(connection, commandType, commandText, commandParameters).ExecuteNonQuery();
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// 执行查询，返回填充好的DataSet
        /// </summary>
        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText)
        {
            DataSet dataSet = new DataSet();
            // The connection is never opened here, so the adapter opens it for Fill and closes it
            // afterwards. Unlike ExecuteReader, any failure throws.
            new SqlDataAdapter(PrepareCommand(new SqlConnection(connectionString), commandType, commandText, null)).Fill(dataSet);
            return dataSet;
        }
    }
}
