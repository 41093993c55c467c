/*
 * Helpers for extent data. ComputeBox merges a list of MinMaxPoint boxes into one enclosing box,
 * and the private Location parses a dash-separated grid name into three integers.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace SDE
{
    /// <summary>
    /// 公共功能
    /// </summary>
    public class CommonMethod
    {
        #region 方法
        /// <summary>
        /// 计算一系列的点的三维范围
        /// </summary>
        /// <param name="arrayList"></param>
        /// <returns></returns>
        public static CommonData.MinMaxPoint ComputeBox(ArrayList arrayList)
        {
            int count = arrayList.Count;
            CommonData.MinMaxPoint box = new CommonData.MinMaxPoint();
            // Seeds the result from element 0, then widens each bound. For (0,0,0)-(1,1,1) and
            // (-2,0.5,0)-(0.5,3,1) the result is (-2,0,0)-(1,3,1). An empty list returns the new
            // box unchanged.
            if (count > 0)
            {
                // Each element is cast to MinMaxPoint, so any other kind of item in the list
                // throws InvalidCastException.
                box.minX = ((CommonData.MinMaxPoint)arrayList[0]).minX;
                box.minY = ((CommonData.MinMaxPoint)arrayList[0]).minY;
                box.minZ = ((CommonData.MinMaxPoint)arrayList[0]).minZ;
                box.maxX = ((CommonData.MinMaxPoint)arrayList[0]).maxX;
                box.maxY = ((CommonData.MinMaxPoint)arrayList[0]).maxY;
                box.maxZ = ((CommonData.MinMaxPoint)arrayList[0]).maxZ;
                for (int i = 0; i < count; i++)
                {
                    if (((CommonData.MinMaxPoint)arrayList[i]).minX < box.minX)
                    {
                        box.minX = ((CommonData.MinMaxPoint)arrayList[i]).minX;
                    }
                    if (((CommonData.MinMaxPoint)arrayList[i]).minY < box.minY)
                    {
                        box.minY = ((CommonData.MinMaxPoint)arrayList[i]).minY;
                    }
                    if (((CommonData.MinMaxPoint)arrayList[i]).minZ < box.minZ)
                    {
                        box.minZ = ((CommonData.MinMaxPoint)arrayList[i]).minZ;
                    }
                    if (((CommonData.MinMaxPoint)arrayList[i]).maxX > box.maxX)
                    {
                        box.maxX = ((CommonData.MinMaxPoint)arrayList[i]).maxX;
                    }
                    if (((CommonData.MinMaxPoint)arrayList[i]).maxY > box.maxY)
                    {
                        box.maxY = ((CommonData.MinMaxPoint)arrayList[i]).maxY;
                    }
                    if (((CommonData.MinMaxPoint)arrayList[i]).maxZ > box.maxZ)
                    {
                        box.maxZ = ((CommonData.MinMaxPoint)arrayList[i]).maxZ;
                    }
                }
            }
            return box;
        }

        /// <summary>
        /// Reads the first, third and fourth dash-separated fields into x, y and z and skips the
        /// second, so "5-a-7-9-b" gives (5, 7, 9). The fourth field must be followed by another
        /// dash, or IndexOf returns -1 and Substring throws. A non-numeric field makes
        /// Convert.ToInt32 throw FormatException.
        /// </summary>
        private CommonData.Point3i Location(string gridName)
        {
            CommonData.Point3i pt;
            char splitChar = '-';
            int index = gridName.IndexOf(splitChar);
            string id = gridName.Substring(0, index);
            gridName = gridName.Remove(0, index + 1);
            index = gridName.IndexOf(splitChar);
            gridName = gridName.Remove(0, index + 1);
            index = gridName.IndexOf(splitChar);
            string x = gridName.Substring(0, index);
            gridName = gridName.Remove(0, index + 1);
            index = gridName.IndexOf(splitChar);
            string y = gridName.Substring(0, index);

            pt.x = System.Convert.ToInt32(id);
            pt.y = System.Convert.ToInt32(x);
            pt.z = System.Convert.ToInt32(y);

            return pt;
        }
        #endregion
    }
}
