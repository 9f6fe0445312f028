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

-- Every option id: the constants of Seven.Front.Settings.Globals' Parametros.cs and the ids passed to VerficarPermiso.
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

-- Folios (Seven.Front.Data's Access.Folios.cs): folio billing, advance deposits, currency exchange, cashier's count,
-- folio corrections, client accounts, general cashier, external folios, prepayments.
INSERT INTO Acceso_Opc (id_oper, id_opc) VALUES
    (1, 105001), (1, 105002), (1, 105003), (1, 105004), (1, 105005), (1, 105006), (1, 105007), (1, 105008), (1, 105009);

-- Night audit (Seven.Front.Data's Access.Auditoria.cs): night audit, pre-audit, room status, discrepancies, maids' distribution.
INSERT INTO Acceso_Opc (id_oper, id_opc) VALUES (1, 107001), (1, 107002), (1, 107003), (1, 107004), (1, 107005);
-- Statistics (Seven.Front.Data's Access.Estadisticas.cs): category statistics, composition statistics.
INSERT INTO Acceso_Opc (id_oper, id_opc) VALUES (1, 108001), (1, 108002);

INSERT INTO WebConfig (IdConfigWeb, Captcha) VALUES (1, FALSE);

INSERT INTO Terminales (id_terminal, nombre, ip, descripcion) VALUES (1, 'localhost', '127.0.0.1', 'Este equipo');

-- Sign-in catalogs: the languages (ids as Parametros.GetLanguage), the data-set group of data set 1,
-- the entity, and the menu tree of both sides (modules, applications, every option id of
-- Parametros and of the code's permission checks, their English texts, each side's menu).

INSERT INTO Idiomas (id_idio, codigo, descripcion) VALUES
    (1, 'en-US', 'English'), (2, 'es-NI', 'Español'), (3, 'fr-FR', 'Français'), (4, 'pt-BR', 'Português');

INSERT INTO Juegos (id_juego, descripcion) VALUES (1, 'Hoteles');

INSERT INTO Entidad (id_entidad, nombre) VALUES (1, 'Grupo Seven');

INSERT INTO Modulos (id_modulo, desc_modulo) VALUES (1, 'Front Office');

INSERT INTO Aplicaciones (id_app, id_modulo, desc_app) VALUES (1, 1, 'Seven Front'), (2, 1, 'Seven Front Settings');

INSERT INTO Opciones (id_opc, id_app, desc_opc) VALUES
    (1, 2, 'Acceso permitido'),
    (101, 2, 'Configuración'),
    (1010, 2, 'Operativo'),
    (1020, 2, 'Reportes'),
    (1030, 2, 'Mis datos'),
    (1290, 2, 'Configuración - Organización configurable'),
    (1291, 2, 'Cambiar contraseña'),
    (1330, 2, 'Actividad del usuario'),
    (101001, 2, 'Monedas'),
    (101002, 2, 'Impuestos'),
    (101003, 2, 'Descuentos de empresas'),
    (101004, 2, 'Tipos de folios'),
    (101005, 2, 'Monedas - Cambio de tasa'),
    (101006, 2, 'Tipos de cobros'),
    (101007, 2, 'Parámetros generales'),
    (101008, 2, 'Nacionalidades'),
    (101009, 1, 'Vuelos'),
    (101010, 2, 'Regímenes de alojamiento'),
    (101011, 2, 'Habitaciones'),
    (101012, 2, 'Precios de servicios externos'),
    (101013, 2, 'Enlace de servicios con cuentas'),
    (101014, 2, 'Servicios simples de agencias'),
    (101015, 2, 'Servicios de agencias'),
    (101016, 2, 'Enlaces de prepagos'),
    (101019, 2, 'Definición de composiciones'),
    (101020, 2, 'Valores estadísticos externos'),
    (101021, 2, 'Temporadas'),
    (101022, 2, 'Empresas'),
    (101023, 2, 'Tarifas y contratos'),
    (101024, 2, 'Mercados'),
    (101025, 2, 'Tarifas y contratos - Edición'),
    (101035, 2, 'Monedas - Adición y modificación'),
    (101036, 2, 'Parámetros generales - Cuentas'),
    (101037, 2, 'Parámetros generales - Edición'),
    (101038, 2, 'Tarifas y contratos - Cambio de tasa'),
    (101039, 2, 'Habitaciones - Modificar numeración'),
    (101040, 2, 'Habitaciones - Modificar tipo'),
    (101041, 2, 'Habitaciones - Modificar código de tipo'),
    (101042, 2, 'Grupos de disponibilidades'),
    (101043, 2, 'Agentes de ventas'),
    (101044, 2, 'Conceptos para agrupar listados'),
    (101045, 2, 'Plantillas'),
    (101046, 2, 'Plantillas - Edición'),
    (101900, 2, 'Idiomas'),
    (103008, 2, 'Rangos de habitaciones'),
    (103009, 2, 'Camareras'),
    (104002, 2, 'Perfiles'),
    (106004, 2, 'Configuración de la auditoría nocturna'),
    (109007, 2, 'Configuración del usuario'),
    (109008, 2, 'Bitácora de operaciones'),
    (109017, 2, 'Configuración de empresas');

INSERT INTO Opciones_Idiomas (id_opc, codigo, descripcion) VALUES
    (1, 'en-US', 'Allowed access'),
    (101, 'en-US', 'Settings'),
    (1010, 'en-US', 'Operations'),
    (1020, 'en-US', 'Reports'),
    (1030, 'en-US', 'My data'),
    (1290, 'en-US', 'Settings - Configurable organization'),
    (1291, 'en-US', 'Change password'),
    (1330, 'en-US', 'User activity'),
    (101001, 'en-US', 'Currencies'),
    (101002, 'en-US', 'Taxes'),
    (101003, 'en-US', 'Company discounts'),
    (101004, 'en-US', 'Folio types'),
    (101005, 'en-US', 'Currencies - Change rate'),
    (101006, 'en-US', 'Collection types'),
    (101007, 'en-US', 'General parameters'),
    (101008, 'en-US', 'Nationalities'),
    (101009, 'en-US', 'Flights'),
    (101010, 'en-US', 'Accommodation regimes'),
    (101011, 'en-US', 'Rooms'),
    (101012, 'en-US', 'External service prices'),
    (101013, 'en-US', 'Services link to accounts'),
    (101014, 'en-US', 'Simple tour operator services'),
    (101015, 'en-US', 'Tour operator services'),
    (101016, 'en-US', 'Links to prepayments'),
    (101019, 'en-US', 'Package definition'),
    (101020, 'en-US', 'External activity values'),
    (101021, 'en-US', 'Seasons'),
    (101022, 'en-US', 'Companies'),
    (101023, 'en-US', 'Rates and contracts'),
    (101024, 'en-US', 'Segments'),
    (101025, 'en-US', 'Rates and contracts - Edit'),
    (101035, 'en-US', 'Currencies - Add/Modify'),
    (101036, 'en-US', 'General parameters - Accounts'),
    (101037, 'en-US', 'General parameters - Edit'),
    (101038, 'en-US', 'Rates and contracts - Change rate'),
    (101039, 'en-US', 'Rooms - Edit numbering'),
    (101040, 'en-US', 'Rooms - Edit type'),
    (101041, 'en-US', 'Rooms - Edit code of type'),
    (101042, 'en-US', 'Room groups availability'),
    (101043, 'en-US', 'Sales agents'),
    (101044, 'en-US', 'Concepts on listings'),
    (101045, 'en-US', 'Templates'),
    (101046, 'en-US', 'Templates - Edit'),
    (101900, 'en-US', 'Languages'),
    (103008, 'en-US', 'Room ranges'),
    (103009, 'en-US', 'Maid assignment'),
    (104002, 'en-US', 'Profiles'),
    (106004, 'en-US', 'Night audit configuration'),
    (109007, 'en-US', 'User settings'),
    (109008, 'en-US', 'Operations log'),
    (109017, 'en-US', 'Company settings');

INSERT INTO Menu (lado, id_opc, padre, icono, direccion, orden) VALUES
    (1, 101, 0, 'Seven/Menu/Configuracion.png', '', 1),
    (1, 101009, 101, 'Seven/Menu/Vuelos.png', 'Vuelos.aspx', 1),
    (1, 1030, 0, 'Seven/Menu/MisDatos.png', '', 2),
    (1, 109007, 1030, 'Seven/Menu/ConfiguracionUsuario.png', 'ConfiguracionUsuario.aspx', 1),
    (1, 1291, 1030, 'Seven/Menu/CambiarPassword.png', 'CambiarPassword.aspx', 2),
    (1, 1330, 1030, 'Seven/Menu/LogSheet.png', 'LogSheet.aspx', 3),
    (2, 101, 0, 'Seven/Menu/Configuracion.png', '', 1),
    (2, 101001, 101, 'Seven/Menu/Monedas.png', 'Monedas.aspx', 1),
    (2, 101002, 101, 'Seven/Menu/Impuestos.png', 'Impuestos.aspx', 2),
    (2, 101003, 101, 'Seven/Menu/Descuentos.png', 'Descuentos.aspx', 3),
    (2, 101004, 101, 'Seven/Menu/TipoFolios.png', 'TipoFolios.aspx', 4),
    (2, 101006, 101, 'Seven/Menu/TipoCobros.png', 'TipoCobros.aspx', 5),
    (2, 101007, 101, 'Seven/Menu/ParametrosGenerales.png', 'ParametrosGenerales.aspx', 6),
    (2, 101008, 101, 'Seven/Menu/Nacionalidades.png', 'Nacionalidades.aspx', 7),
    (2, 101900, 101, 'Seven/Menu/Idiomas.png', 'Idiomas.aspx', 8),
    (2, 101010, 101, 'Seven/Menu/RegimenesAlojamiento.png', 'RegimenesAlojamiento.aspx', 9),
    (2, 101011, 101, 'Seven/Menu/Habitaciones.png', 'Habitaciones.aspx', 10),
    (2, 101042, 101, 'Seven/Menu/GruposDisponibilidades.png', 'GruposDisponibilidades.aspx', 11),
    (2, 101012, 101, 'Seven/Menu/ServiciosExtra.png', 'ServiciosExtra.aspx', 12),
    (2, 101013, 101, 'Seven/Menu/EnlaceServiciosCuentas.png', 'EnlaceServiciosCuentas.aspx', 13),
    (2, 101014, 101, 'Seven/Menu/ServSimplesAgencias.png', 'ServSimplesAgencias.aspx', 14),
    (2, 101015, 101, 'Seven/Menu/ServiciosAgencias.png', 'ServiciosAgencias.aspx', 15),
    (2, 101016, 101, 'Seven/Menu/EnlacesPrepagos.png', 'EnlacesPrepagos.aspx', 16),
    (2, 101019, 101, 'Seven/Menu/Composiciones.png', 'Composiciones.aspx', 17),
    (2, 101020, 101, 'Seven/Menu/ValoresEstadisticosExternos.png', 'ValoresEstadisticosExternos.aspx', 18),
    (2, 101021, 101, 'Seven/Menu/Temporadas.png', 'Temporadas.aspx', 19),
    (2, 101022, 101, 'Seven/Menu/Empresas.png', 'Empresas.aspx', 20),
    (2, 101023, 101, 'Seven/Menu/Contratos.png', 'Contratos.aspx', 21),
    (2, 101024, 101, 'Seven/Menu/Mercados.png', 'Mercados.aspx', 22),
    (2, 101043, 101, 'Seven/Menu/AgentesVentas.png', 'AgentesVentas.aspx', 23),
    (2, 101044, 101, 'Seven/Menu/ConceptosListados.png', 'ConceptosListados.aspx', 24),
    (2, 101045, 101, 'Seven/Menu/Plantillas.png', 'Plantillas.aspx', 25),
    (2, 104002, 101, 'Seven/Menu/Perfiles.png', 'Perfiles.aspx', 26),
    (2, 109017, 101, 'Seven/Menu/ConfiguracionEmpresas.png', 'ConfiguracionEmpresas.aspx', 27),
    (2, 1010, 0, 'Seven/Menu/Operativo.png', '', 2),
    (2, 103008, 1010, 'Seven/Menu/RangoHabitaciones.png', 'RangoHabitaciones.aspx', 1),
    (2, 103009, 1010, 'Seven/Menu/Camareras.png', 'Camareras.aspx', 2),
    (2, 106004, 1010, 'Seven/Menu/ConfigAuditoria.png', 'ConfigAuditoria.aspx', 3),
    (2, 1030, 0, 'Seven/Menu/MisDatos.png', '', 3),
    (2, 109007, 1030, 'Seven/Menu/ConfiguracionUsuario.png', 'ConfiguracionUsuario.aspx', 1),
    (2, 1291, 1030, 'Seven/Menu/CambiarPassword.png', 'CambiarPassword.aspx', 2),
    (2, 1330, 1030, 'Seven/Menu/LogSheet.png', 'LogSheet.aspx', 3),
    (2, 109008, 1030, 'Seven/Menu/Bitacora.png', 'Bitacora.aspx', 4);

USE seven_hotel;

INSERT INTO HOTEWCON (IdConfiguracion, NombreEmpresa, ImpuestoVentas) VALUES (1, 'Hotel Seven', 15);

-- The hotel date is the day the database was built; the last close is the day before.
INSERT INTO HOTETABL (id_tabl, fecha_ult_cierre, fecha_hotelera) VALUES (1, CURDATE() - INTERVAL 1 DAY, CURDATE());

INSERT INTO HOTESWCO (id_swco, tiempo_sesion) VALUES (1, 60);
