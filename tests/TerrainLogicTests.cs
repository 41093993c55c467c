/*
 * Checks that TerrainLogic stores, queries and updates terrain tiles and terrain metadata through
 * both the Db.Sql and the Db.Orcl connections. The SQL tests pass query text or procedure names to
 * the logic and then assert exact boxes, blobs and aggregates. The Oracle tests mostly pass
 * procedure names plus ids. Each test starts from emptied tiles and metadata tables, so its
 * expected counts, ids and extremes depend only on the rows it inserts.
 */
using SDE.CommonData;
using Xunit;

namespace SDE.Tests
{
    public class TerrainLogicTests
    {
        private readonly TerrainLogic logic = new TerrainLogic();

        public TerrainLogicTests()
        {
            // xUnit builds a new instance for every test, so this runs before each one; both
            // tables are emptied so values such as arraySize 2 or highest layer 2 come only from
            // this test's rows.
            Db.Clear("BASE_dem_dom", "BASE_METADATA_terrain");
        }

        /// <summary>
        /// Each coordinate is offset from min, so min -5 gives minX -5, minY -4, minZ -3, maxX 5,
        /// maxY 6, maxZ 7, which is the g2 box asserted later; the one-byte DEM blob lets reads be
        /// checked by their first byte.
        /// </summary>
        private static DemData Tile(string name, int layer, float min, byte file)
        {
            return new DemData { name = name, layer = layer, minX = min, minY = min + 1, minZ = min + 2,
                maxX = min + 10, maxY = min + 11, maxZ = min + 12, file_dem = new byte[] { file } };
        }

        [Fact]
        public void TerrainTilesAreStoredQueriedAndUpdated()
        {
            Assert.True(logic.AddDemData("sp_add_dem", Tile("g1", 1, 0, 1), Db.Sql));
            Assert.True(logic.AddDemData("sp_add_dem", Tile("g2", 1, -5, 2), Db.Sql));
            // The id-carrying type goes through the same procedure with a fixed id 100, used later
            // to look the row up; its unset minY, minZ, maxY and maxZ default to 0, which matters
            // for the aggregate below.
            Assert.True(logic.AddDemData("sp_add_dem", new DemDataWithID { id = 100, name = "g3", layer = 2, minX = 3, maxX = 40, file_dem = new byte[] { 3 } }, Db.Sql));
            // The DOM blob is attached to an existing tile by grid name, so the tile must be added
            // first.
            Assert.True(logic.UpdateNormalDomData("g1", "sp_update_normal_dom", new byte[] { 11 }, Db.Sql));
            Assert.True(logic.UpdateNormalDomData("g2", "sp_update_normal_dom", new byte[] { 22 }, Db.Sql));
            // UpdateWaveDomData gets a select that picks the row and the name of the blob column
            // to overwrite; it reports true only when a row was matched, as the next assert shows.
            Assert.True(logic.UpdateWaveDomData("select dem_id, file_dom00 from BASE_dem_dom where grid_name = 'g3'", Db.Sql, new byte[] { 33 }, "file_dom00"));
            // No row to change: nothing is saved.
            Assert.False(logic.UpdateWaveDomData("select dem_id, file_dom00 from BASE_dem_dom where grid_name = 'g9'", Db.Sql, new byte[] { 99 }, "file_dom00"));

            // Layer 1 holds only g1 and g2, and ordering by grid name puts g2 at index 1.
            ArrayDemBox layer1 = logic.QueryAllDemBox("select grid_name, minx, miny, minz, maxx, maxy, maxz from BASE_dem_dom where layer = 1 order by grid_name", Db.Sql);
            Assert.Equal(2, layer1.arraySize);
            Assert.Equal(new DemBox { name = "g2", minX = -5, minY = -4, minZ = -3, maxX = 5, maxY = 6, maxZ = 7 }, layer1.arrayData[1]);

            // Worked numbers: minX is the least of 0, -5 and 3, which is -5; maxX is the greatest
            // of 10, 5 and 40, which is 40; g3's zero minY and minZ do not undercut g2's -4 and
            // -3, and its zero maxY and maxZ leave g1's 11 and 12.
            MinMaxPoint all = logic.QueryMinMax("select min(minx), min(miny), min(minz), max(maxx), max(maxy), max(maxz) from BASE_dem_dom", Db.Sql);
            Assert.Equal(new MinMaxPoint { minX = -5, minY = -4, minZ = -3, maxX = 40, maxY = 11, maxZ = 12 }, all);

            DemDomData g3 = logic.QueryDemDomData("select file_dem, file_dom00 from BASE_dem_dom where dem_id = 100", Db.Sql);
            Assert.Equal(new byte[] { 3, 33 }, new[] { g3.demFile[0], g3.domFile[0] });

            // The three rows, in grid name order, fill the 00, 01 and 10 slot pairs in turn; with
            // no fourth row the 11 slot stays null.
            MultDemDomData four = logic.QueryMultDemDomData("select file_dem, file_dom00 from BASE_dem_dom order by grid_name", Db.Sql);
            Assert.Equal(new byte[] { 1, 11, 2, 22, 3, 33 }, new[] { four.demFile00[0], four.domFile00[0], four.demFile01[0], four.domFile01[0], four.demFile10[0], four.domFile10[0] });
            Assert.Null(four.demFile11);

            // The distinct layers are 1 and 2, and the method returns the largest.
            Assert.Equal(2, logic.QueryHighestLayNum("select distinct layer from BASE_dem_dom", Db.Sql));
            // A query with no matching row yields the default struct, not an exception.
            Assert.Equal(default(DemDomData), logic.QueryDemDomData("select file_dem, file_dom00 from BASE_dem_dom where grid_name = 'g9'", Db.Sql));
        }

