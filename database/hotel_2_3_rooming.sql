-- Hotel database (seven_hotel): guest and company profiles (cardex), rooming lists.
--   HOTEROOM    rooming list header (Rooming); nro_rooming comes from HOTETABL.consec_rooming.
--   HOTEROOL    rooming list lines, one room each (RoomingDetalle). id_estado, shared with the
--               reservations: 1 solicitada, 2 confirmada, 3 lista de espera, 4 anulada, 5 check-in,
--               6 pasada a rooming, 7 traslado, 8 no show. id_face is the check-in made from the line.
--   HOTEROON    guests of a line (RoomingHuesped).
--   HOTERLAU    direct charges of a line (RoomingCargoDirecto, concepts of HOTECON0).
--   HOTERLAG    agency charges of a line (RoomingCargoAgencia, services of HOTECFAG).
--   HOTEROGA    payment deadlines of a list (RoomingPlazo).
-- Deleted rows stay with eliminado = TRUE.

CREATE TABLE HOTEROOM (
    id_room        INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_dega        INT NOT NULL DEFAULT 0,
    id_grup        INT NOT NULL DEFAULT 0,
    id_cont        INT NOT NULL DEFAULT 0,
    id_origen      SMALLINT NOT NULL DEFAULT 0,
    referencia     VARCHAR(30) NOT NULL DEFAULT '',
    nro_rooming    INT NOT NULL DEFAULT 0,
    fecha_rooming  DATETIME NOT NULL,
    id_venta       INT NOT NULL DEFAULT 0,
    id_oper        INT NOT NULL DEFAULT 0,
    Id_Cardex2     INT NOT NULL DEFAULT 0,
    KActivo        BOOLEAN NOT NULL DEFAULT FALSE,
    eliminado      BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hoteroom_nro (nro_rooming)
);

CREATE TABLE HOTEROOL (
    id_rool        INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_room        INT NOT NULL,
    fecha_ent      DATETIME NOT NULL,
    fecha_sal      DATETIME NOT NULL,
    id_uhab        SMALLINT NOT NULL DEFAULT 0,
    id_ralo        SMALLINT NOT NULL DEFAULT 0,
    id_habi        INT NOT NULL DEFAULT 0,
    precio         DOUBLE NOT NULL DEFAULT 0,
    id_estado      SMALLINT NOT NULL DEFAULT 1,
    id_vuelsal     SMALLINT NOT NULL DEFAULT 0,
    observaciones  VARCHAR(255) NOT NULL DEFAULT '',
    referencia     VARCHAR(30) NOT NULL DEFAULT '',
    id_vuelent     SMALLINT NOT NULL DEFAULT 0,
    id_face        INT NOT NULL DEFAULT 0,
    eliminado      BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hoterool_room (id_room)
);

CREATE TABLE HOTEROON (
    id_roon    INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_rool    INT NOT NULL,
    nombre     VARCHAR(60) NOT NULL DEFAULT '',
    adulto     BOOLEAN NOT NULL DEFAULT TRUE,
    id_naci    INT NOT NULL DEFAULT 0,
    id_cardex  INT NOT NULL DEFAULT 0,
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hoteroon_rool (id_rool)
);

CREATE TABLE HOTERLAU (
    id_rlau      INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_rool      INT NOT NULL,
    id_con0      INT NOT NULL DEFAULT 0,
    fecha_desde  DATETIME NOT NULL,
    fecha_hasta  DATETIME NOT NULL,
    cantidad     SMALLINT NOT NULL DEFAULT 1,
    precio       DOUBLE NOT NULL DEFAULT 0,
    Id_Ralo      INT NOT NULL DEFAULT 0,
    eliminado    BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hoterlau_rool (id_rool)
);

CREATE TABLE HOTERLAG (
    id_rlag      INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_rool      INT NOT NULL,
    id_cfag      INT NOT NULL DEFAULT 0,
    fecha_desde  DATETIME NOT NULL,
    fecha_hasta  DATETIME NOT NULL,
    cantidad     SMALLINT NOT NULL DEFAULT 1,
    precio       DOUBLE NOT NULL DEFAULT 0,
    Id_Ralo      INT NOT NULL DEFAULT 0,
    eliminado    BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hoterlag_rool (id_rool)
);

CREATE TABLE HOTEROGA (
    id_roga      INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    id_room      INT NOT NULL,
    fecha_plazo  DATETIME NOT NULL,
    importe      DOUBLE NOT NULL DEFAULT 0,
    eliminado    BOOLEAN NOT NULL DEFAULT FALSE,
    KEY ix_hoteroga_room (id_room)
);
