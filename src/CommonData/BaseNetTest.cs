namespace SDE.CommonData
{
    /// <summary>
    /// 联网测试列名
    /// </summary>
    public static class BaseNetTest
    {
        /// <summary>联网测试表名</summary>
        public const string tableName = "BASE_net_test";
        /// <summary>联网测试主键列名。</summary>
        public const string ntId = "nt_id";
        /// <summary>联网测试二进制文件列名</summary>
        public const string ntFile = "nt_file";
    }
}
