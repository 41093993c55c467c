namespace SDE.CommonData
{
    /// <summary>
    /// 返回数据和其标记
    /// </summary>
    public struct DataAndMark
    {
        /// <summary>被引用程度</summary>
        public int mark;
        /// <summary>数据</summary>
        public byte[] filedata;
    }
}
