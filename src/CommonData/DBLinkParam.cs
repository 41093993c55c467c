namespace SDE.CommonData
{
    /// <summary>
    /// 数据库连接参数
    /// </summary>
    public struct DBLinkParam
    {
        /// <summary>数据库类型</summary>
        public string DBType;   
        /// <summary>服务器地址</summary>
        public string ServerName;
        /// <summary>用户名</summary>
        public string UserName;
        /// <summary>密码</summary>
        public string Pwd;
        /// <summary>数据库名</summary>
        public string DBName;
    }
}
