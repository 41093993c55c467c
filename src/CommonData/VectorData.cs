namespace SDE.CommonData
{
    /// <summary>
    /// 矢量图层数据
    /// </summary>
    public static class VectorData
    {
        /// <summary>矢量数据表名</summary>
        public const string tableName = "VectorData";
        /// <summary>主键编码列名</summary>
        public const string id = "id";
        /// <summary>名称列名</summary>
        public const string name = "name";
        /// <summary>图层范围。最小x坐标 列名</summary>
        public const string minX = "minx";
        /// <summary>图层范围。最小y坐标 列名</summary>
        public const string minY = "miny";
        /// <summary>图层范围。最小z坐标 列名</summary>
        public const string minZ = "minz";
        /// <summary>图层范围。最大x坐标 列名</summary>
        public const string maxX = "maxx";
        /// <summary>图层范围。最大y坐标 列名</summary>
        public const string maxY = "maxy";
        /// <summary>图层范围。最大z坐标 列名</summary>
        public const string maxZ = "maxz";
        /// <summary>矢量图层。矢量数据文件 shp文件 列名</summary>
        public const string shp = "SHP";
        /// <summary>矢量图层。矢量数据索引文件 shx文件 列名</summary>
        public const string shx = "SHX";
        /// <summary>矢量图层。属性信息列 dbf文件 列名</summary>
        public const string dbf = "DBF";
    }
}
