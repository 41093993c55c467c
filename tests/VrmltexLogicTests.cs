/*
 * Checks that VrmltexLogic stores, queries and updates models, vegetation models, blocks,
 * textures, scene trees and builder project trees through both the Db.Sql and the Db.Orcl
 * connections. The constructor empties all six tables before every test. Later asserts compare
 * against ids read earlier in the same test, so the order of inserts matters.
 */
using System.Collections;
using SDE.CommonData;
using Xunit;

namespace SDE.Tests
{
    public class VrmltexLogicTests
    {
        private readonly VrmltexLogic logic = new VrmltexLogic();
        private readonly CommonLogic common = new CommonLogic();

        public VrmltexLogicTests()
        {
            Db.Clear("BASE_obj", "BASE_obj_veg", "BASE_block", "BASE_texture", "BASE_scene_tree", "BUILDER_project_tree");
        }

        /// <summary>
        /// All three min coordinates equal min, and the max corner is offset by 1, 2 and 3, so min
        /// -4 gives (-4, -4, -4, -3, -2, -1).
        /// </summary>
        private static VrmlData Model(string name, float min, byte file, int mark)
        {
            return new VrmlData { objName = name, minX = min, minY = min, minZ = min, maxX = min + 1, maxY = min + 2, maxZ = min + 3,
                file = new byte[] { file }, mark = mark };
        }

        [Fact]
        public void ModelsAreStoredQueriedAndUpdated()
        {
            Assert.True(logic.AddObjData("sp_add_obj", Model("tower", 0, 1, 3), Db.Sql));
            Assert.True(logic.AddObjData("sp_add_obj", Model("bridge", -4, 2, 5), Db.Sql));
            // The other-object insert writes to BASE_obj_veg, which is where the tree is found
            // below.
            Assert.True(logic.AddObjDataOther("sp_add_obj_veg", Model("tree", 9, 3, 1), Db.Sql));
            // Blocks are inserted with plain SQL and read back only by QueryAllBlockID at the end.
            common.ExecuteNonQuery("insert into BASE_block (block_id, block_name) values (4, 'north'), (6, 'south')", Db.Sql);

            // The table name is filled in, so the same box query serves models and vegetation.
            string boxes = "select obj_id, obj_name, minx, miny, minz, maxx, maxy, maxz from {0} order by obj_name";
            ArrayVrmlBox models = logic.QueryAllVrmlBox(string.Format(boxes, "BASE_obj"), Db.Sql);
            Assert.Equal(2, models.arraySize);
            Assert.Equal((-4f, -4f, -4f, -3f, -2f, -1f), (models.arrayData[0].minX, models.arrayData[0].minY, models.arrayData[0].minZ,
                models.arrayData[0].maxX, models.arrayData[0].maxY, models.arrayData[0].maxZ));
            Assert.Equal(new[] { "bridge", "tower" }, new[] { models.arrayData[0].name, models.arrayData[1].name });
            Assert.Equal("tree", logic.QueryAllVrmlBox(string.Format(boxes, "BASE_obj_veg"), Db.Sql).arrayData[0].name);

            // The single aggregate row comes back as one MinMaxPoint in the list; the minimum -4
            // is the bridge's and the maxima 1, 2 and 3 are the tower's.
            ArrayList box = logic.QueryAllBox("select min(minx), min(miny), min(minz), max(maxx), max(maxy), max(maxz) from BASE_obj", Db.Sql);
            Assert.Equal(new MinMaxPoint { minX = -4, minY = -4, minZ = -4, maxX = 1, maxY = 2, maxZ = 3 }, Assert.Single(box));

            DataAndMark tower = logic.QueryDataAndMark("select file_coa, mark from BASE_obj where obj_name = 'tower'", Db.Sql);
            Assert.Equal((1, 3), (tower.filedata[0], tower.mark));
            Assert.Equal(5, logic.QueryMark("select mark from BASE_obj where obj_name = 'bridge'", Db.Sql));
            // No castle exists, and the expected result is 10, not 0.
            Assert.Equal(10, logic.QueryMark("select mark from BASE_obj where obj_name = 'castle'", Db.Sql));

            TexData[] st = logic.QueryMulVrmldataST("select obj_id, obj_name, file_coa, mark from BASE_obj order by obj_name", Db.Sql).arrayData;
            // The id from the textured query must match the id the box query reported for the same
            // model.
            Assert.Equal((models.arrayData[0].id, "bridge", (byte)2, 5), (st[0].id, st[0].name, st[0].data[0], st[0].mark));
            BinaryData[] files = logic.QueryMultData("select obj_name, file_coa from BASE_obj order by obj_name", Db.Sql).binaryData;
            Assert.Equal(("tower", (byte)1), (files[1].name, files[1].data[0]));
            BinaryDataMark[] marked = logic.QueryMultDataAndMark("select obj_name, file_coa, mark from BASE_obj order by obj_name", Db.Sql).binaryDataMark;
            Assert.Equal(("tower", (byte)1, 3), (marked[1].name, marked[1].data[0], marked[1].mark));

            // The full update rewrites every model field from the select's row, including the
            // name, so tower becomes tower2 with the box built from min 20, which gives maxz 23.
            Assert.True(logic.UpdateObjST(Model("tower2", 20, 7, 8), "select * from BASE_obj where obj_name = 'tower'", Db.Sql));
            // The partial update changes only the file and the mark, so bridge keeps its name and
            // minx -4.
            Assert.True(logic.UpdatePartObjST(new VrmlPartData { file = new byte[] { 9 }, mark = 6 }, "select * from BASE_obj where obj_name = 'bridge'", Db.Sql));
            DataAndMark tower2 = logic.QueryDataAndMark("select file_coa, mark from BASE_obj where obj_name = 'tower2' and minx = 20 and maxz = 23", Db.Sql);
            Assert.Equal((7, 8), (tower2.filedata[0], tower2.mark));
            DataAndMark bridge = logic.QueryDataAndMark("select file_coa, mark from BASE_obj where obj_name = 'bridge' and minx = -4", Db.Sql);
            Assert.Equal((9, 6), (bridge.filedata[0], bridge.mark));

            Assert.Equal(new ArrayList { 4, 6 }, logic.QueryAllBlockID("select block_id from BASE_block order by block_id", Db.Sql));
        }

