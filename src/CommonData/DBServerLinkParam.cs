/*
 * Fragments for building connection strings. DBType separates SQL Server (0) from Oracle (1), and
 * the two parameter classes hold the keyword prefixes, the separator and, for SQL Server, a
 * pooling suffix that CommonLogic appends.
 */
namespace SDE.CommonData
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum DBType : int
    {
        /// <summary>
        /// SqlServer数据库
        /// </summary>
        LinkSqlServer = 0,
        /// <summary>
        /// Orcl数据库
        /// </summary>
        LinkOrcl = 1,
    };

    public class DBSqlServerLinkParam
    {
        /// <summary>
        /// Appended last and starts with its own semicolon, so no separator is needed after the
        /// database name.
        /// </summary>
        public const string AddStr = ";Max Pool Size = 100;Min Pool Size = 10;pooling=true";
        public const string Semicolon = ";";
        public const string ServerStr = "server=";
        public const string UserIdStr = "User id=";
        public const string PwdStr = "Pwd=";
        public const string DBStr = "database=";
    }

    public class DBOrclLinkParam
    {
        public const string Semicolon = ";";
        public const string DBStr = "Data Source=";
        public const string UserIdStr = "User ID=";
        public const string PwdStr = "Password=";
    }
}
