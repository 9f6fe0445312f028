-- Hotel database (seven_hotel): the commercial catalogs of the Settings side and the
-- procedures of Seven.Front.Settings.Data that run on them.
--   HOTEAGEN        companies (agencies and direct clients)            Empresa
--   HOTEMERC        markets                                            Mercado
--   HOTEVENTA       sales agents                                       AgenteVentas
--   HOTECARDEX      profiles of the sales portfolio (cardex)           Perfil
--   HOTEDESC        discounts                                          Descuento
--   HOTEDESC_MONE   a discount's account per currency                  DescuentoMoneda
--   HOTEWEMP        company settings (Configuracion Empresas)          ConfigEmpresa
--   SICLAEMP        accounting companies (AccEmpresas combo, Get_LEmpresa01)
--   SICLACTGT       cost centres (CentroCosto combo)
--   HOTEFPAG        payment forms (FormaPagos combo)
--   HOTECON1        production concepts                                ConProd
--   HOTECON1_MONE   a production concept's accounts per currency       ConProdMoneda
--   HOTECAGR        production groups                                  GrupoProd
--   HOTECON0        billing services (cargo = 1: charge concepts)      ServFact
--   HOTEPRE0        a billing service's price per currency             ServFactMoneda
--   HOTEPRE0_IMPU   the taxes of one price                             ServFactMoneImpuesto
--   HOTECON0_DESC   a billing service's discounts                      ServFactDescuento
--   HOTECSIM        simple agency services                             ServSimpleAgencias
--   HOTECFAG        agency services                                    ServicioAgencias
--   HOTECFAG_IMPU   an agency service's taxes                          ServiciosAgenciasImpuesto
--   HOTECFAG_CSIM   the simple services an agency service is made of   ServicioAgenciaServicioSimple
--   HOTEENDG        prepayment links                                   EnlacePrepagos
--   HOTETCOB        collection types                                   TipoCobro
--   HOTETIPO        folio types                                        TipoFolio
--   HOTETIPO_IMPU   a folio type's taxes                               TipoFolioImpuesto
-- Deleted rows stay with eliminado = TRUE. Codes are unique. As for the lodging catalogs, the Put of a catalog with no
-- Del member takes eliminado = TRUE on an existing row as the delete / restore action (it flips the
-- flag) and FALSE as a save that leaves the row live; collection types, folio types and company
-- settings are deleted / restored by their Del member; the per-currency, tax and discount links
-- store the eliminado they are given.

