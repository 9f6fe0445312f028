-- Hotel database (seven_hotel): company invoicing ("Contable" / Ficha Adelantada), the
-- authorized professionals of rooming lists and the notes issuer (Seven.Front.Data's Access.FacturacionEmpresas.cs).
-- Every query is plain SQL text in the C#; no procedure is needed.
--   HOTEFACA  company invoices (FacturaEmpresa): a company's account for a contract and dates.
--             nro_cheque from HOTETABL.consec_cheque; once closed (FACerrar) id_hfac is its closed
--             folio (HOTEHFAC) and nro_folio that folio's number.
--   HOTEFACP  its concepts (FAConcepto): contract agency service id_ccon (HOTECCON), dates, pax.
--   HOTEFAPP  a concept's prices per date range (FAConceptoPrecio), fecha_1 to fecha_2 included.
--   HOTEFACS  percentage concepts of a concept (FAConceptoPorcentual): service id_ccon charged as a
--             percentage of the parent concept's price, cantidad_s times.
--   HOTEFASP  their percentages per date range (FAConceptoPorcentualPorc).
--   HOTEFAGH  non-lodged guest groups of an invoice (FANoAlojado), HOTEFAGN their names.
--   HOTELINA  the invoice's charges (FACargo): agency service id_cfag (optionally only the simple
--             services listed in simples), importe in the invoice's currency; a correction is a
--             negative line with corrige_a = the corrected line. id_hfac 0 while open.
--   HOTEFAPR  professionals authorized from a rooming list: guests (HOTEROON) of rooming id_room.
--   HOTENOTA  credit / debit notes issued on a closed folio (HOTEHFAC), numbered with
--             HOTETABL.consec_nota; automatica marks an automatic cancellation (whole folio).
--   HOTELNOT  note lines (NotaDetalle) and HOTENOCO note payments (NotaCobro): id_nota 0 while the
--             note is being prepared, the issued note's id afterwards.
-- The rooms of an invoice are the stays (HOTEFACE) whose id_faca is the invoice. Tables read
-- here and owned by other areas: commercial HOTECARDEX, HOTEDESC, HOTECON0, HOTEPRE0, HOTECSIM, HOTECFAG,
-- HOTECFAG_CSIM, HOTETCOB; rates HOTECONT, HOTEPERI, HOTECCON, HOTECCON_DET; rooming HOTEROOM, HOTEROOL,
-- HOTEROON; check-in HOTEFACE, HOTEFACN; folios HOTEFACT, HOTELINE, HOTEHFAC, HOTEHFCO, HOTEDEGA.
-- Deleted rows stay with eliminado = TRUE.

