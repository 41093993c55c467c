/*
 * Reads and writes metadata in SQL Server for cities, projects and database names, with each call
 * taking its own connection string and command text from the caller. The two Add methods bind a
 * struct's fields to named parameters and run a stored procedure. The Query methods either fill a
 * default-initialised struct from the first row or gather names into a DBList. ExistWSLocalDB
 * scans a list of names for one match. The shown methods keep no state between calls, so they can
 * be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using SDE.CommonData;
using DBCore;

namespace SDE
{
	/// <summary>
	/// 全局管理model类
	/// </summary>
	public class MetaLogic
	{
		DBCore.CoreMethod mCoreMethod=new DBCore.CoreMethod();
		/// <summary>
		/// 初始化MetaLogic的一个新实例
		/// </summary>
		public MetaLogic()
		{

		}

		/// <summary>
		/// 增加城市元数据
		/// </summary>
		public bool AddCityMetaData(string selectQuery, CityMeta cityMeta, string SqlConString)
		{
            // Each named parameter binds one CityMeta field. Because the call uses
            // CommandType.StoredProcedure, these names must match the parameters declared by the
            // procedure named in selectQuery.
            SqlParameter[] parameters = { new SqlParameter("c_id", SqlDbType.BigInt), 
                                          new SqlParameter("c_name", SqlDbType.VarChar, 50){Value=cityMeta.name}, 
                                          new SqlParameter("c_minx",SqlDbType.Float){Value=cityMeta.minX},
                                          new SqlParameter("c_miny" ,SqlDbType.Float){Value=cityMeta.minY},
                                          new SqlParameter("c_minz",SqlDbType.Float){Value=cityMeta.minZ},
                                          new SqlParameter("c_maxx",SqlDbType.Float){Value=cityMeta.maxX},
                                          new SqlParameter("c_maxy",SqlDbType.Float){Value=cityMeta.maxY},
                                          new SqlParameter("c_maxz",SqlDbType.Float){Value=cityMeta.maxZ},                                          
                                          new SqlParameter("c_latitude",SqlDbType.Float){Value= cityMeta.latitude},
                                          new SqlParameter("c_longitude",SqlDbType.Float){Value=cityMeta.longitude},
                                          new SqlParameter("c_state",SqlDbType.VarChar,20){Value=cityMeta.state},
                                          new SqlParameter("c_version",SqlDbType.VarChar,30){Value=cityMeta.version}
                                        };
            // A new connection is built from the string on each call. A database error leaves this
            // method as an exception, so the true below is reached only when the procedure ran
            // without throwing.
            SqlHelper.ExecuteNonQuery(new SqlConnection(SqlConString), CommandType.StoredProcedure, selectQuery, parameters);

			return true;
		}

		/// <summary>
		/// 增加项目元数据
		/// </summary>
		public bool AddProjectMetaData(string selectQuery, ProjectMeta projectMeta, string SqlConString)
		{
            // projectDate holds text, since QueryProjectMetaData fills it with GetString. Here it
            // goes into a DateTime parameter, so the text must convert to a date when the command
            // runs, or the call throws.
            SqlParameter[] parameters = { new SqlParameter("id", SqlDbType.BigInt),
                                          new SqlParameter("prj_name", SqlDbType.VarChar, 50){Value=projectMeta.projectName}, 
                                          new SqlParameter("type",SqlDbType.VarChar,50){Value=projectMeta.projectType},
                                          new SqlParameter("date",SqlDbType.DateTime){Value=projectMeta.projectDate}
                                        };
            // As in AddCityMetaData, the result depends only on whether this call throws.
            SqlHelper.ExecuteNonQuery(new SqlConnection(SqlConString), CommandType.StoredProcedure, selectQuery, parameters);

			return true;
		}

		/// <summary>
		/// 查询城市元数据
		/// </summary>
		public CityMeta QueryCityMetaData(string selectQuery, string SqlConString)
		{
			SqlDataReader myReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);

			// With no rows, the caller gets the default struct with null strings and zero
			// coordinates; a read error reaches the caller.
			CityMeta cityMeta = default(CityMeta);
			try
			{
				if (myReader.Read())
				{
					cityMeta.name = myReader.GetString(0);
					// Columns are read by position, so the query must return name, minX, minY,
					// minZ, maxX, maxY, maxZ, latitude, longitude, state and version in that
					// order. GetDouble needs a float column, and each double is narrowed to float,
					// which keeps only about seven significant digits. A NULL in any column makes
					// the typed getter throw.
					cityMeta.minX = (float)myReader.GetDouble(1);
					cityMeta.minY = (float)myReader.GetDouble(2);
					cityMeta.minZ = (float)myReader.GetDouble(3);
					cityMeta.maxX = (float)myReader.GetDouble(4);
					cityMeta.maxY = (float)myReader.GetDouble(5);
					cityMeta.maxZ = (float)myReader.GetDouble(6);
					cityMeta.latitude = (float)myReader.GetDouble(7);
					cityMeta.longitude = (float)myReader.GetDouble(8);
					cityMeta.state = myReader.GetString(9);
					cityMeta.version = myReader.GetString(10);
				}
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				// The reader is closed in finally, so it is released whether the read succeeds or
				// throws.
				myReader.Close();
			}
			return cityMeta;

		}

		/// <summary>
		/// 查询项目元数据
		/// </summary>
		public ProjectMeta QueryProjectMetaData(string selectQuery, string SqlConString)
		{
			// Only the first row is read; all three columns are read with GetString, so the date
			// column must come back as text, and a datetime column throws.
			SqlDataReader myReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);

			ProjectMeta projectMeta = default(ProjectMeta);
			try
			{
				if (myReader.Read())
				{
						projectMeta.projectName = myReader.GetString(0);
						projectMeta.projectType = myReader.GetString(1);
						projectMeta.projectDate = myReader.GetString(2);
				}
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				myReader.Close();
			}
			return projectMeta;

		}

        /// <summary>
		/// 查询metacity库下的city库
		/// </summary>
		public DBList QueryWSLocalDBName(string selectQuery, string SqlConString)
		{
            SqlDataReader myReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);

            List<string> arrayWSLocalDBName = new List<string>();
			
			try
			{
				while (myReader.Read())
				{
                    // The query must return a column called "name". Four system databases are
                    // dropped by exact, case-sensitive comparison, so a row reading "Master" would
                    // still be added.
                    if ((myReader["name"].ToString() != "master") && (myReader["name"].ToString() != "model")
                     && (myReader["name"].ToString() != "msdb") && (myReader["name"].ToString() != "tempdb"))
                    {
                         arrayWSLocalDBName.Add(myReader["name"].ToString());
                    }
				}
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				myReader.Close();
			}
            // arraySize always equals arrayData.Length; an empty read gives a zero-length array,
            // not null.
            DBList dbList = default(DBList);
            {
                // The names are copied into a fixed array so the struct carries plain data rather
                // than the List.
                dbList.arrayData = new string[arrayWSLocalDBName.Count];
                for (int i = 0; i < arrayWSLocalDBName.Count; ++i )
                {
                    dbList.arrayData[i] = arrayWSLocalDBName[i];
                }
                dbList.arraySize = arrayWSLocalDBName.Count;
			}
			return dbList;
        }

        /// <summary>
        /// 是否存在城市
        /// </summary>
		public bool ExistWSLocalDB(string DBName, string selectQuery, string SqlConString)
		{
            SqlDataReader myReader = SqlHelper.ExecuteReader(SqlConString, CommandType.Text, selectQuery);

			bool isExisted = false;
			
			try
			{
				while (myReader.Read())
				{
                    // Every row is still scanned after a match; a read error reaches the caller.
                    if (myReader["name"].ToString() == DBName)
                    {
                        isExisted = true;
                    }
				}
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				myReader.Close();
			}           
			// False is returned both when no row matches and when the query returns no rows.
			return isExisted;
        }

    }
}
