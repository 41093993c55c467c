-- SDE schema in MariaDB's form. MariaDB stands in here for both SQL Server and Oracle: one table
-- for each table that src/CommonData names, and one procedure for each stored procedure call that
-- a Logic method makes, taking the parameter names that method binds.

CREATE TABLE BASE_block (
    block_id BIGINT AUTO_INCREMENT PRIMARY KEY,
    block_name VARCHAR(50),
    minx DOUBLE, miny DOUBLE, minz DOUBLE, maxx DOUBLE, maxy DOUBLE, maxz DOUBLE
);

CREATE TABLE BASE_dem_dom (
    dem_id BIGINT AUTO_INCREMENT PRIMARY KEY,
    grid_name VARCHAR(50),
    layer INT,
    minx DOUBLE, miny DOUBLE, minz DOUBLE, maxx DOUBLE, maxy DOUBLE, maxz DOUBLE,
    file_dem LONGBLOB,
    file_dom00 LONGBLOB
);

CREATE TABLE BASE_METADATA_city (
    c_id BIGINT AUTO_INCREMENT PRIMARY KEY,
    c_name VARCHAR(50),
    c_minx DOUBLE, c_miny DOUBLE, c_minz DOUBLE, c_maxx DOUBLE, c_maxy DOUBLE, c_maxz DOUBLE,
    c_latitude DOUBLE,
    c_longitude DOUBLE,
    c_state VARCHAR(20),
    c_version VARCHAR(30)
);

CREATE TABLE BASE_METADATA_prj (
    id BIGINT AUTO_INCREMENT PRIMARY KEY,
    prj_name VARCHAR(50),
    type VARCHAR(50),
    date DATETIME
);

CREATE TABLE BASE_METADATA_tbl (
    id BIGINT AUTO_INCREMENT PRIMARY KEY,
    tbl_name VARCHAR(50),
    type VARCHAR(50),
    date DATETIME
);

-- The terrain tree is the ninth column (ordinal 8), where the Oracle readers look for it.
CREATE TABLE BASE_METADATA_terrain (
    id INT AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(50),
    grade_num INT,
    ncols BIGINT,
    nrows BIGINT,
    xllcorner DOUBLE,
    yllcorner DOUBLE,
    cellsize DOUBLE,
    terrain_tree LONGBLOB,
    xbian BIGINT,
    ybian BIGINT,
    load_space DOUBLE
);

CREATE TABLE BASE_METADATA_twohalfdata (
    id INT AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(50),
    file_data LONGBLOB
);

-- The 2.5D layer table (LayerTwohalfD).
CREATE TABLE tablename (
    id INT AUTO_INCREMENT PRIMARY KEY,
    blockname VARCHAR(50),
    minx DOUBLE, miny DOUBLE, minz DOUBLE, maxx DOUBLE, maxy DOUBLE, maxz DOUBLE,
    file_data LONGBLOB
);

CREATE TABLE BASE_net_test (
    nt_id INT AUTO_INCREMENT PRIMARY KEY,
    nt_file LONGBLOB
);

CREATE TABLE BASE_obj (
    obj_id BIGINT AUTO_INCREMENT PRIMARY KEY,
    obj_name VARCHAR(50),
    block_id BIGINT,
    minx DOUBLE, miny DOUBLE, minz DOUBLE, maxx DOUBLE, maxy DOUBLE, maxz DOUBLE,
    file_coa LONGBLOB,
    mark INT
);

CREATE TABLE BASE_obj_veg (
    obj_id BIGINT AUTO_INCREMENT PRIMARY KEY,
    obj_name VARCHAR(50),
    minx DOUBLE, miny DOUBLE, minz DOUBLE, maxx DOUBLE, maxy DOUBLE, maxz DOUBLE,
    file_coa LONGBLOB,
    mark INT
);

CREATE TABLE BASE_obj_exa LIKE BASE_obj_veg;

CREATE TABLE BASE_obj_roa LIKE BASE_obj_veg;

