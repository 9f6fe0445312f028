-- Hotel database (seven_hotel): currencies, taxes, nationalities and languages, lodging
-- regimes, room types and uses, rooms and their characteristics, availability groups, room ranges
-- and maids. Names as the existing SQL text of both Data projects and the Settings objects give them.
--
--   SICLAMON   currencies (Moneda). id_mone is the hotel's own id; the management database's
--              currency list (External.GetSevenManMonedas) is a separate list that matches by cod_mone.
--   HOTEMONE   one row per currency: its company (empresa, Get_LEmpresa01) and the billing services
--              for advance deposits (con0_da) and card payments (con0_pt)  (WFDKS_Put_MonedasEmpresa).
--   SICLAIMP   taxes (Impuesto);  SICLAIMO  the account of a tax in each currency (ImpuestoMoneda).
--   HOTENACI   nationalities;  HOTELANG  languages (IdLang, Codigo);  HOTENAID  nationality-language.
--   HOTERALO   lodging regimes;  HOTERALI  their concepts (billing service id_con0);
--   HOTERALD   the price of a concept in a service's currency price row (id_pre0).
--   HOTETHAB   room types;  HOTEUHAB  room uses;  HOTEHABI  rooms;  HOTECAHA  characteristics;
--   HOTEHACA   characteristics of a room.
--   HOTEDISP   availability groups;  HOTEDITH  their room types.
--   HOTERANG   room ranges;  HOTERANGD  the rooms of a range.  HOTECAMA  maids.
--
-- Deleted rows are kept with eliminado = TRUE. The lists take @Eliminado: FALSE gives the live rows,
-- TRUE every row. @Modo 1 keeps only the ids listed in @Elementos ("3,5,8"); any other Modo, all.
-- The Put procedures of the grid pages (currencies, rooms, maids) take eliminado = TRUE as the
-- delete / restore action (both icons send it): it flips the row's flag; FALSE saves the fields
-- and leaves the row live.

CREATE TABLE SICLAMON (
    id_mone      INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    cod_mone     CHAR(3) NOT NULL,
    desc_mone    VARCHAR(60) NOT NULL DEFAULT '',
    tasa         DOUBLE NOT NULL DEFAULT 1,
    comision     DOUBLE NOT NULL DEFAULT 0,
    decimales    TINYINT NOT NULL DEFAULT 2,
    fecha_ult    DATETIME NULL,
    convertible  BOOLEAN NOT NULL DEFAULT FALSE,
    facturable   BOOLEAN NOT NULL DEFAULT FALSE,
    eliminado    BOOLEAN NOT NULL DEFAULT FALSE,
    refer_mone   BOOLEAN NOT NULL DEFAULT FALSE,
    UNIQUE KEY ux_siclamon_cod (cod_mone)
);

CREATE TABLE HOTEMONE (
    id_mone  INT NOT NULL PRIMARY KEY,
    empresa  CHAR(3) NOT NULL DEFAULT '',
    con0_da  INT NOT NULL DEFAULT 0,
    con0_pt  INT NOT NULL DEFAULT 0
);

