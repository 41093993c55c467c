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

DELIMITER ;
