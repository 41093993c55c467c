using SDE;
using SDE.CommonData;
using Xunit;

// Every test works on the one database sde, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SDE.Tests
{
    /// <summary>
    /// The connection strings a caller builds for the MariaDB stand-in, and a way to start a test
    /// from empty tables whose ids are numbered from 1 again.
    /// </summary>
    static class Db
    {
        public static readonly string Sql = new CommonLogic().ConvertToConStr(
            new DBLinkParam { ServerName = "localhost", UserName = "sde", Pwd = "sde", DBName = "sde" });

        public static readonly string Orcl = new CommonLogic().ConvertToConStrOrcl(
            new DBLinkParam { DBName = "localhost", UserName = "sde", Pwd = "sde" });

        /// <summary>
        /// The same connection strings with a pool of only size connections: a reader that a call
        /// leaves open keeps one of them, and a later call waits for it and fails.
        /// </summary>
        public static string SqlPool(int size)
        {
            return Sql.Replace("Max Pool Size = 100;Min Pool Size = 10", "Max Pool Size = " + size + ";Min Pool Size = 0");
        }

        public static string OrclPool(int size)
        {
            return Orcl + "Max Pool Size=" + size + ";";
        }

        public static void Clear(params string[] tables)
        {
            foreach (string table in tables)
            {
                new CommonLogic().ExecuteNonQuery("truncate table " + table, Sql);
            }
        }
    }
}
