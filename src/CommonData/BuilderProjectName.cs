namespace SDE.CommonData
{
    /// <summary>
    /// 各个分工程名
    /// </summary>
    public static class BuilderProjectName
    {
        ///<summary>建筑物名字</summary>
        public const string BldName = "BLD_prj";
        ///<summary>道路名字</summary>
        public const string RoaName = "ROA_prj";
        ///<summary>植被设施名字</summary>
        public const string VegName = "VEG_prj";
        ///<summary>构筑物名字</summary>
        public const string ExaName = "EXA_prj";
    }
}
