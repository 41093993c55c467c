namespace SDE.CommonData
{
    /// <summary>
    /// 坐标点
    /// </summary>
    public struct Point3i
    {
        /// <summary>X</summary>
        public int x;
        /// <summary>Y</summary>
        public int y;
        /// <summary>Z</summary>
        public int z;
    }
}
