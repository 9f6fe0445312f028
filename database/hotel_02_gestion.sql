-- Hotel database (seven_hotel), management: user configuration, front configuration, front accounts,
-- the menus and the report printers.
-- The menu procedures read the menu tree and the operators' rights from the management database,
-- which database/start.sh always creates as seven_man.

-- The Settings side's ConfigFront also keeps these two registration-card flags (hotel_01_config.sql
-- loads first and creates HOTETABL).
ALTER TABLE HOTETABL
    ADD COLUMN tarj_reg_1lin_rese BOOLEAN NOT NULL DEFAULT FALSE,
    ADD COLUMN tarj_reg_1lin_room BOOLEAN NOT NULL DEFAULT FALSE;

-- Per-operator settings and printers (ConfigUsuario on both sides).
CREATE TABLE ConfiguracionUsuario (
    IdOperador                   INT NOT NULL PRIMARY KEY,
    factura                      BOOLEAN NOT NULL DEFAULT FALSE,
    alertar_sobreventa           BOOLEAN NOT NULL DEFAULT FALSE,
    calcular_sobreventa_cupos    BOOLEAN NOT NULL DEFAULT FALSE,
    permitir_sobreventa          BOOLEAN NOT NULL DEFAULT FALSE,
    permitir_doblepreasignacion  BOOLEAN NOT NULL DEFAULT FALSE,
    impresora                    VARCHAR(500) NOT NULL DEFAULT '',
    impresora_cheq               VARCHAR(500) NOT NULL DEFAULT '',
    impresora_fact               VARCHAR(500) NOT NULL DEFAULT '',
    impresora_rec                VARCHAR(500) NOT NULL DEFAULT ''
);

-- Accounts the Front offers (CuentasFrontCombo): account string and title.
CREATE TABLE HOTCONTA (
    id_cuenta    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Cadena       VARCHAR(30) NOT NULL DEFAULT '',
    Tit_Cta      VARCHAR(100) NOT NULL DEFAULT ''
);

-- Printer of each report: tipo_impresora picks the operator's (or else the system's) printer
-- 1 general, 2 cheques, 3 facturas, 4 recibos; id_papel is a paper of seven_man.Papeles.
CREATE TABLE HOTEIMPR (
    id_repo         INT NOT NULL PRIMARY KEY,
    descripcion     VARCHAR(100) NOT NULL DEFAULT '',
    tipo_impresora  INT NOT NULL DEFAULT 1,
    id_papel        INT NOT NULL DEFAULT 0,
    eliminado       BOOLEAN NOT NULL DEFAULT FALSE
);

DELIMITER //

-- An operator who never saved settings gets the default row, so the caller always reads one.
CREATE PROCEDURE WFDK_ConfiguracionUsuario_GetInfo(IN p_IdOperador INT)
BEGIN
    INSERT IGNORE INTO ConfiguracionUsuario (IdOperador) VALUES (p_IdOperador);
    SELECT IdOperador, factura, alertar_sobreventa, calcular_sobreventa_cupos, permitir_sobreventa,
           permitir_doblepreasignacion, impresora, impresora_cheq, impresora_fact, impresora_rec
    FROM ConfiguracionUsuario
    WHERE IdOperador = p_IdOperador;
END //

CREATE PROCEDURE WFDK_ConfiguracionUsuario_PutInfo(IN p_IdOperador INT, IN p_factura BOOLEAN,
    IN p_alertar_sobreventa BOOLEAN, IN p_calcular_sobreventa_cupos BOOLEAN, IN p_permitir_sobreventa BOOLEAN,
    IN p_permitir_doblepreasignacion BOOLEAN, IN p_impresora VARCHAR(500), IN p_impresora_cheq VARCHAR(500),
    IN p_impresora_fact VARCHAR(500), IN p_impresora_rec VARCHAR(500))
BEGIN
    INSERT INTO ConfiguracionUsuario (IdOperador, factura, alertar_sobreventa, calcular_sobreventa_cupos,
        permitir_sobreventa, permitir_doblepreasignacion, impresora, impresora_cheq, impresora_fact, impresora_rec)
    VALUES (p_IdOperador, p_factura, p_alertar_sobreventa, p_calcular_sobreventa_cupos, p_permitir_sobreventa,
        p_permitir_doblepreasignacion, p_impresora, p_impresora_cheq, p_impresora_fact, p_impresora_rec)
    ON DUPLICATE KEY UPDATE
        factura = p_factura, alertar_sobreventa = p_alertar_sobreventa,
        calcular_sobreventa_cupos = p_calcular_sobreventa_cupos, permitir_sobreventa = p_permitir_sobreventa,
        permitir_doblepreasignacion = p_permitir_doblepreasignacion, impresora = p_impresora,
        impresora_cheq = p_impresora_cheq, impresora_fact = p_impresora_fact, impresora_rec = p_impresora_rec;
    SELECT p_IdOperador AS Id;
