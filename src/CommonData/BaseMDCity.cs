namespace SDE.CommonData
{
    /// <summary>
    /// 城市元数据信息列名
    /// </summary>
    public static class BaseMDCity
    {
        /// <summary>城市元数据信息表名</summary>
        public const string tableName = "BASE_METADATA_city";
        /// <summary>城市元数据主键</summary>
        public const string id = "c_id";
        /// <summary>城市名称</summary>
        public const string name = "c_name";
        /// <summary>城市范围。最小x坐标</summary>
        public const string minX = "c_minx";
        /// <summary>城市范围。最小y坐标</summary>
        public const string minY = "c_miny";
        /// <summary>城市范围。最小z坐标</summary>
        public const string minZ = "c_minz";
        /// <summary>城市范围。最大x坐标</summary>
        public const string maxX = "c_maxx";
        /// <summary>城市范围。最大y坐标</summary>
        public const string maxY = "c_maxy";
        /// <summary>城市范围。最大z坐标</summary>
        public const string maxZ = "c_maxz";
        /// <summary>城市标志点坐标纬度</summary>
        public const string latitude = "c_latitude";
        /// <summary>城市标志点坐标经度</summary>
        public const string longitude = "c_longitude";
        /// <summary>城市状态</summary>
        public const string state = "c_state";
        /// <summary>城市版本</summary>
        public const string version = "c_version";
    }
}
