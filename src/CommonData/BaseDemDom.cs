namespace SDE.CommonData
{
    /// <summary>
    /// 地面模型基础信息列名
    /// </summary>
    public static class BaseDemDom
    {
        /// <summary>地面模型基础信息表名</summary>
        public const string tableName = "BASE_dem_dom";
        /// <summary>地面模型基础信息主键列名。（模型唯一标志）</summary>
        public const string id = "dem_id";
        /// <summary>DEM模型块名。（模型名）</summary>
        public const string name = "grid_name";
        /// <summary>DEM分层信息列名。（层）</summary>
        public const string layer = "layer";
        /// <summary>DEM模型最小x坐标列名。（x范围）</summary>
        public const string minX = "minx";
        /// <summary>DEM模型最小y坐标列名。（y范围）</summary>
        public const string minY = "miny";
        /// <summary>DEM模型最小z坐标列名。（z范围）</summary>
        public const string minZ = "minz";
        /// <summary>DEM模型最大x坐标列名。（x范围）</summary>
        public const string maxX = "maxx";
        /// <summary>DEM模型最大y坐标列名。（y范围）</summary>
        public const string maxY = "maxy";
        /// <summary>DEM模型最大z坐标列名。（z范围）</summary>
        public const string maxZ = "maxz";
        /// <summary>DEM二进制文件列名。（DEM数据文件）</summary>
        public const string fileDem = "file_dem";
        /// <summary>DOM二进制文件列名。（DOM纹理文件）</summary>
        public const string fileDom00 = "file_dom00";
    }
}