        [Fact]
        public void CreateDemDomTableMakesTheTable()
        {
            CommonLogic common = new CommonLogic();
            // Dropping first lets the create succeed on reruns, since the constructor only empties
            // rows of the base tables.
            common.ExecuteNonQuery("drop table if exists BASE_dem_dom_2", Db.Sql);

            Assert.True(logic.CreateDemDomTable("create table BASE_dem_dom_2 like BASE_dem_dom", Db.Sql));

            Assert.True(common.ExistTlb("select table_name from information_schema.tables where table_schema = database() and table_name = 'BASE_dem_dom_2'", Db.Sql));
        }

        [Fact]
        public void TerrainMetadataAndLoadSpaceAreStoredAndReadBack()
        {
            // A column count of 3000000000 is beyond the int range, so this checks that cols is
            // stored and read back as a 64-bit value.
            Assert.True(logic.AddMetaDemData("sp_add_meta_dem", new DemMetaData { name = "hills", gradeNum = 4, cols = 3000000000, rows = 20,
                xllCorner = 100.5f, yllCorner = 200.25f, cellSize = 2.5f }, Db.Sql));
            Assert.True(logic.AddMetaDemDataA("sp_add_meta_dem_a", new DemMetaDataA { name = "coast", gradeNum = 5, cols = 30, rows = 40,
                xllCorner = 1, yllCorner = 2, cellSize = 0.5f, xbian = 7, ybian = 8 }, Db.Sql));
            Assert.True(logic.AddLoadSpace("sp_set_load_space", 12.5f, Db.Sql));

            // The first placeholder appends the extra columns of the A variant and the second is
            // the metadata name.
            string columns = "select name, grade_num, ncols, nrows, xllcorner, yllcorner, cellsize{0} from BASE_METADATA_terrain where name = '{1}'";
            DemMetaData hills = logic.QueryDemMetaDataData(string.Format(columns, "", "hills"), Db.Sql);
            Assert.Equal(new DemMetaData { name = "hills", gradeNum = 4, cols = 3000000000, rows = 20, xllCorner = 100.5f, yllCorner = 200.25f, cellSize = 2.5f }, hills);
            DemMetaDataA coast = logic.QueryDemMetaDataDataA(string.Format(columns, ", xbian, ybian", "coast"), Db.Sql);
            Assert.Equal((5, 30L, 40L, 0.5f, 7L, 8L), (coast.gradeNum, coast.cols, coast.rows, coast.cellSize, coast.xbian, coast.ybian));
            Assert.Equal(12.5f, logic.QueryLoadSpace("select load_space from BASE_METADATA_terrain where name = 'coast'", Db.Sql));
            // No row is named plain, so the default struct comes back.
            Assert.Equal(default(DemMetaData), logic.QueryDemMetaDataData(string.Format(columns, "", "plain"), Db.Sql));
        }

