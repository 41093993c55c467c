namespace SDE.CommonData
{
    /// <summary>
    /// DEM多个分区数据和原数据
    /// </summary>
    public struct MultDemDomData
    {
        /// <summary>分区1DEM</summary>
        public byte[] demFile00;
        /// <summary>分区1DOM</summary>
        public byte[] domFile00;
        /// <summary>分区2DEM</summary>
        public byte[] demFile01;
        /// <summary>分区2DOM</summary>
        public byte[] domFile01;
        /// <summary>分区3DEM</summary>
        public byte[] demFile10;
        /// <summary>分区3DOM</summary>
        public byte[] domFile10;
        /// <summary>分区4DEM</summary>
        public byte[] demFile11;
        /// <summary>分区4DOM</summary>
        public byte[] domFile11;
    }
}