CREATE TABLE BASE_scene_tree (
    id BIGINT AUTO_INCREMENT PRIMARY KEY,
    type VARCHAR(50),
    file_tree LONGBLOB
);

CREATE TABLE BASE_scene_treece LIKE BASE_scene_tree;

CREATE TABLE BASE_sign (
    sign_id BIGINT AUTO_INCREMENT PRIMARY KEY,
    sign_name VARCHAR(50),
    sign_vrmlname VARCHAR(50),
    sign_type VARCHAR(30),
    sign_x DOUBLE,
    sign_y DOUBLE,
    sign_z DOUBLE
);

CREATE TABLE BASE_sign_level (
    sl_id BIGINT AUTO_INCREMENT PRIMARY KEY,
    sl_type VARCHAR(30),
    sl_level VARCHAR(20)
);

CREATE TABLE BASE_texture (
    id BIGINT AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(50),
    file_texture LONGBLOB,
    data_texture LONGBLOB,
    mark INT
);

CREATE TABLE BUILDER_project_tree (
    id BIGINT AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(50),
    file_tree LONGBLOB
);

CREATE TABLE VectorData (
    id INT AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(50),
    minx DOUBLE, miny DOUBLE, minz DOUBLE, maxx DOUBLE, maxy DOUBLE, maxz DOUBLE,
    SHP LONGBLOB,
    SHX LONGBLOB,
    DBF LONGBLOB
);

CREATE TABLE VectorTree (
    id BIGINT AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(50),
    tree_file LONGBLOB
);

DELIMITER //

-- SignLogic.AddSignInfo
CREATE PROCEDURE sp_add_sign(sign_id BIGINT, sign_name VARCHAR(50), sign_vrmlname VARCHAR(50),
    sign_type VARCHAR(30), sign_x DOUBLE, sign_y DOUBLE, sign_z DOUBLE)
BEGIN
    INSERT INTO BASE_sign (sign_id, sign_name, sign_vrmlname, sign_type, sign_x, sign_y, sign_z)
    VALUES (sign_id, sign_name, sign_vrmlname, sign_type, sign_x, sign_y, sign_z);
END //

-- SignLogic.AddSignLevelInfo
CREATE PROCEDURE sp_add_sign_level(sl_id BIGINT, sl_type VARCHAR(30), sl_level VARCHAR(20))
BEGIN
    INSERT INTO BASE_sign_level (sl_id, sl_type, sl_level) VALUES (sl_id, sl_type, sl_level);
END //

-- MetaLogic.AddCityMetaData
CREATE PROCEDURE sp_add_city(c_id BIGINT, c_name VARCHAR(50), c_minx DOUBLE, c_miny DOUBLE, c_minz DOUBLE,
    c_maxx DOUBLE, c_maxy DOUBLE, c_maxz DOUBLE, c_latitude DOUBLE, c_longitude DOUBLE,
    c_state VARCHAR(20), c_version VARCHAR(30))
BEGIN
    INSERT INTO BASE_METADATA_city (c_id, c_name, c_minx, c_miny, c_minz, c_maxx, c_maxy, c_maxz,
        c_latitude, c_longitude, c_state, c_version)
    VALUES (c_id, c_name, c_minx, c_miny, c_minz, c_maxx, c_maxy, c_maxz,
        c_latitude, c_longitude, c_state, c_version);
END //

-- MetaLogic.AddProjectMetaData
CREATE PROCEDURE sp_add_project(id BIGINT, prj_name VARCHAR(50), type VARCHAR(50), date DATETIME)
BEGIN
    INSERT INTO BASE_METADATA_prj (id, prj_name, type, date) VALUES (id, prj_name, type, date);
END //

-- NetTestLogic.AddTestNetFile
CREATE PROCEDURE sp_add_net_test(nt_id INT, nt_file LONGBLOB)
BEGIN
    INSERT INTO BASE_net_test (nt_id, nt_file) VALUES (nt_id, nt_file);
END //

