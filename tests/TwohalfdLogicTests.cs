/*
 * Checks that TwohalfdLogic stores and reads back 2.5D pictures (a name plus file bytes) and
 * per-block data through both the Db.Sql and the Db.Orcl connections. The constructor empties the
 * picture metadata table and the block table, named tablename, before every test.
 */
using SDE.CommonData;
using Xunit;

namespace SDE.Tests
{
    public class TwohalfdLogicTests
    {
        private readonly TwohalfdLogic logic = new TwohalfdLogic();

        public TwohalfdLogicTests()
        {
            Db.Clear("BASE_METADATA_twohalfdata", "tablename");
        }

        [Fact]
        public void TwohalfDImagesAndBlocksAreStoredAndReadBack()
        {
            Assert.True(logic.AddMetadataTwohalfD("sp_add_twohalfd_meta", new MDTwohalfDDataAndName { picname = "front.png", filedata = new byte[] { 1, 2 } }, Db.Sql));
            Assert.True(logic.AddMetadataTwohalfD("sp_add_twohalfd_meta", new MDTwohalfDDataAndName { picname = "side.png", filedata = new byte[] { 3 } }, Db.Sql));
            // Block data lands in the table literally named tablename and is keyed by block name,
            // as the read through CommonLogic.QueryData shows.
            Assert.True(logic.AddTwohalfDData("sp_add_twohalfd", new LayerTwohalfDData { blockName = "b-0-1", filedata = new byte[] { 5, 6 } }, Db.Sql));
            Assert.True(logic.AddTwohalfDData("sp_add_twohalfd", new LayerTwohalfDData { blockName = "b-1-1", filedata = new byte[] { 7 } }, Db.Sql));

            MDTwohalfDDataAndName side = logic.QueryMetaTwohalfdata("select file_data, name from BASE_METADATA_twohalfdata where name = 'side.png'", Db.Sql);
            Assert.Equal("side.png", side.picname);
            Assert.Equal(new byte[] { 3 }, side.filedata);
            Assert.Equal(new byte[] { 7 }, new CommonLogic().QueryData("select file_data from tablename where blockname = 'b-1-1'", Db.Sql));

            // An unknown picture name yields the default struct.
            MDTwohalfDDataAndName none = logic.QueryMetaTwohalfdata("select file_data, name from BASE_METADATA_twohalfdata where name = 'top.png'", Db.Sql);
            Assert.Equal(default(MDTwohalfDDataAndName), none);
        }

        [Fact]
        public void OracleTwohalfDImagesAndBlocksAreStoredAndReadBack()
        {
            string table = "select id, name, file_data from BASE_METADATA_twohalfdata";
            // The Oracle picture insert takes a select of id, name and file_data rather than a
            // procedure name.
            Assert.True(logic.AddMetadataTwohalfDOrcl(table, new MDTwohalfDDataAndName { picname = "front.png", filedata = new byte[] { 1, 2 } }, Db.Orcl));
            Assert.True(logic.AddTwohalfDDataOrcl("ora_add_twohalfd", new LayerTwohalfDData { blockName = "b-0-1", filedata = new byte[] { 5, 6 } }, Db.Orcl));
            Assert.True(logic.AddTwohalfDDataOrcl("ora_add_twohalfd", new LayerTwohalfDData { blockName = "b-1-1", filedata = new byte[] { 7 } }, Db.Orcl));

            // One procedure reads the picture bytes by id and the other its name; id 1 is expected
            // to be front.png, the only picture added.
            MDTwohalfDDataAndName front = logic.QueryMetaTwohalfdataOrcl("ora_twohalfd_meta_by_id", "ora_twohalfd_meta_name", 1, Db.Orcl);
            Assert.Equal("front.png", front.picname);
            Assert.Equal(new byte[] { 1, 2 }, front.filedata);
            Assert.Equal(new byte[] { 5, 6 }, logic.QueryTwohalfdataOrcl("ora_twohalfd_by_block", "b-0-1", Db.Orcl));
            Assert.Equal(new byte[] { 7 }, logic.QueryTwohalfdataOrcl("ora_twohalfd_by_block", "b-1-1", Db.Orcl));
            // An unknown block name gives null rather than an empty array.
            Assert.Null(logic.QueryTwohalfdataOrcl("ora_twohalfd_by_block", "b-2-2", Db.Orcl));
        }
    }
}
