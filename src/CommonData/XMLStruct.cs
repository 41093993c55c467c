/*
 * Value types for grid and block lookups. GridBlockInfo holds one layer's id, type and block
 * items, with a count and an error number. Each GridBlockItemInfo carries one block's name, x, y
 * and z values, scales, integer marks, attribute file fields and a matrix. The GridLayer types
 * record grid row and column numbers, some with a height range, and the array wrappers hold those
 * arrays with no separate count.
 */
using System;

namespace SDE.CommonData
{
    /// <summary>
    /// 通过getblock返回的获得格网内的图块及信息的item数据
    /// </summary>
    public struct GridBlockItemInfo
    {
        public string blockName;
        public float xIn;
        public float yIn;
        public float zIn;
        public float hdgIn;
        public float xScale;
        public float yScale;
        public float zScale;
        public int ci;
        public int li;
        public int d_mark;
        public string attr_file;
        public string attr_file_name;
        public int tableFlag;
        public string levelRange;
        public int lod;
        /// <summary>
        /// Typed as System.Array, so its rank and element type are not fixed here.
        /// </summary>
        public Array matrix;
    }

    /// <summary>
    /// 通过getblock返回的获得格网内图块信息
    /// </summary>
    public struct GridBlockInfo
    {
        public string layerId;
        public string layerType;
        public int finishedMaxDataid;
        public GridBlockItemInfo[] blockItemInfo;
        public int count;
        public int errornum;
    }

    public struct GridLayerInfo
    {
        //格网行列号
        public int row;
        public int col;
        //格网包括的最小高度
        public float hMin;
        //格网包括的最大高度
        public float hMax;
    }

    public struct GridLayerOutInfo
    {
        //有这一层点的行列号
        public int row;
        public int col;
    }

    public struct ArrayGridLayerOutInfo
    {
        //有这一层点的行列号
        public GridLayerOutInfo[] arrayData;
    }

    public struct ArrayGridLayerOutOrgInfo
    {
        //有这一层点的行列号和序号
        public string[] arrayData;
    }

    public struct GridLayerInfoArray
    {
        //存放要写的点的行列号和高度范围
        public GridLayerInfo[] arrayData;
    }
}
