-- Hotel database (seven_hotel): check-ins (stays) and the hotel operation on them
-- (Seven.Front.Data's Access.CheckIn.cs). Every query is plain SQL text in the C#; no procedure is needed.
--   HOTEFACE    stays (OHCheckIn). A stay is in the house while eliminado = FALSE (a cancelled
--               check-in is eliminado) and check_out = FALSE; check_out turns TRUE when the guest
--               leaves. id_rese / id_room are the reservation / rooming list it came from (the
--               rooming line keeps the stay in HOTEROOL.id_face); adosada_a is the stay this one
--               is adjoined to.
--   HOTEFACN    guests of a stay (OHHuesped).
--   HOTEORIGEN  origins of a booking (GetOrigenes): a fixed list that nothing writes.
--   HOTECAMB    room changes of a stay (PutOHCambioHabitacion), with the hotel date they were made on.
--   HOTELINC    automatic charges of a folio (OHCargoAutomatico): cantidad_linc of service price
--               id_pre0 at precio_linc each night from fecha_desde to fecha_hasta.
--   HOTEREDI    charge redirections (OHRedirCargo): the charges of service price id_pre0 posted to
--               stay id_face go to its folio id_fact.
--   HOTEFORD    room blocks, out of order (BloqueoHabitacion), fecha_desde to fecha_hasta both included.
-- Deleted rows stay with eliminado = TRUE.

CREATE TABLE HOTEFACE (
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

CREATE TABLE HOTEFACN (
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

CREATE TABLE HOTEORIGEN (
    id_origen    SMALLINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Desc_Origen  VARCHAR(30) NOT NULL DEFAULT '',
    eliminado    BOOLEAN NOT NULL DEFAULT FALSE
);
INSERT INTO HOTEORIGEN (id_origen, Desc_Origen) VALUES
    (1, 'Directo'), (2, 'Teléfono'), (3, 'Correo electrónico'), (4, 'Internet'), (5, 'Agencia');

CREATE TABLE HOTECAMB (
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

CREATE TABLE HOTELINC (
    id_linc        INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_fact        INT NOT NULL,
    fecha_desde    DATETIME NOT NULL,
    fecha_hasta    DATETIME NOT NULL,
    cantidad_linc  SMALLINT NOT NULL DEFAULT 1,
    id_pre0        INT NOT NULL DEFAULT 0,
    precio_linc    DECIMAL(19,4) NOT NULL DEFAULT 0,
    eliminado      BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotelinc_fact (id_fact)
);

CREATE TABLE HOTEREDI (
    id_redi    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_face    INT NOT NULL,
    id_pre0    INT NOT NULL,
    id_fact    INT NOT NULL,
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE,
    UNIQUE KEY ux_hoteredi (id_face, id_pre0)
);

CREATE TABLE HOTEFORD (
    id_ford        INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_habi        INT NOT NULL,
    fecha_desde    DATETIME NOT NULL,
    fecha_hasta    DATETIME NOT NULL,
    observaciones  VARCHAR(255) NOT NULL DEFAULT '',
    eliminado      BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hoteford_habi (id_habi)
);