-- ShpLogic.AddShpData
CREATE PROCEDURE sp_add_shp(id INT, name VARCHAR(50), minx DOUBLE, miny DOUBLE, minz DOUBLE,
    maxx DOUBLE, maxy DOUBLE, maxz DOUBLE, SHP LONGBLOB, SHX LONGBLOB)
BEGIN
    INSERT INTO VectorData (id, name, minx, miny, minz, maxx, maxy, maxz, SHP, SHX)
    VALUES (id, name, minx, miny, minz, maxx, maxy, maxz, SHP, SHX);
END //

-- ShpLogic.AddVectorTree
CREATE PROCEDURE sp_add_vector_tree(id BIGINT, name VARCHAR(50), tree_file LONGBLOB)
BEGIN
    INSERT INTO VectorTree (id, name, tree_file) VALUES (id, name, tree_file);
END //

-- TerrainLogic.AddDemData (both overloads)
CREATE PROCEDURE sp_add_dem(dem_id BIGINT, grid_name VARCHAR(50), layer INT, minx DOUBLE, miny DOUBLE,
    minz DOUBLE, maxx DOUBLE, maxy DOUBLE, maxz DOUBLE, file_dem LONGBLOB)
BEGIN
    INSERT INTO BASE_dem_dom (dem_id, grid_name, layer, minx, miny, minz, maxx, maxy, maxz, file_dem)
    VALUES (dem_id, grid_name, layer, minx, miny, minz, maxx, maxy, maxz, file_dem);
END //

-- TerrainLogic.UpdateNormalDomData
CREATE PROCEDURE sp_update_normal_dom(grid_name VARCHAR(30), file_dom00 LONGBLOB)
BEGIN
    UPDATE BASE_dem_dom d SET d.file_dom00 = file_dom00 WHERE d.grid_name = grid_name;
END //

-- TerrainLogic.AddMetaDemData
CREATE PROCEDURE sp_add_meta_dem(id INT, name VARCHAR(50), grade_num INT, ncols BIGINT, nrows BIGINT,
    xllcorner DOUBLE, yllcorner DOUBLE, cellsize DOUBLE)
BEGIN
    INSERT INTO BASE_METADATA_terrain (id, name, grade_num, ncols, nrows, xllcorner, yllcorner, cellsize)
    VALUES (id, name, grade_num, ncols, nrows, xllcorner, yllcorner, cellsize);
END //

-- TerrainLogic.AddMetaDemDataA
CREATE PROCEDURE sp_add_meta_dem_a(id INT, name VARCHAR(50), grade_num INT, ncols BIGINT, nrows BIGINT,
    xllcorner DOUBLE, yllcorner DOUBLE, cellsize DOUBLE, xbian BIGINT, ybian BIGINT)
BEGIN
    INSERT INTO BASE_METADATA_terrain (id, name, grade_num, ncols, nrows, xllcorner, yllcorner, cellsize, xbian, ybian)
    VALUES (id, name, grade_num, ncols, nrows, xllcorner, yllcorner, cellsize, xbian, ybian);
END //

-- TerrainLogic.AddLoadSpace: sets the load space of the terrain metadata, or adds a row for it.
CREATE PROCEDURE sp_set_load_space(load_space DOUBLE)
BEGIN
    IF EXISTS (SELECT 1 FROM BASE_METADATA_terrain) THEN
        UPDATE BASE_METADATA_terrain t SET t.load_space = load_space;
    ELSE
        INSERT INTO BASE_METADATA_terrain (load_space) VALUES (load_space);
    END IF;
END //

-- TwohalfdLogic.AddMetadataTwohalfD
CREATE PROCEDURE sp_add_twohalfd_meta(id INT, name VARCHAR(50), file_data LONGBLOB)
BEGIN
    INSERT INTO BASE_METADATA_twohalfdata (id, name, file_data) VALUES (id, name, file_data);
END //

-- TwohalfdLogic.AddTwohalfDData
CREATE PROCEDURE sp_add_twohalfd(id INT, blockname VARCHAR(50), file_data LONGBLOB)
BEGIN
    INSERT INTO tablename (id, blockname, file_data) VALUES (id, blockname, file_data);
