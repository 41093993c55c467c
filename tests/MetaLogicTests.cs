/*
 * Stores city and project metadata through MetaLogic and reads each back with a caller-written
 * select. The tests check how rows that are missing or cannot be read come back. They also check
 * how the database list drops system entries and matches names exactly.
 */
using System;
using SDE.CommonData;
using Xunit;

namespace SDE.Tests
{
    public class MetaLogicTests
    {
        private readonly MetaLogic logic = new MetaLogic();

        public MetaLogicTests()
        {
            // Truncating before each test keeps the city and project tables free of rows from
            // other tests.
            Db.Clear("BASE_METADATA_city", "BASE_METADATA_prj");
        }

        [Fact]
        public void CityAndProjectMetadataAreStoredAndReadBack()
        {
            // Every field is set, so the whole-struct equality below checks each stored column.
            CityMeta beijing = new CityMeta { name = "Beijing", minX = 1, minY = 2, minZ = 3, maxX = 4, maxY = 5, maxZ = 6,
                latitude = 39.9f, longitude = 116.4f, state = "open", version = "2.1" };
            logic.AddCityMetaData("sp_add_city", beijing, Db.Sql);
            // Osaka leaves all coordinates at 0 and only sets name, state and version.
            logic.AddCityMetaData("sp_add_city", new CityMeta { name = "Osaka", state = "draft", version = "1.0" }, Db.Sql);
            // The date is given as text in the same layout that the read below formats it back to.
            logic.AddProjectMetaData("sp_add_project", new ProjectMeta { projectName = "BLD_prj", projectType = "building", projectDate = "2024-05-01 10:30:00" }, Db.Sql);
            logic.AddProjectMetaData("sp_add_project", new ProjectMeta { projectName = "ROA_prj", projectType = "road", projectDate = "2024-06-02 08:00:00" }, Db.Sql);

            string cityQuery = "select c_name, c_minx, c_miny, c_minz, c_maxx, c_maxy, c_maxz, c_latitude, c_longitude, c_state, c_version"
                + " from BASE_METADATA_city where c_name = '{0}'";
            Assert.Equal(beijing, logic.QueryCityMetaData(string.Format(cityQuery, "Beijing"), Db.Sql));
            Assert.Equal("draft", logic.QueryCityMetaData(string.Format(cityQuery, "Osaka"), Db.Sql).state);
            // A select with no rows returns an all-default CityMeta rather than throwing.
            Assert.Equal(default(CityMeta), logic.QueryCityMetaData(string.Format(cityQuery, "Nowhere"), Db.Sql));

            // date_format turns the datetime column back into text, which QueryProjectMetaData
            // needs. The last test shows that a raw datetime throws.
            ProjectMeta road = logic.QueryProjectMetaData(
                "select prj_name, type, date_format(date, '%Y-%m-%d %H:%i:%s') from BASE_METADATA_prj where prj_name = 'ROA_prj'", Db.Sql);
            Assert.Equal(new ProjectMeta { projectName = "ROA_prj", projectType = "road", projectDate = "2024-06-02 08:00:00" }, road);
        }

        [Fact]
        public void CityDatabasesAreListedWithoutTheSystemOnes()
        {
            // The union adds master and tempdb rows so the test can check that these names are
            // filtered out.
            string query = "select schema_name as name from information_schema.schemata union all select 'master' union all select 'tempdb'";

            DBList list = logic.QueryWSLocalDBName(query, Db.Sql);
            Assert.Contains("sde", list.arrayData);
            Assert.DoesNotContain("master", list.arrayData);
            Assert.DoesNotContain("tempdb", list.arrayData);
            // arraySize must equal the number of names actually kept.
            Assert.Equal(list.arrayData.Length, list.arraySize);

            Assert.True(logic.ExistWSLocalDB("sde", query, Db.Sql));
            // The match is exact, so upper-case SDE does not find the database sde.
            Assert.False(logic.ExistWSLocalDB("SDE", query, Db.Sql));
            Assert.False(logic.ExistWSLocalDB("nowhere", query, Db.Sql));
        }

        [Fact]
        public void AMetadataRowThatCannotBeReadIsAnError()
        {
            // The city row is inserted directly, so only its name is set.
            new CommonLogic().ExecuteNonQuery("insert into BASE_METADATA_city (c_name) values ('Kyoto')", Db.Sql);
            logic.AddProjectMetaData("sp_add_project", new ProjectMeta { projectName = "BLD_prj", projectType = "building", projectDate = "2024-05-01 10:30:00" }, Db.Sql);

            // Kyoto has no coordinates.
            Assert.ThrowsAny<Exception>(() => logic.QueryCityMetaData("select c_name, c_minx, c_miny, c_minz, c_maxx, c_maxy, c_maxz,"
                + " c_latitude, c_longitude, c_state, c_version from BASE_METADATA_city", Db.Sql));
            // The date column is a datetime, not text.
            Assert.ThrowsAny<Exception>(() => logic.QueryProjectMetaData("select prj_name, type, date from BASE_METADATA_prj", Db.Sql));
            // A list without a name column cannot say that the database is missing.
            Assert.ThrowsAny<Exception>(() => logic.ExistWSLocalDB("sde", "select schema_name from information_schema.schemata", Db.Sql));
        }
    }
}
