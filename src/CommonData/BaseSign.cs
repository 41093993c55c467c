namespace SDE.CommonData
{
    /// <summary>
    /// 地名辞典列名
    /// </summary>
    public static class BaseSign
    {
        /// <summary>地名辞典表名</summary>
        public const string tableName = "BASE_sign";
        /// <summary>地名标志主键列名</summary>
        public const string signId = "sign_id";
        /// <summary>地名标志名列名</summary>
        public const string signName = "sign_name";
        /// <summary>地名标志对应模型名列名</summary>
        public const string signVrmlname = "sign_vrmlname";
        /// <summary>地名标志类型列名</summary>
        public const string signType = "sign_type";
        /// <summary>地名标志坐标x列名</summary>
        public const string signX = "sign_x";
        /// <summary>地名标志坐标y列名</summary>
        public const string signY = "sign_y";
        /// <summary>地名标志坐标z列名</summary>
        public const string signZ = "sign_z";
    }
}