CREATE TABLE SICLAIMP (
    id_impu       INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    desc_impu     VARCHAR(60) NOT NULL DEFAULT '',
    porc_impu     DOUBLE NOT NULL DEFAULT 0,
    eliminado     BOOLEAN NOT NULL DEFAULT FALSE,
    afecta_cange  BOOLEAN NOT NULL DEFAULT FALSE,
    nivel         SMALLINT NOT NULL DEFAULT 1,
    apli_sup      BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE TABLE SICLAIMO (
    id_impu    INT NOT NULL,
    id_mone    INT NOT NULL,
    id_cuenta  INT NOT NULL DEFAULT 0,
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE,
    PRIMARY KEY (id_impu, id_mone)
);

CREATE TABLE HOTENACI (
    id_naci       INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    nacionalidad  VARCHAR(10) NOT NULL,
    desc_nac      VARCHAR(60) NOT NULL DEFAULT '',
    eliminado     BOOLEAN NOT NULL DEFAULT FALSE,
    UNIQUE KEY ux_hotenaci_cod (nacionalidad)
);

-- The languages the suite speaks (Parametros.GetLanguage): nothing writes this list.
CREATE TABLE HOTELANG (
    IdLang       INT NOT NULL PRIMARY KEY,
    Codigo       VARCHAR(5) NOT NULL,
    Descripcion  VARCHAR(40) NOT NULL DEFAULT ''
);
INSERT INTO HOTELANG (IdLang, Codigo, Descripcion) VALUES
    (1, 'en-US', 'English'), (2, 'es-NI', 'Español'), (3, 'fr-FR', 'Français'), (4, 'pt-BR', 'Português');

CREATE TABLE HOTENAID (
    id_naid    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_naci    INT NOT NULL,
    id_lang    INT NOT NULL,
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE,
    UNIQUE KEY ux_hotenaid (id_naci, id_lang)
);

CREATE TABLE HOTERALO (
    id_ralo    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    cod_ralo   VARCHAR(10) NOT NULL,
    desc_ralo  VARCHAR(60) NOT NULL DEFAULT '',
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE,
    UNIQUE KEY ux_hoteralo_cod (cod_ralo)
);

CREATE TABLE HOTERALI (
    id_rali  INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_ralo  INT NOT NULL,
    id_con0  INT NOT NULL,
    tipo     INT NOT NULL DEFAULT 0,
    PPax     BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hoterali_ralo (id_ralo)
);

CREATE TABLE HOTERALD (
    id_rald  INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_rali  INT NOT NULL,
    id_pre0  INT NOT NULL,
    precio   DECIMAL(19,4) NOT NULL DEFAULT 0,
    KEY ix_hoterald_rali (id_rali)
);

CREATE TABLE HOTETHAB (
    id_thab       INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_con0       INT NOT NULL DEFAULT 0,
    tipo_hab      VARCHAR(10) NOT NULL,
    desc_t_hab    VARCHAR(60) NOT NULL DEFAULT '',
    max_adultos   SMALLINT NOT NULL DEFAULT 0,
    max_ninos     SMALLINT NOT NULL DEFAULT 0,
    eliminado     BOOLEAN NOT NULL DEFAULT FALSE,
    orden_visual  SMALLINT NOT NULL DEFAULT 0,
    UNIQUE KEY ux_hotethab_cod (tipo_hab)
);

CREATE TABLE HOTEUHAB (
    id_uhab       SMALLINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_thab       INT NOT NULL DEFAULT 0,
    uso_hab       VARCHAR(10) NOT NULL,
    desc_uso_hab  VARCHAR(60) NOT NULL DEFAULT '',
    max_adultos   SMALLINT NOT NULL DEFAULT 0,
    max_ninos     SMALLINT NOT NULL DEFAULT 0,
    eliminado     BOOLEAN NOT NULL DEFAULT FALSE,
    UNIQUE KEY ux_hoteuhab_cod (uso_hab)
);

CREATE TABLE HOTEHABI (
    id_habi     INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_thab     INT NOT NULL,
    habitacion  VARCHAR(9) NOT NULL,
    limpia      BOOLEAN NOT NULL DEFAULT TRUE,
    grupo       VARCHAR(2) NOT NULL DEFAULT '',
    eliminado   BOOLEAN NOT NULL DEFAULT FALSE,
    id_ctgt     INT NOT NULL DEFAULT 0,
    UNIQUE KEY ux_hotehabi_hab (habitacion)
);

CREATE TABLE HOTECAHA (
    id_caha     INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    desc_c_hab  VARCHAR(60) NOT NULL DEFAULT '',
    eliminado   BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE TABLE HOTEHACA (
    id_habi    INT NOT NULL,
    id_caha    INT NOT NULL,
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE,
    PRIMARY KEY (id_habi, id_caha)
);

CREATE TABLE HOTEDISP (
    id_disp       INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    desc_disp     VARCHAR(60) NOT NULL DEFAULT '',
    orden_visual  SMALLINT NOT NULL DEFAULT 0,
    activo        BOOLEAN NOT NULL DEFAULT TRUE
);

CREATE TABLE HOTEDITH (
    id_disp  INT NOT NULL,
    id_thab  INT NOT NULL,
    PRIMARY KEY (id_disp, id_thab)
);

CREATE TABLE HOTERANG (
    id_rango      INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    codigo_rango  CHAR(10) NOT NULL,
    desc_rango    VARCHAR(40) NOT NULL DEFAULT '',
    eliminado     BOOLEAN NOT NULL DEFAULT FALSE,
    UNIQUE KEY ux_hoterang_cod (codigo_rango)
);

CREATE TABLE HOTERANGD (
    id_rango  INT NOT NULL,
    id_habi   INT NOT NULL,
    PRIMARY KEY (id_rango, id_habi)
);

CREATE TABLE HOTECAMA (
    id_cama      SMALLINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    nombre_cama  VARCHAR(40) NOT NULL DEFAULT '',
    eliminado    BOOLEAN NOT NULL DEFAULT FALSE
);

DELIMITER //

-- Monedas: the columns of Tablas.Monedas. TieneReg is 1 when the currency has its company row.
CREATE PROCEDURE WFDKS_Get_Monedas(IN p_Modo INT, IN p_Elementos VARCHAR(1000), IN p_Eliminado BOOLEAN)
BEGIN
    SELECT m.id_mone, m.cod_mone, m.desc_mone, m.tasa, m.comision, m.decimales, m.fecha_ult,
           m.convertible, m.facturable, m.eliminado, m.refer_mone,
           IFNULL(e.empresa, '') AS empresa, IFNULL(e.con0_da, 0) AS con0_da, IFNULL(e.con0_pt, 0) AS con0_pt,
           CASE WHEN e.id_mone IS NULL THEN 0 ELSE 1 END AS TieneReg
    FROM SICLAMON m LEFT JOIN HOTEMONE e ON e.id_mone = m.id_mone
    WHERE (p_Eliminado OR m.eliminado = FALSE)
      AND (p_Modo <> 1 OR FIND_IN_SET(m.id_mone, REPLACE(IFNULL(p_Elementos, ''), ' ', '')) > 0)
    ORDER BY m.cod_mone;
END //

CREATE PROCEDURE WFDKS_Put_Monedas(IN p_id_mone INT, IN p_cod_mone CHAR(3), IN p_desc_mone VARCHAR(60),
    IN p_tasa DOUBLE, IN p_comision DOUBLE, IN p_decimales TINYINT, IN p_fecha_ult DATETIME,
    IN p_convertible BOOLEAN, IN p_facturable BOOLEAN, IN p_eliminado BOOLEAN, IN p_refer_mone BOOLEAN)
BEGIN
    IF p_id_mone = 0 THEN
        INSERT INTO SICLAMON (cod_mone, desc_mone, tasa, comision, decimales, fecha_ult, convertible, facturable, eliminado, refer_mone)
        VALUES (p_cod_mone, p_desc_mone, p_tasa, p_comision, p_decimales, p_fecha_ult, p_convertible, p_facturable, p_eliminado, p_refer_mone);
        SELECT LAST_INSERT_ID() AS Id;
    ELSE
        IF p_eliminado THEN
            UPDATE SICLAMON SET eliminado = NOT eliminado WHERE id_mone = p_id_mone;
        ELSE
            UPDATE SICLAMON SET cod_mone = p_cod_mone, desc_mone = p_desc_mone, tasa = p_tasa, comision = p_comision,
                decimales = p_decimales, fecha_ult = p_fecha_ult, convertible = p_convertible, facturable = p_facturable,
                eliminado = FALSE, refer_mone = p_refer_mone
            WHERE id_mone = p_id_mone;
        END IF;
        SELECT p_id_mone AS Id;
    END IF;
END //

CREATE PROCEDURE WFDKS_Put_MonedasEmpresa(IN p_id_mone INT, IN p_empresa CHAR(3), IN p_con0_da INT, IN p_con0_pt INT)
BEGIN
    INSERT INTO HOTEMONE (id_mone, empresa, con0_da, con0_pt) VALUES (p_id_mone, p_empresa, p_con0_da, p_con0_pt)
    ON DUPLICATE KEY UPDATE empresa = p_empresa, con0_da = p_con0_da, con0_pt = p_con0_pt;
END //

-- Habitaciones: the room's columns with its type's code and description.
CREATE PROCEDURE WFDKS_Get_Habitaciones(IN p_Modo INT, IN p_Elementos VARCHAR(1000), IN p_Eliminado BOOLEAN)
BEGIN
    SELECT h.id_habi, h.id_thab, h.habitacion, h.limpia, h.grupo, h.eliminado, h.id_ctgt,
           t.tipo_hab, t.desc_t_hab
    FROM HOTEHABI h LEFT JOIN HOTETHAB t ON t.id_thab = h.id_thab
    WHERE (p_Eliminado OR h.eliminado = FALSE)
      AND (p_Modo <> 1 OR FIND_IN_SET(h.id_habi, REPLACE(IFNULL(p_Elementos, ''), ' ', '')) > 0)
    ORDER BY h.habitacion;
END //

CREATE PROCEDURE WFDKS_Put_Habitaciones(IN p_id_habi INT, IN p_habitacion VARCHAR(9), IN p_id_thab INT,
    IN p_grupo VARCHAR(2), IN p_id_ctgt INT, IN p_eliminado BOOLEAN)
BEGIN
    IF p_id_habi = 0 THEN
        INSERT INTO HOTEHABI (id_thab, habitacion, grupo, eliminado, id_ctgt)
        VALUES (p_id_thab, p_habitacion, p_grupo, p_eliminado, p_id_ctgt);
        SELECT LAST_INSERT_ID() AS Id;
    ELSE
        IF p_eliminado THEN
            UPDATE HOTEHABI SET eliminado = NOT eliminado WHERE id_habi = p_id_habi;
        ELSE
            UPDATE HOTEHABI SET habitacion = p_habitacion, id_thab = p_id_thab, grupo = p_grupo,
                id_ctgt = p_id_ctgt, eliminado = FALSE
            WHERE id_habi = p_id_habi;
        END IF;
        SELECT p_id_habi AS Id;
    END IF;
END //

-- The characteristics a room has (the live links).
CREATE PROCEDURE WFDKS_Get_HabitacionesCaracteristicas(IN p_IdHabi INT)
BEGIN
    SELECT hc.id_habi, hc.id_caha, c.desc_c_hab, hc.eliminado
    FROM HOTEHACA hc JOIN HOTECAHA c ON c.id_caha = hc.id_caha
    WHERE hc.id_habi = p_IdHabi AND hc.eliminado = FALSE
    ORDER BY c.desc_c_hab;
END //

-- eliminado FALSE gives the room the characteristic, TRUE takes it away.
CREATE PROCEDURE WFDKS_Put_HabitacionesCaracteristicas(IN p_id_habi INT, IN p_id_caha INT, IN p_eliminado BOOLEAN)
BEGIN
    INSERT INTO HOTEHACA (id_habi, id_caha, eliminado) VALUES (p_id_habi, p_id_caha, p_eliminado)
    ON DUPLICATE KEY UPDATE eliminado = p_eliminado;
END //

CREATE PROCEDURE WFDKS_Get_TipoHabitaciones(IN p_Modo INT, IN p_Elementos VARCHAR(1000), IN p_Eliminado BOOLEAN)
BEGIN
    SELECT id_thab, id_con0, tipo_hab, desc_t_hab, max_adultos, max_ninos, eliminado, orden_visual
    FROM HOTETHAB
    WHERE (p_Eliminado OR eliminado = FALSE)
      AND (p_Modo <> 1 OR FIND_IN_SET(id_thab, REPLACE(IFNULL(p_Elementos, ''), ' ', '')) > 0)
    ORDER BY orden_visual, tipo_hab;
END //

-- Camareras
CREATE PROCEDURE WFDKS_Camareras_GetInfo(IN p_Modo INT, IN p_Elementos VARCHAR(1000), IN p_Eliminado BOOLEAN)
BEGIN
    SELECT id_cama, nombre_cama, eliminado
    FROM HOTECAMA
    WHERE (p_Eliminado OR eliminado = FALSE)
      AND (p_Modo <> 1 OR FIND_IN_SET(id_cama, REPLACE(IFNULL(p_Elementos, ''), ' ', '')) > 0)
    ORDER BY nombre_cama;
END //

CREATE PROCEDURE WFDKS_Camareras_PutInfo(IN p_id_cama SMALLINT, IN p_nombre_cama VARCHAR(40), IN p_eliminado BOOLEAN)
BEGIN
    IF p_id_cama = 0 THEN
        INSERT INTO HOTECAMA (nombre_cama, eliminado) VALUES (p_nombre_cama, p_eliminado);
    ELSEIF p_eliminado THEN
        UPDATE HOTECAMA SET eliminado = NOT eliminado WHERE id_cama = p_id_cama;
    ELSE
        UPDATE HOTECAMA SET nombre_cama = p_nombre_cama, eliminado = FALSE WHERE id_cama = p_id_cama;
    END IF;
END //

-- Rangos de habitaciones. The Put stores eliminado as given; DelInfo flips it.
CREATE PROCEDURE WFDKS_RangoHabi_GetInfo(IN p_Eliminado BOOLEAN)
BEGIN
    SELECT id_rango, codigo_rango, desc_rango, eliminado
    FROM HOTERANG
    WHERE p_Eliminado OR eliminado = FALSE
    ORDER BY codigo_rango;
END //

-- One row per range with its rooms listed in habitaciones.
CREATE PROCEDURE WFDKS_RangoHabi_RepInfo(IN p_Eliminado BOOLEAN)
BEGIN
    SELECT r.id_rango, r.codigo_rango, r.desc_rango, r.eliminado, COUNT(h.id_habi) AS cantidad,
           IFNULL(GROUP_CONCAT(h.habitacion ORDER BY h.habitacion SEPARATOR ', '), '') AS habitaciones
    FROM HOTERANG r
    LEFT JOIN HOTERANGD d ON d.id_rango = r.id_rango
    LEFT JOIN HOTEHABI h ON h.id_habi = d.id_habi
    WHERE p_Eliminado OR r.eliminado = FALSE
    GROUP BY r.id_rango, r.codigo_rango, r.desc_rango, r.eliminado
    ORDER BY r.codigo_rango;
END //

CREATE PROCEDURE WFDKS_RangoHabi_PutInfo(IN p_id_rango INT, IN p_codigo_rango CHAR(10), IN p_desc_rango VARCHAR(40), IN p_eliminado BOOLEAN)
BEGIN
    IF p_id_rango = 0 THEN
        INSERT INTO HOTERANG (codigo_rango, desc_rango, eliminado) VALUES (p_codigo_rango, p_desc_rango, p_eliminado);
        SELECT LAST_INSERT_ID() AS Id;
    ELSE
        UPDATE HOTERANG SET codigo_rango = p_codigo_rango, desc_rango = p_desc_rango, eliminado = p_eliminado
        WHERE id_rango = p_id_rango;
        SELECT p_id_rango AS Id;
    END IF;
END //

CREATE PROCEDURE WFDKS_RangoHabi_DelInfo(IN p_id_rango INT)
BEGIN
    UPDATE HOTERANG SET eliminado = NOT eliminado WHERE id_rango = p_id_rango;
END //

-- Modo 0: the live rooms of the range; Modo 1: the live rooms that are not in it (those to add).
CREATE PROCEDURE WFDKS_RangoHabitacionesDetalle_GetInfo(IN p_Modo INT, IN p_id_rango INT)
BEGIN
    SELECT h.id_habi, h.habitacion, h.id_thab, t.tipo_hab, t.desc_t_hab, p_id_rango AS id_rango
    FROM HOTEHABI h LEFT JOIN HOTETHAB t ON t.id_thab = h.id_thab
    WHERE h.eliminado = FALSE
      AND (EXISTS (SELECT 1 FROM HOTERANGD d WHERE d.id_rango = p_id_rango AND d.id_habi = h.id_habi)) = (p_Modo = 0)
    ORDER BY h.habitacion;
END //

-- Modo 0 adds the rooms listed in Elementos ("3,5,8") to the range; Modo 1 takes them out.
CREATE PROCEDURE WFDKS_RangoHabitacionesDetalle_PutInfo(IN p_Modo INT, IN p_id_rango INT, IN p_Elementos VARCHAR(8000))
BEGIN
    IF p_Modo = 0 THEN
        INSERT IGNORE INTO HOTERANGD (id_rango, id_habi)
        SELECT p_id_rango, id_habi FROM HOTEHABI
        WHERE FIND_IN_SET(id_habi, REPLACE(IFNULL(p_Elementos, ''), ' ', '')) > 0;
    ELSE
        DELETE FROM HOTERANGD
        WHERE id_rango = p_id_rango AND FIND_IN_SET(id_habi, REPLACE(IFNULL(p_Elementos, ''), ' ', '')) > 0;
    END IF;
END //

DELIMITER ;
