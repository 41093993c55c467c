namespace SDE.CommonData
{
    /// <summary>
    /// 层结构数据
    /// </summary>
    public struct LayerTwohalfDData
    {
        /// <summary>名称</summary>
        public string blockName;
        /// <summary>文件数据</summary>
        public byte[] filedata;
    }
}
