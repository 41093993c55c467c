/*
 * Reads and writes pictures and block files as binary rows on SQL Server and Oracle. On SQL
 * Server, writes send Image parameters through SqlHelper and reads take the first row from a
 * reader. On Oracle, reads go through procedures that return a cursor, and writes use either a
 * DataAdapter with a generated insert or a temporary LOB inside a transaction. The CoreMethod
 * field is used only to create that LOB. Results come back as MDTwohalfDDataAndName objects, byte
 * arrays or success flags.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
using DBCore;
using SDE.CommonData;

namespace SDE
{
    /// <summary>
    /// 处理二维化图片的逻辑处理类
    /// </summary>
    public class TwohalfdLogic
    {
        /// <summary>
        /// Its CreateTempLob is called only from AddTwohalfDDataOrcl, with the command already
        /// bound to the open transaction.
        /// </summary>
        private CoreMethod mCoreMethod = new CoreMethod();

        public TwohalfdLogic()
        {
        }

        /// <summary>
        /// 从数据库SQL server中读取二维化图片
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public MDTwohalfDDataAndName QueryMetaTwohalfdata(string selectQuery, string SqlConString)
        {
            MDTwohalfDDataAndName mDTwohalfData = new MDTwohalfDDataAndName();

            SqlDataReader sqlDataReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);
            // A null reader gives back an object whose fields keep their defaults.
            if (sqlDataReader == null)
            {
                return mDTwohalfData;
            }

            try
            {
                if (sqlDataReader.Read())
                {
                    // The bytes come from column 0 of the first row. SqlBinary.Value throws on
                    // NULL, and the catch absorbs it, which also skips the name.
                    mDTwohalfData.filedata = sqlDataReader.GetSqlBinary(0).Value;
                }
                // This runs even when Read found no row; the indexer then throws and the catch
                // leaves picname unset. The result must have a column called name.
                mDTwohalfData.picname = sqlDataReader["name"].ToString();
            }
            catch (System.Exception eSql)
            {
            }
            finally
            {
                sqlDataReader.Close();
            }

            return mDTwohalfData;
        }

        /// <summary>
        /// 把外部的二维化图片存入数据库SQLserver中SDE
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="mDTwohalfData"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public bool AddMetadataTwohalfD(string selectQuery, MDTwohalfDDataAndName mDTwohalfData, string SqlConString)
        {
            //构造sqlcluster参数集合
            SqlParameter paraId = new SqlParameter();
            // id is typed but given no value; name is VarChar(50), and file_data sends the whole
            // byte array as Image.
            paraId.ParameterName = "id";
            paraId.SqlDbType = SqlDbType.Int;

            SqlParameter paraName = new SqlParameter();
            paraName.ParameterName = "name";
            paraName.SqlDbType = SqlDbType.VarChar;
            paraName.Size = 50;
            paraName.Value = mDTwohalfData.picname;

            SqlParameter paraFiledata = new SqlParameter();
            paraFiledata.ParameterName = "file_data";
            paraFiledata.SqlDbType = SqlDbType.Image;
            paraFiledata.Value = mDTwohalfData.filedata;

            SqlParameter[] parameters = { paraId, paraName, paraFiledata };
            // Returns true whenever this call returns; an execution error throws to the caller.
            SqlHelper.ExecuteNonQuery(new SqlConnection(SqlConString), CommandType.StoredProcedure, selectQuery, parameters);

            return true;
        }

        /// <summary>
        /// 把外部的图块文件存入数据库SQLserver中SDE
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="layerTwohalfDData"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public bool AddTwohalfDData(string selectQuery, LayerTwohalfDData layerTwohalfDData, string SqlConString)
        {
            //构造sqlcluster参数集合
            SqlParameter paraId = new SqlParameter();
            // Same shape as AddMetadataTwohalfD, with the block name in place of the picture name,
            // capped at 50 characters.
            paraId.ParameterName = "id";
            paraId.SqlDbType = SqlDbType.Int;

            SqlParameter paraName = new SqlParameter();
            paraName.ParameterName = "blockname";
            paraName.SqlDbType = SqlDbType.VarChar;
            paraName.Size = 50;
            paraName.Value = layerTwohalfDData.blockName;

            SqlParameter paraFiledata = new SqlParameter();
            paraFiledata.ParameterName = "file_data";
            paraFiledata.SqlDbType = SqlDbType.Image;
            paraFiledata.Value = layerTwohalfDData.filedata;

            SqlParameter[] parameters = { paraId, paraName, paraFiledata };
            // Errors are not caught, so reaching the return means the procedure ran.
            SqlHelper.ExecuteNonQuery(new SqlConnection(SqlConString), CommandType.StoredProcedure, selectQuery, parameters);

            return true;
        }

        /// <summary>
        /// 从数据库ORACLE中读取二维化图片
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="name"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public byte[] QueryTwohalfdataOrcl(string selectQuery, string name, string SqlConString)
        {
            byte[] twohalfdata = null;
            // v_name is declared VarChar(30) here, against 50 in CommonLogic.QueryDataFNOrcl.
            OracleParameter[] parameters = { 
										   new OracleParameter("v_name", OracleType.VarChar, 30), 
										   new OracleParameter("mc", OracleType.Cursor)
									   };
            int i = 0;
            // i++ puts the name on the first parameter, and the next line marks the second, the mc
            // cursor, as output.
            parameters[i++].Value = name;
            parameters[i].Direction = ParameterDirection.Output;
            long size = 0;
            OracleDataReader oracleDataReader = OracleHelper.ExecuteReader(SqlConString, CommandType.StoredProcedure, selectQuery, parameters);
            try
            {
                if (oracleDataReader.Read())
                {
                    // A null buffer makes GetBytes return the field length, which sizes the array
                    // before the call that copies the bytes.
                    size = oracleDataReader.GetBytes(0, 0, null, 0, 0);
                    twohalfdata = new byte[(int)size];
                    oracleDataReader.GetBytes(0, 0, twohalfdata, 0, (int)size);
                }
            }
            finally
            {
                // There is no catch: the reader is closed and any error reaches the caller. With
                // no row the result is null.
                oracleDataReader.Close();
            }
            return twohalfdata;
        }

        /// <summary>
        /// 从数据库ORACLE中读取二维化图片
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="selectQuery1"></param>
        /// <param name="indexID"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public MDTwohalfDDataAndName QueryMetaTwohalfdataOrcl(string selectQuery, string selectQuery1, int indexID, string SqlConString)
        {
            // Two procedure calls fill this one object. selectQuery supplies the bytes and
            // selectQuery1 supplies the name, and both use the same indexID.
            MDTwohalfDDataAndName mDTwohalfDataAndName = new MDTwohalfDDataAndName();

            OracleParameter[] parameters1 = { 
										   new OracleParameter("v_id", OracleType.Number), 
										   new OracleParameter("mc", OracleType.Cursor)
									   };
            int i = 0;
            parameters1[i++].Value = indexID;
            parameters1[i].Direction = ParameterDirection.Output;
            long size = 0;
            // First call: the bytes come from column 0 of the first cursor row and stay null when
            // there is no row.
            OracleDataReader oracleDataReader1 = OracleHelper.ExecuteReader(SqlConString, CommandType.StoredProcedure, selectQuery, parameters1);
            try
            {
                if (oracleDataReader1.Read())
                {
                    size = oracleDataReader1.GetBytes(0, 0, null, 0, 0);
                    mDTwohalfDataAndName.filedata = new byte[(int)size];
                    oracleDataReader1.GetBytes(0, 0, mDTwohalfDataAndName.filedata, 0, (int)size);
                }
            }
            finally
            {
                oracleDataReader1.Close();
            }

            //获取二维图片的名称
            OracleParameter[] parameters2 = { 
										   new OracleParameter("v_id", OracleType.Number), 
										   new OracleParameter("mc", OracleType.Cursor)
									   };
            // A new parameter array is built for the second call rather than reusing parameters1.
            int j = 0;
            parameters2[j++].Value = indexID;
            parameters2[j].Direction = ParameterDirection.Output;
            // Second call: the name is read by column name from the first row. With no row,
            // picname stays unset while filedata keeps what the first call read.
            OracleDataReader oracleDataReader2 = OracleHelper.ExecuteReader(SqlConString, CommandType.StoredProcedure, selectQuery1, parameters2);
            if (oracleDataReader2.Read())
            {
                mDTwohalfDataAndName.picname = oracleDataReader2["name"].ToString();
                oracleDataReader2.Close();
            }
            else
            {
                oracleDataReader2.Close();
            }

            return mDTwohalfDataAndName;
        }

        /// <summary>
        /// 把二维化图片存入数据库orcl中SDE
        /// </summary>
        /// <param name="selectQuery"></param>
        /// <param name="mDTwohalfData"></param>
        /// <param name="SqlConString"></param>
        /// <returns></returns>
        public bool AddMetadataTwohalfDOrcl(string selectQuery, MDTwohalfDDataAndName mDTwohalfData, string SqlConString)
        {
            //构造sqlcluster参数集合
            OracleConnection conn = new OracleConnection(SqlConString);
            // selectQuery becomes the adapter's select command and must return the id, name and
            // file_data columns, because the new row below sets them by name.
            OracleDataAdapter da = new OracleDataAdapter(selectQuery, conn);
            // OracleCommandBuilder derives the insert command from that select when Update runs.
            OracleCommandBuilder cb = new OracleCommandBuilder(da);

            DataSet ds = new DataSet();
            // Fill opens and closes the connection itself and loads the existing rows into the
            // named table; it sits outside the try, so its errors reach the caller.
            da.Fill(ds, "BASE_METADATA_twohalfdata");
            DataRow objDR = ds.Tables["BASE_METADATA_twohalfdata"].NewRow();
            // Every inserted row gets the literal id 1.
            objDR["id"] = 1;
            objDR["name"] = mDTwohalfData.picname;
            objDR["file_data"] = mDTwohalfData.filedata;
            ds.Tables["BASE_METADATA_twohalfdata"].Rows.Add(objDR);
            bool result = false;
            try
            {
                // Update sends the one added row through the generated insert; any failure leaves
                // result false.
                da.Update(ds, "BASE_METADATA_twohalfdata");
                result = true;
            }
            catch (System.Exception e)
            {
            }
            finally
            {
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 把图块文件存入数据库orcl中SDE
        /// </summary>
        public bool AddTwohalfDDataOrcl(string selectQuery, LayerTwohalfDData layerTwohalfDData, string SqlConString)
        {
           //构造sqlcluster参数集合
            OracleConnection conn = new OracleConnection(SqlConString);
            // Open and BeginTransaction run before the try, so their errors reach the caller
            // without a rollback.
            conn.Open();
            OracleTransaction trans = conn.BeginTransaction();
            OracleCommand cmd = new OracleCommand("", conn);
            cmd.Transaction = trans;
            bool result = false;

            try
            {
                // The LOB is made while the command text is still empty, and the same command is
                // then reused for the procedure call.
                OracleLob tempLob =  mCoreMethod.CreateTempLob(cmd);

                // insert statement
                cmd.CommandText = selectQuery;
                cmd.CommandType = CommandType.StoredProcedure;
                // Clears any parameters already on the command before v_blockname and v_file are
                // added.
                cmd.Parameters.Clear();
                cmd.Parameters.Add("v_blockname", OracleType.VarChar, 30);//数据库增加字段
                cmd.Parameters["v_blockname"].Value = layerTwohalfDData.blockName;
                // BLOB parameter
                cmd.Parameters.Add("v_file", OracleType.Blob);
                // populate the lob value with some bytes
                tempLob.BeginBatch(OracleLobOpenMode.ReadWrite);
                // A null filedata throws here; the catch rolls back and the method returns false.
                tempLob.Write(layerTwohalfDData.filedata, 0, layerTwohalfDData.filedata.Length);
                tempLob.EndBatch();
                cmd.Parameters["v_file"].Value = tempLob;
                // insert a row to the table
                cmd.ExecuteNonQuery();
                // Commit follows a successful call; any earlier exception rolls the transaction
                // back instead.
                trans.Commit();

                result = true;
            }
            catch (System.Exception eCluster)
            {
                trans.Rollback();
            }
            finally
            {
                // cmd.Connection is conn, so the connection is closed after either outcome.
                cmd.Connection.Close();
            }

            return result;
        }
    }
}
