namespace SDE.CommonData
{
    /// <summary>
    /// 城市信息
    /// </summary>
    public struct CityMeta
    {
        /// <summary>城市名称</summary>
        public string name;
        /// <summary>范围。最小x坐标</summary>
        public float minX;
        /// <summary>范围。最小y坐标</summary>
        public float minY;
        /// <summary>范围。最小z坐标</summary>
        public float minZ;
        /// <summary>范围。最大x坐标</summary>
        public float maxX;
        /// <summary>范围。最大y坐标</summary>
        public float maxY;
        /// <summary>范围。最大z坐标</summary>
        public float maxZ;
        /// <summary>标志点坐标纬度</summary>
        public float latitude;
        /// <summary>标志点坐标经度</summary>
        public float longitude;
        /// <summary>状态</summary>
        public string state;
        /// <summary>版本</summary>
        public string version;
    }
}
