/*
 * Reads and writes terrain grid data through two parallel sets of methods: one over SQL Server via
 * DBCore.SqlHelper, and one over Oracle via DBCore.OracleHelper or direct OracleCommand use. The
 * data covers bounding boxes, per-grid elevation and image blobs, grid metadata and a single
 * load-space number. Each method takes the query text or stored-procedure name and the connection
 * string from the caller, so the class keeps no connection state between calls. Readers map result
 * columns to CommonData structures, by ordinal on SQL Server and mostly by column name on Oracle.
 * Most SQL Server writers let exceptions reach the caller and return true otherwise, while every
 * Oracle writer runs inside its own transaction and reports failure as false after a rollback.
 */
using System;
using System.Text;

namespace SDE
{
	/// <summary>
	/// Apart from mCoreMethod the instance holds nothing, so the same object can be pointed at
	/// different databases call by call through the connection-string argument.
	/// </summary>
	public class TerrainLogic
	{
		/// <summary>
		/// Used only by the Oracle write methods, each of which asks it for the temporary LOB that
		/// carries the blob parameter; no SQL Server method touches it.
		/// </summary>
		DBCore.CoreMethod mCoreMethod = new DBCore.CoreMethod();
		public TerrainLogic()
		{
		}

		#region 用SqlClient操作数据库
		/// <summary>
		/// 查询数据
		/// </summary>
		/// <param name="selectQuery"></param>
		/// <returns></returns>
		public CommonData.MinMaxPoint QueryMinMax(string selectQuery,string SqlConString)
		{
			// The reader comes back already executed, and the six bounds are read by position as
			// minX, minY, minZ, maxX, maxY, maxZ; GetDouble does no conversion, so each column
			// must be a SQL float or it throws InvalidCastException.
			System.Data.SqlClient.SqlDataReader dataReader = DBCore.SqlHelper.ExecuteReader(SqlConString,System.Data.CommandType.Text,selectQuery);
			CommonData.MinMaxPoint minMaxPoint = new CommonData.MinMaxPoint();
			try
			{
				// Only the first row is used; with no row the returned object keeps the values it
				// was constructed with, which the caller cannot tell apart from stored bounds.
				if (dataReader.Read() == true)
				{
					// Each double is narrowed to float, keeping about seven significant digits:
					// 4312345.678 becomes 4312345.5.
					minMaxPoint.minX = (float)dataReader.GetDouble(0);
					minMaxPoint.minY = (float)dataReader.GetDouble(1);
					minMaxPoint.minZ = (float)dataReader.GetDouble(2);
					minMaxPoint.maxX = (float)dataReader.GetDouble(3);
					minMaxPoint.maxY = (float)dataReader.GetDouble(4);
					minMaxPoint.maxZ = (float)dataReader.GetDouble(5);
				}
			}
			catch(Exception e)
			{
				// throw; rethrows with the original stack trace, and the finally block below still
				// closes the reader on that path.
				throw;
			}
			finally
			{
				dataReader.Close();
			}
			return minMaxPoint;
		}
		/// <summary>
		/// 查总的高程信息
		/// </summary>
		/// <param name="selectQuery"></param>
		/// <param name="SqlConString"></param>
		/// <returns></returns>
		public CommonData.ArrayDemBox QueryAllDemBox(string selectQuery,string SqlConString)
		{
			// Each row is one grid: a string name in column 0 followed by its six bounds as
			// doubles in columns 1 through 6.
			System.Data.SqlClient.SqlDataReader dataReader = DBCore.SqlHelper.ExecuteReader(SqlConString,System.Data.CommandType.Text,selectQuery);
			// Rows go into an ArrayList first because their number is unknown until the reader is
			// exhausted.
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			try
			{
				// Read is called until it returns false, so every row of the result is consumed
				// before the reader is closed.
				while(dataReader.Read() == true)
				{
					CommonData.DemBox demBox = new CommonData.DemBox();
					// GetString throws when the name column is NULL, which aborts the whole call
					// after the finally block has closed the reader.
					demBox.name = dataReader.GetString(0);
					demBox.minX = (float)dataReader.GetDouble(1);
					demBox.minY = (float)dataReader.GetDouble(2);
					demBox.minZ = (float)dataReader.GetDouble(3);
					demBox.maxX = (float)dataReader.GetDouble(4);
					demBox.maxY = (float)dataReader.GetDouble(5);
					demBox.maxZ = (float)dataReader.GetDouble(6);
					list.Add(demBox);
				}
			}
			catch(Exception e)
			{
				throw;
			}
			finally
			{
				dataReader.Close();
			}
			// The typed array is built only after the reader is closed; with no rows the result
			// holds an empty array and arraySize 0 rather than a null array.
			CommonData.ArrayDemBox arrayDemBox = new CommonData.ArrayDemBox();
			arrayDemBox.arrayData = new CommonData.DemBox[list.Count];
			for(int i=0;i<list.Count;i++)
			{
				arrayDemBox.arrayData[i] = (CommonData.DemBox)list[i];
			}
			// arraySize always equals arrayData.Length, so three rows give a three-element array
			// and arraySize 3.
			arrayDemBox.arraySize = list.Count;
			return arrayDemBox;
		}
		/// <summary>
		/// 查询波浪域的可视化路径
		/// </summary>
		/// <param name="indexId"></param>
		/// <param name="mFldDOMData"></param>
		/// <param name="selectQuery"></param>
		/// <param name="SqlConString"></param>
		/// <returns></returns>
		public byte[] QueryWaveDomOutDB(long indexId,string mFldDOMData,string selectQuery,string SqlConString)
		{
			// Stays null when the cursor returns no row, so callers must check for null before
			// using the bytes.
			byte[] byteData = null;
			// Three parameters in fixed order: the grid id as a number, the field name as a string
			// of up to 30 characters, and a cursor through which the stored procedure hands back
			// its rows.
			System.Data.OracleClient.OracleParameter[] parms ={
			            new System.Data.OracleClient.OracleParameter("v_demid",System.Data.OracleClient.OracleType.Number),
			            new System.Data.OracleClient.OracleParameter("v_fieldname",System.Data.OracleClient.OracleType.VarChar,30),
						new System.Data.OracleClient.OracleParameter("mc",System.Data.OracleClient.OracleType.Cursor)};
			// i advances through 0 and 1 for the two inputs and stops at 2, so the Output
			// direction lands on the cursor parameter.
			int i=0;parms[i++].Value=indexId;
			parms[i++].Value=mFldDOMData;
			parms[i].Direction = System.Data.ParameterDirection.Output;
			long blobSize;
			// selectQuery is run as a stored procedure name through the Oracle helper, and
			// SqlConString is used as the Oracle connection string.
			System.Data.OracleClient.OracleDataReader rdr = DBCore.OracleHelper.ExecuteReader(SqlConString,System.Data.CommandType.StoredProcedure,selectQuery,parms);
			try
			{
				if(rdr.Read())
				{
					// With a null buffer, GetBytes returns the full length of the blob in column 0
					// without copying; the array is sized to that length and filled by a second
					// call starting at offset 0.
					blobSize=rdr.GetBytes(0,0,null,0,0);
					byteData = new byte[blobSize];
					rdr.GetBytes(0,0,byteData,0,(int)blobSize);
				}
			}
			finally
			{
				rdr.Close();
			}
			return byteData;
		}
		/// <summary>
		/// 查询DEM和DOM数据
		/// </summary>
		/// <param name="selectQuery"></param>
		/// <returns></returns>
		public CommonData.DemDomData QueryDemDomData(string selectQuery,string SqlConString)
		{
			// Two binary columns are expected in the first row: column 0 goes to demFile and
			// column 1 to domFile; with no row both keep their constructed values.
			CommonData.DemDomData demDomData = new CommonData.DemDomData();
			System.Data.SqlClient.SqlDataReader dataReader = DBCore.SqlHelper.ExecuteReader(SqlConString,System.Data.CommandType.Text,selectQuery);
			try
			{
				if(dataReader.Read())
				{
					// SqlBinary.Value throws SqlNullValueException when the column is NULL, so a
					// row with a missing image makes the call fail rather than return an empty
					// array.
					demDomData.demFile = dataReader.GetSqlBinary(0).Value;
					demDomData.domFile = dataReader.GetSqlBinary(1).Value;
				}
			}
			catch(Exception e)
			{
				throw;
			}
			finally
			{
				dataReader.Close();
			}
			return demDomData;
		}
		/// <summary>
		/// 查询DEM和DOM数据
		/// </summary>
		/// <param name="selectQuery"></param>
		/// <returns></returns>
		public CommonData.MultDemDomData QueryMultDemDomData(string selectQuery,string SqlConString)
		{
			// Up to four rows are read, each with a DEM blob in column 0 and a DOM blob in column
			// 1; the n-th row fills the n-th slot in the order 00, 01, 10, 11, so the query's row
			// order decides which grid lands in which slot.
			CommonData.MultDemDomData demDomData = new CommonData.MultDemDomData();
			System.Data.SqlClient.SqlDataReader dataReader = DBCore.SqlHelper.ExecuteReader(SqlConString,System.Data.CommandType.Text,selectQuery);
			try
			{
				if(dataReader.Read())
				{
					demDomData.demFile00 = dataReader.GetSqlBinary(0).Value;
					demDomData.domFile00 = dataReader.GetSqlBinary(1).Value;
				}
				// Each Read is tried on its own, so once the reader runs out the later slots stay
				// as constructed: a two-row result fills 00 and 01 only. Rows after the fourth are
				// never read.
				if(dataReader.Read())
				{
					demDomData.demFile01 = dataReader.GetSqlBinary(0).Value;
					demDomData.domFile01 = dataReader.GetSqlBinary(1).Value;
				}
				if(dataReader.Read())
				{
					demDomData.demFile10 = dataReader.GetSqlBinary(0).Value;
					demDomData.domFile10 = dataReader.GetSqlBinary(1).Value;
				}
				if(dataReader.Read())
				{
					demDomData.demFile11 = dataReader.GetSqlBinary(0).Value;
					demDomData.domFile11 = dataReader.GetSqlBinary(1).Value;
				}
			}
			catch(Exception e)
			{
				throw;
			}
			finally
			{
				dataReader.Close();
			}
			return demDomData;
		}
		/// <summary>
		/// Reads grid metadata from the first row of a SQL Server query; with no row the returned
		/// object keeps its constructed values.
		/// </summary>
		public CommonData.DemMetaData QueryDemMetaDataData(string selectQuery,string SqlConString)
		{
			// Columns are read by position: name, grade count, column count, row count, then
			// lower-left x, lower-left y and cell size.
			System.Data.SqlClient.SqlDataReader dataReader = DBCore.SqlHelper.ExecuteReader(SqlConString,System.Data.CommandType.Text,selectQuery);
			CommonData.DemMetaData demMetaData = new CommonData.DemMetaData();
			try
			{
				if(dataReader.Read())
				{
					demMetaData.name = dataReader.GetString(0);
					// GetInt32 and GetInt64 do not convert, so columns 1 to 3 must be SQL int,
					// bigint and bigint or the read throws InvalidCastException.
					demMetaData.gradeNum = dataReader.GetInt32(1);
					demMetaData.cols = dataReader.GetInt64(2);
					demMetaData.rows = dataReader.GetInt64(3);
					// The three geometry values are doubles narrowed to float, with the same loss
					// of digits as in QueryMinMax.
					demMetaData.xllCorner = (float)dataReader.GetDouble(4);
					demMetaData.yllCorner = (float)dataReader.GetDouble(5);
					demMetaData.cellSize = (float)dataReader.GetDouble(6);
				}
			}
			catch(Exception e)
			{
				throw;
			}
			finally
			{
				dataReader.Close();
			}
			return demMetaData;
		}
		/// <summary>
		/// Same layout and rules as QueryDemMetaDataData, plus xbian and ybian read from bigint
		/// columns 7 and 8.
		/// </summary>
		public CommonData.DemMetaDataA QueryDemMetaDataDataA(string selectQuery,string SqlConString)
		{
			System.Data.SqlClient.SqlDataReader dataReader = DBCore.SqlHelper.ExecuteReader(SqlConString,System.Data.CommandType.Text,selectQuery);
			CommonData.DemMetaDataA demMetaData = new CommonData.DemMetaDataA();
			try
			{
				if(dataReader.Read())
				{
					demMetaData.name = dataReader.GetString(0);
					demMetaData.gradeNum = dataReader.GetInt32(1);
					demMetaData.cols = dataReader.GetInt64(2);
					demMetaData.rows = dataReader.GetInt64(3);
					demMetaData.xllCorner = (float)dataReader.GetDouble(4);
					demMetaData.yllCorner = (float)dataReader.GetDouble(5);
					demMetaData.cellSize = (float)dataReader.GetDouble(6);
					demMetaData.xbian = dataReader.GetInt64(7);
					demMetaData.ybian = dataReader.GetInt64(8);
				}
			}
			catch(Exception e)
			{
				throw;
			}
			finally
			{
				dataReader.Close();
			}
			return demMetaData;
		}
		/// <summary>
		/// This returns 0 when the query yields no row, so a stored 0 and a missing value look
		/// the same.
		/// </summary>
		public float QueryLoadSpace(string selectQuery,string SqlConString)
		{
			// Only column 0 of the first row is read, and it must be a SQL float because GetDouble
			// performs no conversion.
			System.Data.SqlClient.SqlDataReader dataReader = DBCore.SqlHelper.ExecuteReader(SqlConString,System.Data.CommandType.Text,selectQuery);
			float v = 0;
			try
			{
				if (dataReader.Read() == true)
				{
					v = (float)dataReader.GetDouble(0);
				}
			}
			catch(Exception e)
			{
				throw;
			}
			finally
			{
				dataReader.Close();
			}
			return v;
		}
		//插入数据
		public bool AddDemData(string selectQuery,CommonData.DemData demData,string SqlConString)
		{
			// Ten parameters are sent to the stored procedure named by selectQuery; their names
			// and SQL types must match the ones that procedure declares.
			System.Data.SqlClient.SqlParameter parameter1 = new System.Data.SqlClient.SqlParameter();
			parameter1.ParameterName = "dem_id";
			parameter1.SqlDbType = System.Data.SqlDbType.BigInt;

			// grid_name has Size 50, so a longer name is cut to 50 characters when the parameter
			// is sent.
			System.Data.SqlClient.SqlParameter parameter2 = new System.Data.SqlClient.SqlParameter();
			parameter2.ParameterName = "grid_name";
			parameter2.SqlDbType = System.Data.SqlDbType.VarChar;
			parameter2.Size = 50;
			parameter2.Value = demData.name;

			System.Data.SqlClient.SqlParameter parameter3 = new System.Data.SqlClient.SqlParameter();
			parameter3.ParameterName = "layer";
			parameter3.SqlDbType = System.Data.SqlDbType.Int;
			parameter3.Value = demData.layer;

			System.Data.SqlClient.SqlParameter parameter4 = new System.Data.SqlClient.SqlParameter();
			parameter4.ParameterName = "minx";
			// The float fields are widened to double for the SQL float parameters, so no precision
			// is lost on the way in.
			parameter4.SqlDbType = System.Data.SqlDbType.Float;
			parameter4.Value = demData.minX;

			System.Data.SqlClient.SqlParameter parameter5 = new System.Data.SqlClient.SqlParameter();
			parameter5.ParameterName = "miny";
			parameter5.SqlDbType = System.Data.SqlDbType.Float;
			parameter5.Value = demData.minY;

			System.Data.SqlClient.SqlParameter parameter6 = new System.Data.SqlClient.SqlParameter();
			parameter6.ParameterName = "minz";
			parameter6.SqlDbType = System.Data.SqlDbType.Float;
			parameter6.Value = demData.minZ;

			System.Data.SqlClient.SqlParameter parameter7 = new System.Data.SqlClient.SqlParameter();
			parameter7.ParameterName = "maxx";
			parameter7.SqlDbType = System.Data.SqlDbType.Float;
			parameter7.Value = demData.maxX;

			System.Data.SqlClient.SqlParameter parameter8 = new System.Data.SqlClient.SqlParameter();
			parameter8.ParameterName = "maxy";
			parameter8.SqlDbType = System.Data.SqlDbType.Float;
			parameter8.Value = demData.maxY;

			System.Data.SqlClient.SqlParameter parameter9 = new System.Data.SqlClient.SqlParameter();
			parameter9.ParameterName = "maxz";
			parameter9.SqlDbType = System.Data.SqlDbType.Float;
			parameter9.Value = demData.maxZ;

			System.Data.SqlClient.SqlParameter parameter10 = new System.Data.SqlClient.SqlParameter();
			parameter10.ParameterName = "file_dem";
			// The DEM file bytes travel as a single Image parameter.
			parameter10.SqlDbType = System.Data.SqlDbType.Image;
			parameter10.Value = demData.file_dem;

			System.Data.SqlClient.SqlParameter[] parameters = {parameter1,parameter2,parameter3,parameter4,parameter5,parameter6,parameter7,parameter8,parameter9,parameter10};
			// A new, unopened SqlConnection is handed to the helper; any exception from the
			// procedure propagates to the caller, so the true returned below only means that none
			// was thrown.
			DBCore.SqlHelper.ExecuteNonQuery(new System.Data.SqlClient.SqlConnection(SqlConString),System.Data.CommandType.StoredProcedure,selectQuery,parameters);
			return true;
		}
		//插入数据
		public bool AddDemData(string selectQuery,CommonData.DemDataWithID demData,string SqlConString)
		{
			// Identical to the overload above except that dem_id is bound to demData.id, so the
			// caller supplies the key.
			System.Data.SqlClient.SqlParameter parameter1 = new System.Data.SqlClient.SqlParameter();
			parameter1.ParameterName = "dem_id";
			parameter1.SqlDbType = System.Data.SqlDbType.BigInt;
			parameter1.Value = demData.id;

			System.Data.SqlClient.SqlParameter parameter2 = new System.Data.SqlClient.SqlParameter();
			parameter2.ParameterName = "grid_name";
			parameter2.SqlDbType = System.Data.SqlDbType.VarChar;
			parameter2.Size = 50;
			parameter2.Value = demData.name;

			System.Data.SqlClient.SqlParameter parameter3 = new System.Data.SqlClient.SqlParameter();
			parameter3.ParameterName = "layer";
			parameter3.SqlDbType = System.Data.SqlDbType.Int;
			parameter3.Value = demData.layer;

			System.Data.SqlClient.SqlParameter parameter4 = new System.Data.SqlClient.SqlParameter();
			parameter4.ParameterName = "minx";
			parameter4.SqlDbType = System.Data.SqlDbType.Float;
			parameter4.Value = demData.minX;

			System.Data.SqlClient.SqlParameter parameter5 = new System.Data.SqlClient.SqlParameter();
			parameter5.ParameterName = "miny";
			parameter5.SqlDbType = System.Data.SqlDbType.Float;
			parameter5.Value = demData.minY;

			System.Data.SqlClient.SqlParameter parameter6 = new System.Data.SqlClient.SqlParameter();
			parameter6.ParameterName = "minz";
			parameter6.SqlDbType = System.Data.SqlDbType.Float;
			parameter6.Value = demData.minZ;

			System.Data.SqlClient.SqlParameter parameter7 = new System.Data.SqlClient.SqlParameter();
			parameter7.ParameterName = "maxx";
			parameter7.SqlDbType = System.Data.SqlDbType.Float;
			parameter7.Value = demData.maxX;

			System.Data.SqlClient.SqlParameter parameter8 = new System.Data.SqlClient.SqlParameter();
			parameter8.ParameterName = "maxy";
			parameter8.SqlDbType = System.Data.SqlDbType.Float;
			parameter8.Value = demData.maxY;

			System.Data.SqlClient.SqlParameter parameter9 = new System.Data.SqlClient.SqlParameter();
			parameter9.ParameterName = "maxz";
			parameter9.SqlDbType = System.Data.SqlDbType.Float;
			parameter9.Value = demData.maxZ;

			System.Data.SqlClient.SqlParameter parameter10 = new System.Data.SqlClient.SqlParameter();
			parameter10.ParameterName = "file_dem";
			parameter10.SqlDbType = System.Data.SqlDbType.Image;
			parameter10.Value = demData.file_dem;

			System.Data.SqlClient.SqlParameter[] parameters = {parameter1,parameter2,parameter3,parameter4,parameter5,parameter6,parameter7,parameter8,parameter9,parameter10};
			DBCore.SqlHelper.ExecuteNonQuery(new System.Data.SqlClient.SqlConnection(SqlConString),System.Data.CommandType.StoredProcedure,selectQuery,parameters);
			return true;
		}

