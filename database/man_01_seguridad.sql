-- Management database (seven_man): operators, their rights, data sets, web settings, terminals and
-- the log sheet. Read by Seguridad (sign-in, VerficarPermiso, EstablecerConfiguracion) and written by
-- PutConfiguracion / External.PutSevenManLogSheet. Passwords are stored PassED-encoded (char XOR 127).

-- Operators. nombre/password sizes follow the @Usuario VarChar(30) / @Pass VarChar(31) parameters.
CREATE TABLE Operador (
    id_oper      INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    nombre       VARCHAR(31) NOT NULL,
    password     VARCHAR(31) NOT NULL DEFAULT '',
    descripcion  VARCHAR(100) NOT NULL DEFAULT '',
    activo       BOOLEAN NOT NULL DEFAULT TRUE,
    UNIQUE KEY ux_operador_nombre (nombre)
);

-- Data sets: the hotel databases an operator can work on (EstablecerConfiguracion reads servidor,
-- base_datos, login and the PassED-encoded password). id_juego groups data sets, id_modulo is the module.
CREATE TABLE Datos (
    id_datos     INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_juego     INT NOT NULL DEFAULT 1,
    id_modulo    INT NOT NULL DEFAULT 1,
    descripcion  VARCHAR(100) NOT NULL DEFAULT '',
    servidor     VARCHAR(100) NOT NULL,
    base_datos   VARCHAR(100) NOT NULL,
    login        VARCHAR(100) NOT NULL,
    password     VARCHAR(100) NOT NULL
);

-- Which data sets an operator may open (AutorizarAccesoDatos).
CREATE TABLE Acceso (
    id_oper      INT NOT NULL,
    id_datos     INT NOT NULL,
    PRIMARY KEY (id_oper, id_datos)
);

-- Which options (permission ids, see Parametros) an operator holds (VerficarPermiso).
CREATE TABLE Acceso_Opc (
    id_oper      INT NOT NULL,
    id_opc       INT NOT NULL,
    PRIMARY KEY (id_oper, id_opc)
);

-- Web settings, row IdConfigWeb = 1 (CargarConfiguracionWebMan, PutConfiguracion).
CREATE TABLE WebConfig (
    IdConfigWeb  INT NOT NULL PRIMARY KEY,
    Captcha      BOOLEAN NOT NULL DEFAULT FALSE
);

-- Terminals; the log sheet takes the lowest id_terminal.
CREATE TABLE Terminales (
    id_terminal  INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    nombre       VARCHAR(50) NOT NULL DEFAULT '',
    ip           VARCHAR(50) NOT NULL DEFAULT '',
    descripcion  VARCHAR(100) NOT NULL DEFAULT ''
);

-- Audit log: one row per change (option id, operator, data set, note).
CREATE TABLE Log_Sheet (
    id_log        INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Marca         DATETIME NOT NULL,
    id_terminal   INT NULL,
    observaciones VARCHAR(255) NOT NULL DEFAULT '',
    id_oper       INT NOT NULL,
    id_datos      INT NOT NULL,
    id_opc        INT NOT NULL,
    KEY ix_log_sheet_marca (Marca)
);
