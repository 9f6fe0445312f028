-- Hotel database (seven_hotel), area F3: the tables of other areas that F3's queries read (rooming
-- lists, prices, histories, client search), created here only when their owner's file has not made
-- them, each as its owner wrote it. Settings (hotel_1_*) and F2 load before this file, so their
-- definitions win. F4 (stays) and F5 (folios, prepayments) load after it and create their tables
-- without IF NOT EXISTS: their part below goes (or this whole file, once every owner is in) when
-- their files are merged.

-- S1: currencies, nationalities, regimes, room uses, rooms.

-- S2: companies, billing services, agency services, prepayment links.

-- S3: contracts, the periods of the seasons, a contract's night prices per room use and period,
-- its release days per period.

-- F2: reservations, their lines and payment terms, groups.

-- F4 (loads after this file): stays and their guests, origins, room changes.

CREATE TABLE IF NOT EXISTS HOTEFACE (
    id_face        INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    adosada_a      INT NOT NULL DEFAULT 0,
    id_dega        INT NOT NULL DEFAULT 0,
    id_mone        INT NOT NULL DEFAULT 0,
    id_faca        INT NOT NULL DEFAULT 0,
    id_grup        INT NOT NULL DEFAULT 0,
    id_habi        INT NOT NULL DEFAULT 0,
    id_dcto        INT NOT NULL DEFAULT 0,
    id_cont        INT NOT NULL DEFAULT 0,
    id_ralo        INT NOT NULL DEFAULT 0,
    id_uhab        INT NOT NULL DEFAULT 0,
    fecha_ent      DATETIME NOT NULL,
    fecha_sal      DATETIME NOT NULL,
    precio         DECIMAL(19,4) NOT NULL DEFAULT 0,
    observaciones  VARCHAR(1000) NOT NULL DEFAULT '',
    vip            BOOLEAN NOT NULL DEFAULT FALSE,
    referencia     VARCHAR(40) NOT NULL DEFAULT '',
    tar_cred       VARCHAR(30) NOT NULL DEFAULT '',
    sin_equip      BOOLEAN NOT NULL DEFAULT FALSE,
    credito        BOOLEAN NOT NULL DEFAULT FALSE,
    id_room        INT NOT NULL DEFAULT 0,
    id_rese        INT NOT NULL DEFAULT 0,
    id_vuel        INT NOT NULL DEFAULT 0,
    id_origen      SMALLINT NOT NULL DEFAULT 0,
    id_venta       INT NOT NULL DEFAULT 0,
    id_oper        INT NOT NULL DEFAULT 0,
    CambiaPrecio   BOOLEAN NOT NULL DEFAULT FALSE,
    check_out      BOOLEAN NOT NULL DEFAULT FALSE,
    eliminado      BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hoteface_habi (id_habi),
    KEY ix_hoteface_rese (id_rese)
);

CREATE TABLE IF NOT EXISTS HOTEFACN (
    id_facn      INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_face      INT NOT NULL,
    nombre       VARCHAR(100) NOT NULL DEFAULT '',
    id_naci      INT NOT NULL DEFAULT 0,
    id_cardex    INT NOT NULL DEFAULT 0,
    dni_cif      VARCHAR(30) NOT NULL DEFAULT '',
    adulto       BOOLEAN NOT NULL DEFAULT TRUE,
    sexo         BOOLEAN NOT NULL DEFAULT FALSE,
    fecha_nac    DATETIME NULL,
    localidad    VARCHAR(50) NOT NULL DEFAULT '',
    ciudad       VARCHAR(50) NOT NULL DEFAULT '',
    direccion    VARCHAR(255) NOT NULL DEFAULT '',
    zip_code     VARCHAR(15) NOT NULL DEFAULT '',
    provincia    VARCHAR(50) NOT NULL DEFAULT '',
    tipo_doc     BOOLEAN NOT NULL DEFAULT FALSE,
    venc_pas     DATETIME NULL,
    fecha_ent    DATETIME NOT NULL,
    fecha_sal    DATETIME NOT NULL,
    eliminado    BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotefacn_face (id_face)
);

CREATE TABLE IF NOT EXISTS HOTEORIGEN (
    id_origen    SMALLINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Desc_Origen  VARCHAR(30) NOT NULL DEFAULT '',
    eliminado    BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE TABLE IF NOT EXISTS HOTECAMB (
    id_camb         INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_face         INT NOT NULL,
    fecha_cambio    DATETIME NOT NULL,
    id_habi_ori     INT NOT NULL DEFAULT 0,
    id_habi_des     INT NOT NULL DEFAULT 0,
    id_uhab_ori     INT NOT NULL DEFAULT 0,
    id_uhab_des     INT NOT NULL DEFAULT 0,
    precio_ori      DECIMAL(19,4) NOT NULL DEFAULT 0,
    precio_des      DECIMAL(19,4) NOT NULL DEFAULT 0,
    motivo          VARCHAR(255) NOT NULL DEFAULT '',
    id_oper         INT NOT NULL DEFAULT 0,
    fecha_hotelera  DATETIME NOT NULL,
    KEY ix_hotecamb_face (id_face),
    KEY ix_hotecamb_fecha (fecha_hotelera)
);

-- F5 (loads after this file): external folios, folios, folio lines, charges moved between folios,
-- closed folios, prepayments.

