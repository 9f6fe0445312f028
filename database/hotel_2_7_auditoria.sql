-- Hotel database (seven_hotel): the pre-audit, the night audit (closing) and its history,
-- room status, housekeeping discrepancies and the maids' distribution (Seven.Front.Data's Access.Auditoria.cs).
-- Every query is plain SQL text in the C#; no procedure is needed.
--
--   HOTEZPRE   pre-audits run (Preauditoria): the hotel date, when, who, the sections asked for
--              (faca company invoices of the day, aloj guests in the house, pror stays due out,
--              ford rooms out of order, spos points of sale, casa house accounts) and how many rows
--              each one found.
--   HOTEZEJE   night audits run, one per hotel date closed: numero from HOTETABL.consec_cierre,
--              fecha_hotelera the date it closed, fecha when it ran.
--   HOTEZEJD   the processes of an audit: the active HOTEZCFG rows in orden_ejec with their report
--              configuration (HOTEZREP) as they were when it ran.
--   HOTEDISC   housekeeping's sheet (Discrepancia): per operator and room the state seen
--              (estado 1 occupied, 0 vacant) and whether the room is clean.
--   HOTERACA   maids' distribution (DistribucionCamarera): the room ranges (HOTERANG) of a maid
--              (HOTECAMA). Deleted rows stay with eliminado = TRUE.
--
-- The night audit of hotel date D, for the stays in the house (HOTEFACE eliminado = FALSE,
-- check_out = FALSE, entered on or before D): marks the reservations still requested or
-- confirmed that were due by D as no show (HOTERESE.id_estado 8); with HOTETABL.auto_prorroga
-- extends the stays due out by D to D + 1; posts each stay's room price (its room type's billing
-- service) and the automatic charges (HOTELINC) due on D to the folios (HOTELINE manual = FALSE,
-- fecha_hotelera D), the room charge going where a redirection (HOTEREDI) sends its service, and
-- the closing discounts as credits of service abon_id_con0 (Cierre: the rooms in desc_habi get
-- desc_valor, an amount in the stay's currency with desc_modo 1, else a percentage of the price;
-- with desc_auto the other stays get their discount's porc_dcto, HOTEDESC of HOTEFACE.id_dcto);
-- with HOTETABL.limpia_sucia marks the occupied rooms dirty;
-- writes the day's figures (ESTADIAR, below); records itself (HOTEZEJE, HOTEZEJD); and moves the
-- hotel date to D + 1 (fecha_ult_cierre D). HOTETABL.cerrando is TRUE while it runs.
--
-- ESTADIAR figures the audit writes for D (ktegoria), per regime / currency / room use / contract
-- of the stay and the nationality of its first guest:
--   1 rooms occupied (stays not adjoined to another)   2 adult guests   3 child guests
--   4 room revenue in the base currency (price x the currency's rate)   5 arrivals (rooms)
--   and with every id 0:   6 rooms out of order (HOTEFORD)   7 rooms of the hotel.

CREATE TABLE HOTEZPRE (
    id_zpre         INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    fecha_hotelera  DATETIME NOT NULL,
    fecha           DATETIME NOT NULL,
    id_oper         INT NOT NULL DEFAULT 0,
    faca            BOOLEAN NOT NULL DEFAULT FALSE,
    aloj            BOOLEAN NOT NULL DEFAULT FALSE,
    pror            BOOLEAN NOT NULL DEFAULT FALSE,
    ford            BOOLEAN NOT NULL DEFAULT FALSE,
    spos            BOOLEAN NOT NULL DEFAULT FALSE,
    casa            BOOLEAN NOT NULL DEFAULT FALSE,
    n_faca          INT NOT NULL DEFAULT 0,
    n_aloj          INT NOT NULL DEFAULT 0,
    n_pror          INT NOT NULL DEFAULT 0,
    n_ford          INT NOT NULL DEFAULT 0,
    n_spos          INT NOT NULL DEFAULT 0,
    n_casa          INT NOT NULL DEFAULT 0,
    KEY ix_hotezpre_fecha (fecha_hotelera)
);

CREATE TABLE HOTEZEJE (
    id_zeje         INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    numero          INT NOT NULL DEFAULT 0,
    fecha_hotelera  DATETIME NOT NULL,
    fecha           DATETIME NOT NULL,
    id_oper         INT NOT NULL DEFAULT 0,
    KEY ix_hotezeje_fecha (fecha_hotelera)
);

CREATE TABLE HOTEZEJD (
    id_zejd        INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_zeje        INT NOT NULL,
    id_zcfg        INT NOT NULL DEFAULT 0,
    orden_ejec     INT NOT NULL DEFAULT 0,
    desc_opc       CHAR(30) NOT NULL DEFAULT '',
    codigo_opc     CHAR(10) NOT NULL DEFAULT '',
    reporte        BOOLEAN NOT NULL DEFAULT FALSE,
    imprime        BOOLEAN NOT NULL DEFAULT FALSE,
    copias         INT NOT NULL DEFAULT 0,
    configuracion  TEXT NULL,
    KEY ix_hotezejd_zeje (id_zeje, orden_ejec)
);

CREATE TABLE HOTEDISC (
    id_oper  INT NOT NULL,
    id_habi  INT NOT NULL,
    estado   INT NOT NULL DEFAULT 0,
    limpia   BOOLEAN NOT NULL DEFAULT TRUE,
    fecha    DATETIME NOT NULL,
    PRIMARY KEY (id_oper, id_habi)
);

CREATE TABLE HOTERACA (
    id_raca    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_cama    SMALLINT NOT NULL,
    id_rango   INT NOT NULL,
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hoteraca_cama (id_cama)
);
