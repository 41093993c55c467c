/*
 * Moves 3D object records, texture records and tree blobs between the program and a database. One
 * set of methods serves SQL Server, and a parallel set ending in Orcl serves Oracle. Each query
 * method takes SQL text or a procedure name plus a connection string, opens a reader through
 * SqlHelper or OracleHelper, copies each row into CommonData structures, closes the reader, and
 * repacks the rows into a fixed-size array wrapper. Insert methods build named parameters and run
 * a stored procedure. Update methods load the selected rows into a DataSet, change the first row,
 * and write it back through a command builder. No state is kept between calls except a CoreMethod
 * instance that the Oracle inserts use for temporary LOBs, so the methods can be called in any
 * order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Collections;
using DBCore;

namespace SDE
{
	public class VrmltexLogic
	{
		/// <summary>
		/// Oracle core method.
		/// </summary>
		private CoreMethod mCoreMethod = new CoreMethod();

		public VrmltexLogic()
		{
		}

		/// <summary>
		/// 获取VrmlBox
		/// </summary>
		public CommonData.ArrayVrmlBox QueryAllVrmlBox(
			string selectQuery, string SqlConString)
		{
			SqlDataReader mReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, 
				selectQuery);
			ArrayList vrmlBoxArray = new ArrayList();

		try
		{
				//获取数据
				while(mReader.Read())
				{
					// Columns are read by position, so the query must return a bigint id, a name,
					// then six floats in the order min X, Y, Z and max X, Y, Z.
					CommonData.VrmlBox vrmlbox = new CommonData.VrmlBox();
					// The bigint id is narrowed to int, and each double is narrowed to float. A
					// coordinate stored as 0.1 comes back as the nearest float, about 0.100000001.
					vrmlbox.id = (int)mReader.GetInt64(0);
					vrmlbox.name = mReader.GetString(1);
					vrmlbox.minX = (float)mReader.GetDouble(2);
					vrmlbox.minY = (float)mReader.GetDouble(3);
					vrmlbox.minZ = (float)mReader.GetDouble(4);
					vrmlbox.maxX = (float)mReader.GetDouble(5);
					vrmlbox.maxY = (float)mReader.GetDouble(6);
					vrmlbox.maxZ = (float)mReader.GetDouble(7);
					vrmlBoxArray.Add(vrmlbox);
				}
		}
		catch(Exception e)
		{
			// A read error reaches the caller, rather than a partial result.
			e.ToString();
			// A bare throw keeps the original stack trace, and the finally block still closes the
			// reader before the exception leaves the method.
			throw;
		}
		finally
		{
				mReader.Close();
		}


		//准备数组
		CommonData.ArrayVrmlBox viarray = new CommonData.ArrayVrmlBox();
		// The rows are copied into a typed array sized to the exact count. With zero rows the
		// array is empty rather than null, and arraySize is 0.
		viarray.arrayData = new CommonData.VrmlBox[vrmlBoxArray.Count];
		for (int i = 0; i < vrmlBoxArray.Count; i++)
			{
			viarray.arrayData[i] = (CommonData.VrmlBox)vrmlBoxArray[i];
			}
		viarray.arraySize = vrmlBoxArray.Count;


		return viarray;
	}

		/// <summary>
		/// 获取全局CoordinateAxis的box
		/// </summary>
		public ArrayList QueryAllBox(
			string selectQuery, string SqlConString)
		{
			SqlDataReader mReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, 
				selectQuery);
			ArrayList arrayList = new ArrayList();

		try
		{
			//获取数据
			if (mReader.Read())
			{
				// Only the first row is read, so the list holds at most one MinMaxPoint. Columns 0
				// to 5 are min X, Y, Z, then max X, Y, Z.
				CommonData.MinMaxPoint mmpoint = new CommonData.MinMaxPoint();
				mmpoint.minX = (float)mReader.GetDouble(0);
				mmpoint.minY = (float)mReader.GetDouble(1);
				mmpoint.minZ = (float)mReader.GetDouble(2);
				mmpoint.maxX = (float)mReader.GetDouble(3);
				mmpoint.maxY = (float)mReader.GetDouble(4);
				mmpoint.maxZ = (float)mReader.GetDouble(5);
				arrayList.Add(mmpoint);
			}
		}
		catch(Exception e)
		{
			// A read error is swallowed here, and the caller receives the list as it stands, which
			// is empty if the first row failed.
			e.ToString();
		}
		finally
		{
			mReader.Close();
		}

		return arrayList;
	}

		/// <summary>
		/// 取得指定ＯＢＪデータ＆taken 値!
		/// </summary>
		public CommonData.DataAndMark QueryDataAndMark(
			string selectQuery, string SqlConString)
		{
			// If the helper returns no reader, this object is returned with its default field
			// values.
			CommonData.DataAndMark dataMark = new CommonData.DataAndMark();

			SqlDataReader mReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, 
				selectQuery);
			if (mReader == null)
				{
				return dataMark;
				}
			
		
		try
			{
			if(mReader.Read())
				{
				// GetSqlBinary(0).Value copies the binary column into a byte array. A database
				// NULL in that column makes Value throw, and the catch below swallows that.
				dataMark.filedata = mReader.GetSqlBinary(0).Value;

				}

			dataMark.mark = mReader.GetInt32(1);
			}

		catch(Exception e)
			{
				e.ToString();
			}
		finally
			{
			mReader.Close();
			}
			

		return dataMark;
		}

		/// <summary>
		/// 取得指定ＯＢＪデータ＆taken 値!
		/// </summary>
		public int QueryMark(
			string selectQuery, string SqlConString)
		{
			// 10 is the result whenever no mark is read: when there is no reader, when there is no
			// row, or when the read fails.
			int mMark = 10;

			SqlDataReader mReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, 
				selectQuery);
			if (mReader == null)
			{
				return mMark;
			}
			
		
			try
			{
				if(mReader.Read())
				{
					// Only the first column of the first row is used; any further rows are
					// ignored.
					mMark = mReader.GetInt32(0);
				}
			}

			catch(Exception e)
			{
				e.ToString();
			}
			finally
			{
				mReader.Close();
			}
			

			return mMark;
		}

		/// <summary>
		/// 指定するデータNameにより、多数データを検索する
		/// </summary>
		public CommonData.BinaryDataArray QueryMultData(
			string selectQuery, string SqlConString)
		{
			ArrayList binaryDataArray = new ArrayList();

			SqlDataReader mReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);
			if (mReader == null)
			{
				// A missing reader gives a null result, while an empty result set gives a wrapper
				// holding an empty array, so callers must handle both cases.
				return null;
			}

			try
			{
				//多数データを取出する
				while(mReader.Read())
				{
					CommonData.BinaryData binaryData = new CommonData.BinaryData();
					// Columns are read by position: column 0 is the name and column 1 is the
					// binary data.
					binaryData.name = mReader.GetString(0);
					binaryData.data = mReader.GetSqlBinary(1).Value;
					binaryDataArray.Add(binaryData);
				}
			}
			catch(Exception e)
			{
				// An error ends the loop, and the rows already collected are still packed and
				// returned below.
				e.ToString();
			}
			finally
			{
				mReader.Close();
			}
			//配列の宣言
			CommonData.BinaryDataArray arrayData = new CommonData.BinaryDataArray();
			// Array order follows the reader's row order. With no rows the wrapper holds a
			// zero-length array.
			arrayData.binaryData = new CommonData.BinaryData[binaryDataArray.Count];
			int index;
			for (index = 0; index < binaryDataArray.Count; ++index)
			{
				arrayData.binaryData[index] = (CommonData.BinaryData)binaryDataArray[index];
			}
			return arrayData;
		}

		/// <summary>
		/// 指定するデータINDEXにより、多数データを検索する
		/// </summary>
		public CommonData.BinaryDataMarkArray QueryMultDataAndMark(
			string selectQuery, string SqlConString)
		{
			ArrayList binaryDataArray = new ArrayList();

			SqlDataReader mReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);
			if (mReader == null)
			{
				return null;
			}

			try
			{
				//多数データを取出する
				while(mReader.Read())
				{
					CommonData.BinaryDataMark binaryData = new CommonData.BinaryDataMark();
					binaryData.name = mReader.GetString(0);
					binaryData.data = mReader.GetSqlBinary(1).Value;
					// The third column is an int mark. A row whose mark is NULL throws here, which
					// stops the loop, so that row and every later row are left out.
					binaryData.mark = mReader.GetInt32(2);
					binaryDataArray.Add(binaryData);
				}
			}
			catch(Exception e)
			{
				e.ToString();
			}
			finally
			{
				mReader.Close();
			}
			//配列の宣言
			CommonData.BinaryDataMarkArray arrayData = new CommonData.BinaryDataMarkArray();
			arrayData.binaryDataMark = 
				new CommonData.BinaryDataMark[binaryDataArray.Count];
			int index;
			for (index = 0; index < binaryDataArray.Count; ++index)
			{
				arrayData.binaryDataMark[index] = (CommonData.BinaryDataMark)binaryDataArray[index];
			}
			return arrayData;
		}

		/// <summary>
		/// 指定するデータNameにより、多数データを検索する
		/// </summary>
		public CommonData.TexDataArray QueryMulVrmldataST(
			string selectQuery, string SqlConString)
		{
			ArrayList vrmldataArray = new ArrayList();

			SqlDataReader mReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);
			if (mReader == null)
			{
				return null;
			}

			try
			{
				//多数データを取出する
				while(mReader.Read())
				{
					CommonData.TexData texData = new CommonData.TexData();
					// The id is looked up by the column name obj_id and converted from its text.
					// Name, data and mark are read by positions 1 to 3, so the select list must
					// put them there.
					texData.id = Convert.ToInt32(mReader["obj_id"].ToString());
					texData.name = mReader.GetString(1);
					texData.data = mReader.GetSqlBinary(2).Value;
					texData.mark = mReader.GetInt32(3);
					vrmldataArray.Add(texData);
		
				}
			}
			catch(Exception e)
			{
				e.ToString();
			}
			finally
			{
				mReader.Close();
			}
			//配列の宣言
			CommonData.TexDataArray arrayData = new CommonData.TexDataArray();
			arrayData.arrayData = new CommonData.TexData[vrmldataArray.Count];
			int index;
			for (index = 0; index < vrmldataArray.Count; ++index)
			{
				arrayData.arrayData[index] = (CommonData.TexData)vrmldataArray[index];
			}
			return arrayData;
		}

		/// <summary>
		/// 指定するデータNameにより、多数データを検索する
		/// </summary>
		public CommonData.TexDataArray QueryMultTexData(
			string selectQuery, string SqlConString)
		{
			ArrayList texdataArray = new ArrayList();

			SqlDataReader mReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);
			if (mReader == null)
			{
				return null;
			}

			try
			{
				//多数データを取出する
				while(mReader.Read())
				{
					CommonData.TexData texData = new CommonData.TexData();
					// The layout matches QueryMulVrmldataST except that the id column is named id.
					// Text such as "42" parses to 42, while non-numeric text throws and ends the
					// loop.
					texData.id = Convert.ToInt32(mReader["id"].ToString());
					texData.name = mReader.GetString(1);
					texData.data = mReader.GetSqlBinary(2).Value;
					texData.mark = mReader.GetInt32(3);
					texdataArray.Add(texData);
		
				}
			}
			catch(Exception e)
			{
				e.ToString();
			}
			finally
			{
				mReader.Close();
			}
			//配列の宣言
			CommonData.TexDataArray arrayData = new CommonData.TexDataArray();
			arrayData.arrayData = new CommonData.TexData[texdataArray.Count];
			int index;
			for (index = 0; index < texdataArray.Count; ++index)
			{
				arrayData.arrayData[index] = (CommonData.TexData)texdataArray[index];
			}
			return arrayData;
		}

		/// <summary>
		/// ObjData 情報の保存
		/// </summary>
		public bool AddObjData(
			string selectQuery, CommonData.VrmlData vrmlData, string SqlConString)
		{
			SqlParameter param1 = new SqlParameter();
			param1.ParameterName = "obj_id";
			param1.SqlDbType = SqlDbType.BigInt;

			SqlParameter param2 = new SqlParameter();
			param2.ParameterName = "obj_name";
			param2.SqlDbType = SqlDbType.VarChar;
			param2.Size = 50;
			param2.Value = vrmlData.objName;

			SqlParameter param3 = new SqlParameter();
			param3.ParameterName = "minx";
			param3.SqlDbType = SqlDbType.Float;
			param3.Value = vrmlData.minX;

			SqlParameter param4 = new SqlParameter();
			param4.ParameterName = "miny";
			param4.SqlDbType = SqlDbType.Float;
			param4.Value = vrmlData.minY;

			SqlParameter param5 = new SqlParameter();
			param5.ParameterName = "minz";
			param5.SqlDbType = SqlDbType.Float;
			param5.Value = vrmlData.minZ;

			SqlParameter param6 = new SqlParameter();
			param6.ParameterName = "maxx";
			param6.SqlDbType = SqlDbType.Float;
			param6.Value = vrmlData.maxX;

			SqlParameter param7 = new SqlParameter();
			param7.ParameterName = "maxy";
			param7.SqlDbType = SqlDbType.Float;
			param7.Value = vrmlData.maxY;

			SqlParameter param8 = new SqlParameter();
			param8.ParameterName = "maxz";
			param8.SqlDbType = SqlDbType.Float;
			param8.Value = vrmlData.maxZ;

			SqlParameter param9 = new SqlParameter();
			param9.ParameterName = "file_coa";
			param9.SqlDbType = SqlDbType.Image;
			param9.Value = vrmlData.file;


			SqlParameter param10 = new SqlParameter();
			param10.ParameterName = "mark";
			param10.SqlDbType = SqlDbType.Int;
			param10.Value = vrmlData.mark;

			// The ten parameters are matched by name to the stored procedure named in selectQuery.
			// The Image type carries the whole file byte array.
			SqlParameter[] sqlParameterArray = new SqlParameter[10]{param1, param2, param3, 
			param4, param5, param6, param7, param8, param9, param10};
		
			SqlConnection SqlCon = new SqlConnection(SqlConString);
			// A failing call throws to the caller rather than producing false, so true is the only
			// value this method returns.
			SqlHelper.ExecuteNonQuery(SqlCon, CommandType.StoredProcedure, selectQuery,
				sqlParameterArray);
		
			return true;
		}

		/// <summary>
		/// ObjData 情報の保存
		/// </summary>
		public bool AddObjDataOther(
			string selectQuery, CommonData.VrmlData vrmlData, string SqlConString)
		{
			// This method builds the same ten parameters as AddObjData. The only difference
			// between the two is the procedure name the caller passes in.
			SqlParameter param1 = new SqlParameter();
			param1.ParameterName = "obj_id";
			param1.SqlDbType = SqlDbType.BigInt;

			SqlParameter param2 = new SqlParameter();
			param2.ParameterName = "obj_name";
			param2.SqlDbType = SqlDbType.VarChar;
			param2.Size = 50;
			param2.Value = vrmlData.objName;

			SqlParameter param3 = new SqlParameter();
			param3.ParameterName = "minx";
			param3.SqlDbType = SqlDbType.Float;
			param3.Value = vrmlData.minX;

			SqlParameter param4 = new SqlParameter();
			param4.ParameterName = "miny";
			param4.SqlDbType = SqlDbType.Float;
			param4.Value = vrmlData.minY;

			SqlParameter param5 = new SqlParameter();
			param5.ParameterName = "minz";
			param5.SqlDbType = SqlDbType.Float;
			param5.Value = vrmlData.minZ;

			SqlParameter param6 = new SqlParameter();
			param6.ParameterName = "maxx";
			param6.SqlDbType = SqlDbType.Float;
			param6.Value = vrmlData.maxX;

			SqlParameter param7 = new SqlParameter();
			param7.ParameterName = "maxy";
			param7.SqlDbType = SqlDbType.Float;
			param7.Value = vrmlData.maxY;

			SqlParameter param8 = new SqlParameter();
			param8.ParameterName = "maxz";
			param8.SqlDbType = SqlDbType.Float;
			param8.Value = vrmlData.maxZ;

			SqlParameter param9 = new SqlParameter();
			param9.ParameterName = "file_coa";
			param9.SqlDbType = SqlDbType.Image;
			param9.Value = vrmlData.file;


			SqlParameter param10 = new SqlParameter();
			param10.ParameterName = "mark";
			param10.SqlDbType = SqlDbType.Int;
			param10.Value = vrmlData.mark;

			SqlParameter[] sqlParameterArray = new SqlParameter[10]{param1, param2, param3, 
																	   param4, param5, param6, param7, param8, param9, param10};
		
			SqlConnection SqlCon = new SqlConnection(SqlConString);
			SqlHelper.ExecuteNonQuery(SqlCon, CommandType.StoredProcedure, selectQuery,
				sqlParameterArray);
		
			return true;
		}

		/// <summary>
		/// VrmlTex情報を追加
		/// </summary>
		public bool AddVrmlTexData(
			string selectQuery, string name, byte[] file, int mark, string SqlConString)
		{
			SqlParameter param1 = new SqlParameter();
			param1.ParameterName = "id";
			param1.SqlDbType = SqlDbType.BigInt;

			SqlParameter param2 = new SqlParameter();
			param2.ParameterName = "name";
			param2.SqlDbType = SqlDbType.VarChar;
			param2.Size = 50;
			param2.Value = name;

			SqlParameter param3 = new SqlParameter();
			param3.ParameterName = "file_texture";
			param3.SqlDbType = SqlDbType.Image;
			param3.Value = file;

			SqlParameter param4 = new SqlParameter();
			param4.ParameterName = "mark";
			param4.SqlDbType = SqlDbType.Int;
			param4.Value = mark;

			// The procedure receives id, name, file_texture and mark. The name parameter is sized
			// to 50 characters.
			SqlParameter[] sqlParameterArray = new SqlParameter[4]{param1, param2, param3, param4};
		
			SqlConnection SqlCon = new SqlConnection(SqlConString);
			// Errors from the call propagate to the caller; every completed call returns true.
			SqlHelper.ExecuteNonQuery(SqlCon, CommandType.StoredProcedure, selectQuery,
				sqlParameterArray);
			return true;
		}

		/// <summary>
		/// SceneTree情報を追加
		/// </summary>
		public bool AddSceneTree(
			string selectQuery, string type, byte[] file, string SqlConString)
		{
			SqlParameter param1 = new SqlParameter();
			param1.ParameterName = "id";
			param1.SqlDbType = SqlDbType.BigInt;

			SqlParameter param2 = new SqlParameter();
			param2.ParameterName = "type";
			param2.SqlDbType = SqlDbType.VarChar;
			param2.Size = 50;
			param2.Value = type;

			SqlParameter param3 = new SqlParameter();
			param3.ParameterName = "file_tree";
			param3.SqlDbType = SqlDbType.Image;
			param3.Value = file;

			// The procedure receives id, type and file_tree. The tree blob is passed as an Image
			// parameter.
			SqlParameter[] sqlParameterArray = new SqlParameter[3]{param1, param2, param3};
		
			SqlConnection SqlCon = new SqlConnection(SqlConString);
			SqlHelper.ExecuteNonQuery(SqlCon, CommandType.StoredProcedure, selectQuery,
				sqlParameterArray);
			return true;
		}


		/// <summary>
		/// ビルダープロジェクトTREE情報を追加
		/// </summary>
		public bool AddBuilderProjectTree(
			string selectQuery, string name, byte[] file, string SqlConString)
		{
			SqlParameter param1 = new SqlParameter();
			param1.ParameterName = "id";
			param1.SqlDbType = SqlDbType.BigInt;

			SqlParameter param2 = new SqlParameter();
			param2.ParameterName = "name";
			param2.SqlDbType = SqlDbType.VarChar;
			param2.Size = 50;
			param2.Value = name;

			SqlParameter param3 = new SqlParameter();
			param3.ParameterName = "file_tree";
			param3.SqlDbType = SqlDbType.Image;
			param3.Value = file;

			// The procedure receives the same layout as AddSceneTree, except that the second
			// parameter is named name instead of type.
			SqlParameter[] sqlParameterArray = new SqlParameter[3]{param1, param2, param3};
		
			SqlConnection SqlCon = new SqlConnection(SqlConString);
			SqlHelper.ExecuteNonQuery(SqlCon, CommandType.StoredProcedure, selectQuery,
				sqlParameterArray);
			return true;
		}

		/// <summary>
		/// ブロックIDの配列を取得
		/// </summary>
		public ArrayList QueryAllBlockID(
			string selectQuery, string SqlConString)
		{
			SqlDataReader mReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, 
				selectQuery);
			ArrayList objIdArray = new ArrayList();

		try
		{
				//ＯＢＪ-IDの配列を取り出す
				while(mReader.Read())
				{
					// The bigint id is narrowed to int and boxed into the ArrayList, so callers
					// must unbox each element with (int).
					int id = (int)mReader.GetInt64(0);
					objIdArray.Add(id);
		
				}
		}
		catch(Exception e)
		{
			// A read error is swallowed, and the ids read before it are still returned.
			e.ToString();
		}
		finally
		{
				mReader.Close();
		}

		return objIdArray;
	}

		/// <summary>
		/// シーンTREEのNAME配列を取得
		/// </summary>
		public CommonData.ArraySceneTreeType QuerySceneTreeArrayName(
			string selectQuery, string SqlConString)
		{
			SqlDataReader mReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, 
				selectQuery);
			ArrayList typeArray = new ArrayList();

		try
		{
				//TYPEの配列を取り出す
				while(mReader.Read())
				{
					// The column is found by the name type, wherever it sits in the select list. A
					// NULL value becomes an empty string through DBNull's ToString.
					typeArray.Add(mReader["type"].ToString());
				}
		}
		catch(Exception e)
		{
			e.ToString();
		}
		finally
		{
				mReader.Close();
		}


		//準備配列
		CommonData.ArraySceneTreeType sjarray = new CommonData.ArraySceneTreeType();
		sjarray.arrayData = new string[typeArray.Count];
		for (int i = 0; i < typeArray.Count; i++)
			{
				sjarray.arrayData[i] = (string)typeArray[i];
			}
		sjarray.arraySize = typeArray.Count;

		return sjarray; 
	}

		/// <summary>
		/// ビルダープロジェクトTREEのNAME配列を取得
		/// </summary>
		public CommonData.ArraySceneTreeType QueryBuilderProjectArrayName(
			string selectQuery, string SqlConString)
		{
			SqlDataReader mReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, 
				selectQuery);
			ArrayList nameArray = new ArrayList();

		try
		{
				//NAMEの配列を取り出す
				while(mReader.Read())
				{
					// The column is looked up by the name name. The result reuses the
					// ArraySceneTreeType wrapper that scene tree types also use.
					nameArray.Add(mReader["name"].ToString());
				}
		}
		catch(Exception e)
		{
			e.ToString();
		}
		finally
		{
				mReader.Close();
		}


		//準備配列
		CommonData.ArraySceneTreeType sjarray = new CommonData.ArraySceneTreeType();
		sjarray.arrayData = new string[nameArray.Count];
		for (int i = 0; i < nameArray.Count; i++)
			{
				sjarray.arrayData[i] = (string)nameArray[i];
			}
		sjarray.arraySize = nameArray.Count;

		return sjarray; 
	}


		/// <summary>
		/// sqlserverでobjdataを更新する
		/// </summary>
		public bool UpdateObjST(
			CommonData.VrmlData vrmlData, string selectQuery, string SqlConString)
		{
			// Fill opens and closes the connection itself, loading every row that the select
			// returns into the table BASE.
			SqlConnection myConnection = new SqlConnection(SqlConString);
			SqlDataAdapter dataAdapter = new SqlDataAdapter(selectQuery,myConnection);

			// The command builder must exist before Update is called, because it gives the adapter
			// an UPDATE command derived from the select. For that, the select must return a key
			// column.
			SqlCommandBuilder cb = new SqlCommandBuilder(dataAdapter);
			DataSet dataSet = new DataSet();
			dataAdapter.Fill(dataSet, "BASE");
			// Only Rows[0] is changed. An empty result throws IndexOutOfRangeException straight to
			// the caller, because this method has no catch.
			dataSet.Tables["BASE"].Rows[0]["obj_name"] = vrmlData.objName;
			dataSet.Tables["BASE"].Rows[0]["minx"] = vrmlData.minX;
			dataSet.Tables["BASE"].Rows[0]["miny"] = vrmlData.minY;
			dataSet.Tables["BASE"].Rows[0]["minz"] = vrmlData.minZ;
			dataSet.Tables["BASE"].Rows[0]["maxx"] = vrmlData.maxX;
			dataSet.Tables["BASE"].Rows[0]["maxy"] = vrmlData.maxY;
			dataSet.Tables["BASE"].Rows[0]["maxz"] = vrmlData.maxZ;
			dataSet.Tables["BASE"].Rows[0]["mark"] = vrmlData.mark;
			dataSet.Tables["BASE"].Rows[0]["file_coa"] = vrmlData.file;
			// Update sends only rows whose state changed, so just the first row is written back.
			dataAdapter.Update(dataSet, "BASE");
			
			return true;
		}

		/// <summary>
		/// sqlserverでobjdataを更新する
		/// </summary>
		public bool UpdatePartObjST(
			CommonData.VrmlPartData vrmlData, string selectQuery, string SqlConString)
		{
			SqlConnection myConnection = new SqlConnection(SqlConString);
			SqlDataAdapter dataAdapter = new SqlDataAdapter(selectQuery,myConnection);

			SqlCommandBuilder cb = new SqlCommandBuilder(dataAdapter);
			DataSet dataSet = new DataSet();
			dataAdapter.Fill(dataSet, "BASE");
			// Only the mark and file_coa columns change; the bounding box and name in the row are
			// left as loaded.
			dataSet.Tables["BASE"].Rows[0]["mark"] = vrmlData.mark;
			dataSet.Tables["BASE"].Rows[0]["file_coa"] = vrmlData.file;
			dataAdapter.Update(dataSet, "BASE");
			
			return true;
		}

		/// <summary>
		/// Orclでobjdataを更新する
		/// </summary>
		public bool UpdatePartObjSTOrcl(
			CommonData.VrmlPartData vrmlData, string selectQuery, string SqlConString)
		{
			// Same load-modify-update pattern as the SQL Server version, but every error,
			// including a missing row, is caught, and the method returns false.
			try
				{
				OracleConnection myConnection = new OracleConnection(SqlConString);
				OracleDataAdapter dataAdapter = new OracleDataAdapter(selectQuery,myConnection);

				OracleCommandBuilder cb = new OracleCommandBuilder(dataAdapter);
				DataSet dataSet = new DataSet();

					dataAdapter.Fill(dataSet, "BASE");

				
				// If the select returned no rows, Rows[0] throws, and the catch turns that into a
				// false result.
				dataSet.Tables["BASE"].Rows[0]["mark"] = vrmlData.mark;
				
				dataSet.Tables["BASE"].Rows[0]["file_coa"] = vrmlData.file;
				dataAdapter.Update(dataSet, "BASE");
				}
			catch(Exception e)
				{
				e.ToString();
				return false;
				}
			
			return true;
		}

		/// <summary>
		/// ORCLで指定するデータINDEXにより、多数データを検索する
		/// </summary>
		/// <param name="indexIDArray">ID の配列</param>
		public CommonData.TexDataArray QueryMulVrmldataSTOrcl(
			int[] indexIDArray, string selectQuery, string SqlConString)
		{
			// One procedure call is made per id, in order, so slot i matches indexIDArray[i]. An
			// id with no row leaves a default TexData in its slot. An exception from any call ends
			// the loop and reaches the caller.
			CommonData.TexDataArray arrayData = new CommonData.TexDataArray();
			arrayData.arrayData = new CommonData.TexData[indexIDArray.GetLength(0)];
			for (int i = 0; i < indexIDArray.GetLength(0); ++i)
			{
				arrayData.arrayData[i] = QueryVrmldataSTOrcl(indexIDArray[i], selectQuery, SqlConString);
			}
			return arrayData;
		}

		/// <summary>
		/// ORCLで取得Vrmldata TEX情報
		/// </summary>
		public CommonData.TexData QueryVrmldataSTOrcl(
			int indexID, string selectQuery, string SqlConString)
		{
			CommonData.TexData texData = new CommonData.TexData();

			OracleParameter [] aryParam;
			OracleParameter paramId = new OracleParameter("v_id", OracleType.Number);
			OracleParameter paramCursor = new OracleParameter("mc", OracleType.Cursor);
			aryParam = new OracleParameter [2];
			aryParam [0] = paramId;
			aryParam [1] = paramCursor;
			int index = 0;
			// The index++ step sets the id on parameter 0, then marks parameter 1, the cursor mc,
			// as output. The procedure opens that cursor and the reader walks it.
			aryParam[index++].Value = indexID;
			aryParam[index].Direction = ParameterDirection.Output;

			OracleDataReader MyReader = OracleHelper.ExecuteReader(SqlConString, CommandType.StoredProcedure, 
				selectQuery, aryParam);
		try
		{
			if( MyReader.Read() )
				{
				//OBJID
				texData.id = Convert.ToInt32(MyReader["obj_id"].ToString());
		
				//名称
				texData.name = MyReader["obj_name"].ToString();
			
				long quantityRead = 0;
				// GetBytes with a null buffer returns the column length. For a 3000-byte blob it
				// returns 3000, an array of that size is made, and the second call copies all 3000
				// bytes from offset 0.
				quantityRead = MyReader.GetBytes(2, 0, null, 0, 0);
				texData.data = new byte[quantityRead];
				MyReader.GetBytes(2, 0, texData.data, 0, (int)quantityRead);
			
				//Mark
				texData.mark = Convert.ToInt32(MyReader["mark"].ToString());
				}
		}
		finally
		{
			// Closing on every path, a read that throws included, frees the cursor.
			MyReader.Close();
		}
	
			// If the cursor had no row, a TexData with default fields is returned.
			return texData;
		}

		/// <summary>
		/// 指定するNAMEにより、多数数TEX情報を検索する
		/// </summary>
		/// <param name="texNameArray">name array</param>
		/// <param name="selectQuery">stored procedure</param>
		/// <param name="SqlConString">Connection</param>
		public CommonData.TexDataArray QueryMultTexDataOrcl(
			string[] texNameArray, string selectQuery, string SqlConString)
		{
			// This works like QueryMulVrmldataSTOrcl but keys each call on a texture name. Slot i
			// holds the result for texNameArray[i], and a name with no row gives a default
			// TexData.
			CommonData.TexDataArray arrayData = new CommonData.TexDataArray();
			arrayData.arrayData = new CommonData.TexData[texNameArray.GetLength(0)];
			for (int i = 0; i < texNameArray.GetLength(0); ++i)
			{
				arrayData.arrayData[i] = QueryTexDataOrcl(texNameArray[i], selectQuery, SqlConString);
			}
			return arrayData;
		}

		/// <summary>
		/// ORCLで取得Vrml TEX情報
		/// </summary>
		/// <param name="texName">texture name</param>
		/// <param name="selectQuery">stored procedure</param>
		/// <param name="SqlConString">Connection</param>
		public CommonData.TexData QueryTexDataOrcl(
			string texName, string selectQuery, string SqlConString)
		{
			CommonData.TexData texData = new CommonData.TexData();

			OracleParameter [] aryParam;
			// The name parameter is a VarChar of size 50. The index++ step sets the name on
			// parameter 0 and makes the cursor mc an output.
			OracleParameter paramName = new OracleParameter("v_name", OracleType.VarChar, 50);
			OracleParameter paramCursor = new OracleParameter("mc", OracleType.Cursor);
			aryParam = new OracleParameter [2];
			aryParam [0] = paramName;
			aryParam [1] = paramCursor;
			int index = 0;
			aryParam[index++].Value = texName;
			aryParam[index].Direction = ParameterDirection.Output;

			OracleDataReader MyReader = OracleHelper.ExecuteReader(SqlConString, 
				CommandType.StoredProcedure, 
				selectQuery, aryParam);
		try
		{
			if( MyReader.Read() )
				{
				//OBJID
				texData.id = Convert.ToInt32(MyReader["id"].ToString());
		
				//名称
				texData.name = MyReader["name"].ToString();
			
				long quantityRead = 0;
				quantityRead = MyReader.GetBytes(2, 0, null, 0, 0);
				texData.data = new byte[quantityRead];
				MyReader.GetBytes(2, 0, texData.data, 0, (int)quantityRead);
			
				//Mark
				texData.mark = Convert.ToInt32(MyReader["mark"].ToString());
				}
		}
		finally
		{
			MyReader.Close();
		}
	
			return texData;
		}

		/// <summary>
		/// ObjData 情報の保存
		/// </summary>
		public bool AddObjDataOrcl(
			string selectQuery, CommonData.VrmlData vrmlData, string SqlConString)
		{

			// The connection is opened and the transaction started outside the try block. A
			// failure at either step therefore reaches the caller instead of returning false.
			OracleConnection mConn = new OracleConnection(SqlConString);
			mConn.Open();
			OracleTransaction trans = mConn.BeginTransaction();
			OracleCommand cmd = new OracleCommand("", mConn);
			cmd.Transaction = trans;
			bool ret = false;

			try
			{
				// The temporary LOB is created through the same command and transaction before the
				// command is turned into the procedure call.
				OracleLob tlob = mCoreMethod.CreateTempLob(cmd);

				cmd.CommandText = selectQuery;

				cmd.CommandType = CommandType.StoredProcedure;

				// Clearing the collection ensures the procedure receives only the parameters added
				// below.
				cmd.Parameters.Clear();
			cmd.Parameters.Add("v_name",OracleType.VarChar,50);
			cmd.Parameters["v_name"].Value = vrmlData.objName;
			
			cmd.Parameters.Add("v_minx",OracleType.Float);
			cmd.Parameters["v_minx"].Value = vrmlData.minX;
				
			cmd.Parameters.Add("v_miny",OracleType.Float);
			cmd.Parameters["v_miny"].Value = vrmlData.minY;
		
			cmd.Parameters.Add("v_minz",OracleType.Float);
			cmd.Parameters["v_minz"].Value = vrmlData.minZ;
					
			cmd.Parameters.Add("v_maxx",OracleType.Float);
			cmd.Parameters["v_maxx"].Value = vrmlData.maxX;
			
			cmd.Parameters.Add("v_maxy",OracleType.Float);
			cmd.Parameters["v_maxy"].Value = vrmlData.maxY;
			
			cmd.Parameters.Add("v_maxz",OracleType.Float);
			cmd.Parameters["v_maxz"].Value = vrmlData.maxZ;

			cmd.Parameters.Add("v_file",OracleType.Blob);
			// The file bytes are written into the temporary LOB between BeginBatch and EndBatch,
			// and the LOB itself is passed as v_file. A null file throws here, which leads to a
			// rollback and a false result.
			tlob.BeginBatch(OracleLobOpenMode.ReadWrite);
			tlob.Write(vrmlData.file , 0, vrmlData.file.Length);
			tlob.EndBatch();
			cmd.Parameters["v_file"].Value = tlob;
			
			cmd.Parameters.Add("v_mark",OracleType.Number);
			cmd.Parameters["v_mark"].Value = vrmlData.mark;
			cmd.ExecuteNonQuery();
			// ret becomes true only after Commit succeeds. Any exception raised inside the try
			// block rolls the transaction back and leaves ret false.
			trans.Commit();
			ret = true;
		}
				
		catch(Exception e)
		{
			e.ToString();
			trans.Rollback();
		}
	finally
		{
			// Closing through cmd.Connection closes mConn whether the insert succeeded or failed.
			cmd.Connection.Close();
		}

		return ret;
	}

		/// <summary>
		/// VrmlTex情報を追加
		/// </summary>
		public bool AddVrmlTexDataOrcl(
			string selectQuery, string name, byte[] file, int mark, string SqlConString)
		{
			OracleConnection mConn = new OracleConnection(SqlConString);
			mConn.Open();
			// This follows the same order as AddObjDataOrcl: open the connection, begin the
			// transaction, create the temporary LOB, add the parameters, execute, then commit or
			// roll back.
			OracleTransaction trans = mConn.BeginTransaction();
			OracleCommand cmd = new OracleCommand("", mConn);
			cmd.Transaction = trans;			

			bool ret = false;
		try
		{
			OracleLob tlob = mCoreMethod.CreateTempLob(cmd);

			cmd.CommandText = selectQuery;

			cmd.CommandType = CommandType.StoredProcedure;

			cmd.Parameters.Clear();
			cmd.Parameters.Add("v_name",OracleType.VarChar, 50);
			cmd.Parameters["v_name"].Value = name;
			
			cmd.Parameters.Add("v_file",OracleType.Blob);
			tlob.BeginBatch(OracleLobOpenMode.ReadWrite);
			// file.Length sets how many bytes go into the LOB; an empty array writes none.
			tlob.Write(file , 0, file.Length);
			tlob.EndBatch();
			cmd.Parameters["v_file"].Value = tlob;
			
			cmd.Parameters.Add("v_mark",OracleType.Number);
			cmd.Parameters["v_mark"].Value = mark;
			cmd.ExecuteNonQuery();
			trans.Commit();
			ret = true;
		}
				
		catch(Exception e)
		{
			e.ToString();
			trans.Rollback();
		}
	finally
		{
			cmd.Connection.Close();
		}

		return ret;
	}

		/// <summary>
		/// シーンTREEのNAME配列を取得
		/// </summary>
		public CommonData.ArraySceneTreeType QuerySceneTreeArrayNameOrcl(
			string selectQuery, string SqlConString)
		{
		OracleParameter [] aryParam;
		OracleParameter paramCursor = new OracleParameter("mc", OracleType.Cursor);
		aryParam = new OracleParameter [1];
		aryParam [0] = paramCursor;
		int index = 0;
		// The only parameter is the output cursor mc, which the procedure fills with the names.
		aryParam[index++].Direction = ParameterDirection.Output;

		OracleDataReader MyReader = OracleHelper.ExecuteReader(SqlConString, 
			CommandType.StoredProcedure, 
			selectQuery, aryParam);
		
		ArrayList nameArray = new ArrayList();

		try
		{
			//NAMEの配列を取り出す
			while(MyReader.Read())
				{
				// The first column is taken by position, whatever its name. A NULL value becomes
				// an empty string.
				nameArray.Add(MyReader[0].ToString());
				}
		}
		catch(Exception e)
		{
			e.ToString();
		}
		finally
		{
			MyReader.Close();
		}

		//準備配列
		CommonData.ArraySceneTreeType sjarray = new CommonData.ArraySceneTreeType();
		// Packing mirrors QuerySceneTreeArrayName, so a failed or empty read gives a zero-length
		// array with arraySize 0.
		sjarray.arrayData = new string[nameArray.Count];
		for (int i = 0; i < nameArray.Count; i++)
			{
				sjarray.arrayData[i] = (string)nameArray[i];
			}
		sjarray.arraySize = nameArray.Count;

		return sjarray; 
	
		}

		/// <summary>
		/// sqlserverでTexdataを更新する
		/// </summary>
		public bool UpdateTexST(
			CommonData.VrmlPartData vrmlData, string selectQuery, string SqlConString)
		{
			SqlConnection myConnection = new SqlConnection(SqlConString);
			SqlDataAdapter dataAdapter = new SqlDataAdapter(selectQuery,myConnection);

			SqlCommandBuilder cb = new SqlCommandBuilder(dataAdapter);
			DataSet dataSet = new DataSet();
			// The select must return exactly the row to change. Only Rows[0] is edited, and an
			// empty result throws to the caller.
			dataAdapter.Fill(dataSet, "BASE");
			dataSet.Tables["BASE"].Rows[0]["mark"] = vrmlData.mark;
			// Unlike the object updates, the blob here goes into the file_texture column.
			dataSet.Tables["BASE"].Rows[0]["file_texture"] = vrmlData.file;
			dataAdapter.Update(dataSet, "BASE");
			
			return true;
		}

		/// <summary>
		/// OrclでTexdataを更新する
		/// </summary>
		public bool UpdateTexSTOrcl(
			CommonData.VrmlPartData vrmlData, string selectQuery, string SqlConString)
		{
			// Errors, including a missing row, are caught, and the result is false.
			try
			{
				OracleConnection myConnection = new OracleConnection(SqlConString);
				OracleDataAdapter dataAdapter = new OracleDataAdapter(selectQuery,myConnection);

				OracleCommandBuilder cb = new OracleCommandBuilder(dataAdapter);
				DataSet dataSet = new DataSet();

				// Any failure from Fill through Update, including a select that returns no rows,
				// is caught below and reported as false.
				dataAdapter.Fill(dataSet, "BASE");

				
				dataSet.Tables["BASE"].Rows[0]["mark"] = vrmlData.mark;
				
				dataSet.Tables["BASE"].Rows[0]["file_texture"] = vrmlData.file;
				dataAdapter.Update(dataSet, "BASE");
			}
			catch(Exception e)
			{
				e.ToString();
				return false;
			}
			
			return true;
		}
	}
}
