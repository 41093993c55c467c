namespace SDE.CommonData
{
    /// <summary>
    /// 表数据元数据信息
    /// </summary>
    public static class BaseMDTable
    {
        /// <summary>表数据元数据信息表名</summary>
        public const string tableName = "BASE_METADATA_tbl";
        /// <summary>表数据编码</summary>
        public const string id = "id";
        /// <summary>对应表名</summary>
        public const string name = "tbl_name";
        /// <summary>表数据类型</summary>
        public const string type = "type";
        /// <summary>表数据创建时间</summary>
        public const string date = "date";
    }
}
