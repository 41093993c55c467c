/*
 * Stores three network test files through NetTestLogic, one of them null, and checks them row by
 * row with CommonLogic. QueryData returns the first row's bytes, so the chosen order and offset
 * pick each file.
 */
using Xunit;

namespace SDE.Tests
{
    public class NetTestLogicTests
    {
        [Fact]
        public void NetworkTestFilesAreStored()
        {
            Db.Clear("BASE_net_test");
            NetTestLogic logic = new NetTestLogic();

            Assert.True(logic.AddTestNetFile("sp_add_net_test", new byte[] { 1, 2, 3 }, Db.Sql));
            Assert.True(logic.AddTestNetFile("sp_add_net_test", new byte[] { 4, 5 }, Db.Sql));
            // A null file still counts as a successful insert.
            Assert.True(logic.AddTestNetFile("sp_add_net_test", null, Db.Sql));

            CommonLogic common = new CommonLogic();
            // The count includes the row holding the null file: three rows in all.
            Assert.Equal(3, common.QueryIntID("select count(*) from BASE_net_test", Db.Sql));
            Assert.Equal(new byte[] { 1, 2, 3 }, common.QueryData("select nt_file from BASE_net_test order by nt_id", Db.Sql));
            // In descending order the rows are null, {4,5}, {1,2,3}, so offset 1 picks {4,5}.
            Assert.Equal(new byte[] { 4, 5 }, common.QueryData("select nt_file from BASE_net_test order by nt_id desc limit 1 offset 1", Db.Sql));
            // The null file is stored as NULL, which QueryData gives back as null.
            Assert.Null(common.QueryData("select nt_file from BASE_net_test order by nt_id desc", Db.Sql));
        }
    }
}
