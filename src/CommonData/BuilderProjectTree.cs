namespace SDE.CommonData
{
    /// <summary>
    /// 施工工程树数据列名
    /// </summary>
    public static class BuilderProjectTree
    {
        /// <summary>施工工程树表名</summary>
        public const string tableName = "BUILDER_project_tree";
        /// <summary>施工工程树主键列名。</summary>
        public const string id = "id";
        /// <summary>施工工程树名字列名。</summary>
        public const string name = "name";
        /// <summary>施工工程树二进制文件列名。</summary>
        public const string file = "file_tree";
    }
}
