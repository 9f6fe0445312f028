-- Folios of the stays and of the external folios, their charges and payments, closed folios
-- and their corrections, advance deposits, currency exchanges, the cashier's count and prepayments
-- (Seven.Front.Data's Access.Folios.cs). Amounts are DECIMAL(19,4), rates DECIMAL(19,6); a currency's amount in
-- the base currency is importe * tasa (SICLAMON.tasa, the base currency has tasa 1).

-- External folios (FolioExterno). A folio whose type (HOTETIPO) has cuenta_casa is a house account
-- of the general cashier. num_tarj is the folio's number, shown as "tarjeta".
CREATE TABLE HOTETARJ (
    id_tarj         INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_dega         INT NOT NULL DEFAULT 0,
    id_cardex       INT NOT NULL DEFAULT 0,
    id_dcto         INT NOT NULL DEFAULT 0,
    id_cuenta       INT NOT NULL DEFAULT 0,
    id_tipo         INT NOT NULL DEFAULT 0,
    nombre_titular  VARCHAR(60) NOT NULL DEFAULT '',
    fecha_vencim    DATETIME NOT NULL,
    fecha_emision   DATETIME NOT NULL,
    limite_cred     DECIMAL(19,4) NOT NULL DEFAULT 0,
    num_tarj        INT NOT NULL DEFAULT 0,
    factura         SMALLINT NOT NULL DEFAULT 0,
    eliminado       BOOLEAN NOT NULL DEFAULT FALSE,
    nro_cheque      INT NOT NULL DEFAULT 0,
    credito         BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotetarj_num (num_tarj)
);

-- Folios (OHFactura): folio orden_fact of a stay (id_face = HOTEFACE.id_face) or, with folio_ext,
-- of an external folio (id_face = HOTETARJ.id_tarj). nro_cheque comes from HOTETABL.consec_cheque.
CREATE TABLE HOTEFACT (
    id_fact     INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_face     INT NOT NULL,
    folio_ext   BOOLEAN NOT NULL DEFAULT FALSE,
    orden_fact  INT NOT NULL DEFAULT 1,
    id_mone     INT NOT NULL DEFAULT 0,
    id_cardex   INT NOT NULL DEFAULT 0,
    nro_cheque  INT NOT NULL DEFAULT 0,
    factura     SMALLINT NOT NULL DEFAULT 0,
    Empresa     VARCHAR(3) NOT NULL DEFAULT '',
    Id_Cardex2  INT NOT NULL DEFAULT 0,
    KActivo     BOOLEAN NOT NULL DEFAULT TRUE,
    eliminado   BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotefact_face (id_face, folio_ext, orden_fact)
);

-- Folio lines: charges (positive) and credits, deposits and corrections (negative), in the folio's
-- currency id_mone at rate tasa. id_hfac is 0 while the line is open and the closed folio's id
-- once invoiced. corrige_a is the line a correction reverses; a card deposit keeps
-- "card\u00FFyyyy-MM-dd" in motivo (Seven.Front.Printing's Print.OFCargoDetalle).
CREATE TABLE HOTELINE (
    id_line        INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_fact        INT NOT NULL,
    id_pre0        INT NOT NULL DEFAULT 0,
    id_con0        INT NOT NULL DEFAULT 0,
    id_tcob        INT NOT NULL DEFAULT 0,
    id_mone        INT NOT NULL DEFAULT 0,
    importe        DECIMAL(19,4) NOT NULL DEFAULT 0,
    tasa           DECIMAL(19,6) NOT NULL DEFAULT 1,
    descuento      DECIMAL(19,4) NOT NULL DEFAULT 0,
    fecha_cargo    DATETIME NOT NULL,
    fecha_hotelera DATETIME NOT NULL,
    manual         BOOLEAN NOT NULL DEFAULT TRUE,
    id_oper        INT NOT NULL DEFAULT 0,
    id_terminal    INT NOT NULL DEFAULT 0,
    corrige_a      INT NOT NULL DEFAULT 0,
    motivo         VARCHAR(255) NOT NULL DEFAULT '',
    DepAdelTarj    BOOLEAN NOT NULL DEFAULT FALSE,
    id_hfac        INT NOT NULL DEFAULT 0,
    eliminado      BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hoteline_fact (id_fact, id_hfac)
);

-- Charges moved from one folio to another (PutOFTraslado).
CREATE TABLE HOTETRAS (
    id_tras     INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_line     INT NOT NULL,
    id_fact_ori INT NOT NULL,
    id_fact_des INT NOT NULL,
    motivo      VARCHAR(255) NOT NULL DEFAULT '',
    fecha_oper  DATETIME NOT NULL,
    id_oper     INT NOT NULL DEFAULT 0,
    KEY ix_hotetras_line (id_line)
);

-- Payments entered for an open folio until it is closed (OFFacturaCobro). id_dega is the
-- prepayment a row applies (incluir_dega).
CREATE TABLE HOTEFCOB (
    id_fcob     INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_fact     INT NOT NULL,
    folio_ext   BOOLEAN NOT NULL DEFAULT FALSE,
    id_cuenta   INT NOT NULL DEFAULT 0,
    id_tcob     INT NOT NULL DEFAULT 0,
    id_dega     INT NOT NULL DEFAULT 0,
    tarj_cred   VARCHAR(30) NOT NULL DEFAULT '',
    mes         SMALLINT NOT NULL DEFAULT 0,
    ano         SMALLINT NOT NULL DEFAULT 0,
    entregado   DECIMAL(19,4) NOT NULL DEFAULT 0,
    propina     DECIMAL(19,4) NOT NULL DEFAULT 0,
    comision    DECIMAL(19,4) NOT NULL DEFAULT 0,
    aplicado    DECIMAL(19,4) NOT NULL DEFAULT 0,
    vuelto      DECIMAL(19,4) NOT NULL DEFAULT 0,
    tasa_monpag DECIMAL(19,6) NOT NULL DEFAULT 1,
    eliminado   BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotefcob_fact (id_fact)
);

-- Closed folios (historic): nro_folio numbers every closed folio; a fiscal invoice (factura) takes
-- nro_factura from HOTETABL.consec_fact, a receipt nro_recibo from consec_no_factura.
CREATE TABLE HOTEHFAC (
    id_hfac        INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    nro_folio      INT NOT NULL,
    factura        BOOLEAN NOT NULL DEFAULT FALSE,
    nro_factura    INT NOT NULL DEFAULT 0,
    nro_recibo     INT NOT NULL DEFAULT 0,
    id_fact        INT NOT NULL DEFAULT 0,
    id_face        INT NOT NULL DEFAULT 0,
    folio_ext      BOOLEAN NOT NULL DEFAULT FALSE,
    empresa        VARCHAR(3) NOT NULL DEFAULT '',
    habitacion     VARCHAR(10) NOT NULL DEFAULT '',
    nombre         VARCHAR(60) NOT NULL DEFAULT '',
    id_cardex      INT NOT NULL DEFAULT 0,
    id_mone        INT NOT NULL DEFAULT 0,
    tasa           DECIMAL(19,6) NOT NULL DEFAULT 1,
    total          DECIMAL(19,4) NOT NULL DEFAULT 0,
    fecha          DATETIME NOT NULL,
    fecha_hotelera DATETIME NOT NULL,
    id_oper        INT NOT NULL DEFAULT 0,
    motivo         VARCHAR(255) NOT NULL DEFAULT '',
    eliminado      BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotehfac_nro (nro_folio)
);

-- Payments of the closed folios; a correction marks the replaced ones eliminado.
CREATE TABLE HOTEHFCO (
    id_hfco     INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_hfac     INT NOT NULL,
    id_cuenta   INT NOT NULL DEFAULT 0,
    id_tcob     INT NOT NULL DEFAULT 0,
    id_dega     INT NOT NULL DEFAULT 0,
    tarj_cred   VARCHAR(30) NOT NULL DEFAULT '',
    mes         SMALLINT NOT NULL DEFAULT 0,
    ano         SMALLINT NOT NULL DEFAULT 0,
    entregado   DECIMAL(19,4) NOT NULL DEFAULT 0,
    propina     DECIMAL(19,4) NOT NULL DEFAULT 0,
    comision    DECIMAL(19,4) NOT NULL DEFAULT 0,
    aplicado    DECIMAL(19,4) NOT NULL DEFAULT 0,
    vuelto      DECIMAL(19,4) NOT NULL DEFAULT 0,
    tasa_monpag DECIMAL(19,6) NOT NULL DEFAULT 1,
    eliminado   BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotehfco_hfac (id_hfac)
);

-- Corrections of a closed folio's payments being edited (CorreccionFolio), loaded from HOTEHFCO.
CREATE TABLE HOTECORR (
    id_corr     INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_hfco     INT NOT NULL DEFAULT 0,
    id_hfac     INT NOT NULL,
    id_cuenta   INT NOT NULL DEFAULT 0,
    id_tcob     INT NOT NULL DEFAULT 0,
    tarj_cred   VARCHAR(30) NOT NULL DEFAULT '',
    entregado   DECIMAL(19,4) NOT NULL DEFAULT 0,
    propina     DECIMAL(19,4) NOT NULL DEFAULT 0,
    comision    DECIMAL(19,4) NOT NULL DEFAULT 0,
    aplicado    DECIMAL(19,4) NOT NULL DEFAULT 0,
    vuelto      DECIMAL(19,4) NOT NULL DEFAULT 0,
    tasa_monpag DECIMAL(19,6) NOT NULL DEFAULT 1,
    eliminado   BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotecorr_hfac (id_hfac)
);

-- Advance deposits: numero from HOTETABL.consec_dapt; id_line is the folio's credit line.
CREATE TABLE HOTEDAPT (
    id_dapt      INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    numero       INT NOT NULL,
    id_line      INT NOT NULL,
    id_fact      INT NOT NULL,
    id_face      INT NOT NULL DEFAULT 0,
    folio_ext    BOOLEAN NOT NULL DEFAULT FALSE,
    id_habi      INT NOT NULL DEFAULT 0,
    nombre       VARCHAR(60) NOT NULL DEFAULT '',
    id_mone      INT NOT NULL DEFAULT 0,
    id_mone_impo INT NOT NULL DEFAULT 0,
    id_tcob      INT NOT NULL DEFAULT 0,
    tarj_cred    VARCHAR(30) NOT NULL DEFAULT '',
    fec_venc     DATETIME NULL,
    importe      DECIMAL(19,4) NOT NULL DEFAULT 0,
    entregado    DECIMAL(19,4) NOT NULL DEFAULT 0,
    fecha        DATETIME NOT NULL,
    id_oper      INT NOT NULL DEFAULT 0,
    anulado      BOOLEAN NOT NULL DEFAULT FALSE,
    motivo       VARCHAR(255) NOT NULL DEFAULT '',
    fecha_anul   DATETIME NULL,
    KEY ix_hotedapt_line (id_line)
);

-- Currency exchanges: numero from HOTETABL.consec_cdivisa; comision is a percentage of importe.
CREATE TABLE HOTECDIV (
    id_cdiv     INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    numero      INT NOT NULL,
    id_face     INT NOT NULL DEFAULT 0,
    id_habi     INT NOT NULL DEFAULT 0,
    habitacion  VARCHAR(10) NOT NULL DEFAULT '',
    huesped     VARCHAR(60) NOT NULL DEFAULT '',
    pasaporte   VARCHAR(30) NOT NULL DEFAULT '',
    id_mone_ori INT NOT NULL,
    id_mone_des INT NOT NULL,
    importe     DECIMAL(19,4) NOT NULL DEFAULT 0,
    tasa_ori    DECIMAL(19,6) NOT NULL DEFAULT 1,
    tasa_des    DECIMAL(19,6) NOT NULL DEFAULT 1,
    comision    DECIMAL(19,4) NOT NULL DEFAULT 0,
    importe_des DECIMAL(19,4) NOT NULL DEFAULT 0,
    fecha       DATETIME NOT NULL,
    id_oper     INT NOT NULL DEFAULT 0,
    eliminado   BOOLEAN NOT NULL DEFAULT FALSE
);

-- The cashier's count of notes per currency on a hotel date (OFLiquidacionCajero).
CREATE TABLE HOTELICA (
    id_lica        INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_oper        INT NOT NULL,
    id_mone        INT NOT NULL,
    billete        INT NOT NULL DEFAULT 0,
    cantidad       INT NOT NULL DEFAULT 0,
    fecha_hotelera DATETIME NOT NULL,
    eliminado      BOOLEAN NOT NULL DEFAULT FALSE
);

-- Prepayments (Prepago): nro_dega from HOTETABL.consec_dega. asignada_a tells what id_refer is:
-- 1 reservation, 2 rooming list, 3 check-in (stay), 4 external folio, 0 unassigned. id_hfac is
-- the closed folio that applied it.
CREATE TABLE HOTEDEGA (
    id_dega          INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_mone          INT NOT NULL DEFAULT 0,
    tasa             DECIMAL(19,6) NOT NULL DEFAULT 1,
    nombre_depo      VARCHAR(60) NOT NULL DEFAULT '',
    importe          DECIMAL(19,4) NOT NULL DEFAULT 0,
    entregado        DECIMAL(19,4) NOT NULL DEFAULT 0,
    comision         DECIMAL(19,4) NOT NULL DEFAULT 0,
    tarj_cred        VARCHAR(30) NOT NULL DEFAULT '',
    documento_ext    VARCHAR(30) NOT NULL DEFAULT '',
    fecha_asignacion DATETIME NULL,
    Fecha_recepcion  DATETIME NOT NULL,
    fecha_caducidad  DATETIME NOT NULL,
    nro_dega         INT NOT NULL DEFAULT 0,
    id_endg          INT NOT NULL DEFAULT 0,
    id_cont          INT NOT NULL DEFAULT 0,
    doc_pa           VARCHAR(30) NOT NULL DEFAULT '',
    operador         INT NOT NULL DEFAULT 0,
    terminal         INT NOT NULL DEFAULT 0,
    tasa_mb_co       DECIMAL(19,6) NOT NULL DEFAULT 1,
    id_dato          INT NOT NULL DEFAULT 0,
    asignada_a       SMALLINT NOT NULL DEFAULT 0,
    id_refer         INT NOT NULL DEFAULT 0,
    referencia       VARCHAR(60) NOT NULL DEFAULT '',
    fecha_exp_tarj   DATETIME NOT NULL,
    id_hfac          INT NOT NULL DEFAULT 0,
    fecha_anulacion  DATETIME NULL,
    eliminado        BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotedega_refer (asignada_a, id_refer)
);

-- Parts a prepayment is to be split into (PrepagoFragmentar) until RunPrepagosFragmentar.
CREATE TABLE HOTEFDEG (
    id_fdeg    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_dega    INT NOT NULL,
    monto      DECIMAL(19,4) NOT NULL DEFAULT 0,
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE
);
