/*
 * Plain holders for named byte payloads. BinaryData pairs bytes with a name, BinaryDataMark adds
 * an integer mark, and TexData adds an id as well, each with an array wrapper. None has logic, and
 * every field starts null or zero.
 */
using System;

namespace SDE.CommonData
{
    /// <summary>
    /// 二进制数据存储单元结构
    /// </summary>
    ///
    public class BinaryDataArray
    {
        public BinaryData[] binaryData;
    }

    public class BinaryData
    {
        public byte[] data;
        public string name;
    }

    /// <summary>
    /// 二进制数据存储单元结构
    /// </summary>
    ///
    public class BinaryDataMarkArray
    {
        public BinaryDataMark[] binaryDataMark;
    }

    public class BinaryDataMark
    {
        public byte[] data;
        public string name;
        public int mark;
    }

    /// <summary>
    /// 纹理信息
    /// </summary>
    ///
    public class TexData
    {
        public int id;
        public Byte[] data;
        public string name;
        public int mark;
    }

    public class TexDataArray
    {
        public TexData[] arrayData;
    }
}