		//更新数据
		public bool UpdateNormalDomData(string gridName,string selectQuery,byte[] file,string SqlConString)
		{
			// grid_name is sized 30 here, not 50 as in the insert methods, so a name longer than
			// 30 characters is cut before it reaches the procedure.
			System.Data.SqlClient.SqlParameter parameter2 = new System.Data.SqlClient.SqlParameter();
			parameter2.ParameterName = "grid_name";
			parameter2.SqlDbType = System.Data.SqlDbType.VarChar;
			parameter2.Size = 30;
			parameter2.Value = gridName;

			System.Data.SqlClient.SqlParameter parameter10 = new System.Data.SqlClient.SqlParameter();
			// Only the grid name and this one image field, file_dom00, are sent; exceptions
			// propagate as in AddDemData.
			parameter10.ParameterName = "file_dom00";
			parameter10.SqlDbType = System.Data.SqlDbType.Image;
			parameter10.Value = file;


			System.Data.SqlClient.SqlParameter[] parameters = {parameter2,parameter10};
			DBCore.SqlHelper.ExecuteNonQuery(new System.Data.SqlClient.SqlConnection(SqlConString),System.Data.CommandType.StoredProcedure,selectQuery,parameters);
			return true;
		}
		public bool AddMetaDemData(string selectQuery,CommonData.DemMetaData terrainMeta,string SqlConString)
		{
			System.Data.SqlClient.SqlParameter parameter1 = new System.Data.SqlClient.SqlParameter();
			parameter1.ParameterName = "id";
			parameter1.SqlDbType = System.Data.SqlDbType.Int;

			// The metadata fields map to name, grade_num, ncols, nrows, xllcorner, yllcorner and
			// cellsize; ncols and nrows go as BigInt, in line with the Int64 reads in
			// QueryDemMetaDataData.
			System.Data.SqlClient.SqlParameter parameter2 = new System.Data.SqlClient.SqlParameter();
			parameter2.ParameterName = "name";
			parameter2.SqlDbType = System.Data.SqlDbType.VarChar;
			parameter2.Size = 50;
			parameter2.Value = terrainMeta.name;

			System.Data.SqlClient.SqlParameter parameter3 = new System.Data.SqlClient.SqlParameter();
			parameter3.ParameterName = "grade_num";
			parameter3.SqlDbType = System.Data.SqlDbType.Int;
			parameter3.Value = terrainMeta.gradeNum;

			System.Data.SqlClient.SqlParameter parameter4 = new System.Data.SqlClient.SqlParameter();
			parameter4.ParameterName = "ncols";
			parameter4.SqlDbType = System.Data.SqlDbType.BigInt;
			parameter4.Value = terrainMeta.cols;

			System.Data.SqlClient.SqlParameter parameter5 = new System.Data.SqlClient.SqlParameter();
			parameter5.ParameterName = "nrows";
			parameter5.SqlDbType = System.Data.SqlDbType.BigInt;
			parameter5.Value = terrainMeta.rows;


			System.Data.SqlClient.SqlParameter parameter6 = new System.Data.SqlClient.SqlParameter();
			parameter6.ParameterName = "xllcorner";
			parameter6.SqlDbType = System.Data.SqlDbType.Float;
			parameter6.Value = terrainMeta.xllCorner;

			System.Data.SqlClient.SqlParameter parameter7 = new System.Data.SqlClient.SqlParameter();
			parameter7.ParameterName = "yllcorner";
			parameter7.SqlDbType = System.Data.SqlDbType.Float;
			parameter7.Value = terrainMeta.yllCorner;

			System.Data.SqlClient.SqlParameter parameter8 = new System.Data.SqlClient.SqlParameter();
			parameter8.ParameterName = "cellsize";
			parameter8.SqlDbType = System.Data.SqlDbType.Float;
			parameter8.Value = terrainMeta.cellSize;

			System.Data.SqlClient.SqlParameter[] parameters = {parameter1,parameter2,parameter3,parameter4,parameter5,parameter6,parameter7,parameter8};
			DBCore.SqlHelper.ExecuteNonQuery(new System.Data.SqlClient.SqlConnection(SqlConString),System.Data.CommandType.StoredProcedure,selectQuery,parameters);
			return true;
		}
		/// <summary>
		/// Builds the same eight parameters as AddMetaDemData, then adds xbian and ybian as two
		/// further BigInt parameters.
		/// </summary>
		public bool AddMetaDemDataA(string selectQuery,CommonData.DemMetaDataA terrainMeta,string SqlConString)
		{
			System.Data.SqlClient.SqlParameter parameter1 = new System.Data.SqlClient.SqlParameter();
			parameter1.ParameterName = "id";
			parameter1.SqlDbType = System.Data.SqlDbType.Int;

			System.Data.SqlClient.SqlParameter parameter2 = new System.Data.SqlClient.SqlParameter();
			parameter2.ParameterName = "name";
			parameter2.SqlDbType = System.Data.SqlDbType.VarChar;
			parameter2.Size = 50;
			parameter2.Value = terrainMeta.name;

			System.Data.SqlClient.SqlParameter parameter3 = new System.Data.SqlClient.SqlParameter();
			parameter3.ParameterName = "grade_num";
			parameter3.SqlDbType = System.Data.SqlDbType.Int;
			parameter3.Value = terrainMeta.gradeNum;

			System.Data.SqlClient.SqlParameter parameter4 = new System.Data.SqlClient.SqlParameter();
			parameter4.ParameterName = "ncols";
			parameter4.SqlDbType = System.Data.SqlDbType.BigInt;
			parameter4.Value = terrainMeta.cols;

			System.Data.SqlClient.SqlParameter parameter5 = new System.Data.SqlClient.SqlParameter();
			parameter5.ParameterName = "nrows";
			parameter5.SqlDbType = System.Data.SqlDbType.BigInt;
			parameter5.Value = terrainMeta.rows;


			System.Data.SqlClient.SqlParameter parameter6 = new System.Data.SqlClient.SqlParameter();
			parameter6.ParameterName = "xllcorner";
			parameter6.SqlDbType = System.Data.SqlDbType.Float;
			parameter6.Value = terrainMeta.xllCorner;

			System.Data.SqlClient.SqlParameter parameter7 = new System.Data.SqlClient.SqlParameter();
			parameter7.ParameterName = "yllcorner";
			parameter7.SqlDbType = System.Data.SqlDbType.Float;
			parameter7.Value = terrainMeta.yllCorner;

			System.Data.SqlClient.SqlParameter parameter8 = new System.Data.SqlClient.SqlParameter();
			parameter8.ParameterName = "cellsize";
			parameter8.SqlDbType = System.Data.SqlDbType.Float;
			parameter8.Value = terrainMeta.cellSize;

			System.Data.SqlClient.SqlParameter parameter9 = new System.Data.SqlClient.SqlParameter();
			parameter9.ParameterName = "xbian";
			parameter9.SqlDbType = System.Data.SqlDbType.BigInt;
			parameter9.Value = terrainMeta.xbian;

			System.Data.SqlClient.SqlParameter parameter10 = new System.Data.SqlClient.SqlParameter();
			parameter10.ParameterName = "ybian";
			parameter10.SqlDbType = System.Data.SqlDbType.BigInt;
			parameter10.Value = terrainMeta.ybian;

			System.Data.SqlClient.SqlParameter[] parameters = {parameter1,parameter2,parameter3,parameter4,parameter5,parameter6,parameter7,parameter8,parameter9,parameter10};
			DBCore.SqlHelper.ExecuteNonQuery(new System.Data.SqlClient.SqlConnection(SqlConString),System.Data.CommandType.StoredProcedure,selectQuery,parameters);
			return true;
		}
		// 添加数值
		public bool AddLoadSpace(string selectQuery,float loadSpace,string SqlConString)
		{
			// One Float parameter carries the value; the float is widened to double, so it reaches
			// the procedure exactly as the caller held it.
			System.Data.SqlClient.SqlParameter parameter1 = new System.Data.SqlClient.SqlParameter();
			parameter1.ParameterName = "load_space";
			parameter1.SqlDbType = System.Data.SqlDbType.Float;
			parameter1.Value = loadSpace;

			System.Data.SqlClient.SqlParameter[] parameters = {parameter1};
			DBCore.SqlHelper.ExecuteNonQuery(new System.Data.SqlClient.SqlConnection(SqlConString),System.Data.CommandType.StoredProcedure,selectQuery,parameters);
			return true;
		}
		//查询加载层数的上限
		public int QueryHighestLayNum(string selectQuery,string SqlConString)
		{
			
			// This counts rows instead of reading a value: a query returning 5 rows yields 5 and
			// an empty result yields 0, whatever the columns hold. QueryHighestLayNumOrcl reads a
			// number from the first column instead.
			System.Data.SqlClient.SqlDataReader dataReader = DBCore.SqlHelper.ExecuteReader(SqlConString,System.Data.CommandType.Text,selectQuery);
			int layerValue = 0;
			while(dataReader.Read() == true)
			{
				layerValue ++;
			}
			dataReader.Close();
			return layerValue;
		}
		/// <summary>
		/// 创建存储DEMDOM的表
		/// </summary>
		/// <param name="selectQuery"></param>
		/// <param name="SqlConString"></param>
		/// <returns></returns>
		public bool CreateDemDomTable(string selectQuery,string SqlConString)
		{
			// selectQuery runs as plain command text with no parameters; exceptions propagate, and
			// otherwise the method reports true.
			DBCore.SqlHelper.ExecuteNonQuery(new System.Data.SqlClient.SqlConnection(SqlConString),System.Data.CommandType.Text,selectQuery,null);
			return true;
		}
		/// <summary>
		/// SQL Server counterpart of UpdateWaveDomDataOrcl that edits through a DataSet instead of
		/// a stored procedure; selectQuery must select the target row.
		/// </summary>
		public bool UpdateWaveDomData(string selectQuery,string  SqlConString,byte[] file,string mFldDOMData)
		{
			// The adapter fills a DataSet from selectQuery, and the command builder derives the
			// UPDATE command from that SELECT; the builder can only do so when the result includes
			// a primary key or unique column.
			System.Data.SqlClient.SqlConnection sqlconnect = new System.Data.SqlClient.SqlConnection(SqlConString);
			System.Data.SqlClient.SqlDataAdapter sa =
				new System.Data.SqlClient.SqlDataAdapter(selectQuery,sqlconnect);
			System.Data.SqlClient.SqlCommandBuilder objCB = new System.Data.SqlClient.SqlCommandBuilder(sa);
			System.Data.DataSet ds = new System.Data.DataSet();
			try
			{
				// Fill opens and closes the connection itself when it starts closed. BASE_dem_dom
				// is the DataSet's local table name that the following lines use to find the
				// filled rows.
				sa.Fill(ds, "BASE_dem_dom");
				// mFldDOMData names the column to overwrite. If there are no rows, an unknown
				// column or an update failure, the method returns false.
				ds.Tables["BASE_dem_dom"].Rows[0][mFldDOMData] = file;
				// Only the first row is changed even if the SELECT returns several, and Update
				// sends the builder's generated UPDATE for that one changed row.
				sa.Update(ds,"BASE_dem_dom");
			}
			catch(Exception e)
			{
				return false;
			}
			finally
			{
				//关闭连接
				sqlconnect.Close();
			}
			
			return true;
		}
		#endregion

