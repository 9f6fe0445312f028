/*
 * Reads and writes the night-audit side of the front desk through SQL Server: room cleanliness,
 * housekeeping discrepancy sheets, maid range assignments, the pre-audit run and the day close.
 * Reads go through FoliosBD.Consulta or ConsultaDS. Writes go through FoliosBD.Escribir with an
 * option code and log a line with External.PutSevenManLogSheet on the same connection and
 * transaction. Queries that need the current hotel date write it as '@D ' and let
 * ComandoDiaHotelero splice in FoliosBD.DiaHotelero, while the close passes @D as a real
 * parameter, so the same EnCasaNocheD text serves both ways. CIERAuditoriaNocturna holds
 * HOTETABL.cerrando as a lock and calls CIERCerrarDia once per day, each call reading the hotel
 * date the previous one advanced.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Objects;

namespace Seven.Front.Data
{
    // Preauditoría (HOTEZPRE), auditoría nocturna y su historia (HOTEZEJE, HOTEZEJD), estado de las
    // habitaciones (HOTEHABI.limpia), discrepancias de ama de llaves (HOTEDISC) y distribución de
    // camareras (HOTERACA). Tablas en database/hotel_2_7_auditoria.sql, que describe también lo que
    // hace el cierre de un día y las cifras que escribe en ESTADIAR.
    // Opciones: 107001 auditoría nocturna, 107002 preauditoría, 107003 estado de las habitaciones,
    // 107004 discrepancias, 107005 distribución de camareras.
    public partial class Access
    {
        // Una estancia está en la casa la noche @D si vive, no salió y entró ese día o antes.
        private const string EnCasaNocheD = FoliosBD.EnCasa + "AND CAST(e.fecha_ent AS DATE) <= @D ";

        // @D es la fecha hotelera en curso.
        private static SqlCommand ComandoDiaHotelero(string sql)
        {
            // Only the exact text '@D ' with a trailing space is replaced, so a query must follow
            // the marker with a space; '@D)' or '@D1' are left as they are and would need a real
            // parameter. EnCasaNocheD ends in '@D ' for this reason. The marker becomes whatever
            // SQL text FoliosBD.DiaHotelero holds, so commands built here carry no @D parameter.
            return new SqlCommand(sql.Replace("@D ", FoliosBD.DiaHotelero + " "));
        }

        // Los procesos de la auditoría con la configuración de su reporte; para completar con WHERE.
        private const string ProcesosAuditoria = "SELECT z.id_zcfg, z.activa, z.desc_opc, z.orden_ejec, z.sistema, z.obligatoria, z.reporte, z.codigo_opc, z.imprime, z.copias, z.config_form, " +
                                          " ISNULL(r.configuracion, '') AS configuracion, ISNULL(z.command_line, '') AS command_line " +
                                          "FROM HOTEZCFG z LEFT JOIN HOTEZREP r ON r.id_zcfg = z.id_zcfg ";

        #region Configuración de la Auditoria
        /// <summary>
        /// Procesos de la auditoría nocturna en su orden, con la configuración de su reporte: el
        /// proceso elemento.id_zcfg, o todos con 0. Los procesos se borran de verdad, así que
        /// Eliminado no filtra.
        /// </summary>
        public static DataTable GetConfigAuditoria(ConfigAuditoria elemento, bool Eliminado, Identidad iden)
        {
            // Passing id_zcfg 0 returns every process; any other value returns only that process's
            // rows. Ties on orden_ejec fall back to id_zcfg so the order is stable between calls.
            SqlCommand cmd = new SqlCommand(ProcesosAuditoria + "WHERE (@id_zcfg = 0 OR z.id_zcfg = @id_zcfg) ORDER BY z.orden_ejec, z.id_zcfg");
            cmd.Parameters.Add("@id_zcfg", SqlDbType.Int).Value = elemento.id_zcfg;
            return FoliosBD.Consulta(cmd, iden);
        }
        #endregion

        #region Estado de las Habitaciones
        /// <summary>
        /// Las habitaciones vivas con su estado: ocupada (una estancia en la casa), bloqueada (fuera
        /// de orden en la fecha hotelera), limpia. estado: 1 libre limpia, 2 libre sucia, 3 ocupada
        /// limpia, 4 ocupada sucia, 5 bloqueada. Modo 0 todas, 1 ocupadas, 2 libres, 3 bloqueadas;
        /// FilEstado 0 todas, 1 limpias, 2 sucias; Agrup las ordena por piso (grupo).
        /// </summary>
        public static DataTable GetEstadoHabitaciones(int Modo, int FilEstado, bool Agrup, Identidad iden)
        {
            // The inner select s yields one row per live room with three flags, and the outer
            // select derives estado and desc_estado from them. Blocked wins only when the room is
            // free: ocupada 0, bloqueada 1, limpia 1 gives 5 'Bloqueada', but ocupada 1, bloqueada
            // 1, limpia 0 gives 4 'Ocupada sucia'. The stay join takes the lowest in-house
            // id_face, so a room with two stays still yields one row. Modo 2 leaves out blocked
            // rooms, while Modo 3 keeps blocked rooms that are occupied. With Agrup false the
            // first sort key is '' for every row, leaving the sort by habitacion.
            SqlCommand cmd = ComandoDiaHotelero(
                "SELECT s.*, CASE WHEN s.ocupada = 0 AND s.bloqueada = 1 THEN 5 WHEN s.ocupada = 1 THEN CASE WHEN s.limpia = 1 THEN 3 ELSE 4 END WHEN s.limpia = 1 THEN 1 ELSE 2 END AS estado, " +
                " CASE WHEN s.ocupada = 0 AND s.bloqueada = 1 THEN 'Bloqueada' ELSE CONCAT(CASE WHEN s.ocupada = 1 THEN 'Ocupada' ELSE 'Libre' END, CASE WHEN s.limpia = 1 THEN ' limpia' ELSE ' sucia' END) END AS desc_estado " +
                "FROM (SELECT h.id_habi, h.habitacion, h.grupo, h.id_thab, ISNULL(t.tipo_hab, '') AS tipo_hab, ISNULL(t.desc_t_hab, '') AS desc_t_hab, h.limpia, " +
                "  CASE WHEN e.id_face IS NULL THEN 0 ELSE 1 END AS ocupada, " +
                "  CASE WHEN EXISTS (SELECT 1 FROM HOTEFORD b WHERE b.id_habi = h.id_habi AND b.eliminado = 0 AND CAST(b.fecha_desde AS DATE) <= @D AND CAST(b.fecha_hasta AS DATE) >= @D ) THEN 1 ELSE 0 END AS bloqueada, " +
                "  ISNULL(e.id_face, 0) AS id_face, CASE WHEN e.id_face IS NULL THEN '' ELSE " + FoliosBD.PrimerHuesped + " END AS huesped, e.fecha_ent, e.fecha_sal " +
                " FROM HOTEHABI h LEFT JOIN HOTETHAB t ON t.id_thab = h.id_thab " +
                "  LEFT JOIN HOTEFACE e ON e.id_face = (SELECT MIN(e.id_face) FROM HOTEFACE e WHERE e.id_habi = h.id_habi AND " + EnCasaNocheD + ") " +
                " WHERE h.eliminado = 0) s " +
                "WHERE (@Modo = 0 OR (@Modo = 1 AND s.ocupada = 1) OR (@Modo = 2 AND s.ocupada = 0 AND s.bloqueada = 0) OR (@Modo = 3 AND s.bloqueada = 1)) " +
                " AND (@FilEstado = 0 OR (@FilEstado = 1 AND s.limpia = 1) OR (@FilEstado = 2 AND s.limpia = 0)) " +
                "ORDER BY CASE WHEN @Agrup = 1 THEN s.grupo ELSE '' END, s.habitacion");
            // @D is spliced into the text by ComandoDiaHotelero, so only these three are real
            // parameters.
            cmd.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
            cmd.Parameters.Add("@FilEstado", SqlDbType.Int).Value = FilEstado;
            cmd.Parameters.Add("@Agrup", SqlDbType.Bit).Value = Agrup;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Sets one room clean or dirty under option 107003 and logs the change; returns the
        /// affected row count.
        /// </summary>
        public static int PutEstadoHabitaciones(int id_habi, bool sucia, Identidad iden)
        {
            return FoliosBD.Escribir(107003, iden, (MainLink, trans) =>
            {
                SqlCommand cmd = new SqlCommand("UPDATE HOTEHABI SET limpia = @limpia WHERE id_habi = @id_habi");
                // The caller passes sucia but the column stores limpia, so the flag is inverted:
                // sucia true writes 0.
                cmd.Parameters.Add("@limpia", SqlDbType.Bit).Value = !sucia;
                cmd.Parameters.Add("@id_habi", SqlDbType.Int).Value = id_habi;
                cmd.Connection = MainLink;
                cmd.Transaction = trans;
                // The count is 0 when no room has that id_habi; the log line below is written
                // either way.
                int ret = cmd.ExecuteNonQuery();

                // The log shares the update's connection and transaction.
                External.PutSevenManLogSheet(107003, "Estado de Habitación [" + id_habi + ": " + (sucia ? "Sucia" : "Limpia") + "]", MainLink, trans, iden);
                return ret;
            });
        }

        /// <summary>
        /// Marca limpias todas las habitaciones vivas sucias; devuelve cuántas.
        /// </summary>
        public static int EstadoHabitacionesClean(Identidad iden)
        {
            return FoliosBD.Escribir(107003, iden, (MainLink, trans) =>
            {
                // The limpia = 0 filter makes the affected count equal the rooms that actually
                // changed, which the log line records; deleted rooms keep their flag.
                SqlCommand cmd = new SqlCommand("UPDATE HOTEHABI SET limpia = 1 WHERE eliminado = 0 AND limpia = 0");
                cmd.Connection = MainLink;
                cmd.Transaction = trans;
                int ret = cmd.ExecuteNonQuery();

                External.PutSevenManLogSheet(107003, "Limpiar Habitaciones [" + ret + "]", MainLink, trans, iden);
                return ret;
            });
        }
        #endregion

        #region Discrepancias
        /// <summary>
        /// La hoja de ama de llaves del operador id_oper (0: de todos): por habitación el estado
        /// visto (1 ocupada, 0 libre) y si está limpia, junto a los de recepción (estado_front,
        /// limpia_front); discrepancia 1 cuando no coinciden.
        /// </summary>
        public static DataTable GetDiscrepancias(int id_oper, Identidad iden)
        {
            // estado_front is 1 when any stay is in house on the current hotel date, matching the
            // 1/0 meaning of d.estado. Example: the sheet says 0 (free) and limpia 1 while
            // recepción has a stay in the room and it is clean; estado 0 differs from estado_front
            // 1, so discrepancia is 1. The join with HOTEHABI has no eliminado filter, so sheet
            // rows for deleted rooms still appear.
            SqlCommand cmd = ComandoDiaHotelero(
                "SELECT s.*, CASE WHEN s.estado <> s.estado_front OR s.limpia <> s.limpia_front THEN 1 ELSE 0 END AS discrepancia " +
                "FROM (SELECT d.id_oper, d.id_habi, h.habitacion, d.estado, d.limpia, d.fecha, " +
                "  CASE WHEN EXISTS (SELECT 1 FROM HOTEFACE e WHERE e.id_habi = d.id_habi AND " + EnCasaNocheD + ") THEN 1 ELSE 0 END AS estado_front, h.limpia AS limpia_front " +
                " FROM HOTEDISC d INNER JOIN HOTEHABI h ON h.id_habi = d.id_habi WHERE (@id_oper = 0 OR d.id_oper = @id_oper)) s " +
                "ORDER BY s.habitacion, s.id_oper");
            cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = id_oper;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Guarda lo visto en una habitación (una fila por operador y habitación).
        /// </summary>
        public static int PutDiscrepancias(Discrepancia elemento, Identidad iden)
        {
            return FoliosBD.Escribir(107004, iden, (MainLink, trans) =>
            {
                // Delete then insert in one batch keeps a single row per id_oper and id_habi;
                // saving the same room again replaces the earlier entry and stamps a new server
                // time.
                SqlCommand cmd = new SqlCommand("DELETE FROM HOTEDISC WHERE id_oper = @id_oper AND id_habi = @id_habi; " +
                                                "INSERT INTO HOTEDISC (id_oper, id_habi, estado, limpia, fecha) VALUES (@id_oper, @id_habi, @estado, @limpia, GETDATE())");
                cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = elemento.id_oper;
                cmd.Parameters.Add("@id_habi", SqlDbType.Int).Value = elemento.id_habi;
                cmd.Parameters.Add("@estado", SqlDbType.Int).Value = elemento.estado;
                cmd.Parameters.Add("@limpia", SqlDbType.Bit).Value = elemento.limpia;
                cmd.Connection = MainLink;
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                External.PutSevenManLogSheet(107004, "Discrepancia [" + elemento.id_habi + ": " + elemento.estado + (elemento.limpia ? " limpia" : " sucia") + "]", MainLink, trans, iden);
                // Returns 1 rather than the affected count, which for this batch would add up the
                // delete and the insert.
                return 1;
            });
        }

        /// <summary>
        /// Vacía la hoja de discrepancias; devuelve cuántas filas borró.
        /// </summary>
        public static int DelDiscrepancias(Identidad iden)
        {
            return FoliosBD.Escribir(107004, iden, (MainLink, trans) =>
            {
                // Clears the rows of every operator, not just one; the count goes into the log.
                SqlCommand cmd = new SqlCommand("DELETE FROM HOTEDISC");
                cmd.Connection = MainLink;
                cmd.Transaction = trans;
                int ret = cmd.ExecuteNonQuery();

                External.PutSevenManLogSheet(107004, "Borrar Discrepancias [" + ret + "]", MainLink, trans, iden);
                return ret;
            });
        }
        #endregion

        #region Distribucion de Camareras
        /// <summary>
        /// Las camareras vivas con sus rangos y cuántas habitaciones (y sucias) les tocan. Modo 1:
        /// sólo las que tienen algún rango.
        /// </summary>
        public static DataTable GetDistribucionCamareras(int Modo, Identidad iden)
        {
            // The rg subquery builds each maid's comma list of range codes: grouping by the
            // trimmed code drops duplicates, and MIN of the raw code is the sort key for
            // STRING_AGG. rg has one row per maid, so MAX only satisfies the outer GROUP BY. The
            // outer joins fan out to one row per assignment, range and room, which is why both
            // counts use DISTINCT. Example: range A with rooms 101 and 102 plus range B with 102
            // and 103 gives habitaciones 3, not 4; if only 102 is dirty, sucias is 1.
            SqlCommand cmd = new SqlCommand(
                "SELECT c.id_cama, c.nombre_cama, ISNULL(MAX(rg.rangos), '') AS rangos, " +
                " COUNT(DISTINCT h.id_habi) AS habitaciones, COUNT(DISTINCT CASE WHEN h.limpia = 0 THEN h.id_habi END) AS sucias " +
                "FROM HOTECAMA c LEFT JOIN (SELECT g.id_cama, STRING_AGG(g.codigo_rango, ', ') WITHIN GROUP (ORDER BY g.orden) AS rangos " +
                "  FROM (SELECT a2.id_cama, TRIM(r2.codigo_rango) AS codigo_rango, MIN(r2.codigo_rango) AS orden FROM HOTERACA a2 " +
                "   INNER JOIN HOTERANG r2 ON r2.id_rango = a2.id_rango AND r2.eliminado = 0 WHERE a2.eliminado = 0 " +
                "   GROUP BY a2.id_cama, TRIM(r2.codigo_rango)) g GROUP BY g.id_cama) rg ON rg.id_cama = c.id_cama " +
                " LEFT JOIN HOTERACA a ON a.id_cama = c.id_cama AND a.eliminado = 0 " +
                " LEFT JOIN HOTERANG r ON r.id_rango = a.id_rango AND r.eliminado = 0 " +
                " LEFT JOIN HOTERANGD d ON d.id_rango = r.id_rango LEFT JOIN HOTEHABI h ON h.id_habi = d.id_habi AND h.eliminado = 0 " +
                "WHERE c.eliminado = 0 GROUP BY c.id_cama, c.nombre_cama HAVING (@Modo <> 1 OR COUNT(r.id_rango) > 0) ORDER BY c.nombre_cama");
            // With Modo 1 the HAVING drops maids whose count of live range rows is 0; any other
            // Modo keeps every live maid.
            cmd.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Hoja de trabajo: por camarera, las habitaciones de sus rangos con su estado.
        /// </summary>
        public static DataTable RepDistribucionCamareras(Identidad iden)
        {
            // Inner joins keep only maids with a live assignment to a live range that has live
            // rooms, so maids without work are absent. A room in two ranges of the same maid
            // appears once per range. ocupada uses the current hotel date spliced by
            // ComandoDiaHotelero.
            SqlCommand cmd = ComandoDiaHotelero(
                "SELECT c.id_cama, c.nombre_cama, r.id_rango, r.codigo_rango, r.desc_rango, h.id_habi, h.habitacion, h.grupo, ISNULL(t.tipo_hab, '') AS tipo_hab, h.limpia, " +
                " CASE WHEN EXISTS (SELECT 1 FROM HOTEFACE e WHERE e.id_habi = h.id_habi AND " + EnCasaNocheD + ") THEN 1 ELSE 0 END AS ocupada " +
                "FROM HOTERACA a INNER JOIN HOTECAMA c ON c.id_cama = a.id_cama AND c.eliminado = 0 " +
                " INNER JOIN HOTERANG r ON r.id_rango = a.id_rango AND r.eliminado = 0 INNER JOIN HOTERANGD d ON d.id_rango = r.id_rango " +
                " INNER JOIN HOTEHABI h ON h.id_habi = d.id_habi AND h.eliminado = 0 LEFT JOIN HOTETHAB t ON t.id_thab = h.id_thab " +
                "WHERE a.eliminado = 0 ORDER BY c.nombre_cama, h.habitacion");
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Los rangos asignados (vivos) a la camarera id_cama, con cuántas habitaciones tiene cada uno.
        /// </summary>
        public static DataTable GetDistribucionCamarerasDetalle(int id_cama, Identidad iden)
        {
            // habitaciones counts only live rooms of each range. Because of the a.eliminado = 0
            // filter, the eliminado column returned is always 0.
            SqlCommand cmd = new SqlCommand(
                "SELECT a.id_raca, a.id_cama, a.id_rango, r.codigo_rango, r.desc_rango, " +
                " (SELECT COUNT(*) FROM HOTERANGD d INNER JOIN HOTEHABI h ON h.id_habi = d.id_habi AND h.eliminado = 0 WHERE d.id_rango = a.id_rango) AS habitaciones, a.eliminado " +
                "FROM HOTERACA a INNER JOIN HOTERANG r ON r.id_rango = a.id_rango WHERE a.id_cama = @id_cama AND a.eliminado = 0 ORDER BY r.codigo_rango");
            cmd.Parameters.Add("@id_cama", SqlDbType.SmallInt).Value = id_cama;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Asigna un rango a una camarera (id_raca 0), cambia la asignación o, con eliminado, la
        /// quita. Devuelve el id_raca.
        /// </summary>
        public static int PutDistribucionCamarerasDetalle(DistribucionCamarera elemento, Identidad iden)
        {
            return FoliosBD.Escribir(107005, iden, (MainLink, trans) =>
            {
                // id_raca 0 selects the insert, which returns the new identity; otherwise the
                // update runs and echoes @id_raca, so FoliosBD.Id reads a column named Id either
                // way. Removal is a soft delete: the update writes eliminado and the row stays. An
                // update of an id_raca that matches no row still returns that id.
                SqlCommand cmd = new SqlCommand(elemento.id_raca == 0
                    ? "INSERT INTO HOTERACA (id_cama, id_rango, eliminado) VALUES (@id_cama, @id_rango, @eliminado); SELECT SCOPE_IDENTITY() AS Id"
                    : "UPDATE HOTERACA SET id_cama = @id_cama, id_rango = @id_rango, eliminado = @eliminado WHERE id_raca = @id_raca; SELECT @id_raca AS Id");
                cmd.Parameters.Add("@id_raca", SqlDbType.Int).Value = elemento.id_raca;
                cmd.Parameters.Add("@id_cama", SqlDbType.SmallInt).Value = elemento.id_cama;
                cmd.Parameters.Add("@id_rango", SqlDbType.Int).Value = elemento.id_rango;
                cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                int ret = FoliosBD.Id(cmd, MainLink, trans);

                // eliminado is tested first, so a new row saved with eliminado set is logged as
                // Eliminar.
                string AccAction = elemento.eliminado ? "Eliminar" : elemento.id_raca == 0 ? "Crear" : "Editar";
                External.PutSevenManLogSheet(107005, AccAction + " Distribución de Camareras [" + ret + ": " + elemento.id_cama + " - " + elemento.id_rango + "]", MainLink, trans, iden);
                return ret;
            });
        }
        #endregion

        #region Preauditoria Nocturna
        /// <summary>
        /// Corre la preauditoría de la fecha hotelera y la deja en la historia. Tablas, vacías si
        /// su sección no se pidió: 0 faca facturas de empresas hechas en la fecha, 1 aloj estancias
        /// en la casa con su saldo, 2 pror estancias que debían salir, 3 ford habitaciones bloqueadas
        /// (ocupada si además hay una estancia), 4 spos cheques de puntos de venta (sin tablas en este
        /// proyecto), 5 casa cuentas de la casa con saldo, 6 la corrida guardada. Sin permiso
        /// devuelve null y no guarda nada.
        /// </summary>
        public static DataSet PreauditoriaNocturna(Preauditoria elemento, Identidad iden)
        {
            // ds is assigned only inside the lambda, so it stays null whenever FoliosBD.Escribir
            // does not run it.
            DataSet ds = null;
            FoliosBD.Escribir(107002, iden, (MainLink, trans) =>
            {
                // Six SELECTs in one batch fill Tables 0 to 5 in this order. Each is gated by its
                // own flag, so a section not asked for still yields an empty table with its
                // columns and the positions never shift: aloj false leaves Tables[1] empty and n1
                // becomes 0. saldo sums importe times tasa, rounded to 2 decimals, over live lines
                // with id_hfac 0 on the stay's live folios with folio_ext 0. The last SELECT reads
                // house accounts through folios with folio_ext 1 whose id_face holds the card's
                // id_tarj, and drops accounts whose lines sum to 0.
                SqlCommand cmd = ComandoDiaHotelero(
                    "SELECT f.id_faca, f.referencia, ISNULL(COALESCE(NULLIF(k.nombre_empresa, ''), k.nombre), '') AS cliente, f.fecha_desde, f.fecha_hasta, f.fecha_faca " +
                    "FROM HOTEFACA f LEFT JOIN HOTECARDEX k ON k.id_cardex = f.id_cardex WHERE @faca = 1 AND f.eliminado = 0 AND CAST(f.fecha_faca AS DATE) = @D ORDER BY f.id_faca; " +
                    "SELECT e.id_face, ISNULL(h.habitacion, '') AS habitacion, " + FoliosBD.PrimerHuesped + " AS huesped, e.fecha_ent, e.fecha_sal, e.precio, ISNULL(m.cod_mone, '') AS cod_mone, " +
                    " ISNULL((SELECT ROUND(SUM(l.importe * l.tasa), 2) FROM HOTEFACT x INNER JOIN HOTELINE l ON l.id_fact = x.id_fact AND l.id_hfac = 0 AND l.eliminado = 0 " +
                    "   WHERE x.id_face = e.id_face AND x.folio_ext = 0 AND x.eliminado = 0), 0) AS saldo " +
                    "FROM HOTEFACE e LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi LEFT JOIN SICLAMON m ON m.id_mone = e.id_mone WHERE @aloj = 1 AND " + EnCasaNocheD + "ORDER BY h.habitacion, e.id_face; " +
                    "SELECT e.id_face, ISNULL(h.habitacion, '') AS habitacion, " + FoliosBD.PrimerHuesped + " AS huesped, e.fecha_ent, e.fecha_sal " +
                    "FROM HOTEFACE e LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi WHERE @pror = 1 AND " + EnCasaNocheD + "AND CAST(e.fecha_sal AS DATE) <= @D ORDER BY h.habitacion, e.id_face; " +
                    "SELECT b.id_ford, ISNULL(h.habitacion, '') AS habitacion, b.fecha_desde, b.fecha_hasta, b.observaciones, " +
                    " CASE WHEN EXISTS (SELECT 1 FROM HOTEFACE e WHERE e.id_habi = b.id_habi AND " + EnCasaNocheD + ") THEN 1 ELSE 0 END AS ocupada " +
                    "FROM HOTEFORD b LEFT JOIN HOTEHABI h ON h.id_habi = b.id_habi WHERE @ford = 1 AND b.eliminado = 0 AND CAST(b.fecha_desde AS DATE) <= @D AND CAST(b.fecha_hasta AS DATE) >= @D ORDER BY h.habitacion; " +
                    "SELECT '' AS cod_pvta, 0 AS nro_cheque, '' AS nota, 0 AS importe FROM HOTETABL WHERE 1 = 0; " +
                    "SELECT x.id_tarj, x.num_tarj AS tarjeta, x.nombre_titular AS nombre, f.id_fact, ISNULL(m.cod_mone, '') AS cod_mone, SUM(l.importe) AS saldo " +
                    "FROM HOTETARJ x INNER JOIN HOTETIPO tp ON tp.id_tipo = x.id_tipo AND tp.cuenta_casa = 1 " +
                    " INNER JOIN HOTEFACT f ON f.id_face = x.id_tarj AND f.folio_ext = 1 AND f.eliminado = 0 " +
                    " INNER JOIN HOTELINE l ON l.id_fact = f.id_fact AND l.id_hfac = 0 AND l.eliminado = 0 LEFT JOIN SICLAMON m ON m.id_mone = f.id_mone " +
                    "WHERE @casa = 1 AND x.eliminado = 0 GROUP BY x.id_tarj, x.num_tarj, x.nombre_titular, f.id_fact, m.cod_mone HAVING SUM(l.importe) <> 0 ORDER BY x.num_tarj");
                // The flags are added again for the insert below because that is a new command
                // with its own parameter collection.
                cmd.Parameters.Add("@faca", SqlDbType.Bit).Value = elemento.faca;
                cmd.Parameters.Add("@aloj", SqlDbType.Bit).Value = elemento.aloj;
                cmd.Parameters.Add("@pror", SqlDbType.Bit).Value = elemento.pror;
                cmd.Parameters.Add("@ford", SqlDbType.Bit).Value = elemento.ford;
                cmd.Parameters.Add("@spos", SqlDbType.Bit).Value = elemento.spos;
                cmd.Parameters.Add("@casa", SqlDbType.Bit).Value = elemento.casa;
                cmd.Connection = MainLink;
                cmd.Transaction = trans;
                DataSet secciones = new DataSet();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                // Fill adds one DataTable per result set, in batch order.
                da.Fill(secciones);

                // '@D ' is spliced by ComandoDiaHotelero, so the run is stored under the current
                // hotel date; the trailing SELECT returns the inserted row through SCOPE_IDENTITY.
                cmd = ComandoDiaHotelero("INSERT INTO HOTEZPRE (fecha_hotelera, fecha, id_oper, faca, aloj, pror, ford, spos, casa, n_faca, n_aloj, n_pror, n_ford, n_spos, n_casa) " +
                                "VALUES (@D , GETDATE(), @id_oper, @faca, @aloj, @pror, @ford, @spos, @casa, @n0, @n1, @n2, @n3, @n4, @n5); " +
                                "SELECT * FROM HOTEZPRE WHERE id_zpre = SCOPE_IDENTITY()");
                cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = elemento.id_oper;
                cmd.Parameters.Add("@faca", SqlDbType.Bit).Value = elemento.faca;
                cmd.Parameters.Add("@aloj", SqlDbType.Bit).Value = elemento.aloj;
                cmd.Parameters.Add("@pror", SqlDbType.Bit).Value = elemento.pror;
                cmd.Parameters.Add("@ford", SqlDbType.Bit).Value = elemento.ford;
                cmd.Parameters.Add("@spos", SqlDbType.Bit).Value = elemento.spos;
                cmd.Parameters.Add("@casa", SqlDbType.Bit).Value = elemento.casa;
                // The loop reads exactly six tables, matching the six SELECTs above, and stores
                // each section's row count.
                for (int i = 0; i < 6; i++)
                    cmd.Parameters.Add("@n" + i, SqlDbType.Int).Value = secciones.Tables[i].Rows.Count;
                DataTable corrida = FoliosBD.Tabla(cmd, MainLink, trans);
                // The saved run becomes Tables[6], after the six sections.
                secciones.Tables.Add(corrida);

                // The log takes fecha_hotelera from the stored row, since the command text holds
                // only the spliced expression.
                External.PutSevenManLogSheet(107002, "Preauditoría Nocturna [" + corrida.Rows[0]["fecha_hotelera"] + "]", MainLink, trans, iden);
                ds = secciones;
                return 1;
            });
            return ds;
        }

        /// <summary>
        /// Las preauditorías corridas (todo) o las de la fecha hotelera fecha, la última primero,
        /// con el nombre del operador.
        /// </summary>
        public static DataSet PreauditoriaNocturnaHist(bool todo, DateTime fecha, Identidad iden)
        {
            SqlCommand cmd = new SqlCommand("SELECT p.*, ISNULL(o.nombre, '') AS operador FROM HOTEZPRE p " +
                                            " LEFT JOIN [" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Operador] o ON o.id_oper = p.id_oper " +
                                            "WHERE (@todo = 1 OR CAST(p.fecha_hotelera AS DATE) = CAST(@fecha AS DATE)) ORDER BY p.fecha DESC, p.id_zpre DESC");
            cmd.Parameters.Add("@todo", SqlDbType.Bit).Value = todo;
            cmd.Parameters.Add("@fecha", SqlDbType.DateTime).Value = fecha;
            return FoliosBD.ConsultaDS(cmd, iden);
        }
        #endregion

        #region Cierre
        /// <summary>
        /// Auditoría nocturna: cierra s días seguidos (al menos uno; GetCIERVerificarSeguidos dice
        /// cuántos faltan) y devuelve la nueva fecha hotelera. p es la contraseña del cierre, que se
        /// pide cuando HOTETABL.cier_password tiene una. Con debug corre todo y lo deshace. Devuelve
        /// DateTime.MinValue, sin hacer nada, sin permiso, con otra contraseña o con un cierre en
        /// curso (HOTETABL.cerrando, que queda marcado si un cierre falla a medias).
        /// </summary>
        public static DateTime CIERAuditoriaNocturna(Cierre elemento, int s, string p, Identidad iden)
        {
            try
            {
                // Only 1 lets the close run; 0 sets the error message, and any other result
                // returns DateTime.MinValue without a message.
                int Release = Seguridad.VerficarPermiso(iden.U, 107001);
                DateTime ret = DateTime.MinValue;
                if (Release == 1)
                {
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    // Read without a transaction and before the lock below; id_tabl 1 is the
                    // single configuration row used throughout the close.
                    DataRow cfg = FoliosBD.Tabla(new SqlCommand("SELECT cerrando, cier_password FROM HOTETABL WHERE id_tabl = 1"), MainLink, null).Rows[0];
                    string clave = cfg["cier_password"].ToString().TrimEnd(' ');
                    // An empty stored cier_password skips the check; otherwise the stored value is
                    // compared with Seguridad.PassED of p, both right-trimmed, and a null p is
                    // treated as ''.
                    if (clave != "" && clave != Seguridad.PassED(p ?? "").TrimEnd(' '))
                    {
                        Memoria.Error = "Contraseña de cierre incorrecta";
                        MainLink.Close();
                        return ret;
                    }
                    // The conditional update works as a lock: only the caller that finds cerrando
                    // at 0 gets one affected row. It runs outside the transaction, so other
                    // connections see the flag at once and a later rollback does not undo it.
                    SqlCommand cmd = new SqlCommand("UPDATE HOTETABL SET cerrando = 1 WHERE id_tabl = 1 AND cerrando = 0");
                    cmd.Connection = MainLink;
                    if (cmd.ExecuteNonQuery() != 1)
                    {
                        Memoria.Error = "Hay una auditoría nocturna en curso";
                        MainLink.Close();
                        return ret;
                    }

                    // Every day closed by this call shares this one transaction, so they commit or
                    // roll back together.
                    SqlTransaction trans = MainLink.BeginTransaction();
                    try
                    {
                        // Math.Max makes s of 0 or less close one day. Each CIERCerrarDia reads
                        // the hotel date inside this transaction, sees the date the previous call
                        // advanced, and returns it plus one. Example: hotel date the 10th and s 3
                        // close the 10th, 11th and 12th and return the 13th.
                        for (int i = 0; i < Math.Max(s, 1); i++)
                            ret = CIERCerrarDia(elemento, MainLink, trans, iden);
                        // Con debug se deshace el cierre y cerrando vuelve a 0 fuera de la transacción.
                        if (elemento.debug)
                            trans.Rollback();
                        // Without debug the reset joins the transaction, so the commit clears
                        // cerrando together with the closed days; with debug the transaction is
                        // already rolled back and the reset runs on its own.
                        cmd = new SqlCommand("UPDATE HOTETABL SET cerrando = 0 WHERE id_tabl = 1");
                        cmd.Connection = MainLink;
                        cmd.Transaction = elemento.debug ? null : trans;
                        cmd.ExecuteNonQuery();
                        if (!elemento.debug)
                            trans.Commit();
                        MainLink.Close();
                    }
                    catch
                    {
                        // A failure undoes every day this call closed, since all ran in one
                        // transaction.
                        trans.Rollback();
                        MainLink.Close();
                        throw;
                    }
                }
                else if (Release == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return ret;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// El cierre de la fecha hotelera en curso D (database/hotel_2_7_auditoria.sql lo
        /// describe); devuelve D + 1.
        /// </summary>
        private static DateTime CIERCerrarDia(Cierre elemento, SqlConnection MainLink, SqlTransaction trans, Identidad iden)
        {
            // Read inside the caller's transaction, so a later call in the same loop sees the date
            // and counter the previous call wrote.
            DataRow cfg = FoliosBD.Tabla(new SqlCommand("SELECT CAST(fecha_hotelera AS DATE) AS fecha_hotelera, consec_cierre, auto_prorroga, limpia_sucia FROM HOTETABL WHERE id_tabl = 1"), MainLink, trans).Rows[0];
            // The time part is dropped so D works as a pure date in every comparison below.
            DateTime D = DateTime.Parse(cfg["fecha_hotelera"].ToString()).Date;
            int numero = int.Parse(cfg["consec_cierre"].ToString());

            // No shows, prórrogas.
            SqlCommand cmd = new SqlCommand(
                "UPDATE HOTERESE SET id_estado = 8, motivo = 'No show' WHERE eliminado = 0 AND id_estado IN (1, 2) AND CAST(fecha_ent AS DATE) <= @D " +
                " AND NOT EXISTS (SELECT 1 FROM HOTEFACE e WHERE e.id_rese = HOTERESE.id_rese AND e.eliminado = 0); " +
                "UPDATE HOTEFACN SET fecha_sal = @D1 WHERE @prorroga = 1 AND eliminado = 0 AND CAST(fecha_sal AS DATE) <= @D " +
                " AND EXISTS (SELECT 1 FROM HOTEFACE e WHERE e.id_face = HOTEFACN.id_face AND " + EnCasaNocheD + "AND CAST(e.fecha_sal AS DATE) <= @D); " +
                "UPDATE HOTEFACE SET fecha_sal = @D1 WHERE @prorroga = 1 AND id_face IN (SELECT e.id_face FROM HOTEFACE e WHERE " + EnCasaNocheD + "AND CAST(e.fecha_sal AS DATE) <= @D)");
            // The batch first marks as no show (id_estado 8) each live reservation in state 1 or 2
            // that arrives on or before D and has no stay. With auto_prorroga, in-house stays due
            // out on or before D, and their guests, get fecha_sal D + 1. Guests are updated before
            // stays because their EXISTS test reads the stay's old fecha_sal; extending the stay
            // first would leave the guests unmatched. Here @D is a real parameter, not spliced
            // text.
            cmd.Parameters.Add("@D", SqlDbType.DateTime).Value = D;
            cmd.Parameters.Add("@D1", SqlDbType.DateTime).Value = D.AddDays(1);
            // With auto_prorroga off, @prorroga 0 makes both extension updates match nothing while
            // the no-show update still runs.
            cmd.Parameters.Add("@prorroga", SqlDbType.Bit).Value = bool.Parse(cfg["auto_prorroga"].ToString());
            cmd.Connection = MainLink;
            cmd.Transaction = trans;
            cmd.ExecuteNonQuery();

            // Alojamiento y descuentos de cierre, estancia por estancia.
            List<int> habis = new List<int>();
            // desc_habi lists id_habi values separated by commas or semicolons, blanks skipped:
            // '101, 102;103' gives 101, 102 and 103. A non-numeric entry makes int.Parse throw,
            // and the caller rolls back the whole close.
            foreach (string h in (elemento.desc_habi ?? "").Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                if (h.Trim() != "")
                    habis.Add(int.Parse(h.Trim()));
            // Only in-house stays with a non-zero price are charged. porc_dcto comes from a live,
            // active discount and is 0 otherwise; id_con0 is the room type's service, 0 when the
            // room or type is missing.
            cmd = new SqlCommand("SELECT e.id_face, e.id_habi, e.id_mone, e.precio, ISNULL(t.id_con0, 0) AS id_con0, ISNULL(d.porc_dcto, 0) AS porc_dcto " +
                                 "FROM HOTEFACE e LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi LEFT JOIN HOTETHAB t ON t.id_thab = h.id_thab " +
                                 " LEFT JOIN HOTEDESC d ON d.id_dcto = e.id_dcto AND d.eliminado = 0 AND d.activo = 1 " +
                                 "WHERE " + EnCasaNocheD + "AND e.precio <> 0 ORDER BY e.id_face");
            cmd.Parameters.Add("@D", SqlDbType.DateTime).Value = D;
            foreach (DataRow e in FoliosBD.Tabla(cmd, MainLink, trans).Rows)
            {
                int id_face = int.Parse(e["id_face"].ToString());
                int id_mone = int.Parse(e["id_mone"].ToString());
                double precio = double.Parse(e["precio"].ToString());
                // id_pre0 is 0 when no live price exists for that service in the stay's currency.
                int id_pre0 = CIERPrecio(int.Parse(e["id_con0"].ToString()), id_mone, MainLink, trans);

                // Looks for a live folio that HOTEREDI routes this price to for the stay;
                // r.id_pre0 <> 0 keeps a price of 0 from matching a routing row.
                cmd = new SqlCommand("SELECT ISNULL((SELECT r.id_fact FROM HOTEREDI r INNER JOIN HOTEFACT f ON f.id_fact = r.id_fact AND f.eliminado = 0 " +
                                     " WHERE r.id_face = @id_face AND r.id_pre0 = @id_pre0 AND r.id_pre0 <> 0 AND r.eliminado = 0), 0) AS Id");
                cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = id_face;
                cmd.Parameters.Add("@id_pre0", SqlDbType.Int).Value = id_pre0;
                int id_fact = FoliosBD.Id(cmd, MainLink, trans);
                // With no routing, FoliosBD.ObtenerFolio supplies the stay's folio.
                if (id_fact == 0)
                    id_fact = FoliosBD.ObtenerFolio(id_face, 1, false, 0, MainLink, trans);
                // The room charge is dated D and converted from the stay's currency to the folio's
                // by FoliosBD.Convertir.
                FoliosBD.InsertarLinea(id_fact, id_pre0, int.Parse(e["id_con0"].ToString()), 0, FoliosBD.Convertir(precio, id_mone, id_fact, MainLink, trans), "Alojamiento", 0, false,
                                       false, D, elemento.id_oper, MainLink, trans);

                double descuento = 0;
                // A room listed in desc_habi takes the manual discount and ignores desc_auto.
                // desc_modo 1 makes desc_valor an amount; any other value makes it a percentage.
                // Example: precio 120 and desc_valor 10 give 10 with desc_modo 1 and 12 otherwise.
                // Unlisted stays with desc_auto take porc_dcto: precio 80 and 12.5 give 10.
                if (habis.Contains(int.Parse(e["id_habi"].ToString())))
                    descuento = elemento.desc_modo == 1 ? elemento.desc_valor : precio * elemento.desc_valor / 100;
                else if (elemento.desc_auto)
                    descuento = precio * double.Parse(e["porc_dcto"].ToString()) / 100;
                // Rounded to cents before the test below, so a discount below half a cent is not
                // posted.
                descuento = Math.Round(descuento, 2);
                // Only a positive discount is posted, as a negative line on the same folio, priced
                // through the abono service in the stay's currency.
                if (descuento > 0)
                    FoliosBD.InsertarLinea(id_fact, CIERPrecio(elemento.abon_id_con0, id_mone, MainLink, trans), elemento.abon_id_con0, 0,
                                           -FoliosBD.Convertir(descuento, id_mone, id_fact, MainLink, trans), "Descuento de cierre", 0, false, false, D, elemento.id_oper, MainLink, trans);
            }

            // Cargos automáticos, estado de las habitaciones, cifras del día.
            string estancias = "SELECT e.id_face, e.id_habi, e.adosada_a, e.id_ralo, e.id_mone, e.id_uhab, e.id_cont, e.fecha_ent, e.precio, ISNULL(m.tasa, 1) AS tasa, " +
                               " ISNULL((SELECT TOP 1 n.id_naci" + FoliosBD.HuespedesEstancia + "), 0) AS id_naci " +
                               "FROM HOTEFACE e LEFT JOIN SICLAMON m ON m.id_mone = e.id_mone WHERE " + EnCasaNocheD;
            // ejes are the five axes every per-stay figure is grouped by. estancias is the
            // in-house set with each stay's nationality from the first guest row found, 0 when
            // none, and its currency rate, 1 when the currency is missing.
            string ejes = "s.id_ralo, s.id_mone, s.id_uhab, s.id_cont, s.id_naci";
            // Posts every live automatic charge in HOTELINC whose date range covers D on an
            // in-house stay's internal folio, with importe as quantity times price and the folio
            // currency's rate. With limpia_sucia, rooms holding an in-house stay become dirty.
            // ESTADIAR rows for D are deleted before being written, so closing the same date again
            // replaces its figures instead of doubling them.
            cmd = new SqlCommand(
                "INSERT INTO HOTELINE (id_fact, id_pre0, id_con0, id_tcob, id_mone, importe, tasa, fecha_cargo, fecha_hotelera, manual, id_oper, id_terminal, corrige_a, motivo, DepAdelTarj) " +
                "SELECT a.id_fact, a.id_pre0, ISNULL(p.id_con0, 0), 0, f.id_mone, a.cantidad_linc * a.precio_linc, ISNULL(m.tasa, 1), GETDATE(), @D, 0, @id_oper, COALESCE(" + FoliosBD.SqlTerminal + ", 0), 0, 'Cargo automático', 0 " +
                "FROM HOTELINC a INNER JOIN HOTEFACT f ON f.id_fact = a.id_fact AND f.folio_ext = 0 AND f.eliminado = 0 INNER JOIN HOTEFACE e ON e.id_face = f.id_face " +
                " LEFT JOIN HOTEPRE0 p ON p.id_pre0 = a.id_pre0 LEFT JOIN SICLAMON m ON m.id_mone = f.id_mone " +
                "WHERE a.eliminado = 0 AND CAST(a.fecha_desde AS DATE) <= @D AND CAST(a.fecha_hasta AS DATE) >= @D AND " + EnCasaNocheD + "ORDER BY a.id_linc; " +
                "UPDATE HOTEHABI SET limpia = 0 WHERE @limpia_sucia = 1 AND EXISTS (SELECT 1 FROM HOTEFACE e WHERE e.id_habi = HOTEHABI.id_habi AND " + EnCasaNocheD + "); " +
                "DELETE FROM ESTADIAR WHERE CAST(fecha AS DATE) = @D; " +
                "INSERT INTO ESTADIAR (fecha, ktegoria, id_ralo, id_mone, id_uhab, id_cont, id_naci, valor) " +
                "SELECT @D, 1, " + ejes + ", COUNT(*) FROM (" + estancias + ") s WHERE s.adosada_a = 0 GROUP BY " + ejes + " " +
                "UNION ALL SELECT @D, 2, " + ejes + ", COUNT(*) FROM (" + estancias + ") s INNER JOIN HOTEFACN n ON n.id_face = s.id_face AND n.eliminado = 0 AND n.adulto = 1 GROUP BY " + ejes + " " +
                "UNION ALL SELECT @D, 3, " + ejes + ", COUNT(*) FROM (" + estancias + ") s INNER JOIN HOTEFACN n ON n.id_face = s.id_face AND n.eliminado = 0 AND n.adulto = 0 GROUP BY " + ejes + " " +
                "UNION ALL SELECT @D, 4, " + ejes + ", SUM(ROUND(s.precio * s.tasa, 4)) FROM (" + estancias + ") s WHERE s.precio <> 0 GROUP BY " + ejes + " " +
                "UNION ALL SELECT @D, 5, " + ejes + ", COUNT(*) FROM (" + estancias + ") s WHERE s.adosada_a = 0 AND CAST(s.fecha_ent AS DATE) = @D GROUP BY " + ejes + " " +
                "UNION ALL SELECT @D, 6, 0, 0, 0, 0, 0, COUNT(*) FROM HOTEFORD b WHERE b.eliminado = 0 AND CAST(b.fecha_desde AS DATE) <= @D AND CAST(b.fecha_hasta AS DATE) >= @D " +
                "UNION ALL SELECT @D, 7, 0, 0, 0, 0, 0, COUNT(*) FROM HOTEHABI WHERE eliminado = 0");
            // ktegoria values: 1 stays with adosada_a 0, 2 adult and 3 non-adult live guests, 4
            // sum of price times rate rounded to 4 places, 5 arrivals on D among stays with
            // adosada_a 0, all per axis combination; 6 rooms blocked on D and 7 live rooms, with
            // every axis 0.
            cmd.Parameters.Add("@D", SqlDbType.DateTime).Value = D;
            cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = elemento.id_oper;
            cmd.Parameters.Add("@limpia_sucia", SqlDbType.Bit).Value = bool.Parse(cfg["limpia_sucia"].ToString());
            cmd.Connection = MainLink;
            cmd.Transaction = trans;
            cmd.ExecuteNonQuery();

            // La auditoría y sus procesos; la fecha hotelera avanza.
            cmd = new SqlCommand("INSERT INTO HOTEZEJE (numero, fecha_hotelera, fecha, id_oper) VALUES (@numero, @D, GETDATE(), @id_oper); SELECT SCOPE_IDENTITY() AS Id");
            cmd.Parameters.Add("@numero", SqlDbType.Int).Value = numero;
            cmd.Parameters.Add("@D", SqlDbType.DateTime).Value = D;
            cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = elemento.id_oper;
            // numero is consec_cierre as read at the start of this day, before the increment
            // below.
            int id_zeje = FoliosBD.Id(cmd, MainLink, trans);
            // Copies the active processes and their report configuration into HOTEZEJD, so later
            // changes to HOTEZCFG or HOTEZREP do not alter what this run recorded. The final
            // update advances the hotel date and the counter, which the next loop iteration reads.
            cmd = new SqlCommand("INSERT INTO HOTEZEJD (id_zeje, id_zcfg, orden_ejec, desc_opc, codigo_opc, reporte, imprime, copias, configuracion) " +
                                 "SELECT @id_zeje, z.id_zcfg, z.orden_ejec, z.desc_opc, z.codigo_opc, z.reporte, z.imprime, z.copias, r.configuracion " +
                                 "FROM HOTEZCFG z LEFT JOIN HOTEZREP r ON r.id_zcfg = z.id_zcfg WHERE z.activa = 1 ORDER BY z.orden_ejec, z.id_zcfg; " +
                                 "UPDATE HOTETABL SET fecha_ult_cierre = @D, fecha_hotelera = @D1, consec_cierre = consec_cierre + 1 WHERE id_tabl = 1");
            cmd.Parameters.Add("@id_zeje", SqlDbType.Int).Value = id_zeje;
            cmd.Parameters.Add("@D", SqlDbType.DateTime).Value = D;
            cmd.Parameters.Add("@D1", SqlDbType.DateTime).Value = D.AddDays(1);
            cmd.Connection = MainLink;
            cmd.Transaction = trans;
            cmd.ExecuteNonQuery();

            External.PutSevenManLogSheet(107001, "Auditoría Nocturna [" + numero + ": " + D.ToShortDateString() + " -> " + D.AddDays(1).ToShortDateString() + "]", MainLink, trans, iden);
            // Returns the new hotel date; the caller keeps the value from the last iteration.
            return D.AddDays(1);
        }

        // El precio (id_pre0) vivo del servicio id_con0 en la moneda id_mone, o 0.
        private static int CIERPrecio(int id_con0, int id_mone, SqlConnection MainLink, SqlTransaction trans)
        {
            // MIN picks the lowest id_pre0 when several live prices match; ISNULL turns no match
            // into 0.
            SqlCommand cmd = new SqlCommand("SELECT ISNULL((SELECT MIN(id_pre0) FROM HOTEPRE0 WHERE id_con0 = @id_con0 AND id_mone = @id_mone AND eliminado = 0), 0) AS Id");
            cmd.Parameters.Add("@id_con0", SqlDbType.Int).Value = id_con0;
            cmd.Parameters.Add("@id_mone", SqlDbType.Int).Value = id_mone;
            return FoliosBD.Id(cmd, MainLink, trans);
        }

        /// <summary>
        /// Los valores estadísticos externos que el cierre pide (los no fijos).
        /// </summary>
        public static DataTable GetCIEREstadisticasManuales(Identidad iden)
        {
            // tipo_fijo 0 marks the values entered by hand; fixed ones are left out.
            return FoliosBD.Consulta(new SqlCommand("SELECT id_noex, desc_noex, valor_fijo FROM ESTANOEX WHERE tipo_fijo = 0 AND eliminado = 0 ORDER BY desc_noex"), iden);
        }

        /// <summary>
        /// Stores the hand-entered value of one statistic under 107001, the close's option code.
        /// </summary>
        public static int PutCIEREstadisticasManuales(int id_noex, float valor_fijo, Identidad iden)
        {
            return FoliosBD.Escribir(107001, iden, (MainLink, trans) =>
            {
                // The tipo_fijo = 0 condition leaves fixed values untouched: the id_noex of a
                // fixed value updates nothing and returns 0, yet the log line is still written.
                SqlCommand cmd = new SqlCommand("UPDATE ESTANOEX SET valor_fijo = @valor_fijo WHERE id_noex = @id_noex AND tipo_fijo = 0");
                cmd.Parameters.Add("@valor_fijo", SqlDbType.Float).Value = valor_fijo;
                cmd.Parameters.Add("@id_noex", SqlDbType.Int).Value = id_noex;
                cmd.Connection = MainLink;
                cmd.Transaction = trans;
                int ret = cmd.ExecuteNonQuery();

                External.PutSevenManLogSheet(107001, "Estadística Manual [" + id_noex + ": " + valor_fijo + "]", MainLink, trans, iden);
                return ret;
            });
        }

        /// <summary>
        /// Los procesos activos del cierre en su orden, con la configuración de su reporte.
        /// </summary>
        public static DataTable GetCIEROpcionesCierre(Identidad iden)
        {
            // Same columns as GetConfigAuditoria, limited to active processes, the same set
            // CIERCerrarDia copies into HOTEZEJD.
            return FoliosBD.Consulta(new SqlCommand(ProcesosAuditoria + "WHERE z.activa = 1 ORDER BY z.orden_ejec, z.id_zcfg"), iden);
        }

        /// <summary>
        /// Cuándo corrió la última preauditoría de la fecha hotelera en curso; DateTime.MinValue si
        /// no corrió ninguna.
        /// </summary>
        public static DateTime GetCIERUltimaPreauditoria(Identidad iden)
        {
            // MAX always yields one row, NULL when no run matches, which the next line turns into
            // DateTime.MinValue.
            DataTable t = FoliosBD.Consulta(ComandoDiaHotelero("SELECT MAX(fecha) AS fecha FROM HOTEZPRE WHERE CAST(fecha_hotelera AS DATE) = @D "), iden);
            return t.Rows[0]["fecha"] == DBNull.Value ? DateTime.MinValue : DateTime.Parse(t.Rows[0]["fecha"].ToString());
        }

        /// <summary>
        /// Las estancias en la casa con su precio y su descuento, para elegir los descuentos del
        /// cierre.
        /// </summary>
        public static DataTable GetCIERDescuentoHabitaciones(Identidad iden)
        {
            // Lists every in-house stay, including those priced 0, which the close does not
            // charge.
            return FoliosBD.Consulta(ComandoDiaHotelero(
                "SELECT e.id_face, e.id_habi, ISNULL(h.habitacion, '') AS habitacion, " + FoliosBD.PrimerHuesped + " AS huesped, e.precio, e.id_mone, ISNULL(m.cod_mone, '') AS cod_mone, " +
                " e.id_dcto, ISNULL(d.desc_dcto, '') AS desc_dcto, ISNULL(d.porc_dcto, 0) AS porc_dcto " +
                "FROM HOTEFACE e LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi LEFT JOIN SICLAMON m ON m.id_mone = e.id_mone " +
                " LEFT JOIN HOTEDESC d ON d.id_dcto = e.id_dcto AND d.eliminado = 0 " +
                "WHERE " + EnCasaNocheD + "ORDER BY h.habitacion, e.id_face"), iden);
        }

        /// <summary>
        /// Los servicios de abono (HOTECON0 no cargo) vivos, para el abono de los descuentos.
        /// </summary>
        public static DataTable GetCIERAbonosCombo(Identidad iden)
        {
            // cargo 0 keeps only non-charge services; code and description are trimmed and joined
            // with ' - '.
            return FoliosBD.Consulta(new SqlCommand("SELECT id_con0, CONCAT(TRIM(cod_con0), ' - ', TRIM(desc_con0)) AS concepto FROM HOTECON0 WHERE cargo = 0 AND eliminado = 0 ORDER BY cod_con0"), iden);
        }

        /// <summary>
        /// Cuántos cierres seguidos faltan para llevar la fecha hotelera a hoy (0 o menos: la
        /// fecha hotelera ya es hoy o va adelantada).
        /// </summary>
        public static int GetCIERVerificarSeguidos(Identidad iden)
        {
            // DATEDIFF counts day boundaries from fecha_hotelera to the server's date: a hotel
            // date three days back gives 3, today 0, tomorrow -1.
            DataTable t = FoliosBD.Consulta(new SqlCommand("SELECT DATEDIFF(day, fecha_hotelera, CAST(GETDATE() AS DATE)) AS n FROM HOTETABL WHERE id_tabl = 1"), iden);
            // A result of 0 or less passed as s to CIERAuditoriaNocturna still closes one day.
            return int.Parse(t.Rows[0]["n"].ToString());
        }

        /// <summary>
        /// Las auditorías de las fechas hoteleras desde fecha, la última primero.
        /// </summary>
        public static DataTable GetHCIERAuditoriasAnteriores(DateTime fecha, Identidad iden)
        {
            // The filter compares dates only, so the time in fecha does not matter; runs of the
            // same date sort highest id_zeje first.
            SqlCommand cmd = new SqlCommand("SELECT z.id_zeje, z.numero, z.fecha_hotelera, z.fecha, z.id_oper, ISNULL(o.nombre, '') AS operador FROM HOTEZEJE z " +
                                            " LEFT JOIN [" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Operador] o ON o.id_oper = z.id_oper " +
                                            "WHERE CAST(z.fecha_hotelera AS DATE) >= CAST(@fecha AS DATE) ORDER BY z.fecha_hotelera DESC, z.id_zeje DESC");
            cmd.Parameters.Add("@fecha", SqlDbType.DateTime).Value = fecha;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Un reporte de la auditoría id_zeje. Tablas: 0 la auditoría y su proceso de orden orden;
        /// las listas (id_list 0 todas, o sólo la pedida): 1 los cargos que posteó, 2 las estancias
        /// en la casa esa noche, 3 las cifras del día (ESTADIAR).
        /// </summary>
        public static DataSet GetHCIERReportes(int id_zeje, int orden, int id_list, Identidad iden)
        {
            // Four result sets always come back, since each list is gated by @id_list IN (0, n)
            // rather than left out: id_list 2 leaves Tables 1 and 3 empty. Table 0 left-joins the
            // process whose orden_ejec equals orden; when none matches, orden_ejec falls back to
            // @orden and the text columns to '', and when several do, TOP 1 with ORDER BY
            // d.id_zejd keeps the lowest.
            SqlCommand cmd = new SqlCommand(
                "SELECT TOP 1 z.id_zeje, z.numero, z.fecha_hotelera, z.fecha, z.id_oper, ISNULL(d.orden_ejec, @orden) AS orden_ejec, ISNULL(d.desc_opc, '') AS desc_opc, " +
                " ISNULL(d.codigo_opc, '') AS codigo_opc, ISNULL(d.configuracion, '') AS configuracion " +
                "FROM HOTEZEJE z LEFT JOIN HOTEZEJD d ON d.id_zeje = z.id_zeje AND d.orden_ejec = @orden WHERE z.id_zeje = @id_zeje ORDER BY d.id_zejd; " +
                "SELECT l.id_line, ISNULL(h.habitacion, '') AS habitacion, f.nro_cheque, f.orden_fact, ISNULL(c.cod_con0, '') AS cod_con0, ISNULL(c.desc_con0, '') AS desc_con0, " +
                " l.importe, ISNULL(m.cod_mone, '') AS cod_mone, l.motivo " +
                "FROM HOTEZEJE z INNER JOIN HOTELINE l ON l.manual = 0 AND l.eliminado = 0 AND CAST(l.fecha_hotelera AS DATE) = CAST(z.fecha_hotelera AS DATE) " +
                " INNER JOIN HOTEFACT f ON f.id_fact = l.id_fact LEFT JOIN HOTEFACE e ON f.folio_ext = 0 AND e.id_face = f.id_face LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi " +
                " LEFT JOIN HOTECON0 c ON c.id_con0 = l.id_con0 LEFT JOIN SICLAMON m ON m.id_mone = l.id_mone " +
                "WHERE z.id_zeje = @id_zeje AND @id_list IN (0, 1) ORDER BY h.habitacion, l.id_line; " +
                "SELECT e.id_face, ISNULL(h.habitacion, '') AS habitacion, " + FoliosBD.PrimerHuesped + " AS huesped, e.fecha_ent, e.fecha_sal, e.precio, ISNULL(m.cod_mone, '') AS cod_mone, " +
                " ISNULL(u.uso_hab, '') AS uso_hab, ISNULL(r.cod_ralo, '') AS cod_ralo " +
                "FROM HOTEZEJE z INNER JOIN HOTEFACE e ON e.eliminado = 0 AND CAST(e.fecha_ent AS DATE) <= CAST(z.fecha_hotelera AS DATE) AND (CAST(e.fecha_sal AS DATE) > CAST(z.fecha_hotelera AS DATE) OR e.check_out = 0) " +
                " LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi LEFT JOIN SICLAMON m ON m.id_mone = e.id_mone LEFT JOIN HOTEUHAB u ON u.id_uhab = e.id_uhab " +
                " LEFT JOIN HOTERALO r ON r.id_ralo = e.id_ralo " +
                "WHERE z.id_zeje = @id_zeje AND @id_list IN (0, 2) ORDER BY h.habitacion, e.id_face; " +
                "SELECT d.ktegoria, d.id_ralo, ISNULL(r.cod_ralo, '') AS cod_ralo, d.id_mone, ISNULL(m.cod_mone, '') AS cod_mone, d.id_uhab, ISNULL(u.uso_hab, '') AS uso_hab, " +
                " d.id_cont, ISNULL(c.contrato, '') AS contrato, d.id_naci, ISNULL(n.nacionalidad, '') AS nacionalidad, d.valor " +
                "FROM HOTEZEJE z INNER JOIN ESTADIAR d ON CAST(d.fecha AS DATE) = CAST(z.fecha_hotelera AS DATE) LEFT JOIN HOTERALO r ON r.id_ralo = d.id_ralo " +
                " LEFT JOIN SICLAMON m ON m.id_mone = d.id_mone LEFT JOIN HOTEUHAB u ON u.id_uhab = d.id_uhab LEFT JOIN HOTECONT c ON c.id_cont = d.id_cont " +
                " LEFT JOIN HOTENACI n ON n.id_naci = d.id_naci " +
                "WHERE z.id_zeje = @id_zeje AND @id_list IN (0, 3) ORDER BY d.ktegoria, d.id_diar");
            // Table 1 takes lines with manual 0 dated at the audit's hotel date on any folio;
            // habitacion is filled only for folios with folio_ext 0. Table 2 rebuilds the in-house
            // list from current stay data: a stay counts if it entered by that date and either
            // leaves after it or is not checked out. Table 3 reads ESTADIAR for that date as the
            // latest close of it wrote them.
            cmd.Parameters.Add("@id_zeje", SqlDbType.Int).Value = id_zeje;
            cmd.Parameters.Add("@orden", SqlDbType.Int).Value = orden;
            cmd.Parameters.Add("@id_list", SqlDbType.Int).Value = id_list;
            return FoliosBD.ConsultaDS(cmd, iden);
        }

        /// <summary>
        /// La configuración del reporte del proceso de orden orden ("" si no hay).
        /// </summary>
        public static string GetCIERConfiguracionReporte(int orden, Identidad iden)
        {
            // Reads the current HOTEZCFG and HOTEZREP, not the copy in HOTEZEJD, and ignores
            // activa. The inner join drops processes without a report; when several share orden
            // the lowest id_zcfg wins, and ISNULL turns no match into ''.
            SqlCommand cmd = new SqlCommand("SELECT ISNULL((SELECT TOP 1 r.configuracion FROM HOTEZCFG z INNER JOIN HOTEZREP r ON r.id_zcfg = z.id_zcfg " +
                                            " WHERE z.orden_ejec = @orden ORDER BY z.id_zcfg), '') AS configuracion");
            cmd.Parameters.Add("@orden", SqlDbType.Int).Value = orden;
            return FoliosBD.Consulta(cmd, iden).Rows[0]["configuracion"].ToString();
        }

        /// <summary>
        /// La auditoría que cerró la fecha hotelera (la última, si hubo más); 0 si ninguna.
        /// </summary>
        public static int GetZejePorFechaHotelera(DateTime fecha_hotelera, Identidad iden)
        {
            // A date closed more than once returns its highest id_zeje; ISNULL gives 0 when the
            // date was never closed.
            SqlCommand cmd = new SqlCommand("SELECT ISNULL((SELECT MAX(id_zeje) FROM HOTEZEJE WHERE CAST(fecha_hotelera AS DATE) = CAST(@fecha AS DATE)), 0) AS Id");
            cmd.Parameters.Add("@fecha", SqlDbType.DateTime).Value = fecha_hotelera;
            return int.Parse(FoliosBD.Consulta(cmd, iden).Rows[0]["Id"].ToString());
        }

        /// <summary>
        /// Los procesos de la auditoría id_zeje en su orden, como estaban configurados al correr.
        /// </summary>
        public static DataTable GetHCIERAuditoriasAnterioresDet(int id_zeje, Identidad iden)
        {
            // Reads the HOTEZEJD copy written by the close, so it shows the processes as they were
            // then; a NULL configuration becomes ''.
            SqlCommand cmd = new SqlCommand("SELECT id_zejd, id_zeje, id_zcfg, orden_ejec, desc_opc, codigo_opc, reporte, imprime, copias, ISNULL(configuracion, '') AS configuracion " +
                                            "FROM HOTEZEJD WHERE id_zeje = @id_zeje ORDER BY orden_ejec, id_zejd");
            cmd.Parameters.Add("@id_zeje", SqlDbType.Int).Value = id_zeje;
            return FoliosBD.Consulta(cmd, iden);
        }
        #endregion

        #region Reservas, Habitaciones y Monedas Incorrectas
        /// <summary>
        /// Reservas vivas (solicitadas, confirmadas, en lista de espera) que no cuadran. Tabla 0 las
        /// líneas sin habitación (salvo no_incl_sin_hab), con la habitación eliminada o de otro tipo
        /// que su uso; tabla 1 las reservas cuyo contrato tiene una moneda inexistente o distinta de
        /// la del perfil (con no_incl_sin_hab, sólo las que tienen alguna habitación asignada).
        /// Filtros de fecha de entrada y salida entre sus dos fechas, ambas incluidas.
        /// </summary>
        public static DataSet AUDReservasHabitacionesIncorrectas(ReseHabiIncoFiltro elemento2, Identidad iden)
        {
            // filtro is spliced into both queries with the same parameters, so both tables share
            // one selection: live reservations in states 1 to 3 and, when each flag is set, entry
            // or exit dates whose date part lies between the two bounds, both included. A flag of
            // 0 ignores its bounds, which are still sent.
            string filtro = " r.eliminado = 0 AND r.id_estado IN (1, 2, 3) " +
                            " AND (@Fil_fecha_ent = 0 OR CAST(r.fecha_ent AS DATE) BETWEEN CAST(@ent1 AS DATE) AND CAST(@ent2 AS DATE)) " +
                            " AND (@Fil_fecha_sal = 0 OR CAST(r.fecha_sal AS DATE) BETWEEN CAST(@sal1 AS DATE) AND CAST(@sal2 AS DATE)) ";
            // Table 0 keeps a line with no room only when no_incl_sin_hab is 0; a line with a room
            // stays when the room is missing or deleted, or when the use has a type (u.id_thab
            // non-zero) that differs from the room's, and motivo tests in that order. Table 1
            // keeps reservations with a contract whose currency is missing or deleted, or differs
            // from a non-zero profile currency. Example: contract currency 2 with profile 0 is not
            // listed; with profile 3 it is, as 'Moneda distinta de la del perfil'.
            SqlCommand cmd = new SqlCommand(
                "SELECT r.id_rese, r.nro_reserva, r.nombre, r.fecha_ent, r.fecha_sal, r.id_estado, l.id_lres, l.id_uhab, ISNULL(u.uso_hab, '') AS uso_hab, " +
                " ISNULL(tu.tipo_hab, '') AS tipo_hab_uso, l.id_habi, ISNULL(h.habitacion, '') AS habitacion, ISNULL(th.tipo_hab, '') AS tipo_hab_habi, " +
                " CASE WHEN l.id_habi = 0 THEN 'Sin habitación' WHEN h.id_habi IS NULL OR h.eliminado = 1 THEN 'Habitación eliminada' ELSE 'Tipo de habitación distinto' END AS motivo " +
                "FROM HOTELRES l INNER JOIN HOTERESE r ON r.id_rese = l.id_rese LEFT JOIN HOTEUHAB u ON u.id_uhab = l.id_uhab LEFT JOIN HOTETHAB tu ON tu.id_thab = u.id_thab " +
                " LEFT JOIN HOTEHABI h ON h.id_habi = l.id_habi LEFT JOIN HOTETHAB th ON th.id_thab = h.id_thab " +
                "WHERE l.eliminado = 0 AND " + filtro +
                " AND ((l.id_habi = 0 AND @no_incl_sin_hab = 0) OR (l.id_habi <> 0 AND (h.id_habi IS NULL OR h.eliminado = 1 OR (ISNULL(u.id_thab, 0) <> 0 AND h.id_thab <> u.id_thab)))) " +
                "ORDER BY r.fecha_ent, r.nro_reserva, l.id_lres; " +
                "SELECT r.id_rese, r.nro_reserva, r.nombre, r.fecha_ent, r.fecha_sal, r.id_estado, r.id_cont, ISNULL(c.contrato, '') AS contrato, " +
                " ISNULL(c.id_mone, 0) AS id_mone_cont, ISNULL(mc.cod_mone, '') AS cod_mone_cont, ISNULL(k.id_mone, 0) AS id_mone_perfil, ISNULL(mk.cod_mone, '') AS cod_mone_perfil, " +
                " CASE WHEN mc.id_mone IS NULL OR mc.eliminado = 1 THEN 'Moneda del contrato inexistente' ELSE 'Moneda distinta de la del perfil' END AS motivo " +
                "FROM HOTERESE r LEFT JOIN HOTECONT c ON c.id_cont = r.id_cont LEFT JOIN SICLAMON mc ON mc.id_mone = c.id_mone " +
                " LEFT JOIN HOTECARDEX k ON k.id_cardex = r.id_cardex LEFT JOIN SICLAMON mk ON mk.id_mone = k.id_mone " +
                "WHERE r.id_cont <> 0 AND " + filtro +
                " AND (mc.id_mone IS NULL OR mc.eliminado = 1 OR (ISNULL(k.id_mone, 0) <> 0 AND k.id_mone <> c.id_mone)) " +
                " AND (@no_incl_sin_hab = 0 OR EXISTS (SELECT 1 FROM HOTELRES x WHERE x.id_rese = r.id_rese AND x.eliminado = 0 AND x.id_habi <> 0)) " +
                "ORDER BY r.fecha_ent, r.nro_reserva");
            // no_incl_sin_hab also limits table 1 to reservations with at least one live line that
            // has a room.
            cmd.Parameters.Add("@no_incl_sin_hab", SqlDbType.Bit).Value = elemento2.no_incl_sin_hab;
            cmd.Parameters.Add("@Fil_fecha_ent", SqlDbType.Bit).Value = elemento2.Fil_fecha_ent;
            cmd.Parameters.Add("@ent1", SqlDbType.DateTime).Value = elemento2.vFil_fecha_ent;
            cmd.Parameters.Add("@ent2", SqlDbType.DateTime).Value = elemento2.vFil_fecha_ent2;
            cmd.Parameters.Add("@Fil_fecha_sal", SqlDbType.Bit).Value = elemento2.Fil_fecha_sal;
            cmd.Parameters.Add("@sal1", SqlDbType.DateTime).Value = elemento2.vFil_fecha_sal;
            cmd.Parameters.Add("@sal2", SqlDbType.DateTime).Value = elemento2.vFil_fecha_sal2;
            return FoliosBD.ConsultaDS(cmd, iden);
        }
        #endregion
    }
}
