// Stand-in for System.Data.OracleClient (Oracle can't be had here): only the classes and members
// that SDE and DBCore call, each handing its work on to MariaDB through MySqlConnector.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using MySqlConnector;

namespace System.Data.OracleClient
{
    public enum OracleType
    {
        Blob,
        Cursor,
        Float,
        Number,
        VarChar
    }

    public enum OracleLobOpenMode
    {
        ReadWrite
    }

    public sealed class OracleConnection : StandIn.Connection
    {
        /// <summary>
        /// Data Source names the MariaDB host. A user's tables live in the schema named after the
        /// user, so the database is the user's name.
        /// </summary>
        public OracleConnection(string connectionString) : base(ToMariaDb(connectionString))
        {
        }

        private static string ToMariaDb(string connectionString)
        {
            DbConnectionStringBuilder oracle = new DbConnectionStringBuilder();
            oracle.ConnectionString = connectionString;
            MySqlConnectionStringBuilder mariaDb = new MySqlConnectionStringBuilder();
            mariaDb.Server = (string)oracle["Data Source"];
            mariaDb.UserID = (string)oracle["User ID"];
            mariaDb.Password = (string)oracle["Password"];
            mariaDb.Database = mariaDb.UserID;
            // OracleClient's pool keys mean the same to MySqlConnector.
            foreach (string key in new[] { "Pooling", "Max Pool Size", "Min Pool Size" })
            {
                if (oracle.ContainsKey(key))
                {
                    mariaDb[key] = oracle[key];
                }
            }
            return mariaDb.ConnectionString;
        }

        public OracleTransaction BeginTransaction()
        {
            return new OracleTransaction(Inner.BeginTransaction());
        }
    }

    public sealed class OracleTransaction
    {
        internal readonly MySqlTransaction Inner;

        internal OracleTransaction(MySqlTransaction inner)
        {
            Inner = inner;
        }

        public void Commit()
        {
            Inner.Commit();
        }

        public void Rollback()
        {
            Inner.Rollback();
        }
    }

    /// <summary>
    /// The server's temporary LOB, kept here in memory: it keeps what is written to it and is
    /// sent as its bytes when it is the value of a Blob parameter.
    /// </summary>
    public sealed class OracleLob : MemoryStream
    {
        /// <summary>
        /// Does nothing in this stub, so the mode is ignored. The real OracleLob opens the LOB on
        /// the server here for a batch of operations, and EndBatch closes it again.
        /// </summary>
        public void BeginBatch(OracleLobOpenMode mode)
        {
        }

        public void EndBatch()
        {
        }
    }

    public sealed class OracleParameter
    {
        public OracleParameter(string name, OracleType oracleType)
        {
            ParameterName = name;
            OracleType = oracleType;
            Direction = ParameterDirection.Input;
        }

        public OracleParameter(string name, OracleType oracleType, int size) : this(name, oracleType)
        {
            Size = size;
        }

        public string ParameterName { get; set; }
        public OracleType OracleType { get; set; }
        public int Size { get; set; }
        public object Value { get; set; }
        public ParameterDirection Direction { get; set; }

        internal MySqlParameter ToMariaDb()
        {
            OracleLob lob = Value as OracleLob;
            MySqlParameter parameter = new MySqlParameter(ParameterName, lob != null ? lob.ToArray() : Value ?? DBNull.Value);
            parameter.Size = Size;
            return parameter;
        }
    }

    public sealed class OracleParameterCollection : List<OracleParameter>
    {
        public OracleParameter Add(string parameterName, OracleType dataType)
        {
            OracleParameter parameter = new OracleParameter(parameterName, dataType);
            Add(parameter);
            return parameter;
        }

        public OracleParameter Add(string parameterName, OracleType dataType, int size)
        {
            OracleParameter parameter = Add(parameterName, dataType);
            parameter.Size = size;
            return parameter;
        }

        public OracleParameter this[string parameterName]
        {
            // A name with no parameter gives null in this stub, because that is what List.Find
            // returns. The real OracleParameterCollection throws IndexOutOfRangeException instead.
            get { return Find(p => p.ParameterName == parameterName); }
        }
    }

    public sealed class OracleCommand
    {
        public OracleCommand(string commandText, OracleConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
            CommandType = CommandType.Text;
            Parameters = new OracleParameterCollection();
        }

        public string CommandText { get; set; }
        public CommandType CommandType { get; set; }
        public OracleConnection Connection { get; private set; }
        public OracleTransaction Transaction { get; set; }
        public OracleParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            string text = CommandText.TrimStart();
            if (CommandType == CommandType.Text
                && (text.StartsWith("DECLARE", StringComparison.OrdinalIgnoreCase) || text.StartsWith("BEGIN", StringComparison.OrdinalIgnoreCase)))
            {
                // MariaDB runs no PL/SQL: the block is not sent, and each output Blob parameter
                // gets a new, empty temporary LOB.
                foreach (OracleParameter parameter in Parameters)
                {
                    if (parameter.OracleType == OracleType.Blob && parameter.Direction != ParameterDirection.Input)
                    {
                        parameter.Value = new OracleLob();
                    }
                }
                // Returns -1 without running anything. The real OracleCommand sends the DECLARE or
                // BEGIN block to the server and fills the output parameters from what the block
                // did.
                return -1;
            }
            return ToMariaDb().ExecuteNonQuery();
        }

        public OracleDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new OracleDataReader(ToMariaDb().ExecuteReader(behavior));
        }

        internal MySqlCommand ToMariaDb()
        {
            MySqlCommand command = Connection.CreateCommand(CommandText, CommandType, Transaction == null ? null : Transaction.Inner);
            foreach (OracleParameter parameter in Parameters)
            {
                // An output cursor is not sent: the procedure's result set is read in its place.
                if (parameter.OracleType != OracleType.Cursor)
                {
                    command.Parameters.Add(parameter.ToMariaDb());
                }
            }
            return command;
        }
    }

    public sealed class OracleDataReader : StandIn.DataReader
    {
        internal OracleDataReader(MySqlDataReader inner) : base(inner)
        {
        }
    }

    public sealed class OracleDataAdapter : StandIn.DataAdapter
    {
        public OracleDataAdapter(string selectCommandText, OracleConnection selectConnection)
            : base(selectConnection.CreateCommand(selectCommandText, CommandType.Text, null))
        {
        }
    }

    public sealed class OracleCommandBuilder : StandIn.CommandBuilder
    {
        public OracleCommandBuilder(OracleDataAdapter adapter) : base(adapter)
        {
        }
    }
}
