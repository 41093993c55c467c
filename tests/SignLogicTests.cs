/*
 * Stores sign levels and signs through SignLogic, then reads them back one at a time, as joined
 * lists, and as a count and a single id. The tests check that an empty result leaves default
 * values and that a missing level leaves level null. They also check that an unreadable row throws
 * instead of giving a partly filled sign.
 */
using System;
using SDE.CommonData;
using Xunit;

namespace SDE.Tests
{
    public class SignLogicTests
    {
        private readonly SignLogic logic = new SignLogic();

        public SignLogicTests()
        {
            // Truncating both tables resets sign ids to start from 1 for each test.
            Db.Clear("BASE_sign", "BASE_sign_level");
        }

        /// <summary>
        /// The vrml name is always the sign's name plus .wrl.
        /// </summary>
        private void AddSign(string name, string type, float x, float y, float z)
        {
            logic.AddSignInfo("sp_add_sign",
                new SignInfoIn { name = name, vrmlname = name + ".wrl", type = type, x = x, y = y, z = z }, Db.Sql);
        }

        [Fact]
        public void SignsAreStoredAndReadBackWithTheirLevels()
        {
            logic.AddSignLevelInfo("sp_add_sign_level", new SignLevelInfo { type = "station", level = "1" }, Db.Sql);
            logic.AddSignLevelInfo("sp_add_sign_level", new SignLevelInfo { type = "park", level = "3" }, Db.Sql);
            AddSign("North Station", "station", 1.5f, 2.5f, 3.5f);
            AddSign("West Park", "park", -10f, 20.25f, 0f);

            // The level's reader gives its connection back too, so two connections serve call after call.
            string parkQuery = "select sign_id, sign_name, sign_type, sign_x, sign_y, sign_z from BASE_sign where sign_name = 'West Park'";
            // The select has no level column, yet park.level comes back as 3. That value is the
            // level stored for the sign's type.
            SignInfoOut park = logic.QuerySignInfo(parkQuery, Db.SqlPool(2), "park.wrl");
            Assert.Equal(park, logic.QuerySignInfo(parkQuery, Db.SqlPool(2), "park.wrl"));
            // The id comes from the database, so the test only requires it to be positive.
            Assert.True(park.id > 0);
            Assert.Equal(("West Park", "park", "3", "park.wrl"), (park.name, park.type, park.level, park.vrmlname));
            Assert.Equal((-10f, 20.25f, 0f), (park.x, park.y, park.z));

            // The inner join keeps only signs whose type has a level row. Both types have one
            // here.
            SignInfoOut[] all = logic.QuerySignInfoArray(
                "select s.sign_id, s.sign_name, s.sign_vrmlname, s.sign_type, s.sign_x, s.sign_y, s.sign_z, l.sl_level"
                + " from BASE_sign s join BASE_sign_level l on l.sl_type = s.sign_type order by s.sign_id", Db.Sql).arrayData;
            Assert.Equal(2, all.Length);
            Assert.Equal(("North Station", "North Station.wrl", "station", "1"), (all[0].name, all[0].vrmlname, all[0].type, all[0].level));
            Assert.Equal((1.5f, 2.5f, 3.5f), (all[0].x, all[0].y, all[0].z));
            // Ordering by id puts West Park, added second, at index 1.
            Assert.Equal(park.id, all[1].id);

            Assert.Equal(2, logic.QuerySignInfoCount("select count(*) from BASE_sign", Db.Sql));
            // The highest id belongs to West Park, the last sign added.
            Assert.Equal(all[1].id, logic.QuerySignInfoOrg("select max(sign_id) from BASE_sign", Db.Sql));
        }

        [Fact]
        public void ASignWithoutALevelRowOrAQueryWithoutRowsLeavesTheDefaults()
        {
            // No level row exists for the tower type.
            AddSign("Old Tower", "tower", 1f, 1f, 1f);

            SignInfoOut tower = logic.QuerySignInfo(
                "select sign_id, sign_name, sign_type, sign_x, sign_y, sign_z from BASE_sign", Db.Sql, "tower.wrl");
            Assert.Equal(("Old Tower", "tower", "tower.wrl"), (tower.name, tower.type, tower.vrmlname));
            // The read still succeeds, with level left null.
            Assert.Null(tower.level);

            SignInfoOut none = logic.QuerySignInfo(
                "select sign_id, sign_name, sign_type, sign_x, sign_y, sign_z from BASE_sign where sign_type = 'lake'", Db.Sql, "x");
            // With no row, even the vrml name argument "x" is not applied, and the whole struct
            // stays default.
            Assert.Equal(default(SignInfoOut), none);
            Assert.Equal(0, logic.QuerySignInfoCount("select count(*) from BASE_sign where sign_type = 'lake'", Db.Sql));
        }

        [Fact]
        public void ASignRowThatCannotBeReadIsAnErrorNotAHalfFilledSign()
        {
            AddSign("Old Tower", "tower", 1f, 1f, 1f);
            // The lake sign is inserted directly without a name.
            new CommonLogic().ExecuteNonQuery("insert into BASE_sign (sign_type, sign_x, sign_y, sign_z) values ('lake', 0, 0, 0)", Db.Sql);

            // The lake sign has no name.
            Assert.ThrowsAny<Exception>(() => logic.QuerySignInfo(
                "select sign_id, sign_name, sign_type, sign_x, sign_y, sign_z from BASE_sign where sign_type = 'lake'", Db.Sql, "lake.wrl"));
            // The tower's type has no level row, so the left join gives it no level.
            Assert.ThrowsAny<Exception>(() => logic.QuerySignInfoArray(
                "select s.sign_id, s.sign_name, s.sign_vrmlname, s.sign_type, s.sign_x, s.sign_y, s.sign_z, l.sl_level"
                + " from BASE_sign s left join BASE_sign_level l on l.sl_type = s.sign_type where s.sign_type = 'tower'", Db.Sql));
        }
    }
}
