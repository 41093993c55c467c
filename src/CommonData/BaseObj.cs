namespace SDE.CommonData
{
    /// <summary>
    /// 模型基础信息列名
    /// </summary>
    public static class BaseObj
    {
        /// <summary>模型基础信息表名</summary>
        public const string tableName = "BASE_obj";
        /// <summary>模型基础信息主键列名。（模型唯一标志）</summary>
        public const string id = "obj_id";
        /// <summary>模型名列名。</summary>
        public const string name = "obj_name";
        /// <summary>模型块编号。（模型块名）</summary>
        public const string blockID = "block_id";
        /// <summary>模型最小x坐标列名。（x范围）</summary>
        public const string minX = "minx";
        /// <summary>模型最小y坐标列名。（y范围）</summary>
        public const string minY = "miny";
        /// <summary>模型最小z坐标列名。（z范围）</summary>
        public const string minZ = "minz";
        /// <summary>模型最大x坐标列名。（x范围）</summary>
        public const string maxX = "maxx";
        /// <summary>模型最大y坐标列名。（y范围）</summary>
        public const string maxY = "maxy";
        /// <summary>模型最大z坐标列名。（z范围）</summary>
        public const string maxZ = "maxz";
        /// <summary>模型二进制文件列名。（COA模型文件）</summary>
        public const string file = "file_coa";
        /// <summary>模型纹理引用程度列名。（被多少模型引用）</summary>
        public const string mark = "mark";
    }
}
