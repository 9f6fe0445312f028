-- Hotel database (seven_hotel): reservations, their room lines, charges and payment terms,
-- groups, guest messages and room pre-assignments.
--   HOTERESE  reservation header (Reserva); nro_reserva comes from HOTETABL.consec_reserva.
--             id_estado, shared with the rooming lines (HOTEROOL): 1 solicitada, 2 confirmada,
--             3 lista de espera, 4 anulada, 5 check-in, 6 pasada a rooming, 7 traslado, 8 no show.
--             fecha_anulada / oper_anulada are set when it is cancelled, motivo is the reason of the
--             last change; id_room is the rooming list made from it (Reserva2Rooming).
--   HOTELRES  room lines of a reservation (ReservaDetalle): cant_habi rooms of one use and regime at
--             precio_hab a night, for the header's dates; id_habi is the room assigned to the line.
--   HOTEREAU  direct charges of a line (ReservaCargoDirecto, billing concepts of HOTECON0).
--   HOTEREAG  agency charges of a line (ReservaCargoAgencia, agency services of HOTECFAG).
--   HOTEREGA  payment terms of a reservation (ReservaPlazo).
--   HOTEGRUP  groups (Grupo), named by the rooming lists and check-ins.
--   HOTEMENS  messages for an in-house guest (Mensaje), id_face being the stay.
--   HOTESEPA  room pre-assignments (PreasignacionHabitacion): a room kept for a name and dates.
--   HOTEENVI  the e-mails sent (SendReservas tipo 1 id_elem = id_rese, SendRoomings tipo 0 id_room).
-- Deleted rows stay with eliminado = TRUE; the lists show them only when asked to (Eliminado TRUE
-- gives every row).
-- Read from other areas, not repeated here: the Settings catalogs, seasons and contracts (HOTEUHAB, HOTETHAB, HOTEHABI,
-- HOTERALO, HOTECARDEX, HOTECON0, HOTEPRE0, HOTECFAG, HOTECONT, HOTEPERI, HOTEPERI_PLAZO, HOTECONH,
-- HOTECONH_DET, HOTECCON, HOTECCON_DET, HOTECREL, HOTECUAL), the management's ConfiguracionUsuario, the rooming
-- tables (HOTEROOM, HOTEROOL, HOTEROON, HOTERLAU, HOTERLAG, HOTEROGA) and the check-in's origins (HOTEORIGEN).

CREATE TABLE HOTERESE (
    id_rese        INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    nro_reserva    INT NOT NULL DEFAULT 0,
    id_cardex      INT NOT NULL DEFAULT 0,
    id_dega        INT NOT NULL DEFAULT 0,
    id_cont        INT NOT NULL DEFAULT 0,
    id_dcto        INT NOT NULL DEFAULT 0,
    id_estado      SMALLINT NOT NULL DEFAULT 1,
    id_vuelent     SMALLINT NOT NULL DEFAULT 0,
    id_vuelsal     SMALLINT NOT NULL DEFAULT 0,
    fecha_ent      DATETIME NOT NULL,
    fecha_sal      DATETIME NOT NULL,
    nombre         VARCHAR(50) NOT NULL DEFAULT '',
    nomb_reserv    VARCHAR(50) NOT NULL DEFAULT '',
    observaciones  VARCHAR(1000) NOT NULL DEFAULT '',
    telef_reserv   VARCHAR(50) NOT NULL DEFAULT '',
    fecha_reserv   DATETIME NOT NULL,
    referencia     VARCHAR(40) NOT NULL DEFAULT '',
    tar_cred       VARCHAR(30) NOT NULL DEFAULT '',
    id_naci        INT NOT NULL DEFAULT 0,
    vip            BOOLEAN NOT NULL DEFAULT FALSE,
    fecha_anulada  DATETIME NOT NULL DEFAULT '1900-01-01',
    oper_anulada   INT NOT NULL DEFAULT 0,
    motivo         VARCHAR(255) NOT NULL DEFAULT '',
    id_origen      SMALLINT NOT NULL DEFAULT 0,
    email          VARCHAR(100) NOT NULL DEFAULT '',
    fecha_expTC    DATETIME NOT NULL DEFAULT '1900-01-01',
    id_venta       INT NOT NULL DEFAULT 0,
    id_oper        INT NOT NULL DEFAULT 0,
    Id_Cardex2     INT NOT NULL DEFAULT 0,
    KActivo        BOOLEAN NOT NULL DEFAULT FALSE,
    PerfilUso      SMALLINT NOT NULL DEFAULT 0,
    id_room        INT NOT NULL DEFAULT 0,
    eliminado      BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hoterese_nro (nro_reserva),
    KEY ix_hoterese_ent (fecha_ent)
);