END //

-- HOTETABL's columns with the web settings of HOTESWCO row 1 (session time, system printers).
CREATE PROCEDURE WFDKS_GetFrontConfig()
BEGIN
    SELECT t.*, s.tiempo_sesion, s.impresora_sys, s.impresora_sys_cheq, s.impresora_sys_fact,
           s.impresora_sys_rec, s.impresion_dir_fact
    FROM HOTETABL t
    LEFT JOIN HOTESWCO s ON s.id_swco = 1
    ORDER BY t.id_tabl;
END //

CREATE PROCEDURE WFDKS_GetCuentasFront()
BEGIN
    SELECT id_cuenta, Cadena, Tit_Cta FROM HOTCONTA ORDER BY Cadena;
END //

-- Menu of one side (1 Front, 2 Settings) for operator p_IdUsuario: the options he holds
-- (Acceso_Opc) and has not switched off (Menu_Usuario), in his order, each section ahead of its
-- options and shown only when it has one. Operator 0 gets the whole tree. Descriptions in
-- p_LangCode when translated.
CREATE PROCEDURE Menu_GetInfo(IN p_lado INT, IN p_IdUsuario INT, IN p_LangCode VARCHAR(5))
BEGIN
    WITH visibles AS (
        SELECT m.id_opc, m.padre, COALESCE(u.orden, m.orden) AS orden
        FROM seven_man.Menu m
        LEFT JOIN seven_man.Menu_Usuario u ON u.lado = m.lado AND u.id_oper = p_IdUsuario AND u.id_opc = m.id_opc
        WHERE m.lado = p_lado AND m.padre <> 0
          AND (p_IdUsuario = 0 OR (COALESCE(u.activo, TRUE)
               AND EXISTS (SELECT 1 FROM seven_man.Acceso_Opc a WHERE a.id_oper = p_IdUsuario AND a.id_opc = m.id_opc)))
    ), filas AS (
        SELECT v.id_opc, v.padre, v.orden, s.orden AS orden_seccion
        FROM visibles v JOIN seven_man.Menu s ON s.lado = p_lado AND s.id_opc = v.padre
        UNION ALL
        SELECT s.id_opc, 0, s.orden, s.orden
        FROM seven_man.Menu s
        WHERE s.lado = p_lado AND s.padre = 0 AND s.id_opc IN (SELECT padre FROM visibles)
    )
    SELECT f.id_opc AS IdOpcion, f.padre AS Padre, m.icono AS Icono,
           COALESCE(oi.descripcion, o.desc_opc) AS Descripcion, m.direccion AS Direccion, f.orden AS Orden
    FROM filas f
    JOIN seven_man.Menu m ON m.lado = p_lado AND m.id_opc = f.id_opc
    JOIN seven_man.Opciones o ON o.id_opc = f.id_opc
    LEFT JOIN seven_man.Opciones_Idiomas oi ON oi.id_opc = f.id_opc AND oi.codigo = p_LangCode
    ORDER BY f.orden_seccion, CASE WHEN f.padre = 0 THEN f.id_opc ELSE f.padre END, f.padre <> 0, f.orden, f.id_opc;
END //

CREATE PROCEDURE Menu_PutUsuario(IN p_lado INT, IN p_IdUsuario INT, IN p_IdOpcion INT, IN p_Orden INT, IN p_Activar BOOLEAN)
BEGIN
    INSERT INTO seven_man.Menu_Usuario (lado, id_oper, id_opc, orden, activo)
    VALUES (p_lado, p_IdUsuario, p_IdOpcion, p_Orden, p_Activar)
    ON DUPLICATE KEY UPDATE orden = p_Orden, activo = p_Activar;
END //

CREATE PROCEDURE FrontAccordion(IN p_IdUsuario INT, IN p_LangCode VARCHAR(5))
BEGIN
    CALL Menu_GetInfo(1, p_IdUsuario, p_LangCode);
END //

CREATE PROCEDURE FrontAccordionUser(IN p_IdUsuario INT, IN p_IdOpcion INT, IN p_Orden INT, IN p_Activar BOOLEAN)
BEGIN
    CALL Menu_PutUsuario(1, p_IdUsuario, p_IdOpcion, p_Orden, p_Activar);
END //

CREATE PROCEDURE FrontSettingsAccordion(IN p_IdUsuario INT, IN p_LangCode VARCHAR(5))
BEGIN
    CALL Menu_GetInfo(2, p_IdUsuario, p_LangCode);
END //

CREATE PROCEDURE FrontSettingsAccordionUser(IN p_IdUsuario INT, IN p_IdOpcion INT, IN p_Orden INT, IN p_Activar BOOLEAN)
BEGIN
    CALL Menu_PutUsuario(2, p_IdUsuario, p_IdOpcion, p_Orden, p_Activar);
END //

DELIMITER ;
