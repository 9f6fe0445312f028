/*
 * Runs the data side of front-desk reservations: guest messages, groups, reservations with their
 * room lines, charges and payment terms, conversion into rooming lists, contract allotment, room
 * pre-assignment, room assignment and confirmation e-mails. Each writer checks permission
 * M02_OPERATIVO, opens a connection and a transaction, and runs its commands through
 * FoliosBD.Tabla on that transaction. It then writes a log entry with External.PutSevenManLogSheet
 * and commits; any exception rolls back and is rethrown. Business checks (overbooking through
 * ReseSobreventa, double pre-assignment, room clashes, earlier e-mail sends) run inside the same
 * transaction and roll back to return -1. Most readers build one SqlCommand, often with optional
 * filter clauses, and pass it to FoliosBD.Consulta.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Mail;
using Seven.Front.Settings.Globals;
using Seven.Front.Objects;

namespace Seven.Front.Data
{
    // The writes of this area (reservations, groups, messages, pre-assignments, room assignment
    // and the e-mails) run under option 1010 (Parametros.M02_OPERATIVO), as the rooming lists do.
    // Statuses of reservations and rooming lines (id_estado): 1 solicitada, 2 confirmada, 3 lista
    // de espera, 4 anulada, 5 check-in, 6 pasada a rooming, 7 traslado, 8 no show.
    public partial class Access
    {
        #region Utilidades de Reservas
        /// <summary>
        /// Builds the bracketed three-part name of the operator table in the management database
        /// named by SEVEN_MAN_DB. Message and reservation queries use it to LEFT JOIN operator
        /// names from that database on the same server.
        /// </summary>
        private static string ReseOperadores()
        {
            return "[" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Operador]";
        }

        /// <summary>
        /// Reads the reservation number on the caller's connection and transaction, so it also sees
        /// a reservation inserted earlier in that transaction. An unknown id_rese leaves no row,
        /// Rows[0] throws, and the caller's catch rolls back.
        /// </summary>
        private static int ReseNumero(int id_rese, SqlConnection conn, SqlTransaction tran)
        {
            SqlCommand cmd = new SqlCommand("SELECT nro_reserva FROM HOTERESE WHERE id_rese = @id_rese");
            cmd.Parameters.Add("@id_rese", SqlDbType.Int).Value = id_rese;
            return int.Parse(FoliosBD.Tabla(cmd, conn, tran).Rows[0]["nro_reserva"].ToString());
        }

        // For one night (@noche_2 is the day after it), the live rooms of the type of room use @id_uhab and
        // the rooms of that type the solicitadas and confirmadas reservations and the rooming lines other
        // than @id_rool ask for.
        private const string ReseSobreventaSql =
            "SELECT (SELECT COUNT(*) FROM HOTEHABI h WHERE h.id_thab = u.id_thab AND h.eliminado = 0) AS habitaciones, " +
            " (SELECT ISNULL(SUM(l.cant_habi), 0) FROM HOTELRES l INNER JOIN HOTERESE r ON r.id_rese = l.id_rese INNER JOIN HOTEUHAB x ON x.id_uhab = l.id_uhab " +
            "   WHERE x.id_thab = u.id_thab AND l.eliminado = 0 AND r.eliminado = 0 AND r.id_estado IN (1, 2) AND r.fecha_ent < @noche_2 AND r.fecha_sal >= @noche_2) + " +
            " (SELECT COUNT(*) FROM HOTEROOL l INNER JOIN HOTEROOM m ON m.id_room = l.id_room INNER JOIN HOTEUHAB x ON x.id_uhab = l.id_uhab " +
            "   WHERE x.id_thab = u.id_thab AND l.eliminado = 0 AND m.eliminado = 0 AND l.id_estado IN (1, 2) AND l.id_rool <> @id_rool " +
            "   AND l.fecha_ent < @noche_2 AND l.fecha_sal >= @noche_2) AS pedidas " +
            " FROM HOTEUHAB u WHERE u.id_uhab = @id_uhab";

        // True when, on the night noche, the rooms of the type of room use id_uhab asked for (those of
        // ReseSobreventaSql plus propias not saved yet) are more than the live rooms of that type.
        private static bool ReseSobreventaNoche(int id_uhab, int id_rool, int propias, DateTime noche, SqlConnection conn, SqlTransaction tran)
        {
            SqlCommand cmd = new SqlCommand(ReseSobreventaSql);
            cmd.Parameters.Add("@id_uhab", SqlDbType.Int).Value = id_uhab;
            cmd.Parameters.Add("@id_rool", SqlDbType.Int).Value = id_rool;
            // The query receives the day after the night. A stay covers night noche when it
            // arrives before noche_2 and leaves on or after it. For noche day 10: a stay from day
            // 10 to day 11 counts, one arriving on day 11 does not, and one leaving on day 10 does
            // not.
            cmd.Parameters.Add("@noche_2", SqlDbType.DateTime).Value = noche.AddDays(1);
            DataTable t = FoliosBD.Tabla(cmd, conn, tran);
            // An id_uhab with no HOTEUHAB row gives no row, and the result is false. Reservation
            // lines add their cant_habi; each rooming line counts as one room. Example: 8 live
            // rooms, reservation lines asking 5 and 3 rooming lines give pedidas 8, which is not
            // over. Adding propias 1 gives 9 > 8, which is true.
            return t.Rows.Count > 0 && int.Parse(t.Rows[0]["pedidas"].ToString()) + propias > int.Parse(t.Rows[0]["habitaciones"].ToString());
        }

        // True when reservation id_rese is live, solicitada or confirmada, and on some night of its stay
        // (its entry day at least) the rooms of the type of one of its live lines asked for are more than
        // the live rooms of that type; the reservation is saved, so its own rooms are among them.
        private static bool ReseSobreventa(int id_rese, SqlConnection conn, SqlTransaction tran)
        {
            // DISTINCT leaves one row per room use of the reservation, each with the header's
            // dates, so a room use spread over several lines is checked only once. The aggregate
            // query counts all of those lines anyway.
            SqlCommand cmd = new SqlCommand("SELECT DISTINCT l.id_uhab, r.fecha_ent, r.fecha_sal FROM HOTERESE r INNER JOIN HOTELRES l ON l.id_rese = r.id_rese " +
                                            " WHERE r.id_rese = @id_rese AND r.eliminado = 0 AND r.id_estado IN (1, 2) AND l.eliminado = 0");
            cmd.Parameters.Add("@id_rese", SqlDbType.Int).Value = id_rese;
            foreach (DataRow rw in FoliosBD.Tabla(cmd, conn, tran).Rows)
            {
                DateTime noche = Convert.ToDateTime(rw["fecha_ent"]).Date;
                DateTime salida = Convert.ToDateTime(rw["fecha_sal"]).Date;
                // The do-while checks at least the entry night, so a stay with equal entry and
                // exit dates is still checked. Entry day 10 and exit day 13 check nights 10, 11
                // and 12.
                do
                {
                    // Passing 0 for id_rool and propias adds no unsaved rooms. The loop returns at
                    // the first night over capacity, so later nights and later room uses are not
                    // read.
                    if (ReseSobreventaNoche(int.Parse(rw["id_uhab"].ToString()), 0, 0, noche, conn, tran))
                        return true;
                    noche = noche.AddDays(1);
                } while (noche < salida);
            }
            // No live line, a deleted reservation, or any status other than 1 or 2 leaves the loop
            // empty, and the reservation passes.
            return false;
        }
        #endregion

        #region Mensajes
        /// <summary>
        /// With id_mens 0 the first branch of the OR picks the stay's messages; any other id_mens
        /// matches that message whatever id_face holds. Newest come first, and id_mens breaks ties
        /// between messages with the same time.
        /// </summary>
        public static DataTable GetMensajes(int id_face, int id_mens, bool eliminado, Identidad iden)
        {
            try
            {
                // With id_mens 0, the messages of the stay id_face; otherwise message id_mens.
                SqlCommand cmd = new SqlCommand("SELECT m.id_mens, m.id_face, m.de, m.texto, m.responder_a, m.fecha_hora, m.eliminado, " +
                    "       ISNULL(o.nombre, '') AS operador, ISNULL(om.nombre, '') AS operador_mod, ISNULL(oe.nombre, '') AS operador_eli " +
                    "FROM HOTEMENS m " +
                    "     LEFT JOIN " + ReseOperadores() + " o ON o.id_oper = m.id_oper " +
                    "     LEFT JOIN " + ReseOperadores() + " om ON om.id_oper = m.id_oper_mod " +
                    "     LEFT JOIN " + ReseOperadores() + " oe ON oe.id_oper = m.id_oper_eli " +
                    "WHERE ((@id_mens = 0 AND m.id_face = @id_face) OR m.id_mens = @id_mens) " +
                    "  AND (@Eliminado = 1 OR m.eliminado = 0) " +
                    "ORDER BY m.fecha_hora DESC, m.id_mens DESC");
                cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = id_face;
                cmd.Parameters.Add("@id_mens", SqlDbType.Int).Value = id_mens;
                // With eliminado false, deleted messages are filtered out; with true, they come
                // back with their eliminado flag and the names of the operators who edited and
                // deleted them.
                cmd.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = eliminado;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only id_face is read from elemento. Ordering by id_face, then by time, keeps each stay's
        /// messages together and oldest first for the report.
        /// </summary>
        public static DataTable RepMensajes(Mensaje elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                // The messages of the stay elemento.id_face, or of every stay when it is 0, oldest first.
                SqlCommand cmd = new SqlCommand("SELECT m.id_mens, m.id_face, m.de, m.texto, m.responder_a, m.fecha_hora, m.eliminado, " +
                    "       ISNULL(o.nombre, '') AS operador, ISNULL(om.nombre, '') AS operador_mod, ISNULL(oe.nombre, '') AS operador_eli " +
                    "FROM HOTEMENS m " +
                    "     LEFT JOIN " + ReseOperadores() + " o ON o.id_oper = m.id_oper " +
                    "     LEFT JOIN " + ReseOperadores() + " om ON om.id_oper = m.id_oper_mod " +
                    "     LEFT JOIN " + ReseOperadores() + " oe ON oe.id_oper = m.id_oper_eli " +
                    "WHERE (@id_face = 0 OR m.id_face = @id_face) " +
                    "  AND (@Eliminado = 1 OR m.eliminado = 0) " +
                    "ORDER BY m.id_face, m.fecha_hora, m.id_mens");
                cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = elemento.id_face;
                cmd.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Creates (id_mens 0), edits or marks deleted a guest message under permission 1010.
        /// Returns the message id, or -2147483647 when permission is refused.
        /// </summary>
        public static int PutMensajes(Mensaje elemento, Identidad iden)
        {
            try
            {
                // Only 1 proceeds. A result of 0 also sets Memoria.Error; any other value returns
                // the sentinel silently.
                int Release = Seguridad.VerficarPermiso(iden.U, Parametros.M02_OPERATIVO);
                int ret = -2147483647;

                if (Release == 1)
                {
                    SqlTransaction trans;
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    trans = MainLink.BeginTransaction();
                    try
                    {
                        SqlCommand cmd;
                        // A new message is always inserted live, even if elemento.eliminado is
                        // set. The author goes to id_oper, and SCOPE_IDENTITY supplies the new id.
                        if (elemento.id_mens == 0)
                        {
                            cmd = new SqlCommand("INSERT INTO HOTEMENS (id_face, de, texto, responder_a, fecha_hora, id_oper, eliminado) " +
                                                 "VALUES (@id_face, @de, @texto, @responder_a, @fecha_hora, @id_oper, 0); " +
                                                 "SELECT SCOPE_IDENTITY() AS Id");
                        }
                        else if (elemento.eliminado)
                        {
                            // Deleting only sets the flag and records the deleting operator in
                            // id_oper_eli. The text, sender and reply-to stay as they were.
                            cmd = new SqlCommand("UPDATE HOTEMENS SET eliminado = 1, id_oper_eli = @id_oper WHERE id_mens = @id_mens; " +
                                                 "SELECT @id_mens AS Id");
                        }
                        else
                        {
                            // An edit sets eliminado back to 0, so saving a deleted message
                            // restores it. fecha_hora is not updated, so the original time is
                            // kept; the editor goes to id_oper_mod.
                            cmd = new SqlCommand("UPDATE HOTEMENS SET de = @de, texto = @texto, responder_a = @responder_a, " +
                                                 "       id_oper_mod = @id_oper, eliminado = 0 " +
                                                 "WHERE id_mens = @id_mens; " +
                                                 "SELECT @id_mens AS Id");
                        }
                        // Every branch receives the full parameter set. SqlClient passes
                        // parameters by name, and a statement that does not reference one simply
                        // leaves it unused.
                        cmd.Parameters.Add("@id_mens", SqlDbType.Int).Value = elemento.id_mens;
                        cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = elemento.id_face;
                        // Null strings are sent as "", so these columns never receive NULL from
                        // the caller's fields.
                        cmd.Parameters.Add("@de", SqlDbType.VarChar, 60).Value = elemento.de ?? "";
                        cmd.Parameters.Add("@texto", SqlDbType.VarChar, 1000).Value = elemento.texto ?? "";
                        cmd.Parameters.Add("@responder_a", SqlDbType.VarChar, 60).Value = elemento.responder_a ?? "";
                        cmd.Parameters.Add("@fecha_hora", SqlDbType.DateTime).Value = elemento.fecha_hora;
                        cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = iden.U;
                        // Each batch ends with a SELECT that returns Id, so insert, update and
                        // delete all read the message id the same way from the first row.
                        ret = int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["Id"].ToString());

                        // The log action is chosen in order: eliminado first, then new, then edit.
                        string AccAction = elemento.eliminado ? "Eliminar" : elemento.id_mens == 0 ? "Crear" : "Editar";
                        External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, AccAction + " Mensaje [" + elemento.de + "]", MainLink, trans, iden);

                        trans.Commit();
                        MainLink.Close();
                    }
                    catch
                    {
                        // Any failure in the statements or in the log call undoes both before the
                        // exception is rethrown.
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
        #endregion

        #region Grupos
        public static DataTable GetGrupos(Grupo elemento, GrupoFiltro elemento2, bool Eliminado, Identidad iden)
        {
            try
            {
                // The filters pick the groups with a live rooming list of that number, of that
                // contract, or with a live room line on that arrival or departure flight.
                SqlCommand cmd = new SqlCommand("");
                string sql = "SELECT g.id_grup, g.desc_grup, g.eliminado FROM HOTEGRUP g " +
                             "WHERE (@id_grup = 0 OR g.id_grup = @id_grup) AND (@Eliminado = 1 OR g.eliminado = 0) ";
                if (elemento2.Fil_nro_rooming)
                {
                    // A group passes when at least one of its live rooming lists carries the
                    // chosen number.
                    sql += " AND EXISTS (SELECT 1 FROM HOTEROOM r WHERE r.id_grup = g.id_grup AND r.eliminado = 0 AND r.nro_rooming = @nro_rooming) ";
                    cmd.Parameters.Add("@nro_rooming", SqlDbType.Int).Value = elemento2.vFil_nro_rooming;
                }
                if (elemento2.Fil_id_vuel)
                {
                    // A group passes when any live line of any of its live rooming lists has the
                    // flight as its arrival or its departure flight.
                    sql += " AND EXISTS (SELECT 1 FROM HOTEROOM r INNER JOIN HOTEROOL l ON l.id_room = r.id_room " +
                           "             WHERE r.id_grup = g.id_grup AND r.eliminado = 0 AND l.eliminado = 0 " +
                           "               AND (l.id_vuelent = @id_vuel OR l.id_vuelsal = @id_vuel)) ";
                    cmd.Parameters.Add("@id_vuel", SqlDbType.Int).Value = elemento2.vFil_id_vuel;
                }
                if (elemento2.Fil_id_cont)
                {
                    // The contract filter looks at the group's rooming lists; the group itself has
                    // no contract column.
                    sql += " AND EXISTS (SELECT 1 FROM HOTEROOM r WHERE r.id_grup = g.id_grup AND r.eliminado = 0 AND r.id_cont = @id_cont) ";
                    cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = elemento2.vFil_id_cont;
                }
                cmd.CommandText = sql + " ORDER BY g.desc_grup";
                cmd.Parameters.Add("@id_grup", SqlDbType.Int).Value = elemento.id_grup;
                cmd.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Creates (id_grup 0), edits or marks deleted a group under permission 1010. Returns
        /// the group id, or -2147483647 when permission is refused.
        /// </summary>
        public static int PutGrupos(Grupo elemento, Identidad iden)
        {
            try
            {
                int Release = Seguridad.VerficarPermiso(iden.U, Parametros.M02_OPERATIVO);
                int ret = -2147483647;

                if (Release == 1)
                {
                    SqlTransaction trans;
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    trans = MainLink.BeginTransaction();
                    try
                    {
                        SqlCommand cmd;
                        // A new group takes its id from SCOPE_IDENTITY; an update returns the id
                        // it was given. eliminado is written in both branches, so a group can be
                        // created already deleted, or restored by an edit.
                        if (elemento.id_grup == 0)
                            cmd = new SqlCommand("INSERT INTO HOTEGRUP (desc_grup, eliminado) VALUES (@desc_grup, @eliminado); " +
                                                 "SELECT SCOPE_IDENTITY() AS Id");
                        else
                            cmd = new SqlCommand("UPDATE HOTEGRUP SET desc_grup = @desc_grup, eliminado = @eliminado WHERE id_grup = @id_grup; " +
                                                 "SELECT @id_grup AS Id");
                        cmd.Parameters.Add("@id_grup", SqlDbType.Int).Value = elemento.id_grup;
                        cmd.Parameters.Add("@desc_grup", SqlDbType.VarChar, 50).Value = elemento.desc_grup ?? "";
                        cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        ret = int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["Id"].ToString());

                        // Eliminar is logged for every save with eliminado set, including edits of
                        // a group that was already deleted.
                        string AccAction = elemento.eliminado ? "Eliminar" : elemento.id_grup == 0 ? "Crear" : "Editar";
                        External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, AccAction + " Grupo [" + elemento.desc_grup + "]", MainLink, trans, iden);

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
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }

                return ret;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Reservas
        /// <summary>
        /// The night price of a room use under a contract (GetRoomingPrecio gives the same): the
        /// contract's price for id_uhab in the period of its season that holds each night from
        /// fecha_ent to the night before fecha_sal, averaged over the nights (one night when the
        /// dates are equal); a night without a price counts 0. The regime (id_ralo) does not
        /// change it: the contract prices a room use only.
        /// </summary>
        public static float GetReservasPrecio(int id_cont, int id_uhab, int id_ralo, DateTime fecha_ent, DateTime fecha_sal, Identidad iden)
        {
            try
            {
                // Opens a connection of its own, with no transaction, and passes null as tran to
                // ReservaPrecio. The double result is narrowed to float on return.
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                MainLink.Open();
                double precio = ReservaPrecio(id_cont, id_uhab, fecha_ent, fecha_sal, MainLink, null);
                MainLink.Close();
                return (float)precio;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// GetReservasPrecio calls this on its own connection. PutReservas calls it on its
        /// transaction with actualiza_tari, so lines saved moments before are priced from the
        /// stored header.
        /// </summary>
        private static double ReservaPrecio(int id_cont, int id_uhab, DateTime fecha_ent, DateTime fecha_sal, SqlConnection conn, SqlTransaction tran)
        {
            // Nights are the whole days between the two dates, with a minimum of 1. Entry day 10
            // and exit day 13 give 3; equal dates, or an exit before the entry, give 1.
            int noches = Math.Max(1, (fecha_sal.Date - fecha_ent.Date).Days);
            // The recursive CTE lists noches days starting at fecha_ent. Each day takes the price
            // of the contract's room use in the period of the contract's season that holds that
            // day, or 0 when there is none. The SQL sums these and C# divides by noches. Nights
            // 10, 11 and 12 priced 100, 100 and nothing give 200 / 3 = 66.67.
            SqlCommand cmd = new SqlCommand(
                "WITH noches (d) AS ( " +
                "    SELECT CAST(@fecha_ent AS DATE) UNION ALL " +
                "    SELECT DATEADD(day, 1, d) FROM noches WHERE DATEADD(day, 1, d) < @fecha_fin) " +
                "SELECT ISNULL(SUM(y.precio), 0) AS total FROM ( " +
                "  SELECT ISNULL((SELECT TOP 1 hd.precio_hab FROM HOTECONT c " +
                "                   INNER JOIN HOTECONH h ON h.id_cont = c.id_cont " +
                "                   INNER JOIN HOTECONH_DET hd ON hd.id_conh = h.id_conh " +
                "                   INNER JOIN HOTEPERI p ON p.id_peri = hd.id_peri AND p.id_temp = c.id_temp " +
                "                 WHERE c.id_cont = @id_cont AND h.id_uhab = @id_uhab " +
                "                   AND n.d BETWEEN CAST(p.fecha_desde AS DATE) AND CAST(p.fecha_hasta AS DATE)), 0) AS precio " +
                "  FROM noches n) y");
            cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
            cmd.Parameters.Add("@id_uhab", SqlDbType.Int).Value = id_uhab;
            cmd.Parameters.Add("@fecha_ent", SqlDbType.DateTime).Value = fecha_ent.Date;
            // @fecha_fin is entry plus noches, not fecha_sal. This way the one-night case (equal
            // or reversed dates) still lists exactly one day, because the CTE stops before
            // @fecha_fin.
            cmd.Parameters.Add("@fecha_fin", SqlDbType.DateTime).Value = fecha_ent.Date.AddDays(noches);
            // ToString and double.Parse read the total under the current culture. An empty stay
            // cannot reach here, because noches is at least 1.
            return double.Parse(FoliosBD.Tabla(cmd, conn, tran).Rows[0]["total"].ToString()) / noches;
        }

        /// <summary>
        /// Reservations chosen by elemento.id_rese (0: any) and the filter's switched-on criteria.
        /// Reporte gives one row per live room line, with the line's columns after the header's.
        /// </summary>
        public static DataTable GetReservas(Reserva elemento, ReservaFiltro elemento2, bool Eliminado, bool Reporte, Identidad iden)
        {
            try
            {
                // The command starts with empty text. Filter branches add parameters to it while
                // the SQL string grows, and the full text is assigned once at the end.
                SqlCommand cmd = new SqlCommand("");
                // cant_hab is the sum of cant_habi over the reservation's live lines. In a report,
                // every line row repeats this total; the line's own rooms are in cant_habi.
                string sql = "SELECT r.id_rese, r.nro_reserva, r.id_cardex, r.id_dega, r.id_cont, r.id_dcto, r.id_estado, r.id_vuelent, r.id_vuelsal, " +
                             "       r.fecha_ent, r.fecha_sal, r.nombre, r.nomb_reserv, r.observaciones, r.telef_reserv, r.fecha_reserv, " +
                             "       r.referencia, r.tar_cred, r.id_naci, r.vip, r.fecha_anulada, r.oper_anulada, r.motivo, r.id_origen, " +
                             "       r.email, r.fecha_expTC, r.id_venta, r.id_oper, r.Id_Cardex2, r.KActivo, r.PerfilUso, r.id_room, r.eliminado, " +
                             "       ISNULL(o.nombre, '') AS operador, ISNULL(org.Desc_Origen, '') AS origen, ISNULL(k.clave_cardex, '') AS Perfil, " +
                             "       ISNULL(c.contrato, '') AS contrato, " +
                             "       (SELECT ISNULL(SUM(x.cant_habi), 0) FROM HOTELRES x WHERE x.id_rese = r.id_rese AND x.eliminado = 0) AS cant_hab ";
                // Reporte adds the line columns here and the INNER JOIN to HOTELRES below; the two
                // must change together. Because of the INNER JOIN, a reservation without any live
                // line does not appear in the report.
                if (Reporte)
                    sql += "     , l.id_lres, l.id_uhab, ISNULL(u.uso_hab, '') AS uso_hab, l.id_ralo, ISNULL(ra.cod_ralo, '') AS cod_ralo, " +
                           "       l.cant_habi, l.precio_hab, l.id_habi, ISNULL(h.habitacion, '') AS habitacion ";
                sql += "FROM HOTERESE r " +
                       "     LEFT JOIN " + ReseOperadores() + " o ON o.id_oper = r.id_oper " +
                       "     LEFT JOIN HOTEORIGEN org ON org.id_origen = r.id_origen " +
                       "     LEFT JOIN HOTECARDEX k ON k.id_cardex = r.Id_Cardex2 " +
                       "     LEFT JOIN HOTECONT c ON c.id_cont = r.id_cont ";
                if (Reporte)
                    sql += "     INNER JOIN HOTELRES l ON l.id_rese = r.id_rese AND l.eliminado = 0 " +
                           "     LEFT JOIN HOTEUHAB u ON u.id_uhab = l.id_uhab " +
                           "     LEFT JOIN HOTERALO ra ON ra.id_ralo = l.id_ralo " +
                           "     LEFT JOIN HOTEHABI h ON h.id_habi = l.id_habi ";
                // @id_rese 0 means any reservation, and @Eliminado 1 keeps deleted ones. Both
                // parameters are bound at the end.
                sql += "WHERE (@id_rese = 0 OR r.id_rese = @id_rese) AND (@Eliminado = 1 OR r.eliminado = 0) ";

                if (elemento2.Fil_id_cont)
                {
                    sql += " AND r.id_cont = @id_cont ";
                    cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = elemento2.vFil_id_cont;
                }
                if (elemento2.Fil_id_agen)
                {
                    // Agency and market come from the contract joined as c. A reservation without
                    // a matching contract has NULL there and fails these two filters.
                    sql += " AND c.id_agen = @id_agen ";
                    cmd.Parameters.Add("@id_agen", SqlDbType.Int).Value = elemento2.vFil_id_agen;
                }
                if (elemento2.Fil_id_merc)
                {
                    sql += " AND c.id_merc = @id_merc ";
                    cmd.Parameters.Add("@id_merc", SqlDbType.Int).Value = elemento2.vFil_id_merc;
                }
                if (elemento2.Fil_nombre)
                {
                    // CONCAT builds the pattern in SQL, so the text stays a parameter, and any '%'
                    // or '_' typed by the user acts as a LIKE wildcard. A null filter value
                    // becomes '' and matches every non-null name.
                    sql += " AND r.nombre LIKE CONCAT('%', @nombre, '%') ";
                    cmd.Parameters.Add("@nombre", SqlDbType.VarChar, 50).Value = elemento2.vFil_nombre ?? "";
                }
                if (elemento2.Fil_nomb_reserv)
                {
                    sql += " AND r.nomb_reserv LIKE CONCAT('%', @nomb_reserv, '%') ";
                    cmd.Parameters.Add("@nomb_reserv", SqlDbType.VarChar, 50).Value = elemento2.vFil_nomb_reserv ?? "";
                }
                // FiltroFecha receives cmd with the column, a parameter base name, and the
                // filter's flag, mode and two values. Its returned text is appended to the WHERE
                // clause.
                sql += FoliosBD.FiltroFecha(cmd, "r.fecha_ent", "fecha_ent", elemento2.Fil_fecha_ent, elemento2.Fil_fecha_ent_modo, elemento2.vFil_fecha_ent, elemento2.vFil_fecha_ent2);
                sql += FoliosBD.FiltroFecha(cmd, "r.fecha_sal", "fecha_sal", elemento2.Fil_fecha_sal, elemento2.Fil_fecha_sal_modo, elemento2.vFil_fecha_sal, elemento2.vFil_fecha_sal2);
                if (elemento2.Fil_estancia)
                {
                    // In the hotel that night: arrived on or before it and leaving after it.
                    sql += " AND CAST(r.fecha_ent AS DATE) <= @estancia AND CAST(r.fecha_sal AS DATE) > @estancia ";
                    // Times are dropped on both sides. For night day 10, a stay from day 10 to day
                    // 12 passes, and one leaving on day 10 does not.
                    cmd.Parameters.Add("@estancia", SqlDbType.DateTime).Value = elemento2.vFil_estancia.Date;
                }
                sql += FoliosBD.FiltroFecha(cmd, "r.fecha_reserv", "fecha_reserv", elemento2.Fil_fecha_reserv, elemento2.Fil_fecha_reserv_modo, elemento2.vFil_fecha_reserv, elemento2.vFil_fecha_reserv2);
                sql += FoliosBD.FiltroFecha(cmd, "r.fecha_anulada", "fecha_anulada", elemento2.Fil_fecha_anulada, elemento2.Fil_fecha_anulada_modo, elemento2.vFil_fecha_anulada, elemento2.vFil_fecha_anulada2);
                if (elemento2.Fil_id_thab)
                {
                    // The room-type filter goes through each live line's room use to its room
                    // type; one matching line is enough.
                    sql += " AND EXISTS (SELECT 1 FROM HOTELRES y INNER JOIN HOTEUHAB yu ON yu.id_uhab = y.id_uhab " +
                           "             WHERE y.id_rese = r.id_rese AND y.eliminado = 0 AND yu.id_thab = @id_thab) ";
                    cmd.Parameters.Add("@id_thab", SqlDbType.Int).Value = elemento2.vFil_id_thab;
                }
                if (elemento2.Fil_id_uhab)
                {
                    sql += " AND EXISTS (SELECT 1 FROM HOTELRES y WHERE y.id_rese = r.id_rese AND y.eliminado = 0 AND y.id_uhab = @id_uhab) ";
                    cmd.Parameters.Add("@id_uhab", SqlDbType.Int).Value = elemento2.vFil_id_uhab;
                }
                if (elemento2.Fil_id_naci)
                {
                    sql += " AND r.id_naci = @id_naci ";
                    cmd.Parameters.Add("@id_naci", SqlDbType.Int).Value = elemento2.vFil_id_naci;
                }
                if (elemento2.Fil_id_ralo)
                {
                    // The regime filter, like the room-use filter, needs only one live line with
                    // that value, not all of them.
                    sql += " AND EXISTS (SELECT 1 FROM HOTELRES y WHERE y.id_rese = r.id_rese AND y.eliminado = 0 AND y.id_ralo = @id_ralo) ";
                    cmd.Parameters.Add("@id_ralo", SqlDbType.Int).Value = elemento2.vFil_id_ralo;
                }
                if (elemento2.Fil_id_vuelent)
                {
                    sql += " AND r.id_vuelent = @id_vuelent ";
                    // The flight filters use SmallInt, the same type PutReservas uses when it
                    // writes id_vuelent and id_vuelsal.
                    cmd.Parameters.Add("@id_vuelent", SqlDbType.SmallInt).Value = elemento2.vFil_id_vuelent;
                }
                if (elemento2.Fil_id_vuelsal)
                {
                    sql += " AND r.id_vuelsal = @id_vuelsal ";
                    cmd.Parameters.Add("@id_vuelsal", SqlDbType.SmallInt).Value = elemento2.vFil_id_vuelsal;
                }
                if (elemento2.Fil_vip)
                {
                    sql += " AND r.vip = @vip ";
                    cmd.Parameters.Add("@vip", SqlDbType.Bit).Value = elemento2.vFil_vip;
                }
                if (elemento2.Fil_referencia)
                {
                    sql += " AND r.referencia LIKE CONCAT('%', @referencia, '%') ";
                    cmd.Parameters.Add("@referencia", SqlDbType.VarChar, 40).Value = elemento2.vFil_referencia ?? "";
                }
                if (elemento2.Fil_cardex)
                {
                    // The guest's profile key (HOTECARDEX.clave_cardex).
                    sql += " AND EXISTS (SELECT 1 FROM HOTECARDEX kx WHERE kx.id_cardex = r.id_cardex AND kx.clave_cardex LIKE CONCAT('%', @cardex, '%')) ";
                    // This searches the profile linked by r.id_cardex, while the Perfil column in
                    // the result comes from Id_Cardex2.
                    cmd.Parameters.Add("@cardex", SqlDbType.VarChar, 20).Value = elemento2.vFil_cardex ?? "";
                }
                if (elemento2.Fil_cant_hab)
                {
                    // Compares the sum of cant_habi over live lines, so one line of 2 rooms and
                    // two lines of 1 room both match a filter of 2.
                    sql += " AND (SELECT ISNULL(SUM(y.cant_habi), 0) FROM HOTELRES y WHERE y.id_rese = r.id_rese AND y.eliminado = 0) = @cant_hab ";
                    cmd.Parameters.Add("@cant_hab", SqlDbType.Int).Value = elemento2.vFil_cant_hab;
                }
                if (elemento2.Fil_id_venta)
                {
                    sql += " AND r.id_venta = @id_venta ";
                    cmd.Parameters.Add("@id_venta", SqlDbType.Int).Value = elemento2.vFil_id_venta;
                }
                if (elemento2.Fil_id_oper)
                {
                    sql += " AND r.id_oper = @id_oper ";
                    cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = elemento2.vFil_id_oper;
                }
                if (elemento2.Fil_id_origen)
                {
                    sql += " AND r.id_origen = @id_origen ";
                    cmd.Parameters.Add("@id_origen", SqlDbType.Int).Value = elemento2.vFil_id_origen;
                }
                if (elemento2.Fil_nro_reserva)
                {
                    sql += " AND r.nro_reserva = @nro_reserva ";
                    cmd.Parameters.Add("@nro_reserva", SqlDbType.Int).Value = elemento2.vFil_nro_reserva;
                }
                if (elemento2.Fil_prepago)
                {
                    // 1: with live payment terms; any other value: without them.
                    sql += (elemento2.vFil_prepago == 1 ? " AND " : " AND NOT ") +
                           "EXISTS (SELECT 1 FROM HOTEREGA g WHERE g.id_rese = r.id_rese AND g.eliminado = 0) ";
                }
                if (elemento2.Fil_estado)
                {
                    // Each ticked status adds ",n", and Substring(1) drops the leading comma.
                    // Ticking solicitadas and anuladas gives ",1,4", then IN (1,4). With none
                    // ticked, 1 = 0 returns no rows instead of an empty IN list, which would not
                    // parse.
                    string estados = (elemento2.solicitadas ? ",1" : "") + (elemento2.confirmadas ? ",2" : "") + (elemento2.espera ? ",3" : "") +
                                     (elemento2.anuladas ? ",4" : "") + (elemento2.checkin ? ",5" : "") + (elemento2.rooming ? ",6" : "") + (elemento2.traslado ? ",7" : "");
                    sql += estados == "" ? " AND 1 = 0 " : " AND r.id_estado IN (" + estados.Substring(1) + ") ";
                }

                // Report rows are ordered by id_lres as well, so each reservation's lines come out
                // in line-id order under their header.
                cmd.CommandText = sql + " ORDER BY r.fecha_ent, r.nro_reserva" + (Reporte ? ", l.id_lres" : "");
                // These parameters serve the fixed WHERE clause written first. Adding them last
                // works because SqlClient binds by name.
                cmd.Parameters.Add("@id_rese", SqlDbType.Int).Value = elemento.id_rese;
                cmd.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The report list: every reservation (live ones unless Eliminado) with its contract,
        /// status, rooms and the total of its room lines for the stay.
        /// </summary>
        public static DataTable RepReservas(Reserva elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                // importe multiplies the summed cant_habi x precio_hab of the live lines by the
                // stay's days. Two rooms at 50 plus one at 80, from day 10 to day 13, give (100 +
                // 80) x 3 = 540. DATEDIFF counts day boundaries, so equal dates give 0, while
                // GenReseRoomPlazos counts at least one night.
                SqlCommand cmd = new SqlCommand("SELECT r.id_rese, r.nro_reserva, r.nombre, r.nomb_reserv, r.fecha_reserv, r.fecha_ent, r.fecha_sal, " +
                    "       r.referencia, r.id_estado, " +
                    "       CASE r.id_estado WHEN 1 THEN 'Solicitada' WHEN 2 THEN 'Confirmada' WHEN 3 THEN 'Lista de Espera' " +
                    "            WHEN 4 THEN 'Anulada' WHEN 5 THEN 'Check-In' WHEN 6 THEN 'Rooming' WHEN 7 THEN 'Traslado' " +
                    "            WHEN 8 THEN 'No Show' ELSE '' END AS estado, " +
                    "       r.id_cont, ISNULL(c.contrato, '') AS contrato, ISNULL(c.desc_cont, '') AS desc_cont, " +
                    "       ISNULL(o.nombre, '') AS operador, r.vip, r.eliminado, " +
                    "       (SELECT ISNULL(SUM(x.cant_habi), 0) FROM HOTELRES x WHERE x.id_rese = r.id_rese AND x.eliminado = 0) AS cant_hab, " +
                    "       (SELECT ISNULL(SUM(x.cant_habi * x.precio_hab), 0) * DATEDIFF(day, r.fecha_ent, r.fecha_sal) " +
                    "          FROM HOTELRES x WHERE x.id_rese = r.id_rese AND x.eliminado = 0) AS importe " +
                    "FROM HOTERESE r " +
                    "     LEFT JOIN HOTECONT c ON c.id_cont = r.id_cont " +
                    "     LEFT JOIN " + ReseOperadores() + " o ON o.id_oper = r.id_oper " +
                    "WHERE (@Eliminado = 1 OR r.eliminado = 0) " +
                    "ORDER BY r.nro_reserva");
                // Only the deleted-rows switch is bound; the elemento argument is not read by this
                // query.
                cmd.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves a reservation and its room lines (detalle: the ReservaDetalle columns; id_lres 0
        /// adds a line) under permission 1010. A new one takes the next HOTETABL.consec_reserva
        /// as its number. Passing to status 4 records who cancelled it and when; motivo is kept
        /// with the reservation and written to the log. actualiza_tari puts the contract's price on
        /// every live line. When a live, requested or confirmed reservation asks for more rooms of
        /// a type than there are on some night, nothing is saved and -1 comes back unless forzar.
        /// Returns the reservation id, or -2147483647 when permission is refused. The visualiza_ /
        /// edita_ flags tell the page which columns the operator sees and edits; saving takes the
        /// lines as they come.
        /// </summary>
        public static int PutReservas(Reserva elemento, string motivo, DataTable detalle, bool forzar, bool visualiza_carp, bool visualiza_care, bool edita_carp, bool edita_care, bool actualiza_tari, Identidad iden)
        {
            try
            {
                // Only 1 goes on to save. A result of 0 sets Memoria.Error, and any other result
                // returns the sentinel with no message.
                int Release = Seguridad.VerficarPermiso(iden.U, Parametros.M02_OPERATIVO);
                int ret = -2147483647;

                if (Release == 1)
                {
                    SqlTransaction trans;
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    trans = MainLink.BeginTransaction();
                    try
                    {
                        SqlCommand cmd;
                        int nro_reserva;
                        string AccAction;
                        // A new reservation takes its number from FoliosBD.Consecutivo on this
                        // connection and transaction. An existing reservation keeps its number,
                        // because the UPDATE does not set nro_reserva; here the number only feeds
                        // the log line.
                        if (elemento.id_rese == 0)
                        {
                            nro_reserva = FoliosBD.Consecutivo("consec_reserva", MainLink, trans);

                            // A reservation created already cancelled (status 4) stores the
                            // server's current time and this operator as cancellation date and
                            // operator. Otherwise 1900-01-01 and 0 are stored. A new reservation
                            // is logged as Anular or Crear; eliminado is not considered for it.
                            cmd = new SqlCommand("INSERT INTO HOTERESE (nro_reserva, id_cardex, id_dega, id_cont, id_dcto, id_estado, id_vuelent, id_vuelsal, " +
                                "  fecha_ent, fecha_sal, nombre, nomb_reserv, observaciones, telef_reserv, fecha_reserv, referencia, tar_cred, " +
                                "  id_naci, vip, fecha_anulada, oper_anulada, motivo, id_origen, email, fecha_expTC, id_venta, id_oper, " +
                                "  Id_Cardex2, KActivo, PerfilUso, eliminado) " +
                                "VALUES (@nro_reserva, @id_cardex, @id_dega, @id_cont, @id_dcto, @id_estado, @id_vuelent, @id_vuelsal, " +
                                "  @fecha_ent, @fecha_sal, @nombre, @nomb_reserv, @observaciones, @telef_reserv, @fecha_reserv, @referencia, @tar_cred, " +
                                "  @id_naci, @vip, CASE WHEN @id_estado = 4 THEN GETDATE() ELSE '1900-01-01' END, CASE WHEN @id_estado = 4 THEN @id_oper ELSE 0 END, " +
                                "  @motivo, @id_origen, @email, @fecha_expTC, @id_venta, @id_oper, @Id_Cardex2, @KActivo, @PerfilUso, @eliminado); " +
                                "SELECT SCOPE_IDENTITY() AS Id");
                            AccAction = elemento.id_estado == 4 ? "Anular" : "Crear";
                        }
                        else
                        {
                            nro_reserva = ReseNumero(elemento.id_rese, MainLink, trans);
                            // The previous status is read before the UPDATE so the log action can
                            // be chosen. Anular applies only when the status moves to 4 from
                            // another one; re-saving a cancelled reservation logs Editar, and
                            // eliminado beats both. A missing id_rese gives no row, Rows[0]
                            // throws, and the save rolls back.
                            cmd = new SqlCommand("SELECT id_estado, eliminado FROM HOTERESE WHERE id_rese = @id_rese");
                            cmd.Parameters.Add("@id_rese", SqlDbType.Int).Value = elemento.id_rese;
                            DataRow anterior = FoliosBD.Tabla(cmd, MainLink, trans).Rows[0];
                            AccAction = elemento.eliminado ? "Eliminar" :
                                        (elemento.id_estado == 4 && anterior["id_estado"].ToString() != "4") ? "Anular" : "Editar";

                            // The cancellation date and operator are set when the status turns to 4.
                            cmd = new SqlCommand("UPDATE HOTERESE SET " +
                                "  fecha_anulada = CASE WHEN @id_estado = 4 AND id_estado <> 4 THEN GETDATE() ELSE fecha_anulada END, " +
                                "  oper_anulada = CASE WHEN @id_estado = 4 AND id_estado <> 4 THEN @id_oper ELSE oper_anulada END, " +
                                "  id_cardex = @id_cardex, id_dega = @id_dega, id_cont = @id_cont, id_dcto = @id_dcto, id_estado = @id_estado, " +
                                "  id_vuelent = @id_vuelent, id_vuelsal = @id_vuelsal, fecha_ent = @fecha_ent, fecha_sal = @fecha_sal, " +
                                "  nombre = @nombre, nomb_reserv = @nomb_reserv, observaciones = @observaciones, telef_reserv = @telef_reserv, " +
                                "  fecha_reserv = @fecha_reserv, referencia = @referencia, tar_cred = @tar_cred, id_naci = @id_naci, vip = @vip, " +
                                "  motivo = CASE WHEN @motivo = '' THEN motivo ELSE @motivo END, id_origen = @id_origen, email = @email, " +
                                "  fecha_expTC = @fecha_expTC, id_venta = @id_venta, Id_Cardex2 = @Id_Cardex2, KActivo = @KActivo, " +
                                "  PerfilUso = @PerfilUso, eliminado = @eliminado " +
                                "WHERE id_rese = @id_rese; " +
                                "SELECT @id_rese AS Id");
                        }
                        // In the UPDATE built above, every CASE reads id_estado as it was before
                        // the statement, because SQL Server evaluates each SET expression against
                        // the old row. So the cancellation date and operator change only on the
                        // move to 4, even though id_estado is set in the same statement. An empty
                        // motivo keeps the stored one.
                        cmd.Parameters.Add("@id_rese", SqlDbType.Int).Value = elemento.id_rese;
                        cmd.Parameters.Add("@nro_reserva", SqlDbType.Int).Value = nro_reserva;
                        cmd.Parameters.Add("@id_cardex", SqlDbType.Int).Value = elemento.id_cardex;
                        cmd.Parameters.Add("@id_dega", SqlDbType.Int).Value = elemento.id_dega;
                        cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = elemento.id_cont;
                        cmd.Parameters.Add("@id_dcto", SqlDbType.Int).Value = elemento.id_dcto;
                        cmd.Parameters.Add("@id_estado", SqlDbType.SmallInt).Value = elemento.id_estado;
                        cmd.Parameters.Add("@id_vuelent", SqlDbType.SmallInt).Value = elemento.id_vuelent;
                        cmd.Parameters.Add("@id_vuelsal", SqlDbType.SmallInt).Value = elemento.id_vuelsal;
                        cmd.Parameters.Add("@fecha_ent", SqlDbType.DateTime).Value = elemento.fecha_ent;
                        cmd.Parameters.Add("@fecha_sal", SqlDbType.DateTime).Value = elemento.fecha_sal;
                        cmd.Parameters.Add("@nombre", SqlDbType.VarChar, 50).Value = elemento.nombre ?? "";
                        cmd.Parameters.Add("@nomb_reserv", SqlDbType.VarChar, 50).Value = elemento.nomb_reserv ?? "";
                        cmd.Parameters.Add("@observaciones", SqlDbType.VarChar, 1000).Value = elemento.observaciones ?? "";
                        cmd.Parameters.Add("@telef_reserv", SqlDbType.VarChar, 50).Value = elemento.telef_reserv ?? "";
                        cmd.Parameters.Add("@fecha_reserv", SqlDbType.DateTime).Value = elemento.fecha_reserv;
                        cmd.Parameters.Add("@referencia", SqlDbType.VarChar, 40).Value = elemento.referencia ?? "";
                        cmd.Parameters.Add("@tar_cred", SqlDbType.VarChar, 30).Value = elemento.tar_cred ?? "";
                        cmd.Parameters.Add("@id_naci", SqlDbType.Int).Value = elemento.id_naci;
                        cmd.Parameters.Add("@vip", SqlDbType.Bit).Value = elemento.vip;
                        // A null motivo becomes "". In the UPDATE that keeps the old motivo, and
                        // the log then shows no Motivo part.
                        cmd.Parameters.Add("@motivo", SqlDbType.VarChar, 255).Value = motivo ?? "";
                        cmd.Parameters.Add("@id_origen", SqlDbType.SmallInt).Value = elemento.id_origen;
                        cmd.Parameters.Add("@email", SqlDbType.VarChar, 100).Value = elemento.email ?? "";
                        cmd.Parameters.Add("@fecha_expTC", SqlDbType.DateTime).Value = elemento.fecha_expTC;
                        cmd.Parameters.Add("@id_venta", SqlDbType.Int).Value = elemento.id_venta;
                        // The current operator is sent for every save. The INSERT stores it as the
                        // creator; the UPDATE uses it only as the cancelling operator, so id_oper
                        // keeps the creator.
                        cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = iden.U;
                        cmd.Parameters.Add("@Id_Cardex2", SqlDbType.Int).Value = elemento.Id_Cardex2;
                        cmd.Parameters.Add("@KActivo", SqlDbType.Bit).Value = elemento.KActivo;
                        cmd.Parameters.Add("@PerfilUso", SqlDbType.SmallInt).Value = elemento.PerfilUso;
                        cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        // ret now holds the reservation id in both branches. It is used as id_rese
                        // for every line, so the lines of a new reservation attach to the row just
                        // inserted.
                        ret = int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["Id"].ToString());

                        // A null detalle leaves the existing lines untouched, and only the header
                        // is saved.
                        if (detalle != null)
                        {
                            foreach (DataRow rw in detalle.Rows)
                            {
                                // Each cell is read through ToString and parsed. A DBNull or blank
                                // cell throws a FormatException, and the whole save, header
                                // included, rolls back.
                                if (int.Parse(rw["id_lres"].ToString()) == 0)
                                    cmd = new SqlCommand("INSERT INTO HOTELRES (id_rese, id_uhab, id_ralo, cant_habi, precio_hab, id_habi, eliminado) " +
                                                         "VALUES (@id_rese, @id_uhab, @id_ralo, @cant_habi, @precio_hab, @id_habi, @eliminado)");
                                else
                                    cmd = new SqlCommand("UPDATE HOTELRES SET id_uhab = @id_uhab, id_ralo = @id_ralo, cant_habi = @cant_habi, " +
                                                         "       precio_hab = @precio_hab, id_habi = @id_habi, eliminado = @eliminado " +
                                                         "WHERE id_lres = @id_lres AND id_rese = @id_rese");
                                // The UPDATE also requires id_rese = ret, so a row carrying the
                                // line id of another reservation changes nothing. Lines are
                                // written in table order, and a line with eliminado true is
                                // flagged, not removed.
                                cmd.Parameters.Add("@id_lres", SqlDbType.Int).Value = int.Parse(rw["id_lres"].ToString());
                                cmd.Parameters.Add("@id_rese", SqlDbType.Int).Value = ret;
                                // id_uhab and id_ralo are parsed as short to match the SmallInt
                                // parameters. A value outside -32768 to 32767 throws an
                                // OverflowException and rolls the save back.
                                cmd.Parameters.Add("@id_uhab", SqlDbType.SmallInt).Value = short.Parse(rw["id_uhab"].ToString());
                                cmd.Parameters.Add("@id_ralo", SqlDbType.SmallInt).Value = short.Parse(rw["id_ralo"].ToString());
                                cmd.Parameters.Add("@cant_habi", SqlDbType.Int).Value = int.Parse(rw["cant_habi"].ToString());
                                cmd.Parameters.Add("@precio_hab", SqlDbType.Float).Value = double.Parse(rw["precio_hab"].ToString());
                                cmd.Parameters.Add("@id_habi", SqlDbType.Int).Value = int.Parse(rw["id_habi"].ToString());
                                cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = bool.Parse(rw["eliminado"].ToString());
                                FoliosBD.Tabla(cmd, MainLink, trans);
                            }
                        }

                        // Repricing reads the lines back after the save, so lines just added are
                        // priced too, using the contract and dates stored on the header. Each live
                        // line gets ReservaPrecio's average night price, which replaces the price
                        // sent in detalle.
                        if (actualiza_tari)
                        {
                            cmd = new SqlCommand("SELECT l.id_lres, l.id_uhab, l.id_ralo, r.id_cont, r.fecha_ent, r.fecha_sal " +
                                                 "FROM HOTELRES l INNER JOIN HOTERESE r ON r.id_rese = l.id_rese " +
                                                 "WHERE l.id_rese = @id_rese AND l.eliminado = 0");
                            cmd.Parameters.Add("@id_rese", SqlDbType.Int).Value = ret;
                            foreach (DataRow rw in FoliosBD.Tabla(cmd, MainLink, trans).Rows)
                            {
                                double precio = ReservaPrecio(int.Parse(rw["id_cont"].ToString()), int.Parse(rw["id_uhab"].ToString()),
                                                              DateTime.Parse(rw["fecha_ent"].ToString()), DateTime.Parse(rw["fecha_sal"].ToString()),
                                                              MainLink, trans);
                                cmd = new SqlCommand("UPDATE HOTELRES SET precio_hab = @precio_hab WHERE id_lres = @id_lres");
                                cmd.Parameters.Add("@precio_hab", SqlDbType.Float).Value = precio;
                                cmd.Parameters.Add("@id_lres", SqlDbType.Int).Value = int.Parse(rw["id_lres"].ToString());
                                FoliosBD.Tabla(cmd, MainLink, trans);
                            }
                        }

                        // The overbooking check comes after every write, so it sees the header,
                        // lines and prices as they would be committed. On refusal the rollback
                        // undoes all of them, and -1 is returned before any log entry. forzar
                        // skips the check. Deleted reservations, and those not in status 1 or 2,
                        // pass because ReseSobreventa selects no lines for them.
                        if (!forzar && ReseSobreventa(ret, MainLink, trans))
                        {
                            trans.Rollback();
                            MainLink.Close();
                            return -1;
                        }

                        // The log names the reservation by number and adds the motivo only when
                        // one was given.
                        External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, AccAction + " Reserva [" + nro_reserva + "]" +
                                                     (string.IsNullOrEmpty(motivo) ? "" : " Motivo: " + motivo), MainLink, trans, iden);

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
        /// Turns a reservation into a rooming list under permission 1010: a rooming header with
        /// the next HOTETABL.consec_rooming, one rooming line per room of each live room line (the
        /// line's assigned room goes to its first one, the holder as the guest of the first room),
        /// the line's charges on its first room and the payment terms; the reservation passes to
        /// status 6. A deleted, cancelled, checked-in or already converted reservation gives -1.
        /// Returns the rooming list id, or -2147483647 when permission is refused.
        /// </summary>
        public static int Reserva2Rooming(int id_rese, Identidad iden)
        {
            try
            {
                int Release = Seguridad.VerficarPermiso(iden.U, Parametros.M02_OPERATIVO);
                int ret = -2147483647;

                if (Release == 1)
                {
                    SqlTransaction trans;
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    trans = MainLink.BeginTransaction();
                    try
                    {
                        // SELECT * reads the whole header. A missing id_rese gives no row, Rows[0]
                        // throws, and the catch rolls back.
                        SqlCommand cmd = new SqlCommand("SELECT * FROM HOTERESE WHERE id_rese = @id_rese");
                        cmd.Parameters.Add("@id_rese", SqlDbType.Int).Value = id_rese;
                        DataRow r = FoliosBD.Tabla(cmd, MainLink, trans).Rows[0];
                        int estado = int.Parse(r["id_estado"].ToString());
                        // Deleted reservations and statuses 4, 5 and 6 are refused after the
                        // rollback. Statuses 1, 2, 3, 7 and 8 can be converted.
                        if (bool.Parse(r["eliminado"].ToString()) || estado == 4 || estado == 5 || estado == 6)
                        {
                            trans.Rollback();
                            MainLink.Close();
                            return -1;
                        }

                        // The rooming number comes from its own counter on this transaction, as
                        // the reservation number does in PutReservas.
                        int nro_rooming = FoliosBD.Consecutivo("consec_rooming", MainLink, trans);

                        // The header is copied from the reservation by INSERT ... SELECT. It gets
                        // no group (0), the reference cut to 30 characters, the server's time as
                        // the rooming date, and this operator; SCOPE_IDENTITY supplies the new
                        // id_room.
                        cmd = new SqlCommand("INSERT INTO HOTEROOM (id_dega, id_grup, id_cont, id_origen, referencia, nro_rooming, fecha_rooming, " +
                                             "  id_venta, id_oper, Id_Cardex2, KActivo, eliminado) " +
                                             "SELECT id_dega, 0, id_cont, id_origen, LEFT(referencia, 30), @nro_rooming, GETDATE(), id_venta, @id_oper, " +
                                             "  Id_Cardex2, KActivo, 0 FROM HOTERESE WHERE id_rese = @id_rese; " +
                                             "SELECT SCOPE_IDENTITY() AS Id");
                        cmd.Parameters.Add("@id_rese", SqlDbType.Int).Value = id_rese;
                        cmd.Parameters.Add("@nro_rooming", SqlDbType.Int).Value = nro_rooming;
                        cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = iden.U;
                        ret = int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["Id"].ToString());

                        // Lines are read in id_lres order, so the holder becomes the guest of a
                        // room of the lowest-numbered live line.
                        cmd = new SqlCommand("SELECT id_lres, cant_habi FROM HOTELRES WHERE id_rese = @id_rese AND eliminado = 0 ORDER BY id_lres");
                        cmd.Parameters.Add("@id_rese", SqlDbType.Int).Value = id_rese;
                        // primera stays true only until the first rooming line is created; i == 0
                        // marks the first room of each reservation line.
                        bool primera = true;
                        foreach (DataRow l in FoliosBD.Tabla(cmd, MainLink, trans).Rows)
                        {
                            int cant_habi = int.Parse(l["cant_habi"].ToString());
                            // Each reservation line of cant_habi rooms becomes cant_habi rooming
                            // lines of one room each; cant_habi 0 creates none. Example: line A of
                            // 2 rooms with room 7 assigned, then line B of 1 room, give A1 (room
                            // 7, holder as guest, A's charges), A2 (no room, no guest, no charges)
                            // and B1 (B's room and charges, no guest).
                            for (int i = 0; i < cant_habi; i++)
                            {
                                // Every rooming line takes the line's room use, regime and night
                                // price, and the header's dates, status and flights. Remarks are
                                // cut to 255 characters and the reference to 30; id_face starts at
                                // 0.
                                cmd = new SqlCommand("INSERT INTO HOTEROOL (id_room, fecha_ent, fecha_sal, id_uhab, id_ralo, id_habi, precio, id_estado, " +
                                                     "  id_vuelsal, observaciones, referencia, id_vuelent, id_face, eliminado) " +
                                                     "SELECT @id_room, r.fecha_ent, r.fecha_sal, l.id_uhab, l.id_ralo, CASE WHEN @primera_linea = 1 THEN l.id_habi ELSE 0 END, " +
                                                     "  l.precio_hab, r.id_estado, r.id_vuelsal, LEFT(r.observaciones, 255), LEFT(r.referencia, 30), r.id_vuelent, 0, 0 " +
                                                     "FROM HOTELRES l INNER JOIN HOTERESE r ON r.id_rese = l.id_rese WHERE l.id_lres = @id_lres; " +
                                                     "SELECT SCOPE_IDENTITY() AS Id");
                                cmd.Parameters.Add("@id_room", SqlDbType.Int).Value = ret;
                                cmd.Parameters.Add("@id_lres", SqlDbType.Int).Value = int.Parse(l["id_lres"].ToString());
                                cmd.Parameters.Add("@primera_linea", SqlDbType.Bit).Value = i == 0;
                                // Each line's identity is read at once, because the guest and
                                // charge inserts below need it.
                                int id_rool = int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["Id"].ToString());

                                // The guest and charge inserts are batched into one command when
                                // both apply, and the command is skipped when neither does.
                                string sql = "";
                                // The guest row copies the holder's name cut to 60 characters,
                                // nationality and profile, marked as one adult.
                                if (primera)
                                    sql += "INSERT INTO HOTEROON (id_rool, nombre, adulto, id_naci, id_cardex, eliminado) " +
                                           "SELECT @id_rool, LEFT(nombre, 60), 1, id_naci, id_cardex, 0 FROM HOTERESE WHERE id_rese = @id_rese; ";
                                // Charges are copied only to the first room of a line, so a line's
                                // charges are not multiplied by its room count. Only live charges
                                // are copied.
                                if (i == 0)
                                    sql += "INSERT INTO HOTERLAU (id_rool, id_con0, fecha_desde, fecha_hasta, cantidad, precio, Id_Ralo, eliminado) " +
                                           "SELECT @id_rool, id_con0, fecha_desde, fecha_hasta, cantidad, precio, Id_Ralo, 0 FROM HOTEREAU " +
                                           "WHERE id_lres = @id_lres AND eliminado = 0; " +
                                           "INSERT INTO HOTERLAG (id_rool, id_cfag, fecha_desde, fecha_hasta, cantidad, precio, Id_Ralo, eliminado) " +
                                           "SELECT @id_rool, id_cfag, fecha_desde, fecha_hasta, cantidad, precio, Id_Ralo, 0 FROM HOTEREAG " +
                                           "WHERE id_lres = @id_lres AND eliminado = 0; ";
                                if (sql != "")
                                {
                                    cmd = new SqlCommand(sql);
                                    cmd.Parameters.Add("@id_rool", SqlDbType.Int).Value = id_rool;
                                    cmd.Parameters.Add("@id_rese", SqlDbType.Int).Value = id_rese;
                                    cmd.Parameters.Add("@id_lres", SqlDbType.Int).Value = int.Parse(l["id_lres"].ToString());
                                    FoliosBD.Tabla(cmd, MainLink, trans);
                                }
                                primera = false;
                            }
                        }

                        // In one batch, the live payment terms are copied to the rooming list, and
                        // the reservation is set to status 6 and linked through id_room. The
                        // reservation's own term rows are left as they are.
                        cmd = new SqlCommand("INSERT INTO HOTEROGA (id_room, fecha_plazo, importe, eliminado) " +
                                             "SELECT @id_room, fecha_plazo, importe, 0 FROM HOTEREGA WHERE id_rese = @id_rese AND eliminado = 0; " +
                                             "UPDATE HOTERESE SET id_estado = 6, id_room = @id_room WHERE id_rese = @id_rese");
                        cmd.Parameters.Add("@id_room", SqlDbType.Int).Value = ret;
                        cmd.Parameters.Add("@id_rese", SqlDbType.Int).Value = id_rese;
                        FoliosBD.Tabla(cmd, MainLink, trans);

                        // The log names both numbers, the reservation's from the row read at the
                        // start and the new rooming number.
                        External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, "Pasar Reserva [" + r["nro_reserva"].ToString() + "] a Rooming List [" + nro_rooming + "]", MainLink, trans, iden);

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
        /// Returns only live lines, in id_lres order, with descriptions from the room-use, regime
        /// and room tables. The LEFT JOINs keep a line whose related row is missing, with '' for
        /// texts and 0 for id_thab. GetCorreoRese builds its table from this result.
        /// </summary>
        public static DataTable GetReservaDetalle(int id_rese, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("SELECT l.id_lres, l.id_rese, l.id_uhab, ISNULL(u.uso_hab, '') AS uso_hab, ISNULL(u.desc_uso_hab, '') AS desc_uso_hab, " +
                    "       ISNULL(u.id_thab, 0) AS id_thab, l.id_ralo, ISNULL(ra.cod_ralo, '') AS cod_ralo, ISNULL(ra.desc_ralo, '') AS desc_ralo, " +
                    "       l.cant_habi, l.precio_hab, l.id_habi, ISNULL(h.habitacion, '') AS habitacion, l.eliminado " +
                    "FROM HOTELRES l " +
                    "     LEFT JOIN HOTEUHAB u ON u.id_uhab = l.id_uhab " +
                    "     LEFT JOIN HOTERALO ra ON ra.id_ralo = l.id_ralo " +
                    "     LEFT JOIN HOTEHABI h ON h.id_habi = l.id_habi " +
                    "WHERE l.id_rese = @id_rese AND l.eliminado = 0 " +
                    "ORDER BY l.id_lres");
                cmd.Parameters.Add("@id_rese", SqlDbType.Int).Value = id_rese;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one room line (id_lres 0 adds it) under permission 1010. As in PutReservas, a
        /// line that leaves its type short of rooms on some night is not saved and -1 comes back,
        /// unless forzar. Returns the line id, or -2147483647 when permission is refused.
        /// </summary>
        public static int PutReservaDetalle(ReservaDetalle elemento, bool forzar, Identidad iden)
        {
            try
            {
                int Release = Seguridad.VerficarPermiso(iden.U, Parametros.M02_OPERATIVO);
                int ret = -2147483647;

                if (Release == 1)
                {
                    SqlTransaction trans;
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    trans = MainLink.BeginTransaction();
                    try
                    {
                        SqlCommand cmd;
                        // On update the WHERE uses only id_lres, so the line's id_rese never
                        // changes. elemento.id_rese is still needed for the overbooking check and
                        // for the number in the log.
                        if (elemento.id_lres == 0)
                            cmd = new SqlCommand("INSERT INTO HOTELRES (id_rese, id_uhab, id_ralo, cant_habi, precio_hab, id_habi, eliminado) " +
                                                 "VALUES (@id_rese, @id_uhab, @id_ralo, @cant_habi, @precio_hab, @id_habi, @eliminado); " +
                                                 "SELECT SCOPE_IDENTITY() AS Id");
                        else
                            cmd = new SqlCommand("UPDATE HOTELRES SET id_uhab = @id_uhab, id_ralo = @id_ralo, cant_habi = @cant_habi, " +
                                                 "       precio_hab = @precio_hab, id_habi = @id_habi, eliminado = @eliminado " +
                                                 "WHERE id_lres = @id_lres; " +
                                                 "SELECT @id_lres AS Id");
                        cmd.Parameters.Add("@id_lres", SqlDbType.Int).Value = elemento.id_lres;
                        cmd.Parameters.Add("@id_rese", SqlDbType.Int).Value = elemento.id_rese;
                        cmd.Parameters.Add("@id_uhab", SqlDbType.SmallInt).Value = elemento.id_uhab;
                        cmd.Parameters.Add("@id_ralo", SqlDbType.SmallInt).Value = elemento.id_ralo;
                        cmd.Parameters.Add("@cant_habi", SqlDbType.Int).Value = elemento.cant_habi;
                        cmd.Parameters.Add("@precio_hab", SqlDbType.Float).Value = elemento.precio_hab;
                        cmd.Parameters.Add("@id_habi", SqlDbType.Int).Value = elemento.id_habi;
                        cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        // Both batches end with a SELECT returning Id, so a new line and an edited
                        // one are read the same way.
                        ret = int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["Id"].ToString());

                        // Deleting a line skips the check, since fewer rooms cannot create a
                        // shortage. The check covers the whole reservation, so a line can be
                        // refused because another of its lines already leaves the type short.
                        if (!forzar && !elemento.eliminado && ReseSobreventa(elemento.id_rese, MainLink, trans))
                        {
                            trans.Rollback();
                            MainLink.Close();
                            return -1;
                        }

                        string AccAction = elemento.eliminado ? "Eliminar" : elemento.id_lres == 0 ? "Crear" : "Editar";
                        // ReseNumero reads the number on the same transaction. An id_rese without
                        // a reservation makes it throw, and the saved line is rolled back.
                        External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, AccAction + " Habitación de la Reserva [" + ReseNumero(elemento.id_rese, MainLink, trans) + "]", MainLink, trans, iden);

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
        /// Returns the live direct charges of a room line, earliest period first. importe counts
        /// both end days: 2 units at 15 from day 1 to day 3 give 2 x 15 x 3 = 90. The same formula
        /// feeds the totals in GenReseRoomPlazos.
        /// </summary>
        public static DataTable GetReservaCargosDirectos(int id_lres, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("SELECT a.id_reau, a.id_lres, a.id_con0, ISNULL(c.cod_con0, '') AS cod_con0, ISNULL(c.desc_con0, '') AS desc_con0, " +
                    "       a.fecha_desde, a.fecha_hasta, a.cantidad, a.precio, a.Id_Ralo, a.eliminado, " +
                    "       a.cantidad * a.precio * (DATEDIFF(day, a.fecha_desde, a.fecha_hasta) + 1) AS importe " +
                    "FROM HOTEREAU a LEFT JOIN HOTECON0 c ON c.id_con0 = a.id_con0 " +
                    "WHERE a.id_lres = @id_lres AND a.eliminado = 0 " +
                    "ORDER BY a.fecha_desde, a.id_reau");
                cmd.Parameters.Add("@id_lres", SqlDbType.Int).Value = id_lres;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves a direct charge of a room line (id_reau 0 adds it) under permission 1010.
        /// Returns the charge id, or -2147483647 when permission is refused.
        /// </summary>
        public static int PutReservaCargosDirectos(ReservaCargoDirecto elemento, Identidad iden)
        {
            // Differs from PutReservaCargosAgencia only in the table, column and log names; both
            // forward every field to PutReservaCargo.
            return PutReservaCargo("HOTEREAU", "id_reau", "id_con0", "Cargo Directo", elemento.id_reau, elemento.id_lres, elemento.id_con0,
                                   elemento.fecha_desde, elemento.fecha_hasta, elemento.cantidad, elemento.precio, elemento.Id_Ralo, elemento.eliminado, iden);
        }

        /// <summary>
        /// Has the same shape as GetReservaCargosDirectos, over the agency charge table HOTEREAG
        /// and its services in HOTECFAG, with importe worked out the same way.
        /// </summary>
        public static DataTable GetReservaCargosAgencia(int id_lres, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("SELECT a.id_reag, a.id_lres, a.id_cfag, ISNULL(c.cod_cfag, '') AS cod_cfag, ISNULL(c.desc_cfag, '') AS desc_cfag, " +
                    "       a.fecha_desde, a.fecha_hasta, a.cantidad, a.precio, a.Id_Ralo, a.eliminado, " +
                    "       a.cantidad * a.precio * (DATEDIFF(day, a.fecha_desde, a.fecha_hasta) + 1) AS importe " +
                    "FROM HOTEREAG a LEFT JOIN HOTECFAG c ON c.id_cfag = a.id_cfag " +
                    "WHERE a.id_lres = @id_lres AND a.eliminado = 0 " +
                    "ORDER BY a.fecha_desde, a.id_reag");
                cmd.Parameters.Add("@id_lres", SqlDbType.Int).Value = id_lres;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves an agency charge of a room line (id_reag 0 adds it) under permission 1010.
        /// Returns the charge id, or -2147483647 when permission is refused.
        /// </summary>
        public static int PutReservaCargosAgencia(ReservaCargoAgencia elemento, Identidad iden)
        {
            // Forwards to PutReservaCargo with the HOTEREAG names; the charge's id_cfag takes the
            // service column's place.
            return PutReservaCargo("HOTEREAG", "id_reag", "id_cfag", "Cargo de Agencia", elemento.id_reag, elemento.id_lres, elemento.id_cfag,
                                   elemento.fecha_desde, elemento.fecha_hasta, elemento.cantidad, elemento.precio, elemento.Id_Ralo, elemento.eliminado, iden);
        }

        // The two charge tables differ only in their names: HOTEREAU (id_reau, id_con0) and
        // HOTEREAG (id_reag, id_cfag).
        private static int PutReservaCargo(string tabla, string id, string id_serv, string nombre, int valor_id, int id_lres, int valor_serv,
                                           DateTime fecha_desde, DateTime fecha_hasta, short cantidad, float precio, int Id_Ralo, bool eliminado, Identidad iden)
        {
            try
            {
                int Release = Seguridad.VerficarPermiso(iden.U, Parametros.M02_OPERATIVO);
                int ret = -2147483647;

                if (Release == 1)
                {
                    SqlTransaction trans;
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    trans = MainLink.BeginTransaction();
                    try
                    {
                        SqlCommand cmd;
                        // The table and column names are concatenated into the SQL; only the two
                        // wrappers above call this method, each with fixed names. A zero id
                        // inserts, and any other id updates that charge.
                        if (valor_id == 0)
                            cmd = new SqlCommand("INSERT INTO " + tabla + " (id_lres, " + id_serv + ", fecha_desde, fecha_hasta, cantidad, precio, Id_Ralo, eliminado) " +
                                                 "VALUES (@id_lres, @id_serv, @fecha_desde, @fecha_hasta, @cantidad, @precio, @Id_Ralo, @eliminado); " +
                                                 "SELECT SCOPE_IDENTITY() AS Id");
                        else
                            cmd = new SqlCommand("UPDATE " + tabla + " SET " + id_serv + " = @id_serv, fecha_desde = @fecha_desde, fecha_hasta = @fecha_hasta, " +
                                                 "       cantidad = @cantidad, precio = @precio, Id_Ralo = @Id_Ralo, eliminado = @eliminado " +
                                                 "WHERE " + id + " = @id; " +
                                                 "SELECT @id AS Id");
                        // @id is added for both statements. The INSERT does not use it, and the
                        // UPDATE uses it in its WHERE and in the returned Id.
                        cmd.Parameters.Add("@id", SqlDbType.Int).Value = valor_id;
                        cmd.Parameters.Add("@id_lres", SqlDbType.Int).Value = id_lres;
                        cmd.Parameters.Add("@id_serv", SqlDbType.Int).Value = valor_serv;
                        cmd.Parameters.Add("@fecha_desde", SqlDbType.DateTime).Value = fecha_desde;
                        cmd.Parameters.Add("@fecha_hasta", SqlDbType.DateTime).Value = fecha_hasta;
                        cmd.Parameters.Add("@cantidad", SqlDbType.SmallInt).Value = cantidad;
                        // Going through decimal rounds the float to 7 significant digits before
                        // widening, so 0.1f is stored as 0.1 and not 0.100000001490116. A NaN,
                        // infinite or out-of-range precio throws an OverflowException here, and
                        // the save rolls back.
                        cmd.Parameters.Add("@precio", SqlDbType.Float).Value = (double)(decimal)precio;
                        cmd.Parameters.Add("@Id_Ralo", SqlDbType.Int).Value = Id_Ralo;
                        cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = eliminado;
                        ret = int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["Id"].ToString());

                        // The reservation number for the log is found from the saved charge
                        // through its line. A charge whose line or reservation is gone gives no
                        // row, Rows[0] throws, and the save rolls back.
                        cmd = new SqlCommand("SELECT r.nro_reserva FROM " + tabla + " a INNER JOIN HOTELRES l ON l.id_lres = a.id_lres " +
                                             "INNER JOIN HOTERESE r ON r.id_rese = l.id_rese WHERE a." + id + " = @id");
                        cmd.Parameters.Add("@id", SqlDbType.Int).Value = ret;
                        string nro = FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["nro_reserva"].ToString();

                        // Eliminar is logged for any save with eliminado set, new or existing.
                        // Otherwise a zero id logs Crear, and any other id logs Editar.
                        string AccAction = eliminado ? "Eliminar" : valor_id == 0 ? "Crear" : "Editar";
                        External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, AccAction + " " + nombre + " de la Reserva [" + nro + "]", MainLink, trans, iden);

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
        /// Returns the live terms by due date, then by id. GetCorreoRese lists them in the e-mail,
        /// and Fil_prepago in GetReservas tests whether any exist.
        /// </summary>
        public static DataTable GetReservaPlazos(int id_rese, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("SELECT id_rega, id_rese, fecha_plazo, importe, eliminado FROM HOTEREGA " +
                                                "WHERE id_rese = @id_rese AND eliminado = 0 ORDER BY fecha_plazo, id_rega");
                cmd.Parameters.Add("@id_rese", SqlDbType.Int).Value = id_rese;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves a payment term of a reservation (id_rega 0 adds it) under permission 1010.
        /// Returns the term id, or -2147483647 when permission is refused.
        /// </summary>
        public static int PutReservaPlazos(ReservaPlazo elemento, Identidad iden)
        {
            try
            {
                int Release = Seguridad.VerficarPermiso(iden.U, Parametros.M02_OPERATIVO);
                int ret = -2147483647;

                if (Release == 1)
                {
                    SqlTransaction trans;
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    trans = MainLink.BeginTransaction();
                    try
                    {
                        SqlCommand cmd;
                        // An update changes only the date, the amount and eliminado; the term
                        // stays on its reservation.
                        if (elemento.id_rega == 0)
                            cmd = new SqlCommand("INSERT INTO HOTEREGA (id_rese, fecha_plazo, importe, eliminado) " +
                                                 "VALUES (@id_rese, @fecha_plazo, @importe, @eliminado); " +
                                                 "SELECT SCOPE_IDENTITY() AS Id");
                        else
                            cmd = new SqlCommand("UPDATE HOTEREGA SET fecha_plazo = @fecha_plazo, importe = @importe, eliminado = @eliminado " +
                                                 "WHERE id_rega = @id_rega; " +
                                                 "SELECT @id_rega AS Id");
                        cmd.Parameters.Add("@id_rega", SqlDbType.Int).Value = elemento.id_rega;
                        cmd.Parameters.Add("@id_rese", SqlDbType.Int).Value = elemento.id_rese;
                        cmd.Parameters.Add("@fecha_plazo", SqlDbType.DateTime).Value = elemento.fecha_plazo;
                        // importe goes through the same decimal step as precio in PutReservaCargo
                        // before it is stored as Float.
                        cmd.Parameters.Add("@importe", SqlDbType.Float).Value = (double)(decimal)elemento.importe;
                        cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        ret = int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["Id"].ToString());

                        // The number is read after the save from the term's stored reservation,
                        // which on an update can differ from elemento.id_rese.
                        cmd = new SqlCommand("SELECT r.nro_reserva FROM HOTEREGA g INNER JOIN HOTERESE r ON r.id_rese = g.id_rese WHERE g.id_rega = @id_rega");
                        cmd.Parameters.Add("@id_rega", SqlDbType.Int).Value = ret;
                        string nro = FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["nro_reserva"].ToString();

                        string AccAction = elemento.eliminado ? "Eliminar" : elemento.id_rega == 0 ? "Crear" : "Editar";
                        // The log carries the term's date as day/month/year, to tell terms of one
                        // reservation apart.
                        External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, AccAction + " Plazo de la Reserva [" + nro + "] " + string.Format("{0:dd/MM/yyyy}", elemento.fecha_plazo), MainLink, trans, iden);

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
        /// The day price of a charge of a reservation or rooming line under a contract. An agency
        /// service (agencia, id_serv = id_cfag) takes the contract's price for it in the period of
        /// each day from fecha_desde to fecha_hasta, averaged over the days; a billing concept
        /// (id_serv = id_con0) takes its price in the contract's currency (the hotel's without a
        /// contract). 0 when there is no price.
        /// </summary>
        public static float GetReseRoomCargosPrecio(int id_cont, int id_serv, DateTime fecha_desde, DateTime fecha_hasta, bool agencia, Identidad iden)
        {
            try
            {
                SqlCommand cmd;
                // Agency branch: a recursive CTE lists each day from fecha_desde through
                // fecha_hasta inclusive; a reversed range lists only fecha_desde. Each day takes
                // the contract's period price for the service, or 0, and AVG averages them. Days 1
                // to 3 priced 10, 10 and nothing give 20 / 3 = 6.67.
                if (agencia)
                    cmd = new SqlCommand(
                        "WITH dias (d) AS ( " +
                        "    SELECT CAST(@fecha_desde AS DATE) UNION ALL " +
                        "    SELECT DATEADD(day, 1, d) FROM dias WHERE DATEADD(day, 1, d) <= CAST(@fecha_hasta AS DATE)) " +
                        "SELECT ISNULL(AVG(y.precio), 0) AS precio FROM ( " +
                        "  SELECT ISNULL((SELECT TOP 1 cd.precio FROM HOTECONT c " +
                        "                   INNER JOIN HOTECCON cc ON cc.id_cont = c.id_cont " +
                        "                   INNER JOIN HOTECCON_DET cd ON cd.id_ccon = cc.id_ccon " +
                        "                   INNER JOIN HOTEPERI p ON p.id_peri = cd.id_peri AND p.id_temp = c.id_temp " +
                        "                 WHERE c.id_cont = @id_cont AND cc.id_cfag = @id_serv " +
                        "                   AND x.d BETWEEN CAST(p.fecha_desde AS DATE) AND CAST(p.fecha_hasta AS DATE)), 0) AS precio " +
                        "  FROM dias x) y");
                else
                    cmd = new SqlCommand(
                        "SELECT ISNULL((SELECT TOP 1 p.precio FROM HOTEPRE0 p " +
                        "               WHERE p.id_con0 = @id_serv AND p.eliminado = 0 " +
                        "                 AND p.id_mone = ISNULL((SELECT c.id_mone FROM HOTECONT c WHERE c.id_cont = @id_cont), " +
                        "                                        (SELECT TOP 1 t.id_mone FROM HOTETABL t))), 0) AS precio");
                // Concept branch: takes a live price-list row of the concept in the contract's
                // currency. With no such contract, ISNULL falls back to the currency of the first
                // HOTETABL row. Both branches receive all four parameters, and the concept query
                // ignores the dates.
                cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
                cmd.Parameters.Add("@id_serv", SqlDbType.Int).Value = id_serv;
                cmd.Parameters.Add("@fecha_desde", SqlDbType.DateTime).Value = fecha_desde.Date;
                cmd.Parameters.Add("@fecha_hasta", SqlDbType.DateTime).Value = fecha_hasta.Date;
                // Both branches return one row named precio, so the result is read the same way.
                // ISNULL turns a missing price into 0.
                return float.Parse(FoliosBD.Consulta(cmd, iden).Rows[0]["precio"].ToString());
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Generates the payment terms of a reservation (rese, id_elem = id_rese) or a rooming
        /// list (id_elem = id_room) under permission 1010, from the period of the contract's
        /// season that holds the arrival: its initial term (porc_ini of the total, on the booking
        /// date for id_plazoini 1, the day before arrival for 2, the arrival for 3) and each of
        /// its terms (porciento of the total, dias after the booking date when desde_fec_rese,
        /// else dias before the arrival). The total is the live room lines' price for their
        /// nights plus their charges (cantidad x precio for each day). The live terms before are
        /// marked deleted. Returns the number of terms made, or -2147483647 when permission is
        /// refused.
        /// </summary>
        public static int GenReseRoomPlazos(bool rese, int id_elem, Identidad iden)
        {
            try
            {
                int Release = Seguridad.VerficarPermiso(iden.U, Parametros.M02_OPERATIVO);
                int ret = -2147483647;

                if (Release == 1)
                {
                    SqlTransaction trans;
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    trans = MainLink.BeginTransaction();
                    try
                    {
                        SqlCommand cmd;
                        string tabla, id;
                        // rese picks the table pair: HOTEREGA keyed by id_rese for a reservation,
                        // or HOTEROGA keyed by id_room for a rooming list. tabla and id are
                        // concatenated into the statements that follow.
                        if (rese)
                        {
                            tabla = "HOTEREGA";
                            id = "id_rese";
                            // Reservation total: the live lines' price x rooms, times the stay's
                            // nights (at least 1), plus both charge tables' cantidad x precio x
                            // inclusive days. Lines of 2 x 50 and 1 x 80 over 3 nights give 540; a
                            // charge of 2 x 15 over 3 days adds 90, for 630. The period is the one
                            // of the contract's season that holds the arrival day.
                            cmd = new SqlCommand(
                                "SELECT x.*, p.id_peri, p.id_plazoini, p.porc_ini FROM ( " +
                                "  SELECT r.nro_reserva AS nro, r.id_cont, r.fecha_reserv AS fecha_rese, r.fecha_ent, " +
                                "    ISNULL((SELECT SUM(l.precio_hab * l.cant_habi) FROM HOTELRES l WHERE l.id_rese = r.id_rese AND l.eliminado = 0), 0) " +
                                "      * GREATEST(DATEDIFF(day, r.fecha_ent, r.fecha_sal), 1) + " +
                                "    ISNULL((SELECT SUM(a.cantidad * a.precio * (DATEDIFF(day, a.fecha_desde, a.fecha_hasta) + 1)) FROM HOTEREAU a " +
                                "            INNER JOIN HOTELRES l ON l.id_lres = a.id_lres WHERE l.id_rese = r.id_rese AND l.eliminado = 0 AND a.eliminado = 0), 0) + " +
                                "    ISNULL((SELECT SUM(a.cantidad * a.precio * (DATEDIFF(day, a.fecha_desde, a.fecha_hasta) + 1)) FROM HOTEREAG a " +
                                "            INNER JOIN HOTELRES l ON l.id_lres = a.id_lres WHERE l.id_rese = r.id_rese AND l.eliminado = 0 AND a.eliminado = 0), 0) AS total " +
                                "  FROM HOTERESE r WHERE r.id_rese = @id) x " +
                                "  LEFT JOIN HOTECONT c ON c.id_cont = x.id_cont " +
                                "  LEFT JOIN HOTEPERI p ON p.id_temp = c.id_temp AND CAST(x.fecha_ent AS DATE) BETWEEN CAST(p.fecha_desde AS DATE) AND CAST(p.fecha_hasta AS DATE)");
                        }
                        else
                        {
                            tabla = "HOTEROGA";
                            id = "id_room";
                            // Rooming total: each live line is one room, so its price is
                            // multiplied by its own nights (at least 1), and both charge tables
                            // are added. The arrival is the earliest live line's, and the rooming
                            // date stands in for the booking date.
                            cmd = new SqlCommand(
                                "SELECT x.*, p.id_peri, p.id_plazoini, p.porc_ini FROM ( " +
                                "  SELECT m.nro_rooming AS nro, m.id_cont, m.fecha_rooming AS fecha_rese, " +
                                "    (SELECT MIN(l.fecha_ent) FROM HOTEROOL l WHERE l.id_room = m.id_room AND l.eliminado = 0) AS fecha_ent, " +
                                "    ISNULL((SELECT SUM(l.precio * GREATEST(DATEDIFF(day, l.fecha_ent, l.fecha_sal), 1)) FROM HOTEROOL l " +
                                "            WHERE l.id_room = m.id_room AND l.eliminado = 0), 0) + " +
                                "    ISNULL((SELECT SUM(a.cantidad * a.precio * (DATEDIFF(day, a.fecha_desde, a.fecha_hasta) + 1)) FROM HOTERLAU a " +
                                "            INNER JOIN HOTEROOL l ON l.id_rool = a.id_rool WHERE l.id_room = m.id_room AND l.eliminado = 0 AND a.eliminado = 0), 0) + " +
                                "    ISNULL((SELECT SUM(a.cantidad * a.precio * (DATEDIFF(day, a.fecha_desde, a.fecha_hasta) + 1)) FROM HOTERLAG a " +
                                "            INNER JOIN HOTEROOL l ON l.id_rool = a.id_rool WHERE l.id_room = m.id_room AND l.eliminado = 0 AND a.eliminado = 0), 0) AS total " +
                                "  FROM HOTEROOM m WHERE m.id_room = @id) x " +
                                "  LEFT JOIN HOTECONT c ON c.id_cont = x.id_cont " +
                                "  LEFT JOIN HOTEPERI p ON p.id_temp = c.id_temp AND CAST(x.fecha_ent AS DATE) BETWEEN CAST(p.fecha_desde AS DATE) AND CAST(p.fecha_hasta AS DATE)");
                        }
                        cmd.Parameters.Add("@id", SqlDbType.Int).Value = id_elem;
                        // A missing header throws at Rows[0] and rolls back. When no contract or
                        // no period matches, the LEFT JOINs still return the header row, with
                        // id_peri NULL.
                        DataRow r = FoliosBD.Tabla(cmd, MainLink, trans).Rows[0];

                        // All live terms are flagged deleted before any new ones are made, even
                        // when no period is found. In that case no term stays live, and 0 is
                        // returned.
                        cmd = new SqlCommand("UPDATE " + tabla + " SET eliminado = 1 WHERE " + id + " = @id AND eliminado = 0");
                        cmd.Parameters.Add("@id", SqlDbType.Int).Value = id_elem;
                        FoliosBD.Tabla(cmd, MainLink, trans);

                        ret = 0;
                        // Without a period nothing is generated, but the log entry is still
                        // written and the deletions are committed.
                        if (r["id_peri"] != DBNull.Value)
                        {
                            double total = double.Parse(r["total"].ToString());
                            // Both dates are cut to the day, so terms fall on whole days whatever
                            // time the booking or arrival carried.
                            DateTime fecha_rese = DateTime.Parse(r["fecha_rese"].ToString()).Date;
                            DateTime fecha_ent = DateTime.Parse(r["fecha_ent"].ToString()).Date;
                            double porc_ini = double.Parse(r["porc_ini"].ToString());
                            int id_plazoini = int.Parse(r["id_plazoini"].ToString());

                            string sql = "";
                            // An initial term is added only for a positive porc_ini. Its amount is
                            // rounded to 2 decimals by the server.
                            if (porc_ini > 0)
                                sql = "INSERT INTO " + tabla + " (" + id + ", fecha_plazo, importe, eliminado) VALUES (@id, @fecha_ini, ROUND(@total * @porc_ini / 100, 2), 0); ";
                            // Each HOTEPERI_PLAZO row of the period becomes a term: dias after the
                            // booking date when desde_fec_rese is 1, otherwise dias before the
                            // arrival. Example: total 1000, porc_ini 30, id_plazoini 1, booking on
                            // day 1, arrival on day 20, and one term of 70 % at 5 days before
                            // arrival. This gives 300 on day 1, 700 on day 15, and ret 2.
                            sql += "INSERT INTO " + tabla + " (" + id + ", fecha_plazo, importe, eliminado) " +
                                   "SELECT @id, CASE WHEN desde_fec_rese = 1 THEN DATEADD(day, dias, @fecha_rese) ELSE DATEADD(day, -dias, @fecha_ent) END, " +
                                   "       ROUND(@total * porciento / 100, 2), 0 " +
                                   "FROM HOTEPERI_PLAZO WHERE id_peri = @id_peri ORDER BY id_plazo; " +
                                   "SELECT COUNT(*) AS Total FROM " + tabla + " WHERE " + id + " = @id AND eliminado = 0";
                            cmd = new SqlCommand(sql);
                            cmd.Parameters.Add("@id", SqlDbType.Int).Value = id_elem;
                            cmd.Parameters.Add("@id_peri", SqlDbType.Int).Value = int.Parse(r["id_peri"].ToString());
                            cmd.Parameters.Add("@total", SqlDbType.Float).Value = total;
                            cmd.Parameters.Add("@porc_ini", SqlDbType.Float).Value = porc_ini;
                            cmd.Parameters.Add("@fecha_rese", SqlDbType.DateTime).Value = fecha_rese;
                            cmd.Parameters.Add("@fecha_ent", SqlDbType.DateTime).Value = fecha_ent;
                            // id_plazoini 2 gives the day before arrival, 3 gives the arrival, and
                            // any other value gives the booking date.
                            cmd.Parameters.Add("@fecha_ini", SqlDbType.DateTime).Value =
                                id_plazoini == 2 ? fecha_ent.AddDays(-1) : id_plazoini == 3 ? fecha_ent : fecha_rese;
                            // The closing COUNT reads the live terms after the inserts. Since
                            // every earlier term was just flagged, it equals the number made here.
                            ret = int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["Total"].ToString());
                        }

                        // The log uses the reservation or rooming number read with the total,
                        // whether or not terms were made.
                        External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, "Generar Plazos " + (rese ? "de la Reserva [" : "del Rooming List [") + r["nro"].ToString() + "]", MainLink, trans, iden);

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
        /// Copies a room line with its live charges under permission 1010: a reservation line
        /// (Reserva) or a rooming line (without its guests). The copy has no room assigned.
        /// Returns the new line id, or -2147483647 when permission is refused.
        /// </summary>
        public static int DuplicarReseRoom(bool Reserva, int id_elem, Identidad iden)
        {
            try
            {
                int Release = Seguridad.VerficarPermiso(iden.U, Parametros.M02_OPERATIVO);
                int ret = -2147483647;

                if (Release == 1)
                {
                    SqlTransaction trans;
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    trans = MainLink.BeginTransaction();
                    try
                    {
                        SqlCommand cmd;
                        string texto;
                        if (Reserva)
                        {
                            // The copy keeps the room use, regime, rooms and price, but gets no
                            // room (id_habi 0) and is live even if the source line is deleted. An
                            // id_elem with no line inserts nothing: SCOPE_IDENTITY is NULL,
                            // int.Parse of its empty text throws, and the copy rolls back.
                            cmd = new SqlCommand("INSERT INTO HOTELRES (id_rese, id_uhab, id_ralo, cant_habi, precio_hab, id_habi, eliminado) " +
                                                 "SELECT id_rese, id_uhab, id_ralo, cant_habi, precio_hab, 0, 0 FROM HOTELRES WHERE id_lres = @id_elem; " +
                                                 "SELECT SCOPE_IDENTITY() AS Id");
                            cmd.Parameters.Add("@id_elem", SqlDbType.Int).Value = id_elem;
                            ret = int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["Id"].ToString());

                            // Only live charges are copied, onto the new line id. The same batch
                            // ends by reading the reservation number for the log through the new
                            // line.
                            cmd = new SqlCommand("INSERT INTO HOTEREAU (id_lres, id_con0, fecha_desde, fecha_hasta, cantidad, precio, Id_Ralo, eliminado) " +
                                                 "SELECT @id_nuevo, id_con0, fecha_desde, fecha_hasta, cantidad, precio, Id_Ralo, 0 FROM HOTEREAU WHERE id_lres = @id_elem AND eliminado = 0; " +
                                                 "INSERT INTO HOTEREAG (id_lres, id_cfag, fecha_desde, fecha_hasta, cantidad, precio, Id_Ralo, eliminado) " +
                                                 "SELECT @id_nuevo, id_cfag, fecha_desde, fecha_hasta, cantidad, precio, Id_Ralo, 0 FROM HOTEREAG WHERE id_lres = @id_elem AND eliminado = 0; " +
                                                 "SELECT r.nro_reserva AS nro FROM HOTELRES l INNER JOIN HOTERESE r ON r.id_rese = l.id_rese WHERE l.id_lres = @id_nuevo");
                            texto = "Duplicar Habitación de la Reserva [";
                        }
                        else
                        {
                            // A rooming line copy keeps the dates, room use, regime, price,
                            // status, flights, remarks and reference. It clears the room and
                            // id_face and brings no guests from HOTEROON; a missing source fails
                            // the same way as above.
                            cmd = new SqlCommand("INSERT INTO HOTEROOL (id_room, fecha_ent, fecha_sal, id_uhab, id_ralo, id_habi, precio, id_estado, " +
                                                 "  id_vuelsal, observaciones, referencia, id_vuelent, id_face, eliminado) " +
                                                 "SELECT id_room, fecha_ent, fecha_sal, id_uhab, id_ralo, 0, precio, id_estado, " +
                                                 "  id_vuelsal, observaciones, referencia, id_vuelent, 0, 0 FROM HOTEROOL WHERE id_rool = @id_elem; " +
                                                 "SELECT SCOPE_IDENTITY() AS Id");
                            cmd.Parameters.Add("@id_elem", SqlDbType.Int).Value = id_elem;
                            ret = int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["Id"].ToString());

                            // Both charge tables of the rooming line are copied, live rows only.
                            // The batch then reads the rooming number through the new line.
                            cmd = new SqlCommand("INSERT INTO HOTERLAU (id_rool, id_con0, fecha_desde, fecha_hasta, cantidad, precio, Id_Ralo, eliminado) " +
                                                 "SELECT @id_nuevo, id_con0, fecha_desde, fecha_hasta, cantidad, precio, Id_Ralo, 0 FROM HOTERLAU WHERE id_rool = @id_elem AND eliminado = 0; " +
                                                 "INSERT INTO HOTERLAG (id_rool, id_cfag, fecha_desde, fecha_hasta, cantidad, precio, Id_Ralo, eliminado) " +
                                                 "SELECT @id_nuevo, id_cfag, fecha_desde, fecha_hasta, cantidad, precio, Id_Ralo, 0 FROM HOTERLAG WHERE id_rool = @id_elem AND eliminado = 0; " +
                                                 "SELECT m.nro_rooming AS nro FROM HOTEROOL l INNER JOIN HOTEROOM m ON m.id_room = l.id_room WHERE l.id_rool = @id_nuevo");
                            texto = "Duplicar Habitación del Rooming List [";
                        }
                        // The charge batch is a new SqlCommand, so @id_elem must be added again
                        // next to @id_nuevo.
                        cmd.Parameters.Add("@id_elem", SqlDbType.Int).Value = id_elem;
                        cmd.Parameters.Add("@id_nuevo", SqlDbType.Int).Value = ret;
                        // The number comes from the last SELECT of the batch, the only statement
                        // there that returns rows.
                        string nro = FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["nro"].ToString();

                        External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, texto + nro + "]", MainLink, trans, iden);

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
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }

                return ret;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Disponibilidad de Cupos
        /// <summary>
        /// The allotment of a contract from FecIni to FecFin. Table 0: the contract's room uses
        /// (its direct price headers). Table 1: for each room use and day, cupo (the rooms of the
        /// period that holds the day, less those shared to other contracts, plus those shared from
        /// them), ocupadas (the rooms of the contract's reservation and rooming lines in the states
        /// chosen: Solicitadas 1, Confirmadas 2, ListaEsp 3) and disponibles. en_release tells
        /// the days within the period's release days of the hotel date (or past); with Release,
        /// their free rooms go back to the hotel and disponibles is 0.
        /// </summary>
        public static DataSet GetDisponibilidadCupos(int id_cont, DateTime FecIni, DateTime FecFin, bool Solicitadas, bool Confirmadas, bool ListaEsp, bool Release, Identidad iden)
        {
            try
            {
                // The status list is built in C# and concatenated into the SQL. With no box ticked
                // it becomes "0", which no status matches, so ocupadas counts nothing.
                string estados = (Solicitadas ? ",1" : "") + (Confirmadas ? ",2" : "") + (ListaEsp ? ",3" : "");
                estados = estados == "" ? "0" : estados.Substring(1);
                // One command returns two result sets, which Fill puts in ds.Tables[0] (the
                // contract's room-use headers) and ds.Tables[1] (one row per header and day).
                // Example for one day: a period of 10 rooms, 2 shared out and 3 shared in give
                // cupo 11. With 4 rooms booked, ocupadas is 4 and disponibles is 7; on a release
                // day with Release set, disponibles is 0.
                SqlCommand cmd = new SqlCommand(
                    "SELECT h.id_conh, h.id_uhab, ISNULL(u.uso_hab, '') AS uso_hab, ISNULL(u.desc_uso_hab, '') AS desc_uso_hab " +
                    "FROM HOTECONH h LEFT JOIN HOTEUHAB u ON u.id_uhab = h.id_uhab " +
                    "WHERE h.id_cont = @id_cont ORDER BY u.uso_hab, h.id_conh; " +
                    "WITH dias (d) AS ( " +
                    "    SELECT CAST(@FecIni AS DATE) UNION ALL " +
                    "    SELECT DATEADD(day, 1, d) FROM dias WHERE DATEADD(day, 1, d) <= CAST(@FecFin AS DATE)) " +
                    "SELECT y.*, CASE WHEN @Release = 1 AND y.en_release = 1 THEN 0 ELSE y.cupo - y.ocupadas END AS disponibles FROM ( " +
                    "  SELECT x.*, " +
                    "    ISNULL((SELECT TOP 1 hd.cant_hab FROM HOTECONH_DET hd INNER JOIN HOTEPERI p ON p.id_peri = hd.id_peri AND p.id_temp = x.id_temp " +
                    "            WHERE hd.id_conh = x.id_conh AND x.fecha BETWEEN CAST(p.fecha_desde AS DATE) AND CAST(p.fecha_hasta AS DATE)), 0) " +
                    "    - ISNULL((SELECT SUM(q.cant_hab) FROM HOTECUAL q WHERE q.id_conh = x.id_conh " +
                    "              AND x.fecha BETWEEN CAST(q.fecha_desde AS DATE) AND CAST(q.fecha_hasta AS DATE)), 0) " +
                    "    + ISNULL((SELECT SUM(q.cant_hab) FROM HOTECUAL q WHERE q.id_conh_dest = x.id_conh " +
                    "              AND x.fecha BETWEEN CAST(q.fecha_desde AS DATE) AND CAST(q.fecha_hasta AS DATE)), 0) AS cupo, " +
                    "    ISNULL((SELECT SUM(l.cant_habi) FROM HOTELRES l INNER JOIN HOTERESE r ON r.id_rese = l.id_rese " +
                    "            WHERE r.id_cont = @id_cont AND l.id_uhab = x.id_uhab AND l.eliminado = 0 AND r.eliminado = 0 " +
                    "              AND r.id_estado IN (" + estados + ") AND CAST(r.fecha_ent AS DATE) <= x.fecha AND CAST(r.fecha_sal AS DATE) > x.fecha), 0) " +
                    "    + (SELECT COUNT(*) FROM HOTEROOL l INNER JOIN HOTEROOM m ON m.id_room = l.id_room " +
                    "       WHERE m.id_cont = @id_cont AND l.id_uhab = x.id_uhab AND l.eliminado = 0 AND m.eliminado = 0 " +
                    "         AND l.id_estado IN (" + estados + ") AND CAST(l.fecha_ent AS DATE) <= x.fecha AND CAST(l.fecha_sal AS DATE) > x.fecha) AS ocupadas, " +
                    "    CASE WHEN DATEDIFF(day, " + FoliosBD.FechaHotelera + ", x.fecha) < " +
                    "              ISNULL((SELECT MAX(cr.[release]) FROM HOTECREL cr INNER JOIN HOTEPERI p ON p.id_peri = cr.id_peri " +
                    "                      WHERE cr.id_cont = @id_cont AND x.fecha BETWEEN CAST(p.fecha_desde AS DATE) AND CAST(p.fecha_hasta AS DATE)), 0) " +
                    "         THEN 1 ELSE 0 END AS en_release " +
                    "  FROM (SELECT h.id_conh, h.id_uhab, ISNULL(u.uso_hab, '') AS uso_hab, c.id_temp, n.d AS fecha " +
                    "        FROM HOTECONH h INNER JOIN HOTECONT c ON c.id_cont = h.id_cont " +
                    "             LEFT JOIN HOTEUHAB u ON u.id_uhab = h.id_uhab CROSS JOIN dias n " +
                    "        WHERE h.id_cont = @id_cont) x " +
                    ") y ORDER BY y.uso_hab, y.id_conh, y.fecha OPTION (MAXRECURSION 0)");
                cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
                // ocupadas sums cant_habi over the contract's reservation lines and counts one per
                // line of its rooming lists. Only stays whose entry is on or before the day, whose
                // exit is after it, and whose status is chosen are counted.
                cmd.Parameters.Add("@FecIni", SqlDbType.DateTime).Value = FecIni.Date;
                cmd.Parameters.Add("@FecFin", SqlDbType.DateTime).Value = FecFin.Date;
                // en_release compares the days from the hotel date to the day with the largest
                // release of the day's period for the contract. With release 7 and the hotel date
                // on day 1, days 1 to 7 are in release (differences 0 to 6). A past day gives a
                // negative difference, so it is in release even with no release row, which ISNULL
                // turns into 0.
                cmd.Parameters.Add("@Release", SqlDbType.Bit).Value = Release;

                // OPTION (MAXRECURSION 0) lifts the server's default limit of 100 recursions, so
                // the day list can cover any range. The DataSet is filled on a connection of its
                // own, with no transaction.
                DataSet ds = new DataSet();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                cmd.Connection = MainLink;
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                MainLink.Open();
                da.Fill(ds);
                MainLink.Close();
                return ds;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Pre-asignación de Habitaciones
        public static DataTable GetPreasignacionHabitaciones(PreasignacionHabitacion elemento, PreasignacionHabitacionFiltro elemento2, bool Eliminado, Identidad iden)
        {
            try
            {
                // Filters append to sql and add their parameters to cmd in the same step; @id_sepa
                // and @Eliminado are bound at the end.
                SqlCommand cmd = new SqlCommand("");
                string sql = "SELECT s.id_sepa, s.id_habi, ISNULL(h.habitacion, '') AS habitacion, ISNULL(h.id_thab, 0) AS id_thab, " +
                             "       ISNULL(t.tipo_hab, '') AS tipo_hab, s.fecha_ent, s.fecha_sal, s.nombre, s.eliminado " +
                             "FROM HOTESEPA s " +
                             "     LEFT JOIN HOTEHABI h ON h.id_habi = s.id_habi " +
                             "     LEFT JOIN HOTETHAB t ON t.id_thab = h.id_thab " +
                             "WHERE (@id_sepa = 0 OR s.id_sepa = @id_sepa) AND (@Eliminado = 1 OR s.eliminado = 0) ";
                // The room-type and floor filters read the joined room row, so a pre-assignment
                // whose room is missing fails them.
                if (elemento2.Fil_id_thab)
                {
                    sql += " AND h.id_thab = @id_thab ";
                    cmd.Parameters.Add("@id_thab", SqlDbType.Int).Value = elemento2.vFil_id_thab;
                }
                if (elemento2.Fil_piso)
                {
                    // The floor is the room's grupo, the value the floors combo lists.
                    sql += " AND h.grupo = @piso ";
                    cmd.Parameters.Add("@piso", SqlDbType.VarChar, 9).Value = elemento2.vFil_piso ?? "";
                }
                // The from-date filter applies to s.fecha_ent and the to-date filter to
                // s.fecha_sal.
                sql += FoliosBD.FiltroFecha(cmd, "s.fecha_ent", "fecha_desde", elemento2.Fil_fecha_desde, elemento2.Fil_fecha_desde_modo, elemento2.vFil_fecha_desde, elemento2.vFil_fecha_desde2);
                sql += FoliosBD.FiltroFecha(cmd, "s.fecha_sal", "fecha_hasta", elemento2.Fil_fecha_hasta, elemento2.Fil_fecha_hasta_modo, elemento2.vFil_fecha_hasta, elemento2.vFil_fecha_hasta2);
                if (elemento2.Fil_observaciones)
                {
                    // Fil_observaciones searches the nombre column by substring.
                    sql += " AND s.nombre LIKE CONCAT('%', @observaciones, '%') ";
                    cmd.Parameters.Add("@observaciones", SqlDbType.VarChar, 50).Value = elemento2.vFil_observaciones ?? "";
                }
                cmd.CommandText = sql + " ORDER BY s.fecha_ent, h.habitacion";
                cmd.Parameters.Add("@id_sepa", SqlDbType.Int).Value = elemento.id_sepa;
                cmd.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves a room pre-assignment (id_sepa 0 adds it) under permission 1010. A room already
        /// pre-assigned on some of those nights gives -1 and nothing is saved, unless the
        /// operator's settings allow double pre-assignment (permitir_doblepreasignacion). Returns
        /// the pre-assignment id, or -2147483647 when permission is refused.
        /// </summary>
        public static int PutPreasignacionHabitaciones(PreasignacionHabitacion elemento, Identidad iden)
        {
            try
            {
                int Release = Seguridad.VerficarPermiso(iden.U, Parametros.M02_OPERATIVO);
                int ret = -2147483647;

                if (Release == 1)
                {
                    SqlTransaction trans;
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    trans = MainLink.BeginTransaction();
                    try
                    {
                        SqlCommand cmd;
                        // The clash check runs only when saving a live pre-assignment, so deleting
                        // one is never refused.
                        if (!elemento.eliminado)
                        {
                            // Stays overlap when the other starts before this one ends and ends
                            // after it starts, compared as dates: existing 10 to 12 and new 12 to
                            // 14 do not clash, but 11 to 13 does. The NOT EXISTS makes every row
                            // fail when the operator may double pre-assign, so the count is 0.
                            // id_sepa <> @id_sepa leaves out the row being edited.
                            cmd = new SqlCommand("SELECT COUNT(*) AS Total FROM HOTESEPA s " +
                                                 "WHERE s.id_habi = @id_habi AND s.id_sepa <> @id_sepa AND s.eliminado = 0 " +
                                                 "  AND CAST(s.fecha_ent AS DATE) < CAST(@fecha_sal AS DATE) AND CAST(s.fecha_sal AS DATE) > CAST(@fecha_ent AS DATE) " +
                                                 "  AND NOT EXISTS (SELECT 1 FROM ConfiguracionUsuario c WHERE c.IdOperador = @id_oper AND c.permitir_doblepreasignacion = 1)");
                            cmd.Parameters.Add("@id_habi", SqlDbType.Int).Value = elemento.id_habi;
                            cmd.Parameters.Add("@id_sepa", SqlDbType.Int).Value = elemento.id_sepa;
                            cmd.Parameters.Add("@fecha_ent", SqlDbType.DateTime).Value = elemento.fecha_ent;
                            cmd.Parameters.Add("@fecha_sal", SqlDbType.DateTime).Value = elemento.fecha_sal;
                            cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = iden.U;
                            if (int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["Total"].ToString()) > 0)
                            {
                                trans.Rollback();
                                MainLink.Close();
                                return -1;
                            }
                        }

                        // The save goes ahead only after the check. A new row takes its id from
                        // SCOPE_IDENTITY; an update returns the id it was given.
                        if (elemento.id_sepa == 0)
                            cmd = new SqlCommand("INSERT INTO HOTESEPA (id_habi, fecha_ent, fecha_sal, nombre, eliminado) " +
                                                 "VALUES (@id_habi, @fecha_ent, @fecha_sal, @nombre, @eliminado); " +
                                                 "SELECT SCOPE_IDENTITY() AS Id");
                        else
                            cmd = new SqlCommand("UPDATE HOTESEPA SET id_habi = @id_habi, fecha_ent = @fecha_ent, fecha_sal = @fecha_sal, " +
                                                 "       nombre = @nombre, eliminado = @eliminado WHERE id_sepa = @id_sepa; " +
                                                 "SELECT @id_sepa AS Id");
                        cmd.Parameters.Add("@id_sepa", SqlDbType.Int).Value = elemento.id_sepa;
                        cmd.Parameters.Add("@id_habi", SqlDbType.Int).Value = elemento.id_habi;
                        cmd.Parameters.Add("@fecha_ent", SqlDbType.DateTime).Value = elemento.fecha_ent;
                        cmd.Parameters.Add("@fecha_sal", SqlDbType.DateTime).Value = elemento.fecha_sal;
                        cmd.Parameters.Add("@nombre", SqlDbType.VarChar, 50).Value = elemento.nombre ?? "";
                        cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        ret = int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["Id"].ToString());

                        // The room's label is read through CheckInHabitacion on the same
                        // transaction and goes into the log line with the two dates.
                        string habitacion = CheckInHabitacion(elemento.id_habi, MainLink, trans);

                        string AccAction = elemento.eliminado ? "Eliminar" : elemento.id_sepa == 0 ? "Crear" : "Editar";
                        External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, AccAction + " Pre-asignación de la Habitación [" + habitacion + "] " +
                                                     string.Format("{0:dd/MM/yyyy}", elemento.fecha_ent) + " - " + string.Format("{0:dd/MM/yyyy}", elemento.fecha_sal),
                                                     MainLink, trans, iden);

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
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }

                return ret;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region EmailSender
        /// <summary>
        /// The confirmation e-mail of a reservation, as HTML: the hotel, the holder and stay, the
        /// room lines, the payment terms and the remarks.
        /// </summary>
        public static string GetCorreoRese(int IdRese, Identidad iden)
        {
            try
            {
                // NombreEmpresa comes from HOTEWCON row 1 and is '' when that row is missing. A
                // missing reservation gives no row, and Rows[0] throws.
                SqlCommand cmd = new SqlCommand("SELECT r.*, ISNULL((SELECT NombreEmpresa FROM HOTEWCON WHERE IdConfiguracion = 1), '') AS NombreEmpresa " +
                                                "FROM HOTERESE r WHERE r.id_rese = @id_rese");
                cmd.Parameters.Add("@id_rese", SqlDbType.Int).Value = IdRese;
                DataRow r = FoliosBD.Consulta(cmd, iden).Rows[0];

                string s = "<html><body>\n";
                // Every text from the database passes through WebUtility.HtmlEncode, so a name
                // with < or & shows as text instead of breaking the HTML. Numbers and dates are
                // formatted directly.
                s += "<h2>" + WebUtility.HtmlEncode(r["NombreEmpresa"].ToString()) + "</h2>\n";
                s += "<p><b>Confirmación de la Reserva Nº " + r["nro_reserva"].ToString() + "</b></p>\n";
                s += "<p>Nombre: " + WebUtility.HtmlEncode(r["nombre"].ToString()) + "<br />\n";
                s += "Reservado por: " + WebUtility.HtmlEncode(r["nomb_reserv"].ToString()) + "<br />\n";
                // {0:d} and, below, {0:N2} use the current culture's short date and number
                // formats.
                s += "Llegada: " + string.Format("{0:d}", DateTime.Parse(r["fecha_ent"].ToString())) + "<br />\n";
                s += "Salida: " + string.Format("{0:d}", DateTime.Parse(r["fecha_sal"].ToString())) + "<br />\n";
                s += string.IsNullOrEmpty(r["referencia"].ToString()) ? "" : "Referencia: " + WebUtility.HtmlEncode(r["referencia"].ToString()) + "<br />\n";
                s += "</p>\n";

                s += "<table border=\"1\" cellpadding=\"3\">\n";
                s += "<tr><th>Habitaciones</th><th>Tipo</th><th>Régimen</th><th>Precio</th></tr>\n";
                // GetReservaDetalle and GetReservaPlazos run their own queries, so only live lines
                // and live terms appear. The price shown is the line's night price, not the stay's
                // total.
                foreach (DataRow l in GetReservaDetalle(IdRese, iden).Rows)
                {
                    s += "<tr><td>" + l["cant_habi"].ToString() + "</td><td>" + WebUtility.HtmlEncode(l["desc_uso_hab"].ToString()) +
                         "</td><td>" + WebUtility.HtmlEncode(l["desc_ralo"].ToString()) +
                         "</td><td>" + string.Format("{0:N2}", double.Parse(l["precio_hab"].ToString())) + "</td></tr>\n";
                }
                s += "</table>\n";

                DataTable plazos = GetReservaPlazos(IdRese, iden);
                // The terms paragraph is left out when there are none, and the remarks paragraph
                // likewise when the remarks are empty.
                if (plazos.Rows.Count > 0)
                {
                    s += "<p>Plazos de pago:<br />\n";
                    foreach (DataRow p in plazos.Rows)
                        s += string.Format("{0:d}", DateTime.Parse(p["fecha_plazo"].ToString())) + ": " + string.Format("{0:N2}", double.Parse(p["importe"].ToString())) + "<br />\n";
                    s += "</p>\n";
                }

                s += string.IsNullOrEmpty(r["observaciones"].ToString()) ? "" : "<p>Observaciones:<br />" + WebUtility.HtmlEncode(r["observaciones"].ToString()) + "</p>\n";
                s += "</body></html>";
                return s;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The e-mail of a rooming list, as HTML: the hotel, the list and one row per live room
        /// with its dates, type, regime, room and guests.
        /// </summary>
        public static string GetCorreoRoom(int IdRoom, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("SELECT m.*, ISNULL(g.desc_grup, '') AS desc_grup, " +
                                                "       ISNULL((SELECT NombreEmpresa FROM HOTEWCON WHERE IdConfiguracion = 1), '') AS NombreEmpresa " +
                                                "FROM HOTEROOM m LEFT JOIN HOTEGRUP g ON g.id_grup = m.id_grup WHERE m.id_room = @id_room");
                cmd.Parameters.Add("@id_room", SqlDbType.Int).Value = IdRoom;
                DataRow m = FoliosBD.Consulta(cmd, iden).Rows[0];

                // STRING_AGG joins the live guests' names with ", " in id_roon order; a line with
                // no guests gets ''. Lines come in arrival order, then by id.
                cmd = new SqlCommand("SELECT l.fecha_ent, l.fecha_sal, ISNULL(u.desc_uso_hab, '') AS desc_uso_hab, ISNULL(ra.desc_ralo, '') AS desc_ralo, " +
                                     "       ISNULL(h.habitacion, '') AS habitacion, " +
                                     "       ISNULL((SELECT STRING_AGG(n.nombre, ', ') WITHIN GROUP (ORDER BY n.id_roon) FROM HOTEROON n " +
                                     "               WHERE n.id_rool = l.id_rool AND n.eliminado = 0), '') AS huespedes " +
                                     "FROM HOTEROOL l " +
                                     "     LEFT JOIN HOTEUHAB u ON u.id_uhab = l.id_uhab " +
                                     "     LEFT JOIN HOTERALO ra ON ra.id_ralo = l.id_ralo " +
                                     "     LEFT JOIN HOTEHABI h ON h.id_habi = l.id_habi " +
                                     "WHERE l.id_room = @id_room AND l.eliminado = 0 ORDER BY l.fecha_ent, l.id_rool");
                cmd.Parameters.Add("@id_room", SqlDbType.Int).Value = IdRoom;
                DataTable lineas = FoliosBD.Consulta(cmd, iden);

                string s = "<html><body>\n";
                s += "<h2>" + WebUtility.HtmlEncode(m["NombreEmpresa"].ToString()) + "</h2>\n";
                s += "<p><b>Rooming List Nº " + m["nro_rooming"].ToString() + "</b><br />\n";
                // The group and reference lines appear only when they have text; a rooming list
                // with no group row gets '' from the LEFT JOIN.
                s += string.IsNullOrEmpty(m["desc_grup"].ToString()) ? "" : "Grupo: " + WebUtility.HtmlEncode(m["desc_grup"].ToString()) + "<br />\n";
                s += string.IsNullOrEmpty(m["referencia"].ToString()) ? "" : "Referencia: " + WebUtility.HtmlEncode(m["referencia"].ToString()) + "<br />\n";
                s += "</p>\n";
                s += "<table border=\"1\" cellpadding=\"3\">\n";
                s += "<tr><th>Llegada</th><th>Salida</th><th>Tipo</th><th>Régimen</th><th>Habitación</th><th>Huéspedes</th></tr>\n";
                foreach (DataRow l in lineas.Rows)
                {
                    s += "<tr><td>" + string.Format("{0:d}", DateTime.Parse(l["fecha_ent"].ToString())) +
                         "</td><td>" + string.Format("{0:d}", DateTime.Parse(l["fecha_sal"].ToString())) +
                         "</td><td>" + WebUtility.HtmlEncode(l["desc_uso_hab"].ToString()) +
                         "</td><td>" + WebUtility.HtmlEncode(l["desc_ralo"].ToString()) +
                         "</td><td>" + WebUtility.HtmlEncode(l["habitacion"].ToString()) +
                         "</td><td>" + WebUtility.HtmlEncode(l["huespedes"].ToString()) + "</td></tr>\n";
                }
                s += "</table>\n";
                s += "</body></html>";
                return s;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends the confirmation of a reservation to its e-mail under permission 1010. Returns 1
        /// when sent, 0 when the reservation has no e-mail, -1 when it was sent before and forzar
        /// is false, or -2147483647 when permission is refused.
        /// </summary>
        public static int SendReservas(int id_rese, bool forzar, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("SELECT nro_reserva, email FROM HOTERESE WHERE id_rese = @id");
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = id_rese;
                // A missing reservation throws at Rows[0] before any permission check. An empty or
                // NULL e-mail reaches ReseEnviar as "", which returns 0.
                DataRow r = FoliosBD.Consulta(cmd, iden).Rows[0];
                return ReseEnviar(1, id_rese, r["email"].ToString(), "Reserva Nº " + r["nro_reserva"].ToString(), forzar, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends a rooming list to the e-mail of its profile (Id_Cardex2) under permission 1010.
        /// Returns as SendReservas does.
        /// </summary>
        public static int SendRoomings(int id_room, bool forzar, Identidad iden)
        {
            try
            {
                // The address is the profile's E_mail, reached through Id_Cardex2. A rooming list
                // without a profile gets '', and ReseEnviar returns 0.
                SqlCommand cmd = new SqlCommand("SELECT m.nro_rooming, ISNULL(k.E_mail, '') AS email FROM HOTEROOM m " +
                                                "LEFT JOIN HOTECARDEX k ON k.id_cardex = m.Id_Cardex2 WHERE m.id_room = @id");
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = id_room;
                DataRow r = FoliosBD.Consulta(cmd, iden).Rows[0];
                return ReseEnviar(0, id_room, r["email"].ToString(), "Rooming List Nº " + r["nro_rooming"].ToString(), forzar, iden);
            }
            catch
            {
                throw;
            }
        }

        // No mail server runs here: System.Net.Mail drops each message as an .eml file into the
        // folder that SEVEN_MAIL_DIR names (the system's temp folder's seven_mail by default).
        private static string ReseCarpetaCorreo()
        {
            string carpeta = Environment.GetEnvironmentVariable("SEVEN_MAIL_DIR");
            if (string.IsNullOrEmpty(carpeta))
                carpeta = Path.Combine(Path.GetTempPath(), "seven_mail");
            // CreateDirectory does nothing when the folder exists. The call makes sure the pickup
            // folder is there before SmtpClient writes into it.
            Directory.CreateDirectory(carpeta);
            return carpeta;
        }

        // tipo 1 reservation, 0 rooming list; the sends are kept in HOTEENVI.
        private static int ReseEnviar(int tipo, int id_elem, string email, string asunto, bool forzar, Identidad iden)
        {
            // The permission check and the blank-address test come before any connection is
            // opened. A blank address returns 0 even when forzar is set.
            int Release = Seguridad.VerficarPermiso(iden.U, Parametros.M02_OPERATIVO);
            int ret = -2147483647;

            if (Release == 1)
            {
                if (string.IsNullOrEmpty(email.Trim()))
                    return 0;

                SqlTransaction trans;
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                MainLink.Open();
                trans = MainLink.BeginTransaction();
                try
                {
                    // Earlier sends are counted per tipo and id in HOTEENVI. With forzar false,
                    // any earlier send gives -1 after a rollback; with forzar true, the count is
                    // skipped.
                    SqlCommand cmd = new SqlCommand("SELECT COUNT(*) AS Total FROM HOTEENVI WHERE tipo = @tipo AND id_elem = @id_elem");
                    cmd.Parameters.Add("@tipo", SqlDbType.Int).Value = tipo;
                    cmd.Parameters.Add("@id_elem", SqlDbType.Int).Value = id_elem;
                    if (!forzar && int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["Total"].ToString()) > 0)
                    {
                        trans.Rollback();
                        MainLink.Close();
                        return -1;
                    }

                    // In one batch the send is recorded and the hotel name is read, before the
                    // mail is built. The record and the log entry stay uncommitted until the mail
                    // file has been written.
                    cmd = new SqlCommand("INSERT INTO HOTEENVI (tipo, id_elem, email, fecha_envio, id_oper) VALUES (@tipo, @id_elem, @email, GETDATE(), @id_oper); " +
                                         "SELECT ISNULL((SELECT NombreEmpresa FROM HOTEWCON WHERE IdConfiguracion = 1), '') AS NombreEmpresa");
                    cmd.Parameters.Add("@tipo", SqlDbType.Int).Value = tipo;
                    cmd.Parameters.Add("@id_elem", SqlDbType.Int).Value = id_elem;
                    cmd.Parameters.Add("@email", SqlDbType.VarChar, 100).Value = email.Trim();
                    cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = iden.U;
                    string hotel = FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["NombreEmpresa"].ToString();

                    External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, "Enviar por Correo " + asunto + " [" + email.Trim() + "]", MainLink, trans, iden);

                    // The hotel name becomes the sender's display name. The recipient is the
                    // trimmed address, and a malformed one makes MailAddress throw, rolling back.
                    using (MailMessage mensaje = new MailMessage(new MailAddress("reservas@localhost", hotel), new MailAddress(email.Trim())))
                    using (SmtpClient smtp = new SmtpClient())
                    {
                        // Trim(' ', '-') tidies the subject when the hotel name is empty, turning
                        // " - Reserva Nº 5" into "Reserva Nº 5".
                        mensaje.Subject = (hotel + " - " + asunto).Trim(' ', '-');
                        // The body comes from GetCorreoRese or GetCorreoRoom, which run their own
                        // queries through FoliosBD.Consulta, not on this transaction.
                        mensaje.Body = tipo == 1 ? GetCorreoRese(id_elem, iden) : GetCorreoRoom(id_elem, iden);
                        mensaje.IsBodyHtml = true;
                        // With SpecifiedPickupDirectory, Send writes the message as a file into
                        // that folder and contacts no server, so no host is set on the client.
                        smtp.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                        smtp.PickupDirectoryLocation = ReseCarpetaCorreo();
                        // Send comes before Commit. If writing the file throws, the catch rolls
                        // back the HOTEENVI row and the log, so the send is not recorded.
                        smtp.Send(mensaje);
                    }

                    trans.Commit();
                    MainLink.Close();
                    // ret becomes 1 only after the commit, so a failed commit goes to the catch
                    // and never returns 1.
                    ret = 1;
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
                Memoria.Error = "Usuario no autorizado para realizar la acción";
            }

            return ret;
        }
        #endregion

        #region ReseRoomDetalle
        /// <summary>
        /// Room lines arriving between the two dates (both included) that still wait for their
        /// guests: reservation lines (tipo 1, id_elem = id_lres, numero "RE n") and rooming lines
        /// (tipo 0, id_elem = id_rool, numero "RL n") that are requested, confirmed or on the
        /// waiting list, with the room assigned to each.
        /// </summary>
        public static DataTable GetReseRoomAsignacionHabi(DateTime fec_ent_ini, DateTime fec_ent_fin, Identidad iden)
        {
            try
            {
                // Both halves of the UNION ALL produce the same columns. Reservation lines carry
                // their cant_habi and the holder's name, with the header's dates and status.
                // Rooming lines count as 1 room and take their first live guest's name (by
                // id_roon), with their own dates and status. tipo DESC puts reservation lines
                // before rooming lines on the same arrival day.
                SqlCommand cmd = new SqlCommand(
                    "SELECT * FROM ( " +
                    "SELECT 1 AS tipo, l.id_lres AS id_elem, CONCAT('RE ', r.nro_reserva) AS numero, r.nombre, r.fecha_ent, r.fecha_sal, " +
                    "       r.id_estado, l.id_uhab, ISNULL(u.uso_hab, '') AS uso_hab, ISNULL(u.id_thab, 0) AS id_thab, ISNULL(t.tipo_hab, '') AS tipo_hab, " +
                    "       l.id_ralo, l.cant_habi, l.id_habi, ISNULL(h.habitacion, '') AS habitacion " +
                    "FROM HOTELRES l INNER JOIN HOTERESE r ON r.id_rese = l.id_rese " +
                    "     LEFT JOIN HOTEUHAB u ON u.id_uhab = l.id_uhab LEFT JOIN HOTETHAB t ON t.id_thab = u.id_thab " +
                    "     LEFT JOIN HOTEHABI h ON h.id_habi = l.id_habi " +
                    "WHERE l.eliminado = 0 AND r.eliminado = 0 AND r.id_estado IN (1, 2, 3) " +
                    "  AND CAST(r.fecha_ent AS DATE) BETWEEN CAST(@fec_ent_ini AS DATE) AND CAST(@fec_ent_fin AS DATE) " +
                    "UNION ALL " +
                    "SELECT 0, l.id_rool, CONCAT('RL ', m.nro_rooming), " +
                    "       ISNULL((SELECT TOP 1 n.nombre FROM HOTEROON n WHERE n.id_rool = l.id_rool AND n.eliminado = 0 ORDER BY n.id_roon), ''), " +
                    "       l.fecha_ent, l.fecha_sal, l.id_estado, l.id_uhab, ISNULL(u.uso_hab, ''), ISNULL(u.id_thab, 0), ISNULL(t.tipo_hab, ''), " +
                    "       l.id_ralo, 1, l.id_habi, ISNULL(h.habitacion, '') " +
                    "FROM HOTEROOL l INNER JOIN HOTEROOM m ON m.id_room = l.id_room " +
                    "     LEFT JOIN HOTEUHAB u ON u.id_uhab = l.id_uhab LEFT JOIN HOTETHAB t ON t.id_thab = u.id_thab " +
                    "     LEFT JOIN HOTEHABI h ON h.id_habi = l.id_habi " +
                    "WHERE l.eliminado = 0 AND m.eliminado = 0 AND l.id_estado IN (1, 2, 3) " +
                    "  AND CAST(l.fecha_ent AS DATE) BETWEEN CAST(@fec_ent_ini AS DATE) AND CAST(@fec_ent_fin AS DATE) " +
                    ") x ORDER BY fecha_ent, tipo DESC, numero, id_elem");
                // Both bounds are cast to DATE in the query, so times on these values do not
                // matter and both end days are included.
                cmd.Parameters.Add("@fec_ent_ini", SqlDbType.DateTime).Value = fec_ent_ini;
                cmd.Parameters.Add("@fec_ent_fin", SqlDbType.DateTime).Value = fec_ent_fin;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Assigns room id_habi (0 takes the room away) to a reservation line (tipo 1) or a
        /// rooming line (tipo 0) under permission 1010. A room that another live line of a
        /// requested, confirmed or waiting reservation or rooming list holds on some of those
        /// nights gives -1 and nothing changes. Returns 1, or -2147483647 when permission is
        /// refused.
        /// </summary>
        public static int PutReseRoomAsignacionHabi(ReseRoomDetalle elemento, Identidad iden)
        {
            try
            {
                int Release = Seguridad.VerficarPermiso(iden.U, Parametros.M02_OPERATIVO);
                int ret = -2147483647;

                if (Release == 1)
                {
                    SqlTransaction trans;
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    trans = MainLink.BeginTransaction();
                    try
                    {
                        SqlCommand cmd;
                        // A reservation line has no dates of its own, so the header's dates are
                        // used. A missing line throws at Rows[0] and rolls back.
                        if (elemento.tipo == 1)
                            cmd = new SqlCommand("SELECT r.fecha_ent, r.fecha_sal, CONCAT('RE ', r.nro_reserva) AS numero " +
                                                 "FROM HOTELRES l INNER JOIN HOTERESE r ON r.id_rese = l.id_rese WHERE l.id_lres = @id_elem");
                        else
                            cmd = new SqlCommand("SELECT l.fecha_ent, l.fecha_sal, CONCAT('RL ', m.nro_rooming) AS numero " +
                                                 "FROM HOTEROOL l INNER JOIN HOTEROOM m ON m.id_room = l.id_room WHERE l.id_rool = @id_elem");
                        cmd.Parameters.Add("@id_elem", SqlDbType.Int).Value = elemento.id_elem;
                        DataRow linea = FoliosBD.Tabla(cmd, MainLink, trans).Rows[0];

                        // The count covers both line tables with the same overlap test as
                        // pre-assignments, leaving out the line being assigned through the tipo
                        // and id pair. Only statuses 1, 2 and 3 hold a room here. Example: room 7,
                        // held by a confirmed line from day 10 to day 12, clashes with a line from
                        // day 11 to day 14 but not with one from day 12.
                        cmd = new SqlCommand("SELECT " +
                            " (SELECT COUNT(*) FROM HOTELRES l INNER JOIN HOTERESE r ON r.id_rese = l.id_rese " +
                            "  WHERE l.id_habi = @id_habi AND NOT (@tipo = 1 AND l.id_lres = @id_elem) AND l.eliminado = 0 AND r.eliminado = 0 " +
                            "    AND r.id_estado IN (1, 2, 3) AND CAST(r.fecha_ent AS DATE) < CAST(@fecha_sal AS DATE) AND CAST(r.fecha_sal AS DATE) > CAST(@fecha_ent AS DATE)) + " +
                            " (SELECT COUNT(*) FROM HOTEROOL l INNER JOIN HOTEROOM m ON m.id_room = l.id_room " +
                            "  WHERE l.id_habi = @id_habi AND NOT (@tipo = 0 AND l.id_rool = @id_elem) AND l.eliminado = 0 AND m.eliminado = 0 " +
                            "    AND l.id_estado IN (1, 2, 3) AND CAST(l.fecha_ent AS DATE) < CAST(@fecha_sal AS DATE) AND CAST(l.fecha_sal AS DATE) > CAST(@fecha_ent AS DATE)) AS Total, " +
                            " ISNULL((SELECT habitacion FROM HOTEHABI WHERE id_habi = @id_habi), '') AS habitacion");
                        cmd.Parameters.Add("@id_habi", SqlDbType.Int).Value = elemento.id_habi;
                        cmd.Parameters.Add("@tipo", SqlDbType.Int).Value = elemento.tipo;
                        cmd.Parameters.Add("@id_elem", SqlDbType.Int).Value = elemento.id_elem;
                        cmd.Parameters.Add("@fecha_ent", SqlDbType.DateTime).Value = DateTime.Parse(linea["fecha_ent"].ToString());
                        cmd.Parameters.Add("@fecha_sal", SqlDbType.DateTime).Value = DateTime.Parse(linea["fecha_sal"].ToString());
                        DataRow ocupada = FoliosBD.Tabla(cmd, MainLink, trans).Rows[0];
                        // Removing a room (id_habi 0) is never refused. The query still runs, and
                        // its empty habitacion is not used.
                        if (elemento.id_habi != 0 && int.Parse(ocupada["Total"].ToString()) > 0)
                        {
                            trans.Rollback();
                            MainLink.Close();
                            return -1;
                        }

                        // Only id_habi changes. A tipo other than 1 updates the rooming line
                        // table.
                        if (elemento.tipo == 1)
                            cmd = new SqlCommand("UPDATE HOTELRES SET id_habi = @id_habi WHERE id_lres = @id_elem");
                        else
                            cmd = new SqlCommand("UPDATE HOTEROOL SET id_habi = @id_habi WHERE id_rool = @id_elem");
                        cmd.Parameters.Add("@id_habi", SqlDbType.Int).Value = elemento.id_habi;
                        cmd.Parameters.Add("@id_elem", SqlDbType.Int).Value = elemento.id_elem;
                        FoliosBD.Tabla(cmd, MainLink, trans);

                        // The log names the room and the RE or RL number read from the line, or
                        // records the removal.
                        External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, (elemento.id_habi == 0 ? "Quitar Habitación de " : "Asignar Habitación [" + ocupada["habitacion"].ToString() + "] a ") +
                                                     linea["numero"].ToString(), MainLink, trans, iden);

                        trans.Commit();
                        MainLink.Close();
                        ret = 1;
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
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }

                return ret;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
