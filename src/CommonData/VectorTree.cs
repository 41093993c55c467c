namespace SDE.CommonData
{
    /// <summary>
    /// 矢量树列名
    /// </summary>
    public static class VectorTree
    {
        /// <summary>矢量树表名</summary>
        public const string tableName = "VectorTree";
        /// <summary>矢量树主键列名。</summary>
        public const string id = "id";
        /// <summary>矢量树名称列名。</summary>
        public const string name = "name";
        /// <summary>矢量树二进制文件列名。</summary>
        public const string file = "tree_file";
    }
}
