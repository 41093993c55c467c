// Stand-in for System.Data.SqlClient (SQL Server can't be had here): only the classes and members
// that SDE and DBCore call, each handing its work on to MariaDB through MySqlConnector.
using System.Collections.Generic;
using System.Data.SqlTypes;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection : StandIn.Connection
    {
        /// <summary>
        /// MySqlConnector reads the connection string as it is: server, User id, Pwd, database,
        /// Max Pool Size, Min Pool Size and pooling.
        /// </summary>
        public SqlConnection(string connectionString) : base(connectionString)
        {
        }
    }

    public sealed class SqlParameter
    {
        public SqlParameter()
        {
        }

        public SqlParameter(string parameterName, SqlDbType dbType)
        {
            ParameterName = parameterName;
            SqlDbType = dbType;
        }

        public SqlParameter(string parameterName, SqlDbType dbType, int size) : this(parameterName, dbType)
        {
            Size = size;
        }

        public string ParameterName { get; set; }
        public SqlDbType SqlDbType { get; set; }
        public int Size { get; set; }
        public object Value { get; set; }

        internal MySqlParameter ToMariaDb()
        {
            // A parameter with no value is sent as NULL.
            MySqlParameter parameter = new MySqlParameter(ParameterName, Value ?? DBNull.Value);
            parameter.Size = Size;
            return parameter;
        }
    }

    public sealed class SqlParameterCollection : List<SqlParameter>
    {
    }

    public sealed class SqlCommand
    {
        private readonly string commandText;
        private readonly SqlConnection connection;

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            commandText = cmdText;
            this.connection = connection;
            CommandType = CommandType.Text;
            Parameters = new SqlParameterCollection();
        }

        public CommandType CommandType { get; set; }
        public SqlParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            return ToMariaDb().ExecuteNonQuery();
        }

        public SqlDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new SqlDataReader(ToMariaDb().ExecuteReader(behavior));
        }

        internal MySqlCommand ToMariaDb()
        {
            MySqlCommand command = connection.CreateCommand(commandText, CommandType, null);
            foreach (SqlParameter parameter in Parameters)
            {
                command.Parameters.Add(parameter.ToMariaDb());
            }
            return command;
        }
    }

    public sealed class SqlDataReader : StandIn.DataReader
    {
        internal SqlDataReader(MySqlDataReader inner) : base(inner)
        {
        }

        /// <summary>
        /// The column's bytes; a NULL gives SqlBinary.Null, whose Value throws.
        /// </summary>
        public SqlBinary GetSqlBinary(int i)
        {
            return Inner.IsDBNull(i) ? SqlBinary.Null : new SqlBinary((byte[])Inner.GetValue(i));
        }
    }

    public sealed class SqlDataAdapter : StandIn.DataAdapter
    {
        public SqlDataAdapter(SqlCommand selectCommand) : base(selectCommand.ToMariaDb())
        {
        }

        public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection)
            : base(selectConnection.CreateCommand(selectCommandText, CommandType.Text, null))
        {
        }
    }

    public sealed class SqlCommandBuilder : StandIn.CommandBuilder
    {
        public SqlCommandBuilder(SqlDataAdapter adapter) : base(adapter)
        {
        }
    }
}
