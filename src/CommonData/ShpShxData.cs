namespace SDE.CommonData
{
    /// <summary>
    /// 矢量数据
    /// </summary>
    #region struct ShpShxData
    public struct ShpShxData
    {
        /// <summary>矢量数据文件</summary>
        public byte[] ShpFile;
        /// <summary>矢量数据索引文件</summary>
        public byte[] ShxFile;

    }
    #endregion

    /// <summary>
    ///属性
    /// </summary>
    #region struct shpAttr
    public struct ShpAttr
    {
        /// <summary>属性字段</summary>
        public string ShpAttrFld;
        /// <summary>属性值</summary>
        public string ShpAttrValue;
    }
    #endregion

    /// <summary>
    /// 矢量图层数据
    /// </summary>
    #region struct ShpData
    public struct ShpData
    {
        /// <summary>图层名</summary>
        public string name;
        /// <summary>图层范围</summary>
        public float minX, minY, minZ, maxX, maxY, maxZ;
        /// <summary>shp数据文件</summary>
        public byte[] shp;
        /// <summary>shx数据索引文件</summary>
        public byte[] shx;

    }
    #endregion
}
