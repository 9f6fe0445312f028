-- Hotel database (seven_hotel): the Front's statistics and listings (Seven.Front.Data's Access.Estadisticas.cs).
-- Every listing is plain SQL text in the C#, computed from the rows the other areas store; this file
-- holds the two statistics layouts the Front saves.
--   ESTALIST  category statistics (EstadisticaCategoria): the category of ESTADIAR it sums (tipo)
--             and, per dimension, whether it is used (usa...), negated (...not) and its grouping
--             order (orden_..., 0 = not grouped). The flags are numbers: Logica reads them with
--             int.Parse; eliminado is BOOLEAN (bool.Parse).
--   ESTALIDE  the ids each used dimension keeps: lista 'UHAB' room uses, 'CONT' contracts, 'NACI'
--             nationalities, 'RALO' regimes, 'MONE' currencies, 'MERC' markets, 'AGEN' companies,
--             'PAIS' countries (the contract's country, HOTECONT.id_naci).
--   ESTACLIS  composition statistics (EstadisticaComposicion): a titled report text that names the
--             compositions (ESTACOMP.codigo) whose values EstadisticasComposicionesWrapper gives.
-- Deleted rows stay with eliminado = TRUE.

CREATE TABLE ESTALIST (
    id_list     INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    titulo      VARCHAR(60) NOT NULL DEFAULT '',
    tipo        INT NOT NULL DEFAULT 0,
    usauhab     SMALLINT NOT NULL DEFAULT 0,
    uhabnot     SMALLINT NOT NULL DEFAULT 0,
    usacont     SMALLINT NOT NULL DEFAULT 0,
    contnot     SMALLINT NOT NULL DEFAULT 0,
    usanaci     SMALLINT NOT NULL DEFAULT 0,
    nacinot     SMALLINT NOT NULL DEFAULT 0,
    usaralo     SMALLINT NOT NULL DEFAULT 0,
    ralonot     SMALLINT NOT NULL DEFAULT 0,
    usamone     SMALLINT NOT NULL DEFAULT 0,
    monenot     SMALLINT NOT NULL DEFAULT 0,
    usamerc     SMALLINT NOT NULL DEFAULT 0,
    usaagen     SMALLINT NOT NULL DEFAULT 0,
    usapais     SMALLINT NOT NULL DEFAULT 0,
    orden_uhab  SMALLINT NOT NULL DEFAULT 0,
    orden_naci  SMALLINT NOT NULL DEFAULT 0,
    orden_cont  SMALLINT NOT NULL DEFAULT 0,
    orden_ralo  SMALLINT NOT NULL DEFAULT 0,
    orden_mone  SMALLINT NOT NULL DEFAULT 0,
    cierre      SMALLINT NOT NULL DEFAULT 0,
    bmulti      SMALLINT NOT NULL DEFAULT 0,
    eliminado   BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE TABLE ESTALIDE (
    id_list  INT NOT NULL,
    lista    CHAR(4) NOT NULL,
    id_elem  INT NOT NULL,
    PRIMARY KEY (id_list, lista, id_elem)
);

CREATE TABLE ESTACLIS (
    id_clist   INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    titulo     VARCHAR(60) NOT NULL DEFAULT '',
    report     TEXT NULL,
    cierre     BOOLEAN NOT NULL DEFAULT FALSE,
    bmulti     BOOLEAN NOT NULL DEFAULT FALSE,
    eliminado  BOOLEAN NOT NULL DEFAULT FALSE
);