CREATE TABLE HOTEFACA (
    id_faca        INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    nro_folio      INT NOT NULL DEFAULT 0,
    id_cardex      INT NOT NULL DEFAULT 0,
    id_dcto        INT NOT NULL DEFAULT 0,
    serv_entrada   INT NOT NULL DEFAULT 0,
    id_dega        INT NOT NULL DEFAULT 0,
    id_cont        INT NOT NULL DEFAULT 0,
    fecha_desde    DATETIME NOT NULL,
    fecha_hasta    DATETIME NOT NULL,
    observaciones  VARCHAR(1000) NOT NULL DEFAULT '',
    referencia     VARCHAR(40) NOT NULL DEFAULT '',
    fecha_faca     DATETIME NOT NULL,
    nro_cheque     INT NOT NULL DEFAULT 0,
    tasa           DECIMAL(19,6) NOT NULL DEFAULT 1,
    fecha_cobro    DATETIME NOT NULL,
    modificada     BOOLEAN NOT NULL DEFAULT FALSE,
    id_hfac        INT NOT NULL DEFAULT 0,
    id_oper        INT NOT NULL DEFAULT 0,
    eliminado      BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE TABLE HOTEFACP (
    id_facp      INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_faca      INT NOT NULL,
    id_ccon      INT NOT NULL DEFAULT 0,
    fecha_desde  DATETIME NOT NULL,
    fecha_hasta  DATETIME NOT NULL,
    cantidad_p   SMALLINT NOT NULL DEFAULT 1,
    eliminado    BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotefacp_faca (id_faca)
);

CREATE TABLE HOTEFAPP (
    id_fapp    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_facp    INT NOT NULL,
    fecha_1    DATETIME NOT NULL,
    fecha_2    DATETIME NOT NULL,
    precio     DECIMAL(19,4) NOT NULL DEFAULT 0,
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotefapp_facp (id_facp)
);

CREATE TABLE HOTEFACS (
    id_facs     INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_facp     INT NOT NULL,
    id_ccon     INT NOT NULL DEFAULT 0,
    cantidad_s  SMALLINT NOT NULL DEFAULT 1,
    eliminado   BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotefacs_facp (id_facp)
);

CREATE TABLE HOTEFASP (
    id_fasp    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_facs    INT NOT NULL,
    fecha_1    DATETIME NOT NULL,
    fecha_2    DATETIME NOT NULL,
    porciento  FLOAT NOT NULL DEFAULT 0,
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotefasp_facs (id_facs)
);

CREATE TABLE HOTEFAGH (
    id_fagh    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_faca    INT NOT NULL,
    fecha_ent  DATETIME NOT NULL,
    fecha_sal  DATETIME NOT NULL,
    id_ralo    INT NOT NULL DEFAULT 0,
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotefagh_faca (id_faca)
);

CREATE TABLE HOTEFAGN (
    id_fagn    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_fagh    INT NOT NULL,
    nombre     VARCHAR(60) NOT NULL DEFAULT '',
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotefagn_fagh (id_fagh)
);

CREATE TABLE HOTELINA (
    id_lina         INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_faca         INT NOT NULL,
    id_cfag         INT NOT NULL DEFAULT 0,
    simples         VARCHAR(255) NOT NULL DEFAULT '',
    importe         DECIMAL(19,4) NOT NULL DEFAULT 0,
    fecha_cargo     DATETIME NOT NULL,
    fecha_hotelera  DATETIME NOT NULL,
    manual          BOOLEAN NOT NULL DEFAULT TRUE,
    id_oper         INT NOT NULL DEFAULT 0,
    id_terminal     INT NOT NULL DEFAULT 0,
    corrige_a       INT NOT NULL DEFAULT 0,
    motivo          VARCHAR(255) NOT NULL DEFAULT '',
    id_hfac         INT NOT NULL DEFAULT 0,
    eliminado       BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotelina_faca (id_faca)
);

CREATE TABLE HOTEFAPR (
    id_fapr  INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_room  INT NOT NULL,
    id_roon  INT NOT NULL,
    UNIQUE KEY ux_hotefapr (id_room, id_roon)
);

CREATE TABLE HOTENOTA (
    id_nota         INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    nro_nota        INT NOT NULL,
    id_hfac         INT NOT NULL,
    credito         BOOLEAN NOT NULL DEFAULT TRUE,
    automatica      BOOLEAN NOT NULL DEFAULT FALSE,
    motivo          VARCHAR(255) NOT NULL DEFAULT '',
    total           DECIMAL(19,4) NOT NULL DEFAULT 0,
    tasa            DECIMAL(19,6) NOT NULL DEFAULT 1,
    fecha           DATETIME NOT NULL,
    fecha_hotelera  DATETIME NOT NULL,
    id_oper         INT NOT NULL DEFAULT 0,
    eliminado       BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotenota_hfac (id_hfac)
);

CREATE TABLE HOTELNOT (
    id_lnot       INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_hfac       INT NOT NULL,
    id_nota       INT NOT NULL DEFAULT 0,
    credito       BOOLEAN NOT NULL DEFAULT TRUE,
    id_pre0       INT NOT NULL DEFAULT 0,
    importe_nota  DECIMAL(19,4) NOT NULL DEFAULT 0,
    tasa          DECIMAL(19,6) NOT NULL DEFAULT 1,
    tasa_mb_co    DECIMAL(19,6) NOT NULL DEFAULT 1,
    eliminado     BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotelnot_hfac (id_hfac, id_nota)
);

CREATE TABLE HOTENOCO (
    id_noco      INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_hfac      INT NOT NULL,
    id_nota      INT NOT NULL DEFAULT 0,
    credito      BOOLEAN NOT NULL DEFAULT TRUE,
    id_tcob      INT NOT NULL DEFAULT 0,
    id_cuenta    INT NOT NULL DEFAULT 0,
    tarj_cred    VARCHAR(30) NOT NULL DEFAULT '',
    fec_venc     DATETIME NULL,
    entregado    DECIMAL(19,4) NOT NULL DEFAULT 0,
    tasa_monpag  DECIMAL(19,6) NOT NULL DEFAULT 1,
    comision     DECIMAL(19,4) NOT NULL DEFAULT 0,
    aplicado     DECIMAL(19,4) NOT NULL DEFAULT 0,
    eliminado    BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotenoco_hfac (id_hfac, id_nota)
);
