namespace SDE.CommonData
{
    /// <summary>
    /// 工程元数据信息列名
    /// </summary>
    public static class BaseMDPrj
    {
        /// <summary>工程元数据信息表名</summary>
        public const string tableName = "BASE_METADATA_prj";
        /// <summary>工序表编码</summary>
        public const string id = "id";
        /// <summary>工序表名称</summary>
        public const string name = "prj_name";
        /// <summary>工序表类型</summary>
        public const string type = "type";
        /// <summary>工序表创建时间</summary>
        public const string date = "date";
    }
}
