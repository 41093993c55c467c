/*
 * Stores vector layers and trees through ShpLogic and reads their files and per-feature attributes
 * back, through both the SQL Server-style and Oracle-style calls on one database. The tests use
 * small connection pools to show that attribute walks release their readers.
 */
using SDE.CommonData;
using Xunit;

namespace SDE.Tests
{
    public class ShpLogicTests
    {
        private readonly ShpLogic logic = new ShpLogic();
        private readonly CommonLogic common = new CommonLogic();

        public ShpLogicTests()
        {
            Db.Clear("VectorData", "VectorTree");
            // The attribute table is created on demand, then emptied and refilled with two
            // features before each test.
            common.ExecuteNonQuery("create table if not exists roads_attr (FID BIGINT, NAME VARCHAR(50), KIND VARCHAR(20))", Db.Sql);
            Db.Clear("roads_attr");
            common.ExecuteNonQuery("insert into roads_attr values (1, 'Ring Road', 'main'), (2, 'Lake Lane', 'side')", Db.Sql);
        }

        /// <summary>
        /// Columns come in table order, so attributes arrive as FID, NAME, KIND.
        /// </summary>
        private const string Columns =
            "select column_name from information_schema.columns where table_schema = database() and table_name = 'roads_attr' order by ordinal_position";

        /// <summary>
        /// The first byte of each file tells the layers apart. The bounding box is the same for
        /// every layer.
        /// </summary>
        private static ShpData Layer(string name, byte first)
        {
            return new ShpData { name = name, minX = 1, minY = 2, minZ = 3, maxX = 4, maxY = 5, maxZ = 6,
                shp = new byte[] { first, 1 }, shx = new byte[] { first, 2, 2 } };
        }

        [Fact]
        public void VectorLayersTreesAndAttributesAreStoredAndReadBack()
        {
            Assert.True(logic.AddShpData("sp_add_shp", Layer("roads", 10), Db.Sql));
            Assert.True(logic.AddShpData("sp_add_shp", Layer("rivers", 20), Db.Sql));
            Assert.True(logic.AddVectorTree("sp_add_vector_tree", "main", new byte[] { 7, 7 }, Db.Sql));
            Assert.True(logic.AddVectorTree("sp_add_vector_tree", "side", new byte[] { 8 }, Db.Sql));

            ShpShxData rivers = logic.QueryShpShxData("select SHP, SHX from VectorData where name = 'rivers'", Db.Sql);
            Assert.Equal(new byte[] { 20, 1 }, rivers.ShpFile);
            Assert.Equal(new byte[] { 20, 2, 2 }, rivers.ShxFile);
            Assert.Equal(new byte[] { 8 }, common.QueryData("select tree_file from VectorTree where name = 'side'", Db.Sql));

            // Every reader gives its connection back, so two connections carry one walk after another.
            ArrayShpAttr attrs = logic.QueryShpAttrData("roads_attr", 2, Columns, Db.SqlPool(2));
            // Three columns give three attributes for feature 2.
            Assert.Equal(3, attrs.arraySize);
            Assert.Equal(new[] { new ShpAttr { ShpAttrFld = "FID", ShpAttrValue = "2" }, new ShpAttr { ShpAttrFld = "NAME", ShpAttrValue = "Lake Lane" },
                new ShpAttr { ShpAttrFld = "KIND", ShpAttrValue = "side" } }, attrs.arrayData);
            // A second walk on a fresh two-connection pool must return the same attributes.
            Assert.Equal(attrs.arrayData, logic.QueryShpAttrData("roads_attr", 2, Columns, Db.SqlPool(2)).arrayData);

            // A layer name with no row returns the all-default ShpShxData.
            Assert.Equal(default(ShpShxData), logic.QueryShpShxData("select SHP, SHX from VectorData where name = 'lakes'", Db.Sql));
        }

        [Fact]
        public void OracleVectorLayersAndAttributesAreStoredAndReadBack()
        {
            ShpData lakes = Layer("lakes", 30);
            // A negative fractional minimum checks that floats are stored exactly, as the cast
            // read below shows with -1.5.
            lakes.minX = -1.5f;
            Assert.True(logic.AddShpDataOrcl("ora_add_shp", lakes, Db.Orcl));
            Assert.True(logic.AddShpDataOrcl("ora_add_shp", Layer("canals", 40), Db.Orcl));

            ShpShxData canals = logic.QueryShpShxDataOrcl("canals", "ora_shp", Db.Orcl);
            Assert.Equal(new byte[] { 40, 1 }, canals.ShpFile);
            Assert.Equal(new byte[] { 40, 2, 2 }, canals.ShxFile);
            // The row written through the Oracle-style call is read back through the SQL
            // Server-style string because both reach one database.
            Assert.Equal("-1.5", common.GetStringID("select cast(minx as char) from VectorData where name = 'lakes'", Db.Sql));
            Assert.Equal(default(ShpShxData), logic.QueryShpShxDataOrcl("ponds", "ora_shp", Db.Orcl));

            for (int call = 0; call < 2; call++)
            {
                // Feature 1 is Ring Road, and the loop repeats on a fresh pool of two to check
                // that connections are released.
                ArrayShpAttr attrs = logic.QueryShpAttrDataOrcl("roads_attr", 1, Columns, Db.OrclPool(2));
                Assert.Equal(new[] { "1", "Ring Road", "main" }, System.Array.ConvertAll(attrs.arrayData, a => a.ShpAttrValue));
            }
        }
    }
}
