namespace SDE.CommonData
{
    /// <summary>
    /// 纹理图片数据列名
    /// </summary>
    public static class BaseTex
    {
        /// <summary>纹理图片数据表名</summary>
        public const string tableName = "BASE_texture";
        /// <summary>纹理图片主键列名。（纹理图片编码）</summary>
        public const string id = "id";
        /// <summary>纹理图片名列名。</summary>
        public const string name = "name";
        /// <summary>纹理图片文件地址位置列名。（C:\ICONS\zg0827.jpeg）</summary>
        public const string file = "file_texture";
        /// <summary>纹理图片二进制文件列名。</summary>
        public const string data = "data_texture";
        /// <summary>纹理引用度列名。</summary>
        public const string mark = "mark";
    }
}
