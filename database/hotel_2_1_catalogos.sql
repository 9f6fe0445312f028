-- Hotel database (seven_hotel): the Front's catalog drop-downs, flights and rate look-ups
-- (Seven.Front.Data's Access.cs and Access.Catalogos.cs).
--   HOTEVUEL   flights (Vuelo): llegada TRUE for an arrival, FALSE for a departure; hora 'HH:MM',
--              dia_sem the weekday it flies ('LUN'...). Deleted flights stay with eliminado = TRUE.
--   HOTECOMB   the dynamic comboboxes (HTMLSelects.DynamicCombo): the SELECT text of each id_combo,
--              whose first column is the option's value and the others its text.
-- The combos read the Settings areas' catalogs; the Front writes none of them.

-- Flights ---------------------------------------------------------------------------------------
CREATE TABLE HOTEVUEL (
    id_vuel     SMALLINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    vuelo       VARCHAR(10) NOT NULL,
    llegada     BOOLEAN NOT NULL DEFAULT TRUE,
    lugar       VARCHAR(20) NOT NULL DEFAULT '',
    hora        CHAR(8) NOT NULL DEFAULT '',
    dia_sem     CHAR(3) NOT NULL DEFAULT '',
    aeropuerto  VARCHAR(20) NOT NULL DEFAULT '',
    eliminado   BOOLEAN NOT NULL DEFAULT FALSE
);

-- Dynamic comboboxes ----------------------------------------------------------------------------
CREATE TABLE HOTECOMB (
    id_combo     INT NOT NULL PRIMARY KEY,
    descripcion  VARCHAR(60) NOT NULL DEFAULT '',
    consulta     VARCHAR(2000) NOT NULL
);

INSERT INTO HOTECOMB (id_combo, descripcion, consulta) VALUES
    (1, 'Nacionalidades',       'SELECT id_naci, nacionalidad, desc_nac FROM HOTENACI WHERE eliminado = 0 ORDER BY nacionalidad'),
    (2, 'Monedas',              'SELECT id_mone, cod_mone, desc_mone FROM SICLAMON WHERE eliminado = 0 ORDER BY cod_mone'),
    (3, 'Tipos de habitación',  'SELECT id_thab, tipo_hab, desc_t_hab FROM HOTETHAB WHERE eliminado = 0 ORDER BY orden_visual, tipo_hab'),
    (4, 'Usos de habitación',   'SELECT id_uhab, uso_hab, desc_uso_hab FROM HOTEUHAB WHERE eliminado = 0 ORDER BY uso_hab'),
    (5, 'Regímenes',            'SELECT id_ralo, cod_ralo, desc_ralo FROM HOTERALO WHERE eliminado = 0 ORDER BY cod_ralo'),
    (6, 'Habitaciones',         'SELECT id_habi, habitacion FROM HOTEHABI WHERE eliminado = 0 ORDER BY habitacion'),
    (7, 'Vuelos de llegada',    'SELECT id_vuel, vuelo, lugar, hora FROM HOTEVUEL WHERE eliminado = 0 AND llegada = 1 ORDER BY vuelo'),
    (8, 'Vuelos de salida',     'SELECT id_vuel, vuelo, lugar, hora FROM HOTEVUEL WHERE eliminado = 0 AND llegada = 0 ORDER BY vuelo');

DELIMITER //

-- p_id_vuel 0: every flight; otherwise that one. p_Eliminado FALSE: the live ones only; TRUE: all.
CREATE PROCEDURE WFDK_Vuelos_GetInfo(IN p_id_vuel SMALLINT, IN p_Eliminado BOOLEAN)
BEGIN
    SELECT id_vuel, vuelo, llegada, lugar, hora, dia_sem, aeropuerto, eliminado
    FROM HOTEVUEL
    WHERE (p_id_vuel = 0 OR id_vuel = p_id_vuel)
      AND (p_Eliminado OR eliminado = FALSE)
    ORDER BY vuelo;
END //

-- The flights' list for printing: arrivals first, then departures, each by weekday and hour.
CREATE PROCEDURE WFDK_Vuelos_RepInfo(IN p_Eliminado BOOLEAN)
BEGIN
    SELECT id_vuel, vuelo, llegada, IF(llegada, 'Llegada', 'Salida') AS tipo, lugar, hora, dia_sem,
           aeropuerto, eliminado
    FROM HOTEVUEL
    WHERE p_Eliminado OR eliminado = FALSE
    ORDER BY llegada DESC, dia_sem, hora, vuelo;
END //

-- id 0 creates the flight; otherwise every field is saved, eliminado as given (TRUE deletes,
-- FALSE keeps it or brings it back). Returns the flight's Id.
CREATE PROCEDURE WFDK_Vuelos_PutInfo(IN p_id_vuel SMALLINT, IN p_vuelo VARCHAR(10), IN p_llegada BOOLEAN,
    IN p_lugar VARCHAR(20), IN p_hora CHAR(8), IN p_dia_sem CHAR(3), IN p_aeropuerto VARCHAR(20), IN p_eliminado BOOLEAN)
BEGIN
    IF p_id_vuel = 0 THEN
        INSERT INTO HOTEVUEL (vuelo, llegada, lugar, hora, dia_sem, aeropuerto, eliminado)
        VALUES (TRIM(p_vuelo), p_llegada, IFNULL(p_lugar, ''), IFNULL(p_hora, ''), IFNULL(p_dia_sem, ''),
                IFNULL(p_aeropuerto, ''), p_eliminado);
        SELECT LAST_INSERT_ID() AS Id;
    ELSE
        UPDATE HOTEVUEL
           SET vuelo = TRIM(p_vuelo), llegada = p_llegada, lugar = IFNULL(p_lugar, ''), hora = IFNULL(p_hora, ''),
               dia_sem = IFNULL(p_dia_sem, ''), aeropuerto = IFNULL(p_aeropuerto, ''), eliminado = p_eliminado
         WHERE id_vuel = p_id_vuel;
        SELECT p_id_vuel AS Id;
    END IF;
END //

-- Rates (contracts) whose code and description contain the given texts (empty: any), live ones
-- only. p_rooming TRUE keeps the contracts of agencies (companies that are not direct), the only
-- ones a rooming list may carry.
CREATE PROCEDURE WFDK_Tarifas_FindInfo(IN p_contrato VARCHAR(50), IN p_desc_cont VARCHAR(100), IN p_rooming BOOLEAN)
BEGIN
    SELECT c.id_cont, c.contrato, c.desc_cont, c.id_agen, IFNULL(a.agencia, '') AS agencia,
           IFNULL(a.directo, FALSE) AS directo, c.id_mone, IFNULL(m.cod_mone, '') AS cod_mone
    FROM HOTECONT c
    LEFT JOIN HOTEAGEN a ON a.id_agen = c.id_agen
    LEFT JOIN SICLAMON m ON m.id_mone = c.id_mone
    WHERE c.eliminado = FALSE
      AND c.contrato LIKE CONCAT('%', TRIM(IFNULL(p_contrato, '')), '%')
      AND c.desc_cont LIKE CONCAT('%', TRIM(IFNULL(p_desc_cont, '')), '%')
      AND (NOT p_rooming OR a.directo = FALSE)
    ORDER BY c.contrato;
END //

-- Every live contract with its currency and the rate it is charged at: its fixed rate when it has
-- one, else the currency's rate.
CREATE PROCEDURE WFDK_TarifasXMoneda_GetInfo()
BEGIN
    SELECT c.id_cont, c.contrato, c.id_mone, IFNULL(m.cod_mone, '') AS cod_mone,
           IFNULL(c.tasa_fija, IFNULL(m.tasa, 1)) AS tasa
    FROM HOTECONT c
    LEFT JOIN SICLAMON m ON m.id_mone = c.id_mone
    WHERE c.eliminado = FALSE
    ORDER BY c.contrato;
END //

DELIMITER ;