        [Fact]
        public void OracleTerrainTilesAreStoredQueriedAndUpdated()
        {
            Assert.True(logic.AddDemDataOrcl("ora_add_dem", Tile("g1", 1, 0, 1), Db.Orcl));
            Assert.True(logic.AddDemDataOrcl("ora_add_dem", Tile("g2", 1, -5, 2), Db.Orcl));
            // Records that carry an id use their own procedure; id 50 is what the box and wave DOM
            // lookups below use.
            Assert.True(logic.AddDemDataOrcl("ora_add_dem_id", new DemDataWithID { id = 50, name = "g3", layer = 2, minX = 3, maxY = 9, file_dem = new byte[] { 3 } }, Db.Orcl));
            // A null file rolls back: nothing is stored.
            Assert.False(logic.AddDemDataOrcl("ora_add_dem", new DemData { name = "g4", layer = 3 }, Db.Orcl));
            Assert.True(logic.UpdateNormalDomDataOrcl("g1", "ora_update_normal_dom", new byte[] { 11 }, Db.Orcl));
            Assert.True(logic.UpdateWaveDomDataOrcl("ora_update_wave_dom", Db.Orcl, "g3", "file_dom00", new byte[] { 33 }));

            ArrayDemBox layer1 = logic.QueryAllDemBoxOrcl(1, "ora_dem_boxes", Db.Orcl);
            Assert.Equal(2, layer1.arraySize);
            Assert.Equal(new DemBox { name = "g2", minX = -5, minY = -4, minZ = -3, maxX = 5, maxY = 6, maxZ = 7 }, layer1.arrayData[1]);
            // Only minX and maxY were set on g3, so every other bound reads back as zero.
            Assert.Equal(new MinMaxPoint { minX = 3, maxY = 9 }, logic.QueryMinMaxOrcl(50, "ora_dem_box", Db.Orcl));

            // Looked up by id 1, which the test expects g1, the first tile inserted, to have
            // received.
            DemDomData g1 = logic.QueryDemDomDataOrcl(1, "ora_dem_dom", Db.Orcl);
            Assert.Equal(new byte[] { 1, 11 }, new[] { g1.demFile[0], g1.domFile[0] });
            // The column name picks which blob is returned for the id, so the same id yields the
            // DOM blob here and the DEM blob next; an unknown id gives null.
            Assert.Equal(new byte[] { 33 }, logic.QueryWaveDomOutDB(50, "file_dom00", "ora_wave_dom", Db.Orcl));
            Assert.Equal(new byte[] { 3 }, logic.QueryWaveDomOutDB(50, "file_dem", "ora_wave_dom", Db.Orcl));
            Assert.Null(logic.QueryWaveDomOutDB(51, "file_dem", "ora_wave_dom", Db.Orcl));
            // Unlike the SQL variant, which takes a list of distinct layers, this one is given a
            // max query directly.
            Assert.Equal(2, logic.QueryHighestLayNumOrcl("select max(layer) from BASE_dem_dom", Db.Orcl));
        }

        [Fact]
        public void OracleTerrainMetadataIsStoredAndTheFirstRecordReadBack()
        {
            Assert.True(logic.AddMetaDemDataOrcl("ora_add_meta_dem", new DemMetaData { name = "hills", gradeNum = 4, cols = 3000000000, rows = 20,
                xllCorner = 100.5f, yllCorner = 200.25f, cellSize = 2.5f, terrainTree = new byte[] { 1, 2 } }, Db.Orcl));
            Assert.True(logic.AddMetaDemDataOrcl("ora_add_meta_dem", new DemMetaData { name = "plain", terrainTree = new byte[] { 3 } }, Db.Orcl));
            Assert.False(logic.AddMetaDemDataOrcl("ora_add_meta_dem", new DemMetaData { name = "no tree" }, Db.Orcl));

            // Only a procedure name is passed; the record returned is hills, the first one stored.
            DemMetaData hills = logic.QueryDemMetaDataDataOrcl("ora_meta_dem", Db.Orcl);
            Assert.Equal(("hills", 4, 3000000000L, 20L, 100.5f, 200.25f, 2.5f), (hills.name, hills.gradeNum, hills.cols, hills.rows, hills.xllCorner, hills.yllCorner, hills.cellSize));
            Assert.Equal(new byte[] { 1, 2 }, hills.terrainTree);

            // Clearing here leaves coast as the first record, so the A-variant read below cannot
            // return hills.
            Db.Clear("BASE_METADATA_terrain");
            Assert.True(logic.AddMetaDemDataOrclA("ora_add_meta_dem_a", new DemMetaDataA { name = "coast", gradeNum = 5, cols = 30, rows = 40,
                xllCorner = 1, yllCorner = 2, cellSize = 0.5f, terrainTree = new byte[] { 9, 8, 7 }, xbian = 7, ybian = 8 }, Db.Orcl));
            Assert.True(logic.AddMetaDemDataOrclA("ora_add_meta_dem_a", new DemMetaDataA { name = "bay", terrainTree = new byte[] { 6 } }, Db.Orcl));

            DemMetaDataA coast = logic.QueryDemMetaDataDataOrclA("ora_meta_dem", Db.Orcl);
            Assert.Equal(("coast", 5, 30L, 40L, 0.5f, 7L, 8L), (coast.name, coast.gradeNum, coast.cols, coast.rows, coast.cellSize, coast.xbian, coast.ybian));
            Assert.Equal(new byte[] { 9, 8, 7 }, coast.terrainTree);
        }
    }
}
