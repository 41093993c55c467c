/*
 * Covers logic that needs no database: how connection strings are built from link parameters, and
 * how a list of boxes merges into one bounding box.
 */
using System.Collections;
using SDE.CommonData;
using Xunit;

namespace SDE.Tests
{
    public class NoDatabaseTests
    {
        [Fact]
        public void ConnectionStringsAreBuiltFromTheLinkParameters()
        {
            DBLinkParam link = new DBLinkParam { ServerName = "s", UserName = "u", Pwd = "p", DBName = "d" };

            // The pool sizes and pooling flag are fixed text added after the four link fields.
            Assert.Equal("server=s;User id=u;Pwd=p;database=d;Max Pool Size = 100;Min Pool Size = 10;pooling=true",
                new CommonLogic().ConvertToConStr(link));
            // The Oracle-style string uses DBName as its Data Source and leaves out ServerName.
            Assert.Equal("Data Source=d;User ID=u;Password=p;", new CommonLogic().ConvertToConStrOrcl(link));
        }

        [Fact]
        public void ComputeBoxMergesBoxesPerAxis()
        {
            ArrayList boxes = new ArrayList
            {
                new MinMaxPoint { minX = 0, minY = 0, minZ = 0, maxX = 2, maxY = 2, maxZ = 2 },
                new MinMaxPoint { minX = 1, minY = -1, minZ = 1, maxX = 3, maxY = 1, maxZ = 1 },
                new MinMaxPoint { minX = 5, minY = 5, minZ = -4, maxX = 6, maxY = 6, maxZ = 0 },
            };

            MinMaxPoint box = CommonMethod.ComputeBox(boxes);

            // Each axis takes the smallest min and largest max. For example, minZ = min(0, 1, -4)
            // = -4 and maxZ = max(2, 1, 0) = 2.
            Assert.Equal(new MinMaxPoint { minX = 0, minY = -1, minZ = -4, maxX = 6, maxY = 6, maxZ = 2 }, box);
            // An empty list gives the all-zero default box.
            Assert.Equal(default(MinMaxPoint), CommonMethod.ComputeBox(new ArrayList()));
        }
    }
}
