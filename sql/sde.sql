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

DELIMITER ;
