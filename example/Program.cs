/*
 * Builds a connection string from fixed link parameters and stores two sign levels and two signs
 * through one SignLogic. It then reads the first sign alone and all signs joined with their
 * levels, and prints both. The levels go in before any read so that each sign's type can find its
 * level row.
 */
using System;
using SDE;
using SDE.CommonData;

namespace Example
{
    /// <summary>
    /// Stores two place-name signs and their levels, then reads them back.
    /// </summary>
    class Program
    {
        static void Main()
        {
            // ConvertToConStr turns these four fields into one semicolon-separated string;
            // NoDatabaseTests shows its exact form.
            DBLinkParam link = new DBLinkParam { ServerName = "localhost", UserName = "sde", Pwd = "sde", DBName = "sde" };
            string conStr = new CommonLogic().ConvertToConStr(link);
            SignLogic signLogic = new SignLogic();

            signLogic.AddSignLevelInfo("sp_add_sign_level", new SignLevelInfo { type = "station", level = "1" }, conStr);
            signLogic.AddSignLevelInfo("sp_add_sign_level", new SignLevelInfo { type = "park", level = "3" }, conStr);
            signLogic.AddSignInfo("sp_add_sign",
                new SignInfoIn { name = "North Station", vrmlname = "station.wrl", type = "station", x = 120.5f, y = 30.25f, z = 8f }, conStr);
            signLogic.AddSignInfo("sp_add_sign",
                new SignInfoIn { name = "West Park", vrmlname = "park.wrl", type = "park", x = 98f, y = 41.5f, z = 2.5f }, conStr);

            // The select has no vrml column, so the third argument supplies that name. Ordering by
            // id with limit 1 picks the first stored sign, North Station.
            SignInfoOut first = signLogic.QuerySignInfo(
                "select sign_id, sign_name, sign_type, sign_x, sign_y, sign_z from BASE_sign order by sign_id limit 1",
                conStr, "station.wrl");
            Console.WriteLine("QuerySignInfo: {0} {1} ({2}) at {3}/{4}/{5}, level {6}",
                first.id, first.name, first.type, first.x, first.y, first.z, first.level);

            // An inner join returns only signs whose type has a level row, so both signs appear
            // here with levels 1 and 3.
            SignInfoOutArray all = signLogic.QuerySignInfoArray(
                "select s.sign_id, s.sign_name, s.sign_vrmlname, s.sign_type, s.sign_x, s.sign_y, s.sign_z, l.sl_level"
                + " from BASE_sign s join BASE_sign_level l on l.sl_type = s.sign_type order by s.sign_id", conStr);
            foreach (SignInfoOut sign in all.arrayData)
            {
                Console.WriteLine("QuerySignInfoArray: {0} {1} ({2}) at {3}/{4}/{5}, level {6}",
                    sign.id, sign.name, sign.type, sign.x, sign.y, sign.z, sign.level);
            }
        }
    }
}
