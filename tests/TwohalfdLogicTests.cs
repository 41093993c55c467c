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
        public void J11_TwohalfDImagesAndBlocksAreStoredAndReadBack()
        {
            Assert.True(logic.AddMetadataTwohalfD("sp_add_twohalfd_meta", new MDTwohalfDDataAndName { picname = "front.png", filedata = new byte[] { 1, 2 } }, Db.Sql));
            Assert.True(logic.AddMetadataTwohalfD("sp_add_twohalfd_meta", new MDTwohalfDDataAndName { picname = "side.png", filedata = new byte[] { 3 } }, Db.Sql));
            Assert.True(logic.AddTwohalfDData("sp_add_twohalfd", new LayerTwohalfDData { blockName = "b-0-1", filedata = new byte[] { 5, 6 } }, Db.Sql));
            Assert.True(logic.AddTwohalfDData("sp_add_twohalfd", new LayerTwohalfDData { blockName = "b-1-1", filedata = new byte[] { 7 } }, Db.Sql));

            MDTwohalfDDataAndName side = logic.QueryMetaTwohalfdata("select file_data, name from BASE_METADATA_twohalfdata where name = 'side.png'", Db.Sql);
            Assert.Equal("side.png", side.picname);
            Assert.Equal(new byte[] { 3 }, side.filedata);
            Assert.Equal(new byte[] { 7 }, new CommonLogic().QueryData("select file_data from tablename where blockname = 'b-1-1'", Db.Sql));

            MDTwohalfDDataAndName none = logic.QueryMetaTwohalfdata("select file_data, name from BASE_METADATA_twohalfdata where name = 'top.png'", Db.Sql);
            Assert.Equal(default(MDTwohalfDDataAndName), none);
        }
    }
}
