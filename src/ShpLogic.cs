/*
 * Moves vector shape data between callers and a SQL Server or Oracle database. It stores
 * index-tree blobs and shape records, each with a bounding box and SHP/SHX file bytes. It reads
 * those files back and builds field/value attribute lists for one feature. SQL Server calls go
 * through SqlHelper and Oracle calls through OracleHelper, except the Oracle insert, which opens
 * its own connection and transaction so it can fill temporary LOBs before calling the stored
 * procedure. The methods share no state besides mCoreMethod, so they can be called in any order,
 * and each takes its connection string and query or procedure name from the caller.
 */
using System;
using System.Text;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;

using DBCore;

namespace SDE
{
    public class ShpLogic
    {
        /// <summary>
        /// Only AddShpDataOrcl uses this, to create the temporary LOBs that carry the SHP and SHX
        /// bytes.
        /// </summary>
        private CoreMethod mCoreMethod = new CoreMethod();

        public ShpLogic()
        {
        }

        /// <summary>
        /// 增加矢量数索引记录
        /// </summary>
        /// <param name="selectQuery">存储过程名称或者传SQL语句</param>
        /// <returns>bool</returns>	
        public bool AddVectorTree(string selectQuery, string name, byte[] file, string SqlConString)
        {
            // With CommandType.StoredProcedure, SqlClient binds parameters by name, so these names
            // must match the procedure's declared parameters.
            SqlParameter spID = new SqlParameter();
            spID.ParameterName = "id";
            spID.SqlDbType = SqlDbType.BigInt;

            SqlParameter spname = new SqlParameter();
            spname.ParameterName = "name";
            spname.SqlDbType = SqlDbType.VarChar;
            spname.Size = 50;
            spname.Value = name;

            SqlParameter spfile = new SqlParameter();
            spfile.ParameterName = "tree_file";
            spfile.SqlDbType = SqlDbType.Image;
            spfile.Value = file;

            SqlParameter[] parms = { spID, spname, spfile};

            // Any exception from SqlHelper reaches the caller, so the method returns true only
            // when the call finishes without throwing.
            SqlHelper.ExecuteNonQuery(new SqlConnection(SqlConString), CommandType.StoredProcedure, selectQuery, parms);

            return true;
        }
        /// <summary>
        /// 查询文件属性
        /// </summary>
        /// <param name="selectQuery">操作的SQL语句</param>
        /// <returns>ArrayShpAttr</returns>	
        public CommonData.ArrayShpAttr QueryShpAttrData(string shpName,long id, string selectQuery, string SqlConString)
        {
            // The outer query is read as one field name per row in column 0. For each name, a
            // second query reads that column for the feature whose FID equals id. Example: rows
            // "FID" and "NAME" with id 7 run "select FID from <shpName> where FID = 7" and then
            // the same query for NAME.
            SqlDataReader reader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);
            ArrayList array = new ArrayList();
            string fieldstr;
            string queryStr;
            string valueStr;

            // One attribute is produced per outer row. If the outer query returns no rows, the
            // result has arraySize 0 and an empty arrayData.
            while (reader.Read())
            {
                fieldstr = reader.GetString(0);
                queryStr = " select " + fieldstr + " from " + shpName + " where FID = " + id;
                // This stays empty when no feature row matches, so a missing FID gives the field
                // name with an empty value rather than an error.
                valueStr = "";

                // FID is read as a 64-bit integer and turned into text. Every other field goes
                // through GetString, which throws on a NULL value or a non-text column.
                if (fieldstr == "FID")
                {
                    SqlDataReader readerVal = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, queryStr);
                    if (readerVal.Read())
                    {
                        valueStr = readerVal.GetInt64(0).ToString();
                    }
                    readerVal.Close();
                }
                else
                {
                    SqlDataReader readerVal = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, queryStr);
                    if (readerVal.Read())
                    {
                        valueStr = readerVal.GetString(0);
                    }
                    readerVal.Close();
                }

