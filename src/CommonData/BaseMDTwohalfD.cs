namespace SDE.CommonData
{
    /// <summary>
    /// 2.5维数据库列名
    /// </summary>
    public static class BaseMDTwohalfD
    {
        /// <summary>基础数据2.5D图片编码</summary>
        public const string tableName = "BASE_METADATA_twohalfdata";
        /// <summary>基础数据2.5D图片编码</summary>
        public const string tableNameBig = "BASE_METADATA_TWOHALFDATA";
        /// <summary>主键编码</summary>
        public const string id = "id";
        /// <summary>图片名称</summary>
        public const string picName = "name";
        /// <summary>文件数据</summary>
        public const string file = "file_data";
    }
}
