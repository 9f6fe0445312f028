-- Hotel database (seven_hotel): seasons, periods, contracts, their prices and price templates.
--
--   HOTETTEM        season types (TipoTemporada)
--   HOTETEMP        seasons (Temporada)
--   HOTEPLAZOINI    fixed list of initial terms a period may take (combo of the period page)
--   HOTEPERI        periods of a season (Periodo); "activos" periods are those whose fecha_hasta is on or
--                   after the hotel date (HOTETABL.fecha_hotelera), the others are past
--   HOTEPERI_PLAZO  payment terms of a period (PeriodoPlazo)
--   HOTECONT        contracts (Contrato); tasa_fija is NULL when the contract has no fixed rate
--   HOTECCON        company (agency service) price headers of a contract, one per id_cfag (ContratoPrecioEmpresa)
--   HOTECCON_DET    their price per period
--   HOTECONH        direct price headers of a contract, one per room use (ContratoPrecioDirecto)
--   HOTECONH_DET    their rooms (cant_hab) and price per period
--   HOTECREL        release days of a contract per period (ContratoRelease)
--   HOTECIMP        taxes of a contract and whether the price includes them (ContratoImpuesto)
--   HOTECUAL        allotments shared from a contract's room use to another contract (ContratoCupo)
--   HOTEPLNT        price templates (Plantilla)
--   HOTEPCON, HOTEPCON_DET, HOTEPONH, HOTEPONH_DET   the templates' twins of HOTECCON, HOTECCON_DET,
--                   HOTECONH, HOTECONH_DET
-- Deleting a season, contract or template marks it eliminado (the delete procedure toggles the flag, so it
-- also recovers); periods, terms, price headers, taxes and shared allotments are removed.
-- Codes of contracts and templates are unique: a save or a copy under a code in use is refused (45000).