END //

-- VrmltexLogic.AddObjData
CREATE PROCEDURE sp_add_obj(obj_id BIGINT, obj_name VARCHAR(50), minx DOUBLE, miny DOUBLE, minz DOUBLE,
    maxx DOUBLE, maxy DOUBLE, maxz DOUBLE, file_coa LONGBLOB, mark INT)
BEGIN
    INSERT INTO BASE_obj (obj_id, obj_name, minx, miny, minz, maxx, maxy, maxz, file_coa, mark)
    VALUES (obj_id, obj_name, minx, miny, minz, maxx, maxy, maxz, file_coa, mark);
END //

-- VrmltexLogic.AddObjDataOther (vegetation models)
CREATE PROCEDURE sp_add_obj_veg(obj_id BIGINT, obj_name VARCHAR(50), minx DOUBLE, miny DOUBLE, minz DOUBLE,
    maxx DOUBLE, maxy DOUBLE, maxz DOUBLE, file_coa LONGBLOB, mark INT)
BEGIN
    INSERT INTO BASE_obj_veg (obj_id, obj_name, minx, miny, minz, maxx, maxy, maxz, file_coa, mark)
    VALUES (obj_id, obj_name, minx, miny, minz, maxx, maxy, maxz, file_coa, mark);
END //

-- VrmltexLogic.AddVrmlTexData
CREATE PROCEDURE sp_add_texture(id BIGINT, name VARCHAR(50), file_texture LONGBLOB, mark INT)
BEGIN
    INSERT INTO BASE_texture (id, name, file_texture, mark) VALUES (id, name, file_texture, mark);
END //

-- VrmltexLogic.AddSceneTree
CREATE PROCEDURE sp_add_scene_tree(id BIGINT, type VARCHAR(50), file_tree LONGBLOB)
BEGIN
    INSERT INTO BASE_scene_tree (id, type, file_tree) VALUES (id, type, file_tree);
END //

-- VrmltexLogic.AddBuilderProjectTree
CREATE PROCEDURE sp_add_builder_tree(id BIGINT, name VARCHAR(50), file_tree LONGBLOB)
BEGIN
    INSERT INTO BUILDER_project_tree (id, name, file_tree) VALUES (id, name, file_tree);
END //

-- The Oracle side. A procedure that a Logic method hands an output cursor mc returns the
-- cursor's rows as its result set.

-- CommonLogic.AddNDataOrcl
CREATE PROCEDURE ora_add_twohalfd_meta(v_name VARCHAR(50), v_file LONGBLOB)
BEGIN
    INSERT INTO BASE_METADATA_twohalfdata (name, file_data) VALUES (v_name, v_file);
END //

-- CommonLogic.QueryDataFNOrcl
CREATE PROCEDURE ora_twohalfd_meta_by_name(v_name VARCHAR(50))
BEGIN
    SELECT file_data FROM BASE_METADATA_twohalfdata WHERE name = v_name;
END //

-- CommonLogic.QueryDataFIOrcl and TwohalfdLogic.QueryMetaTwohalfdataOrcl (the image)
CREATE PROCEDURE ora_twohalfd_meta_by_id(v_id BIGINT)
BEGIN
    SELECT file_data FROM BASE_METADATA_twohalfdata WHERE id = v_id;
END //