                // Both fields are assigned before use, which C# requires for a struct local
                // declared without new.
                CommonData.ShpAttr shpAttr;
                shpAttr.ShpAttrFld = fieldstr;
                shpAttr.ShpAttrValue = valueStr;

                // ArrayList boxes each struct, and the loop below unboxes them into a typed array.
                array.Add(shpAttr);
            }
            reader.Close();

            CommonData.ArrayShpAttr arrayValue;
            arrayValue.arrayData = new CommonData.ShpAttr[array.Count];
            for (int i = 0; i < array.Count; i++)
            {
                arrayValue.arrayData[i] = (CommonData.ShpAttr)array[i];
            }
            // arraySize repeats the element count so callers can read it without checking
            // arrayData.
            arrayValue.arraySize = array.Count;

            return arrayValue;
        }
        /// <summary>
        /// 查询文件属性--数据库为Oracle
        /// </summary>
        /// <param name="selectQuery">操作的SQL语句</param>
        /// <returns>ArrayShpAttr</returns>	
        public CommonData.ArrayShpAttr QueryShpAttrDataOrcl(string shpName, long id, string selectQuery, string SqlConString)
        {
            // Same steps as QueryShpAttrData, but through OracleHelper. The per-field query text
            // is identical, so the Oracle table also needs an FID column.
            OracleDataReader reader = OracleHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);
            ArrayList array = new ArrayList();
            string fieldstr;
            string queryStr;
            string valueStr;

            while (reader.Read())
            {
                fieldstr = reader.GetString(0);
                queryStr = " select " + fieldstr + " from " + shpName + " where FID = " + id;
                valueStr = "";

                if (fieldstr == "FID")
                {
                    OracleDataReader readerVal = OracleHelper.ExecuteReader(SqlConString, CommandType.Text, queryStr);
                    if (readerVal.Read())
                    {
                        valueStr = readerVal.GetInt64(0).ToString();
                    }
                    readerVal.Close();
                }
                else
                {
                    OracleDataReader readerVal = OracleHelper.ExecuteReader(SqlConString, CommandType.Text, queryStr);
                    if (readerVal.Read())
                    {
                        valueStr = readerVal.GetString(0);
                    }
                    readerVal.Close();
                }

                CommonData.ShpAttr shpAttr;
                shpAttr.ShpAttrFld = fieldstr;
                shpAttr.ShpAttrValue = valueStr;

                array.Add(shpAttr);
            }
            reader.Close();

            CommonData.ArrayShpAttr arrayValue;
            arrayValue.arrayData = new CommonData.ShpAttr[array.Count];
            for (int i = 0; i < array.Count; i++)
            {
                arrayValue.arrayData[i] = (CommonData.ShpAttr)array[i];
            }
            arrayValue.arraySize = array.Count;

            return arrayValue;
        }
        /// <summary>
        /// 查询矢量数据--SHP与SHX文件
        /// </summary>
        /// <param name="selectQuery">操作的SQL语句</param>
        /// <returns>ShpShxData</returns>	
        public CommonData.ShpShxData QueryShpShxData(string selectQuery, string SqlConString)
        {
            CommonData.ShpShxData ret;
            ret = new CommonData.ShpShxData();

            // Only the first row is used: column 0 holds the SHP bytes and column 1 the SHX bytes.
            // With no row, ret keeps the field values of a freshly created ShpShxData.
            SqlDataReader reader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);

            try
            {
                if (reader.Read())
                {
                    // SqlBinary.Value throws SqlNullValueException when the column is NULL.
                    ret.ShpFile = reader.GetSqlBinary(0).Value;

                    ret.ShxFile = reader.GetSqlBinary(1).Value;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The reader is closed on every path, including when reading a binary column
                // throws.
                reader.Close();
            }

            return ret;
        }
        /// <summary>
        /// 查询矢量数据--SHP与SHX文件--数据库为Oracle
        /// </summary>
        /// <param name="selectQuery">操作的SQL语句</param>
        /// <returns>ShpShxData</returns>	
        public CommonData.ShpShxData QueryShpShxDataOrcl(string name, string selectQuery, string SqlConString)
        {
            CommonData.ShpShxData ret;
            ret = new CommonData.ShpShxData();

            // The procedure takes the name as input and hands its rows back through the output
            // cursor mc. Those cursor rows are what the reader below walks.
            OracleParameter[] parms = {
                new OracleParameter("v_name",OracleType.VarChar,50),
				new OracleParameter("mc",OracleType.Cursor)};
            // i moves from v_name at index 0 to mc at index 1, so the name is set as the value and
            // the cursor is marked as output.
            int i = 0;
            parms[i++].Value = name;
            parms[i].Direction = ParameterDirection.Output;

            Int64 fileSize = 0;

            OracleDataReader reader = OracleHelper.ExecuteReader(SqlConString, CommandType.StoredProcedure, selectQuery, parms);

            try
            {
                if (reader.Read())
                {
                    // GetBytes with a null buffer returns the column's total length, which sizes
                    // the array, and the second call copies the whole value. Example: a 1,024-byte
                    // SHP gives fileSize 1024, a 1,024-byte array and one 1,024-byte copy. The int
                    // cast limits each file to int.MaxValue bytes.
                    fileSize = reader.GetBytes(0, 0, null, 0, 0);
                    ret.ShpFile = new Byte[fileSize];
                    reader.GetBytes(0, 0, ret.ShpFile, 0, (int)fileSize);

                    // The same two-step read runs for column 1, the SHX file, reusing fileSize.
                    fileSize = reader.GetBytes(1, 0, null, 0, 0);
                    ret.ShxFile = new Byte[fileSize];
                    reader.GetBytes(1, 0, ret.ShxFile, 0, (int)fileSize);

                }
            }
            finally
            {
                reader.Close();
            }

            return ret;
        }
        /// <summary>
        /// 增加矢量数据记录
        /// </summary>
        /// <param name="selectQuery">存储过程名称或者传SQL语句</param>
        /// <param name="shpData">参数</param>
        /// <returns>bool</returns>	
        public bool AddShpData(string selectQuery, CommonData.ShpData shpData, string SqlConString)
        {
            // The ten parameters are the name, the bounding box as minimum and maximum x, y and z,
            // and the SHP and SHX bytes. Here id is Int, whereas AddVectorTree declares it BigInt.
            SqlParameter spID = new SqlParameter();
            spID.ParameterName = "id";
            spID.SqlDbType = SqlDbType.Int;

            SqlParameter spname = new SqlParameter();
            spname.ParameterName = "name";
            spname.SqlDbType = SqlDbType.VarChar;
            spname.Size = 50;
            spname.Value = shpData.name;

            SqlParameter spminx = new SqlParameter();
            spminx.ParameterName = "minx";
            // SqlDbType.Float is SQL Server's 8-byte float, matching the double range of the
            // coordinates.
            spminx.SqlDbType = SqlDbType.Float;
            spminx.Value = shpData.minX;

            SqlParameter spminy = new SqlParameter();
            spminy.ParameterName = "miny";
            spminy.SqlDbType = SqlDbType.Float;
            spminy.Value = shpData.minY;

            SqlParameter spminz = new SqlParameter();
            spminz.ParameterName = "minz";
            spminz.SqlDbType = SqlDbType.Float;
            spminz.Value = shpData.minZ;

            SqlParameter spmaxx = new SqlParameter();
            spmaxx.ParameterName = "maxx";
            spmaxx.SqlDbType = SqlDbType.Float;
            spmaxx.Value = shpData.maxX;

            SqlParameter spmaxy = new SqlParameter();
            spmaxy.ParameterName = "maxy";
            spmaxy.SqlDbType = SqlDbType.Float;
            spmaxy.Value = shpData.maxY;

            SqlParameter spmaxz = new SqlParameter();
            spmaxz.ParameterName = "maxz";
            spmaxz.SqlDbType = SqlDbType.Float;
            spmaxz.Value = shpData.maxZ;

            SqlParameter spshp = new SqlParameter();
            spshp.ParameterName = "SHP";
            spshp.SqlDbType = SqlDbType.Image;
            spshp.Value = shpData.shp;

            SqlParameter spshx = new SqlParameter();
            spshx.ParameterName = "SHX";
            spshx.SqlDbType = SqlDbType.Image;
            spshx.Value = shpData.shx;


            SqlParameter[] parms = { spID, spname, spminx, spminy, spminz, spmaxx, spmaxy, spmaxz, spshp, spshx };

            // As in AddVectorTree, errors reach the caller, and true means only that no exception
            // occurred.
            SqlHelper.ExecuteNonQuery(new SqlConnection(SqlConString), CommandType.StoredProcedure, selectQuery, parms);

            return true;
        }
        /// <summary>
        /// 增加矢量数据记录--Oracle数据库
        /// </summary>
        /// <param name="selectQuery">存储过程名称或者传SQL语句</param>
        /// <param name="shpData">参数</param>
        /// <returns>bool</returns>	
        public bool AddShpDataOrcl(string selectQuery, CommonData.ShpData shpData, string SqlConString)
        {
            OracleConnection conn = new OracleConnection(SqlConString);
            // The connection is opened and the transaction started before the try, so failures
            // here reach the caller instead of producing false.
            conn.Open();
            OracleTransaction tran = conn.BeginTransaction();

            OracleCommand cmd = new OracleCommand("", conn);
            cmd.Transaction = tran;

            bool ret = false;

            try
            {
                // The LOBs are created through cmd, so they belong to this connection and
                // transaction, which the procedure call then reuses. CommandText, CommandType and
                // Parameters are reset afterwards so nothing from the LOB setup carries over.
                OracleLob shpLob = mCoreMethod.CreateTempLob(cmd);
                OracleLob shxLob = mCoreMethod.CreateTempLob(cmd);

                cmd.CommandText = selectQuery;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Clear();

                // These names carry the v_ prefix and must match the Oracle procedure's argument
                // names.
                cmd.Parameters.Add("v_name", OracleType.VarChar, 50);
                cmd.Parameters["v_name"].Value = shpData.name;

                cmd.Parameters.Add("v_minx", OracleType.Float);
                cmd.Parameters["v_minx"].Value = shpData.minX;

                cmd.Parameters.Add("v_miny", OracleType.Float);
                cmd.Parameters["v_miny"].Value = shpData.minY;

                cmd.Parameters.Add("v_minz", OracleType.Float);
                cmd.Parameters["v_minz"].Value = shpData.minZ;

                cmd.Parameters.Add("v_maxx", OracleType.Float);
                cmd.Parameters["v_maxx"].Value = shpData.maxX;

                cmd.Parameters.Add("v_maxy", OracleType.Float);
                cmd.Parameters["v_maxy"].Value = shpData.maxY;

                cmd.Parameters.Add("v_maxz", OracleType.Float);
                cmd.Parameters["v_maxz"].Value = shpData.maxZ;

                cmd.Parameters.Add("v_shp", OracleType.Blob);
                // The whole shp array is written from offset 0 inside one batch. A null shp throws
                // at Length and ends up in the catch.
                shpLob.BeginBatch(OracleLobOpenMode.ReadWrite);
                shpLob.Write(shpData.shp, 0, shpData.shp.Length);
                shpLob.EndBatch();
                cmd.Parameters["v_shp"].Value = shpLob;

                cmd.Parameters.Add("v_shx", OracleType.Blob);
                shxLob.BeginBatch(OracleLobOpenMode.ReadWrite);
                shxLob.Write(shpData.shx, 0, shpData.shx.Length);
                shxLob.EndBatch();
                cmd.Parameters["v_shx"].Value = shxLob;

                cmd.ExecuteNonQuery();

                // The commit runs only after the procedure succeeds, and ret becomes true only
                // after the commit.
                tran.Commit();

                ret = true;
            }
            catch (Exception)
            {
                // Any failure inside the try, from LOB creation through the commit, is rolled back
                // and returns false, and the exception is not rethrown.
                tran.Rollback();
            }
            finally
            {
                // Once the try has been entered, the connection is closed on every path.
                cmd.Connection.Close();
            }

            return ret;
        }
    }
}
