/*
 * Holds the BASE_block table name and its column names as constants, so queries can refer to the
 * id, the name and the minimum and maximum x, y and z columns of each block.
 */
namespace SDE.CommonData
{
    /// <summary>
    /// 数据BaseBlock表各列信息描述
    /// </summary>
    /// 
    public static class BaseBlock
    {
        public const string tableName = "BASE_block";

        public const string id = "block_id";
        public const string name = "block_name";
        public const string minX = "minx";
        public const string minY = "miny";
        public const string minZ = "minz";
        public const string maxX = "maxx";
        public const string maxY = "maxy";
        public const string maxZ = "maxz";
    }
}
