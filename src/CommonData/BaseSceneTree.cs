namespace SDE.CommonData
{
    /// <summary>
    /// 基础数据资源树列名
    /// </summary>
    public static class BaseSceneTree
    {
        /// <summary>基础数据资源树表名</summary>
        public const string tableName = "BASE_scene_tree";
        /// <summary>资源树主键列名。</summary>
        public const string id = "id";
        /// <summary>资源树类型列名。</summary>
        public const string type = "type";
        /// <summary>资源树二进制文件列名。</summary>
        public const string file = "file_tree";
    }
}