CREATE TABLE HOTEAGEN (
    id_agen         INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    agencia         VARCHAR(60) NOT NULL DEFAULT '',
    directo         BOOLEAN NOT NULL DEFAULT FALSE,
    comparte_cupos  BOOLEAN NOT NULL DEFAULT FALSE,
    eliminado       BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE TABLE HOTEMERC (
    id_merc    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    desc_merc  VARCHAR(40) NOT NULL DEFAULT '',
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE TABLE HOTEVENTA (
    id_venta   INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Nombre     VARCHAR(60) NOT NULL DEFAULT '',
    telefono   VARCHAR(30) NOT NULL DEFAULT '',
    celular    VARCHAR(30) NOT NULL DEFAULT '',
    email      VARCHAR(100) NOT NULL DEFAULT '',
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE TABLE HOTECARDEX (
    id_cardex         INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    es_empresa        BOOLEAN NOT NULL DEFAULT FALSE,
    id_mone           INT NOT NULL DEFAULT 0,
    id_cuenta         INT NOT NULL DEFAULT 0,
    id_dcto           INT NOT NULL DEFAULT 0,
    clave_cardex      VARCHAR(20) NOT NULL DEFAULT '',
    direccion         VARCHAR(255) NOT NULL DEFAULT '',
    fecha_nac         DATETIME NULL,
    precio_especial   DECIMAL(19,4) NOT NULL DEFAULT 0,
    empresa           BOOLEAN NOT NULL DEFAULT FALSE,
    dni_cif           VARCHAR(30) NOT NULL DEFAULT '',
    vip               BOOLEAN NOT NULL DEFAULT FALSE,
    E_mail            VARCHAR(100) NOT NULL DEFAULT '',
    localidad         VARCHAR(50) NOT NULL DEFAULT '',
    ciudad            VARCHAR(50) NOT NULL DEFAULT '',
    zip_code          VARCHAR(15) NOT NULL DEFAULT '',
    provincia         VARCHAR(50) NOT NULL DEFAULT '',
    observaciones     VARCHAR(1000) NOT NULL DEFAULT '',
    id_naci           INT NOT NULL DEFAULT 0,
    id_idio           INT NOT NULL DEFAULT 0,
    telefonos         VARCHAR(60) NOT NULL DEFAULT '',
    fax               VARCHAR(30) NOT NULL DEFAULT '',
    referencia        VARCHAR(40) NOT NULL DEFAULT '',
    siglas            VARCHAR(20) NOT NULL DEFAULT '',
    nombre_empresa    VARCHAR(100) NOT NULL DEFAULT '',
    objeto_social     VARCHAR(100) NOT NULL DEFAULT '',
    nombre_gerente    VARCHAR(100) NOT NULL DEFAULT '',
    nombre            VARCHAR(100) NOT NULL DEFAULT '',
    lugar_nacimiento  VARCHAR(60) NOT NULL DEFAULT '',
    profesion         VARCHAR(60) NOT NULL DEFAULT '',
    tipo_doc          BOOLEAN NOT NULL DEFAULT FALSE,
    sexo              BOOLEAN NOT NULL DEFAULT FALSE,
    venc_pas          DATETIME NULL,
    tarj_cred         VARCHAR(30) NOT NULL DEFAULT '',
    venc_tarj         DATETIME NULL,
    eliminado         BOOLEAN NOT NULL DEFAULT FALSE
);

-- tipo_dcto: the Front's combos keep tipo_dcto 1 only (Modo 2) or leave out tipo_dcto 4 (Modo 1).
CREATE TABLE HOTEDESC (
    id_dcto    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    desc_dcto  VARCHAR(40) NOT NULL DEFAULT '',
    activo     BOOLEAN NOT NULL DEFAULT TRUE,
    password   VARCHAR(31) NOT NULL DEFAULT '',
    tipo_dcto  SMALLINT NOT NULL DEFAULT 0,
    porc_dcto  FLOAT NOT NULL DEFAULT 0,
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE TABLE HOTEDESC_MONE (
    id_dcto    INT NOT NULL,
    id_mone    INT NOT NULL,
    id_cuenta  INT NOT NULL DEFAULT 0,
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE,
    PRIMARY KEY (id_dcto, id_mone)
);

-- Empresa is the accounting company's code (SICLAEMP.empresa).
CREATE TABLE HOTEWEMP (
    IdEmpresa       SMALLINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Empresa         VARCHAR(3) NOT NULL DEFAULT '',
    CodEmpresa      VARCHAR(10) NOT NULL DEFAULT '',
    Nombre_Hotel    VARCHAR(100) NOT NULL DEFAULT '',
    Razon_Soc       VARCHAR(100) NOT NULL DEFAULT '',
    Ced_Jud         VARCHAR(30) NOT NULL DEFAULT '',
    Telefono        VARCHAR(30) NOT NULL DEFAULT '',
    Email           VARCHAR(100) NOT NULL DEFAULT '',
    Direccion       VARCHAR(255) NOT NULL DEFAULT '',
    Logo            VARCHAR(255) NOT NULL DEFAULT '',
    NFactura        INT NOT NULL DEFAULT 0,
    PrefijoFactura  VARCHAR(10) NOT NULL DEFAULT '',
    NRecibo         INT NOT NULL DEFAULT 0,
    NNotas          INT NOT NULL DEFAULT 0,
    PrefijoRecibo   VARCHAR(10) NOT NULL DEFAULT '',
    SitioWeb        VARCHAR(100) NOT NULL DEFAULT '',
    eliminado       BOOLEAN NOT NULL DEFAULT FALSE
);

-- Catalogs of the accounting side: no member of the project writes them.
CREATE TABLE SICLAEMP (
    empresa  VARCHAR(3) NOT NULL PRIMARY KEY,
    tit_emp  VARCHAR(60) NOT NULL DEFAULT ''
);

CREATE TABLE SICLACTGT (
    id_ctgt    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    cto_gto    VARCHAR(20) NOT NULL DEFAULT '',
    tit_ctgt   VARCHAR(60) NOT NULL DEFAULT '',
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE TABLE HOTEFPAG (
    id_fpag    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    desc_fpag  VARCHAR(40) NOT NULL DEFAULT '',
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE
);

-- cod_con1 is read by the Front's reverse combo; the Settings side does not write it.
CREATE TABLE HOTECON1 (
    id_con1     INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    cod_con1    VARCHAR(12) NOT NULL DEFAULT '',
    desc_con1   VARCHAR(40) NOT NULL DEFAULT '',
    produccion  BOOLEAN NOT NULL DEFAULT FALSE,
    id_cagr     INT NOT NULL DEFAULT 0,
    eliminado   BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE TABLE HOTECON1_MONE (
    id_con1      INT NOT NULL,
    id_mone      INT NOT NULL,
    id_cuentacc  INT NOT NULL DEFAULT 0,
    id_cuenta    INT NOT NULL DEFAULT 0,
    eliminado    BOOLEAN NOT NULL DEFAULT FALSE,
    PRIMARY KEY (id_con1, id_mone)
);

CREATE TABLE HOTECAGR (
    id_cagr       INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    descrip_cagr  VARCHAR(40) NOT NULL DEFAULT '',
    eliminado     BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE TABLE HOTECON0 (
    id_con0    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_con1    INT NOT NULL DEFAULT 0,
    cod_con0   VARCHAR(12) NOT NULL,
    desc_con0  VARCHAR(30) NOT NULL DEFAULT '',
    cargo      BOOLEAN NOT NULL DEFAULT FALSE,
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE,
    UNIQUE KEY ux_hotecon0_cod (cod_con0)
);

CREATE TABLE HOTEPRE0 (
    id_pre0    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_con0    INT NOT NULL,
    id_mone    INT NOT NULL,
    precio     DECIMAL(19,4) NOT NULL DEFAULT 0,
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE,
    UNIQUE KEY ux_hotepre0 (id_con0, id_mone)
);

CREATE TABLE HOTEPRE0_IMPU (
    id_pre0    INT NOT NULL,
    id_impu    INT NOT NULL,
    incluido   BOOLEAN NOT NULL DEFAULT FALSE,
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE,
    PRIMARY KEY (id_pre0, id_impu)
);

CREATE TABLE HOTECON0_DESC (
    id_con0    INT NOT NULL,
    id_dcto    INT NOT NULL,
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE,
    PRIMARY KEY (id_con0, id_dcto)
);

-- csim_dp: a price-difference service (SADiferenciaPrecio); the others make up agency services.
CREATE TABLE HOTECSIM (
    id_csim     INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    cod_csim    VARCHAR(12) NOT NULL,
    desc_csim   VARCHAR(40) NOT NULL DEFAULT '',
    tipo_csim   VARCHAR(10) NOT NULL DEFAULT '',
    id_con1     INT NOT NULL DEFAULT 0,
    csim_dp     BOOLEAN NOT NULL DEFAULT FALSE,
    eliminado   BOOLEAN NOT NULL DEFAULT FALSE,
    Porcentual  BOOLEAN NOT NULL DEFAULT FALSE,
    Valor       FLOAT NOT NULL DEFAULT 0,
    UNIQUE KEY ux_hotecsim_cod (cod_csim)
);

-- id_uhab 0: not tied to a room use (NoUhab combo); id_csim: its price-difference service, 0 none.
CREATE TABLE HOTECFAG (
    id_cfag     INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    cod_cfag    VARCHAR(12) NOT NULL,
    desc_cfag   VARCHAR(40) NOT NULL DEFAULT '',
    tipo_cfag   VARCHAR(10) NOT NULL DEFAULT '',
    id_uhab     SMALLINT NOT NULL DEFAULT 0,
    id_ralo     SMALLINT NOT NULL DEFAULT 0,
    cantidad    BOOLEAN NOT NULL DEFAULT FALSE,
    id_con1     INT NOT NULL DEFAULT 0,
    fecha_fija  DATETIME NULL,
    id_csim     INT NOT NULL DEFAULT 0,
    eliminado   BOOLEAN NOT NULL DEFAULT FALSE,
    UNIQUE KEY ux_hotecfag_cod (cod_cfag)
);

CREATE TABLE HOTECFAG_IMPU (
    id_imag  INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_cfag  INT NOT NULL,
    id_impu  INT NOT NULL,
    Activo   BOOLEAN NOT NULL DEFAULT TRUE,
    UNIQUE KEY ux_hotecfag_impu (id_cfag, id_impu)
);

CREATE TABLE HOTECFAG_CSIM (
    id_cfag    INT NOT NULL,
    id_csim    INT NOT NULL,
    orden      SMALLINT NOT NULL DEFAULT 0,
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE,
    PRIMARY KEY (id_cfag, id_csim)
);

CREATE TABLE HOTEENDG (
    id_endg         INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    cod_endg        VARCHAR(12) NOT NULL,
    id_mone         INT NOT NULL DEFAULT 0,
    tipo            VARCHAR(10) NOT NULL DEFAULT '',
    id_cuenta       INT NOT NULL DEFAULT 0,
    id_cuenta_ofic  INT NOT NULL DEFAULT 0,
    id_cuenta_cc    INT NOT NULL DEFAULT 0,
    id_cuenta_dev   INT NOT NULL DEFAULT 0,
    id_termid       INT NOT NULL DEFAULT 0,
    eliminado       BOOLEAN NOT NULL DEFAULT FALSE,
    UNIQUE KEY ux_hoteendg_cod (cod_endg)
);

CREATE TABLE HOTETCOB (
    id_tcob        INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    cod_tcob       VARCHAR(12) NOT NULL,
    desc_tcob      VARCHAR(40) NOT NULL DEFAULT '',
    id_mone        INT NOT NULL DEFAULT 0,
    id_fpag        INT NOT NULL DEFAULT 0,
    detallado      BOOLEAN NOT NULL DEFAULT FALSE,
    val_tarj       VARCHAR(20) NOT NULL DEFAULT '',
    comision       FLOAT NOT NULL DEFAULT 0,
    id_cuenta      INT NOT NULL DEFAULT 0,
    id_cuenta_tip  INT NOT NULL DEFAULT 0,
    id_termid      INT NOT NULL DEFAULT 0,
    TipoCxc        BOOLEAN NOT NULL DEFAULT FALSE,
    eliminado      BOOLEAN NOT NULL DEFAULT FALSE,
    UNIQUE KEY ux_hotetcob_cod (cod_tcob)
);

CREATE TABLE HOTETIPO (
    id_tipo              INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    cod_tipo             SMALLINT NOT NULL,
    desc_tipo            VARCHAR(40) NOT NULL DEFAULT '',
    cuenta_casa          BOOLEAN NOT NULL DEFAULT FALSE,
    limite_credito       DECIMAL(19,4) NOT NULL DEFAULT 0,
    numero_credito       SMALLINT NOT NULL DEFAULT 0,
    inactiva_si_factura  BOOLEAN NOT NULL DEFAULT FALSE,
    id_mone              INT NOT NULL DEFAULT 0,
    id_cuenta            INT NOT NULL DEFAULT 0,
    id_dcto              INT NOT NULL DEFAULT 0,
    eliminado            BOOLEAN NOT NULL DEFAULT FALSE,
    UNIQUE KEY ux_hotetipo_cod (cod_tipo)
);

CREATE TABLE HOTETIPO_IMPU (
    id_tipo    INT NOT NULL,
    id_impu    INT NOT NULL,
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE,
    PRIMARY KEY (id_tipo, id_impu)
);

-- Currencies (SICLAMON) and taxes (SICLAIMP) are the lodging catalogs' (hotel_1_1_alojamiento.sql, loaded before).

DELIMITER //

-- Billing services (Seven.Front.Settings.Data's Access.ServFactHabitaciones.cs). Each procedure keeps the parameter order of its EXEC line.

-- The taxes of one service price (id_pre0), deleted links included.
CREATE PROCEDURE WFDKS_Get_ServFactMonedasImpuestos(IN p_IdPre0 INT)
BEGIN
    SELECT pi.id_pre0, pi.id_impu, i.desc_impu, i.porc_impu, pi.incluido, pi.eliminado
      FROM HOTEPRE0_IMPU pi
      INNER JOIN SICLAIMP i ON i.id_impu = pi.id_impu
     WHERE pi.id_pre0 = p_IdPre0
     ORDER BY i.desc_impu;
END //

-- The discounts of one billing service, deleted links included.
CREATE PROCEDURE WFDKS_Get_ServiciosFacturacionDescuentos(IN p_IdCon0 INT)
BEGIN
    SELECT cd.id_con0, cd.id_dcto, d.desc_dcto, d.porc_dcto, cd.eliminado
      FROM HOTECON0_DESC cd
      INNER JOIN HOTEDESC d ON d.id_dcto = cd.id_dcto
     WHERE cd.id_con0 = p_IdCon0
     ORDER BY d.desc_dcto;
END //

-- id_con0 0 creates the service; on an existing one eliminado TRUE is the delete / restore action
-- (it flips the flag), FALSE saves the fields and leaves it live. Returns its id as Id.
CREATE PROCEDURE WFDKS_Put_ServiciosFacturacion(IN p_id_con0 INT, IN p_id_con1 INT, IN p_cod_con0 VARCHAR(12),
    IN p_desc_con0 VARCHAR(30), IN p_cargo BOOLEAN, IN p_eliminado BOOLEAN)
BEGIN
    IF p_id_con0 = 0 THEN
        INSERT INTO HOTECON0 (id_con1, cod_con0, desc_con0, cargo, eliminado)
        VALUES (p_id_con1, p_cod_con0, p_desc_con0, p_cargo, p_eliminado);
        SELECT LAST_INSERT_ID() AS Id;
    ELSE
        IF p_eliminado THEN
            UPDATE HOTECON0 SET eliminado = NOT eliminado WHERE id_con0 = p_id_con0;
        ELSE
            UPDATE HOTECON0
               SET id_con1 = p_id_con1, cod_con0 = p_cod_con0, desc_con0 = p_desc_con0, cargo = p_cargo, eliminado = FALSE
             WHERE id_con0 = p_id_con0;
        END IF;
        SELECT p_id_con0 AS Id;
    END IF;
END //

-- One price per service and currency: adds it or changes price and eliminado; returns id_pre0 as Id.
CREATE PROCEDURE WFDKS_Put_ServiciosFacturacionMonedas(IN p_id_con0 INT, IN p_id_mone INT, IN p_precio DECIMAL(19,4),
    IN p_eliminado BOOLEAN)
BEGIN
    INSERT INTO HOTEPRE0 (id_con0, id_mone, precio, eliminado)
    VALUES (p_id_con0, p_id_mone, p_precio, p_eliminado)
    ON DUPLICATE KEY UPDATE precio = p_precio, eliminado = p_eliminado;
    SELECT id_pre0 AS Id FROM HOTEPRE0 WHERE id_con0 = p_id_con0 AND id_mone = p_id_mone;
END //

CREATE PROCEDURE WFDKS_Put_ServFactMonedasImpuestos(IN p_id_impu INT, IN p_id_pre0 INT, IN p_incluido BOOLEAN,
    IN p_eliminado BOOLEAN)
BEGIN
    INSERT INTO HOTEPRE0_IMPU (id_pre0, id_impu, incluido, eliminado)
    VALUES (p_id_pre0, p_id_impu, p_incluido, p_eliminado)
    ON DUPLICATE KEY UPDATE incluido = p_incluido, eliminado = p_eliminado;
END //

-- p_LangCode is taken for the EXEC line's order; nothing here is worded.
CREATE PROCEDURE WFDKS_Put_ServiciosFacturacionDescuentos(IN p_id_con0 INT, IN p_id_dcto INT, IN p_eliminado BOOLEAN,
    IN p_LangCode VARCHAR(5))
BEGIN
    INSERT INTO HOTECON0_DESC (id_con0, id_dcto, eliminado)
    VALUES (p_id_con0, p_id_dcto, p_eliminado)
    ON DUPLICATE KEY UPDATE eliminado = p_eliminado;
END //

-- The live prices of one service with their currency, for the currency combo (id_pre0 is the key).
CREATE PROCEDURE WFDKS_MonedasXServFactCombo_GetInfo(IN p_id_con0 INT)
BEGIN
    SELECT p.id_pre0, p.id_con0, m.id_mone, m.cod_mone, m.desc_mone, p.precio
      FROM HOTEPRE0 p
      INNER JOIN SICLAMON m ON m.id_mone = p.id_mone
     WHERE p.id_con0 = p_id_con0 AND p.eliminado = 0 AND m.eliminado = 0
     ORDER BY m.cod_mone;
END //

-- Accounting companies for the currencies' company select (MonedasEmpresa: empresa, Titulo).
CREATE PROCEDURE Get_LEmpresa01()
BEGIN
    SELECT empresa, tit_emp AS Titulo FROM SICLAEMP ORDER BY empresa;
END //

DELIMITER ;
