/*
 * Exercises CommonLogic's generic SQL Server and Oracle-style calls against the sde database, each
 * test starting from truncated tables. The tests check which row a single-value read returns and
 * what a failed read gives back. They also check that reader-based checks release their connection
 * and that Oracle-style file storage rolls back a null file.
 */
using System;
using Xunit;

namespace SDE.Tests
{
    public class CommonLogicTests
    {
        /// <summary>
        /// xUnit builds a new test class for each test, so every test gets its own CommonLogic.
        /// </summary>
        private readonly CommonLogic logic = new CommonLogic();

        public CommonLogicTests()
        {
            // Truncating before each test resets auto-numbered ids to 1, which later id lookups
            // rely on.
            Db.Clear("BASE_block", "BASE_scene_tree");
        }

        [Fact]
        public void GenericStatementsAndReadsWorkOnTheirOwnSql()
        {
            Assert.True(logic.ExecuteNonQuery("insert into BASE_block (block_id, block_name) values (7, 'east'), (9, 'west')", Db.Sql));
            // The hex literal stores the three bytes 10, 11 and 12, which the read below expects.
            Assert.True(logic.ExecuteNonQuery("insert into BASE_scene_tree (type, file_tree) values ('city', x'0A0B0C')", Db.Sql));

            // The last row's value wins.
            Assert.Equal("west", logic.GetStringID("select block_name from BASE_block order by block_id", Db.Sql));
            // QueryIntID also keeps the last row: ids 7 then 9 give 9.
            Assert.Equal(9, logic.QueryIntID("select block_id from BASE_block order by block_id", Db.Sql));
            // With one row, QueryData returns that row's bytes.
            Assert.Equal(new byte[] { 10, 11, 12 }, logic.QueryData("select file_tree from BASE_scene_tree", Db.Sql));

            string tableQuery = "select table_name from information_schema.tables where table_schema = database() and table_name = '{0}'";
            Assert.True(logic.ExistTlb(string.Format(tableQuery, "BASE_block"), Db.Sql));
            Assert.False(logic.ExistTlb(string.Format(tableQuery, "BASE_nothing"), Db.Sql));
            // A count of 2 reads as true, while the filtered count of 0 below reads as false.
            Assert.True(logic.TlbExistData("select count(*) from BASE_block", Db.Sql));
            Assert.False(logic.TlbExistData("select count(*) from BASE_block where block_id = 8", Db.Sql));
        }

        [Fact]
        public void AFailedQueryGivesTheEmptyAnswerAndAFailedStatementThrows()
        {
            // Each read turns a missing table into its empty answer: null, 0, null and false.
            Assert.Null(logic.GetStringID("select block_name from BASE_nothing", Db.Sql));
            Assert.Equal(0, logic.QueryIntID("select block_id from BASE_nothing", Db.Sql));
            Assert.Null(logic.QueryData("select file_tree from BASE_nothing", Db.Sql));
            Assert.False(logic.TlbExistData("select count(*) from BASE_nothing", Db.Sql));
            // ExecuteNonQuery does not catch errors, so a bad statement throws.
            Assert.ThrowsAny<Exception>(() => logic.ExecuteNonQuery("insert into BASE_nothing values (1)", Db.Sql));
        }

        [Fact]
        public void TableChecksGiveTheirConnectionBack()
        {
            string tableQuery = "select table_name from information_schema.tables where table_schema = database() and table_name = 'BASE_block'";
            // A pool of one connection serves call after call only when each call closes its reader.
            for (int call = 0; call < 2; call++)
            {
                // Each loop runs on a pool limited to one connection, so the second pass only
                // works if the first released its reader.
                Assert.True(logic.ExistTlb(tableQuery, Db.SqlPool(1)));
                Assert.True(logic.ExistTlbOrcl(tableQuery, Db.OrclPool(1)));
            }
        }

        [Fact]
        public void GenericOracleCallsStoreAndReadFiles()
        {
            // Db.Clear truncates through the SQL Server-style string. This is the same table the
            // Oracle-style calls below use.
            Db.Clear("BASE_METADATA_twohalfdata");
            // After the truncate, north.png gets id 1 and south.png id 2, which QueryDataFIOrcl
            // below relies on.
            Assert.True(logic.AddNDataOrcl("ora_add_twohalfd_meta", "north.png", new byte[] { 1, 2, 3 }, Db.Orcl));
            Assert.True(logic.AddNDataOrcl("ora_add_twohalfd_meta", "south.png", new byte[] { 4 }, Db.Orcl));
            // A null file rolls back: nothing is stored.
            Assert.False(logic.AddNDataOrcl("ora_add_twohalfd_meta", "empty.png", null, Db.Orcl));

            Assert.Equal(new byte[] { 4 }, logic.QueryDataFNOrcl("south.png", "ora_twohalfd_meta_by_name", Db.Orcl));
            Assert.Equal(new byte[] { 1, 2, 3 }, logic.QueryDataFIOrcl(1, "ora_twohalfd_meta_by_id", Db.Orcl));
            // The rolled-back insert left no row, so the lookup by name returns null.
            Assert.Null(logic.QueryDataFNOrcl("empty.png", "ora_twohalfd_meta_by_name", Db.Orcl));

            Assert.True(logic.ExecuteNonQueryOrcl("update BASE_METADATA_twohalfdata set name = 'east.png' where id = 1", Db.Orcl));
            // Unlike ExecuteNonQuery, the Oracle-style call reports a failed statement as false
            // instead of throwing.
            Assert.False(logic.ExecuteNonQueryOrcl("update BASE_nothing set name = 'east.png'", Db.Orcl));
            // A statement that counts no rows gives -1, and it succeeded all the same.
            Assert.True(logic.ExecuteNonQueryOrcl("analyze table BASE_METADATA_twohalfdata", Db.Orcl));
            Assert.True(logic.TlbExistDataOrcl("select count(*) from BASE_METADATA_twohalfdata where name = 'east.png'", Db.Orcl));
            // The update above renamed north.png to east.png, so no row matches and the count is
            // 0.
            Assert.False(logic.TlbExistDataOrcl("select count(*) from BASE_METADATA_twohalfdata where name = 'north.png'", Db.Orcl));
            Assert.False(logic.TlbExistDataOrcl("select count(*) from BASE_nothing", Db.Orcl));

            string tableQuery = "select table_name from information_schema.tables where table_schema = database() and table_name = '{0}'";
            Assert.True(logic.ExistTlbOrcl(string.Format(tableQuery, "BASE_METADATA_twohalfdata"), Db.Orcl));
            Assert.False(logic.ExistTlbOrcl(string.Format(tableQuery, "BASE_nothing"), Db.Orcl));
        }
    }
}
