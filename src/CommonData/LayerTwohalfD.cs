namespace SDE.CommonData
{
    /// <summary>
    /// 2.5维图片layer数据
    /// </summary>
    public static class LayerTwohalfD
    {
        /// <summary>2.5维图片编码layer表名</summary>
        public const string tableName = "tablename";
        /// <summary>2.5维图片编码编号</summary>
        public const string id = "id";
        /// <summary>所属分区名称</summary>
        public const string blockName = "blockname";
        /// <summary>界限x最小值</summary>
        public const string minX = "minx";
        /// <summary>界限y最小值</summary>
        public const string minY = "miny";
        /// <summary>界限z最小值</summary>
        public const string minZ = "minz";
        /// <summary>界限x最大值</summary>
        public const string maxX = "maxx";
        /// <summary>界限y最大值</summary>
        public const string maxY = "maxy";
        /// <summary>界限z最大值</summary>
        public const string maxZ = "maxz";
        /// <summary>文件数据</summary>
        public const string filedata = "file_data";
    }
}
