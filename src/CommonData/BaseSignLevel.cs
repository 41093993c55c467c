namespace SDE.CommonData
{
    /// <summary>
    /// 地名标志级别辞典
    /// </summary>
    public static class BaseSignLevel
    {
        /// <summary>地名标志级别辞典表名</summary>
        public const string tableName = "BASE_sign_level";
        /// <summary>地名标志级别辞典主键列</summary>
        public const string slId = "sl_id";
        /// <summary>地名标志类型列</summary>
        public const string slType = "sl_type";
        /// <summary>对应级别</summary>
        public const string slLevel = "sl_level";
    }
}
