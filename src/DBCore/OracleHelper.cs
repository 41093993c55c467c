/*
 * Runs Oracle commands built from text, a command type and optional parameters, all prepared by
 * PrepareCommand. ExecuteReader opens its own connection and ties that connection's life to the
 * returned reader. ExecuteNonQuery opens and closes a connection the caller passes in.
 */
using System;
using System.Data;
using System.Data.OracleClient;

namespace DBCore
{
    /// <summary>
    /// Oracle数据库操作的公共方法
    /// </summary>
    public sealed class OracleHelper
    {
        /// <summary>
        /// Only static members exist, so no instance is ever needed.
        /// </summary>
        private OracleHelper()
        {
        }

        private static OracleCommand PrepareCommand(OracleConnection connection, CommandType commandType, string commandText, OracleParameter[] commandParameters)
        {
            OracleCommand command = new OracleCommand(commandText, connection);
            command.CommandType = commandType;
            // A null array means the command has no parameters.
            if (commandParameters != null)
            {
                command.Parameters.AddRange(commandParameters);
            }
            return command;
        }

        /// <summary>
        /// 执行查询，返回OracleDataReader。关闭reader时连接也随之关闭；失败返回null
        /// </summary>
        public static OracleDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText, params OracleParameter[] commandParameters)
        {
            OracleConnection connection = new OracleConnection(connectionString);
            try
            {
                connection.Open();
                // With CloseConnection, closing the reader closes this connection too. A caller
                // that never closes the reader keeps a pooled connection busy.
                return PrepareCommand(connection, commandType, commandText, commandParameters).ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception)
            {
                // Any failure, whether opening or querying, closes the connection and yields null,
                // so callers test for null instead of catching.
                connection.Close();
                return null;
            }
        }

        /// <summary>
        /// 在给定的连接上执行命令，返回受影响的行数。连接在此打开并关闭；失败时抛出异常
        /// </summary>
        public static int ExecuteNonQuery(OracleConnection connection, CommandType commandType, string commandText, params OracleParameter[] commandParameters)
        {
            // Open sits outside the try, so a failed open throws without calling Close. The
            // connection must come in closed.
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
    }
}