CREATE TABLE HOTELRES (
    id_lres     INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_rese     INT NOT NULL,
    id_uhab     SMALLINT NOT NULL DEFAULT 0,
    id_ralo     SMALLINT NOT NULL DEFAULT 0,
    cant_habi   INT NOT NULL DEFAULT 1,
    precio_hab  DECIMAL(19,4) NOT NULL DEFAULT 0,
    id_habi     INT NOT NULL DEFAULT 0,
    eliminado   BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotelres_rese (id_rese)
);

CREATE TABLE HOTEREAU (
    id_reau      INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_lres      INT NOT NULL,
    id_con0      INT NOT NULL DEFAULT 0,
    fecha_desde  DATETIME NOT NULL,
    fecha_hasta  DATETIME NOT NULL,
    cantidad     SMALLINT NOT NULL DEFAULT 1,
    precio       DECIMAL(19,4) NOT NULL DEFAULT 0,
    Id_Ralo      INT NOT NULL DEFAULT 0,
    eliminado    BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotereau_lres (id_lres)
);

CREATE TABLE HOTEREAG (
    id_reag      INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_lres      INT NOT NULL,
    id_cfag      INT NOT NULL DEFAULT 0,
    fecha_desde  DATETIME NOT NULL,
    fecha_hasta  DATETIME NOT NULL,
    cantidad     SMALLINT NOT NULL DEFAULT 1,
    precio       DECIMAL(19,4) NOT NULL DEFAULT 0,
    Id_Ralo      INT NOT NULL DEFAULT 0,
    eliminado    BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotereag_lres (id_lres)
);

CREATE TABLE HOTEREGA (
    id_rega      INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_rese      INT NOT NULL,
    fecha_plazo  DATETIME NOT NULL,
    importe      DECIMAL(19,4) NOT NULL DEFAULT 0,
    eliminado    BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hoterega_rese (id_rese)
);

CREATE TABLE HOTEGRUP (
    id_grup    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    desc_grup  VARCHAR(50) NOT NULL DEFAULT '',
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE TABLE HOTEMENS (
    id_mens      INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_face      INT NOT NULL,
    de           VARCHAR(60) NOT NULL DEFAULT '',
    texto        VARCHAR(1000) NOT NULL DEFAULT '',
    responder_a  VARCHAR(60) NOT NULL DEFAULT '',
    fecha_hora   DATETIME NOT NULL,
    id_oper      INT NOT NULL DEFAULT 0,
    id_oper_mod  INT NOT NULL DEFAULT 0,
    id_oper_eli  INT NOT NULL DEFAULT 0,
    eliminado    BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotemens_face (id_face)
);

CREATE TABLE HOTESEPA (
    id_sepa    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_habi    INT NOT NULL,
    fecha_ent  DATETIME NOT NULL,
    fecha_sal  DATETIME NOT NULL,
    nombre     VARCHAR(50) NOT NULL DEFAULT '',
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hotesepa_habi (id_habi)
);

CREATE TABLE HOTEENVI (
    id_envi      INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    tipo         INT NOT NULL,
    id_elem      INT NOT NULL,
    email        VARCHAR(100) NOT NULL DEFAULT '',
    fecha_envio  DATETIME NOT NULL,
    id_oper      INT NOT NULL DEFAULT 0,
    KEY ix_hoteenvi_elem (tipo, id_elem)
);
