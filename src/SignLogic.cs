/*
 * Writes and reads sign records on SQL Server. The two Add methods pass typed parameters to stored
 * procedures named by the caller, and the Query methods run caller-supplied SQL and map columns by
 * position into SignInfoOut values, a count or an order number. QuerySignInfo also runs a second,
 * parameterized lookup against BASE_sign_level to fill the level from the sign's type. Each method
 * either rethrows a database error or leaves it uncaught, so failures reach the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DBCore;
using SDE.CommonData;

namespace SDE
{
    public class SignLogic
    {
        public SignLogic()
        {
        }

        /// <summary>
        /// 把外部的标志插入到指定的数据库里
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="signInfo"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public bool AddSignInfo(string selectQuery, SignInfoIn signInfo, string SqlConString)
        {
            //构造参数集合
            SqlParameter paraId = new SqlParameter();
            // sign_id gets a type but no value; the other six parameters take their values from
            // signInfo.
            paraId.ParameterName = "sign_id";
            paraId.SqlDbType = SqlDbType.Int;
            SqlParameter paraName = new SqlParameter();
            paraName.ParameterName = "sign_name";
            paraName.SqlDbType = SqlDbType.VarChar;
            // The sizes make name, vrmlname and type VarChar(50), VarChar(50) and VarChar(30).
            paraName.Size = 50;
            paraName.Value = signInfo.name;
            SqlParameter paraVrmlName = new SqlParameter();
            paraVrmlName.ParameterName = "sign_vrmlname";
            paraVrmlName.SqlDbType = SqlDbType.VarChar;
            paraVrmlName.Size = 50;
            paraVrmlName.Value = signInfo.vrmlname;
            SqlParameter paraType = new SqlParameter();
            paraType.ParameterName = "sign_type";
            paraType.SqlDbType = SqlDbType.VarChar;
            paraType.Size = 30;
            paraType.Value = signInfo.type;
            SqlParameter paraX = new SqlParameter();
            paraX.ParameterName = "sign_x";
            // SqlDbType.Float is the 8-byte SQL Server float, which matches a C# double.
            paraX.SqlDbType = SqlDbType.Float;
            paraX.Value = signInfo.x;
            SqlParameter paraY = new SqlParameter();
            paraY.ParameterName = "sign_y";
            paraY.SqlDbType = SqlDbType.Float;
            paraY.Value = signInfo.y;
            SqlParameter paraZ = new SqlParameter();
            paraZ.ParameterName = "sign_z";
            paraZ.SqlDbType = SqlDbType.Float;
            paraZ.Value = signInfo.z;

            SqlParameter[] parameters = { paraId, paraName, paraVrmlName, paraType, paraX, paraY, paraZ };
            // The parameters go in the order id, name, vrmlname, type, x, y, z. Returns true
            // whenever the call returns without throwing.
            SqlHelper.ExecuteNonQuery(new SqlConnection(SqlConString), CommandType.StoredProcedure, selectQuery, parameters);

            return true;
        }

        /// <summary>
        /// 把标志的类型和等级插入到指定的数据库里
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="signLevelInfo"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public bool AddSignLevelInfo(string selectQuery, SignLevelInfo signLevelInfo, string SqlConString)
        {
            //构造参数集合
            SqlParameter paraId = new SqlParameter();
            // As in AddSignInfo, sl_id is typed but unset; sl_type is VarChar(30) and sl_level is
            // VarChar(20).
            paraId.ParameterName = "sl_id";
            paraId.SqlDbType = SqlDbType.Int;
            SqlParameter paraType = new SqlParameter();
            paraType.ParameterName = "sl_type";
            paraType.SqlDbType = SqlDbType.VarChar;
            paraType.Size = 30;
            paraType.Value = signLevelInfo.type;
            SqlParameter paraLevel = new SqlParameter();
            paraLevel.ParameterName = "sl_level";
            paraLevel.SqlDbType = SqlDbType.VarChar;
            paraLevel.Size = 20;
            paraLevel.Value = signLevelInfo.level;

            SqlParameter[] parameters = { paraId, paraType, paraLevel };
            // Returns true once the call returns; errors throw to the caller.
            SqlHelper.ExecuteNonQuery(new SqlConnection(SqlConString), CommandType.StoredProcedure, selectQuery, parameters);

            return true;
        }

        /// <summary>
        /// 查询一个标志信息
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="SqlConString"></param>
        /// <param name="vrmlName"></param>
        /// <returns></returns>
        public SignInfoOut QuerySignInfo(string selectQuery, string SqlConString, string vrmlName)
        {
            // The reader opens before the try, so a failure to run the query reaches the caller
            // without entering the finally.
            SqlDataReader sqlAttReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);
            SignInfoOut signInfo = new SignInfoOut();
            try
            {
                // Only the first row is mapped: column 0 is the id, 1 the name, 2 the type, and 3
                // to 5 are x, y and z.
                if (sqlAttReader.Read())
                {
                    // GetInt64 needs a bigint column. The value is narrowed to int, and in the
                    // default unchecked context an id above Int32.MaxValue wraps.
                    signInfo.id = (int)(sqlAttReader.GetInt64(0));
                    signInfo.name = sqlAttReader.GetString(1);
                    signInfo.type = sqlAttReader.GetString(2);
                    // GetDouble needs a float column; each coordinate is then narrowed to float
                    // and loses precision beyond about seven significant digits.
                    signInfo.x = (float)(sqlAttReader.GetDouble(3));
                    signInfo.y = (float)(sqlAttReader.GetDouble(4));
                    signInfo.z = (float)(sqlAttReader.GetDouble(5));

                    //查询标志的等级
                    string selectLevelQuery = "select sl_level from BASE_sign_level where sl_type = @sl_type";
                    // The type goes in as a parameter and is not pasted into the SQL text; its
                    // VarChar size of 30 matches sl_type in AddSignLevelInfo.
                    SqlParameter paraSlType = new SqlParameter("@sl_type", SqlDbType.VarChar, 30);
                    paraSlType.Value = signInfo.type;
                    SqlDataReader sqlLevelReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, selectLevelQuery, paraSlType);
                    // If no level row exists, level keeps its default. The vrmlname is set from the
                    // vrmlName argument either way.
                    if (sqlLevelReader.Read())
                    {
                        signInfo.level = sqlLevelReader.GetString(0);
                    }
                    sqlLevelReader.Close();
                    signInfo.vrmlname = vrmlName;
                }
            }
            catch (System.Exception eSql)
            {
                // throw; rethrows with the original stack trace, and the finally closes the reader
                // on the way out.
                throw;
            }
            finally
            {
                // The level's reader is closed above, right after its read.
                sqlAttReader.Close();
            }
            // With no row, the object comes back with its defaults.
            return signInfo;
        }

        /// <summary>
        /// 查询标志信息数组
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public SignInfoOutArray QuerySignInfoArray(string selectQuery, string SqlConString)
        {
            SignInfoOutArray arraySignInfo = new SignInfoOutArray();
            try
            {
                // The whole result is loaded into a DataSet, so no reader stays open while the
                // rows are converted.
                DataSet queryDataset = SqlHelper.ExecuteDataset(SqlConString, CommandType.Text, selectQuery);
                int rowDataset = queryDataset.Tables[0].Rows.Count;
                // The array is sized to the row count, so an empty result gives a zero-length
                // array.
                SignInfoOut[] signInfoArray = new SignInfoOut[rowDataset];
                // Each row becomes a new SignInfoOut at the same index, so array order follows the
                // row order of the query.
                for (int i = 0; i < rowDataset; i++)
                {
                    SignInfoOut signInfo = new SignInfoOut();
                    // Columns here are ordered id, name, vrmlname, type, x, y, z, level, which
                    // differs from QuerySignInfo, where column 2 is the type.
                    signInfo.id = Convert.ToInt32(queryDataset.Tables[0].Rows[i][0]);
                    // The direct string casts throw on a DBNull value, and the error reaches the
                    // caller.
                    signInfo.name = (string)queryDataset.Tables[0].Rows[i][1];
                    signInfo.vrmlname = (string)queryDataset.Tables[0].Rows[i][2];
                    signInfo.type = (string)queryDataset.Tables[0].Rows[i][3];
                    // Convert.ToSingle accepts any numeric column type, unlike the GetDouble reads
                    // in QuerySignInfo.
                    signInfo.x = Convert.ToSingle(queryDataset.Tables[0].Rows[i][4]);
                    signInfo.y = Convert.ToSingle(queryDataset.Tables[0].Rows[i][5]);
                    signInfo.z = Convert.ToSingle(queryDataset.Tables[0].Rows[i][6]);
                    signInfo.level = (string)queryDataset.Tables[0].Rows[i][7];
                    signInfoArray[i] = signInfo;
                }
                // arrayData is set only after every row converts.
                arraySignInfo.arrayData = signInfoArray;

                //清除dataset
                queryDataset.Clear();
            }
            catch (System.Exception eSql)
            {
                // Errors from the query or from any row conversion are rethrown unchanged.
                throw;
            }
            return arraySignInfo;
        }


        /// <summary>
        /// 查询标志信息的数量
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public int QuerySignInfoCount(string selectQuery, string SqlConString)
        {
            int count = 0;
            // Zero comes back when the query returns no row.
            SqlDataReader sqlAttReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);
            try
            {
                if (sqlAttReader.Read())
                {
                    // The count must be an int column, as COUNT(*) returns. A bigint column would
                    // throw.
                    count = sqlAttReader.GetInt32(0);
                }
            }
            catch (System.Exception eSql)
            {
                throw;
            }
            finally
            {
                sqlAttReader.Close();
            }
            return count;
        }

        /// <summary>
        /// 查询标志信息的序号
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public int QuerySignInfoOrg(string selectQuery, string SqlConString)
        {
            // Zero is returned when there is no row.
            int order = 0;
            // The reader opens outside the try, so a failing query is thrown straight to the
            // caller.
            SqlDataReader sqlAttReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);
            try
            {
                if (sqlAttReader.Read())
                {
                    // GetInt64 needs a bigint column; the value is narrowed to int, unlike the
                    // GetInt32 read in QuerySignInfoCount.
                    order = (int)sqlAttReader.GetInt64(0);
                }
            }
            catch (System.Exception eSql)
            {
                throw;
            }
            finally
            {
                // The reader is closed whether or not the read succeeded.
                sqlAttReader.Close();
            }

            return order;
        }
    }
}
