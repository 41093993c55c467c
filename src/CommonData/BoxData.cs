namespace SDE.CommonData
{
    /// <summary>
    /// 地面模型文件与纹理文件
    /// </summary>
    public struct DemDomData
    {
        /// <summary>地面模型二进制数据</summary>
        public byte[] demFile;
        /// <summary>地面模型纹理二进制数据</summary>
        public byte[] domFile;
    }

    /// <summary>
    /// 地面模型数据
    /// </summary>
    public struct DemData
    {
        /// <summary>模型名</summary>
        public string name;
        /// <summary>模型层级</summary>
        public int layer;
        /// <summary>模型包围盒最小x坐标</summary>
        public float minX;
        /// <summary>模型包围盒最小y坐标</summary>
        public float minY;
        /// <summary>模型包围盒最小z坐标</summary>
        public float minZ;
        /// <summary>模型包围盒最大x坐标</summary>
        public float maxX;
        /// <summary>模型包围盒最大y坐标</summary>
        public float maxY;
        /// <summary>模型包围盒最大z坐标</summary>
        public float maxZ;
        /// <summary>模型二进制数据</summary>
        public byte[] file_dem;
    }

    /// <summary>
    /// 地面模型数据(带模型唯一ID标记)
    /// </summary>
    public struct DemDataWithID
    {
        /// <summary>模型唯一ID标记</summary>
        public int id;
        /// <summary>模型名</summary>
        public string name;
        /// <summary>模型层级</summary>
        public int layer;
        /// <summary>模型包围盒最小x坐标</summary>
        public float minX;
        /// <summary>模型包围盒最小y坐标</summary>
        public float minY;
        /// <summary>模型包围盒最小z坐标</summary>
        public float minZ;
        /// <summary>模型包围盒最大x坐标</summary>
        public float maxX;
        /// <summary>模型包围盒最大y坐标</summary>
        public float maxY;
        /// <summary>模型包围盒最大z坐标</summary>
        public float maxZ;
        /// <summary>模型二进制数据</summary>
        public byte[] file_dem;
    }

    /// <summary>
    /// 地面模型数据的最大最小坐标。（x,y的范围）。
    /// </summary>
    public struct DemBox
    {
        /// <summary>模型名</summary>
        public string name;
        /// <summary>模型包围盒最小x坐标</summary>
        public float minX;
        /// <summary>模型包围盒最小y坐标</summary>
        public float minY;
        /// <summary>模型包围盒最小z坐标</summary>
        public float minZ;
        /// <summary>模型包围盒最大x坐标</summary>
        public float maxX;
        /// <summary>模型包围盒最大y坐标</summary>
        public float maxY;
        /// <summary>模型包围盒最大z坐标</summary>
        public float maxZ;
    }
    /// <summary>
    /// 地面模型数据的最大最小坐标。（x,y的范围）。
    /// </summary>
    public struct BlockBox
    {
        /// <summary>模型名</summary>
        public string name;
        /// <summary>模型包围盒最小x坐标</summary>
        public float minX;
        /// <summary>模型包围盒最小y坐标</summary>
        public float minY;
        /// <summary>模型包围盒最小z坐标</summary>
        public float minZ;
        /// <summary>模型包围盒最大x坐标</summary>
        public float maxX;
        /// <summary>模型包围盒最大y坐标</summary>
        public float maxY;
        /// <summary>模型包围盒最大z坐标</summary>
        public float maxZ;
    }

    /// <summary>
    /// DEM与DOM最大最小值坐标
    /// </summary>
    public struct MinMaxPoint
    {
        /// <summary>最小x坐标</summary>
        public float minX;
        /// <summary>最小y坐标</summary>
        public float minY;
        /// <summary>最小z坐标</summary>
        public float minZ;
        /// <summary>最大x坐标</summary>
        public float maxX;
        /// <summary>最大y坐标</summary>
        public float maxY;
        /// <summary>最大z坐标</summary>
        public float maxZ;
    }
}