-- TwohalfdLogic.QueryMetaTwohalfdataOrcl (the image's name)
CREATE PROCEDURE ora_twohalfd_meta_name(v_id BIGINT)
BEGIN
    SELECT name FROM BASE_METADATA_twohalfdata WHERE id = v_id;
END //

-- TwohalfdLogic.AddTwohalfDDataOrcl
CREATE PROCEDURE ora_add_twohalfd(v_blockname VARCHAR(30), v_file LONGBLOB)
BEGIN
    INSERT INTO tablename (blockname, file_data) VALUES (v_blockname, v_file);
END //

-- TwohalfdLogic.QueryTwohalfdataOrcl
CREATE PROCEDURE ora_twohalfd_by_block(v_name VARCHAR(30))
BEGIN
    SELECT file_data FROM tablename WHERE blockname = v_name;
END //

-- ShpLogic.AddShpDataOrcl
CREATE PROCEDURE ora_add_shp(v_name VARCHAR(50), v_minx DOUBLE, v_miny DOUBLE, v_minz DOUBLE,
    v_maxx DOUBLE, v_maxy DOUBLE, v_maxz DOUBLE, v_shp LONGBLOB, v_shx LONGBLOB)
BEGIN
    INSERT INTO VectorData (name, minx, miny, minz, maxx, maxy, maxz, SHP, SHX)
    VALUES (v_name, v_minx, v_miny, v_minz, v_maxx, v_maxy, v_maxz, v_shp, v_shx);
END //

-- ShpLogic.QueryShpShxDataOrcl
CREATE PROCEDURE ora_shp(v_name VARCHAR(50))
BEGIN
    SELECT SHP, SHX FROM VectorData WHERE name = v_name;
END //

-- TerrainLogic.AddDemDataOrcl (DemData)
CREATE PROCEDURE ora_add_dem(v_name VARCHAR(30), v_layer INT, v_minx DOUBLE, v_miny DOUBLE, v_minz DOUBLE,
    v_maxx DOUBLE, v_maxy DOUBLE, v_maxz DOUBLE, v_file LONGBLOB)
BEGIN
    INSERT INTO BASE_dem_dom (grid_name, layer, minx, miny, minz, maxx, maxy, maxz, file_dem)
    VALUES (v_name, v_layer, v_minx, v_miny, v_minz, v_maxx, v_maxy, v_maxz, v_file);
END //

-- TerrainLogic.AddDemDataOrcl (DemDataWithID)
CREATE PROCEDURE ora_add_dem_id(v_id BIGINT, v_name VARCHAR(30), v_layer INT, v_minx DOUBLE, v_miny DOUBLE,
    v_minz DOUBLE, v_maxx DOUBLE, v_maxy DOUBLE, v_maxz DOUBLE, v_file LONGBLOB)
BEGIN
    INSERT INTO BASE_dem_dom (dem_id, grid_name, layer, minx, miny, minz, maxx, maxy, maxz, file_dem)
    VALUES (v_id, v_name, v_layer, v_minx, v_miny, v_minz, v_maxx, v_maxy, v_maxz, v_file);
END //

-- TerrainLogic.QueryAllDemBoxOrcl
CREATE PROCEDURE ora_dem_boxes(v_layer INT)
BEGIN
    SELECT grid_name, minx, miny, minz, maxx, maxy, maxz FROM BASE_dem_dom WHERE layer = v_layer ORDER BY dem_id;
END //

-- TerrainLogic.QueryMinMaxOrcl
CREATE PROCEDURE ora_dem_box(v_id BIGINT)
BEGIN
    SELECT minx, miny, minz, maxx, maxy, maxz FROM BASE_dem_dom WHERE dem_id = v_id;
END //

-- TerrainLogic.QueryDemDomDataOrcl
CREATE PROCEDURE ora_dem_dom(v_id BIGINT)
BEGIN
    SELECT file_dem, file_dom00 FROM BASE_dem_dom WHERE dem_id = v_id;
END //

-- TerrainLogic.UpdateNormalDomDataOrcl
CREATE PROCEDURE ora_update_normal_dom(v_name VARCHAR(30), v_file LONGBLOB)
BEGIN
    UPDATE BASE_dem_dom SET file_dom00 = v_file WHERE grid_name = v_name;
END //

-- TerrainLogic.UpdateWaveDomDataOrcl: writes the column that v_fieldname names.
CREATE PROCEDURE ora_update_wave_dom(v_name VARCHAR(30), v_fieldname VARCHAR(30), v_file LONGBLOB)
BEGIN
    EXECUTE IMMEDIATE CONCAT('UPDATE BASE_dem_dom SET `', REPLACE(v_fieldname, '`', '``'), '` = ? WHERE grid_name = ?')
        USING v_file, v_name;
END //

-- TerrainLogic.QueryWaveDomOutDB: reads the column that v_fieldname names.
CREATE PROCEDURE ora_wave_dom(v_demid BIGINT, v_fieldname VARCHAR(30))
BEGIN
    EXECUTE IMMEDIATE CONCAT('SELECT `', REPLACE(v_fieldname, '`', '``'), '` FROM BASE_dem_dom WHERE dem_id = ?')
        USING v_demid;
END //

-- TerrainLogic.AddMetaDemDataOrcl
CREATE PROCEDURE ora_add_meta_dem(v_name VARCHAR(50), v_gradenum INT, v_ncols BIGINT, v_nrows BIGINT,
    v_xllcorner DOUBLE, v_yllcorner DOUBLE, v_cellsize DOUBLE, v_file LONGBLOB)
BEGIN
    INSERT INTO BASE_METADATA_terrain (name, grade_num, ncols, nrows, xllcorner, yllcorner, cellsize, terrain_tree)
    VALUES (v_name, v_gradenum, v_ncols, v_nrows, v_xllcorner, v_yllcorner, v_cellsize, v_file);
END //

-- TerrainLogic.AddMetaDemDataOrclA
CREATE PROCEDURE ora_add_meta_dem_a(v_name VARCHAR(50), v_gradenum INT, v_ncols BIGINT, v_nrows BIGINT,
    v_xllcorner DOUBLE, v_yllcorner DOUBLE, v_cellsize DOUBLE, v_file LONGBLOB, v_xbian BIGINT, v_ybian BIGINT)
BEGIN
    INSERT INTO BASE_METADATA_terrain (name, grade_num, ncols, nrows, xllcorner, yllcorner, cellsize, terrain_tree, xbian, ybian)
    VALUES (v_name, v_gradenum, v_ncols, v_nrows, v_xllcorner, v_yllcorner, v_cellsize, v_file, v_xbian, v_ybian);
END //

-- TerrainLogic.QueryDemMetaDataDataOrcl and QueryDemMetaDataDataOrclA: the terrain tree is column 8.
CREATE PROCEDURE ora_meta_dem(v_id INT)
BEGIN
    SELECT * FROM BASE_METADATA_terrain WHERE id = v_id;
END //

-- VrmltexLogic.AddObjDataOrcl
CREATE PROCEDURE ora_add_obj(v_name VARCHAR(50), v_minx DOUBLE, v_miny DOUBLE, v_minz DOUBLE,
    v_maxx DOUBLE, v_maxy DOUBLE, v_maxz DOUBLE, v_file LONGBLOB, v_mark INT)
BEGIN
    INSERT INTO BASE_obj (obj_name, minx, miny, minz, maxx, maxy, maxz, file_coa, mark)
    VALUES (v_name, v_minx, v_miny, v_minz, v_maxx, v_maxy, v_maxz, v_file, v_mark);
END //

-- VrmltexLogic.QueryVrmldataSTOrcl and QueryMulVrmldataSTOrcl
CREATE PROCEDURE ora_obj(v_id BIGINT)
BEGIN
    SELECT obj_id, obj_name, file_coa, mark FROM BASE_obj WHERE obj_id = v_id;
END //

-- VrmltexLogic.AddVrmlTexDataOrcl
CREATE PROCEDURE ora_add_texture(v_name VARCHAR(50), v_file LONGBLOB, v_mark INT)
BEGIN
    INSERT INTO BASE_texture (name, file_texture, mark) VALUES (v_name, v_file, v_mark);
END //

-- VrmltexLogic.QueryTexDataOrcl and QueryMultTexDataOrcl
CREATE PROCEDURE ora_texture(v_name VARCHAR(50))
BEGIN
    SELECT id, name, file_texture, mark FROM BASE_texture WHERE name = v_name;
END //

-- VrmltexLogic.QuerySceneTreeArrayNameOrcl
CREATE PROCEDURE ora_scene_tree_types()
BEGIN
    SELECT type FROM BASE_scene_tree ORDER BY id;
END //

DELIMITER ;