		#region 用OracleClient操作数据库
		/// <summary>
		/// 查询min-max值
		/// </summary>
		/// <param name="indexID"></param>
		/// <returns></returns>
		public CommonData.MinMaxPoint QueryMinMaxOrcl(int indexID,string selectQuery,string SqlConString)
		{
			CommonData.MinMaxPoint minMaxPoint = new CommonData.MinMaxPoint();
			// The procedure takes the id as v_id and returns its rows through the output cursor
			// mc, which is read through odr.
			System.Data.OracleClient.OracleParameter[] parms ={
			            new System.Data.OracleClient.OracleParameter("v_id",System.Data.OracleClient.OracleType.Number),
						new System.Data.OracleClient.OracleParameter("mc",System.Data.OracleClient.OracleType.Cursor)};
			int i=0;parms[i++].Value=indexID;
			parms[i].Direction = System.Data.ParameterDirection.Output;
			System.Data.OracleClient.OracleDataReader odr = DBCore.OracleHelper.ExecuteReader(SqlConString,System.Data.CommandType.StoredProcedure,selectQuery,parms);
			try
			{
				if (odr.Read() == true)
				{
					// Values are read by column name and parsed from their string form, so the
					// cursor must expose columns minx through maxz. A NULL column turns into an
					// empty string, and Convert.ToSingle then throws FormatException.
					minMaxPoint.minX = Convert.ToSingle(odr["minx"].ToString());
					minMaxPoint.minY = Convert.ToSingle(odr["miny"].ToString());
					minMaxPoint.minZ = Convert.ToSingle(odr["minz"].ToString());
					minMaxPoint.maxX = Convert.ToSingle(odr["maxx"].ToString());
					minMaxPoint.maxY = Convert.ToSingle(odr["maxy"].ToString());
					minMaxPoint.maxZ = Convert.ToSingle(odr["maxz"].ToString());
					// The reader is closed as soon as the row is read, and the finally block
					// closes it again on every path.
					odr.Close();
				}
			}
			catch(Exception e)
			{
				throw;
			}
			finally
			{
				odr.Close();
			}
			return minMaxPoint;
		}
		/// <summary>
		/// 查总的高程信息
		/// </summary>
		/// <param name="layer"></param>
		/// <param name="selectQuery"></param>
		/// <param name="SqlConString"></param>
		/// <returns></returns>
		public CommonData.ArrayDemBox QueryAllDemBoxOrcl(int layer,string selectQuery,string SqlConString)
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			CommonData.ArrayDemBox arrayDemBox = new CommonData.ArrayDemBox();
			System.Data.OracleClient.OracleParameter[] parms ={
			            new System.Data.OracleClient.OracleParameter("v_layer",System.Data.OracleClient.OracleType.Number),
						new System.Data.OracleClient.OracleParameter("mc",System.Data.OracleClient.OracleType.Cursor)};
			// layer is bound as v_layer, the procedure's only input besides the output cursor.
			int i=0;parms[i++].Value=layer;
			parms[i].Direction = System.Data.ParameterDirection.Output;
			System.Data.OracleClient.OracleDataReader odr = DBCore.OracleHelper.ExecuteReader(SqlConString,System.Data.CommandType.StoredProcedure,selectQuery,parms);
			try
			{
				// Each cursor row becomes one DemBox, with grid_name read as text and minx through
				// maxz parsed from text, all by column name.
				while(odr.Read() == true)
				{
					CommonData.DemBox demBox = new CommonData.DemBox();
					demBox.name = odr["grid_name"].ToString();
					demBox.minX = Convert.ToSingle(odr["minx"].ToString());
					demBox.minY = Convert.ToSingle(odr["miny"].ToString());
					demBox.minZ = Convert.ToSingle(odr["minz"].ToString());
					demBox.maxX = Convert.ToSingle(odr["maxx"].ToString());
					demBox.maxY = Convert.ToSingle(odr["maxy"].ToString());
					demBox.maxZ = Convert.ToSingle(odr["maxz"].ToString());
					list.Add(demBox);
				}
			}
			catch(Exception e)
			{
				throw;
			}
			finally
			{
				odr.Close();
			}
			
