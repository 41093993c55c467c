/*
 * Plain value structs for place-name signs: input records with name, model name, type and x/y/z
 * position, output records that add an id and level, an array wrapper, and a type-to-level pair.
 */
namespace SDE.CommonData
{
    /// <summary>
    /// 地名标单个地名志
    /// </summary>
    public struct SignInfoIn
    {
        public string name;
        public string vrmlname;
        public string type;
        public float x;
        public float y;
        public float z;
    }

    /// <summary>
    /// 地名标单个地名志(输出值包括了id和level)
    /// </summary>
    public struct SignInfoOut
    {
        public int id;
        public string name;
        public string vrmlname;
        public string type;
        public float x;
        public float y;
        public float z;
        /// <summary>
        /// Level is kept as a string, the same type as SignLevelInfo.level.
        /// </summary>
        public string level;
    }
    /// <summary>
    /// 地名标志类型和级别结构数据
    /// </summary>
    public struct SignInfoOutArray
    {
        public SignInfoOut[] arrayData;
    }

    public struct SignLevelInfo
    {  
        public string type;
        public string level;
    }
}
