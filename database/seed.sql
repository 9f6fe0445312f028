-- Seed: only what any job needs before it can run. Everything else a test or the example makes
-- through the project's own Put methods. Passwords are PassED-encoded (each char XOR 127), written
-- as hex: admin -> 1E1B121611, sinpermiso -> 0C16110F1A0D12160C10, Seven2026 -> 2C1A091A114D4F4D49.

USE seven_man;

-- Operator 1 'admin' (password 'admin') holds every right; operator 2 'sinpermiso' (password
-- 'sinpermiso') may open data set 1 but holds no option, for refused-permission tests.
INSERT INTO Operador (id_oper, nombre, password, descripcion) VALUES
    (1, 'admin',      CONVERT(X'1E1B121611' USING utf8mb4),           'Administrador'),
    (2, 'sinpermiso', CONVERT(X'0C16110F1A0D12160C10' USING utf8mb4), 'Operador sin permisos');

-- Data set 1: the hotel database, reached as the seven user. start.sh rewrites servidor to
-- '127.0.0.1,<port>' when the server does not listen on 3306.
INSERT INTO Datos (id_datos, id_juego, id_modulo, descripcion, servidor, base_datos, login, password) VALUES
    (1, 1, 1, 'Hotel Seven', '127.0.0.1', 'seven_hotel', 'seven', CONVERT(X'2C1A091A114D4F4D49' USING utf8mb4));

INSERT INTO Acceso (id_oper, id_datos) VALUES (1, 1), (2, 1);

-- Every option id: the constants of 008 Parametros.cs and the ids passed to VerficarPermiso.
INSERT INTO Acceso_Opc (id_oper, id_opc)
SELECT 1, id FROM (
    SELECT 1 AS id UNION ALL SELECT 101 UNION ALL SELECT 1010 UNION ALL SELECT 1020 UNION ALL SELECT 1030
    UNION ALL SELECT 1290 UNION ALL SELECT 1291 UNION ALL SELECT 1330
    UNION ALL SELECT 101001 UNION ALL SELECT 101002 UNION ALL SELECT 101003 UNION ALL SELECT 101004
    UNION ALL SELECT 101005 UNION ALL SELECT 101006 UNION ALL SELECT 101007 UNION ALL SELECT 101008
    UNION ALL SELECT 101009 UNION ALL SELECT 101010 UNION ALL SELECT 101011 UNION ALL SELECT 101012
    UNION ALL SELECT 101013 UNION ALL SELECT 101014 UNION ALL SELECT 101015 UNION ALL SELECT 101016
    UNION ALL SELECT 101019 UNION ALL SELECT 101020 UNION ALL SELECT 101021 UNION ALL SELECT 101022
    UNION ALL SELECT 101023 UNION ALL SELECT 101024 UNION ALL SELECT 101025 UNION ALL SELECT 101035
    UNION ALL SELECT 101036 UNION ALL SELECT 101037 UNION ALL SELECT 101038 UNION ALL SELECT 101039
    UNION ALL SELECT 101040 UNION ALL SELECT 101041 UNION ALL SELECT 101042 UNION ALL SELECT 101043
    UNION ALL SELECT 101044 UNION ALL SELECT 101045 UNION ALL SELECT 101046 UNION ALL SELECT 101900
    UNION ALL SELECT 103008 UNION ALL SELECT 103009 UNION ALL SELECT 104002 UNION ALL SELECT 106004
    UNION ALL SELECT 109007 UNION ALL SELECT 109008 UNION ALL SELECT 109017
) opciones;

INSERT INTO WebConfig (IdConfigWeb, Captcha) VALUES (1, FALSE);

INSERT INTO Terminales (id_terminal, nombre, ip, descripcion) VALUES (1, 'localhost', '127.0.0.1', 'Este equipo');

USE seven_hotel;

INSERT INTO HOTEWCON (IdConfiguracion, NombreEmpresa, ImpuestoVentas) VALUES (1, 'Hotel Seven', 15);

-- The hotel date is the day the database was built; the last close is the day before.
INSERT INTO HOTETABL (id_tabl, fecha_ult_cierre, fecha_hotelera) VALUES (1, CURDATE() - INTERVAL 1 DAY, CURDATE());

INSERT INTO HOTESWCO (id_swco, tiempo_sesion) VALUES (1, 60);
