/*
 * Value types for three-dimensional extents and voxel grids, built from minimum and maximum float
 * coordinates, with row and column numbers where a cell or a grid needs them. Voxels adds a voxel
 * count, Points3d holds a single coordinate, and BoxVoxel carries an array of points with its own
 * count. All are structs, so assigning one copies its fields, though a BoxVoxel copy still shares
 * the same points array.
 */
namespace SDE.CommonData
{
    /// <summary>
    /// 体素集合
    /// </summary>
    /// 
    public struct Voxels
    {
        //体素集合的minX值
        public float minX;
        //体素集合的minY值
        public float minY;
        //体素集合的minZ值
        public float minZ;
        //体素集合的maxX值
        public float maxX;
        //体素集合的maxY值
        public float maxY;
        //体素集合的maxZ值
        public float maxZ;
        //体素集合的体素数目
        public int voxelsCount;
    }

    /// <summary>
    /// 体素
    /// </summary>
    /// 
    public struct Voxel
    {
        //该体素格网行列号
        public int row;
        public int col;
        //该体素格网的minX值
        public float minX;
        //该体素格网的minY值
        public float minY;
        //该体素格网的minZ值
        public float minZ;
        //该体素格网的maxX值
        public float maxX;
        //该体素格网的maxY值
        public float maxY;
        //该体素格网的maxZ值
        public float maxZ;
    }

    /// <summary>
    /// 规则体素集合
    /// </summary>
    /// 
    public struct VoxelsExtent
    {
        public float minX;
        public float minY;
        public float minZ;
        public float maxX;
        public float maxY;
        public float maxZ;
        //按照这套体素格网所求的行列数
        public int row;
        public int col;
    }

    /// <summary>
    /// 要写入图层的面状实体数据结构中
    /// </summary>
    /// 
    public struct Points3d
    {
        //三维坐标
        public float x;
        public float y;
        public float z;
    }

    public struct Box
    {
        //构成图块包围盒的两个对角点坐标
        public float minX;
        public float minY;
        public float minZ;
        public float maxX;
        public float maxY;
        public float maxZ;
    }
    public struct BoxVoxel
    {
        /// <summary>
        /// Sized and filled by callers; count is stored apart from the array's Length.
        /// </summary>
        public Points3d[] poinstsArray;
        public int count;
    }
}
