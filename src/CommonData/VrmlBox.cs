namespace SDE.CommonData
{
    /// <summary>
    /// 模型（块）的各种数据结构
    /// </summary>
    public struct VrmlBox
    {
        ///<summary>VRML模型的唯一标示编号</summary>
        public int id;
        ///<summary>VRML模型块的名称</summary>
        public string name;
        ///<summary>VRML模型块三维尺寸的最小X坐标</summary>
        public float minX;
        ///<summary>VRML模型块三维尺寸的最小Y坐标</summary>
        public float minY;
        ///<summary>VRML模型块三维尺寸的最小Z坐标</summary>
        public float minZ;
        ///<summary>VRML模型块三维尺寸的最大X坐标</summary>
        public float maxX;
        ///<summary>VRML模型块三维尺寸的最大Y坐标</summary>
        public float maxY;
        ///<summary>VRML模型块三维尺寸的最大Z坐标</summary>
        public float maxZ;
    }
    /// <summary>
    /// vrml文件数据
    /// </summary>
    public struct VrmlData
    {
        /// <summary>模型文件名</summary>
        public string objName;
        /// <summary>VRML模型块三维尺寸的最小X坐标</summary>
        public float minX;
        /// <summary>VRML模型块三维尺寸的最小Y坐标</summary>
        public float minY;
        /// <summary>VRML模型块三维尺寸的最小Z坐标</summary>
        public float minZ;
        /// <summary>VRML模型块三维尺寸的最大X坐标</summary>
        public float maxX;
        /// <summary>VRML模型块三维尺寸的最大Y坐标</summary>
        public float maxY;
        /// <summary>VRML模型块三维尺寸的最大Z坐标</summary>
        public float maxZ;
        /// <summary>COA文件</summary>
        public byte[] file;
        /// <summary>模型纹理被引用程度</summary>
        public int mark;
    }
    /// <summary>
    /// vrml文件相关信息
    /// </summary>
    public struct VrmlPartData
    {
        /// <summary>模型文件名</summary>
        public string objName;
        /// <summary>COA文件</summary>
        public byte[] file;
        /// <summary>模型纹理被引用程度</summary>
        public int mark;
    }
}