        [Fact]
        public void TexturesAreStoredQueriedAndUpdated()
        {
            Assert.True(logic.AddVrmlTexData("sp_add_texture", "brick.jpg", new byte[] { 1, 1 }, 2, Db.Sql));
            Assert.True(logic.AddVrmlTexData("sp_add_texture", "glass.jpg", new byte[] { 2 }, 4, Db.Sql));

            // Only the file and the mark of the selected texture change; its name stays glass.jpg.
            Assert.True(logic.UpdateTexST(new VrmlPartData { file = new byte[] { 3, 3 }, mark = 9 }, "select id, mark, file_texture from BASE_texture where name = 'glass.jpg'", Db.Sql));

            TexData[] textures = logic.QueryMultTexData("select id, name, file_texture, mark from BASE_texture order by name", Db.Sql).arrayData;
            Assert.Equal(2, textures.Length);
            // Ids are generated by the database, so only a positive value is checked.
            Assert.True(textures[0].id > 0);
            Assert.Equal(("brick.jpg", 2), (textures[0].name, textures[0].mark));
            Assert.Equal(new byte[] { 1, 1 }, textures[0].data);
            Assert.Equal(("glass.jpg", 9), (textures[1].name, textures[1].mark));
            Assert.Equal(new byte[] { 3, 3 }, textures[1].data);
        }

        [Fact]
        public void SceneAndBuilderProjectTreesAreStoredAndListed()
        {
            Assert.True(logic.AddSceneTree("sp_add_scene_tree", "city", new byte[] { 1 }, Db.Sql));
            Assert.True(logic.AddSceneTree("sp_add_scene_tree", "station", new byte[] { 2 }, Db.Sql));
            // The project enum is stored as the text BLD_prj or ROA_prj, as the name listing below
            // shows.
            Assert.True(logic.AddBuilderProjectTree("sp_add_builder_tree", BuilderProjectName.BldName, new byte[] { 3 }, Db.Sql));
            Assert.True(logic.AddBuilderProjectTree("sp_add_builder_tree", BuilderProjectName.RoaName, new byte[] { 4 }, Db.Sql));

            ArraySceneTreeType scenes = logic.QuerySceneTreeArrayName("select type from BASE_scene_tree order by id", Db.Sql);
            Assert.Equal(new[] { "city", "station" }, scenes.arrayData);
            Assert.Equal(2, scenes.arraySize);
            Assert.Equal(new[] { "BLD_prj", "ROA_prj" }, logic.QueryBuilderProjectArrayName("select name from BUILDER_project_tree order by id", Db.Sql).arrayData);
            Assert.Equal(new byte[] { 2 }, common.QueryData("select file_tree from BASE_scene_tree where type = 'station'", Db.Sql));
            Assert.Equal(new byte[] { 4 }, common.QueryData("select file_tree from BUILDER_project_tree where name = 'ROA_prj'", Db.Sql));
        }

