namespace SDE.CommonData
{
    /// <summary>
    /// 数据库列表
    /// </summary>
    public struct DBList
    {
        /// <summary>数据库名字列表数组</summary>
        public string[] arrayData;
        /// <summary>上面数组的长度</summary>
        public int arraySize;
    }
}
