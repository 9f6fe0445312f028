-- Hotel database (seven_hotel): configuration rows.
--   HOTEWCON  general settings, row IdConfiguracion = 1 (Access.GetConfiguracion, GetConfigEmpresa,
--             GetConfigEmpresaImpVentas).
--   HOTETABL  front-office settings and the hotel date (Access.GetFechaHotelera reads fecha_hotelera;
--             the columns are those of ConfigFront up to tarj_reg_1lin, as Logica.GetConfigFront reads
--             them from WFDKS_GetFrontConfig).
--   HOTESWCO  web front settings: tiempo_sesion (EstablecerConfiguracion) and the remaining ConfigFront
--             columns (system printers, direct invoice printing).
-- Flags are BOOLEAN so they read back as True/False; cheque_factura, contabil and pventa are numbers
-- (Logica parses them with short.Parse).

CREATE TABLE HOTEWCON (
    IdConfiguracion  INT NOT NULL PRIMARY KEY,
    NombreEmpresa    VARCHAR(100) NOT NULL DEFAULT '',
    ImpuestoVentas   DECIMAL(9,4) NOT NULL DEFAULT 0
);

CREATE TABLE HOTETABL (
    id_tabl            INT NOT NULL PRIMARY KEY,
    id_cuenta          INT NOT NULL DEFAULT 0,
    id_mone            INT NOT NULL DEFAULT 1,
    consec_fact        INT NOT NULL DEFAULT 0,
    consec_cheque      INT NOT NULL DEFAULT 1,
    consec_no_factura  INT NOT NULL DEFAULT 0,
    consec_nota        INT NOT NULL DEFAULT 0,
    prefijo_fact       VARCHAR(10) NOT NULL DEFAULT '',
    prefijo_no_fact    VARCHAR(10) NOT NULL DEFAULT '',
    id_cuenta_cc       INT NOT NULL DEFAULT 0,
    impu_diario        BOOLEAN NOT NULL DEFAULT TRUE,
    fecha_ult_cierre   DATETIME NOT NULL,
    fecha_hotelera     DATETIME NOT NULL,
    acceso_operacional BOOLEAN NOT NULL DEFAULT TRUE,
    prod_fag_1dia      BOOLEAN NOT NULL DEFAULT FALSE,
    nrofact_ext        BOOLEAN NOT NULL DEFAULT FALSE,
    boleta_factura     BOOLEAN NOT NULL DEFAULT FALSE,
    dega_nu_show       BOOLEAN NOT NULL DEFAULT FALSE,
    dega_caduco        BOOLEAN NOT NULL DEFAULT FALSE,
    recibo_paid_out    BOOLEAN NOT NULL DEFAULT FALSE,
    recibo_dega        BOOLEAN NOT NULL DEFAULT FALSE,
    recibo_cange       BOOLEAN NOT NULL DEFAULT FALSE,
    lina_cfag          BOOLEAN NOT NULL DEFAULT FALSE,
    consec_reserva     INT NOT NULL DEFAULT 0,
    default_nac        INT NOT NULL DEFAULT 0,
    consec_rooming     INT NOT NULL DEFAULT 0,
    imprimir_res_conf  BOOLEAN NOT NULL DEFAULT FALSE,
    max_cheques        INT NOT NULL DEFAULT 3,
    libro              VARCHAR(10) NOT NULL DEFAULT 'G',
    asto_automatico    BOOLEAN NOT NULL DEFAULT FALSE,
    mantenimiento      BOOLEAN NOT NULL DEFAULT TRUE,
    id_ralo            INT NOT NULL DEFAULT 0,
    numero_tcf         INT NOT NULL DEFAULT 1,
    procesa_llamada    BOOLEAN NOT NULL DEFAULT TRUE,
    integra_asiento    BOOLEAN NOT NULL DEFAULT FALSE,
    consec_cierre      INT NOT NULL DEFAULT 1,
    dias_cierre        INT NOT NULL DEFAULT 365,
    consec_dega        INT NOT NULL DEFAULT 1,
    prefijo_dega       VARCHAR(10) NOT NULL DEFAULT 'DG',
    prefijo_dapt       VARCHAR(10) NOT NULL DEFAULT 'DA',
    consec_dapt        INT NOT NULL DEFAULT 1,
    recibo_dapt        BOOLEAN NOT NULL DEFAULT FALSE,
    impr_cierre        BOOLEAN NOT NULL DEFAULT TRUE,
    prt_name           VARCHAR(500) NOT NULL DEFAULT '',
    limpia_sucia       BOOLEAN NOT NULL DEFAULT FALSE,
    lineas_facturas    INT NOT NULL DEFAULT 255,
    copias_factura     INT NOT NULL DEFAULT 1,
    tarjeta_registro   BOOLEAN NOT NULL DEFAULT FALSE,
    consec_cdivisa     INT NOT NULL DEFAULT 1,
    dia_in_out         BOOLEAN NOT NULL DEFAULT FALSE,
    cerrando           BOOLEAN NOT NULL DEFAULT FALSE,
    cheque_factura     SMALLINT NOT NULL DEFAULT 0,
    contabil           SMALLINT NOT NULL DEFAULT 0,
    pventa             SMALLINT NOT NULL DEFAULT 0,
    rese_precio_medio  BOOLEAN NOT NULL DEFAULT FALSE,
    auto_prorroga      BOOLEAN NOT NULL DEFAULT FALSE,
    DirBK              VARCHAR(255) NOT NULL DEFAULT '',
    id_multabl         INT NOT NULL DEFAULT 0,
    teldestino         INT NOT NULL DEFAULT 0,
    telorigen          INT NOT NULL DEFAULT 0,
    chadestino         INT NOT NULL DEFAULT 0,
    chaorigen          INT NOT NULL DEFAULT 0,
    cier_password      VARCHAR(31) NOT NULL DEFAULT '',
    tarj_reg_1lin      BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE TABLE HOTESWCO (
    id_swco             INT NOT NULL PRIMARY KEY,
    tiempo_sesion       INT NOT NULL DEFAULT 60,
    impresora_sys       VARCHAR(500) NOT NULL DEFAULT '',
    impresora_sys_cheq  VARCHAR(500) NOT NULL DEFAULT '',
    impresora_sys_fact  VARCHAR(500) NOT NULL DEFAULT '',
    impresora_sys_rec   VARCHAR(500) NOT NULL DEFAULT '',
    impresion_dir_fact  BOOLEAN NOT NULL DEFAULT FALSE
);