        [Fact]
        public void OracleModelsTexturesAndSceneTreesAreStoredQueriedAndUpdated()
        {
            Assert.True(logic.AddObjDataOrcl("ora_add_obj", Model("tower", 0, 1, 3), Db.Orcl));
            Assert.True(logic.AddObjDataOrcl("ora_add_obj", Model("bridge", -4, 2, 5), Db.Orcl));
            Assert.True(logic.AddVrmlTexDataOrcl("ora_add_texture", "brick.jpg", new byte[] { 1, 1 }, 2, Db.Orcl));
            Assert.True(logic.AddVrmlTexDataOrcl("ora_add_texture", "glass.jpg", new byte[] { 2 }, 4, Db.Orcl));
            common.ExecuteNonQueryOrcl("insert into BASE_scene_tree (type) values ('city'), ('station')", Db.Orcl);

            // Id 2 is expected to be bridge, the second model inserted.
            TexData bridge = logic.QueryVrmldataSTOrcl(2, "ora_obj", Db.Orcl);
            Assert.Equal((2, "bridge", 5), (bridge.id, bridge.name, bridge.mark));
            Assert.Equal(new byte[] { 2 }, bridge.data);
            // The row written through Db.Orcl is expected to be readable through Db.Sql, with its
            // minx stored as -4.
            Assert.Equal("-4", common.GetStringID("select cast(minx as char) from BASE_obj where obj_id = 2", Db.Sql));
            // Results follow the order of the requested ids, and the unknown id 9 still gets an
            // entry, with a null name.
            TexData[] models = logic.QueryMulVrmldataSTOrcl(new[] { 2, 1, 9 }, "ora_obj", Db.Orcl).arrayData;
            Assert.Equal(new[] { "bridge", "tower", null }, System.Array.ConvertAll(models, m => m.name));

            // Returns false when the select matches no row, and nothing is written.
            Assert.True(logic.UpdatePartObjSTOrcl(new VrmlPartData { file = new byte[] { 9 }, mark = 6 }, "select obj_id, mark, file_coa from BASE_obj where obj_name = 'tower'", Db.Orcl));
            // No row to change: nothing is saved.
            Assert.False(logic.UpdatePartObjSTOrcl(new VrmlPartData { file = new byte[] { 8 }, mark = 1 }, "select obj_id, mark, file_coa from BASE_obj where obj_name = 'gate'", Db.Orcl));
            TexData tower = logic.QueryVrmldataSTOrcl(1, "ora_obj", Db.Orcl);
            Assert.Equal(6, tower.mark);
            Assert.Equal(new byte[] { 9 }, tower.data);

            Assert.True(logic.UpdateTexSTOrcl(new VrmlPartData { file = new byte[] { 3, 3 }, mark = 9 }, "select id, mark, file_texture from BASE_texture where name = 'glass.jpg'", Db.Orcl));
            Assert.False(logic.UpdateTexSTOrcl(new VrmlPartData { file = new byte[] { 4 }, mark = 1 }, "select id, mark, file_texture from BASE_texture where name = 'stone.jpg'", Db.Orcl));
            // Results follow the order of the requested names; the missing stone.jpg yields an
            // entry whose fields are all defaults.
            TexData[] textures = logic.QueryMultTexDataOrcl(new[] { "glass.jpg", "brick.jpg", "stone.jpg" }, "ora_texture", Db.Orcl).arrayData;
            Assert.Equal((2, "glass.jpg", 9), (textures[0].id, textures[0].name, textures[0].mark));
            Assert.Equal(new byte[] { 3, 3 }, textures[0].data);
            Assert.Equal(new byte[] { 1, 1 }, textures[1].data);
            Assert.Equal((0, null, null, 0), (textures[2].id, textures[2].name, textures[2].data, textures[2].mark));

            // The Oracle listing needs only a procedure name, not query text.
            Assert.Equal(new[] { "city", "station" }, logic.QuerySceneTreeArrayNameOrcl("ora_scene_tree_types", Db.Orcl).arrayData);
        }
    }
}