CREATE TABLE HOTETTEM (
    id_ttem      INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    descripcion  VARCHAR(50) NOT NULL DEFAULT '',
    eliminado    BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE TABLE HOTETEMP (
    id_temp      INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    desc_temp    VARCHAR(40) NOT NULL DEFAULT '',
    eliminado    BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE TABLE HOTEPLAZOINI (
    id_plazoini        INT NOT NULL PRIMARY KEY,
    descripcion_plazo  VARCHAR(50) NOT NULL DEFAULT ''
);

INSERT INTO HOTEPLAZOINI (id_plazoini, descripcion_plazo) VALUES
    (1, 'Al confirmar la reserva'),
    (2, 'Antes de la llegada'),
    (3, 'A la llegada');

CREATE TABLE HOTEPERI (
    id_peri      INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_temp      INT NOT NULL,
    fecha_desde  DATETIME NOT NULL,
    fecha_hasta  DATETIME NOT NULL,
    id_ttem      INT NOT NULL DEFAULT 0,
    id_plazoini  INT NOT NULL DEFAULT 0,
    porc_ini     DECIMAL(9,4) NOT NULL DEFAULT 0,
    KEY ix_hoteperi_temp (id_temp, fecha_desde)
);

CREATE TABLE HOTEPERI_PLAZO (
    id_plazo        INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_peri         INT NOT NULL,
    desde_fec_rese  BOOLEAN NOT NULL DEFAULT FALSE,
    dias            SMALLINT NOT NULL DEFAULT 0,
    porciento       DECIMAL(9,4) NOT NULL DEFAULT 0,
    KEY ix_hoteperi_plazo_peri (id_peri)
);

CREATE TABLE HOTECONT (
    id_cont       INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    contrato      VARCHAR(11) NOT NULL,
    desc_cont     VARCHAR(30) NOT NULL DEFAULT '',
    id_naci       INT NOT NULL DEFAULT 0,
    id_agen       INT NOT NULL DEFAULT 0,
    id_merc       INT NOT NULL DEFAULT 0,
    id_dcto       INT NOT NULL DEFAULT 0,
    id_temp       INT NOT NULL DEFAULT 0,
    id_mone       INT NOT NULL DEFAULT 0,
    tasa_fija     DOUBLE NULL,
    dega_oblig    BOOLEAN NOT NULL DEFAULT FALSE,
    frec_sabana   TINYINT UNSIGNED NOT NULL DEFAULT 0,
    id_cuenta     INT NOT NULL DEFAULT 0,
    max_dias      TINYINT UNSIGNED NOT NULL DEFAULT 0,
    max_saldo     DECIMAL(19,4) NOT NULL DEFAULT 0,
    id_cardex     INT NOT NULL DEFAULT 0,
    observ        TEXT NULL,
    TipoContrato  BOOLEAN NOT NULL DEFAULT FALSE,
    id_plnt       INT NOT NULL DEFAULT 0,
    eliminado     BOOLEAN NOT NULL DEFAULT FALSE,
    UNIQUE KEY ux_hotecont_contrato (contrato)
);

CREATE TABLE HOTECCON (
    id_ccon     INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_cont     INT NOT NULL,
    id_cfag     INT NOT NULL,
    porpax      BOOLEAN NOT NULL DEFAULT FALSE,
    factor_div  SMALLINT NOT NULL DEFAULT 1,
    automatico  BOOLEAN NOT NULL DEFAULT FALSE,
    UNIQUE KEY ux_hoteccon (id_cont, id_cfag)
);

CREATE TABLE HOTECCON_DET (
    id_ccon  INT NOT NULL,
    id_peri  INT NOT NULL,
    precio   DECIMAL(19,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (id_ccon, id_peri)
);

CREATE TABLE HOTECONH (
    id_conh  INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_cont  INT NOT NULL,
    id_uhab  INT NOT NULL,
    UNIQUE KEY ux_hoteconh (id_cont, id_uhab)
);

CREATE TABLE HOTECONH_DET (
    id_conh     INT NOT NULL,
    id_peri     INT NOT NULL,
    cant_hab    SMALLINT NOT NULL DEFAULT 0,
    precio_hab  DECIMAL(19,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (id_conh, id_peri)
);

CREATE TABLE HOTECREL (
    id_crel    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_cont    INT NOT NULL,
    id_peri    INT NOT NULL,
    `release`  SMALLINT NOT NULL DEFAULT 0,
    UNIQUE KEY ux_hotecrel (id_cont, id_peri)
);

CREATE TABLE HOTECIMP (
    id_cont   INT NOT NULL,
    id_impu   INT NOT NULL,
    incluido  BOOLEAN NOT NULL DEFAULT FALSE,
    PRIMARY KEY (id_cont, id_impu)
);

CREATE TABLE HOTECUAL (
    id_cual       INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_conh       INT NOT NULL,
    id_peri       INT NOT NULL DEFAULT 0,
    descripcion   VARCHAR(50) NOT NULL DEFAULT '',
    id_cont_dest  INT NOT NULL DEFAULT 0,
    id_conh_dest  INT NOT NULL DEFAULT 0,
    fecha_desde   DATETIME NOT NULL,
    fecha_hasta   DATETIME NOT NULL,
    cant_hab      INT NOT NULL DEFAULT 0,
    KEY ix_hotecual_conh (id_conh)
);

CREATE TABLE HOTEPLNT (
    id_plnt    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_temp    INT NOT NULL DEFAULT 0,
    id_mone    INT NOT NULL DEFAULT 0,
    cod_plnt   VARCHAR(11) NOT NULL,
    desc_plnt  VARCHAR(30) NOT NULL DEFAULT '',
    directo    BOOLEAN NOT NULL DEFAULT FALSE,
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE,
    UNIQUE KEY ux_hoteplnt_cod (cod_plnt)
);

CREATE TABLE HOTEPCON (
    id_pcon     INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_plnt     INT NOT NULL,
    id_cfag     INT NOT NULL,
    porpax      BOOLEAN NOT NULL DEFAULT FALSE,
    factor_div  SMALLINT NOT NULL DEFAULT 1,
    automatico  BOOLEAN NOT NULL DEFAULT FALSE,
    UNIQUE KEY ux_hotepcon (id_plnt, id_cfag)
);

CREATE TABLE HOTEPCON_DET (
    id_pcon  INT NOT NULL,
    id_peri  INT NOT NULL,
    precio   DECIMAL(19,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (id_pcon, id_peri)
);

CREATE TABLE HOTEPONH (
    id_ponh  INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_plnt  INT NOT NULL,
    id_uhab  INT NOT NULL,
    UNIQUE KEY ux_hoteponh (id_plnt, id_uhab)
);

CREATE TABLE HOTEPONH_DET (
    id_ponh     INT NOT NULL,
    id_peri     INT NOT NULL,
    cant_hab    SMALLINT NOT NULL DEFAULT 0,
    precio_hab  DECIMAL(19,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (id_ponh, id_peri)
);

DELIMITER //

-- ---------------------------------------------------------------------------------------------------------
-- Season types. Modo 0 lists them all, any other Modo is the id_ttem of the one wanted. Eliminado = 1 also
-- lists the deleted ones. Saving with eliminado = 1 deletes a live one and recovers a deleted one.
CREATE PROCEDURE WFDKS_TipoTemporadas_GetInfo(IN p_Modo INT, IN p_Eliminado BOOLEAN)
BEGIN
    SELECT id_ttem, descripcion, eliminado
      FROM HOTETTEM
     WHERE (p_Modo = 0 OR id_ttem = p_Modo)
       AND (p_Eliminado = 1 OR eliminado = 0)
     ORDER BY descripcion;
END //

CREATE PROCEDURE WFDKS_TipoTemporadas_PutInfo(IN p_id_ttem INT, IN p_descripcion VARCHAR(50), IN p_eliminado BOOLEAN)
BEGIN
    IF p_id_ttem = 0 THEN
        INSERT INTO HOTETTEM (descripcion, eliminado) VALUES (p_descripcion, FALSE);
    ELSEIF p_eliminado = 1 THEN
        UPDATE HOTETTEM SET eliminado = NOT eliminado WHERE id_ttem = p_id_ttem;
    ELSE
        UPDATE HOTETTEM SET descripcion = p_descripcion WHERE id_ttem = p_id_ttem;
    END IF;
END //

-- ---------------------------------------------------------------------------------------------------------
-- Seasons. id_temp 0 lists them all.
CREATE PROCEDURE WFDKS_Temporadas_GetInfo(IN p_id_temp INT, IN p_Eliminado BOOLEAN)
BEGIN
    SELECT id_temp, desc_temp, eliminado
      FROM HOTETEMP
     WHERE (p_id_temp = 0 OR id_temp = p_id_temp)
       AND (p_Eliminado = 1 OR eliminado = 0)
     ORDER BY desc_temp;
END //

CREATE PROCEDURE WFDKS_Temporadas_RepInfo(IN p_Eliminado BOOLEAN)
BEGIN
    SELECT t.id_temp, t.desc_temp, t.eliminado,
           (SELECT COUNT(*) FROM HOTEPERI p WHERE p.id_temp = t.id_temp) AS periodos,
           (SELECT MIN(p.fecha_desde) FROM HOTEPERI p WHERE p.id_temp = t.id_temp) AS fecha_desde,
           (SELECT MAX(p.fecha_hasta) FROM HOTEPERI p WHERE p.id_temp = t.id_temp) AS fecha_hasta
      FROM HOTETEMP t
     WHERE p_Eliminado = 1 OR t.eliminado = 0
     ORDER BY t.desc_temp;
END //

CREATE PROCEDURE WFDKS_Temporadas_PutInfo(IN p_id_temp INT, IN p_desc_temp VARCHAR(40), IN p_eliminado BOOLEAN)
BEGIN
    IF p_id_temp = 0 THEN
        INSERT INTO HOTETEMP (desc_temp, eliminado) VALUES (p_desc_temp, p_eliminado);
        SELECT LAST_INSERT_ID() AS Id;
    ELSE
        UPDATE HOTETEMP SET desc_temp = p_desc_temp, eliminado = p_eliminado WHERE id_temp = p_id_temp;
        SELECT p_id_temp AS Id;
    END IF;
END //

CREATE PROCEDURE WFDKS_Temporadas_DelInfo(IN p_id_temp INT)
BEGIN
    UPDATE HOTETEMP SET eliminado = NOT eliminado WHERE id_temp = p_id_temp;
END //

-- ---------------------------------------------------------------------------------------------------------
-- Periods of a season, in date order. activos = 1 leaves out the periods ended before the hotel date.
CREATE PROCEDURE WFDKS_Periodos_GetInfo(IN p_id_temp INT, IN p_activos BOOLEAN)
BEGIN
    SELECT p.id_peri, p.id_temp, p.fecha_desde, p.fecha_hasta, p.id_ttem, IFNULL(tt.descripcion, '') AS descripcion,
           p.id_plazoini, IFNULL(pl.descripcion_plazo, '') AS descripcion_plazo, p.porc_ini
      FROM HOTEPERI p
      LEFT JOIN HOTETTEM tt ON tt.id_ttem = p.id_ttem
      LEFT JOIN HOTEPLAZOINI pl ON pl.id_plazoini = p.id_plazoini
     WHERE p.id_temp = p_id_temp
       AND (p_activos = 0 OR p.fecha_hasta >= (SELECT MAX(fecha_hotelera) FROM HOTETABL))
     ORDER BY p.fecha_desde;
END //

-- A period may not end before it starts nor overlap another period of its season.
CREATE PROCEDURE WFDKS_Periodos_PutInfo(IN p_id_peri INT, IN p_id_temp INT, IN p_fecha_desde DATETIME, IN p_fecha_hasta DATETIME,
                                        IN p_id_ttem INT, IN p_id_plazoini INT, IN p_porc_ini DECIMAL(9,4))
BEGIN
    IF p_fecha_hasta < p_fecha_desde THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'El periodo termina antes de comenzar';
    END IF;
    IF EXISTS (SELECT 1 FROM HOTEPERI
                WHERE id_temp = p_id_temp AND id_peri <> p_id_peri
                  AND fecha_desde <= p_fecha_hasta AND fecha_hasta >= p_fecha_desde) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'El periodo se solapa con otro periodo de la temporada';
    END IF;
    IF p_id_peri = 0 THEN
        INSERT INTO HOTEPERI (id_temp, fecha_desde, fecha_hasta, id_ttem, id_plazoini, porc_ini)
        VALUES (p_id_temp, p_fecha_desde, p_fecha_hasta, p_id_ttem, p_id_plazoini, p_porc_ini);
        SELECT LAST_INSERT_ID() AS Id;
    ELSE
        UPDATE HOTEPERI
           SET id_temp = p_id_temp, fecha_desde = p_fecha_desde, fecha_hasta = p_fecha_hasta, id_ttem = p_id_ttem,
               id_plazoini = p_id_plazoini, porc_ini = p_porc_ini
         WHERE id_peri = p_id_peri;
        SELECT p_id_peri AS Id;
    END IF;
END //

-- Removes the period with its terms, releases, prices and shared allotments.
CREATE PROCEDURE WFDKS_Periodos_DelInfo(IN p_id_peri INT)
BEGIN
    DELETE FROM HOTEPERI_PLAZO WHERE id_peri = p_id_peri;
    DELETE FROM HOTECREL WHERE id_peri = p_id_peri;
    DELETE FROM HOTECCON_DET WHERE id_peri = p_id_peri;
    DELETE FROM HOTECONH_DET WHERE id_peri = p_id_peri;
    DELETE FROM HOTEPCON_DET WHERE id_peri = p_id_peri;
    DELETE FROM HOTEPONH_DET WHERE id_peri = p_id_peri;
    DELETE FROM HOTECUAL WHERE id_peri = p_id_peri;
    DELETE FROM HOTEPERI WHERE id_peri = p_id_peri;
END //

CREATE PROCEDURE WFDKS_PeriodoPlazos_GetInfo(IN p_id_peri INT)
BEGIN
    SELECT id_plazo, id_peri, desde_fec_rese, dias, porciento
      FROM HOTEPERI_PLAZO
     WHERE id_peri = p_id_peri
     ORDER BY desde_fec_rese, dias;
END //

CREATE PROCEDURE WFDKS_PeriodoPlazos_PutInfo(IN p_id_plazo INT, IN p_id_peri INT, IN p_desde_fec_rese BOOLEAN, IN p_dias SMALLINT,
                                             IN p_porciento DECIMAL(9,4))
BEGIN
    IF p_id_plazo = 0 THEN
        INSERT INTO HOTEPERI_PLAZO (id_peri, desde_fec_rese, dias, porciento)
        VALUES (p_id_peri, p_desde_fec_rese, p_dias, p_porciento);
    ELSE
        UPDATE HOTEPERI_PLAZO
           SET id_peri = p_id_peri, desde_fec_rese = p_desde_fec_rese, dias = p_dias, porciento = p_porciento
         WHERE id_plazo = p_id_plazo;
    END IF;
END //

CREATE PROCEDURE WFDKS_PeriodoPlazos_DelInfo(IN p_id_plazo INT)
BEGIN
    DELETE FROM HOTEPERI_PLAZO WHERE id_plazo = p_id_plazo;
END //

-- ---------------------------------------------------------------------------------------------------------
-- Contracts. id_cont 0 lists every contract the Fil_ filters let through (code and description by part).
-- Resumido = 1 gives the contract's own columns; 0 adds the names of its company, currency, season and template.
CREATE PROCEDURE WFDKS_Contratos_GetInfo(IN p_id_cont INT, IN p_Resumido BOOLEAN, IN p_Eliminado BOOLEAN,
    IN p_Fil_Codigo BOOLEAN, IN p_vFil_Codigo VARCHAR(11), IN p_Fil_Descripcion BOOLEAN, IN p_vFil_Descripcion VARCHAR(30),
    IN p_Fil_Empresa BOOLEAN, IN p_vFil_Empresa INT, IN p_Fil_Mercado BOOLEAN, IN p_vFil_Mercado INT,
    IN p_Fil_Moneda BOOLEAN, IN p_vFil_Moneda INT, IN p_Fil_Nacionalidad BOOLEAN, IN p_vFil_Nacionalidad INT,
    IN p_Fil_Temporada BOOLEAN, IN p_vFil_Temporada INT, IN p_Fil_Plantilla BOOLEAN, IN p_vFil_Plantilla INT)
BEGIN
    IF p_Resumido = 1 THEN
        SELECT c.id_cont, c.contrato, c.desc_cont, c.id_naci, c.id_agen, c.id_merc, c.id_dcto, c.id_temp, c.id_mone,
               IFNULL(c.tasa_fija, 0) AS tasa_fija, c.dega_oblig, c.frec_sabana, c.id_cuenta, c.max_dias, c.max_saldo,
               c.id_cardex, IFNULL(c.observ, '') AS observ, c.TipoContrato, c.id_plnt, c.eliminado
          FROM HOTECONT c
         WHERE (p_id_cont = 0 OR c.id_cont = p_id_cont)
           AND (p_Eliminado = 1 OR c.eliminado = 0)
           AND (p_Fil_Codigo = 0 OR c.contrato LIKE CONCAT('%', TRIM(p_vFil_Codigo), '%'))
           AND (p_Fil_Descripcion = 0 OR c.desc_cont LIKE CONCAT('%', TRIM(p_vFil_Descripcion), '%'))
           AND (p_Fil_Empresa = 0 OR c.id_agen = p_vFil_Empresa)
           AND (p_Fil_Mercado = 0 OR c.id_merc = p_vFil_Mercado)
           AND (p_Fil_Moneda = 0 OR c.id_mone = p_vFil_Moneda)
           AND (p_Fil_Nacionalidad = 0 OR c.id_naci = p_vFil_Nacionalidad)
           AND (p_Fil_Temporada = 0 OR c.id_temp = p_vFil_Temporada)
           AND (p_Fil_Plantilla = 0 OR c.id_plnt = p_vFil_Plantilla)
         ORDER BY c.contrato;
    ELSE
        SELECT c.id_cont, c.contrato, c.desc_cont, c.id_naci, c.id_agen, c.id_merc, c.id_dcto, c.id_temp, c.id_mone,
               IFNULL(c.tasa_fija, 0) AS tasa_fija, c.dega_oblig, c.frec_sabana, c.id_cuenta, c.max_dias, c.max_saldo,
               c.id_cardex, IFNULL(c.observ, '') AS observ, c.TipoContrato, c.id_plnt, c.eliminado,
               IFNULL(a.agencia, '') AS agencia, IFNULL(m.cod_mone, '') AS cod_mone, IFNULL(t.desc_temp, '') AS desc_temp,
               IFNULL(p.cod_plnt, '') AS cod_plnt
          FROM HOTECONT c
          LEFT JOIN HOTEAGEN a ON a.id_agen = c.id_agen
          LEFT JOIN SICLAMON m ON m.id_mone = c.id_mone
          LEFT JOIN HOTETEMP t ON t.id_temp = c.id_temp
          LEFT JOIN HOTEPLNT p ON p.id_plnt = c.id_plnt
         WHERE (p_id_cont = 0 OR c.id_cont = p_id_cont)
           AND (p_Eliminado = 1 OR c.eliminado = 0)
           AND (p_Fil_Codigo = 0 OR c.contrato LIKE CONCAT('%', TRIM(p_vFil_Codigo), '%'))
           AND (p_Fil_Descripcion = 0 OR c.desc_cont LIKE CONCAT('%', TRIM(p_vFil_Descripcion), '%'))
           AND (p_Fil_Empresa = 0 OR c.id_agen = p_vFil_Empresa)
           AND (p_Fil_Mercado = 0 OR c.id_merc = p_vFil_Mercado)
           AND (p_Fil_Moneda = 0 OR c.id_mone = p_vFil_Moneda)
           AND (p_Fil_Nacionalidad = 0 OR c.id_naci = p_vFil_Nacionalidad)
           AND (p_Fil_Temporada = 0 OR c.id_temp = p_vFil_Temporada)
           AND (p_Fil_Plantilla = 0 OR c.id_plnt = p_vFil_Plantilla)
         ORDER BY c.contrato;
    END IF;
END //

CREATE PROCEDURE WFDKS_Contratos_RepInfo(IN p_Eliminado BOOLEAN,
    IN p_Fil_Codigo BOOLEAN, IN p_vFil_Codigo VARCHAR(11), IN p_Fil_Descripcion BOOLEAN, IN p_vFil_Descripcion VARCHAR(30),
    IN p_Fil_Empresa BOOLEAN, IN p_vFil_Empresa INT, IN p_Fil_Mercado BOOLEAN, IN p_vFil_Mercado INT,
    IN p_Fil_Moneda BOOLEAN, IN p_vFil_Moneda INT, IN p_Fil_Nacionalidad BOOLEAN, IN p_vFil_Nacionalidad INT,
    IN p_Fil_Temporada BOOLEAN, IN p_vFil_Temporada INT, IN p_Fil_Plantilla BOOLEAN, IN p_vFil_Plantilla INT)
BEGIN
    CALL WFDKS_Contratos_GetInfo(0, FALSE, p_Eliminado, p_Fil_Codigo, p_vFil_Codigo, p_Fil_Descripcion, p_vFil_Descripcion,
        p_Fil_Empresa, p_vFil_Empresa, p_Fil_Mercado, p_vFil_Mercado, p_Fil_Moneda, p_vFil_Moneda,
        p_Fil_Nacionalidad, p_vFil_Nacionalidad, p_Fil_Temporada, p_vFil_Temporada, p_Fil_Plantilla, p_vFil_Plantilla);
END //

-- A tasa_fija of 0 stores no fixed rate (NULL).
CREATE PROCEDURE WFDKS_Contratos_PutInfo(IN p_id_cont INT, IN p_contrato VARCHAR(11), IN p_desc_cont VARCHAR(30), IN p_id_naci INT,
    IN p_id_agen INT, IN p_id_merc INT, IN p_id_dcto INT, IN p_id_temp INT, IN p_id_mone INT, IN p_tasa_fija DOUBLE,
    IN p_dega_oblig BOOLEAN, IN p_frec_sabana TINYINT UNSIGNED, IN p_id_cuenta INT, IN p_max_dias TINYINT UNSIGNED,
    IN p_max_saldo DECIMAL(19,4), IN p_id_cardex INT, IN p_observ TEXT, IN p_TipoContrato BOOLEAN, IN p_id_plnt INT,
    IN p_eliminado BOOLEAN)
BEGIN
    IF EXISTS (SELECT 1 FROM HOTECONT WHERE contrato = TRIM(p_contrato) AND id_cont <> p_id_cont) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Ya existe un contrato con ese código';
    END IF;
    IF p_id_cont = 0 THEN
        INSERT INTO HOTECONT (contrato, desc_cont, id_naci, id_agen, id_merc, id_dcto, id_temp, id_mone, tasa_fija, dega_oblig,
                              frec_sabana, id_cuenta, max_dias, max_saldo, id_cardex, observ, TipoContrato, id_plnt, eliminado)
        VALUES (TRIM(p_contrato), TRIM(p_desc_cont), p_id_naci, p_id_agen, p_id_merc, p_id_dcto, p_id_temp, p_id_mone,
                NULLIF(p_tasa_fija, 0), p_dega_oblig, p_frec_sabana, p_id_cuenta, p_max_dias, p_max_saldo, p_id_cardex, p_observ,
                p_TipoContrato, p_id_plnt, p_eliminado);
        SELECT LAST_INSERT_ID() AS id_cont;
    ELSE
        UPDATE HOTECONT
           SET contrato = TRIM(p_contrato), desc_cont = TRIM(p_desc_cont), id_naci = p_id_naci, id_agen = p_id_agen,
               id_merc = p_id_merc, id_dcto = p_id_dcto, id_temp = p_id_temp, id_mone = p_id_mone,
               tasa_fija = NULLIF(p_tasa_fija, 0), dega_oblig = p_dega_oblig, frec_sabana = p_frec_sabana,
               id_cuenta = p_id_cuenta, max_dias = p_max_dias, max_saldo = p_max_saldo, id_cardex = p_id_cardex,
               observ = p_observ, TipoContrato = p_TipoContrato, id_plnt = p_id_plnt, eliminado = p_eliminado
         WHERE id_cont = p_id_cont;
        SELECT p_id_cont AS id_cont;
    END IF;
END //

CREATE PROCEDURE WFDKS_Contratos_DelInfo(IN p_id_cont INT)
BEGIN
    UPDATE HOTECONT SET eliminado = NOT eliminado WHERE id_cont = p_id_cont;
END //

-- ---------------------------------------------------------------------------------------------------------
-- Company prices of a contract: one header per agency service (id_cfag) and a price per period. Saving a
-- header with id 0 for a service the contract already has updates that header.
CREATE PROCEDURE WFDKS_ContratoPreciosEmpresa_GetInfo(IN p_id_cont INT)
BEGIN
    SELECT h.id_ccon, h.id_cont, h.id_cfag, IFNULL(f.cod_cfag, '') AS cod_cfag, IFNULL(f.desc_cfag, '') AS desc_cfag,
           h.porpax, h.factor_div, h.automatico
      FROM HOTECCON h
      LEFT JOIN HOTECFAG f ON f.id_cfag = h.id_cfag
     WHERE h.id_cont = p_id_cont
     ORDER BY f.cod_cfag;
END //

CREATE PROCEDURE WFDKS_ContratoPreciosEmpresa_PutInfo(IN p_id_ccon INT, IN p_id_cont INT, IN p_id_cfag INT, IN p_porpax BOOLEAN,
                                                      IN p_factor_div SMALLINT, IN p_automatico BOOLEAN)
BEGIN
    DECLARE v_id INT DEFAULT p_id_ccon;
    IF v_id = 0 THEN
        SELECT id_ccon INTO v_id FROM HOTECCON WHERE id_cont = p_id_cont AND id_cfag = p_id_cfag;
    END IF;
    IF IFNULL(v_id, 0) = 0 THEN
        INSERT INTO HOTECCON (id_cont, id_cfag, porpax, factor_div, automatico)
        VALUES (p_id_cont, p_id_cfag, p_porpax, p_factor_div, p_automatico);
        SET v_id = LAST_INSERT_ID();
    ELSE
        UPDATE HOTECCON SET id_cont = p_id_cont, id_cfag = p_id_cfag, porpax = p_porpax, factor_div = p_factor_div,
                            automatico = p_automatico
         WHERE id_ccon = v_id;
    END IF;
    SELECT v_id AS id_ccon;
END //

CREATE PROCEDURE WFDKS_ContratoPreciosEmpresa_DelInfo(IN p_id_ccon INT)
BEGIN
    DELETE FROM HOTECCON_DET WHERE id_ccon = p_id_ccon;
    DELETE FROM HOTECCON WHERE id_ccon = p_id_ccon;
END //

-- The periods of season id_temp (activos as in WFDKS_Periodos_GetInfo) with the header's price, 0 if none.
-- Id is the period, as the pages send it back in the Detalles table.
CREATE PROCEDURE WFDKS_ContratoPreciosAgenciaDet_GetInfo(IN p_id_ccon INT, IN p_id_temp INT, IN p_activos BOOLEAN)
BEGIN
    SELECT p.id_peri AS Id, p.id_peri, p.fecha_desde, p.fecha_hasta, p.id_ttem, IFNULL(d.precio, 0) AS precio
      FROM HOTEPERI p
      LEFT JOIN HOTECCON_DET d ON d.id_ccon = p_id_ccon AND d.id_peri = p.id_peri
     WHERE p.id_temp = p_id_temp
       AND (p_activos = 0 OR p.fecha_hasta >= (SELECT MAX(fecha_hotelera) FROM HOTETABL))
     ORDER BY p.fecha_desde;
END //

CREATE PROCEDURE WFDKS_ContratoPreciosAgenciaDet_PutInfo(IN p_id_ccon INT, IN p_id_peri INT, IN p_precio DECIMAL(19,4))
BEGIN
    INSERT INTO HOTECCON_DET (id_ccon, id_peri, precio) VALUES (p_id_ccon, p_id_peri, p_precio)
        ON DUPLICATE KEY UPDATE precio = p_precio;
END //

-- ---------------------------------------------------------------------------------------------------------
-- Direct prices of a contract: one header per room use and, per period, rooms and price.
CREATE PROCEDURE WFDKS_ContratoPreciosDirecto_GetInfo(IN p_id_cont INT)
BEGIN
    SELECT h.id_conh, h.id_cont, h.id_uhab, IFNULL(u.uso_hab, '') AS uso_hab, IFNULL(u.desc_uso_hab, '') AS desc_uso_hab
      FROM HOTECONH h
      LEFT JOIN HOTEUHAB u ON u.id_uhab = h.id_uhab
     WHERE h.id_cont = p_id_cont
     ORDER BY u.uso_hab;
END //

CREATE PROCEDURE WFDKS_ContratoPreciosDirecto_PutInfo(IN p_id_conh INT, IN p_id_cont INT, IN p_id_uhab INT)
BEGIN
    DECLARE v_id INT DEFAULT p_id_conh;
    IF v_id = 0 THEN
        SELECT id_conh INTO v_id FROM HOTECONH WHERE id_cont = p_id_cont AND id_uhab = p_id_uhab;
    END IF;
    IF IFNULL(v_id, 0) = 0 THEN
        INSERT INTO HOTECONH (id_cont, id_uhab) VALUES (p_id_cont, p_id_uhab);
        SET v_id = LAST_INSERT_ID();
    ELSE
        UPDATE HOTECONH SET id_cont = p_id_cont, id_uhab = p_id_uhab WHERE id_conh = v_id;
    END IF;
    SELECT v_id AS id_conh;
END //

CREATE PROCEDURE WFDKS_ContratoPreciosDirecto_DelInfo(IN p_id_conh INT)
BEGIN
    DELETE FROM HOTECUAL WHERE id_conh = p_id_conh;
    DELETE FROM HOTECONH_DET WHERE id_conh = p_id_conh;
    DELETE FROM HOTECONH WHERE id_conh = p_id_conh;
END //

CREATE PROCEDURE WFDKS_ContratoPreciosDirectoDet_GetInfo(IN p_id_conh INT, IN p_id_temp INT, IN p_activos BOOLEAN)
BEGIN
    SELECT p.id_peri AS Id, p.id_peri, p.fecha_desde, p.fecha_hasta, p.id_ttem, IFNULL(d.cant_hab, 0) AS cant_hab,
           IFNULL(d.precio_hab, 0) AS precio_hab
      FROM HOTEPERI p
      LEFT JOIN HOTECONH_DET d ON d.id_conh = p_id_conh AND d.id_peri = p.id_peri
     WHERE p.id_temp = p_id_temp
       AND (p_activos = 0 OR p.fecha_hasta >= (SELECT MAX(fecha_hotelera) FROM HOTETABL))
     ORDER BY p.fecha_desde;
END //

CREATE PROCEDURE WFDKS_ContratoPreciosDirectoDet_PutInfo(IN p_id_conh INT, IN p_id_peri INT, IN p_cant_hab SMALLINT,
                                                         IN p_precio_hab DECIMAL(19,4))
BEGIN
    INSERT INTO HOTECONH_DET (id_conh, id_peri, cant_hab, precio_hab) VALUES (p_id_conh, p_id_peri, p_cant_hab, p_precio_hab)
        ON DUPLICATE KEY UPDATE cant_hab = p_cant_hab, precio_hab = p_precio_hab;
END //

-- ---------------------------------------------------------------------------------------------------------
-- Release days of a contract for each period of its season, 0 where none was set.
CREATE PROCEDURE WFDKS_ContratoRelease_GetInfo(IN p_id_cont INT, IN p_activos BOOLEAN)
BEGIN
    SELECT p.id_peri AS Id, p.id_peri, p.fecha_desde, p.fecha_hasta, IFNULL(r.id_crel, 0) AS id_crel, c.id_cont,
           IFNULL(r.`release`, 0) AS `release`
      FROM HOTECONT c
      JOIN HOTEPERI p ON p.id_temp = c.id_temp
      LEFT JOIN HOTECREL r ON r.id_cont = c.id_cont AND r.id_peri = p.id_peri
     WHERE c.id_cont = p_id_cont
       AND (p_activos = 0 OR p.fecha_hasta >= (SELECT MAX(fecha_hotelera) FROM HOTETABL))
     ORDER BY p.fecha_desde;
END //

CREATE PROCEDURE WFDKS_ContratoRelease_PutInfo(IN p_id_cont INT, IN p_id_peri INT, IN p_release SMALLINT)
BEGIN
    INSERT INTO HOTECREL (id_cont, id_peri, `release`) VALUES (p_id_cont, p_id_peri, p_release)
        ON DUPLICATE KEY UPDATE `release` = p_release;
END //

-- ---------------------------------------------------------------------------------------------------------
-- Taxes of a contract.
CREATE PROCEDURE WFDKS_ContratoImpuestos_GetInfo(IN p_id_cont INT)
BEGIN
    SELECT ci.id_cont, ci.id_impu, IFNULL(i.desc_impu, '') AS desc_impu, IFNULL(i.porc_impu, 0) AS porc_impu, ci.incluido
      FROM HOTECIMP ci
      LEFT JOIN SICLAIMP i ON i.id_impu = ci.id_impu
     WHERE ci.id_cont = p_id_cont
     ORDER BY i.desc_impu;
END //

CREATE PROCEDURE WFDKS_ContratoImpuestos_PutInfo(IN p_id_cont INT, IN p_id_impu INT, IN p_incluido BOOLEAN)
BEGIN
    INSERT INTO HOTECIMP (id_cont, id_impu, incluido) VALUES (p_id_cont, p_id_impu, p_incluido)
        ON DUPLICATE KEY UPDATE incluido = p_incluido;
END //

CREATE PROCEDURE WFDKS_ContratoImpuestos_DelInfo(IN p_id_cont INT, IN p_id_impu INT)
BEGIN
    DELETE FROM HOTECIMP WHERE id_cont = p_id_cont AND id_impu = p_id_impu;
END //

-- ---------------------------------------------------------------------------------------------------------
-- Allotments that a contract's room use (id_conh) shares with another contract's room use.
CREATE PROCEDURE WFDKS_ContratoCupos_GetInfo(IN p_id_conh INT)
BEGIN
    SELECT q.id_cual, q.id_conh, q.id_peri, q.descripcion, q.id_cont_dest, IFNULL(c.contrato, '') AS contrato_dest,
           q.id_conh_dest, IFNULL(u.uso_hab, '') AS uso_hab_dest, q.fecha_desde, q.fecha_hasta, q.cant_hab
      FROM HOTECUAL q
      LEFT JOIN HOTECONT c ON c.id_cont = q.id_cont_dest
      LEFT JOIN HOTECONH h ON h.id_conh = q.id_conh_dest
      LEFT JOIN HOTEUHAB u ON u.id_uhab = h.id_uhab
     WHERE q.id_conh = p_id_conh
     ORDER BY q.fecha_desde, q.id_cual;
END //

CREATE PROCEDURE WFDKS_ContratoCupos_PutInfo(IN p_id_cual INT, IN p_id_conh INT, IN p_id_peri INT, IN p_descripcion VARCHAR(50),
    IN p_id_cont_dest INT, IN p_id_conh_dest INT, IN p_fecha_desde DATETIME, IN p_fecha_hasta DATETIME, IN p_cant_hab INT)
BEGIN
    IF p_id_cual = 0 THEN
        INSERT INTO HOTECUAL (id_conh, id_peri, descripcion, id_cont_dest, id_conh_dest, fecha_desde, fecha_hasta, cant_hab)
        VALUES (p_id_conh, p_id_peri, p_descripcion, p_id_cont_dest, p_id_conh_dest, p_fecha_desde, p_fecha_hasta, p_cant_hab);
    ELSE
        UPDATE HOTECUAL
           SET id_conh = p_id_conh, id_peri = p_id_peri, descripcion = p_descripcion, id_cont_dest = p_id_cont_dest,
               id_conh_dest = p_id_conh_dest, fecha_desde = p_fecha_desde, fecha_hasta = p_fecha_hasta, cant_hab = p_cant_hab
         WHERE id_cual = p_id_cual;
    END IF;
END //

CREATE PROCEDURE WFDKS_ContratoCupos_DelInfo(IN p_id_cual INT)
BEGIN
    DELETE FROM HOTECUAL WHERE id_cual = p_id_cual;
END //

-- ---------------------------------------------------------------------------------------------------------
-- Copies a contract with its prices, releases, taxes and shared allotments under a new code and
-- description; the copy is live whatever the original's state. Its id comes back in p_id_cont.
CREATE PROCEDURE Duplica_Contrato(IN p_id_cont_ori INT, IN p_contrato_dest VARCHAR(11), IN p_desc_cont_dest VARCHAR(30),
                                  OUT p_id_cont INT)
BEGIN
    IF EXISTS (SELECT 1 FROM HOTECONT WHERE contrato = TRIM(p_contrato_dest)) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Ya existe un contrato con ese código';
    END IF;
    INSERT INTO HOTECONT (contrato, desc_cont, id_naci, id_agen, id_merc, id_dcto, id_temp, id_mone, tasa_fija, dega_oblig,
                          frec_sabana, id_cuenta, max_dias, max_saldo, id_cardex, observ, TipoContrato, id_plnt, eliminado)
    SELECT TRIM(p_contrato_dest), TRIM(p_desc_cont_dest), id_naci, id_agen, id_merc, id_dcto, id_temp, id_mone, tasa_fija,
           dega_oblig, frec_sabana, id_cuenta, max_dias, max_saldo, id_cardex, observ, TipoContrato, id_plnt, FALSE
      FROM HOTECONT WHERE id_cont = p_id_cont_ori;
    SET p_id_cont = LAST_INSERT_ID();

    INSERT INTO HOTECCON (id_cont, id_cfag, porpax, factor_div, automatico)
    SELECT p_id_cont, id_cfag, porpax, factor_div, automatico FROM HOTECCON WHERE id_cont = p_id_cont_ori;
    INSERT INTO HOTECCON_DET (id_ccon, id_peri, precio)
    SELECT n.id_ccon, d.id_peri, d.precio
      FROM HOTECCON o
      JOIN HOTECCON_DET d ON d.id_ccon = o.id_ccon
      JOIN HOTECCON n ON n.id_cont = p_id_cont AND n.id_cfag = o.id_cfag
     WHERE o.id_cont = p_id_cont_ori;

    INSERT INTO HOTECONH (id_cont, id_uhab)
    SELECT p_id_cont, id_uhab FROM HOTECONH WHERE id_cont = p_id_cont_ori;
    INSERT INTO HOTECONH_DET (id_conh, id_peri, cant_hab, precio_hab)
    SELECT n.id_conh, d.id_peri, d.cant_hab, d.precio_hab
      FROM HOTECONH o
      JOIN HOTECONH_DET d ON d.id_conh = o.id_conh
      JOIN HOTECONH n ON n.id_cont = p_id_cont AND n.id_uhab = o.id_uhab
     WHERE o.id_cont = p_id_cont_ori;
    INSERT INTO HOTECUAL (id_conh, id_peri, descripcion, id_cont_dest, id_conh_dest, fecha_desde, fecha_hasta, cant_hab)
    SELECT n.id_conh, q.id_peri, q.descripcion, q.id_cont_dest, q.id_conh_dest, q.fecha_desde, q.fecha_hasta, q.cant_hab
      FROM HOTECONH o
      JOIN HOTECUAL q ON q.id_conh = o.id_conh
      JOIN HOTECONH n ON n.id_cont = p_id_cont AND n.id_uhab = o.id_uhab
     WHERE o.id_cont = p_id_cont_ori;

    INSERT INTO HOTECREL (id_cont, id_peri, `release`)
    SELECT p_id_cont, id_peri, `release` FROM HOTECREL WHERE id_cont = p_id_cont_ori;
    INSERT INTO HOTECIMP (id_cont, id_impu, incluido)
    SELECT p_id_cont, id_impu, incluido FROM HOTECIMP WHERE id_cont = p_id_cont_ori;
END //

-- ---------------------------------------------------------------------------------------------------------
-- Fixed rates of the contracts, one row per currency that live contracts hold at a fixed rate. tasa is
-- the rate to edit and tasa_old keeps the one in force; both start as that rate.
CREATE PROCEDURE WFDKS_ContratoTasas_GetInfo()
BEGIN
    SELECT c.id_mone AS Id, IFNULL(MAX(m.cod_mone), '') AS cod_mone, IFNULL(MAX(m.desc_mone), '') AS desc_mone,
           MAX(c.tasa_fija) AS tasa, MAX(c.tasa_fija) AS tasa_old
      FROM HOTECONT c
      LEFT JOIN SICLAMON m ON m.id_mone = c.id_mone
     WHERE c.eliminado = 0 AND c.tasa_fija IS NOT NULL
     GROUP BY c.id_mone
     ORDER BY cod_mone;
END //

-- After PutContratoTasas has set the new fixed rate on the live fixed-rate contracts of currency id_mone,
-- their company and direct prices (in that currency) follow the rate: price * tasa / tasa_old. A rate is
-- the number of units of the contract's currency that one unit of the hotel's currency buys.
CREATE PROCEDURE Cambio_Tasa_Contrato(IN p_id_mone INT, IN p_tasa_old DOUBLE, IN p_tasa DOUBLE)
BEGIN
    IF p_tasa_old <> 0 AND p_tasa <> p_tasa_old THEN
        UPDATE HOTECCON_DET d
          JOIN HOTECCON h ON h.id_ccon = d.id_ccon
          JOIN HOTECONT c ON c.id_cont = h.id_cont
           SET d.precio = ROUND(d.precio * p_tasa / p_tasa_old, 4)
         WHERE c.id_mone = p_id_mone AND c.tasa_fija IS NOT NULL AND c.eliminado = 0;
        UPDATE HOTECONH_DET d
          JOIN HOTECONH h ON h.id_conh = d.id_conh
          JOIN HOTECONT c ON c.id_cont = h.id_cont
           SET d.precio_hab = ROUND(d.precio_hab * p_tasa / p_tasa_old, 4)
         WHERE c.id_mone = p_id_mone AND c.tasa_fija IS NOT NULL AND c.eliminado = 0;
    END IF;
END //

-- Gives the contract a direct price header for every live room use it has none for.
CREATE PROCEDURE WFDKS_Tarifas_Generar(IN p_id_cont INT)
BEGIN
    INSERT INTO HOTECONH (id_cont, id_uhab)
    SELECT p_id_cont, u.id_uhab
      FROM HOTEUHAB u
     WHERE u.eliminado = 0
       AND NOT EXISTS (SELECT 1 FROM HOTECONH h WHERE h.id_cont = p_id_cont AND h.id_uhab = u.id_uhab);
END //

-- ---------------------------------------------------------------------------------------------------------
-- Price templates, as contracts (Resumido = 0 adds the names of the currency and season).
CREATE PROCEDURE WFDKS_Plantillas_GetInfo(IN p_id_plnt INT, IN p_Resumido BOOLEAN, IN p_Eliminado BOOLEAN,
    IN p_Fil_Codigo BOOLEAN, IN p_vFil_Codigo VARCHAR(11), IN p_Fil_Descripcion BOOLEAN, IN p_vFil_Descripcion VARCHAR(30),
    IN p_Fil_Moneda BOOLEAN, IN p_vFil_Moneda INT, IN p_Fil_Temporada BOOLEAN, IN p_vFil_Temporada INT)
BEGIN
    IF p_Resumido = 1 THEN
        SELECT p.id_plnt, p.id_temp, p.id_mone, p.cod_plnt, p.desc_plnt, p.directo, p.eliminado
          FROM HOTEPLNT p
         WHERE (p_id_plnt = 0 OR p.id_plnt = p_id_plnt)
           AND (p_Eliminado = 1 OR p.eliminado = 0)
           AND (p_Fil_Codigo = 0 OR p.cod_plnt LIKE CONCAT('%', TRIM(p_vFil_Codigo), '%'))
           AND (p_Fil_Descripcion = 0 OR p.desc_plnt LIKE CONCAT('%', TRIM(p_vFil_Descripcion), '%'))
           AND (p_Fil_Moneda = 0 OR p.id_mone = p_vFil_Moneda)
           AND (p_Fil_Temporada = 0 OR p.id_temp = p_vFil_Temporada)
         ORDER BY p.cod_plnt;
    ELSE
        SELECT p.id_plnt, p.id_temp, p.id_mone, p.cod_plnt, p.desc_plnt, p.directo, p.eliminado,
               IFNULL(m.cod_mone, '') AS cod_mone, IFNULL(t.desc_temp, '') AS desc_temp
          FROM HOTEPLNT p
          LEFT JOIN SICLAMON m ON m.id_mone = p.id_mone
          LEFT JOIN HOTETEMP t ON t.id_temp = p.id_temp
         WHERE (p_id_plnt = 0 OR p.id_plnt = p_id_plnt)
           AND (p_Eliminado = 1 OR p.eliminado = 0)
           AND (p_Fil_Codigo = 0 OR p.cod_plnt LIKE CONCAT('%', TRIM(p_vFil_Codigo), '%'))
           AND (p_Fil_Descripcion = 0 OR p.desc_plnt LIKE CONCAT('%', TRIM(p_vFil_Descripcion), '%'))
           AND (p_Fil_Moneda = 0 OR p.id_mone = p_vFil_Moneda)
           AND (p_Fil_Temporada = 0 OR p.id_temp = p_vFil_Temporada)
         ORDER BY p.cod_plnt;
    END IF;
END //

CREATE PROCEDURE WFDKS_Plantillas_RepInfo(IN p_Eliminado BOOLEAN,
    IN p_Fil_Codigo BOOLEAN, IN p_vFil_Codigo VARCHAR(11), IN p_Fil_Descripcion BOOLEAN, IN p_vFil_Descripcion VARCHAR(30),
    IN p_Fil_Moneda BOOLEAN, IN p_vFil_Moneda INT, IN p_Fil_Temporada BOOLEAN, IN p_vFil_Temporada INT)
BEGIN
    CALL WFDKS_Plantillas_GetInfo(0, FALSE, p_Eliminado, p_Fil_Codigo, p_vFil_Codigo, p_Fil_Descripcion, p_vFil_Descripcion,
        p_Fil_Moneda, p_vFil_Moneda, p_Fil_Temporada, p_vFil_Temporada);
END //

CREATE PROCEDURE WFDKS_Plantillas_PutInfo(IN p_id_plnt INT, IN p_id_temp INT, IN p_id_mone INT, IN p_cod_plnt VARCHAR(11),
                                          IN p_desc_plnt VARCHAR(30), IN p_directo BOOLEAN, IN p_eliminado BOOLEAN)
BEGIN
    IF EXISTS (SELECT 1 FROM HOTEPLNT WHERE cod_plnt = TRIM(p_cod_plnt) AND id_plnt <> p_id_plnt) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Ya existe una plantilla con ese código';
    END IF;
    IF p_id_plnt = 0 THEN
        INSERT INTO HOTEPLNT (id_temp, id_mone, cod_plnt, desc_plnt, directo, eliminado)
        VALUES (p_id_temp, p_id_mone, TRIM(p_cod_plnt), TRIM(p_desc_plnt), p_directo, p_eliminado);
        SELECT LAST_INSERT_ID() AS id_plnt;
    ELSE
        UPDATE HOTEPLNT
           SET id_temp = p_id_temp, id_mone = p_id_mone, cod_plnt = TRIM(p_cod_plnt), desc_plnt = TRIM(p_desc_plnt),
               directo = p_directo, eliminado = p_eliminado
         WHERE id_plnt = p_id_plnt;
        SELECT p_id_plnt AS id_plnt;
    END IF;
END //

CREATE PROCEDURE WFDKS_Plantillas_DelInfo(IN p_id_plnt INT)
BEGIN
    UPDATE HOTEPLNT SET eliminado = NOT eliminado WHERE id_plnt = p_id_plnt;
END //

-- Copies a template with its company and direct prices under a new code and description (DuplicarPlantilla,
-- the twin of Duplica_Contrato). Its id comes back in p_id_plnt.
CREATE PROCEDURE Duplica_Plantilla(IN p_id_plnt_ori INT, IN p_cod_plnt_dest VARCHAR(11), IN p_desc_plnt_dest VARCHAR(30),
                                   OUT p_id_plnt INT)
BEGIN
    IF EXISTS (SELECT 1 FROM HOTEPLNT WHERE cod_plnt = TRIM(p_cod_plnt_dest)) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Ya existe una plantilla con ese código';
    END IF;
    INSERT INTO HOTEPLNT (id_temp, id_mone, cod_plnt, desc_plnt, directo, eliminado)
    SELECT id_temp, id_mone, TRIM(p_cod_plnt_dest), TRIM(p_desc_plnt_dest), directo, FALSE
      FROM HOTEPLNT WHERE id_plnt = p_id_plnt_ori;
    SET p_id_plnt = LAST_INSERT_ID();

    INSERT INTO HOTEPCON (id_plnt, id_cfag, porpax, factor_div, automatico)
    SELECT p_id_plnt, id_cfag, porpax, factor_div, automatico FROM HOTEPCON WHERE id_plnt = p_id_plnt_ori;
    INSERT INTO HOTEPCON_DET (id_pcon, id_peri, precio)
    SELECT n.id_pcon, d.id_peri, d.precio
      FROM HOTEPCON o
      JOIN HOTEPCON_DET d ON d.id_pcon = o.id_pcon
      JOIN HOTEPCON n ON n.id_plnt = p_id_plnt AND n.id_cfag = o.id_cfag
     WHERE o.id_plnt = p_id_plnt_ori;

    INSERT INTO HOTEPONH (id_plnt, id_uhab)
    SELECT p_id_plnt, id_uhab FROM HOTEPONH WHERE id_plnt = p_id_plnt_ori;
    INSERT INTO HOTEPONH_DET (id_ponh, id_peri, cant_hab, precio_hab)
    SELECT n.id_ponh, d.id_peri, d.cant_hab, d.precio_hab
      FROM HOTEPONH o
      JOIN HOTEPONH_DET d ON d.id_ponh = o.id_ponh
      JOIN HOTEPONH n ON n.id_plnt = p_id_plnt AND n.id_uhab = o.id_uhab
     WHERE o.id_plnt = p_id_plnt_ori;
END //

CREATE PROCEDURE WFDKS_PlantillaPreciosEmpresa_GetInfo(IN p_id_plnt INT)
BEGIN
    SELECT h.id_pcon, h.id_plnt, h.id_cfag, IFNULL(f.cod_cfag, '') AS cod_cfag, IFNULL(f.desc_cfag, '') AS desc_cfag,
           h.porpax, h.factor_div, h.automatico
      FROM HOTEPCON h
      LEFT JOIN HOTECFAG f ON f.id_cfag = h.id_cfag
     WHERE h.id_plnt = p_id_plnt
     ORDER BY f.cod_cfag;
END //

CREATE PROCEDURE WFDKS_PlantillaPreciosEmpresa_PutInfo(IN p_id_pcon INT, IN p_id_plnt INT, IN p_id_cfag INT, IN p_porpax BOOLEAN,
                                                       IN p_factor_div SMALLINT, IN p_automatico BOOLEAN)
BEGIN
    DECLARE v_id INT DEFAULT p_id_pcon;
    IF v_id = 0 THEN
        SELECT id_pcon INTO v_id FROM HOTEPCON WHERE id_plnt = p_id_plnt AND id_cfag = p_id_cfag;
    END IF;
    IF IFNULL(v_id, 0) = 0 THEN
        INSERT INTO HOTEPCON (id_plnt, id_cfag, porpax, factor_div, automatico)
        VALUES (p_id_plnt, p_id_cfag, p_porpax, p_factor_div, p_automatico);
        SET v_id = LAST_INSERT_ID();
    ELSE
        UPDATE HOTEPCON SET id_plnt = p_id_plnt, id_cfag = p_id_cfag, porpax = p_porpax, factor_div = p_factor_div,
                            automatico = p_automatico
         WHERE id_pcon = v_id;
    END IF;
    SELECT v_id AS id_pcon;
END //

CREATE PROCEDURE WFDKS_PlantillaPreciosEmpresa_DelInfo(IN p_id_pcon INT)
BEGIN
    DELETE FROM HOTEPCON_DET WHERE id_pcon = p_id_pcon;
    DELETE FROM HOTEPCON WHERE id_pcon = p_id_pcon;
END //

CREATE PROCEDURE WFDKS_PlantillaPreciosAgenciaDet_GetInfo(IN p_id_pcon INT, IN p_id_temp INT, IN p_activos BOOLEAN)
BEGIN
    SELECT p.id_peri AS Id, p.id_peri, p.fecha_desde, p.fecha_hasta, p.id_ttem, IFNULL(d.precio, 0) AS precio
      FROM HOTEPERI p
      LEFT JOIN HOTEPCON_DET d ON d.id_pcon = p_id_pcon AND d.id_peri = p.id_peri
     WHERE p.id_temp = p_id_temp
       AND (p_activos = 0 OR p.fecha_hasta >= (SELECT MAX(fecha_hotelera) FROM HOTETABL))
     ORDER BY p.fecha_desde;
END //

CREATE PROCEDURE WFDKS_PlantillaPreciosAgenciaDet_PutInfo(IN p_id_pcon INT, IN p_id_peri INT, IN p_precio DECIMAL(19,4))
BEGIN
    INSERT INTO HOTEPCON_DET (id_pcon, id_peri, precio) VALUES (p_id_pcon, p_id_peri, p_precio)
        ON DUPLICATE KEY UPDATE precio = p_precio;
END //

CREATE PROCEDURE WFDKS_PlantillaPreciosDirecto_GetInfo(IN p_id_plnt INT)
BEGIN
    SELECT h.id_ponh, h.id_plnt, h.id_uhab, IFNULL(u.uso_hab, '') AS uso_hab, IFNULL(u.desc_uso_hab, '') AS desc_uso_hab
      FROM HOTEPONH h
      LEFT JOIN HOTEUHAB u ON u.id_uhab = h.id_uhab
     WHERE h.id_plnt = p_id_plnt
     ORDER BY u.uso_hab;
END //

CREATE PROCEDURE WFDKS_PlantillaPreciosDirecto_PutInfo(IN p_id_ponh INT, IN p_id_plnt INT, IN p_id_uhab INT)
BEGIN
    DECLARE v_id INT DEFAULT p_id_ponh;
    IF v_id = 0 THEN
        SELECT id_ponh INTO v_id FROM HOTEPONH WHERE id_plnt = p_id_plnt AND id_uhab = p_id_uhab;
    END IF;
    IF IFNULL(v_id, 0) = 0 THEN
        INSERT INTO HOTEPONH (id_plnt, id_uhab) VALUES (p_id_plnt, p_id_uhab);
        SET v_id = LAST_INSERT_ID();
    ELSE
        UPDATE HOTEPONH SET id_plnt = p_id_plnt, id_uhab = p_id_uhab WHERE id_ponh = v_id;
    END IF;
    SELECT v_id AS id_ponh;
END //

CREATE PROCEDURE WFDKS_PlantillaPreciosDirecto_DelInfo(IN p_id_ponh INT)
BEGIN
    DELETE FROM HOTEPONH_DET WHERE id_ponh = p_id_ponh;
    DELETE FROM HOTEPONH WHERE id_ponh = p_id_ponh;
END //

CREATE PROCEDURE WFDKS_PlantillaPreciosDirectoDet_GetInfo(IN p_id_ponh INT, IN p_id_temp INT, IN p_activos BOOLEAN)
BEGIN
    SELECT p.id_peri AS Id, p.id_peri, p.fecha_desde, p.fecha_hasta, p.id_ttem, IFNULL(d.cant_hab, 0) AS cant_hab,
           IFNULL(d.precio_hab, 0) AS precio_hab
      FROM HOTEPERI p
      LEFT JOIN HOTEPONH_DET d ON d.id_ponh = p_id_ponh AND d.id_peri = p.id_peri
     WHERE p.id_temp = p_id_temp
       AND (p_activos = 0 OR p.fecha_hasta >= (SELECT MAX(fecha_hotelera) FROM HOTETABL))
     ORDER BY p.fecha_desde;
END //

DELIMITER ;