			// As in QueryAllDemBox, the typed array is built after the reader closes, and no rows
			// gives an empty array with arraySize 0.
			arrayDemBox.arrayData = new CommonData.DemBox[list.Count];
			// The loop uses i2 because i is already declared in this method as the parameter
			// index.
			for(int i2=0;i2<list.Count;i2++)
			{
				arrayDemBox.arrayData[i2] = (CommonData.DemBox)list[i2];
			}
			arrayDemBox.arraySize = list.Count;
			return arrayDemBox;
		}
		/// <summary>
		/// 查询DEM和DOM数据
		/// </summary>
		/// <param name="selectQuery"></param>
		/// <returns></returns>
		public CommonData.DemDomData QueryDemDomDataOrcl(long indexID,string selectQuery,string SqlConString)
		{
			// Columns 0 and 1 of the first cursor row are copied as blobs into demFile and
			// domFile; with no row both keep their constructed values.
			CommonData.DemDomData demDomData = new CommonData.DemDomData();
			System.Data.OracleClient.OracleParameter[] parms ={
			            new System.Data.OracleClient.OracleParameter("v_id",System.Data.OracleClient.OracleType.Number),
						new System.Data.OracleClient.OracleParameter("mc",System.Data.OracleClient.OracleType.Cursor)};
			int i=0;parms[i++].Value=indexID;
			parms[i].Direction = System.Data.ParameterDirection.Output;
			long blobSize;
			System.Data.OracleClient.OracleDataReader rdr = DBCore.OracleHelper.ExecuteReader(SqlConString,System.Data.CommandType.StoredProcedure,selectQuery,parms);
			try
			{
				if(rdr.Read())
				{
					// Each blob is read in two steps: GetBytes with a null buffer returns its
					// length, then a second call copies that many bytes from offset 0.
					blobSize=rdr.GetBytes(0,0,null,0,0);
					demDomData.demFile = new byte[blobSize];
					rdr.GetBytes(0,0,demDomData.demFile,0,(int)blobSize);
					blobSize=rdr.GetBytes(1,0,null,0,0);
					demDomData.domFile = new byte[blobSize];
					rdr.GetBytes(1,0,demDomData.domFile,0,(int)blobSize);
				}
			}
			finally
			{
				rdr.Close();
			}
			return demDomData;
		}
		public CommonData.DemMetaData QueryDemMetaDataDataOrcl(string selectQuery,string SqlConString)
		{
			CommonData.DemMetaData demMetaData = new CommonData.DemMetaData();
			System.Data.OracleClient.OracleParameter[] parms ={
			            new System.Data.OracleClient.OracleParameter("v_id",System.Data.OracleClient.OracleType.Number),
						new System.Data.OracleClient.OracleParameter("mc",System.Data.OracleClient.OracleType.Cursor)};
			// v_id is always bound to 1, so the result depends only on the procedure and the
			// connection, not on any id from the caller.
			int i=0;parms[i++].Value= 1;
			parms[i].Direction = System.Data.ParameterDirection.Output;
			System.Data.OracleClient.OracleDataReader odr = DBCore.OracleHelper.ExecuteReader(SqlConString,System.Data.CommandType.StoredProcedure,selectQuery,parms);
			try
			{
				if(odr.Read())
				{
					// Scalar fields are parsed from text by column name, while the terrain tree
					// blob is read from ordinal 8, so the cursor must place that blob as its ninth
					// column.
					demMetaData.name = odr["name"].ToString();
					demMetaData.gradeNum = Convert.ToInt32(odr["grade_num"].ToString());
					demMetaData.cols = Convert.ToInt64(odr["ncols"].ToString());
					demMetaData.rows = Convert.ToInt64(odr["nrows"].ToString());
					demMetaData.xllCorner = Convert.ToSingle(odr["xllcorner"].ToString());
					demMetaData.yllCorner = Convert.ToSingle(odr["yllcorner"].ToString());
					demMetaData.cellSize = Convert.ToSingle( odr["cellsize"].ToString());
					long blobSize;
					// The length comes first from a null-buffer call, then the bytes are copied
					// into an array of exactly that size, as in QueryDemDomDataOrcl.
					blobSize = odr.GetBytes(8,0,null,0,0);
					demMetaData.terrainTree = new byte[blobSize];
					odr.GetBytes(8,0,demMetaData.terrainTree,0,(int)blobSize);
					odr.Close();
				}
			}
			catch(Exception e)
			{
				throw;
			}
			finally
			{
				odr.Close();
			}
			return demMetaData;
		}
		public CommonData.DemMetaDataA QueryDemMetaDataDataOrclA(string selectQuery,string SqlConString)
		{
			CommonData.DemMetaDataA demMetaData = new CommonData.DemMetaDataA();
			System.Data.OracleClient.OracleParameter[] parms ={
			            new System.Data.OracleClient.OracleParameter("v_id",System.Data.OracleClient.OracleType.Number),
						new System.Data.OracleClient.OracleParameter("mc",System.Data.OracleClient.OracleType.Cursor)};
			// Same procedure call as QueryDemMetaDataDataOrcl with v_id fixed at 1. The blob is
			// still taken from ordinal 8 even though xbian and ybian are also read by name, so the
			// cursor's column order must keep the blob at that position.
			int i=0;parms[i++].Value= 1;
			parms[i].Direction = System.Data.ParameterDirection.Output;
			System.Data.OracleClient.OracleDataReader odr = DBCore.OracleHelper.ExecuteReader(SqlConString,System.Data.CommandType.StoredProcedure,selectQuery,parms);
			try
			{
				if(odr.Read())
				{
					demMetaData.name = odr["name"].ToString();
					demMetaData.gradeNum = Convert.ToInt32(odr["grade_num"].ToString());
					demMetaData.cols = Convert.ToInt64(odr["ncols"].ToString());
					demMetaData.rows = Convert.ToInt64(odr["nrows"].ToString());
					demMetaData.xllCorner = Convert.ToSingle(odr["xllcorner"].ToString());
					demMetaData.yllCorner = Convert.ToSingle(odr["yllcorner"].ToString());
					demMetaData.cellSize = Convert.ToSingle( odr["cellsize"].ToString());
					// xbian and ybian are parsed from text into Int64; a NULL in either becomes an
					// empty string and makes Convert.ToInt64 throw FormatException.
					demMetaData.xbian = Convert.ToInt64(odr["xbian"].ToString());
					demMetaData.ybian = Convert.ToInt64(odr["ybian"].ToString());
					long blobSize;
					blobSize = odr.GetBytes(8,0,null,0,0);
					demMetaData.terrainTree = new byte[blobSize];
					odr.GetBytes(8,0,demMetaData.terrainTree,0,(int)blobSize);
					odr.Close();
				}
			}
			catch(Exception e)
			{
				throw;
			}
			finally
			{
				odr.Close();
			}
			return demMetaData;
		}
		//插入数据
		public bool AddDemDataOrcl(string selectQuery,CommonData.DemData demData,string SqlConString)
		{
			// Open and BeginTransaction sit outside the try block, so a connection or transaction
			// failure throws to the caller instead of returning false.
			System.Data.OracleClient.OracleConnection conn=new System.Data.OracleClient.OracleConnection(SqlConString);
			conn.Open();
			System.Data.OracleClient.OracleTransaction dwtran = conn.BeginTransaction();
			System.Data.OracleClient.OracleCommand mycmd = new System.Data.OracleClient.OracleCommand("",conn);
			mycmd.Transaction = dwtran;
			bool result = false;
			try
			{
				// CreateTempLob receives mycmd while it is already enlisted in dwtran and its text
				// is still empty. The command is turned into the procedure call only afterwards,
				// and Parameters.Clear drops anything the LOB step left on it.
				System.Data.OracleClient.OracleLob templob = mCoreMethod.CreateTempLob(mycmd);
				mycmd.CommandText = selectQuery;
				mycmd.CommandType=System.Data.CommandType.StoredProcedure;
				mycmd.Parameters.Clear();
				mycmd.Parameters.Add("v_name",System.Data.OracleClient.OracleType.VarChar,30);
				mycmd.Parameters["v_name"].Value = demData.name;
				mycmd.Parameters.Add("v_layer",System.Data.OracleClient.OracleType.Number);
				mycmd.Parameters["v_layer"].Value = demData.layer;
				mycmd.Parameters.Add("v_minx",System.Data.OracleClient.OracleType.Float);
				mycmd.Parameters["v_minx"].Value = demData.minX;
				mycmd.Parameters.Add("v_miny",System.Data.OracleClient.OracleType.Float);
				mycmd.Parameters["v_miny"].Value = demData.minY;
				mycmd.Parameters.Add("v_minz",System.Data.OracleClient.OracleType.Float);
				mycmd.Parameters["v_minz"].Value = demData.minZ;
				mycmd.Parameters.Add("v_maxx",System.Data.OracleClient.OracleType.Float);
				mycmd.Parameters["v_maxx"].Value = demData.maxX;
				mycmd.Parameters.Add("v_maxy",System.Data.OracleClient.OracleType.Float);
				mycmd.Parameters["v_maxy"].Value = demData.maxY;
				mycmd.Parameters.Add("v_maxz",System.Data.OracleClient.OracleType.Float);
				mycmd.Parameters["v_maxz"].Value = demData.maxZ;
				mycmd.Parameters.Add("v_file",System.Data.OracleClient.OracleType.Blob);
				// The DEM bytes are written into the LOB inside one BeginBatch/EndBatch pair, and
				// the LOB object itself is then bound to v_file; a null file_dem throws here,
				// which leads to rollback and false.
				templob.BeginBatch(System.Data.OracleClient.OracleLobOpenMode.ReadWrite);
				templob.Write(demData.file_dem,0,demData.file_dem.Length);
				templob.EndBatch();
				mycmd.Parameters["v_file"].Value = templob;
				mycmd.ExecuteNonQuery();
				// Commit runs only after the procedure succeeds. Any exception from LOB creation
				// through ExecuteNonQuery is caught, rolled back and reported as false, and the
				// exception itself is not passed on.
				dwtran.Commit();
				result = true;
			}
			catch(Exception e)
			{
				dwtran.Rollback();
			}
			finally
			{
				// Closing through mycmd.Connection closes conn, since the command was built on it;
				// by this point the transaction has been committed or rolled back.
				mycmd.Connection.Close();
			}
			return result;
		}
		/// <summary>
		/// 插入数据调用存储过程，number和float值没有设定
		/// </summary>
		/// <param name="selectQuery"></param>
		/// <param name="demData"></param>
		/// <param name="SqlConString"></param>
		/// <returns></returns>
		public bool AddDemDataOrcl(string selectQuery,CommonData.DemDataWithID demData,string SqlConString)
		{
			// Same transactional flow as the overload above, with demData.id bound as v_id ahead
			// of the other fields.
			System.Data.OracleClient.OracleConnection conn=new System.Data.OracleClient.OracleConnection(SqlConString);
			conn.Open();
			System.Data.OracleClient.OracleTransaction dwtran = conn.BeginTransaction();
			System.Data.OracleClient.OracleCommand mycmd = new System.Data.OracleClient.OracleCommand("",conn);
			mycmd.Transaction = dwtran;
			bool result = false;
			try
			{
				System.Data.OracleClient.OracleLob templob = mCoreMethod.CreateTempLob(mycmd);
				mycmd.CommandText = selectQuery;
				mycmd.CommandType=System.Data.CommandType.StoredProcedure;
				mycmd.Parameters.Clear();
				mycmd.Parameters.Add("v_id",System.Data.OracleClient.OracleType.Number);
				mycmd.Parameters["v_id"].Value = demData.id;
				mycmd.Parameters.Add("v_name",System.Data.OracleClient.OracleType.VarChar,30);
				mycmd.Parameters["v_name"].Value = demData.name;
				mycmd.Parameters.Add("v_layer",System.Data.OracleClient.OracleType.Number);
				mycmd.Parameters["v_layer"].Value = demData.layer;
				mycmd.Parameters.Add("v_minx",System.Data.OracleClient.OracleType.Float);
				mycmd.Parameters["v_minx"].Value = demData.minX;
				mycmd.Parameters.Add("v_miny",System.Data.OracleClient.OracleType.Float);
				mycmd.Parameters["v_miny"].Value = demData.minY;
				mycmd.Parameters.Add("v_minz",System.Data.OracleClient.OracleType.Float);
				mycmd.Parameters["v_minz"].Value = demData.minZ;
				mycmd.Parameters.Add("v_maxx",System.Data.OracleClient.OracleType.Float);
				mycmd.Parameters["v_maxx"].Value = demData.maxX;
				mycmd.Parameters.Add("v_maxy",System.Data.OracleClient.OracleType.Float);
				mycmd.Parameters["v_maxy"].Value = demData.maxY;
				mycmd.Parameters.Add("v_maxz",System.Data.OracleClient.OracleType.Float);
				mycmd.Parameters["v_maxz"].Value = demData.maxZ;
				mycmd.Parameters.Add("v_file",System.Data.OracleClient.OracleType.Blob);
				templob.BeginBatch(System.Data.OracleClient.OracleLobOpenMode.ReadWrite);
				templob.Write(demData.file_dem,0,demData.file_dem.Length);
				templob.EndBatch();
				mycmd.Parameters["v_file"].Value = templob;
				mycmd.ExecuteNonQuery();
				dwtran.Commit();
				
				result = true;
			}
			catch(Exception e)
			{
				dwtran.Rollback();
			}
			finally
			{
				mycmd.Connection.Close();
			}
			return result;
		}
		

