namespace SDE.CommonData
{
    /// <summary>
    /// 地形元数据表
    /// </summary>
    public static class BaseMDTerrain
    {
        /// <summary>基础数据元数据表名</summary>
        public const string tableName = "BASE_METADATA_terrain";
        /// <summary>主键编码</summary>
        public const string id = "id";
        /// <summary>地形名称</summary>
        public const string name = "name";
        /// <summary>所分级别</summary>
        public const string gradeNum = "grade_num";
        /// <summary>所占列数</summary>
        public const string cols = "ncols";
        /// <summary>所占行数</summary>
        public const string rows = "nrows";
        /// <summary>x原点</summary>
        public const string xllCorner = "xllcorner";
        /// <summary>y原点</summary>
        public const string yllCorner = "yllcorner";
        /// <summary>单元尺寸</summary>
        public const string cellSize = "cellsize";
        /// <summary>组织标志符(扩展)</summary>
        public const string xbian = "xbian";
        /// <summary>组织标志符(扩展)</summary>
        public const string ybian = "ybian";
        /// <summary>装载空间(扩展)</summary>
        public const string loadSpace = "load_space";
    }
}
