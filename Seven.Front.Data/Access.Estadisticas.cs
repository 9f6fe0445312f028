/*
 * Builds the Front's statistics, forecasts and listings by composing SQL text from shared
 * fragments and running it through FoliosBD with the caller's Identidad. It also saves the two
 * kinds of statistic definition. The fragments are string constants joined into each WITH clause
 * in dependency order: Fechas gives the night series, Unidades the sellable rooms, and Cupos reads
 * both, so a query using Cupos must list Fechas and Unidades before it. Helpers such as Saldo,
 * FiltroOcup and FoliosBD.FiltroFecha add parameters to the same command whose SQL they feed, so
 * they must run on that command before it executes. Several methods then reshape the result in
 * memory: they add a totals table, sum per-type rows into a global table, or drop columns the
 * caller did not ask for, and the two Put methods write the row, its detail and a log entry in one
 * transaction that is rolled back on any exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Objects;

namespace Seven.Front.Data
{
    // Estadísticas y listados del Front, calculados de lo que guardan las otras áreas: estancias
    // (HOTEFACE, HOTEFACN), reservas (HOTERESE, HOTELRES), listas de rooming (HOTEROOM, HOTEROOL,
    // HOTEROON), folios (HOTEFACT, HOTELINE, HOTETARJ), contratos y cupos (HOTECONT, HOTEPERI,
    // HOTECONH, HOTECONH_DET, HOTECREL) y la estadística diaria (ESTADIAR). Tablas propias en
    // database/hotel_2_8_estadisticas.sql: ESTALIST y ESTALIDE (estadísticas de categorías),
    // ESTACLIS (estadísticas de composiciones).
    // Opciones: 108001 estadísticas de categorías, 108002 estadísticas de composiciones.
    //
    // Una "unidad" es una habitación vendida o por vender: una estancia (origen 1, estado 5), una
    // línea de reserva (origen 2, cant_habi habitaciones) o una línea de rooming (origen 3), éstas
    // en estado 1 solicitada, 2 confirmada o 3 lista de espera. Ocupa las noches de fecha_ent
    // (incluida) a fecha_sal (excluida). La lista de espera no ocupa habitación. Los precios de
    // reservas y rooming están en la moneda de su contrato; los de las estancias en la suya. Un
    // importe pasa a otra moneda por importe * tasa de su moneda / tasa de la otra (SICLAMON).
    // Los filtros de fechas con modo siguen a FoliosBD.FiltroFecha (0 ese día, 1 desde, 2 hasta,
    // otro entre las dos fechas).
    public partial class Access
    {
        #region Consultas comunes
        // Las fechas de @FecIni a @FecFin, ambas incluidas (hasta diez años), por recursión: la
        // sentencia que la usa termina en OPTION (MAXRECURSION 0): un periodo puede pasar de 100 días.
        private const string Fechas =
            "fechas (fecha) AS (SELECT CAST(@FecIni AS DATE) WHERE DATEDIFF(day, @FecIni, @FecFin) >= 0 " +
            " UNION ALL SELECT DATEADD(day, 1, f.fecha) FROM fechas f WHERE DATEDIFF(day, @FecIni, f.fecha) < DATEDIFF(day, @FecIni, @FecFin) AND DATEDIFF(day, @FecIni, f.fecha) < 3660)";

        /// <summary>
        /// Puts every sellable room into one row shape for all forecasts. The three SELECTs of the
        /// union must keep the same column order (origen, id_elem, id_estado, fecha_ent, fecha_sal,
        /// cant, id_habi, id_uhab, id_ralo, id_cont, precio, id_mone, pax, numero, nombre), so a
        /// new column goes into all three at the same position. id_thab comes from the assigned
        /// room when id_habi is not 0, else from the room use, else 0. pax counts live guests for
        /// stays and rooming lines but is an estimate for reservations: a line of 3 rooms whose use
        /// allows 2 adults gives 6.
        /// </summary>
        private const string Unidades =
            "unidades AS (SELECT x.*, COALESCE(hx.id_thab, ux.id_thab, 0) AS id_thab FROM (" +
            " SELECT 1 AS origen, e.id_face AS id_elem, 5 AS id_estado, CAST(e.fecha_ent AS DATE) AS fecha_ent, CAST(e.fecha_sal AS DATE) AS fecha_sal, 1 AS cant, " +
            "  e.id_habi, e.id_uhab, e.id_ralo, e.id_cont, e.precio, e.id_mone, " +
            "  (SELECT COUNT(*) FROM HOTEFACN n WHERE n.id_face = e.id_face AND n.eliminado = 0) AS pax, CAST(e.id_face AS VARCHAR(20)) AS numero, " +
            "  " + FoliosBD.PrimerHuesped + " AS nombre " +
            " FROM HOTEFACE e WHERE e.eliminado = 0 " +
            " UNION ALL " +
            " SELECT 2, r.id_rese, r.id_estado, CAST(r.fecha_ent AS DATE), CAST(r.fecha_sal AS DATE), l.cant_habi, l.id_habi, l.id_uhab, l.id_ralo, r.id_cont, l.precio_hab, " +
            "  COALESCE(c.id_mone, 0), l.cant_habi * COALESCE(u.max_adultos, 0), CAST(r.nro_reserva AS VARCHAR(20)), r.nombre " +
            " FROM HOTERESE r JOIN HOTELRES l ON l.id_rese = r.id_rese LEFT JOIN HOTECONT c ON c.id_cont = r.id_cont LEFT JOIN HOTEUHAB u ON u.id_uhab = l.id_uhab " +
            " WHERE r.eliminado = 0 AND l.eliminado = 0 AND r.id_estado IN (1, 2, 3) " +
            " UNION ALL " +
            " SELECT 3, l.id_rool, l.id_estado, CAST(l.fecha_ent AS DATE), CAST(l.fecha_sal AS DATE), 1, l.id_habi, l.id_uhab, l.id_ralo, o.id_cont, l.precio, COALESCE(c.id_mone, 0), " +
            "  (SELECT COUNT(*) FROM HOTEROON n WHERE n.id_rool = l.id_rool AND n.eliminado = 0), CAST(o.nro_rooming AS VARCHAR(20)), " +
            "  " + HuespedRool + " " +
            " FROM HOTEROOM o JOIN HOTEROOL l ON l.id_room = o.id_room LEFT JOIN HOTECONT c ON c.id_cont = o.id_cont " +
            " WHERE o.eliminado = 0 AND l.eliminado = 0 AND l.id_estado IN (1, 2, 3)" +
            ") x LEFT JOIN HOTEHABI hx ON hx.id_habi = x.id_habi AND x.id_habi <> 0 LEFT JOIN HOTEUHAB ux ON ux.id_uhab = x.id_uhab)";

        // Cupos de los contratos por fecha y uso de habitación (el periodo de su temporada que
        // contiene la fecha): las habitaciones del cupo, las que ya ocupan sus unidades y si la
        // fecha está dentro de los días de release contados desde la fecha hotelera.
        private const string Cupos =
            "cupos AS (SELECT f.fecha, c.id_cont, ch.id_uhab, COALESCE(u.id_thab, 0) AS id_thab, d.cant_hab, d.precio_hab, " +
            " COALESCE((SELECT SUM(x.cant) FROM unidades x WHERE x.id_cont = c.id_cont AND x.id_uhab = ch.id_uhab AND x.id_estado <> 3 " +
            "  AND x.fecha_ent <= f.fecha AND x.fecha_sal > f.fecha), 0) AS vendidas, " +
            " CASE WHEN DATEDIFF(day, " + FoliosBD.FechaHotelera + ", f.fecha) < COALESCE(cr.[release], 0) THEN 1 ELSE 0 END AS liberado " +
            " FROM fechas f JOIN HOTECONT c ON c.eliminado = 0 " +
            " JOIN HOTEPERI p ON p.id_temp = c.id_temp AND f.fecha >= CAST(p.fecha_desde AS DATE) AND f.fecha <= CAST(p.fecha_hasta AS DATE) " +
            " JOIN HOTECONH ch ON ch.id_cont = c.id_cont JOIN HOTECONH_DET d ON d.id_conh = ch.id_conh AND d.id_peri = p.id_peri " +
            " LEFT JOIN HOTECREL cr ON cr.id_cont = c.id_cont AND cr.id_peri = p.id_peri LEFT JOIN HOTEUHAB u ON u.id_uhab = ch.id_uhab)";

        // La fecha de una auditoría (HOTEZEJE) o, sin ella, la fecha hotelera.
        private const string Dia =
            "dia AS (SELECT CAST(COALESCE((SELECT z.fecha_hotelera FROM HOTEZEJE z WHERE z.id_zeje = @id_zeje), " + FoliosBD.FechaHotelera + ") AS DATE) AS d)";

        // Cargos, abonos y saldo de las líneas abiertas de cada folio (saldo_base en la moneda base).
        private const string SumasFolio =
            "(SELECT l.id_fact, SUM(CASE WHEN l.importe > 0 THEN l.importe ELSE 0 END) AS cargos, SUM(CASE WHEN l.importe < 0 THEN -l.importe ELSE 0 END) AS abonos, " +
            " SUM(l.importe) AS saldo, SUM(l.importe * l.tasa) AS saldo_base FROM HOTELINE l WHERE l.id_hfac = 0 AND l.eliminado = 0 GROUP BY l.id_fact)";

        // Primer huésped de la línea de rooming l o, sin huéspedes, la referencia de su lista o.
        private const string HuespedRool = "COALESCE((SELECT TOP 1 n.nombre FROM HOTEROON n WHERE n.id_rool = l.id_rool AND n.eliminado = 0 ORDER BY n.id_roon), o.referencia)";

        // Vuelo de salida de la estancia e: el de su línea de rooming o el de su reserva.
        private const string VueloSalida =
            "COALESCE((SELECT TOP 1 rl.id_vuelsal FROM HOTEROOL rl WHERE rl.id_face = e.id_face AND rl.eliminado = 0), " +
            " (SELECT r.id_vuelsal FROM HOTERESE r WHERE r.id_rese = e.id_rese AND e.id_rese <> 0), 0)";

        /// <summary>
        /// Maps the comparison code used by Saldo to a SQL operator. Only these six fixed strings
        /// can reach the SQL text, and any code not listed, 0 included, gives "=".
        /// </summary>
        private static string Operador(int op)
        {
            switch (op)
            {
                case 1: return ">";
                case 2: return "<";
                case 3: return ">=";
                case 4: return "<=";
                case 5: return "<>";
                default: return "=";
            }
        }

        /// <summary>
        /// Condición de saldo de LFA/LFAT: modo 0 el saldo del folio, 1 el de todos los folios de su
        /// dueño (totalDueno, en moneda base); comparado (op 0 =, 1 &gt;, 2 &lt;, 3 &gt;=, 4 &lt;=,
        /// 5 &lt;&gt;) en la moneda mone (0: la del folio, o la base para el total del dueño).
        /// </summary>
        private static string Saldo(SqlCommand cmd, bool activo, int modo, int op, int mone, float valor, string totalDueno)
        {
            // The returned condition reads these four parameters, so that text is only valid
            // inside the same command they are added to here.
            cmd.Parameters.Add("@Fil_saldo", SqlDbType.Bit).Value = activo;
            cmd.Parameters.Add("@Fil_saldo_modo", SqlDbType.Int).Value = modo;
            cmd.Parameters.Add("@Fil_saldo_mone", SqlDbType.Int).Value = mone;
            cmd.Parameters.Add("@vFil_saldo", SqlDbType.Float).Value = valor;
            // Rate of the chosen comparison currency from SICLAMON; when no row matches, 1 is used
            // and the amount is compared unconverted.
            string tasa = "COALESCE((SELECT ms.tasa FROM SICLAMON ms WHERE ms.id_mone = @Fil_saldo_mone), 1)";
            // The clause starts with AND and needs a joined SumasFolio row aliased s; with
            // @Fil_saldo 0 it is always true. Mode 1 divides the owner's base total by the rate.
            // Any other mode uses the folio's own saldo when the currency is 0, else saldo_base
            // divided by the rate. Example: saldo_base 250, rate 2.5, op 3, value 100 gives
            // ROUND(100,2) >= ROUND(100,2), which holds. Rounding both sides to 2 decimals makes
            // 99.996 equal 100.00, and a folio with no open lines counts as 0.
            return " AND (@Fil_saldo = 0 OR ROUND(CASE WHEN @Fil_saldo_modo = 1 THEN COALESCE(" + totalDueno + ", 0) / " + tasa +
                   " WHEN @Fil_saldo_mone = 0 THEN COALESCE(s.saldo, 0) ELSE COALESCE(s.saldo_base, 0) / " + tasa + " END, 2) " + Operador(op) + " ROUND(@vFil_saldo, 2)) ";
        }

        /// <summary>
        /// La configuración del usuario para un listado: los nombres de las columnas que quiere ver,
        /// separados por comas. Sin ningún nombre de columna del listado, se dejan todas.
        /// </summary>
        private static void Columnas(DataTable t, string config)
        {
            // Names are split on commas or semicolons and trimmed; only names that exist as
            // columns are kept, lower-cased, so unknown or misspelled names are ignored and the
            // removal test below compares lower-cased names.
            List<string> pedidas = new List<string>();
            foreach (string c in (config ?? "").Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                if (t.Columns.Contains(c.Trim()))
                    pedidas.Add(c.Trim().ToLowerInvariant());
            // With no recognized name, including a null or empty config, the table keeps every
            // column.
            if (pedidas.Count == 0)
                return;
            // Walks backwards because RemoveAt shifts the indexes of later columns. Kept columns
            // stay in query order, not in config order: columns a, b, c with config "c,a" keep a
            // then c.
            for (int i = t.Columns.Count - 1; i >= 0; i--)
                if (!pedidas.Contains(t.Columns[i].ColumnName.ToLowerInvariant()))
                    t.Columns.RemoveAt(i);
        }

        /// <summary>
        /// Drops the listed columns when present and skips absent names, so the same call works
        /// whether or not a query produced those columns.
        /// </summary>
        private static void QuitarColumnas(DataTable t, params string[] columnas)
        {
            foreach (string c in columnas)
                if (t.Columns.Contains(c))
                    t.Columns.Remove(c);
        }

        private static double Num(object v)
        {
            return v == null || v == DBNull.Value ? 0 : Convert.ToDouble(v);
        }
        #endregion

        #region Análisis Diario Hotelero
        /// <summary>
        /// Una fila por fecha: habitaciones del hotel, bloqueadas, ocupadas (estancias), reservadas,
        /// en rooming, en lista de espera, personas, llegadas, salidas y, con RespetarCupos = 1, lo
        /// que queda de los cupos de los contratos (con Release = 1 sin los ya liberados).
        /// disponibles resta todo eso (las bloqueadas sólo con Row = 1).
        /// </summary>
        public static DataSet GetPronosticoGeneral(DateTime FecIni, DateTime FecFin, int RespetarCupos, int Row, int Release, Identidad iden)
        {
            try
            {
                // Gives one row per night from Fechas; the LEFT JOIN to units covering that night
                // (entry included, departure excluded) plus COALESCE keeps nights with no units as
                // zeros. total counts live rooms and bloqueadas counts distinct rooms with a live
                // HOTEFORD range that includes the night at both ends. Waitlist units are summed
                // apart and never subtracted, and nothing floors disponibles at 0. Example: total
                // 50, bloqueadas 2, ocupadas 20, reservadas 10, rooming 5, cupos 3 gives
                // disponibles 10 with Row 1 (12 otherwise) and porc_ocupacion 70, which ignores
                // blocked rooms and quotas.
                SqlCommand cmd = new SqlCommand("WITH " + Fechas + ", " + Unidades + ", " + Cupos + " " +
                    "SELECT t.*, t.total - CASE WHEN @Row = 1 THEN t.bloqueadas ELSE 0 END - t.ocupadas - t.reservadas - t.rooming - t.cupos AS disponibles, " +
                    " CASE WHEN t.total = 0 THEN 0 ELSE ROUND((t.ocupadas + t.reservadas + t.rooming) * 100.0 / t.total, 2) END AS porc_ocupacion " +
                    "FROM (SELECT f.fecha, (SELECT COUNT(*) FROM HOTEHABI h WHERE h.eliminado = 0) AS total, " +
                    " (SELECT COUNT(DISTINCT b.id_habi) FROM HOTEFORD b WHERE b.eliminado = 0 AND CAST(b.fecha_desde AS DATE) <= f.fecha AND CAST(b.fecha_hasta AS DATE) >= f.fecha) AS bloqueadas, " +
                    " COALESCE(SUM(CASE WHEN x.origen = 1 THEN x.cant END), 0) AS ocupadas, " +
                    " COALESCE(SUM(CASE WHEN x.origen = 2 AND x.id_estado <> 3 THEN x.cant END), 0) AS reservadas, " +
                    " COALESCE(SUM(CASE WHEN x.origen = 3 AND x.id_estado <> 3 THEN x.cant END), 0) AS rooming, " +
                    " COALESCE(SUM(CASE WHEN x.id_estado = 3 THEN x.cant END), 0) AS lista_espera, " +
                    " COALESCE(SUM(CASE WHEN x.id_estado <> 3 THEN x.pax END), 0) AS personas, " +
                    " (SELECT COALESCE(SUM(a.cant), 0) FROM unidades a WHERE a.id_estado <> 3 AND a.fecha_ent = f.fecha) AS llegadas, " +
                    " (SELECT COALESCE(SUM(a.cant), 0) FROM unidades a WHERE a.id_estado <> 3 AND a.fecha_sal = f.fecha) AS salidas, " +
                    " CASE WHEN @RespetarCupos = 1 THEN (SELECT COALESCE(SUM(GREATEST(c.cant_hab - c.vendidas, 0)), 0) FROM cupos c " +
                    "  WHERE c.fecha = f.fecha AND (@Release = 0 OR c.liberado = 0)) ELSE 0 END AS cupos " +
                    " FROM fechas f LEFT JOIN unidades x ON x.fecha_ent <= f.fecha AND x.fecha_sal > f.fecha GROUP BY f.fecha) t ORDER BY t.fecha OPTION (MAXRECURSION 0)");
                // .Date drops the time of day, so the series starts and ends on whole dates
                // matching the DATE casts in Fechas and Unidades.
                cmd.Parameters.Add("@FecIni", SqlDbType.DateTime).Value = FecIni.Date;
                cmd.Parameters.Add("@FecFin", SqlDbType.DateTime).Value = FecFin.Date;
                // The SQL tests these flags differently: RespetarCupos and Row act only when
                // exactly 1, while Release excludes released quotas for any value other than 0.
                cmd.Parameters.Add("@RespetarCupos", SqlDbType.Int).Value = RespetarCupos;
                cmd.Parameters.Add("@Row", SqlDbType.Int).Value = Row;
                cmd.Parameters.Add("@Release", SqlDbType.Int).Value = Release;
                // ConsultaDS runs the command for the caller's Identidad; the DataSet holds the
                // single result table ordered by date.
                return FoliosBD.ConsultaDS(cmd, iden);
            }
            catch
            {
                // The catch only rethrows, so exceptions from building or running the query reach
                // the caller unchanged; the same pattern wraps every public method here.
                throw;
            }
        }

        /// <summary>
        /// Habitaciones y personas por régimen: Modo 0 una fila por fecha y régimen, Modo 1 el total
        /// del periodo por régimen (noches). Sin la lista de espera.
        /// </summary>
        public static DataSet GetPronosticoRegimen(DateTime FecIni, DateTime FecFin, int Modo, Identidad iden)
        {
            try
            {
                // When Modo is 1 the date is dropped from SELECT, GROUP BY and ORDER BY, so each
                // regimen sums all its nights: a reservation line of 2 rooms for 3 nights adds 6
                // habitaciones. Any other Modo gives one row per night and regimen. Because the
                // join to units is an inner join, nights with no units produce no rows at all.
                string fecha = Modo == 1 ? "" : "f.fecha, ";
                SqlCommand cmd = new SqlCommand("WITH " + Fechas + ", " + Unidades + " " +
                    "SELECT " + fecha + "x.id_ralo, COALESCE(r.cod_ralo, '') AS cod_ralo, COALESCE(r.desc_ralo, '') AS desc_ralo, " +
                    " SUM(x.cant) AS habitaciones, SUM(x.pax) AS personas " +
                    "FROM fechas f JOIN unidades x ON x.fecha_ent <= f.fecha AND x.fecha_sal > f.fecha AND x.id_estado <> 3 " +
                    " LEFT JOIN HOTERALO r ON r.id_ralo = x.id_ralo " +
                    "GROUP BY " + fecha + "x.id_ralo, r.cod_ralo, r.desc_ralo ORDER BY " + fecha + "cod_ralo OPTION (MAXRECURSION 0)");
                cmd.Parameters.Add("@FecIni", SqlDbType.DateTime).Value = FecIni.Date;
                cmd.Parameters.Add("@FecFin", SqlDbType.DateTime).Value = FecFin.Date;
                return FoliosBD.ConsultaDS(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Por fecha: habitaciones vendidas, su alojamiento (precio por noche de las unidades) y
        /// precio medio, y los cargos y abonos asentados ese día hotelero en los folios (las líneas
        /// que no son cobros), todo en la moneda id_mone a la tasa dada (0: la de la moneda).
        /// </summary>
        public static DataSet GetPronosticoIngresos(DateTime FecIni, DateTime FecFin, int id_mone, float tasa, Identidad iden)
        {
            try
            {
                // moneda is the target rate: @tasa when non-zero, else the rate of @id_mone, else
                // 1. Each unit adds cant * precio * the rate of its own currency, or 1 when its
                // id_mone has no SICLAMON row, as with reservations without contract; the sum is
                // then divided by the target rate. Example: one room at 100 in a currency of rate
                // 1.2 with target rate 0.8 gives 150. cargos adds live folio lines without payment
                // type (id_tcob 0) posted on that hotel date, in base amount via l.tasa, over the
                // same target rate. precio_medio divides the unrounded alojamiento.
                SqlCommand cmd = new SqlCommand("WITH " + Fechas + ", " + Unidades + ", " +
                    "moneda AS (SELECT COALESCE(NULLIF(@tasa, 0), (SELECT m.tasa FROM SICLAMON m WHERE m.id_mone = @id_mone), 1) AS tasa) " +
                    "SELECT t.fecha, t.habitaciones, ROUND(t.alojamiento, 2) AS alojamiento, " +
                    " CASE WHEN t.habitaciones = 0 THEN 0 ELSE ROUND(t.alojamiento / t.habitaciones, 2) END AS precio_medio, ROUND(t.cargos, 2) AS cargos " +
                    "FROM (SELECT f.fecha, COALESCE(SUM(x.cant), 0) AS habitaciones, " +
                    " COALESCE(SUM(x.cant * x.precio * COALESCE(m.tasa, 1)), 0) / (SELECT tasa FROM moneda) AS alojamiento, " +
                    " COALESCE((SELECT SUM(l.importe * l.tasa) FROM HOTELINE l WHERE l.eliminado = 0 AND l.id_tcob = 0 AND CAST(l.fecha_hotelera AS DATE) = f.fecha), 0) / (SELECT tasa FROM moneda) AS cargos " +
                    " FROM fechas f LEFT JOIN unidades x ON x.fecha_ent <= f.fecha AND x.fecha_sal > f.fecha AND x.id_estado <> 3 " +
                    " LEFT JOIN SICLAMON m ON m.id_mone = x.id_mone GROUP BY f.fecha) t ORDER BY t.fecha OPTION (MAXRECURSION 0)");
                cmd.Parameters.Add("@FecIni", SqlDbType.DateTime).Value = FecIni.Date;
                cmd.Parameters.Add("@FecFin", SqlDbType.DateTime).Value = FecFin.Date;
                cmd.Parameters.Add("@id_mone", SqlDbType.Int).Value = id_mone;
                cmd.Parameters.Add("@tasa", SqlDbType.Float).Value = tasa;
                return FoliosBD.ConsultaDS(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Por fecha, contrato y uso de habitación: el precio y el cupo del contrato, las habitaciones
        /// que ya ocupan sus unidades y las que quedan (con Release, 0 si la fecha está dentro del
        /// release). id_cont 0: todos los contratos.
        /// </summary>
        public static DataSet GetPronosticoTarifas(int id_cont, DateTime FecIni, DateTime FecFin, bool Release, Identidad iden)
        {
            try
            {
                // Gives one row per quota row from Cupos: per night, contract and room use whose
                // contract season has a period covering the night and a HOTECONH_DET row for it,
                // so nights outside every period give no rows. vendidas counts every non-waitlist
                // unit of that contract and use, stays included. disponibles is floored at 0, so a
                // quota of 10 with 12 sold shows 0. With @Release 1 a released night shows 0
                // whatever remains, while liberado is returned either way.
                SqlCommand cmd = new SqlCommand("WITH " + Fechas + ", " + Unidades + ", " + Cupos + " " +
                    "SELECT c.fecha, c.id_cont, ct.contrato, ct.desc_cont, c.id_uhab, COALESCE(u.uso_hab, '') AS uso_hab, COALESCE(u.desc_uso_hab, '') AS desc_uso_hab, " +
                    " c.precio_hab, COALESCE(m.cod_mone, '') AS cod_mone, c.cant_hab AS cupo, c.vendidas, c.liberado, " +
                    " CASE WHEN @Release = 1 AND c.liberado = 1 THEN 0 ELSE GREATEST(c.cant_hab - c.vendidas, 0) END AS disponibles " +
                    "FROM cupos c JOIN HOTECONT ct ON ct.id_cont = c.id_cont LEFT JOIN HOTEUHAB u ON u.id_uhab = c.id_uhab LEFT JOIN SICLAMON m ON m.id_mone = ct.id_mone " +
                    "WHERE (@id_cont = 0 OR c.id_cont = @id_cont) ORDER BY ct.contrato, c.fecha, uso_hab OPTION (MAXRECURSION 0)");
                cmd.Parameters.Add("@FecIni", SqlDbType.DateTime).Value = FecIni.Date;
                cmd.Parameters.Add("@FecFin", SqlDbType.DateTime).Value = FecFin.Date;
                cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
                // Release travels as a bit; the SQL compares it with 1.
                cmd.Parameters.Add("@Release", SqlDbType.Bit).Value = Release;
                return FoliosBD.ConsultaDS(cmd, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Pronostico de Tipo de Habitacion y Global
        /// <summary>
        /// Tabla 0: por fecha y tipo de habitación (los del grupo de disponibilidad id_disp; 0 todos)
        /// las habitaciones, bloqueadas y, según sus marcas, ocupadas, solicitadas, confirmadas, en
        /// lista de espera y lo que queda de los cupos (con release, sin los liberados); con
        /// contrato sólo las unidades y cupos del contrato id_cont. disponibles resta todo menos la
        /// lista de espera (las bloqueadas sólo con real = 1). Tabla 1: lo mismo por fecha (global).
        /// </summary>
        public static DataSet GetPronosticoTipoHabitacion(int id_disp, bool contrato, bool cupos, bool release, int id_cont, bool solicitadas, bool confirmadas, bool lista_esp, bool ocupacion, DateTime FecIni, DateTime FecFin, int real, Identidad iden)
        {
            try
            {
                // Shared matching for the four unit counts below: the unit must have the row's
                // room type, cover the night (entry included, departure excluded) and, when
                // @contrato is set, belong to @id_cont. Editing it changes all four counts at
                // once.
                string en = " x.id_thab = t.id_thab AND x.fecha_ent <= f.fecha AND x.fecha_sal > f.fecha AND (@contrato = 0 OR x.id_cont = @id_cont) ";
                // tipos keeps live room types, limited to those listed in HOTEDITH for the group
                // when @id_disp is not 0. fechas CROSS JOIN tipos gives a row for every night and
                // type even when nothing is booked. A count whose flag is off is 0 and then does
                // not reduce disponibles. solicitadas, confirmadas and lista_esp look only at
                // reservations and rooming (origen above 1). Example: total 20, bloqueadas 1,
                // ocupadas 8, solicitadas 2, confirmadas 4, cupos 3, lista_esp 5 gives disponibles
                // 2 with real 1 and 3 otherwise.
                SqlCommand cmd = new SqlCommand("WITH " + Fechas + ", " + Unidades + ", " + Cupos + ", " +
                    "tipos AS (SELECT t.id_thab, t.tipo_hab, t.desc_t_hab, t.orden_visual FROM HOTETHAB t WHERE t.eliminado = 0 " +
                    " AND (@id_disp = 0 OR EXISTS (SELECT 1 FROM HOTEDITH d WHERE d.id_disp = @id_disp AND d.id_thab = t.id_thab))) " +
                    "SELECT q.fecha, q.id_thab, q.tipo_hab, q.desc_t_hab, q.total, q.bloqueadas, q.ocupadas, q.solicitadas, q.confirmadas, q.lista_esp, q.cupos, " +
                    " q.total - CASE WHEN @real = 1 THEN q.bloqueadas ELSE 0 END - q.ocupadas - q.solicitadas - q.confirmadas - q.cupos AS disponibles " +
                    "FROM (SELECT f.fecha, t.id_thab, t.tipo_hab, t.desc_t_hab, t.orden_visual, " +
                    " (SELECT COUNT(*) FROM HOTEHABI h WHERE h.eliminado = 0 AND h.id_thab = t.id_thab) AS total, " +
                    " (SELECT COUNT(DISTINCT b.id_habi) FROM HOTEFORD b JOIN HOTEHABI h ON h.id_habi = b.id_habi WHERE b.eliminado = 0 AND h.id_thab = t.id_thab " +
                    "  AND CAST(b.fecha_desde AS DATE) <= f.fecha AND CAST(b.fecha_hasta AS DATE) >= f.fecha) AS bloqueadas, " +
                    " CASE WHEN @ocupacion = 1 THEN (SELECT COALESCE(SUM(x.cant), 0) FROM unidades x WHERE x.origen = 1 AND " + en + ") ELSE 0 END AS ocupadas, " +
                    " CASE WHEN @solicitadas = 1 THEN (SELECT COALESCE(SUM(x.cant), 0) FROM unidades x WHERE x.origen > 1 AND x.id_estado = 1 AND " + en + ") ELSE 0 END AS solicitadas, " +
                    " CASE WHEN @confirmadas = 1 THEN (SELECT COALESCE(SUM(x.cant), 0) FROM unidades x WHERE x.origen > 1 AND x.id_estado = 2 AND " + en + ") ELSE 0 END AS confirmadas, " +
                    " CASE WHEN @lista_esp = 1 THEN (SELECT COALESCE(SUM(x.cant), 0) FROM unidades x WHERE x.origen > 1 AND x.id_estado = 3 AND " + en + ") ELSE 0 END AS lista_esp, " +
                    " CASE WHEN @cupos = 1 THEN (SELECT COALESCE(SUM(GREATEST(c.cant_hab - c.vendidas, 0)), 0) FROM cupos c WHERE c.fecha = f.fecha AND c.id_thab = t.id_thab " +
                    "  AND (@contrato = 0 OR c.id_cont = @id_cont) AND (@release = 0 OR c.liberado = 0)) ELSE 0 END AS cupos " +
                    " FROM fechas f CROSS JOIN tipos t) q ORDER BY q.fecha, q.orden_visual, q.tipo_hab OPTION (MAXRECURSION 0)");
                cmd.Parameters.Add("@FecIni", SqlDbType.DateTime).Value = FecIni.Date;
                cmd.Parameters.Add("@FecFin", SqlDbType.DateTime).Value = FecFin.Date;
                cmd.Parameters.Add("@id_disp", SqlDbType.Int).Value = id_disp;
                cmd.Parameters.Add("@contrato", SqlDbType.Bit).Value = contrato;
                cmd.Parameters.Add("@cupos", SqlDbType.Bit).Value = cupos;
                cmd.Parameters.Add("@release", SqlDbType.Bit).Value = release;
                cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
                cmd.Parameters.Add("@solicitadas", SqlDbType.Bit).Value = solicitadas;
                cmd.Parameters.Add("@confirmadas", SqlDbType.Bit).Value = confirmadas;
                cmd.Parameters.Add("@lista_esp", SqlDbType.Bit).Value = lista_esp;
                cmd.Parameters.Add("@ocupacion", SqlDbType.Bit).Value = ocupacion;
                // real is an int compared with 1; any other value leaves blocked rooms inside
                // disponibles.
                cmd.Parameters.Add("@real", SqlDbType.Int).Value = real;
                DataSet ds = FoliosBD.ConsultaDS(cmd, iden);

                // Table 1 is built in memory from table 0 rather than by a second query: every
                // figure is summed over the room types of each night.
                DataTable tipos = ds.Tables[0];
                DataTable global = new DataTable();
                global.Columns.Add("fecha", typeof(DateTime));
                string[] cifras = { "total", "bloqueadas", "ocupadas", "solicitadas", "confirmadas", "lista_esp", "cupos", "disponibles" };
                foreach (string c in cifras)
                    global.Columns.Add(c, typeof(double));
                // One global row per date; since table 0 is ordered by date, global rows are
                // created and added in date order.
                Dictionary<DateTime, DataRow> porFecha = new Dictionary<DateTime, DataRow>();
                foreach (DataRow dr in tipos.Rows)
                {
                    DateTime f = Convert.ToDateTime(dr["fecha"]);
                    DataRow g;
                    // The first type row of a night creates its global row with every figure set
                    // to 0.0, so the additions below always start from a number.
                    if (!porFecha.TryGetValue(f, out g))
                    {
                        g = global.NewRow();
                        g["fecha"] = f;
                        foreach (string c in cifras)
                            g[c] = 0.0;
                        global.Rows.Add(g);
                        porFecha[f] = g;
                    }
                    // Num turns nulls into 0. disponibles is the plain sum of the per-type values,
                    // so an overbooked type with a negative value lowers the global figure.
                    foreach (string c in cifras)
                        g[c] = Num(g[c]) + Num(dr[c]);
                }
                ds.Tables.Add(global);
                return ds;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Estadísticas de Composiciones
        /// <summary>
        /// Las estadísticas de composiciones (ESTACLIS); id_clist 0 todas. Eliminado FALSE sólo las
        /// vivas.
        /// </summary>
        public static DataTable GetEstadisticasComposiciones(EstadisticaComposicion elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                // @id_clist 0 returns every definition and @Eliminado true also returns those
                // marked deleted; a null report comes back as an empty string.
                SqlCommand cmd = new SqlCommand("SELECT id_clist, titulo, COALESCE(report, '') AS report, cierre, bmulti, eliminado FROM ESTACLIS " +
                                                "WHERE (@id_clist = 0 OR id_clist = @id_clist) AND (@Eliminado = 1 OR eliminado = 0) ORDER BY titulo, id_clist");
                cmd.Parameters.Add("@id_clist", SqlDbType.Int).Value = elemento.id_clist;
                cmd.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Crea (id_clist 0), edita o marca eliminada una estadística de composiciones, con el permiso
        /// 108002. Devuelve su id, o -2147483647 sin permiso.
        /// </summary>
        public static int PutEstadisticasComposiciones(EstadisticaComposicion elemento, Identidad iden)
        {
            try
            {
                // The permission result picks the path: 1 writes, 0 records the not-authorized
                // error in Memoria.Error, and any other value returns the default id without doing
                // either.
                int Release = Seguridad.VerficarPermiso(iden.U, 108002);
                // Default result, returned unchanged whenever nothing was written.
                int ret = -2147483647;

                if (Release == 1)
                {
                    SqlTransaction trans;
                    // Own connection and transaction, so the definition row and its log entry are
                    // committed together or not at all.
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    trans = MainLink.BeginTransaction();
                    try
                    {
                        // The insert returns the new identity and the update echoes @id_clist, so
                        // ret is the row id in both cases, even when the update matched no row.
                        SqlCommand cmd = new SqlCommand(elemento.id_clist == 0
                            ? "INSERT INTO ESTACLIS (titulo, report, cierre, bmulti, eliminado) VALUES (@titulo, @report, @cierre, @bmulti, @eliminado); SELECT SCOPE_IDENTITY() AS Id"
                            : "UPDATE ESTACLIS SET titulo = @titulo, report = @report, cierre = @cierre, bmulti = @bmulti, eliminado = @eliminado WHERE id_clist = @id_clist; SELECT @id_clist AS Id");
                        // Added for both statements, although the insert text never reads it.
                        cmd.Parameters.Add("@id_clist", SqlDbType.Int).Value = elemento.id_clist;
                        // Null strings are sent as empty strings; the title parameter is sized to
                        // 60 characters.
                        cmd.Parameters.Add("@titulo", SqlDbType.VarChar, 60).Value = elemento.titulo ?? "";
                        cmd.Parameters.Add("@report", SqlDbType.Text).Value = elemento.report ?? "";
                        cmd.Parameters.Add("@cierre", SqlDbType.Bit).Value = elemento.cierre;
                        cmd.Parameters.Add("@bmulti", SqlDbType.Bit).Value = elemento.bmulti;
                        cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        // Runs on the open connection inside the transaction and yields the Id
                        // column selected by either statement.
                        ret = FoliosBD.Id(cmd, MainLink, trans);

                        // eliminado takes priority, so a definition created already marked deleted
                        // is logged as "Eliminar".
                        string AccAction = elemento.eliminado ? "Eliminar" : elemento.id_clist == 0 ? "Crear" : "Editar";
                        // Log entry under option 108002, written through the same connection and
                        // transaction, so a rollback removes it too.
                        External.PutSevenManLogSheet(108002, AccAction + " Estadísticas de Composiciones [" + elemento.titulo + "]", MainLink, trans, iden);

                        trans.Commit();
                        MainLink.Close();
                    }
                    catch
                    {
                        // Any failure in the write or in the log undoes both, closes the
                        // connection and rethrows to the outer catch.
                        trans.Rollback();
                        MainLink.Close();
                        throw;
                    }
                }
                else if (Release == 0)
                {
                    // Sets the not-authorized message for the caller, while ret keeps its default
                    // value.
                    Memoria.Error = Parametros.USR_NO_AUTORIZADO_IMEC;
                }

                return ret;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// El valor de cada composición viva (ESTACOMP) entre las dos fechas, como lo calcula
        /// ex_Calc_Estad_Fechas: codigo, descripcion, valor. Los reportes de ESTACLIS nombran esos
        /// códigos.
        /// </summary>
        public static DataSet EstadisticasComposicionesWrapper(DateTime FecIni, DateTime FecFin, Identidad iden)
        {
            try
            {
                // One connection serves the list query and every per-code call; the finally closes
                // it even when a call throws.
                DataSet ds = new DataSet();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                MainLink.Open();
                try
                {
                    DataTable t = new DataTable();
                    // Loads only live compositions, ordered by code, one row each in the result.
                    SqlCommand cmd = new SqlCommand("SELECT id_compo, codigo, descripcion FROM ESTACOMP WHERE eliminado = 0 ORDER BY codigo");
                    cmd.Connection = MainLink;
                    SqlDataAdapter da = new SqlDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(t);
                    // Added after Fill so each row can receive the value computed by the stored
                    // procedure.
                    t.Columns.Add("valor", typeof(decimal));
                    foreach (DataRow dr in t.Rows)
                    {
                        DataTable v = new DataTable();
                        // One round trip per composition: the batch declares @p1 as 0, passes it
                        // as the procedure's output parameter and selects it, so the adapter can
                        // read the output as a one-row result set.
                        cmd = new SqlCommand("DECLARE @p1 NUMERIC(19,2) = 0 EXEC ex_Calc_Estad_Fechas @Codigo, @FecIni, @FecFin, @p1 OUTPUT SELECT @p1 AS p1");
                        cmd.Parameters.Add("@Codigo", SqlDbType.VarChar, 10).Value = dr["codigo"].ToString();
                        cmd.Parameters.Add("@FecIni", SqlDbType.DateTime).Value = FecIni.Date;
                        cmd.Parameters.Add("@FecFin", SqlDbType.DateTime).Value = FecFin.Date;
                        cmd.Connection = MainLink;
                        // The same adapter is reused with the new command for each code.
                        da.SelectCommand = cmd;
                        da.Fill(v);
                        // An empty result or a NULL output gives 0.
                        dr["valor"] = v.Rows.Count > 0 && v.Rows[0]["p1"] != DBNull.Value ? Convert.ToDecimal(v.Rows[0]["p1"]) : 0m;
                    }
                    ds.Tables.Add(t);
                }
                finally
                {
                    MainLink.Close();
                }
                return ds;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Front Diario
        /// <summary>
        /// El año Ano por día (Modo 0) o por mes (Modo 1): habitaciones, ocupadas, personas, ingresos
        /// en la moneda Moneda, porcentaje de ocupación y precio medio. Antes de FechaPronost son las
        /// cifras reales (estancias, y los cargos y abonos asentados en los folios, de id_oper si no
        /// es 0); desde ella, el pronóstico (todas las unidades menos la lista de espera y sus
        /// precios). El hotel es el de la sesión: IdJuegoDatos no cambia nada.
        /// </summary>
        public static DataTable GetFrontDaily(int Modo, int Ano, int Moneda, int IdJuegoDatos, DateTime FechaPronost, int id_oper, Identidad iden)
        {
            try
            {
                // Modo 1 groups the daily rows by month number and any other value keeps one row
                // per date; the period is always a single calendar year, so month numbers never
                // repeat.
                string clave = Modo == 1 ? "MONTH(d.fecha)" : "d.fecha";
                // Decides which units count on a night: before FechaPronost only stays (real
                // occupancy); from FechaPronost on, every non-waitlist unit, stays included.
                string cuenta = "(f.fecha < @FechaPronost AND x.origen = 1) OR (f.fecha >= @FechaPronost AND x.id_estado <> 3)";
                // dias computes each night of the year. Before FechaPronost, ingresos is the base
                // amount of live non-payment folio lines posted that hotel date, optionally only
                // by @id_oper; from it on, the units' cant * precio converted through their
                // currency's rate. Both are divided by the @Moneda rate. The outer query sums days
                // per group: habitaciones becomes room-nights, and pronostico is 1 if any day of
                // the group is forecast. Example: a 30-day month with 50 rooms gives 1500; 900
                // occupied gives porc_ocupacion 60, and ingresos 45000 gives precio_medio 50.
                SqlCommand cmd = new SqlCommand("WITH " + Fechas + ", " + Unidades + ", " +
                    "moneda AS (SELECT COALESCE((SELECT m.tasa FROM SICLAMON m WHERE m.id_mone = @Moneda), 1) AS tasa), " +
                    "dias AS (SELECT f.fecha, CASE WHEN f.fecha < @FechaPronost THEN 0 ELSE 1 END AS pronostico, " +
                    " (SELECT COUNT(*) FROM HOTEHABI h WHERE h.eliminado = 0) AS habitaciones, " +
                    " COALESCE(SUM(CASE WHEN " + cuenta + " THEN x.cant END), 0) AS ocupadas, " +
                    " COALESCE(SUM(CASE WHEN " + cuenta + " THEN x.pax END), 0) AS personas, " +
                    " CASE WHEN f.fecha < @FechaPronost THEN COALESCE((SELECT SUM(l.importe * l.tasa) FROM HOTELINE l WHERE l.eliminado = 0 AND l.id_tcob = 0 " +
                    "  AND CAST(l.fecha_hotelera AS DATE) = f.fecha AND (@id_oper = 0 OR l.id_oper = @id_oper)), 0) " +
                    "  ELSE COALESCE(SUM(CASE WHEN x.id_estado <> 3 THEN x.cant * x.precio * COALESCE(m.tasa, 1) END), 0) END / (SELECT tasa FROM moneda) AS ingresos " +
                    " FROM fechas f LEFT JOIN unidades x ON x.fecha_ent <= f.fecha AND x.fecha_sal > f.fecha LEFT JOIN SICLAMON m ON m.id_mone = x.id_mone GROUP BY f.fecha) " +
                    "SELECT g.*, CASE WHEN g.habitaciones = 0 THEN 0 ELSE ROUND(g.ocupadas * 100.0 / g.habitaciones, 2) END AS porc_ocupacion, " +
                    " CASE WHEN g.ocupadas = 0 THEN 0 ELSE ROUND(g.ingresos / g.ocupadas, 2) END AS precio_medio " +
                    "FROM (SELECT MONTH(MIN(d.fecha)) AS mes, MIN(d.fecha) AS fecha, MAX(d.pronostico) AS pronostico, SUM(d.habitaciones) AS habitaciones, " +
                    " SUM(d.ocupadas) AS ocupadas, SUM(d.personas) AS personas, ROUND(SUM(d.ingresos), 2) AS ingresos FROM dias d GROUP BY " + clave + ") g ORDER BY g.fecha OPTION (MAXRECURSION 0)");
                // The series covers the first to the last day of Ano.
                cmd.Parameters.Add("@FecIni", SqlDbType.DateTime).Value = new DateTime(Ano, 1, 1);
                cmd.Parameters.Add("@FecFin", SqlDbType.DateTime).Value = new DateTime(Ano, 12, 31);
                // Target currency: its rate is 1 when no SICLAMON row matches, and this listing
                // has no explicit rate override.
                cmd.Parameters.Add("@Moneda", SqlDbType.Int).Value = Moneda;
                cmd.Parameters.Add("@FechaPronost", SqlDbType.DateTime).Value = FechaPronost.Date;
                // Only affects days before FechaPronost; forecast income ignores the operator.
                cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = id_oper;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Estadísticas Categorias
        /// <summary>
        /// Shared column list. The insert reuses it after cutting the leading "id_list, " by
        /// length, so id_list must stay first with exactly that text, and the remaining order must
        /// match the valores list in PutEstadisticasCategorias.
        /// </summary>
        private const string ColumnasCategoria = "id_list, titulo, tipo, usauhab, uhabnot, usacont, contnot, usanaci, nacinot, usaralo, ralonot, usamone, monenot, " +
                                                   "usamerc, usaagen, usapais, orden_uhab, orden_naci, orden_cont, orden_ralo, orden_mone, cierre, bmulti, eliminado";

        /// <summary>
        /// Las estadísticas de categorías (ESTALIST); id_list 0 todas. Eliminado FALSE sólo las vivas.
        /// Las marcas salen como números (1 sí).
        /// </summary>
        public static DataTable GetEstadisticasCategorias(EstadisticaCategoria elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                // @id_list 0 returns every definition and @Eliminado true also returns deleted
                // ones, which EstadisticasCategoriasWrapper uses to read any definition by id.
                SqlCommand cmd = new SqlCommand("SELECT " + ColumnasCategoria + " FROM ESTALIST " +
                                                "WHERE (@id_list = 0 OR id_list = @id_list) AND (@Eliminado = 1 OR eliminado = 0) ORDER BY titulo, id_list");
                cmd.Parameters.Add("@id_list", SqlDbType.Int).Value = elemento.id_list;
                cmd.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Crea (id_list 0), edita o marca eliminada una estadística de categorías con el permiso
        /// 108001, y deja en cada lista (suhab, scont, snaci, sralo, smone, smerc, sagen, spais: ids
        /// separados por comas) los ids que dice, de los que existen en su catálogo. Devuelve su id,
        /// o -2147483647 sin permiso.
        /// </summary>
        public static int PutEstadisticasCategorias(EstadisticaCategoria elemento, Identidad iden)
        {
            try
            {
                // Same permission flow as PutEstadisticasComposiciones, here under option 108001.
                int Release = Seguridad.VerficarPermiso(iden.U, 108001);
                int ret = -2147483647;

                if (Release == 1)
                {
                    SqlTransaction trans;
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    trans = MainLink.BeginTransaction();
                    try
                    {
                        // Parameter names in the same order as ColumnasCategoria without id_list;
                        // the insert pairs columns and values by position.
                        string valores = "@titulo, @tipo, @usauhab, @uhabnot, @usacont, @contnot, @usanaci, @nacinot, @usaralo, @ralonot, @usamone, @monenot, " +
                                         "@usamerc, @usaagen, @usapais, @orden_uhab, @orden_naci, @orden_cont, @orden_ralo, @orden_mone, @cierre, @bmulti, @eliminado";
                        SqlCommand cmd = new SqlCommand(elemento.id_list == 0
                            ? "INSERT INTO ESTALIST (" + ColumnasCategoria.Substring("id_list, ".Length) + ") VALUES (" + valores + "); SELECT SCOPE_IDENTITY() AS Id"
                            : "UPDATE ESTALIST SET titulo = @titulo, tipo = @tipo, usauhab = @usauhab, uhabnot = @uhabnot, usacont = @usacont, contnot = @contnot, " +
                              " usanaci = @usanaci, nacinot = @nacinot, usaralo = @usaralo, ralonot = @ralonot, usamone = @usamone, monenot = @monenot, usamerc = @usamerc, " +
                              " usaagen = @usaagen, usapais = @usapais, orden_uhab = @orden_uhab, orden_naci = @orden_naci, orden_cont = @orden_cont, orden_ralo = @orden_ralo, " +
                              " orden_mone = @orden_mone, cierre = @cierre, bmulti = @bmulti, eliminado = @eliminado WHERE id_list = @id_list; SELECT @id_list AS Id");
                        cmd.Parameters.Add("@id_list", SqlDbType.Int).Value = elemento.id_list;
                        cmd.Parameters.Add("@titulo", SqlDbType.VarChar, 60).Value = elemento.titulo ?? "";
                        cmd.Parameters.Add("@tipo", SqlDbType.Int).Value = elemento.tipo;
                        // marcas and nombres are parallel arrays: the flag at index i becomes
                        // parameter @nombres[i], sent as SmallInt 1 or 0, so a new flag must be
                        // added to both at the same index.
                        bool[] marcas = { elemento.usauhab, elemento.uhabnot, elemento.usacont, elemento.contnot, elemento.usanaci, elemento.nacinot, elemento.usaralo,
                                          elemento.ralonot, elemento.usamone, elemento.monenot, elemento.usamerc, elemento.usaagen, elemento.usapais, elemento.cierre, elemento.bmulti };
                        string[] nombres = { "usauhab", "uhabnot", "usacont", "contnot", "usanaci", "nacinot", "usaralo", "ralonot", "usamone", "monenot",
                                             "usamerc", "usaagen", "usapais", "cierre", "bmulti" };
                        for (int i = 0; i < nombres.Length; i++)
                            cmd.Parameters.Add("@" + nombres[i], SqlDbType.SmallInt).Value = marcas[i] ? 1 : 0;
                        // Sort positions of the dimensions; EstadisticasCategoriasWrapper groups
                        // by those greater than 0, in ascending order.
                        cmd.Parameters.Add("@orden_uhab", SqlDbType.SmallInt).Value = elemento.orden_uhab;
                        cmd.Parameters.Add("@orden_naci", SqlDbType.SmallInt).Value = elemento.orden_naci;
                        cmd.Parameters.Add("@orden_cont", SqlDbType.SmallInt).Value = elemento.orden_cont;
                        cmd.Parameters.Add("@orden_ralo", SqlDbType.SmallInt).Value = elemento.orden_ralo;
                        cmd.Parameters.Add("@orden_mone", SqlDbType.SmallInt).Value = elemento.orden_mone;
                        // eliminado travels as a bit, while the other flags go as SmallInt.
                        cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        // ret is the saved id and becomes the owner of every list row written
                        // below.
                        ret = FoliosBD.Id(cmd, MainLink, trans);

                        // Every list of the definition is deleted first and rebuilt from the
                        // strings below, so a list left empty ends with no rows. This also runs
                        // when the definition is being marked deleted.
                        cmd = FoliosBD.Comando("DELETE FROM ESTALIDE WHERE id_list = @id", "@id", ret);
                        cmd.Connection = MainLink;
                        cmd.Transaction = trans;
                        cmd.ExecuteNonQuery();
                        // Each row is {list code stored in ESTALIDE, ids text from the caller,
                        // catalog table, id column}. PAIS reads the same nationality catalog as
                        // NACI but is stored under its own code, so the two selections stay
                        // independent.
                        string[,] listas = { { "UHAB", elemento.suhab, "HOTEUHAB", "id_uhab" }, { "CONT", elemento.scont, "HOTECONT", "id_cont" },
                                             { "NACI", elemento.snaci, "HOTENACI", "id_naci" }, { "RALO", elemento.sralo, "HOTERALO", "id_ralo" },
                                             { "MONE", elemento.smone, "SICLAMON", "id_mone" }, { "MERC", elemento.smerc, "HOTEMERC", "id_merc" },
                                             { "AGEN", elemento.sagen, "HOTEAGEN", "id_agen" }, { "PAIS", elemento.spais, "HOTENACI", "id_naci" } };
                        for (int i = 0; i < listas.GetLength(0); i++)
                        {
                            // A fresh command per list, carrying only @id; FoliosBD.Lista receives
                            // that command and the @e prefix and returns the text placed inside IN
                            // (...).
                            cmd = FoliosBD.Comando("", "@id", ret);
                            string ids = FoliosBD.Lista(listas[i, 1], "@e", cmd);
                            // An empty result means the list has no ids, so nothing is inserted
                            // for it.
                            if (ids == "")
                                continue;
                            // Selecting from the catalog stores only ids that exist there, and an
                            // id repeated in the text still matches each catalog row once. Table,
                            // column and list code come from the fixed array above.
                            cmd.CommandText = "INSERT INTO ESTALIDE (id_list, lista, id_elem) SELECT @id, '" + listas[i, 0] + "', " + listas[i, 3] +
                                              " FROM " + listas[i, 2] + " WHERE " + listas[i, 3] + " IN (" + ids + ")";
                            cmd.Connection = MainLink;
                            cmd.Transaction = trans;
                            cmd.ExecuteNonQuery();
                        }

                        // Same action naming as for compositions: eliminado first, then id 0 means
                        // create.
                        string AccAction = elemento.eliminado ? "Eliminar" : elemento.id_list == 0 ? "Crear" : "Editar";
                        External.PutSevenManLogSheet(108001, AccAction + " Estadísticas de Categorías [" + elemento.titulo + "]", MainLink, trans, iden);

                        trans.Commit();
                        MainLink.Close();
                    }
                    catch
                    {
                        trans.Rollback();
                        MainLink.Close();
                        throw;
                    }
                }
                else if (Release == 0)
                {
                    Memoria.Error = Parametros.USR_NO_AUTORIZADO_IMEC;
                }

                return ret;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Un catálogo para la lista de una estadística: sus filas vivas y las elegidas aunque estén
        /// eliminadas, con seleccionado 1 las que la lista guarda.
        /// </summary>
        private static DataTable ListaCategoria(string lista, string tabla, string id, string columnas, string orden, int id_list, Identidad iden)
        {
            // Returns every catalog row, with seleccionado 1 when the definition's list holds it.
            // Deleted catalog rows appear only while still selected, so a saved choice stays
            // visible. List code, table, id column, columns and order are fixed strings passed by
            // the wrappers below.
            SqlCommand cmd = new SqlCommand("SELECT " + columnas + ", CASE WHEN l.id_elem IS NULL THEN 0 ELSE 1 END AS seleccionado FROM " + tabla + " c " +
                                            "LEFT JOIN ESTALIDE l ON l.id_list = @id_list AND l.lista = '" + lista + "' AND l.id_elem = c." + id + " " +
                                            "WHERE c.eliminado = 0 OR l.id_elem IS NOT NULL ORDER BY " + orden);
            cmd.Parameters.Add("@id_list", SqlDbType.Int).Value = id_list;
            return FoliosBD.Consulta(cmd, iden);
        }

        /// <summary>
        /// Each wrapper fixes the list code, catalog and sort for ListaCategoria; the code must
        /// match the one PutEstadisticasCategorias stores for that list.
        /// </summary>
        public static DataTable GetEstadisticasCategoriaRalo(int id_list, Identidad iden)
        {
            try
            {
                return ListaCategoria("RALO", "HOTERALO", "id_ralo", "c.id_ralo, c.cod_ralo, c.desc_ralo", "c.cod_ralo", id_list, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetEstadisticasCategoriaMone(int id_list, Identidad iden)
        {
            try
            {
                return ListaCategoria("MONE", "SICLAMON", "id_mone", "c.id_mone, c.cod_mone, c.desc_mone", "c.cod_mone", id_list, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetEstadisticasCategoriaUhab(int id_list, Identidad iden)
        {
            try
            {
                return ListaCategoria("UHAB", "HOTEUHAB", "id_uhab", "c.id_uhab, c.uso_hab, c.desc_uso_hab", "c.uso_hab", id_list, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetEstadisticasCategoriaCont(int id_list, Identidad iden)
        {
            try
            {
                return ListaCategoria("CONT", "HOTECONT", "id_cont", "c.id_cont, c.contrato, c.desc_cont", "c.contrato", id_list, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same catalog and columns as the country list, but under the NACI code, so nationality
        /// and country selections are read separately.
        /// </summary>
        public static DataTable GetEstadisticasCategoriaNaci(int id_list, Identidad iden)
        {
            try
            {
                return ListaCategoria("NACI", "HOTENACI", "id_naci", "c.id_naci, c.nacionalidad, c.desc_nac", "c.desc_nac", id_list, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetEstadisticasCategoriaMerc(int id_list, Identidad iden)
        {
            try
            {
                return ListaCategoria("MERC", "HOTEMERC", "id_merc", "c.id_merc, c.desc_merc", "c.desc_merc", id_list, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetEstadisticasCategoriaAgen(int id_list, Identidad iden)
        {
            try
            {
                return ListaCategoria("AGEN", "HOTEAGEN", "id_agen", "c.id_agen, c.agencia", "c.agencia", id_list, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Los países son los del catálogo de nacionalidades; una estadística los aplica al país del
        /// contrato (HOTECONT.id_naci).
        /// </summary>
        public static DataTable GetEstadisticasCategoriaPais(int id_list, Identidad iden)
        {
            try
            {
                return ListaCategoria("PAIS", "HOTENACI", "id_naci", "c.id_naci, c.nacionalidad, c.desc_nac", "c.desc_nac", id_list, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Tabla 0: la suma de ESTADIAR de la categoría (tipo) de la estadística id_list entre las dos
        /// fechas, con las filas que pasan sus listas usadas (con su marca "not", las que no están);
        /// mercado, empresa y país se miran en el contrato. Se agrupa por las dimensiones de orden
        /// mayor que 0, en ese orden, y con det_fechas también por fecha. Tabla 1: su título y total.
        /// </summary>
        public static DataSet EstadisticasCategoriasWrapper(int id_list, DateTime FecIni, DateTime FecFin, bool det_fechas, Identidad iden)
        {
            try
            {
                // Reads the definition with deleted ones included, so a deleted statistic still
                // computes. An unknown id_list leaves titulo empty and no dimensions; the main
                // query then finds no ESTALIST row and returns nothing, so the total is 0.
                DataTable cab = GetEstadisticasCategorias(new EstadisticaCategoria { id_list = id_list }, true, iden);
                // Dimensions grouped by their sort position: SortedDictionary yields positions in
                // ascending order, and dimensions sharing a position keep the order of dims.
                SortedDictionary<int, List<string[]>> grupos = new SortedDictionary<int, List<string[]>>();
                string titulo = "";
                if (cab.Rows.Count > 0)
                {
                    DataRow c = cab.Rows[0];
                    titulo = c["titulo"].ToString();
                    // Each entry is {position column in ESTALIST, id in ESTADIAR, code,
                    // description}; the alias letter before each dot must match a join in the
                    // query below.
                    string[][] dims = { new[] { "orden_uhab", "d.id_uhab", "u.uso_hab", "u.desc_uso_hab" }, new[] { "orden_naci", "d.id_naci", "n.nacionalidad", "n.desc_nac" },
                                        new[] { "orden_cont", "d.id_cont", "c.contrato", "c.desc_cont" }, new[] { "orden_ralo", "d.id_ralo", "r.cod_ralo", "r.desc_ralo" },
                                        new[] { "orden_mone", "d.id_mone", "m.cod_mone", "m.desc_mone" } };
                    foreach (string[] d in dims)
                    {
                        // A position of 0 or less leaves the dimension out. Example: orden_cont 1,
                        // orden_uhab 2 and the rest 0 group by contract, then room use.
                        int orden = Convert.ToInt32(c[d[0]]);
                        if (orden <= 0)
                            continue;
                        if (!grupos.ContainsKey(orden))
                            grupos[orden] = new List<string[]>();
                        grupos[orden].Add(d);
                    }
                }
                List<string> select = new List<string>(), group = new List<string>();
                if (det_fechas)
                {
                    // With det_fechas the date is the first grouping and sort key.
                    select.Add("CAST(d.fecha AS DATE) AS fecha");
                    group.Add("CAST(d.fecha AS DATE)");
                }
                foreach (List<string[]> l in grupos.Values)
                    foreach (string[] d in l)
                    {
                        // Strips the two-character alias prefix, so "d.id_uhab" is returned as
                        // id_uhab and "u.uso_hab" as uso_hab; code and description are COALESCEd
                        // to empty strings.
                        string id = d[1].Substring(2);
                        select.Add(d[1] + " AS " + id + ", COALESCE(" + d[2] + ", '') AS " + d[2].Substring(2) + ", COALESCE(" + d[3] + ", '') AS " + d[3].Substring(2));
                        group.Add(d[1]);
                        group.Add(d[2]);
                        group.Add(d[3]);
                    }
                select.Add("SUM(d.valor) AS valor");

                string lista = "EXISTS (SELECT 1 FROM ESTALIDE l WHERE l.id_list = e.id_list AND l.lista = ";
                // Takes rows of ESTADIAR in the definition's category (tipo) and date range,
                // @FecFin exclusive. For a used list, a row passes when its membership differs
                // from the "not" flag: in the list with flag 0 (1 <> 0), or absent with flag 1 (0
                // <> 1). Market, company and country have no "not" flag and are read through the
                // contract, so when used they drop rows without contract. Without grouping, the
                // single SUM row would appear even over no rows; HAVING COUNT(*) > 0 removes it.
                SqlCommand cmd = new SqlCommand("SELECT " + string.Join(", ", select) + " " +
                    "FROM ESTADIAR d JOIN ESTALIST e ON e.id_list = @id_list AND d.ktegoria = e.tipo " +
                    " LEFT JOIN HOTECONT c ON c.id_cont = d.id_cont LEFT JOIN HOTEUHAB u ON u.id_uhab = d.id_uhab LEFT JOIN HOTENACI n ON n.id_naci = d.id_naci " +
                    " LEFT JOIN HOTERALO r ON r.id_ralo = d.id_ralo LEFT JOIN SICLAMON m ON m.id_mone = d.id_mone " +
                    "WHERE d.fecha >= @FecIni AND d.fecha < @FecFin " +
                    " AND (e.usauhab = 0 OR CASE WHEN " + lista + "'UHAB' AND l.id_elem = d.id_uhab) THEN 1 ELSE 0 END <> CASE WHEN e.uhabnot = 1 THEN 1 ELSE 0 END) " +
                    " AND (e.usacont = 0 OR CASE WHEN " + lista + "'CONT' AND l.id_elem = d.id_cont) THEN 1 ELSE 0 END <> CASE WHEN e.contnot = 1 THEN 1 ELSE 0 END) " +
                    " AND (e.usanaci = 0 OR CASE WHEN " + lista + "'NACI' AND l.id_elem = d.id_naci) THEN 1 ELSE 0 END <> CASE WHEN e.nacinot = 1 THEN 1 ELSE 0 END) " +
                    " AND (e.usaralo = 0 OR CASE WHEN " + lista + "'RALO' AND l.id_elem = d.id_ralo) THEN 1 ELSE 0 END <> CASE WHEN e.ralonot = 1 THEN 1 ELSE 0 END) " +
                    " AND (e.usamone = 0 OR CASE WHEN " + lista + "'MONE' AND l.id_elem = d.id_mone) THEN 1 ELSE 0 END <> CASE WHEN e.monenot = 1 THEN 1 ELSE 0 END) " +
                    " AND (e.usamerc = 0 OR " + lista + "'MERC' AND l.id_elem = c.id_merc)) " +
                    " AND (e.usaagen = 0 OR " + lista + "'AGEN' AND l.id_elem = c.id_agen)) " +
                    " AND (e.usapais = 0 OR " + lista + "'PAIS' AND l.id_elem = c.id_naci)) " +
                    (group.Count > 0 ? "GROUP BY " + string.Join(", ", group) + " ORDER BY " + string.Join(", ", group) : "HAVING COUNT(*) > 0"));
                cmd.Parameters.Add("@id_list", SqlDbType.Int).Value = id_list;
                cmd.Parameters.Add("@FecIni", SqlDbType.DateTime).Value = FecIni.Date;
                // One day is added so that the whole last day passes the < comparison.
                cmd.Parameters.Add("@FecFin", SqlDbType.DateTime).Value = FecFin.Date.AddDays(1);
                DataTable t = FoliosBD.Consulta(cmd, iden);

                DataTable tot = new DataTable();
                tot.Columns.Add("titulo", typeof(string));
                tot.Columns.Add("valor", typeof(decimal));
                decimal total = 0;
                // The total is computed in memory from table 0's valores, with NULL taken as 0.
                foreach (DataRow dr in t.Rows)
                    total += dr["valor"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["valor"]);
                // Table 1 has exactly one row: the title and that total.
                tot.Rows.Add(titulo, total);

                DataSet ds = new DataSet();
                ds.Tables.Add(t);
                ds.Tables.Add(tot);
                return ds;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Detalle Tipo Habitación (Analisis Diario)
        /// <summary>
        /// Las unidades del tipo de habitación id_thab en la noche de fecha: modo 0 todas, 1 las
        /// estancias, 2 las solicitadas, 3 las confirmadas, 4 las de lista de espera.
        /// </summary>
        public static DataTable GetDetalleTipoHabitacion(int id_thab, DateTime fecha, int modo, Identidad iden)
        {
            try
            {
                // Uses no date series, so no MAXRECURSION is needed. Mode 1 selects stays. Modes 2
                // to 4 select reservation and rooming units in state modo - 1: 2 solicitada, 3
                // confirmada, 4 waitlist. Mode 0 returns all, and any other mode matches nothing.
                // Units with no room and no room use have id_thab 0 and appear only when asking
                // for type 0.
                SqlCommand cmd = new SqlCommand("WITH " + Unidades + " " +
                    "SELECT x.origen, x.id_elem, x.numero, x.nombre, COALESCE(h.habitacion, '') AS habitacion, COALESCE(u.uso_hab, '') AS uso_hab, " +
                    " COALESCE(r.cod_ralo, '') AS cod_ralo, x.cant, x.pax, x.fecha_ent, x.fecha_sal, x.id_estado, COALESCE(c.contrato, '') AS contrato " +
                    "FROM unidades x LEFT JOIN HOTEHABI h ON h.id_habi = x.id_habi AND x.id_habi <> 0 LEFT JOIN HOTEUHAB u ON u.id_uhab = x.id_uhab " +
                    " LEFT JOIN HOTERALO r ON r.id_ralo = x.id_ralo LEFT JOIN HOTECONT c ON c.id_cont = x.id_cont AND x.id_cont <> 0 " +
                    "WHERE x.id_thab = @id_thab AND x.fecha_ent <= @fecha AND x.fecha_sal > @fecha " +
                    " AND (@modo = 0 OR (@modo = 1 AND x.origen = 1) OR (x.origen > 1 AND x.id_estado = @modo - 1)) " +
                    "ORDER BY x.origen, x.fecha_ent, x.numero");
                cmd.Parameters.Add("@id_thab", SqlDbType.Int).Value = id_thab;
                cmd.Parameters.Add("@fecha", SqlDbType.DateTime).Value = fecha.Date;
                cmd.Parameters.Add("@modo", SqlDbType.Int).Value = modo;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Cargos Automáticos
        /// <summary>
        /// Los cargos automáticos de cada noche entre las dos fechas (ambas incluidas): los de los
        /// folios de las estancias en casa y de los folios externos vivos (HOTELINC) y, sin
        /// sinreserva, los cargos directos y de agencia de las reservas y listas de rooming
        /// solicitadas o confirmadas. Filtros (0 = todos): servicio id_con0, servicio de agencia
        /// id_cfag, moneda id_mone, concepto de producción id_con1. orden: 0 número, 1 servicio,
        /// 2 fecha. importe = cantidad * precio * noches dentro del periodo.
        /// </summary>
        public static DataTable GetListadoCargosAutomaticos(DateTime fecha_desde, DateTime fecha_hasta, int id_con0, int id_cfag, int id_mone, int orden, bool sinreserva, int id_con1, Identidad iden)
        {
            try
            {
                // Joins five sources in one union with aligned columns: automatic folio charges
                // (HOTELINC) of in-house stays or live external folios, then direct and agency
                // charges of reservations and of rooming lines in state 1 or 2. Direct sources set
                // id_cfag 0 and agency sources set id_con0 0, so filtering by one kind drops the
                // other. Folio charges take the currency of their price row, else the folio's;
                // reservation and rooming charges take the contract's, 0 without one. @sinreserva
                // empties the last four branches.
                string cargos =
                    "SELECT 1 AS origen, CASE WHEN f.folio_ext = 1 THEN CAST(COALESCE(t.num_tarj, 0) AS VARCHAR(20)) ELSE COALESCE(h.habitacion, '') END AS numero, " +
                    " CASE WHEN f.folio_ext = 1 THEN COALESCE(t.nombre_titular, '') ELSE " + FoliosBD.PrimerHuesped + " END AS nombre, " +
                    " CAST(i.fecha_desde AS DATE) AS desde, CAST(i.fecha_hasta AS DATE) AS hasta, COALESCE(p.id_con0, 0) AS id_con0, 0 AS id_cfag, COALESCE(c0.id_con1, 0) AS id_con1, " +
                    " COALESCE(c0.cod_con0, '') AS codigo, COALESCE(c0.desc_con0, '') AS descripcion, COALESCE(p.id_mone, f.id_mone) AS id_mone, i.cantidad_linc AS cantidad, i.precio_linc AS precio " +
                    "FROM HOTELINC i JOIN HOTEFACT f ON f.id_fact = i.id_fact AND f.eliminado = 0 " +
                    " LEFT JOIN HOTEFACE e ON f.folio_ext = 0 AND e.id_face = f.id_face LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi " +
                    " LEFT JOIN HOTETARJ t ON f.folio_ext = 1 AND t.id_tarj = f.id_face LEFT JOIN HOTEPRE0 p ON p.id_pre0 = i.id_pre0 LEFT JOIN HOTECON0 c0 ON c0.id_con0 = p.id_con0 " +
                    "WHERE i.eliminado = 0 AND ((f.folio_ext = 0 AND" + FoliosBD.EnCasa + ") OR (f.folio_ext = 1 AND t.eliminado = 0)) " +
                    "UNION ALL " +
                    "SELECT 2, CAST(r.nro_reserva AS VARCHAR(20)), r.nombre, CAST(a.fecha_desde AS DATE), CAST(a.fecha_hasta AS DATE), a.id_con0, 0, COALESCE(c0.id_con1, 0), " +
                    " COALESCE(c0.cod_con0, ''), COALESCE(c0.desc_con0, ''), COALESCE(ct.id_mone, 0), a.cantidad, a.precio " +
                    "FROM HOTEREAU a JOIN HOTELRES l ON l.id_lres = a.id_lres AND l.eliminado = 0 JOIN HOTERESE r ON r.id_rese = l.id_rese AND r.eliminado = 0 AND r.id_estado IN (1, 2) " +
                    " LEFT JOIN HOTECONT ct ON ct.id_cont = r.id_cont LEFT JOIN HOTECON0 c0 ON c0.id_con0 = a.id_con0 WHERE a.eliminado = 0 AND @sinreserva = 0 " +
                    "UNION ALL " +
                    "SELECT 2, CAST(r.nro_reserva AS VARCHAR(20)), r.nombre, CAST(a.fecha_desde AS DATE), CAST(a.fecha_hasta AS DATE), 0, a.id_cfag, COALESCE(cf.id_con1, 0), " +
                    " COALESCE(cf.cod_cfag, ''), COALESCE(cf.desc_cfag, ''), COALESCE(ct.id_mone, 0), a.cantidad, a.precio " +
                    "FROM HOTEREAG a JOIN HOTELRES l ON l.id_lres = a.id_lres AND l.eliminado = 0 JOIN HOTERESE r ON r.id_rese = l.id_rese AND r.eliminado = 0 AND r.id_estado IN (1, 2) " +
                    " LEFT JOIN HOTECONT ct ON ct.id_cont = r.id_cont LEFT JOIN HOTECFAG cf ON cf.id_cfag = a.id_cfag WHERE a.eliminado = 0 AND @sinreserva = 0 " +
                    "UNION ALL " +
                    "SELECT 3, CAST(o.nro_rooming AS VARCHAR(20)), " + HuespedRool + ", CAST(a.fecha_desde AS DATE), CAST(a.fecha_hasta AS DATE), a.id_con0, 0, COALESCE(c0.id_con1, 0), " +
                    " COALESCE(c0.cod_con0, ''), COALESCE(c0.desc_con0, ''), COALESCE(ct.id_mone, 0), a.cantidad, a.precio " +
                    "FROM HOTERLAU a JOIN HOTEROOL l ON l.id_rool = a.id_rool AND l.eliminado = 0 AND l.id_estado IN (1, 2) JOIN HOTEROOM o ON o.id_room = l.id_room AND o.eliminado = 0 " +
                    " LEFT JOIN HOTECONT ct ON ct.id_cont = o.id_cont LEFT JOIN HOTECON0 c0 ON c0.id_con0 = a.id_con0 WHERE a.eliminado = 0 AND @sinreserva = 0 " +
                    "UNION ALL " +
                    "SELECT 3, CAST(o.nro_rooming AS VARCHAR(20)), " + HuespedRool + ", CAST(a.fecha_desde AS DATE), CAST(a.fecha_hasta AS DATE), 0, a.id_cfag, COALESCE(cf.id_con1, 0), " +
                    " COALESCE(cf.cod_cfag, ''), COALESCE(cf.desc_cfag, ''), COALESCE(ct.id_mone, 0), a.cantidad, a.precio " +
                    "FROM HOTERLAG a JOIN HOTEROOL l ON l.id_rool = a.id_rool AND l.eliminado = 0 AND l.id_estado IN (1, 2) JOIN HOTEROOM o ON o.id_room = l.id_room AND o.eliminado = 0 " +
                    " LEFT JOIN HOTECONT ct ON ct.id_cont = o.id_cont LEFT JOIN HOTECFAG cf ON cf.id_cfag = a.id_cfag WHERE a.eliminado = 0 AND @sinreserva = 0";
                // Counts the nights of a charge inside the period with both ends included: the
                // overlap from the later start to the earlier end, plus one. Example: a charge
                // from day 1 to day 10 and a period from day 5 to day 20 give 10 - 5 + 1 = 6. The
                // WHERE keeps only overlapping charges, so the result is at least 1.
                string noches = "(DATEDIFF(day, GREATEST(c.desde, @desde), LEAST(c.hasta, @hasta)) + 1)";
                // orden 1 sorts by service code, 2 by start date, and any other value by origin
                // and number.
                string ordenar = orden == 1 ? "c.codigo, c.origen, c.numero" : orden == 2 ? "c.desde, c.origen, c.numero" : "c.origen, c.numero, c.codigo";
                // importe is rounded to 2 decimals after multiplying; cantidad 2, precio 15 and 6
                // nights give 180.
                SqlCommand cmd = new SqlCommand("SELECT c.origen, c.numero, c.nombre, c.desde AS fecha_desde, c.hasta AS fecha_hasta, c.id_con0, c.id_cfag, c.id_con1, c.codigo, c.descripcion, " +
                    " c.id_mone, COALESCE(m.cod_mone, '') AS cod_mone, c.cantidad, c.precio, " + noches + " AS noches, ROUND(c.cantidad * c.precio * " + noches + ", 2) AS importe " +
                    "FROM (" + cargos + ") c LEFT JOIN SICLAMON m ON m.id_mone = c.id_mone " +
                    "WHERE c.desde <= @hasta AND c.hasta >= @desde AND (@id_con0 = 0 OR c.id_con0 = @id_con0) AND (@id_cfag = 0 OR c.id_cfag = @id_cfag) " +
                    " AND (@id_mone = 0 OR c.id_mone = @id_mone) AND (@id_con1 = 0 OR c.id_con1 = @id_con1) ORDER BY " + ordenar);
                cmd.Parameters.Add("@desde", SqlDbType.DateTime).Value = fecha_desde.Date;
                cmd.Parameters.Add("@hasta", SqlDbType.DateTime).Value = fecha_hasta.Date;
                cmd.Parameters.Add("@id_con0", SqlDbType.Int).Value = id_con0;
                cmd.Parameters.Add("@id_cfag", SqlDbType.Int).Value = id_cfag;
                cmd.Parameters.Add("@id_mone", SqlDbType.Int).Value = id_mone;
                cmd.Parameters.Add("@sinreserva", SqlDbType.Bit).Value = sinreserva;
                cmd.Parameters.Add("@id_con1", SqlDbType.Int).Value = id_con1;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Listados de Saldos de Cuentas de Habitaciones
        /// <summary>
        /// Las líneas abiertas de los folios de las estancias y, con FilFE = 1, de los folios
        /// externos de número FEIni a FEFin. Filtros (Fil... = 1): fecha hotelera entre FecIni y
        /// FecFin, servicio (id_con0) de ServIni a ServFin, habitación (id_habi) de HabIni a HabFin,
        /// moneda del folio id_mone. Resumido = 1: una fila por folio con cargos, abonos y saldo.
        /// </summary>
        public static DataTable GetSaldosPick(int FilFechas, int FilServ, int FilHabi, int FilMone, DateTime FecIni, DateTime FecFin, int ServIni, int ServFin, int HabIni, int HabFin, int id_mone, int Resumido, int FilFE, int FEIni, int FEFin, Identidad iden)
        {
            try
            {
                // Shared heading columns: external folios show 'FE', the card number and holder;
                // stay folios show 'H', the room and first guest.
                string cab = "CASE WHEN f.folio_ext = 1 THEN 'FE' ELSE 'H' END AS tipo, " +
                             "CASE WHEN f.folio_ext = 1 THEN CAST(COALESCE(t.num_tarj, 0) AS VARCHAR(20)) ELSE COALESCE(h.habitacion, '') END AS numero, " +
                             "CASE WHEN f.folio_ext = 1 THEN COALESCE(t.nombre_titular, '') ELSE " + FoliosBD.PrimerHuesped + " END AS nombre, f.id_fact, f.orden_fact, COALESCE(m.cod_mone, '') AS cod_mone";
                // Selects open (id_hfac 0), live lines of live folios. Stay folios need a live
                // stay, whatever its check_out, and the room filter compares room ids, not room
                // numbers. External folios appear only with @FilFE 1, filtered by card number. The
                // date filter is half-open on the hotel date, the service filter is an id range on
                // id_con0, and the currency filter uses the folio's currency.
                string desde = "FROM HOTELINE l JOIN HOTEFACT f ON f.id_fact = l.id_fact AND f.eliminado = 0 " +
                               " LEFT JOIN HOTEFACE e ON f.folio_ext = 0 AND e.id_face = f.id_face LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi " +
                               " LEFT JOIN HOTETARJ t ON f.folio_ext = 1 AND t.id_tarj = f.id_face LEFT JOIN HOTECON0 c ON c.id_con0 = l.id_con0 " +
                               " LEFT JOIN HOTETCOB tc ON tc.id_tcob = l.id_tcob LEFT JOIN SICLAMON m ON m.id_mone = f.id_mone " +
                               "WHERE l.id_hfac = 0 AND l.eliminado = 0 " +
                               " AND ((f.folio_ext = 0 AND e.eliminado = 0 AND (@FilHabi = 0 OR e.id_habi BETWEEN @HabIni AND @HabFin)) " +
                               "  OR (f.folio_ext = 1 AND @FilFE = 1 AND t.num_tarj BETWEEN @FEIni AND @FEFin)) " +
                               " AND (@FilFechas = 0 OR (l.fecha_hotelera >= @FecIni AND l.fecha_hotelera < @FecFin)) " +
                               " AND (@FilServ = 0 OR l.id_con0 BETWEEN @ServIni AND @ServFin) AND (@FilMone = 0 OR f.id_mone = @id_mone) ";
                // Resumido 1 folds the lines of each folio into cargos (positives), abonos
                // (negatives made positive) and saldo. Otherwise each line gets one row, with code
                // and description from the service or, when there is none, from the payment type.
                // tipo DESC puts 'H' folios before 'FE'.
                SqlCommand cmd = new SqlCommand(Resumido == 1
                    ? "SELECT " + cab + ", SUM(CASE WHEN l.importe > 0 THEN l.importe ELSE 0 END) AS cargos, SUM(CASE WHEN l.importe < 0 THEN -l.importe ELSE 0 END) AS abonos, " +
                      " SUM(l.importe) AS saldo " + desde + "GROUP BY f.id_fact, f.folio_ext, f.orden_fact, t.num_tarj, t.nombre_titular, h.habitacion, e.id_face, m.cod_mone ORDER BY tipo DESC, numero, f.orden_fact"
                    : "SELECT " + cab + ", l.id_line, l.fecha_hotelera, l.fecha_cargo, COALESCE(c.cod_con0, tc.cod_tcob, '') AS codigo, COALESCE(c.desc_con0, tc.desc_tcob, '') AS descripcion, " +
                      " l.importe " + desde + "ORDER BY tipo DESC, numero, f.orden_fact, l.id_line");
                cmd.Parameters.Add("@FilFechas", SqlDbType.Int).Value = FilFechas;
                cmd.Parameters.Add("@FilServ", SqlDbType.Int).Value = FilServ;
                cmd.Parameters.Add("@FilHabi", SqlDbType.Int).Value = FilHabi;
                cmd.Parameters.Add("@FilMone", SqlDbType.Int).Value = FilMone;
                cmd.Parameters.Add("@FecIni", SqlDbType.DateTime).Value = FecIni.Date;
                // FecFin plus one day, so lines of the whole last hotel date pass the < test.
                cmd.Parameters.Add("@FecFin", SqlDbType.DateTime).Value = FecFin.Date.AddDays(1);
                cmd.Parameters.Add("@ServIni", SqlDbType.Int).Value = ServIni;
                cmd.Parameters.Add("@ServFin", SqlDbType.Int).Value = ServFin;
                cmd.Parameters.Add("@HabIni", SqlDbType.Int).Value = HabIni;
                cmd.Parameters.Add("@HabFin", SqlDbType.Int).Value = HabFin;
                cmd.Parameters.Add("@id_mone", SqlDbType.Int).Value = id_mone;
                cmd.Parameters.Add("@FilFE", SqlDbType.Int).Value = FilFE;
                cmd.Parameters.Add("@FEIni", SqlDbType.Int).Value = FEIni;
                cmd.Parameters.Add("@FEFin", SqlDbType.Int).Value = FEFin;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Una etiqueta por estancia en casa cuyo saldo abierto (en moneda base) llega a ImporteMin.
        /// SoloTariDir = 1: sólo las de tarifa directa (sin contrato o de empresa directa);
        /// IncluirTarjCred = 0 deja fuera las que tienen tarjeta de crédito.
        /// </summary>
        public static DataTable GetSaldosPickEtiquetas(float ImporteMin, int SoloTariDir, int IncluirTarjCred, Identidad iden)
        {
            try
            {
                // Because the join to open lines is an inner join, a stay with no open lines never
                // gets a label, even with ImporteMin 0 or below. saldo sums every open line of all
                // the stay's live folios in base amount and is rounded before the >= test. Direct
                // rate means no contract (id_cont 0) or a contract whose company has directo 1;
                // IncluirTarjCred 0 keeps only stays whose tar_cred is empty.
                SqlCommand cmd = new SqlCommand("SELECT e.id_face, COALESCE(h.habitacion, '') AS habitacion, " + FoliosBD.PrimerHuesped + " AS nombre, e.fecha_ent, e.fecha_sal, " +
                    " ROUND(SUM(l.importe * l.tasa), 2) AS saldo " +
                    "FROM HOTEFACE e LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi JOIN HOTEFACT f ON f.folio_ext = 0 AND f.id_face = e.id_face AND f.eliminado = 0 " +
                    " JOIN HOTELINE l ON l.id_fact = f.id_fact AND l.id_hfac = 0 AND l.eliminado = 0 " +
                    " LEFT JOIN HOTECONT c ON c.id_cont = e.id_cont LEFT JOIN HOTEAGEN a ON a.id_agen = c.id_agen " +
                    "WHERE" + FoliosBD.EnCasa + "AND (@SoloTariDir = 0 OR e.id_cont = 0 OR a.directo = 1) AND (@IncluirTarjCred = 1 OR e.tar_cred = '') " +
                    "GROUP BY e.id_face, h.habitacion, e.fecha_ent, e.fecha_sal HAVING ROUND(SUM(l.importe * l.tasa), 2) >= @ImporteMin ORDER BY habitacion");
                cmd.Parameters.Add("@ImporteMin", SqlDbType.Float).Value = ImporteMin;
                cmd.Parameters.Add("@SoloTariDir", SqlDbType.Int).Value = SoloTariDir;
                cmd.Parameters.Add("@IncluirTarjCred", SqlDbType.Int).Value = IncluirTarjCred;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Listado de Ocupacion
        // Estancias en casa el día de la auditoría id_zeje (0: las que no han salido).
        private const string EnCasaDia = " e.eliminado = 0 AND CAST(e.fecha_ent AS DATE) <= dia.d AND ((@id_zeje = 0 AND e.check_out = 0) OR (@id_zeje <> 0 AND CAST(e.fecha_sal AS DATE) > dia.d)) ";

        /// <summary>
        /// Las condiciones de ListOcupFiltro sobre la estancia e (y su habitación h con piso). Las de
        /// huésped (nacimiento, nacionalidad, nombre) van sobre la fila de huésped huesped o, sin
        /// ella, piden algún huésped de la estancia que las cumpla.
        /// </summary>
        private static string FiltroOcup(SqlCommand cmd, ListOcupFiltro p, string huesped, bool piso)
        {
            // Adds the three date filters with the caller's modes; the conditions below read the
            // @Fil_, @d_ and @h_ parameters named after each key, with @h_ used as an exclusive
            // bound.
            FoliosBD.FiltroFecha(cmd, "fecha_entrada", p.Fil_fecha_entrada, p.Fil_fecha_entrada_modo, p.vFil_fecha_entrada, p.vFil_fecha_entrada2);
            FoliosBD.FiltroFecha(cmd, "fecha_salida", p.Fil_fecha_salida, p.Fil_fecha_salida_modo, p.vFil_fecha_salida, p.vFil_fecha_salida2);
            FoliosBD.FiltroFecha(cmd, "fecha_nac", p.Fil_fecha_nac, p.Fil_fecha_nac_modo, p.vFil_fecha_nac, p.vFil_fecha_nac2);
            // Filter switches travel as bits and values as ints; credit, vip, reservation and
            // rooming values are bits compared with 0 or 1.
            cmd.Parameters.Add("@Fil_id_cont", SqlDbType.Bit).Value = p.Fil_id_cont;
            cmd.Parameters.Add("@vFil_id_cont", SqlDbType.Int).Value = p.vFil_id_cont;
            cmd.Parameters.Add("@Fil_id_naci", SqlDbType.Bit).Value = p.Fil_id_naci;
            cmd.Parameters.Add("@vFil_id_naci", SqlDbType.Int).Value = p.vFil_id_naci;
            cmd.Parameters.Add("@Fil_id_ralo", SqlDbType.Bit).Value = p.Fil_id_ralo;
            cmd.Parameters.Add("@vFil_id_ralo", SqlDbType.Int).Value = p.vFil_id_ralo;
            cmd.Parameters.Add("@Fil_id_vuel", SqlDbType.Bit).Value = p.Fil_id_vuel;
            cmd.Parameters.Add("@vFil_id_vuel", SqlDbType.Int).Value = p.vFil_id_vuel;
            cmd.Parameters.Add("@Fil_id_grup", SqlDbType.Bit).Value = p.Fil_id_grup;
            cmd.Parameters.Add("@vFil_id_grup", SqlDbType.Int).Value = p.vFil_id_grup;
            cmd.Parameters.Add("@Fil_credito", SqlDbType.Bit).Value = p.Fil_credito;
            cmd.Parameters.Add("@vFil_credito", SqlDbType.Bit).Value = p.vFil_credito;
            cmd.Parameters.Add("@Fil_vip", SqlDbType.Bit).Value = p.Fil_vip;
            cmd.Parameters.Add("@vFil_vip", SqlDbType.Bit).Value = p.vFil_vip;
            cmd.Parameters.Add("@Fil_reserva", SqlDbType.Bit).Value = p.Fil_reserva;
            cmd.Parameters.Add("@vFil_reserva", SqlDbType.Bit).Value = p.vFil_reserva;
            cmd.Parameters.Add("@Fil_rooming", SqlDbType.Bit).Value = p.Fil_rooming;
            cmd.Parameters.Add("@vFil_rooming", SqlDbType.Bit).Value = p.vFil_rooming;
            cmd.Parameters.Add("@Fil_piso", SqlDbType.Bit).Value = p.Fil_piso;
            // Floor code is trimmed and sized to 2 characters.
            cmd.Parameters.Add("@vFil_piso", SqlDbType.VarChar, 2).Value = (p.vFil_piso ?? "").Trim();
            cmd.Parameters.Add("@Fil_nombre", SqlDbType.Bit).Value = p.Fil_nombre;
            // Wrapped in % for a contains match; an empty value gives '%%', which matches any
            // non-null name.
            cmd.Parameters.Add("@vFil_nombre", SqlDbType.VarChar, 102).Value = "%" + (p.vFil_nombre ?? "").Trim() + "%";
            cmd.Parameters.Add("@Fil_referencia", SqlDbType.Bit).Value = p.Fil_referencia;
            cmd.Parameters.Add("@vFil_referencia", SqlDbType.VarChar, 42).Value = "%" + (p.vFil_referencia ?? "").Trim() + "%";

            // Alias the guest conditions apply to: the caller's guest row, or n2 inside the EXISTS
            // built below.
            string g = huesped ?? "n2";
            // All three guest conditions apply to the same guest, so filtering by name and
            // nationality needs one guest with both, not one guest with each.
            string deHuesped = "(@Fil_fecha_nac = 0 OR (" + g + ".fecha_nac >= @d_fecha_nac AND " + g + ".fecha_nac < @h_fecha_nac)) " +
                               "AND (@Fil_id_naci = 0 OR " + g + ".id_naci = @vFil_id_naci) AND (@Fil_nombre = 0 OR " + g + ".nombre LIKE @vFil_nombre)";
            // Stay conditions, each skipped when its Fil flag is 0; reservation and rooming are
            // matched by whether id_rese or id_room is non-zero, against the wanted 0 or 1.
            string s = " AND (@Fil_fecha_entrada = 0 OR (e.fecha_ent >= @d_fecha_entrada AND e.fecha_ent < @h_fecha_entrada)) " +
                       " AND (@Fil_fecha_salida = 0 OR (e.fecha_sal >= @d_fecha_salida AND e.fecha_sal < @h_fecha_salida)) " +
                       " AND (@Fil_id_cont = 0 OR e.id_cont = @vFil_id_cont) AND (@Fil_id_ralo = 0 OR e.id_ralo = @vFil_id_ralo) AND (@Fil_id_vuel = 0 OR e.id_vuel = @vFil_id_vuel) " +
                       " AND (@Fil_id_grup = 0 OR e.id_grup = @vFil_id_grup) AND (@Fil_credito = 0 OR e.credito = @vFil_credito) AND (@Fil_vip = 0 OR e.vip = @vFil_vip) " +
                       " AND (@Fil_reserva = 0 OR CASE WHEN e.id_rese <> 0 THEN 1 ELSE 0 END = @vFil_reserva) AND (@Fil_rooming = 0 OR CASE WHEN e.id_room <> 0 THEN 1 ELSE 0 END = @vFil_rooming) " +
                       " AND (@Fil_referencia = 0 OR e.referencia LIKE @vFil_referencia) ";
            // Only when the caller's query joins the room as h; otherwise the caller applies
            // @Fil_piso itself.
            if (piso)
                s += " AND (@Fil_piso = 0 OR h.grupo = @vFil_piso) ";
            // Without a guest alias, the EXISTS is only required when some guest filter is on, so
            // stays without guests still pass when none is.
            if (huesped == null)
                s += " AND ((@Fil_fecha_nac = 0 AND @Fil_id_naci = 0 AND @Fil_nombre = 0) OR EXISTS (SELECT 1 FROM HOTEFACN n2 WHERE n2.id_face = e.id_face AND n2.eliminado = 0 AND " + deHuesped + ")) ";
            else
                s += " AND " + deHuesped + " ";
            return s;
        }

        /// <summary>
        /// Counts the live guests of the stay expression with adulto 1 or 0. For a free room the
        /// expression is NULL, the comparison never holds, and the count is 0.
        /// </summary>
        private static string Adultos(string estancia, bool adulto)
        {
            return "(SELECT COUNT(*) FROM HOTEFACN n WHERE n.id_face = " + estancia + " AND n.eliminado = 0 AND n.adulto = " + (adulto ? "1" : "0") + ")";
        }

        /// <summary>
        /// Tabla 0: una fila por habitación ocupada (con IncluirTodasHab también las libres) el día de
        /// id_zeje (0: hoy): piso, habitación, huéspedes, adultos, niños, fechas, contrato, régimen,
        /// uso, y con InclPrecioMonAloj su precio y moneda. Orden 0 habitación, 1 nombre, 2 llegada,
        /// 3 salida; AgrupadoPisos = 1 ordena primero por piso. Tabla 1: ocupadas, libres, adultos y
        /// niños.
        /// </summary>
        public static DataSet GetListOcupHabi(int IncluirTodasHab, int Orden, int AgrupadoPisos, int InclPrecioMonAloj, ListOcupFiltro elemento2, int id_zeje, Identidad iden)
        {
            try
            {
                // The command starts empty because FiltroOcup must add its parameters first; its
                // returned text is embedded below.
                SqlCommand cmd = new SqlCommand("");
                // No guest alias, and no floor condition inside est because est has no room join;
                // the outer WHERE filters the floor on h instead.
                string filtro = FiltroOcup(cmd, elemento2, null, false);
                // AgrupadoPisos puts the floor first; Orden 1 sorts by name, 2 by arrival, 3 by
                // departure, and anything else by room only, with the room always as the last key.
                string orden = (AgrupadoPisos == 1 ? "piso, " : "") + (Orden == 1 ? "nombre, " : Orden == 2 ? "s.fecha_ent, " : Orden == 3 ? "s.fecha_sal, " : "") + "h.habitacion";
                // est holds the stays in house on the day that pass the filters. Every room is
                // LEFT JOINed to them, so a room with two such stays gives two rows and a free
                // room gives one row with id_face 0. Deleted rooms appear only while occupied, and
                // @IncluirTodasHab other than 1 keeps occupied rooms only. Guest names are joined
                // in guest id order.
                cmd.CommandText = "WITH " + Dia + ", est AS (SELECT e.* FROM HOTEFACE e CROSS JOIN dia WHERE " + EnCasaDia + filtro + ") " +
                    "SELECT h.grupo AS piso, h.habitacion, COALESCE(t.tipo_hab, '') AS tipo_hab, COALESCE(s.id_face, 0) AS id_face, " +
                    " COALESCE((SELECT STRING_AGG(n.nombre, ', ') WITHIN GROUP (ORDER BY n.id_facn) FROM HOTEFACN n WHERE n.id_face = s.id_face AND n.eliminado = 0), '') AS nombre, " +
                    Adultos("s.id_face", true) + " AS adultos, " + Adultos("s.id_face", false) + " AS ninos, s.fecha_ent, s.fecha_sal, COALESCE(c.contrato, '') AS contrato, " +
                    " COALESCE(r.cod_ralo, '') AS cod_ralo, COALESCE(u.uso_hab, '') AS uso_hab, s.vip, s.credito, COALESCE(s.referencia, '') AS referencia, s.precio, COALESCE(m.cod_mone, '') AS cod_mone " +
                    "FROM HOTEHABI h LEFT JOIN HOTETHAB t ON t.id_thab = h.id_thab LEFT JOIN est s ON s.id_habi = h.id_habi LEFT JOIN HOTECONT c ON c.id_cont = s.id_cont " +
                    " LEFT JOIN HOTERALO r ON r.id_ralo = s.id_ralo LEFT JOIN HOTEUHAB u ON u.id_uhab = s.id_uhab LEFT JOIN SICLAMON m ON m.id_mone = s.id_mone " +
                    "WHERE (h.eliminado = 0 OR s.id_face IS NOT NULL) AND (@IncluirTodasHab = 1 OR s.id_face IS NOT NULL) AND (@Fil_piso = 0 OR h.grupo = @vFil_piso) " +
                    "ORDER BY " + orden;
                // @id_zeje feeds both Dia and EnCasaDia: with 0, the day is the current hotel date
                // and in house means not checked out; otherwise it means a departure after that
                // audit's date.
                cmd.Parameters.Add("@id_zeje", SqlDbType.Int).Value = id_zeje;
                cmd.Parameters.Add("@IncluirTodasHab", SqlDbType.Int).Value = IncluirTodasHab;
                DataTable t0 = FoliosBD.Consulta(cmd, iden);
                // Price and currency are dropped unless InclPrecioMonAloj is exactly 1.
                if (InclPrecioMonAloj != 1)
                    QuitarColumnas(t0, "precio", "cod_mone");

                DataTable tot = new DataTable();
                foreach (string c in new[] { "ocupadas", "libres", "adultos", "ninos" })
                    tot.Columns.Add(c, typeof(int));
                // Totals from table 0: a row with id_face 0 is a free room and any other row an
                // occupied one, so libres is 0 when free rooms were not included; adults and
                // children add up the per-row counts.
                int ocupadas = 0, libres = 0, adultos = 0, ninos = 0;
                foreach (DataRow dr in t0.Rows)
                {
                    if (Convert.ToInt32(dr["id_face"]) == 0)
                        libres++;
                    else
                        ocupadas++;
                    adultos += Convert.ToInt32(dr["adultos"]);
                    ninos += Convert.ToInt32(dr["ninos"]);
                }
                tot.Rows.Add(ocupadas, libres, adultos, ninos);

                DataSet ds = new DataSet();
                ds.Tables.Add(t0);
                ds.Tables.Add(tot);
                return ds;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Tabla 0: un huésped por fila de las estancias en casa el día de id_zeje, con su habitación,
        /// nacionalidad, nacimiento, adulto, fechas, contrato, régimen, vip y, con InclPrecioMonAloj,
        /// el precio de su estancia. Orden 0 nombre, 1 habitación, 2 nacionalidad. Tabla 1: huéspedes,
        /// adultos, niños y habitaciones.
        /// </summary>
        public static DataSet GetListOcupClie(int Orden, int InclPrecioMonAloj, ListOcupFiltro elemento2, int id_zeje, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("");
                // Guest alias n with the room joined: one row per live guest that passes both the
                // stay conditions and its own guest conditions.
                string filtro = FiltroOcup(cmd, elemento2, "n", true);
                // Orden 1 sorts by room, 2 by nationality, and anything else by guest name, each
                // with a second key.
                string orden = Orden == 1 ? "habitacion, n.nombre" : Orden == 2 ? "nacionalidad, n.nombre" : "n.nombre, habitacion";
                cmd.CommandText = "WITH " + Dia + " " +
                    "SELECT n.id_facn, n.nombre, COALESCE(h.habitacion, '') AS habitacion, COALESCE(h.grupo, '') AS piso, COALESCE(na.desc_nac, '') AS nacionalidad, n.fecha_nac, n.adulto, " +
                    " e.id_face, e.fecha_ent, e.fecha_sal, COALESCE(c.contrato, '') AS contrato, COALESCE(r.cod_ralo, '') AS cod_ralo, e.vip, e.precio, COALESCE(m.cod_mone, '') AS cod_mone " +
                    "FROM HOTEFACE e CROSS JOIN dia JOIN HOTEFACN n ON n.id_face = e.id_face AND n.eliminado = 0 LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi " +
                    " LEFT JOIN HOTENACI na ON na.id_naci = n.id_naci LEFT JOIN HOTECONT c ON c.id_cont = e.id_cont LEFT JOIN HOTERALO r ON r.id_ralo = e.id_ralo " +
                    " LEFT JOIN SICLAMON m ON m.id_mone = e.id_mone " +
                    "WHERE " + EnCasaDia + filtro + "ORDER BY " + orden;
                cmd.Parameters.Add("@id_zeje", SqlDbType.Int).Value = id_zeje;
                DataTable t0 = FoliosBD.Consulta(cmd, iden);
                if (InclPrecioMonAloj != 1)
                    QuitarColumnas(t0, "precio", "cod_mone");

                DataTable tot = new DataTable();
                foreach (string c in new[] { "huespedes", "adultos", "ninos", "habitaciones" })
                    tot.Columns.Add(c, typeof(int));
                // huespedes is the row count, niños the rows not flagged adult, and habitaciones
                // the distinct stays. Example: 5 guests, 3 of them adults, in 2 stays give 5, 3, 2
                // and 2.
                int adultos = 0;
                HashSet<int> estancias = new HashSet<int>();
                foreach (DataRow dr in t0.Rows)
                {
                    if (Convert.ToBoolean(dr["adulto"]))
                        adultos++;
                    estancias.Add(Convert.ToInt32(dr["id_face"]));
                }
                tot.Rows.Add(t0.Rows.Count, adultos, t0.Rows.Count - adultos, estancias.Count);

                DataSet ds = new DataSet();
                ds.Tables.Add(t0);
                ds.Tables.Add(tot);
                return ds;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Huéspedes en casa el día de id_zeje por nacionalidad. Totalizar = 1: una fila por
        /// nacionalidad con habitaciones, huéspedes, adultos y niños (Orden 0 por nombre, 1 por
        /// huéspedes); si no, un huésped por fila agrupados por nacionalidad (Orden 0 por nombre,
        /// 1 por habitación).
        /// </summary>
        public static DataSet GetListOcupNac(int Totalizar, int Orden, ListOcupFiltro elemento2, int id_zeje, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("");
                // One row per live guest of in-house stays on the day, filtered as in
                // GetListOcupClie.
                string filtro = FiltroOcup(cmd, elemento2, "n", true);
                string desde = "FROM HOTEFACE e CROSS JOIN dia JOIN HOTEFACN n ON n.id_face = e.id_face AND n.eliminado = 0 LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi " +
                               " LEFT JOIN HOTENACI na ON na.id_naci = n.id_naci WHERE " + EnCasaDia + filtro;
                // Totalizar 1 groups guests by nationality. habitaciones counts distinct stays, so
                // a stay with guests of two nationalities counts under both; niños counts every
                // guest whose adulto is not 1. Orden 1 sorts by guest count descending. Otherwise
                // there is one row per guest, sorted by nationality, then by name or, with Orden
                // 1, by room.
                cmd.CommandText = "WITH " + Dia + " " + (Totalizar == 1
                    ? "SELECT n.id_naci, COALESCE(na.nacionalidad, '') AS nacionalidad, COALESCE(na.desc_nac, '') AS desc_nac, COUNT(DISTINCT e.id_face) AS habitaciones, " +
                      " COUNT(*) AS huespedes, SUM(CASE WHEN n.adulto = 1 THEN 1 ELSE 0 END) AS adultos, SUM(CASE WHEN n.adulto = 1 THEN 0 ELSE 1 END) AS ninos " + desde +
                      "GROUP BY n.id_naci, na.nacionalidad, na.desc_nac ORDER BY " + (Orden == 1 ? "huespedes DESC, desc_nac" : "desc_nac")
                    : "SELECT n.id_naci, COALESCE(na.nacionalidad, '') AS nacionalidad, COALESCE(na.desc_nac, '') AS desc_nac, n.nombre, COALESCE(h.habitacion, '') AS habitacion, " +
                      " n.adulto, n.fecha_nac, e.fecha_ent, e.fecha_sal " + desde + "ORDER BY desc_nac, " + (Orden == 1 ? "habitacion, n.nombre" : "n.nombre, habitacion"));
                cmd.Parameters.Add("@id_zeje", SqlDbType.Int).Value = id_zeje;
                return FoliosBD.ConsultaDS(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Estancias por régimen el día de id_zeje: Tipo 0 las que están en casa, 1 las que llegan,
        /// 2 las que salen ese día. Totalizado = 1: una fila por régimen con habitaciones, adultos y
        /// niños; si no, una por estancia (con InclPrecioMonAloj, su precio y moneda).
        /// </summary>
        public static DataSet GetListOcupReg(int Tipo, int Totalizado, int InclPrecioMonAloj, ListOcupFiltro elemento2, int id_zeje, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("");
                // No guest alias, so guest filters need some guest of the stay to match; the room
                // is joined inside est, so the floor filter works there.
                string filtro = FiltroOcup(cmd, elemento2, null, true);
                // Tipo 1 takes stays arriving on the day and Tipo 2 stays departing on it, checked
                // out or not; any other Tipo uses the in-house rule.
                string dia = Tipo == 1 ? " e.eliminado = 0 AND CAST(e.fecha_ent AS DATE) = dia.d " : Tipo == 2 ? " e.eliminado = 0 AND CAST(e.fecha_sal AS DATE) = dia.d " : EnCasaDia;
                // est gathers one row per stay with its first guest and its adult and child
                // counts. Totalizado 1 groups by regimen, with habitaciones counting stays; any
                // other value lists the stays ordered by regimen code and room.
                cmd.CommandText = "WITH " + Dia + ", est AS (SELECT e.id_face, e.id_habi, e.id_ralo, e.fecha_ent, e.fecha_sal, e.precio, e.id_mone, " + FoliosBD.PrimerHuesped + " AS nombre, " +
                    Adultos("e.id_face", true) + " AS adultos, " + Adultos("e.id_face", false) + " AS ninos " +
                    " FROM HOTEFACE e CROSS JOIN dia LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi WHERE " + dia + filtro + ") " + (Totalizado == 1
                    ? "SELECT s.id_ralo, COALESCE(r.cod_ralo, '') AS cod_ralo, COALESCE(r.desc_ralo, '') AS desc_ralo, COUNT(*) AS habitaciones, SUM(s.adultos) AS adultos, SUM(s.ninos) AS ninos " +
                      "FROM est s LEFT JOIN HOTERALO r ON r.id_ralo = s.id_ralo GROUP BY s.id_ralo, r.cod_ralo, r.desc_ralo ORDER BY cod_ralo"
                    : "SELECT s.id_ralo, COALESCE(r.cod_ralo, '') AS cod_ralo, COALESCE(r.desc_ralo, '') AS desc_ralo, COALESCE(h.habitacion, '') AS habitacion, s.nombre, " +
                      " s.adultos, s.ninos, s.fecha_ent, s.fecha_sal, s.precio, COALESCE(m.cod_mone, '') AS cod_mone " +
                      "FROM est s LEFT JOIN HOTERALO r ON r.id_ralo = s.id_ralo LEFT JOIN HOTEHABI h ON h.id_habi = s.id_habi LEFT JOIN SICLAMON m ON m.id_mone = s.id_mone " +
                      "ORDER BY cod_ralo, habitacion");
                cmd.Parameters.Add("@id_zeje", SqlDbType.Int).Value = id_zeje;
                DataSet ds = FoliosBD.ConsultaDS(cmd, iden);
                // In the grouped mode table 0 has neither column, and QuitarColumnas skips them.
                if (InclPrecioMonAloj != 1)
                    QuitarColumnas(ds.Tables[0], "precio", "cod_mone");
                return ds;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Listado de Llegadas y Salidas
        /// <summary>
        /// Las llegadas con fecha de entrada de fecha_ent a fecha_sal: Modo 0 reservas y listas de
        /// rooming (solicitadas o confirmadas), 1 sólo reservas, 2 sólo rooming; con incl_aloj también
        /// las estancias que ya entraron esos días. Un valor 0 o vacío no filtra: nacionalidad,
        /// contrato, vuelo de llegada, piso, grupo, referencia; cardex deja las que tienen perfil;
        /// sin incl_clie_no_hab sólo las que tienen habitación asignada. todos_nombres da una fila por
        /// huésped del rooming o de la estancia (si no, el primero).
        /// </summary>
        public static DataSet GetLLSLlegadas(LLSLlegada elemento, Identidad iden)
        {
            try
            {
                bool todos = elemento.todos_nombres;
                string rool = todos ? "COALESCE(n.nombre, o.referencia)" : HuespedRool;
                string roolNaci = todos ? "COALESCE(n.id_naci, 0)" : "COALESCE((SELECT TOP 1 n.id_naci FROM HOTEROON n WHERE n.id_rool = l.id_rool AND n.eliminado = 0 ORDER BY n.id_roon), 0)";
                string roolCardex = todos ? "COALESCE(n.id_cardex, 0)" : "COALESCE((SELECT TOP 1 n.id_cardex FROM HOTEROON n WHERE n.id_rool = l.id_rool AND n.eliminado = 0 ORDER BY n.id_roon), 0)";
                string face = todos ? "COALESCE(n.nombre, '')" : FoliosBD.PrimerHuesped;
                string faceNaci = todos ? "COALESCE(n.id_naci, 0)" : "COALESCE((SELECT TOP 1 n.id_naci" + FoliosBD.HuespedesEstancia + "), 0)";
                string faceCardex = todos ? "COALESCE(n.id_cardex, 0)" : "COALESCE((SELECT TOP 1 n.id_cardex" + FoliosBD.HuespedesEstancia + "), 0)";
                // Aligns columns from three sources: reservation lines (origen 2, cant =
                // cant_habi, personas estimated from the use's maximum adults), rooming lines (3),
                // and stays (1, state 5), the last only with @incl_aloj 1. Reservations carry
                // id_grup 0, so a group filter excludes them. Rooming takes the line's reference,
                // else the list's.
                string llegadas =
                    "SELECT 2 AS origen, l.id_lres AS id_linea, CAST(r.nro_reserva AS VARCHAR(20)) AS numero, r.nombre, l.id_habi, l.cant_habi AS cant, " +
                    " l.cant_habi * COALESCE(u.max_adultos, 0) AS personas, r.fecha_ent, r.fecha_sal, l.id_uhab, l.id_ralo, r.id_cont, r.id_vuelent AS id_vuel, 0 AS id_grup, " +
                    " r.referencia, r.id_naci, r.id_cardex, r.id_estado " +
                    "FROM HOTERESE r JOIN HOTELRES l ON l.id_rese = r.id_rese LEFT JOIN HOTEUHAB u ON u.id_uhab = l.id_uhab " +
                    "WHERE r.eliminado = 0 AND l.eliminado = 0 AND r.id_estado IN (1, 2) AND @Modo <> 2 " +
                    "UNION ALL " +
                    "SELECT 3, l.id_rool, CAST(o.nro_rooming AS VARCHAR(20)), " + rool + ", l.id_habi, 1, (SELECT COUNT(*) FROM HOTEROON n3 WHERE n3.id_rool = l.id_rool AND n3.eliminado = 0), " +
                    " l.fecha_ent, l.fecha_sal, l.id_uhab, l.id_ralo, o.id_cont, l.id_vuelent, o.id_grup, COALESCE(NULLIF(l.referencia, ''), o.referencia), " + roolNaci + ", " + roolCardex + ", l.id_estado " +
                    "FROM HOTEROOM o JOIN HOTEROOL l ON l.id_room = o.id_room " + (todos ? "LEFT JOIN HOTEROON n ON n.id_rool = l.id_rool AND n.eliminado = 0 " : "") +
                    "WHERE o.eliminado = 0 AND l.eliminado = 0 AND l.id_estado IN (1, 2) AND @Modo <> 1 " +
                    "UNION ALL " +
                    "SELECT 1, e.id_face, CAST(e.id_face AS VARCHAR(20)), " + face + ", e.id_habi, 1, (SELECT COUNT(*) FROM HOTEFACN n3 WHERE n3.id_face = e.id_face AND n3.eliminado = 0), " +
                    " e.fecha_ent, e.fecha_sal, e.id_uhab, e.id_ralo, e.id_cont, e.id_vuel, e.id_grup, e.referencia, " + faceNaci + ", " + faceCardex + ", 5 " +
                    "FROM HOTEFACE e " + (todos ? "LEFT JOIN HOTEFACN n ON n.id_face = e.id_face AND n.eliminado = 0 " : "") +
                    "WHERE e.eliminado = 0 AND @incl_aloj = 1";
                // Keeps arrivals whose entry date lies between both bounds inclusive. Each filter
                // passes at 0 or an empty string, and a floor filter drops rows without a room.
                // cardex keeps rows whose source has a non-zero profile; incl_clie_no_hab false
                // keeps only rows with a room id.
                SqlCommand cmd = new SqlCommand("SELECT a.origen, a.id_linea, a.numero, a.nombre, COALESCE(h.habitacion, '') AS habitacion, COALESCE(h.grupo, '') AS piso, " +
                    " COALESCE(u.uso_hab, '') AS uso_hab, COALESCE(ra.cod_ralo, '') AS cod_ralo, a.cant, a.personas, a.fecha_ent, a.fecha_sal, COALESCE(c.contrato, '') AS contrato, " +
                    " COALESCE(v.vuelo, '') AS vuelo, COALESCE(v.hora, '') AS hora, COALESCE(g.desc_grup, '') AS grupo, a.referencia, COALESCE(na.desc_nac, '') AS nacionalidad, " +
                    " COALESCE(k.clave_cardex, '') AS clave_cardex, a.id_estado " +
                    "FROM (" + llegadas + ") a LEFT JOIN HOTEHABI h ON h.id_habi = a.id_habi AND a.id_habi <> 0 LEFT JOIN HOTEUHAB u ON u.id_uhab = a.id_uhab " +
                    " LEFT JOIN HOTERALO ra ON ra.id_ralo = a.id_ralo LEFT JOIN HOTECONT c ON c.id_cont = a.id_cont AND a.id_cont <> 0 " +
                    " LEFT JOIN HOTEVUEL v ON v.id_vuel = a.id_vuel AND a.id_vuel <> 0 LEFT JOIN HOTEGRUP g ON g.id_grup = a.id_grup AND a.id_grup <> 0 " +
                    " LEFT JOIN HOTENACI na ON na.id_naci = a.id_naci LEFT JOIN HOTECARDEX k ON k.id_cardex = a.id_cardex AND a.id_cardex <> 0 " +
                    "WHERE CAST(a.fecha_ent AS DATE) >= @fecha_ent AND CAST(a.fecha_ent AS DATE) <= @fecha_sal AND (@id_naci = 0 OR a.id_naci = @id_naci) AND (@id_cont = 0 OR a.id_cont = @id_cont) " +
                    " AND (@id_vuelent = 0 OR a.id_vuel = @id_vuelent) AND (@piso = '' OR h.grupo = @piso) AND (@id_grup = 0 OR a.id_grup = @id_grup) " +
                    " AND (@referencia = '' OR a.referencia LIKE @vreferencia) AND (@cardex = 0 OR a.id_cardex <> 0) AND (@incl_clie_no_hab = 1 OR a.id_habi <> 0) " +
                    "ORDER BY a.fecha_ent, habitacion, a.origen, a.numero, a.nombre");
                // @Modo 2 removes reservations and 1 removes rooming inside the union; any other
                // value keeps both.
                cmd.Parameters.Add("@Modo", SqlDbType.Int).Value = elemento.Modo;
                cmd.Parameters.Add("@fecha_ent", SqlDbType.DateTime).Value = elemento.fecha_ent.Date;
                cmd.Parameters.Add("@fecha_sal", SqlDbType.DateTime).Value = elemento.fecha_sal.Date;
                cmd.Parameters.Add("@id_naci", SqlDbType.Int).Value = elemento.id_naci;
                cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = elemento.id_cont;
                cmd.Parameters.Add("@id_vuelent", SqlDbType.Int).Value = elemento.id_vuelent;
                cmd.Parameters.Add("@piso", SqlDbType.VarChar, 2).Value = (elemento.piso ?? "").Trim();
                cmd.Parameters.Add("@id_grup", SqlDbType.Int).Value = elemento.id_grup;
                // The trimmed raw reference tests emptiness; the %-wrapped copy below is the
                // pattern for the LIKE.
                cmd.Parameters.Add("@referencia", SqlDbType.VarChar, 40).Value = (elemento.referencia ?? "").Trim();
                cmd.Parameters.Add("@vreferencia", SqlDbType.VarChar, 42).Value = "%" + (elemento.referencia ?? "").Trim() + "%";
                cmd.Parameters.Add("@cardex", SqlDbType.Bit).Value = elemento.cardex;
                cmd.Parameters.Add("@incl_clie_no_hab", SqlDbType.Bit).Value = elemento.incl_clie_no_hab;
                cmd.Parameters.Add("@incl_aloj", SqlDbType.Bit).Value = elemento.incl_aloj;
                return FoliosBD.ConsultaDS(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Las estancias con salida de fecha_ent a fecha_sal: Modo 0 todas, 1 las que siguen en casa,
        /// 2 las que ya salieron; con su saldo abierto (moneda base) y vuelo de salida. Un valor 0 o
        /// vacío no filtra: nacionalidad de algún huésped, contrato, vuelo de salida, piso, grupo,
        /// referencia; cardex deja las que tienen algún huésped con perfil. incl_info_rese añade
        /// número de reserva, quien reservó, número de rooming y observaciones.
        /// </summary>
        public static DataSet GetLLSSalidas(LLSSalida elemento, Identidad iden)
        {
            try
            {
                // Derived table e computes the departure flight once per stay via VueloSalida and
                // keeps departure dates between both bounds, inclusive. saldo is the base amount
                // of open lines of all live stay folios, 0 when none. Modo 0 keeps all, 1 those
                // not checked out, 2 those checked out, and any other value returns no rows.
                // Nationality and cardex need some live guest of the stay to match.
                SqlCommand cmd = new SqlCommand("SELECT e.id_face, COALESCE(h.habitacion, '') AS habitacion, COALESCE(h.grupo, '') AS piso, " + FoliosBD.PrimerHuesped + " AS nombre, " +
                    " (SELECT COUNT(*) FROM HOTEFACN n WHERE n.id_face = e.id_face AND n.eliminado = 0) AS personas, e.fecha_ent, e.fecha_sal, e.check_out, " +
                    " COALESCE(c.contrato, '') AS contrato, COALESCE(r.cod_ralo, '') AS cod_ralo, COALESCE(v.vuelo, '') AS vuelo, COALESCE(v.hora, '') AS hora, e.referencia, " +
                    " ROUND(COALESCE(" + SaldoEstancia + ", 0), 2) AS saldo, " +
                    " COALESCE(rs.nro_reserva, 0) AS nro_reserva, COALESCE(rs.nomb_reserv, '') AS nomb_reserv, COALESCE(ro.nro_rooming, 0) AS nro_rooming, e.observaciones " +
                    "FROM (SELECT e.*, " + VueloSalida + " AS id_vuelsal FROM HOTEFACE e WHERE e.eliminado = 0 AND CAST(e.fecha_sal AS DATE) >= @fecha_ent AND CAST(e.fecha_sal AS DATE) <= @fecha_sal) e " +
                    " LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi LEFT JOIN HOTECONT c ON c.id_cont = e.id_cont LEFT JOIN HOTERALO r ON r.id_ralo = e.id_ralo " +
                    " LEFT JOIN HOTEVUEL v ON v.id_vuel = e.id_vuelsal AND e.id_vuelsal <> 0 LEFT JOIN HOTERESE rs ON rs.id_rese = e.id_rese AND e.id_rese <> 0 " +
                    " LEFT JOIN HOTEROOM ro ON ro.id_room = e.id_room AND e.id_room <> 0 " +
                    "WHERE (@Modo = 0 OR (@Modo = 1 AND e.check_out = 0) OR (@Modo = 2 AND e.check_out = 1)) " +
                    " AND (@id_naci = 0 OR EXISTS (SELECT 1 FROM HOTEFACN n WHERE n.id_face = e.id_face AND n.eliminado = 0 AND n.id_naci = @id_naci)) " +
                    " AND (@id_cont = 0 OR e.id_cont = @id_cont) AND (@id_vuelsal = 0 OR e.id_vuelsal = @id_vuelsal) AND (@piso = '' OR h.grupo = @piso) " +
                    " AND (@id_grup = 0 OR e.id_grup = @id_grup) AND (@referencia = '' OR e.referencia LIKE @vreferencia) " +
                    " AND (@cardex = 0 OR EXISTS (SELECT 1 FROM HOTEFACN n WHERE n.id_face = e.id_face AND n.eliminado = 0 AND n.id_cardex <> 0)) " +
                    "ORDER BY e.fecha_sal, habitacion");
                cmd.Parameters.Add("@Modo", SqlDbType.Int).Value = elemento.Modo;
                cmd.Parameters.Add("@fecha_ent", SqlDbType.DateTime).Value = elemento.fecha_ent.Date;
                cmd.Parameters.Add("@fecha_sal", SqlDbType.DateTime).Value = elemento.fecha_sal.Date;
                cmd.Parameters.Add("@id_naci", SqlDbType.Int).Value = elemento.id_naci;
                cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = elemento.id_cont;
                cmd.Parameters.Add("@id_vuelsal", SqlDbType.Int).Value = elemento.id_vuelsal;
                cmd.Parameters.Add("@piso", SqlDbType.VarChar, 2).Value = (elemento.piso ?? "").Trim();
                cmd.Parameters.Add("@id_grup", SqlDbType.Int).Value = elemento.id_grup;
                cmd.Parameters.Add("@referencia", SqlDbType.VarChar, 40).Value = (elemento.referencia ?? "").Trim();
                cmd.Parameters.Add("@vreferencia", SqlDbType.VarChar, 42).Value = "%" + (elemento.referencia ?? "").Trim() + "%";
                cmd.Parameters.Add("@cardex", SqlDbType.Bit).Value = elemento.cardex;
                DataSet ds = FoliosBD.ConsultaDS(cmd, iden);
                // The reservation info columns are removed unless incl_info_rese is set.
                if (!elemento.incl_info_rese)
                    QuitarColumnas(ds.Tables[0], "nro_reserva", "nomb_reserv", "nro_rooming", "observaciones");
                return ds;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Una etiqueta por huésped de las estancias en casa con salida de fecha_ent a fecha_sal:
        /// habitación, nombre, salida y vuelo de salida.
        /// </summary>
        public static DataTable GetLLSSalidasEtiq(DateTime fecha_ent, DateTime fecha_sal, Identidad iden)
        {
            try
            {
                // In-house stays only, one label per live guest, ordered by departure, room and
                // guest id; because the join to guests is an inner join, a stay without guests
                // gets no label.
                SqlCommand cmd = new SqlCommand("SELECT COALESCE(h.habitacion, '') AS habitacion, n.nombre, e.fecha_sal, COALESCE(v.vuelo, '') AS vuelo, COALESCE(v.hora, '') AS hora " +
                    "FROM (SELECT e.*, " + VueloSalida + " AS id_vuelsal FROM HOTEFACE e WHERE" + FoliosBD.EnCasa +
                    " AND CAST(e.fecha_sal AS DATE) >= @fecha_ent AND CAST(e.fecha_sal AS DATE) <= @fecha_sal) e " +
                    " JOIN HOTEFACN n ON n.id_face = e.id_face AND n.eliminado = 0 LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi " +
                    " LEFT JOIN HOTEVUEL v ON v.id_vuel = e.id_vuelsal AND e.id_vuelsal <> 0 " +
                    "ORDER BY e.fecha_sal, habitacion, n.id_facn");
                cmd.Parameters.Add("@fecha_ent", SqlDbType.DateTime).Value = fecha_ent.Date;
                cmd.Parameters.Add("@fecha_sal", SqlDbType.DateTime).Value = fecha_sal.Date;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Estadisticas de Explotacion
        /// <summary>
        /// Tabla 0: las noches de estancia entre las dos fechas agrupadas por orden (0 empresa,
        /// 1 mercado, 2 contrato, 3 tipo de habitación, 4 uso): noches, personas (noches de huésped),
        /// llegadas, ingresos de alojamiento (precio de la estancia en la moneda id_mone a la tasa
        /// dada, 0: la de la moneda), precio medio y porcentaje de las noches. Filtros de ESEXFiltro:
        /// empresa, mercado, contrato, tipo, uso, y tipo de contrato (HOTECONT.TipoContrato).
        /// Tabla 1: los totales.
        /// </summary>
        public static DataSet GetEstadisticasExplotacion(DateTime fecha_desde, DateTime fecha_hasta, int orden, int id_mone, float tasa, ESEXFiltro elemento, Identidad iden)
        {
            try
            {
                // Grouping expressions {id, code, description}; market and company use the same
                // text for code and description, and any orden not listed groups by company.
                string[] g;
                switch (orden)
                {
                    case 1: g = new[] { "COALESCE(c.id_merc, 0)", "COALESCE(me.desc_merc, '')", "COALESCE(me.desc_merc, '')" }; break;
                    case 2: g = new[] { "e.id_cont", "COALESCE(c.contrato, '')", "COALESCE(c.desc_cont, '')" }; break;
                    case 3: g = new[] { "COALESCE(h.id_thab, 0)", "COALESCE(t.tipo_hab, '')", "COALESCE(t.desc_t_hab, '')" }; break;
                    case 4: g = new[] { "e.id_uhab", "COALESCE(u.uso_hab, '')", "COALESCE(u.desc_uso_hab, '')" }; break;
                    default: g = new[] { "COALESCE(c.id_agen, 0)", "COALESCE(a.agencia, '')", "COALESCE(a.agencia, '')" }; break;
                }
                // noches has one row per stay and night in the period (entry included, departure
                // excluded), with the stay price converted to base by its currency rate and pax as
                // its live guests. Per group, noches counts rows and personas sums pax
                // (guest-nights). llegadas counts stays whose arrival is one of those nights, so a
                // stay arriving before the period is not an arrival. ingresos is divided by the
                // target rate, chosen as in GetPronosticoIngresos. porc is the group's share of
                // all nights: 30 and 70 nights give 30 and 70.
                SqlCommand cmd = new SqlCommand("WITH " + Fechas + ", " +
                    "moneda AS (SELECT COALESCE(NULLIF(@tasa, 0), (SELECT m.tasa FROM SICLAMON m WHERE m.id_mone = @id_mone), 1) AS tasa), " +
                    "noches AS (SELECT f.fecha, e.id_face, CAST(e.fecha_ent AS DATE) AS fecha_ent, " + g[0] + " AS id, " + g[1] + " AS codigo, " + g[2] + " AS descripcion, " +
                    " e.precio * COALESCE(m.tasa, 1) AS precio_base, (SELECT COUNT(*) FROM HOTEFACN n WHERE n.id_face = e.id_face AND n.eliminado = 0) AS pax " +
                    " FROM fechas f JOIN HOTEFACE e ON e.eliminado = 0 AND CAST(e.fecha_ent AS DATE) <= f.fecha AND CAST(e.fecha_sal AS DATE) > f.fecha " +
                    " LEFT JOIN HOTECONT c ON c.id_cont = e.id_cont LEFT JOIN HOTEAGEN a ON a.id_agen = c.id_agen LEFT JOIN HOTEMERC me ON me.id_merc = c.id_merc " +
                    " LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi LEFT JOIN HOTETHAB t ON t.id_thab = h.id_thab LEFT JOIN HOTEUHAB u ON u.id_uhab = e.id_uhab " +
                    " LEFT JOIN SICLAMON m ON m.id_mone = e.id_mone " +
                    " WHERE (@Fil_id_agen = 0 OR c.id_agen = @vFil_id_agen) AND (@Fil_id_merc = 0 OR c.id_merc = @vFil_id_merc) AND (@Fil_id_cont = 0 OR e.id_cont = @vFil_id_cont) " +
                    "  AND (@Fil_id_thab = 0 OR h.id_thab = @vFil_id_thab) AND (@Fil_id_uhab = 0 OR e.id_uhab = @vFil_id_uhab) AND (@Fil_tipo = 0 OR c.TipoContrato = @vFil_tipo)) " +
                    "SELECT id, codigo, descripcion, COUNT(*) AS noches, SUM(pax) AS personas, COUNT(DISTINCT CASE WHEN fecha_ent = fecha THEN id_face END) AS llegadas, " +
                    " ROUND(SUM(precio_base) / (SELECT tasa FROM moneda), 2) AS ingresos, ROUND(SUM(precio_base) / (SELECT tasa FROM moneda) / COUNT(*), 2) AS precio_medio, " +
                    " ROUND(COUNT(*) * 100.0 / SUM(COUNT(*)) OVER (), 2) AS porc " +
                    "FROM noches GROUP BY id, codigo, descripcion ORDER BY codigo, id OPTION (MAXRECURSION 0)");
                // Dates are trimmed; fecha_hasta is the last night included in the series.
                cmd.Parameters.Add("@FecIni", SqlDbType.DateTime).Value = fecha_desde.Date;
                cmd.Parameters.Add("@FecFin", SqlDbType.DateTime).Value = fecha_hasta.Date;
                cmd.Parameters.Add("@id_mone", SqlDbType.Int).Value = id_mone;
                cmd.Parameters.Add("@tasa", SqlDbType.Float).Value = tasa;
                cmd.Parameters.Add("@Fil_id_agen", SqlDbType.Bit).Value = elemento.Fil_id_agen;
                cmd.Parameters.Add("@vFil_id_agen", SqlDbType.Int).Value = elemento.vFil_id_agen;
                cmd.Parameters.Add("@Fil_id_merc", SqlDbType.Bit).Value = elemento.Fil_id_merc;
                cmd.Parameters.Add("@vFil_id_merc", SqlDbType.Int).Value = elemento.vFil_id_merc;
                cmd.Parameters.Add("@Fil_id_cont", SqlDbType.Bit).Value = elemento.Fil_id_cont;
                cmd.Parameters.Add("@vFil_id_cont", SqlDbType.Int).Value = elemento.vFil_id_cont;
                cmd.Parameters.Add("@Fil_id_thab", SqlDbType.Bit).Value = elemento.Fil_id_thab;
                cmd.Parameters.Add("@vFil_id_thab", SqlDbType.Int).Value = elemento.vFil_id_thab;
                cmd.Parameters.Add("@Fil_id_uhab", SqlDbType.Bit).Value = elemento.Fil_id_uhab;
                cmd.Parameters.Add("@vFil_id_uhab", SqlDbType.Int).Value = elemento.vFil_id_uhab;
                cmd.Parameters.Add("@Fil_tipo", SqlDbType.Bit).Value = elemento.Fil_tipo;
                cmd.Parameters.Add("@vFil_tipo", SqlDbType.Bit).Value = elemento.vFil_tipo;
                DataTable t0 = FoliosBD.Consulta(cmd, iden);

                // Totals are recomputed from table 0: ingresos adds the already rounded group
                // values, and precio_medio divides that sum by all nights. Example: 100 nights
                // with 8500 give 85; 0 nights give 0.
                DataTable tot = new DataTable();
                foreach (string c in new[] { "noches", "personas", "llegadas", "ingresos", "precio_medio" })
                    tot.Columns.Add(c, typeof(double));
                double noches = 0, personas = 0, llegadas = 0, ingresos = 0;
                foreach (DataRow dr in t0.Rows)
                {
                    noches += Num(dr["noches"]);
                    personas += Num(dr["personas"]);
                    llegadas += Num(dr["llegadas"]);
                    ingresos += Num(dr["ingresos"]);
                }
                tot.Rows.Add(noches, personas, llegadas, Math.Round(ingresos, 2), noches == 0 ? 0 : Math.Round(ingresos / noches, 2));

                DataSet ds = new DataSet();
                ds.Tables.Add(t0);
                ds.Tables.Add(tot);
                return ds;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Listado de Facturas de Agencias
        /// <summary>
        /// La configuración guardada del listado id_report (HOTEZREP del proceso de auditoría
        /// id_report, que Settings edita con PutListadosFoliosAbiertos).
        /// </summary>
        public static DataTable GetConfigLFAUsuario(int id_report, Identidad iden)
        {
            try
            {
                // FoliosBD.Comando builds the command with its one id parameter; a null
                // configuracion comes back as an empty string.
                SqlCommand cmd = FoliosBD.Comando("SELECT id_zcfg, COALESCE(configuracion, '') AS configuracion FROM HOTEZREP WHERE id_zcfg = @id_report", "@id_report", id_report);
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        // Folios de estancias (folio_ext = 0) de f con su estancia e, abiertos: los de estancias en
        // casa y, en el cierre, también los de estancias que salieron con líneas sin facturar.
        private const string FoliosEstancia =
            "FROM HOTEFACT f JOIN HOTEFACE e ON e.id_face = f.id_face LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi LEFT JOIN HOTECONT c ON c.id_cont = e.id_cont " +
            " LEFT JOIN SICLAMON m ON m.id_mone = f.id_mone LEFT JOIN " + SumasFolio + " s ON s.id_fact = f.id_fact " +
            "WHERE f.folio_ext = 0 AND f.eliminado = 0 AND e.eliminado = 0 AND (e.check_out = 0 OR (@cierre = 1 AND s.id_fact IS NOT NULL)) ";

        /// <summary>
        /// Correlated on e: the base amount of the open, live lines of all live stay folios of the
        /// stay, NULL when there are none, so callers wrap it in COALESCE. GetLFA passes it to
        /// Saldo as the owner total.
        /// </summary>
        private const string SaldoEstancia =
            "(SELECT SUM(l2.importe * l2.tasa) FROM HOTELINE l2 JOIN HOTEFACT f2 ON f2.id_fact = l2.id_fact WHERE f2.folio_ext = 0 AND f2.id_face = e.id_face " +
            " AND f2.eliminado = 0 AND l2.id_hfac = 0 AND l2.eliminado = 0)";

        /// <summary>
        /// Folios abiertos de las estancias (ver FoliosEstancia) con cargos, abonos y saldo de sus
        /// líneas sin facturar, filtrados por LFAFiltro: habitación (id de a id), entrada, salida,
        /// contrato, grupo, vuelo de salida, saldo, crédito, sin equipaje, vip, de reserva, de
        /// rooming, adosada a. config: las columnas que el usuario quiere (Columnas).
        /// </summary>
        public static DataSet GetLFA(bool cierre, string config, LFAFiltro elemento2, Identidad iden)
        {
            try
            {
                LFAFiltro p = elemento2;
                SqlCommand cmd = new SqlCommand("");
                // Saldo adds its parameters to cmd first and returns the condition appended at the
                // end of the WHERE; mode 1 compares the whole stay's balance from SaldoEstancia.
                string saldo = Saldo(cmd, p.Fil_saldo, p.Fil_saldo_modo, p.Fil_saldo_op, p.Fil_saldo_mone, p.vFil_saldo, SaldoEstancia);
                // Mode 3 here selects the range between the two dates, used with @h_ exclusive in
                // the SQL below.
                FoliosBD.FiltroFecha(cmd, "fecha_ent", p.Fil_fecha_ent, 3, p.vFil_fecha_ent, p.vFil_fecha_ent2);
                FoliosBD.FiltroFecha(cmd, "fecha_sal", p.Fil_fecha_sal, 3, p.vFil_fecha_sal, p.vFil_fecha_sal2);
                // The Replace inserts the group join before the currency join of FoliosEstancia,
                // which holds that text once; renaming that join would leave alias g undefined.
                // The room filter is an id range, and the flight filter evaluates VueloSalida for
                // each stay.
                cmd.CommandText = "SELECT f.id_fact, f.orden_fact, f.nro_cheque, e.id_face, COALESCE(h.habitacion, '') AS habitacion, " + FoliosBD.PrimerHuesped + " AS nombre, " +
                    " e.fecha_ent, e.fecha_sal, COALESCE(c.contrato, '') AS contrato, COALESCE(g.desc_grup, '') AS grupo, e.credito, e.sin_equip, e.vip, e.check_out, " +
                    " COALESCE(m.cod_mone, '') AS cod_mone, COALESCE(s.cargos, 0) AS cargos, COALESCE(s.abonos, 0) AS abonos, COALESCE(s.saldo, 0) AS saldo " +
                    FoliosEstancia.Replace("LEFT JOIN SICLAMON", "LEFT JOIN HOTEGRUP g ON g.id_grup = e.id_grup LEFT JOIN SICLAMON") +
                    " AND (@Fil_id_habi = 0 OR e.id_habi BETWEEN @vFil_id_habi AND @vFil_id_habi2) " +
                    " AND (@Fil_fecha_ent = 0 OR (e.fecha_ent >= @d_fecha_ent AND e.fecha_ent < @h_fecha_ent)) AND (@Fil_fecha_sal = 0 OR (e.fecha_sal >= @d_fecha_sal AND e.fecha_sal < @h_fecha_sal)) " +
                    " AND (@Fil_id_cont = 0 OR e.id_cont = @vFil_id_cont) AND (@Fil_id_grup = 0 OR e.id_grup = @vFil_id_grup) AND (@Fil_id_vuelsal = 0 OR " + VueloSalida + " = @vFil_id_vuelsal) " +
                    " AND (@Fil_credito = 0 OR e.credito = @vFil_credito) AND (@Fil_sin_equip = 0 OR e.sin_equip = @vFil_sin_equip) AND (@Fil_vip = 0 OR e.vip = @vFil_vip) " +
                    " AND (@Fil_reserva = 0 OR CASE WHEN e.id_rese <> 0 THEN 1 ELSE 0 END = @vFil_reserva) AND (@Fil_rooming = 0 OR CASE WHEN e.id_room <> 0 THEN 1 ELSE 0 END = @vFil_rooming) " +
                    " AND (@Fil_adosada_a = 0 OR e.adosada_a = @vFil_adosada_a) " + saldo +
                    "ORDER BY habitacion, f.orden_fact";
                // @cierre widens FoliosEstancia to departed stays whose folio still has open
                // lines.
                cmd.Parameters.Add("@cierre", SqlDbType.Bit).Value = cierre;
                cmd.Parameters.Add("@Fil_id_habi", SqlDbType.Bit).Value = p.Fil_id_habi;
                cmd.Parameters.Add("@vFil_id_habi", SqlDbType.Int).Value = p.vFil_id_habi;
                cmd.Parameters.Add("@vFil_id_habi2", SqlDbType.Int).Value = p.vFil_id_habi2;
                cmd.Parameters.Add("@Fil_id_cont", SqlDbType.Bit).Value = p.Fil_id_cont;
                cmd.Parameters.Add("@vFil_id_cont", SqlDbType.Int).Value = p.vFil_id_cont;
                cmd.Parameters.Add("@Fil_id_grup", SqlDbType.Bit).Value = p.Fil_id_grup;
                cmd.Parameters.Add("@vFil_id_grup", SqlDbType.Int).Value = p.vFil_id_grup;
                cmd.Parameters.Add("@Fil_id_vuelsal", SqlDbType.Bit).Value = p.Fil_id_vuelsal;
                cmd.Parameters.Add("@vFil_id_vuelsal", SqlDbType.Int).Value = p.vFil_id_vuelsal;
                cmd.Parameters.Add("@Fil_credito", SqlDbType.Bit).Value = p.Fil_credito;
                cmd.Parameters.Add("@vFil_credito", SqlDbType.Bit).Value = p.vFil_credito;
                cmd.Parameters.Add("@Fil_sin_equip", SqlDbType.Bit).Value = p.Fil_sin_equip;
                cmd.Parameters.Add("@vFil_sin_equip", SqlDbType.Bit).Value = p.vFil_sin_equip;
                cmd.Parameters.Add("@Fil_vip", SqlDbType.Bit).Value = p.Fil_vip;
                cmd.Parameters.Add("@vFil_vip", SqlDbType.Bit).Value = p.vFil_vip;
                cmd.Parameters.Add("@Fil_reserva", SqlDbType.Bit).Value = p.Fil_reserva;
                cmd.Parameters.Add("@vFil_reserva", SqlDbType.Bit).Value = p.vFil_reserva;
                cmd.Parameters.Add("@Fil_rooming", SqlDbType.Bit).Value = p.Fil_rooming;
                cmd.Parameters.Add("@vFil_rooming", SqlDbType.Bit).Value = p.vFil_rooming;
                cmd.Parameters.Add("@Fil_adosada_a", SqlDbType.Bit).Value = p.Fil_adosada_a;
                cmd.Parameters.Add("@vFil_adosada_a", SqlDbType.Int).Value = p.vFil_adosada_a;
                DataSet ds = FoliosBD.ConsultaDS(cmd, iden);
                // Column pruning applies to the folio table only.
                Columnas(ds.Tables[0], config);
                return ds;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Folios abiertos de las estancias con contrato de una empresa. Tabla 0: por empresa y
        /// moneda, folios, cargos, abonos y saldo. Tabla 1: los folios (config: sus columnas).
        /// LFAGFiltro: entrada, salida, confirmación (fecha de la reserva o de la lista de rooming),
        /// contrato, empresa, moneda del folio.
        /// </summary>
        public static DataSet GetLFAG(bool cierre, string config, LFAGFiltro elemento2, Identidad iden)
        {
            try
            {
                LFAGFiltro p = elemento2;
                SqlCommand cmd = new SqlCommand("");
                FoliosBD.FiltroFecha(cmd, "fecha_ent", p.Fil_fecha_ent, 3, p.vFil_fecha_ent, p.vFil_fecha_ent2);
                FoliosBD.FiltroFecha(cmd, "fecha_sal", p.Fil_fecha_sal, 3, p.vFil_fecha_sal, p.vFil_fecha_sal2);
                FoliosBD.FiltroFecha(cmd, "fecha_conf", p.Fil_fecha_conf, 3, p.vFil_fecha_conf, p.vFil_fecha_conf2);
                // Confirmation date: the reservation's date, else the rooming list's, NULL for
                // stays with neither. It is spliced in as text, so the filter below evaluates it
                // twice.
                string conf = "COALESCE((SELECT r.fecha_reserv FROM HOTERESE r WHERE r.id_rese = e.id_rese AND e.id_rese <> 0), " +
                              "(SELECT o.fecha_rooming FROM HOTEROOM o WHERE o.id_room = e.id_room AND e.id_room <> 0))";
                // Detail rows keep only stays whose contract has a company (id_agen not 0); stays
                // without contract fail that test because c is NULL. The currency filter uses the
                // folio's currency.
                string det = "SELECT c.id_agen, COALESCE(a.agencia, '') AS agencia, f.id_fact, f.orden_fact, e.id_face, COALESCE(h.habitacion, '') AS habitacion, " + FoliosBD.PrimerHuesped + " AS nombre, " +
                    " e.fecha_ent, e.fecha_sal, " + conf + " AS fecha_conf, c.contrato, f.id_mone, COALESCE(m.cod_mone, '') AS cod_mone, " +
                    " COALESCE(s.cargos, 0) AS cargos, COALESCE(s.abonos, 0) AS abonos, COALESCE(s.saldo, 0) AS saldo " +
                    FoliosEstancia.Replace("LEFT JOIN SICLAMON", "LEFT JOIN HOTEAGEN a ON a.id_agen = c.id_agen LEFT JOIN SICLAMON") + " AND c.id_agen <> 0 " +
                    " AND (@Fil_fecha_ent = 0 OR (e.fecha_ent >= @d_fecha_ent AND e.fecha_ent < @h_fecha_ent)) AND (@Fil_fecha_sal = 0 OR (e.fecha_sal >= @d_fecha_sal AND e.fecha_sal < @h_fecha_sal)) " +
                    " AND (@Fil_fecha_conf = 0 OR (" + conf + " >= @d_fecha_conf AND " + conf + " < @h_fecha_conf)) " +
                    " AND (@Fil_id_cont = 0 OR e.id_cont = @vFil_id_cont) AND (@Fil_id_agen = 0 OR c.id_agen = @vFil_id_agen) AND (@Fil_id_mone = 0 OR f.id_mone = @vFil_id_mone)";
                // Two statements in one batch, both built on the same detail text and parameters,
                // give table 0 (per company and folio currency) and table 1 (the folios).
                cmd.CommandText = "SELECT d.id_agen, d.agencia, d.id_mone, d.cod_mone, COUNT(*) AS folios, SUM(d.cargos) AS cargos, SUM(d.abonos) AS abonos, SUM(d.saldo) AS saldo " +
                                  "FROM (" + det + ") d GROUP BY d.id_agen, d.agencia, d.id_mone, d.cod_mone ORDER BY d.agencia, d.cod_mone; " +
                                  "SELECT d.* FROM (" + det + ") d ORDER BY d.agencia, d.habitacion, d.orden_fact";
                cmd.Parameters.Add("@cierre", SqlDbType.Bit).Value = cierre;
                cmd.Parameters.Add("@Fil_id_cont", SqlDbType.Bit).Value = p.Fil_id_cont;
                cmd.Parameters.Add("@vFil_id_cont", SqlDbType.Int).Value = p.vFil_id_cont;
                cmd.Parameters.Add("@Fil_id_agen", SqlDbType.Bit).Value = p.Fil_id_agen;
                cmd.Parameters.Add("@vFil_id_agen", SqlDbType.Int).Value = p.vFil_id_agen;
                cmd.Parameters.Add("@Fil_id_mone", SqlDbType.Bit).Value = p.Fil_id_mone;
                cmd.Parameters.Add("@vFil_id_mone", SqlDbType.Int).Value = p.vFil_id_mone;
                DataSet ds = FoliosBD.ConsultaDS(cmd, iden);
                // Column pruning applies to the detail table only.
                Columnas(ds.Tables[1], config);
                return ds;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Folios abiertos de los folios externos vivos (en el cierre también los de folios externos
        /// eliminados con líneas sin facturar), sin las cuentas de la casa salvo con incluir_cc.
        /// LFATFiltro: folio externo (id de a id), vencimiento, tipo (modo 0 igual, otro distinto),
        /// saldo (modo 1: el de todos los folios del folio externo). config: sus columnas.
        /// </summary>
        public static DataSet GetLFAT(bool cierre, string config, bool incluir_cc, LFATFiltro elemento2, Identidad iden)
        {
            try
            {
                LFATFiltro p = elemento2;
                SqlCommand cmd = new SqlCommand("");
                // Mode 1 compares the base total of all live folios of the external folio t.
                string saldo = Saldo(cmd, p.Fil_saldo, p.Fil_saldo_modo, p.Fil_saldo_op, p.Fil_saldo_mone, p.vFil_saldo,
                    "(SELECT SUM(l2.importe * l2.tasa) FROM HOTELINE l2 JOIN HOTEFACT f2 ON f2.id_fact = l2.id_fact WHERE f2.folio_ext = 1 AND f2.id_face = t.id_tarj " +
                    " AND f2.eliminado = 0 AND l2.id_hfac = 0 AND l2.eliminado = 0)");
                FoliosBD.FiltroFecha(cmd, "fecha_venc", p.Fil_fecha_venc, 3, p.vFil_fecha_venc, p.vFil_fecha_venc2);
                // External folios only; a deleted card appears only in the closing and only with
                // open lines. Without @incluir_cc, cards whose type is a house account are left
                // out, while cards with no type are kept. The card filter is an id range, not card
                // numbers. Type modo 0 keeps that type and any other modo keeps every other type.
                cmd.CommandText = "SELECT f.id_fact, f.orden_fact, f.nro_cheque, t.id_tarj, t.num_tarj, t.nombre_titular, COALESCE(tp.desc_tipo, '') AS desc_tipo, " +
                    " COALESCE(tp.cuenta_casa, 0) AS cuenta_casa, t.fecha_vencim, t.limite_cred, t.credito, COALESCE(m.cod_mone, '') AS cod_mone, " +
                    " COALESCE(s.cargos, 0) AS cargos, COALESCE(s.abonos, 0) AS abonos, COALESCE(s.saldo, 0) AS saldo " +
                    "FROM HOTEFACT f JOIN HOTETARJ t ON t.id_tarj = f.id_face LEFT JOIN HOTETIPO tp ON tp.id_tipo = t.id_tipo LEFT JOIN SICLAMON m ON m.id_mone = f.id_mone " +
                    " LEFT JOIN " + SumasFolio + " s ON s.id_fact = f.id_fact " +
                    "WHERE f.folio_ext = 1 AND f.eliminado = 0 AND (t.eliminado = 0 OR (@cierre = 1 AND s.id_fact IS NOT NULL)) AND (@incluir_cc = 1 OR COALESCE(tp.cuenta_casa, 0) = 0) " +
                    " AND (@Fil_id_tarj = 0 OR t.id_tarj BETWEEN @vFil_id_tarj AND @vFil_id_tarj2) " +
                    " AND (@Fil_fecha_venc = 0 OR (t.fecha_vencim >= @d_fecha_venc AND t.fecha_vencim < @h_fecha_venc)) " +
                    " AND (@Fil_id_tipo = 0 OR (@Fil_id_tipo_modo = 0 AND t.id_tipo = @vFil_id_tipo) OR (@Fil_id_tipo_modo <> 0 AND t.id_tipo <> @vFil_id_tipo)) " + saldo +
                    "ORDER BY t.num_tarj, f.orden_fact";
                // @cierre also lets deleted cards through when their folio has open lines.
                cmd.Parameters.Add("@cierre", SqlDbType.Bit).Value = cierre;
                cmd.Parameters.Add("@incluir_cc", SqlDbType.Bit).Value = incluir_cc;
                cmd.Parameters.Add("@Fil_id_tarj", SqlDbType.Bit).Value = p.Fil_id_tarj;
                cmd.Parameters.Add("@vFil_id_tarj", SqlDbType.Int).Value = p.vFil_id_tarj;
                cmd.Parameters.Add("@vFil_id_tarj2", SqlDbType.Int).Value = p.vFil_id_tarj2;
                cmd.Parameters.Add("@Fil_id_tipo", SqlDbType.Bit).Value = p.Fil_id_tipo;
                cmd.Parameters.Add("@Fil_id_tipo_modo", SqlDbType.Int).Value = p.Fil_id_tipo_modo;
                cmd.Parameters.Add("@vFil_id_tipo", SqlDbType.Int).Value = p.vFil_id_tipo;
                DataSet ds = FoliosBD.ConsultaDS(cmd, iden);
                Columnas(ds.Tables[0], config);
                return ds;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Transacciones Diarias
        /// <summary>
        /// Las líneas de folio (cargos, abonos, correcciones, depósitos) asentadas en los días
        /// hoteleros de fec_ini a fec_fin. modo 0 una fila por línea, 1 totales por servicio o tipo
        /// de cobro, 2 totales por operador. Filtros: hora del asiento (de vFil_hora a vFil_hora2,
        /// "HH:mm"), servicio, concepto de producción del servicio simple o de agencia, moneda,
        /// operador, tipo de habitación (código) y importes (0 los positivos, 1 los negativos).
        /// Tabla 1: totales por moneda.
        /// </summary>
        public static DataSet GetTransaccionesDiarias(int modo, DateTime fec_ini, DateTime fec_fin, TransaccionesDiariasFiltro elemento2, Identidad iden)
        {
            try
            {
                TransaccionesDiariasFiltro p = elemento2;
                // Operator names live in the database named by Configuracion.SEVEN_MAN_DB, reached
                // through a three-part name.
                string man = "[" + Configuracion.SEVEN_MAN_DB + "].[dbo].";
                // Takes live lines posted in the hotel-date range, open or already invoiced. The
                // hour filter compares the time part of fecha_cargo with the strings converted to
                // TIME. The simple and agency service filters compare the service's production
                // concept with that of the chosen service, so payment lines fail them.
                // @vFil_importes 0 keeps positives, 1 negatives, and other values nothing.
                string lineas = "SELECT l.id_line, l.id_fact, l.fecha_hotelera, l.fecha_cargo, CASE WHEN f.folio_ext = 1 THEN 'FE' ELSE 'H' END AS tipo, " +
                    " CASE WHEN f.folio_ext = 1 THEN CAST(COALESCE(t.num_tarj, 0) AS VARCHAR(20)) ELSE COALESCE(h.habitacion, '') END AS numero, " +
                    " CASE WHEN f.folio_ext = 1 THEN COALESCE(t.nombre_titular, '') ELSE " + FoliosBD.PrimerHuesped + " END AS nombre, " +
                    " l.id_con0, l.id_tcob, COALESCE(c.cod_con0, tc.cod_tcob, '') AS codigo, COALESCE(c.desc_con0, tc.desc_tcob, '') AS descripcion, " +
                    " l.importe, l.id_mone, COALESCE(m.cod_mone, '') AS cod_mone, l.tasa, ROUND(l.importe * l.tasa, 2) AS importe_base, l.id_oper, COALESCE(o.nombre, '') AS operador, " +
                    " l.motivo, l.corrige_a " +
                    "FROM HOTELINE l JOIN HOTEFACT f ON f.id_fact = l.id_fact LEFT JOIN HOTEFACE e ON f.folio_ext = 0 AND e.id_face = f.id_face " +
                    " LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi LEFT JOIN HOTETHAB th ON th.id_thab = h.id_thab LEFT JOIN HOTETARJ t ON f.folio_ext = 1 AND t.id_tarj = f.id_face " +
                    " LEFT JOIN HOTECON0 c ON c.id_con0 = l.id_con0 LEFT JOIN HOTETCOB tc ON tc.id_tcob = l.id_tcob LEFT JOIN SICLAMON m ON m.id_mone = l.id_mone " +
                    " LEFT JOIN " + man + "[Operador] o ON o.id_oper = l.id_oper " +
                    "WHERE l.eliminado = 0 AND l.fecha_hotelera >= @fec_ini AND l.fecha_hotelera < @fec_fin " +
                    " AND (@Fil_hora = 0 OR (CAST(l.fecha_cargo AS TIME) >= @vFil_hora AND CAST(l.fecha_cargo AS TIME) <= @vFil_hora2)) " +
                    " AND (@Fil_id_con0 = 0 OR l.id_con0 = @vFil_id_con0) " +
                    " AND (@Fil_id_csim = 0 OR c.id_con1 = (SELECT s.id_con1 FROM HOTECSIM s WHERE s.id_csim = @vFil_id_csim)) " +
                    " AND (@Fil_id_cfag = 0 OR c.id_con1 = (SELECT g.id_con1 FROM HOTECFAG g WHERE g.id_cfag = @vFil_id_cfag)) " +
                    " AND (@Fil_id_mone = 0 OR l.id_mone = @vFil_id_mone) AND (@Fil_id_operador = 0 OR l.id_oper = @vFil_id_operador) " +
                    " AND (@Fil_tipo_hab = 0 OR th.tipo_hab = @vFil_tipo_hab) " +
                    " AND (@Fil_importes = 0 OR (@vFil_importes = 0 AND l.importe > 0) OR (@vFil_importes = 1 AND l.importe < 0))";
                // Aggregates reused by the grouped table 0 and by table 1.
                string suma = "COUNT(*) AS cantidad, SUM(d.importe) AS importe, SUM(d.importe_base) AS importe_base ";
                // modo 1 groups by code and description (service or payment type), 2 by operator,
                // each split by currency; any other value lists the lines by posting time.
                string tabla0 = modo == 1 ? "SELECT d.codigo, d.descripcion, d.cod_mone, " + suma + "FROM (" + lineas + ") d GROUP BY d.codigo, d.descripcion, d.cod_mone ORDER BY d.codigo, d.cod_mone"
                              : modo == 2 ? "SELECT d.id_oper, d.operador, d.cod_mone, " + suma + "FROM (" + lineas + ") d GROUP BY d.id_oper, d.operador, d.cod_mone ORDER BY d.operador, d.cod_mone"
                              : "SELECT d.* FROM (" + lineas + ") d ORDER BY d.fecha_cargo, d.id_line";
                // The second statement totals the same lines per currency and is returned as table
                // 1.
                SqlCommand cmd = new SqlCommand(tabla0 + "; SELECT d.cod_mone, " + suma + "FROM (" + lineas + ") d GROUP BY d.cod_mone ORDER BY d.cod_mone");
                cmd.Parameters.Add("@fec_ini", SqlDbType.DateTime).Value = fec_ini.Date;
                // One extra day, so every line of the last hotel date passes the < test.
                cmd.Parameters.Add("@fec_fin", SqlDbType.DateTime).Value = fec_fin.Date.AddDays(1);
                cmd.Parameters.Add("@Fil_hora", SqlDbType.Bit).Value = p.Fil_hora;
                // Empty hours default to the whole day, from midnight to the last second.
                cmd.Parameters.Add("@vFil_hora", SqlDbType.VarChar, 8).Value = string.IsNullOrEmpty(p.vFil_hora) ? "00:00" : p.vFil_hora.Trim();
                cmd.Parameters.Add("@vFil_hora2", SqlDbType.VarChar, 8).Value = string.IsNullOrEmpty(p.vFil_hora2) ? "23:59:59" : p.vFil_hora2.Trim();
                cmd.Parameters.Add("@Fil_id_con0", SqlDbType.Bit).Value = p.Fil_id_con0;
                cmd.Parameters.Add("@vFil_id_con0", SqlDbType.Int).Value = p.vFil_id_con0;
                cmd.Parameters.Add("@Fil_id_csim", SqlDbType.Bit).Value = p.Fil_id_csim;
                cmd.Parameters.Add("@vFil_id_csim", SqlDbType.Int).Value = p.vFil_id_csim;
                cmd.Parameters.Add("@Fil_id_cfag", SqlDbType.Bit).Value = p.Fil_id_cfag;
                cmd.Parameters.Add("@vFil_id_cfag", SqlDbType.Int).Value = p.vFil_id_cfag;
                cmd.Parameters.Add("@Fil_id_mone", SqlDbType.Bit).Value = p.Fil_id_mone;
                cmd.Parameters.Add("@vFil_id_mone", SqlDbType.Int).Value = p.vFil_id_mone;
                cmd.Parameters.Add("@Fil_id_operador", SqlDbType.Bit).Value = p.Fil_id_operador;
                cmd.Parameters.Add("@vFil_id_operador", SqlDbType.Int).Value = p.vFil_id_operador;
                cmd.Parameters.Add("@Fil_tipo_hab", SqlDbType.Bit).Value = p.Fil_tipo_hab;
                cmd.Parameters.Add("@vFil_tipo_hab", SqlDbType.VarChar, 10).Value = (p.vFil_tipo_hab ?? "").Trim();
                cmd.Parameters.Add("@Fil_importes", SqlDbType.Bit).Value = p.Fil_importes;
                cmd.Parameters.Add("@vFil_importes", SqlDbType.Int).Value = p.vFil_importes;
                return FoliosBD.ConsultaDS(cmd, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Histórico de Mensajes
        /// <summary>
        /// Los mensajes de los huéspedes (HOTEMENS) de la estancia id_face (0 todas): sin historicos
        /// sólo los de estancias en casa, sin eliminados sólo los vivos. MensajeFiltro: habitación,
        /// huésped, entrada y salida de la estancia, de, responder a, fecha y hora, texto, y los
        /// operadores que lo crearon, modificaron o eliminaron.
        /// </summary>
        public static DataSet GetHistoricoMensajes(int id_face, bool historicos, bool eliminados, MensajeFiltro elemento2, Identidad iden)
        {
            try
            {
                MensajeFiltro p = elemento2;
                // Same operators database as the daily transactions listing.
                string man = "[" + Configuracion.SEVEN_MAN_DB + "].[dbo].";
                SqlCommand cmd = new SqlCommand("");
                FoliosBD.FiltroFecha(cmd, "fecha_ent", p.Fil_fecha_ent, 3, p.vFil_fecha_ent, p.vFil_fecha_ent2);
                FoliosBD.FiltroFecha(cmd, "fecha_sal", p.Fil_fecha_sal, 3, p.vFil_fecha_sal, p.vFil_fecha_sal2);
                // Messages are joined to their stay, and without historicos only messages of stays
                // in house pass. The guest filter needs some live guest of the stay to match, and
                // fecha_hora is inclusive at both ends. Three operator joins name the creator,
                // modifier and deleter. Newest messages come first, with the id breaking ties.
                cmd.CommandText = "SELECT ms.id_mens, ms.id_face, COALESCE(h.habitacion, '') AS habitacion, " + FoliosBD.PrimerHuesped + " AS huesped, ms.de, ms.texto, ms.responder_a, " +
                    " ms.fecha_hora, e.fecha_ent, e.fecha_sal, e.check_out, COALESCE(o1.nombre, '') AS operador, COALESCE(o2.nombre, '') AS operador_mod, " +
                    " COALESCE(o3.nombre, '') AS operador_eli, ms.eliminado " +
                    "FROM HOTEMENS ms LEFT JOIN HOTEFACE e ON e.id_face = ms.id_face LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi " +
                    " LEFT JOIN " + man + "[Operador] o1 ON o1.id_oper = ms.id_oper LEFT JOIN " + man + "[Operador] o2 ON o2.id_oper = ms.id_oper_mod " +
                    " LEFT JOIN " + man + "[Operador] o3 ON o3.id_oper = ms.id_oper_eli " +
                    "WHERE (@id_face = 0 OR ms.id_face = @id_face) AND (@eliminados = 1 OR ms.eliminado = 0) AND (@historicos = 1 OR (" + FoliosBD.EnCasa + ")) " +
                    " AND (@Fil_id_habi = 0 OR e.id_habi = @vFil_id_habi) " +
                    " AND (@Fil_huesped = 0 OR EXISTS (SELECT 1 FROM HOTEFACN n WHERE n.id_face = ms.id_face AND n.eliminado = 0 AND n.nombre LIKE @vFil_huesped)) " +
                    " AND (@Fil_fecha_ent = 0 OR (e.fecha_ent >= @d_fecha_ent AND e.fecha_ent < @h_fecha_ent)) AND (@Fil_fecha_sal = 0 OR (e.fecha_sal >= @d_fecha_sal AND e.fecha_sal < @h_fecha_sal)) " +
                    " AND (@Fil_de = 0 OR ms.de LIKE @vFil_de) AND (@Fil_responder_a = 0 OR ms.responder_a LIKE @vFil_responder_a) " +
                    " AND (@Fil_fecha_hora = 0 OR (ms.fecha_hora >= @vFil_fecha_hora AND ms.fecha_hora <= @vFil_fecha_hora2)) AND (@Fil_texto = 0 OR ms.texto LIKE @vFil_texto) " +
                    " AND (@Fil_operador = 0 OR ms.id_oper = @vFil_operador) AND (@Fil_operador_mod = 0 OR ms.id_oper_mod = @vFil_operador_mod) " +
                    " AND (@Fil_operador_eli = 0 OR ms.id_oper_eli = @vFil_operador_eli) " +
                    "ORDER BY ms.fecha_hora DESC, ms.id_mens DESC";
                // @id_face 0 lists the messages of every stay.
                cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = id_face;
                cmd.Parameters.Add("@historicos", SqlDbType.Bit).Value = historicos;
                cmd.Parameters.Add("@eliminados", SqlDbType.Bit).Value = eliminados;
                cmd.Parameters.Add("@Fil_id_habi", SqlDbType.Bit).Value = p.Fil_id_habi;
                cmd.Parameters.Add("@vFil_id_habi", SqlDbType.Int).Value = p.vFil_id_habi;
                cmd.Parameters.Add("@Fil_huesped", SqlDbType.Bit).Value = p.Fil_huesped;
                cmd.Parameters.Add("@vFil_huesped", SqlDbType.VarChar, 102).Value = "%" + (p.vFil_huesped ?? "").Trim() + "%";
                cmd.Parameters.Add("@Fil_de", SqlDbType.Bit).Value = p.Fil_de;
                cmd.Parameters.Add("@vFil_de", SqlDbType.VarChar, 62).Value = "%" + (p.vFil_de ?? "").Trim() + "%";
                cmd.Parameters.Add("@Fil_responder_a", SqlDbType.Bit).Value = p.Fil_responder_a;
                cmd.Parameters.Add("@vFil_responder_a", SqlDbType.VarChar, 62).Value = "%" + (p.vFil_responder_a ?? "").Trim() + "%";
                cmd.Parameters.Add("@Fil_fecha_hora", SqlDbType.Bit).Value = p.Fil_fecha_hora;
                // Values earlier than the smallest date SQL Server's datetime type accepts, such
                // as DateTime.MinValue, are raised to that smallest date.
                cmd.Parameters.Add("@vFil_fecha_hora", SqlDbType.DateTime).Value = p.vFil_fecha_hora < new DateTime(1753, 1, 1) ? new DateTime(1753, 1, 1) : p.vFil_fecha_hora;
                cmd.Parameters.Add("@vFil_fecha_hora2", SqlDbType.DateTime).Value = p.vFil_fecha_hora2 < new DateTime(1753, 1, 1) ? new DateTime(1753, 1, 1) : p.vFil_fecha_hora2;
                cmd.Parameters.Add("@Fil_texto", SqlDbType.Bit).Value = p.Fil_texto;
                cmd.Parameters.Add("@vFil_texto", SqlDbType.VarChar, 1002).Value = "%" + (p.vFil_texto ?? "").Trim() + "%";
                cmd.Parameters.Add("@Fil_operador", SqlDbType.Bit).Value = p.Fil_operador;
                cmd.Parameters.Add("@vFil_operador", SqlDbType.Int).Value = p.vFil_operador;
                cmd.Parameters.Add("@Fil_operador_mod", SqlDbType.Bit).Value = p.Fil_operador_mod;
                cmd.Parameters.Add("@vFil_operador_mod", SqlDbType.Int).Value = p.vFil_operador_mod;
                cmd.Parameters.Add("@Fil_operador_eli", SqlDbType.Bit).Value = p.Fil_operador_eli;
                cmd.Parameters.Add("@vFil_operador_eli", SqlDbType.Int).Value = p.vFil_operador_eli;
                return FoliosBD.ConsultaDS(cmd, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