		//更新数据
		public bool UpdateNormalDomDataOrcl(string gridName,string selectQuery,byte[] file,string SqlConString)
		{
			// Follows the same sequence as AddDemDataOrcl: open, transaction, temporary LOB,
			// procedure, then commit or rollback. It sends only the grid name, declared as VarChar
			// 30, and the new file bytes.
			System.Data.OracleClient.OracleConnection conn=new System.Data.OracleClient.OracleConnection(SqlConString);
			conn.Open();
			System.Data.OracleClient.OracleTransaction dwtran = conn.BeginTransaction();
			System.Data.OracleClient.OracleCommand mycmd = new System.Data.OracleClient.OracleCommand("",conn);
			mycmd.Transaction = dwtran;
			bool result = false;
			try
			{
				System.Data.OracleClient.OracleLob templob = mCoreMethod.CreateTempLob(mycmd);
				mycmd.CommandText = selectQuery;
				mycmd.CommandType=System.Data.CommandType.StoredProcedure;
				mycmd.Parameters.Clear();
				mycmd.Parameters.Add("v_name",System.Data.OracleClient.OracleType.VarChar,30);
				mycmd.Parameters["v_name"].Value = gridName;
				mycmd.Parameters.Add("v_file",System.Data.OracleClient.OracleType.Blob);
				templob.BeginBatch(System.Data.OracleClient.OracleLobOpenMode.ReadWrite);
				// A null file throws at file.Length inside the try, so the transaction is rolled
				// back and the method returns false.
				templob.Write(file,0,file.Length);
				templob.EndBatch();
				mycmd.Parameters["v_file"].Value = templob;
				mycmd.ExecuteNonQuery();
				dwtran.Commit();
				result = true;
			}
			catch(Exception e)
			{
				dwtran.Rollback();
			}
			finally
			{
				mycmd.Connection.Close();
			}
			return result;
		}
		public bool AddMetaDemDataOrcl(string selectQuery,CommonData.DemMetaData terrainMeta,string SqlConString)
		{
			System.Data.OracleClient.OracleConnection conn=new System.Data.OracleClient.OracleConnection(SqlConString);
			conn.Open();
			System.Data.OracleClient.OracleTransaction dwtran = conn.BeginTransaction();
			System.Data.OracleClient.OracleCommand mycmd = new System.Data.OracleClient.OracleCommand("",conn);
			mycmd.Transaction = dwtran;
			bool result = false;
			try
			{
				// The blob parameter here carries terrainTree; cols and rows go as Number, and the
				// corner coordinates and cell size go as Float.
				System.Data.OracleClient.OracleLob templob = mCoreMethod.CreateTempLob(mycmd);
				mycmd.CommandText = selectQuery;
				mycmd.CommandType=System.Data.CommandType.StoredProcedure;
				mycmd.Parameters.Clear();
				mycmd.Parameters.Add("v_name",System.Data.OracleClient.OracleType.VarChar,50);
				mycmd.Parameters["v_name"].Value = terrainMeta.name;
				mycmd.Parameters.Add("v_gradenum",System.Data.OracleClient.OracleType.Number);
				mycmd.Parameters["v_gradenum"].Value = terrainMeta.gradeNum;
				mycmd.Parameters.Add("v_ncols",System.Data.OracleClient.OracleType.Number);
				mycmd.Parameters["v_ncols"].Value = terrainMeta.cols;
				mycmd.Parameters.Add("v_nrows",System.Data.OracleClient.OracleType.Number);
				mycmd.Parameters["v_nrows"].Value = terrainMeta.rows;
				mycmd.Parameters.Add("v_xllcorner",System.Data.OracleClient.OracleType.Float);
				mycmd.Parameters["v_xllcorner"].Value = terrainMeta.xllCorner;
				mycmd.Parameters.Add("v_yllcorner",System.Data.OracleClient.OracleType.Float);
				mycmd.Parameters["v_yllcorner"].Value = terrainMeta.yllCorner;
				mycmd.Parameters.Add("v_cellsize",System.Data.OracleClient.OracleType.Float);
				mycmd.Parameters["v_cellsize"].Value = terrainMeta.cellSize;
				mycmd.Parameters.Add("v_file",System.Data.OracleClient.OracleType.Blob);
				templob.BeginBatch(System.Data.OracleClient.OracleLobOpenMode.ReadWrite);
				// terrainTree must be non-null, because a null array throws at Length, which rolls
				// back the transaction and returns false.
				templob.Write(terrainMeta.terrainTree,0,terrainMeta.terrainTree.Length);
				templob.EndBatch();
				mycmd.Parameters["v_file"].Value = templob;
				mycmd.ExecuteNonQuery();
				dwtran.Commit();
				result = true;
			}
			catch(Exception e)
			{
				dwtran.Rollback();
			}
			finally
			{
				mycmd.Connection.Close();
			}
			return result;
		}
		public bool AddMetaDemDataOrclA(string selectQuery,CommonData.DemMetaDataA terrainMeta,string SqlConString)
		{
			System.Data.OracleClient.OracleConnection conn=new System.Data.OracleClient.OracleConnection(SqlConString);
			conn.Open();
			System.Data.OracleClient.OracleTransaction dwtran = conn.BeginTransaction();
			System.Data.OracleClient.OracleCommand mycmd = new System.Data.OracleClient.OracleCommand("",conn);
			mycmd.Transaction = dwtran;
			bool result = false;
			try
			{
				// Same transactional LOB flow as AddMetaDemDataOrcl, with the same seven scalar
				// fields and terrainTree as the blob.
				System.Data.OracleClient.OracleLob templob = mCoreMethod.CreateTempLob(mycmd);
				mycmd.CommandText = selectQuery;
				mycmd.CommandType=System.Data.CommandType.StoredProcedure;
				mycmd.Parameters.Clear();
				mycmd.Parameters.Add("v_name",System.Data.OracleClient.OracleType.VarChar,50);
				mycmd.Parameters["v_name"].Value = terrainMeta.name;
				mycmd.Parameters.Add("v_gradenum",System.Data.OracleClient.OracleType.Number);
				mycmd.Parameters["v_gradenum"].Value = terrainMeta.gradeNum;
				mycmd.Parameters.Add("v_ncols",System.Data.OracleClient.OracleType.Number);
				mycmd.Parameters["v_ncols"].Value = terrainMeta.cols;
				mycmd.Parameters.Add("v_nrows",System.Data.OracleClient.OracleType.Number);
				mycmd.Parameters["v_nrows"].Value = terrainMeta.rows;
				mycmd.Parameters.Add("v_xllcorner",System.Data.OracleClient.OracleType.Float);
				mycmd.Parameters["v_xllcorner"].Value = terrainMeta.xllCorner;
				mycmd.Parameters.Add("v_yllcorner",System.Data.OracleClient.OracleType.Float);
				mycmd.Parameters["v_yllcorner"].Value = terrainMeta.yllCorner;
				mycmd.Parameters.Add("v_cellsize",System.Data.OracleClient.OracleType.Float);
				mycmd.Parameters["v_cellsize"].Value = terrainMeta.cellSize;
				mycmd.Parameters.Add("v_file",System.Data.OracleClient.OracleType.Blob);
				templob.BeginBatch(System.Data.OracleClient.OracleLobOpenMode.ReadWrite);
				templob.Write(terrainMeta.terrainTree,0,terrainMeta.terrainTree.Length);
				templob.EndBatch();
				mycmd.Parameters["v_file"].Value = templob;
				// Unlike AddMetaDemDataOrcl, xbian and ybian are added as Number parameters after
				// the blob has been bound.
				mycmd.Parameters.Add("v_xbian",System.Data.OracleClient.OracleType.Number);
				mycmd.Parameters["v_xbian"].Value = terrainMeta.xbian;
				mycmd.Parameters.Add("v_ybian",System.Data.OracleClient.OracleType.Number);
				mycmd.Parameters["v_ybian"].Value = terrainMeta.ybian;
				mycmd.ExecuteNonQuery();
				dwtran.Commit();
				result = true;
			}
			catch(Exception e)
			{
				dwtran.Rollback();
			}
			finally
			{
				mycmd.Connection.Close();
			}
			return result;
		}
		//查询加载层数的上限
		public int QueryHighestLayNumOrcl(string selectQuery,string SqlConString)
		{
			int layerValue = 0;
			// The query is plain text without parameters. The first column of the first row is
			// parsed through its string form, so a stored 7 returns 7 and an empty result returns
			// 0. A NULL value becomes an empty string and makes Convert.ToInt32 throw
			// FormatException.
			System.Data.OracleClient.OracleDataReader odr = DBCore.OracleHelper.ExecuteReader(SqlConString,System.Data.CommandType.Text,selectQuery);
			try
			{
				if(odr.Read())
				{
					layerValue = Convert.ToInt32(odr[0].ToString());
				}
			}
			finally
			{
				odr.Close();
			}
			return layerValue;
		}
		/// <summary>
		/// 更新波浪域数据
		/// </summary>
		/// <param name="name"></param>
		/// <param name="mFldDOMData"></param>
		/// <param name="file"></param>
		/// <param name="SqlConString"></param>
		/// <returns></returns>
		public bool UpdateWaveDomDataOrcl(string selectQuery,string SqlConString,string name,string mFldDOMData,byte[] file)
		{
			// Same transactional LOB flow as the other Oracle writers; the grid name and the new
			// bytes are sent together with the column to overwrite.
			System.Data.OracleClient.OracleConnection conn=new System.Data.OracleClient.OracleConnection(SqlConString);
			conn.Open();
			System.Data.OracleClient.OracleTransaction dwtran = conn.BeginTransaction();
			System.Data.OracleClient.OracleCommand mycmd = new System.Data.OracleClient.OracleCommand("",conn);
			mycmd.Transaction = dwtran;
			bool result = false;
			try
			{
				System.Data.OracleClient.OracleLob templob = mCoreMethod.CreateTempLob(mycmd);
				mycmd.CommandText = selectQuery;
				mycmd.CommandType=System.Data.CommandType.StoredProcedure;
				mycmd.Parameters.Clear();
				mycmd.Parameters.Add("v_name",System.Data.OracleClient.OracleType.VarChar,30);
				mycmd.Parameters["v_name"].Value = name;
				// v_fieldname uses the same name and 30-character size as the field-name parameter
				// in QueryWaveDomOutDB, which reads the value this method writes.
				mycmd.Parameters.Add("v_fieldname",System.Data.OracleClient.OracleType.VarChar,30);
				mycmd.Parameters["v_fieldname"].Value = mFldDOMData;
				mycmd.Parameters.Add("v_file",System.Data.OracleClient.OracleType.Blob);
				templob.BeginBatch(System.Data.OracleClient.OracleLobOpenMode.ReadWrite);
				templob.Write(file,0,file.Length);
				templob.EndBatch();
				mycmd.Parameters["v_file"].Value = templob;
				mycmd.ExecuteNonQuery();
				dwtran.Commit();
				result = true;
			}
			catch(Exception e)
			{
				// Any failure inside the try, including a null file, ends here: the transaction is
				// rolled back and the caller gets false with no exception detail.
				dwtran.Rollback();
			}
			finally
			{
				mycmd.Connection.Close();
			}
			return result;
		}

		#endregion
	}
}
