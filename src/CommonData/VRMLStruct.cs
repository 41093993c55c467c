namespace SDE.CommonData
{
    /// <summary>
    /// 临时记录栅格数据核中的高程
    /// </summary>

    public struct DemBox
    {
        public int row;
        public int col;
        public float mH;
    }

    /// <summary>
    /// arraySize is kept beside arrayData; readers should not assume it equals the array length.
    /// </summary>
    public struct ArrayDemBox
    {
        public DemBox[] arrayData;
        public int arraySize;
    }

    public struct ArraySceneTreeType
    {
        public string[] arrayData;
        public int arraySize;
    }


    public struct ArrayShpAttr
    {
        public ShpAttr[] arrayData;
        public int arraySize;
    }



    /// <summary>
    /// 临时记录栅格数据核中的高程
    /// </summary>

    public struct VrmlBox
    {
        /// <summary>
        /// Three name forms recorded for one VRML item.
        /// </summary>
        public string farName;
        public string neatName;
        public string reallyName;
    }

    public struct ArrayVrmlBox
    {
        public VrmlBox[] arrayData;
        public int arraySize;
    }
}
