namespace SDE.CommonData
{
    /// <summary>
    /// 地形元数据
    /// </summary>
    public struct DemMetaData
    {
        /// <summary>名称</summary>
        public string name;
        /// <summary>所分级别</summary>
        public int gradeNum;
        /// <summary>所占列数</summary>
        public long cols;
        /// <summary>所占行数</summary>
        public long rows;
        /// <summary>x原点</summary>
        public float xllCorner;
        /// <summary>y原点</summary>
        public float yllCorner;
        /// <summary>单元尺寸</summary>
        public float cellSize;
        /// <summary>地形tree文件数据</summary>
        public byte[] terrainTree;
    }
    /// <summary>
    /// 地形元数据(扩展)
    /// </summary>
    public struct DemMetaDataA
    {
        /// <summary>名称</summary>
        public string name;
        /// <summary>所分级别</summary>
        public int gradeNum;
        /// <summary>所占列数</summary>
        public long cols;
        /// <summary>所占行数</summary>
        public long rows;
        /// <summary>x原点</summary>
        public float xllCorner;
        /// <summary>y原点</summary>
        public float yllCorner;
        /// <summary>单元尺寸</summary>
        public float cellSize;
        /// <summary>地形tree文件数据</summary>
        public byte[] terrainTree;
        /// <summary>组织标志符</summary>
        public long xbian;
        /// <summary>组织标志符</summary>
        public long ybian;
    }

    /// <summary>
    /// 图片数据以及图片名
    /// </summary>
    public struct MDTwohalfDDataAndName
    {
        /// <summary>图片名</summary>
        public string picname;
        /// <summary>文件数据</summary>
        public byte[] filedata;
    }

    /// <summary>
    /// 工程元数据
    /// </summary>
    public struct ProjectMeta
    {
        /// <summary>工序表名称</summary>
        public string projectName;
        /// <summary>工序表类型</summary>
        public string projectType;
        /// <summary>工序表创建时间</summary>
        public string projectDate;
    }
}
