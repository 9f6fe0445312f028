-- Management database (seven_man): the catalogs External reads on both sides (currencies and
-- their rates, languages, data-set groups, the entity, modules, applications, options, papers) and
-- the menu tree the accordions show (FrontAccordion / FrontSettingsAccordion in the hotel database
-- read Menu, Menu_Usuario, Opciones_Idiomas and Acceso_Opc from here).

-- Currencies of the management system (External.GetSevenManMonedas / ...XID) and their rates by
-- date: GetSevenManTasaMonedas gives the latest rate dated up to now.
CREATE TABLE Monedas (
    id_mone      INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    cod_mone     VARCHAR(3) NOT NULL,
    desc_mone    VARCHAR(50) NOT NULL DEFAULT ''
);

CREATE TABLE Tasas_Monedas (
    id_mone      INT NOT NULL,
    fecha        DATETIME NOT NULL,
    tasa         DECIMAL(19,6) NOT NULL,
    PRIMARY KEY (id_mone, fecha)
);

-- Languages (External.GetSevenManIdiomas); codigo is the culture code the menus take as LangCode
-- (Parametros.GetLanguage: 1 en-US, 2 es-NI, 3 fr-FR, 4 pt-BR).
CREATE TABLE Idiomas (
    id_idio      INT NOT NULL PRIMARY KEY,
    codigo       VARCHAR(5) NOT NULL,
    descripcion  VARCHAR(50) NOT NULL DEFAULT ''
);

-- Data-set groups (Datos.id_juego).
CREATE TABLE Juegos (
    id_juego     INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    descripcion  VARCHAR(100) NOT NULL DEFAULT ''
);

-- The entity that owns the installation (External.GetSevenManNombreEntidad: the lowest row).
CREATE TABLE Entidad (
    id_entidad   INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    nombre       VARCHAR(100) NOT NULL DEFAULT ''
);

-- Modules (Datos.id_modulo), their applications and the applications' options (permission ids,
-- Acceso_Opc.id_opc; the log sheet's desc_opc).
CREATE TABLE Modulos (
    id_modulo    INT NOT NULL PRIMARY KEY,
    desc_modulo  VARCHAR(100) NOT NULL DEFAULT ''
);

CREATE TABLE Aplicaciones (
    id_app       INT NOT NULL PRIMARY KEY,
    id_modulo    INT NOT NULL,
    desc_app     VARCHAR(100) NOT NULL DEFAULT ''
);

CREATE TABLE Opciones (
    id_opc       INT NOT NULL PRIMARY KEY,
    id_app       INT NOT NULL,
    desc_opc     VARCHAR(100) NOT NULL DEFAULT ''
);

-- Option descriptions in other languages (codigo = Idiomas.codigo); desc_opc when missing.
CREATE TABLE Opciones_Idiomas (
    id_opc       INT NOT NULL,
    codigo       VARCHAR(5) NOT NULL,
    descripcion  VARCHAR(100) NOT NULL,
    PRIMARY KEY (id_opc, codigo)
);

-- Menu tree of each side (lado 1 Front: FrontAccordion; 2 Settings: FrontSettingsAccordion):
-- padre 0 is a section, any other value the section the option sits under.
CREATE TABLE Menu (
    lado         INT NOT NULL,
    id_opc       INT NOT NULL,
    padre        INT NOT NULL DEFAULT 0,
    icono        VARCHAR(100) NOT NULL DEFAULT '',
    direccion    VARCHAR(200) NOT NULL DEFAULT '',
    orden        INT NOT NULL DEFAULT 0,
    PRIMARY KEY (lado, id_opc)
);

-- Each operator's order and on/off flag for a menu option (FrontAccordionUser /
-- FrontSettingsAccordionUser); an option without a row is on, in the menu's order.
CREATE TABLE Menu_Usuario (
    lado         INT NOT NULL,
    id_oper      INT NOT NULL,
    id_opc       INT NOT NULL,
    orden        INT NOT NULL DEFAULT 0,
    activo       BOOLEAN NOT NULL DEFAULT TRUE,
    PRIMARY KEY (lado, id_oper, id_opc)
);

-- Paper sizes (External.GetManPapeles; the hotel's printers table points at them by id_papel),
-- in hundredths of an inch as the printers report them.
CREATE TABLE Papeles (
    id_papel     INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    descripcion  VARCHAR(50) NOT NULL DEFAULT '',
    ancho        INT NOT NULL DEFAULT 0,
    largo        INT NOT NULL DEFAULT 0
);
