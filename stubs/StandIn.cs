// Stand-in (not the real client libraries): the MariaDB plumbing shared by the stand-ins for
// System.Data.SqlClient and System.Data.OracleClient, since neither SQL Server nor Oracle can be
// had here. Each piece hands its work on to MySqlConnector.
using System.Data;
using MySqlConnector;

namespace StandIn
{
    /// <summary>
    /// A connection to MariaDB in place of the database server's own connection.
    /// </summary>
    public abstract class Connection
    {
        internal readonly MySqlConnection Inner;

        internal Connection(string mariaDbConnectionString)
        {
            Inner = new MySqlConnection(mariaDbConnectionString);
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Close()
        {
            Inner.Close();
        }

        internal MySqlCommand CreateCommand(string commandText, CommandType commandType, MySqlTransaction transaction)
        {
            MySqlCommand command = new MySqlCommand(commandText, Inner, transaction);
            command.CommandType = commandType;
            return command;
        }
    }

    /// <summary>
    /// A forward-only reader over a MariaDB result set.
    /// </summary>
    public abstract class DataReader
    {
        internal readonly MySqlDataReader Inner;

        internal DataReader(MySqlDataReader inner)
        {
            Inner = inner;
        }

        public bool Read()
        {
            return Inner.Read();
        }

        public void Close()
        {
            Inner.Close();
        }

        public object this[int i]
        {
            get { return Inner[i]; }
        }

        public object this[string name]
        {
            get { return Inner[name]; }
        }

        public string GetString(int i)
        {
            return Inner.GetString(i);
        }

        public int GetInt32(int i)
        {
            return Inner.GetInt32(i);
        }

        public long GetInt64(int i)
        {
            return Inner.GetInt64(i);
        }

        public double GetDouble(int i)
        {
            return Inner.GetDouble(i);
        }

        public long GetBytes(int i, long dataIndex, byte[] buffer, int bufferIndex, int length)
        {
            return Inner.GetBytes(i, dataIndex, buffer, bufferIndex, length);
        }
    }

    /// <summary>
    /// Fills a DataSet from a select and writes its changed rows back.
    /// </summary>
    public abstract class DataAdapter
    {
        internal readonly MySqlDataAdapter Inner;

        internal DataAdapter(MySqlCommand selectCommand)
        {
            Inner = new MySqlDataAdapter(selectCommand);
        }

        public int Fill(DataSet dataSet)
        {
            return Inner.Fill(dataSet);
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            return Inner.Fill(dataSet, srcTable);
        }

        public int Update(DataSet dataSet, string srcTable)
        {
            return Inner.Update(dataSet, srcTable);
        }
    }

    /// <summary>
    /// Gives an adapter the INSERT, UPDATE and DELETE commands for its single-table select.
    /// </summary>
    public abstract class CommandBuilder
    {
        internal readonly MySqlCommandBuilder Inner;

        internal CommandBuilder(DataAdapter adapter)
        {
            Inner = new MySqlCommandBuilder(adapter.Inner);
        }
    }
}
