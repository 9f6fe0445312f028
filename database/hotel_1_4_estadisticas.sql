-- Hotel database (seven_hotel): statistics expressions and compositions, external
-- statistical values, card terminals, night-audit processes and the closing configuration.
--
--   ESTANOEX   external statistical values (ValorEstadisticoExterno): a fixed value, or one the
--              night audit asks for (tipo_fijo FALSE; the Front's PutCIEREstadisticasManuales).
--   ESTAEXPR   statistics expressions, simple and compound in one id space (a compound one points
--              at two others). operador NULL: simple; '+', '-', '*', '/': compound.
--   ESTAEXLI   the lists of a simple expression: lista 'RALO' regimes, 'MONE' currencies, 'UHAB'
--              room uses, 'CONT' contracts, 'NACI' nationalities; id_elem the catalog's id.
--   ESTACOMP   compositions: a code, a description and the expression it computes.
--   ESTADIAR   the figures a statistic counts: one row per hotel date, category (ktegoria) and
--              regime / currency / room use / contract / nationality, with its value. The night
--              audit writes it; ex_Calc_Estad_Fechas sums it.
--   HOTEPROV   card-terminal providers;  HOTETERM  card terminals (HTMLSelects.TerminalesTC).
--   HOTEZCFG   night-audit processes (ConfigAuditoria);  HOTEZREP  the report configuration of a
--              process (configuracion; PutListadosFoliosAbiertos updates it).
--   The closing configuration is HOTETABL's row (dias_cierre, asto_automatico, integra_asiento,
--   prt_name; cerrando marks a closing under way).
--
-- Lists of ids come as text "3,5,8". As in the other Settings areas: @Eliminado FALSE gives the
-- live rows, TRUE every row; @Modo 1 keeps only the ids listed in @Elementos; a Put with
-- eliminado = TRUE is the delete / restore action (it flips the row's flag), FALSE saves the fields
-- and leaves the row live.

CREATE TABLE ESTANOEX (
    id_noex     INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    desc_noex   VARCHAR(40) NOT NULL DEFAULT '',
    tipo_fijo   BOOLEAN NOT NULL DEFAULT FALSE,
    valor_fijo  DOUBLE NOT NULL DEFAULT 0,
    eliminado   BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE TABLE ESTAEXPR (
    id_expre     INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    nombre_expr  VARCHAR(40) NOT NULL DEFAULT '',
    operador     CHAR(1) NULL,
    id_referx    INT NOT NULL DEFAULT 0,
    id_referx2   INT NOT NULL DEFAULT 0,
    ktegoria     SMALLINT NOT NULL DEFAULT 0,
    id_noex      INT NOT NULL DEFAULT 0,
    usaralo      BOOLEAN NOT NULL DEFAULT FALSE,
    ralonot      BOOLEAN NOT NULL DEFAULT FALSE,
    usamone      BOOLEAN NOT NULL DEFAULT FALSE,
    monenot      BOOLEAN NOT NULL DEFAULT FALSE,
    usauhab      BOOLEAN NOT NULL DEFAULT FALSE,
    uhabnot      BOOLEAN NOT NULL DEFAULT FALSE,
    usacont      BOOLEAN NOT NULL DEFAULT FALSE,
    contnot      BOOLEAN NOT NULL DEFAULT FALSE,
    usanaci      BOOLEAN NOT NULL DEFAULT FALSE,
    nacinot      BOOLEAN NOT NULL DEFAULT FALSE,
    eliminado    BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE TABLE ESTAEXLI (
    id_expre  INT NOT NULL,
    lista     CHAR(4) NOT NULL,
    id_elem   INT NOT NULL,
    PRIMARY KEY (id_expre, lista, id_elem)
);

CREATE TABLE ESTACOMP (
    id_compo      INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    codigo        VARCHAR(10) NOT NULL,
    descripcion   VARCHAR(40) NOT NULL DEFAULT '',
    id_expre      INT NOT NULL DEFAULT 0,
    id_cuenta     INT NOT NULL DEFAULT 0,
    id_cuenta_ce  INT NOT NULL DEFAULT 0,
    eliminado     BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_estacomp_codigo (codigo)
);

CREATE TABLE ESTADIAR (
    id_diar   INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    fecha     DATETIME NOT NULL,
    ktegoria  SMALLINT NOT NULL,
    id_ralo   INT NOT NULL DEFAULT 0,
    id_mone   INT NOT NULL DEFAULT 0,
    id_uhab   INT NOT NULL DEFAULT 0,
    id_cont   INT NOT NULL DEFAULT 0,
    id_naci   INT NOT NULL DEFAULT 0,
    valor     DECIMAL(19,4) NOT NULL DEFAULT 0,
    KEY ix_estadiar_fecha (ktegoria, fecha)
);

CREATE TABLE HOTEPROV (
    id_prov    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    cod_prov   VARCHAR(10) NOT NULL,
    desc_prov  VARCHAR(40) NOT NULL DEFAULT ''
);

CREATE TABLE HOTETERM (
    id_termid    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    termid       VARCHAR(20) NOT NULL,
    desc_termid  VARCHAR(40) NOT NULL DEFAULT '',
    id_prov      INT NOT NULL DEFAULT 0
);

CREATE TABLE HOTEZCFG (
    id_zcfg       INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    activa        BOOLEAN NOT NULL DEFAULT TRUE,
    desc_opc      CHAR(30) NOT NULL DEFAULT '',
    orden_ejec    INT NOT NULL DEFAULT 0,
    sistema       BOOLEAN NOT NULL DEFAULT FALSE,
    obligatoria   BOOLEAN NOT NULL DEFAULT FALSE,
    reporte       BOOLEAN NOT NULL DEFAULT FALSE,
    codigo_opc    CHAR(10) NOT NULL DEFAULT '',
    imprime       BOOLEAN NOT NULL DEFAULT FALSE,
    copias        INT NOT NULL DEFAULT 0,
    config_form   INT NOT NULL DEFAULT 0,
    command_line  TEXT NULL
);

CREATE TABLE HOTEZREP (
    id_zcfg        INT NOT NULL PRIMARY KEY,
    configuracion  TEXT NULL
);

DELIMITER //

-- Valores estadísticos externos
CREATE PROCEDURE WFDKS_ValoresEstadisticosExternos_GetInfo(IN p_Modo INT, IN p_Elementos VARCHAR(1000), IN p_Eliminado BOOLEAN)
BEGIN
    SELECT id_noex, desc_noex, tipo_fijo, valor_fijo, eliminado
    FROM ESTANOEX
    WHERE (p_Eliminado OR eliminado = FALSE)
      AND (p_Modo <> 1 OR FIND_IN_SET(id_noex, REPLACE(IFNULL(p_Elementos, ''), ' ', '')) > 0)
    ORDER BY desc_noex;
END //

CREATE PROCEDURE WFDKS_ValoresEstadisticosExternos_PutInfo(IN p_id_noex INT, IN p_desc_noex VARCHAR(40),
    IN p_tipo_fijo BOOLEAN, IN p_valor_fijo DOUBLE, IN p_eliminado BOOLEAN)
BEGIN
    IF p_id_noex = 0 THEN
        INSERT INTO ESTANOEX (desc_noex, tipo_fijo, valor_fijo, eliminado)
        VALUES (p_desc_noex, p_tipo_fijo, p_valor_fijo, p_eliminado);
    ELSEIF p_eliminado THEN
        UPDATE ESTANOEX SET eliminado = NOT eliminado WHERE id_noex = p_id_noex;
    ELSE
        UPDATE ESTANOEX SET desc_noex = p_desc_noex, tipo_fijo = p_tipo_fijo, valor_fijo = p_valor_fijo, eliminado = FALSE
        WHERE id_noex = p_id_noex;
    END IF;
END //

-- Expresiones simples: the row, then its five lists, each kept to the catalog's ids.
CREATE PROCEDURE WFDKS_Expresiones_PutInfo(IN p_id_expre INT, IN p_nombre_expr VARCHAR(40), IN p_ktegoria SMALLINT,
    IN p_id_noex INT, IN p_usaralo BOOLEAN, IN p_ralonot BOOLEAN, IN p_sralo VARCHAR(8000),
    IN p_usamone BOOLEAN, IN p_monenot BOOLEAN, IN p_smone VARCHAR(8000),
    IN p_usauhab BOOLEAN, IN p_uhabnot BOOLEAN, IN p_suhab VARCHAR(8000),
    IN p_usacont BOOLEAN, IN p_contnot BOOLEAN, IN p_scont VARCHAR(8000),
    IN p_usanaci BOOLEAN, IN p_nacinot BOOLEAN, IN p_snaci VARCHAR(8000), IN p_eliminado BOOLEAN)
BEGIN
    DECLARE v_id INT DEFAULT p_id_expre;

    IF p_id_expre <> 0 AND p_eliminado THEN
        UPDATE ESTAEXPR SET eliminado = NOT eliminado WHERE id_expre = p_id_expre;
    ELSE
        IF p_id_expre = 0 THEN
            INSERT INTO ESTAEXPR (nombre_expr, operador, ktegoria, id_noex, usaralo, ralonot, usamone, monenot,
                usauhab, uhabnot, usacont, contnot, usanaci, nacinot, eliminado)
            VALUES (p_nombre_expr, NULL, p_ktegoria, p_id_noex, p_usaralo, p_ralonot, p_usamone, p_monenot,
                p_usauhab, p_uhabnot, p_usacont, p_contnot, p_usanaci, p_nacinot, p_eliminado);
            SET v_id = LAST_INSERT_ID();
        ELSE
            UPDATE ESTAEXPR SET nombre_expr = p_nombre_expr, operador = NULL, id_referx = 0, id_referx2 = 0,
                ktegoria = p_ktegoria, id_noex = p_id_noex, usaralo = p_usaralo, ralonot = p_ralonot,
                usamone = p_usamone, monenot = p_monenot, usauhab = p_usauhab, uhabnot = p_uhabnot,
                usacont = p_usacont, contnot = p_contnot, usanaci = p_usanaci, nacinot = p_nacinot, eliminado = FALSE
            WHERE id_expre = p_id_expre;
        END IF;

        DELETE FROM ESTAEXLI WHERE id_expre = v_id;
        INSERT INTO ESTAEXLI (id_expre, lista, id_elem)
        SELECT v_id, 'RALO', id_ralo FROM HOTERALO WHERE FIND_IN_SET(id_ralo, REPLACE(IFNULL(p_sralo, ''), ' ', '')) > 0;
        INSERT INTO ESTAEXLI (id_expre, lista, id_elem)
        SELECT v_id, 'MONE', id_mone FROM SICLAMON WHERE FIND_IN_SET(id_mone, REPLACE(IFNULL(p_smone, ''), ' ', '')) > 0;
        INSERT INTO ESTAEXLI (id_expre, lista, id_elem)
        SELECT v_id, 'UHAB', id_uhab FROM HOTEUHAB WHERE FIND_IN_SET(id_uhab, REPLACE(IFNULL(p_suhab, ''), ' ', '')) > 0;
        INSERT INTO ESTAEXLI (id_expre, lista, id_elem)
        SELECT v_id, 'CONT', id_cont FROM HOTECONT WHERE FIND_IN_SET(id_cont, REPLACE(IFNULL(p_scont, ''), ' ', '')) > 0;
        INSERT INTO ESTAEXLI (id_expre, lista, id_elem)
        SELECT v_id, 'NACI', id_naci FROM HOTENACI WHERE FIND_IN_SET(id_naci, REPLACE(IFNULL(p_snaci, ''), ' ', '')) > 0;
    END IF;
END //

-- Expresiones compuestas: operador comes as the page's code (0 +, 1 -, 2 *, 3 /, as Print reads it
-- back) or as the sign itself.
CREATE PROCEDURE WFDKS_ExpresionesCompuestas_PutInfo(IN p_id_expre INT, IN p_nombre_expr VARCHAR(40), IN p_operador CHAR(1),
    IN p_id_referx INT, IN p_id_referx2 INT, IN p_eliminado BOOLEAN)
BEGIN
    DECLARE v_operador CHAR(1) DEFAULT CASE p_operador WHEN '0' THEN '+' WHEN '1' THEN '-' WHEN '2' THEN '*' WHEN '3' THEN '/' ELSE p_operador END;

    IF p_id_expre = 0 THEN
        INSERT INTO ESTAEXPR (nombre_expr, operador, id_referx, id_referx2, eliminado)
        VALUES (p_nombre_expr, v_operador, p_id_referx, p_id_referx2, p_eliminado);
    ELSEIF p_eliminado THEN
        UPDATE ESTAEXPR SET eliminado = NOT eliminado WHERE id_expre = p_id_expre;
    ELSE
        UPDATE ESTAEXPR SET nombre_expr = p_nombre_expr, operador = v_operador, id_referx = p_id_referx,
            id_referx2 = p_id_referx2, eliminado = FALSE
        WHERE id_expre = p_id_expre;
        DELETE FROM ESTAEXLI WHERE id_expre = p_id_expre;
    END IF;
END //

-- Composiciones: the code names the composition ex_Calc_Estad_Fechas computes, so two live
-- compositions may not share it.
CREATE PROCEDURE WFDKS_Composiciones_PutInfo(IN p_id_compo INT, IN p_codigo VARCHAR(10), IN p_descripcion VARCHAR(40),
    IN p_id_expre INT, IN p_id_cuenta INT, IN p_id_cuenta_ce INT, IN p_eliminado BOOLEAN)
BEGIN
    IF p_id_compo <> 0 AND p_eliminado THEN
        IF EXISTS (SELECT 1 FROM ESTACOMP c JOIN ESTACOMP o ON o.codigo = c.codigo AND o.id_compo <> c.id_compo AND o.eliminado = FALSE
                   WHERE c.id_compo = p_id_compo AND c.eliminado = TRUE) THEN
            SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Código de composición duplicado';
        END IF;
        UPDATE ESTACOMP SET eliminado = NOT eliminado WHERE id_compo = p_id_compo;
    ELSE
        IF EXISTS (SELECT 1 FROM ESTACOMP WHERE codigo = p_codigo AND id_compo <> p_id_compo AND eliminado = FALSE) THEN
            SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Código de composición duplicado';
        END IF;
        IF p_id_compo = 0 THEN
            INSERT INTO ESTACOMP (codigo, descripcion, id_expre, id_cuenta, id_cuenta_ce, eliminado)
            VALUES (p_codigo, p_descripcion, p_id_expre, p_id_cuenta, p_id_cuenta_ce, p_eliminado);
        ELSE
            UPDATE ESTACOMP SET codigo = p_codigo, descripcion = p_descripcion, id_expre = p_id_expre,
                id_cuenta = p_id_cuenta, id_cuenta_ce = p_id_cuenta_ce, eliminado = FALSE
            WHERE id_compo = p_id_compo;
        END IF;
    END IF;
END //

-- The value of one expression over [p_FecIni, p_FecFin]. Simple: the external value's figure when it
-- names one (id_noex), else the sum of ESTADIAR's values of its category on those dates, each used
-- list keeping the rows whose id is in it (or, with its "not" flag, is not in it). Compound: its two
-- operands joined by its operator (a division by zero gives 0). Calls itself for the operands.
CREATE PROCEDURE ex_Calc_Expresion(IN p_id_expre INT, IN p_FecIni DATE, IN p_FecFin DATE, OUT p_valor DOUBLE)
BEGIN
    DECLARE v_operador CHAR(1);
    DECLARE v_referx, v_referx2, v_id_noex INT DEFAULT 0;
    DECLARE v_izq, v_der DOUBLE DEFAULT 0;

    SET p_valor = 0;
    SELECT operador, id_referx, id_referx2, id_noex INTO v_operador, v_referx, v_referx2, v_id_noex
    FROM ESTAEXPR WHERE id_expre = p_id_expre;

    IF v_operador IS NOT NULL THEN
        CALL ex_Calc_Expresion(v_referx, p_FecIni, p_FecFin, v_izq);
        CALL ex_Calc_Expresion(v_referx2, p_FecIni, p_FecFin, v_der);
        SET p_valor = IFNULL(CASE v_operador WHEN '+' THEN v_izq + v_der WHEN '-' THEN v_izq - v_der
                                             WHEN '/' THEN v_izq / NULLIF(v_der, 0) ELSE v_izq * v_der END, 0);
    ELSEIF v_id_noex <> 0 THEN
        SELECT IFNULL(MAX(valor_fijo), 0) INTO p_valor FROM ESTANOEX WHERE id_noex = v_id_noex;
    ELSE
        SELECT IFNULL(SUM(d.valor), 0) INTO p_valor
        FROM ESTADIAR d JOIN ESTAEXPR e ON e.id_expre = p_id_expre AND d.ktegoria = e.ktegoria
        WHERE d.fecha >= p_FecIni AND d.fecha < p_FecFin + INTERVAL 1 DAY
          AND (NOT e.usaralo OR EXISTS (SELECT 1 FROM ESTAEXLI l WHERE l.id_expre = e.id_expre AND l.lista = 'RALO' AND l.id_elem = d.id_ralo) <> e.ralonot)
          AND (NOT e.usamone OR EXISTS (SELECT 1 FROM ESTAEXLI l WHERE l.id_expre = e.id_expre AND l.lista = 'MONE' AND l.id_elem = d.id_mone) <> e.monenot)
          AND (NOT e.usauhab OR EXISTS (SELECT 1 FROM ESTAEXLI l WHERE l.id_expre = e.id_expre AND l.lista = 'UHAB' AND l.id_elem = d.id_uhab) <> e.uhabnot)
          AND (NOT e.usacont OR EXISTS (SELECT 1 FROM ESTAEXLI l WHERE l.id_expre = e.id_expre AND l.lista = 'CONT' AND l.id_elem = d.id_cont) <> e.contnot)
          AND (NOT e.usanaci OR EXISTS (SELECT 1 FROM ESTAEXLI l WHERE l.id_expre = e.id_expre AND l.lista = 'NACI' AND l.id_elem = d.id_naci) <> e.nacinot);
    END IF;
END //

-- The value of the live composition p_Codigo over the dates (0 when there is none).
CREATE PROCEDURE ex_Calc_Estad_Fechas(IN p_Codigo VARCHAR(10), IN p_FecIni DATE, IN p_FecFin DATE, OUT p_valor DECIMAL(19,2))
BEGIN
    DECLARE v_id_expre INT DEFAULT NULL;
    DECLARE v_valor DOUBLE DEFAULT 0;

    SET max_sp_recursion_depth = 64;
    SELECT MIN(id_expre) INTO v_id_expre FROM ESTACOMP WHERE codigo = p_Codigo AND eliminado = FALSE;
    IF v_id_expre IS NOT NULL THEN
        CALL ex_Calc_Expresion(v_id_expre, p_FecIni, p_FecFin, v_valor);
    END IF;
    SET p_valor = v_valor;
END //

-- Procesos de la auditoría nocturna: the process row and its report configuration row.
CREATE PROCEDURE WFDKS_ConfigAuditoria_PutInfo(IN p_id_zcfg INT, IN p_activa BOOLEAN, IN p_desc_opc CHAR(30),
    IN p_orden_ejec INT, IN p_sistema BOOLEAN, IN p_obligatoria BOOLEAN, IN p_reporte BOOLEAN, IN p_codigo_opc CHAR(10),
    IN p_imprime BOOLEAN, IN p_copias INT, IN p_config_form INT, IN p_configuracion VARCHAR(255), IN p_command_line TEXT)
BEGIN
    DECLARE v_id INT DEFAULT p_id_zcfg;

    IF p_id_zcfg = 0 THEN
        INSERT INTO HOTEZCFG (activa, desc_opc, orden_ejec, sistema, obligatoria, reporte, codigo_opc, imprime, copias, config_form, command_line)
        VALUES (p_activa, p_desc_opc, p_orden_ejec, p_sistema, p_obligatoria, p_reporte, p_codigo_opc, p_imprime, p_copias, p_config_form, p_command_line);
        SET v_id = LAST_INSERT_ID();
    ELSE
        UPDATE HOTEZCFG SET activa = p_activa, desc_opc = p_desc_opc, orden_ejec = p_orden_ejec, sistema = p_sistema,
            obligatoria = p_obligatoria, reporte = p_reporte, codigo_opc = p_codigo_opc, imprime = p_imprime,
            copias = p_copias, config_form = p_config_form, command_line = p_command_line
        WHERE id_zcfg = p_id_zcfg;
    END IF;
    INSERT INTO HOTEZREP (id_zcfg, configuracion) VALUES (v_id, p_configuracion)
    ON DUPLICATE KEY UPDATE configuracion = p_configuracion;
    SELECT v_id AS Id;
END //

CREATE PROCEDURE WFDKS_ConfigAuditoria_DelInfo(IN p_id_zcfg INT)
BEGIN
    DELETE FROM HOTEZREP WHERE id_zcfg = p_id_zcfg;
    DELETE FROM HOTEZCFG WHERE id_zcfg = p_id_zcfg;
END //

DELIMITER ;
