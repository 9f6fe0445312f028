/*
 * Runs the hotel's front-desk work as SQL text: check-in and cancellation of stays, their guests,
 * folios, automatic charges and charge redirections, room changes, room blocks, the
 * room-availability grid and several reports. Reads go through FoliosBD.Consulta or ConsultaDS
 * with the caller's Identidad. Writes go through FoliosBD.Escribir under option 1010, whose
 * callback hands one connection and transaction to every statement, including the closing
 * External.PutSevenManLogSheet entry. Before a stay, room change or block is written,
 * CheckInHabitacionLibre checks the room over the nights concerned. The availability queries share
 * the CheckInOcupacion union of holders and the pending conditions of CheckInReservaPendiente and
 * CheckInRoomingPendiente. Dates are compared by day: stays, reservations, rooming lines and
 * pre-assignments hold the nights from entry up to, but not including, departure, while blocks
 * also hold their last day.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using Seven.Front.Settings.Globals;
using Seven.Front.Objects;

namespace Seven.Front.Data
{
    // Check-in y operación del hotel. Las escrituras van bajo la opción 1010 (Operativo).
    // Una estancia (HOTEFACE) está en la casa mientras eliminado = 0 y check_out = 0.
    // ModoEdicion: 0 nuevo / consulta, 1 edición de una estancia en la casa.
    // Estados de la disponibilidad de habitaciones (celdas): 0 libre, 1 solicitada, 2 confirmada,
    // 3 lista de espera (habitación asignada a una línea de reserva o rooming en ese estado),
    // 4 bloqueada, 5 pre-asignada, 6 ocupada (check-in).
    public partial class Access
    {
        #region Utilidades de CheckIn

        // What holds a room and from when to when (hasta not included), with its availability state.
        private const string CheckInOcupacion =
            "SELECT e.id_habi, CAST(e.fecha_ent AS DATE) AS desde, CAST(e.fecha_sal AS DATE) AS hasta, 6 AS estado FROM HOTEFACE e WHERE " + FoliosBD.EnCasa +
            "UNION ALL SELECT b.id_habi, CAST(b.fecha_desde AS DATE), DATEADD(day, 1, CAST(b.fecha_hasta AS DATE)), 4 FROM HOTEFORD b WHERE b.eliminado = 0 " +
            "UNION ALL SELECT l.id_habi, CAST(r.fecha_ent AS DATE), CAST(r.fecha_sal AS DATE), r.id_estado FROM HOTELRES l INNER JOIN HOTERESE r ON r.id_rese = l.id_rese " +
            "  WHERE l.id_habi <> 0 AND l.eliminado = 0 AND r.eliminado = 0 AND r.id_estado IN (1, 2, 3) " +
            "UNION ALL SELECT l.id_habi, CAST(l.fecha_ent AS DATE), CAST(l.fecha_sal AS DATE), l.id_estado FROM HOTEROOL l INNER JOIN HOTEROOM m ON m.id_room = l.id_room " +
            "  WHERE l.id_habi <> 0 AND l.eliminado = 0 AND m.eliminado = 0 AND l.id_estado IN (1, 2, 3) " +
            "UNION ALL SELECT s.id_habi, CAST(s.fecha_ent AS DATE), CAST(s.fecha_sal AS DATE), 5 FROM HOTESEPA s WHERE s.eliminado = 0";

        // -1 when another stay in the house (not id_face) holds room id_habi on some night from desde to
        // the night before hasta, -2 when another block (not id_ford) holds it on one of them, 0 when free.
        private static int CheckInHabitacionLibre(int id_habi, DateTime desde, DateTime hasta, int id_face, int id_ford, SqlConnection conn, SqlTransaction tran)
        {
            // The stay test uses half-open ranges: a stay collides when it enters before hasta and
            // leaves after desde. The block test compares fecha_hasta with >= because a block also
            // holds its last day. Example: a block from the 5th to the 7th against desde the 7th
            // and hasta the 9th gives 5 < 9 and 7 >= 7, so -2. With desde the 8th, the room is
            // free of that block. Both counts come back in one row, so one query decides both.
            SqlCommand cmd = new SqlCommand("SELECT " +
                " (SELECT COUNT(*) FROM HOTEFACE e WHERE " + FoliosBD.EnCasa + " AND e.id_habi = @id_habi AND e.id_face <> @id_face " +
                "   AND CAST(e.fecha_ent AS DATE) < CAST(@hasta AS DATE) AND CAST(e.fecha_sal AS DATE) > CAST(@desde AS DATE)) AS ocupada, " +
                " (SELECT COUNT(*) FROM HOTEFORD b WHERE b.eliminado = 0 AND b.id_habi = @id_habi AND b.id_ford <> @id_ford " +
                "   AND CAST(b.fecha_desde AS DATE) < CAST(@hasta AS DATE) AND CAST(b.fecha_hasta AS DATE) >= CAST(@desde AS DATE)) AS bloqueada");
            // id_face and id_ford name the stay or block being edited, so it is not counted
            // against itself. PutOHCheckIn and PutOHCambioHabitacion pass 0 for the block, and
            // PutBloqueoHabitaciones passes 0 for the stay.
            cmd.Parameters.Add("@id_habi", SqlDbType.Int).Value = id_habi;
            cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = id_face;
            cmd.Parameters.Add("@id_ford", SqlDbType.Int).Value = id_ford;
            cmd.Parameters.Add("@desde", SqlDbType.DateTime).Value = desde;
            cmd.Parameters.Add("@hasta", SqlDbType.DateTime).Value = hasta;
            // The check runs on the caller's connection and transaction (conn, tran) and does not
            // open a separate read.
            DataRow r = FoliosBD.Tabla(cmd, conn, tran).Rows[0];
            // The stay count is tested before the block count, so a room that is both occupied and
            // blocked on those nights reports -1.
            return int.Parse(r["ocupada"].ToString()) > 0 ? -1 : int.Parse(r["bloqueada"].ToString()) > 0 ? -2 : 0;
        }

        /// <summary>
        /// Returns the room number of id_habi for the log texts. The ISNULL wrapper keeps one row
        /// even for an unknown room, which then reads as an empty string.
        /// </summary>
        private static string CheckInHabitacion(int id_habi, SqlConnection conn, SqlTransaction tran)
        {
            SqlCommand cmd = new SqlCommand("SELECT ISNULL((SELECT habitacion FROM HOTEHABI WHERE id_habi = @id_habi), '') AS habitacion");
            cmd.Parameters.Add("@id_habi", SqlDbType.Int).Value = id_habi;
            return FoliosBD.Tabla(cmd, conn, tran).Rows[0]["habitacion"].ToString();
        }

        // Saves a guest of stay h.id_face: nuevo adds it, eliminado marks it deleted, otherwise its
        // fields are written. Dates not given (DateTime.MinValue) are the stay's, or none for the
        // birth and passport dates.
        private static int CheckInGuardarHuesped(OHHuesped h, bool nuevo, SqlConnection conn, SqlTransaction tran)
        {
            SqlCommand cmd;
            // entrada and salida are SQL fragments, not values. When @fecha_ent or @fecha_sal is
            // null, the guest takes the stay's own entry or departure read from HOTEFACE, so a
            // guest saved without dates spans the whole stay.
            string entrada = "ISNULL(@fecha_ent, (SELECT x.fecha_ent FROM HOTEFACE x WHERE x.id_face = @id_face))";
            string salida = "ISNULL(@fecha_sal, (SELECT x.fecha_sal FROM HOTEFACE x WHERE x.id_face = @id_face))";
            // All three statements end in a one-row Id result, so the closing Rows[0]["Id"] read
            // works for each. The insert returns SCOPE_IDENTITY, and the delete and update echo
            // id_facn. Deleting only sets eliminado. The update writes eliminado = 0, so editing a
            // deleted guest makes it live again.
            if (nuevo)
                cmd = new SqlCommand("INSERT INTO HOTEFACN (id_face, nombre, id_naci, id_cardex, dni_cif, adulto, sexo, fecha_nac, localidad, ciudad, direccion, " +
                    " zip_code, provincia, tipo_doc, venc_pas, fecha_ent, fecha_sal, eliminado) VALUES (@id_face, @nombre, @id_naci, @id_cardex, @dni_cif, " +
                    " @adulto, @sexo, @fecha_nac, @localidad, @ciudad, @direccion, @zip_code, @provincia, @tipo_doc, @venc_pas, " + entrada + ", " + salida + ", 0); " +
                    "SELECT SCOPE_IDENTITY() AS Id");
            else if (h.eliminado)
                cmd = new SqlCommand("UPDATE HOTEFACN SET eliminado = 1 WHERE id_facn = @id_facn; SELECT @id_facn AS Id");
            else
                cmd = new SqlCommand("UPDATE HOTEFACN SET nombre = @nombre, id_naci = @id_naci, id_cardex = @id_cardex, dni_cif = @dni_cif, adulto = @adulto, " +
                    " sexo = @sexo, fecha_nac = @fecha_nac, localidad = @localidad, ciudad = @ciudad, direccion = @direccion, zip_code = @zip_code, " +
                    " provincia = @provincia, tipo_doc = @tipo_doc, venc_pas = @venc_pas, fecha_ent = " + entrada + ", fecha_sal = " + salida + ", eliminado = 0 " +
                    " WHERE id_facn = @id_facn; SELECT @id_facn AS Id");
            cmd.Parameters.Add("@id_facn", SqlDbType.Int).Value = h.id_facn;
            cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = h.id_face;
            cmd.Parameters.Add("@nombre", SqlDbType.VarChar, 100).Value = h.nombre ?? "";
            cmd.Parameters.Add("@id_naci", SqlDbType.Int).Value = h.id_naci;
            cmd.Parameters.Add("@id_cardex", SqlDbType.Int).Value = h.id_cardex;
            cmd.Parameters.Add("@dni_cif", SqlDbType.VarChar, 30).Value = h.dni_cif ?? "";
            cmd.Parameters.Add("@adulto", SqlDbType.Bit).Value = h.adulto;
            cmd.Parameters.Add("@sexo", SqlDbType.Bit).Value = h.sexo;
            // DateTime.MinValue marks a date not given and is stored as NULL. GetOHHuespedes reads
            // NULL birth and passport dates back as 1900-01-01.
            cmd.Parameters.Add("@fecha_nac", SqlDbType.DateTime).Value = h.fecha_nac == DateTime.MinValue ? (object)DBNull.Value : h.fecha_nac;
            cmd.Parameters.Add("@localidad", SqlDbType.VarChar, 50).Value = h.localidad ?? "";
            cmd.Parameters.Add("@ciudad", SqlDbType.VarChar, 50).Value = h.ciudad ?? "";
            cmd.Parameters.Add("@direccion", SqlDbType.VarChar, 255).Value = h.direccion ?? "";
            cmd.Parameters.Add("@zip_code", SqlDbType.VarChar, 15).Value = h.zip_code ?? "";
            cmd.Parameters.Add("@provincia", SqlDbType.VarChar, 50).Value = h.provincia ?? "";
            cmd.Parameters.Add("@tipo_doc", SqlDbType.Bit).Value = h.tipo_doc;
            cmd.Parameters.Add("@venc_pas", SqlDbType.DateTime).Value = h.venc_pas == DateTime.MinValue ? (object)DBNull.Value : h.venc_pas;
            cmd.Parameters.Add("@fecha_ent", SqlDbType.DateTime).Value = h.fecha_ent == DateTime.MinValue ? (object)DBNull.Value : h.fecha_ent;
            cmd.Parameters.Add("@fecha_sal", SqlDbType.DateTime).Value = h.fecha_sal == DateTime.MinValue ? (object)DBNull.Value : h.fecha_sal;
            return int.Parse(FoliosBD.Tabla(cmd, conn, tran).Rows[0]["Id"].ToString());
        }

        // A guest from a row of the page's guests table: the columns named as OHHuesped's
        // properties; a missing or empty column leaves the property at its default.
        private static OHHuesped CheckInHuesped(DataRow r, int id_face)
        {
            // Properties are matched to columns by exact name. A value that Convert.ChangeType
            // cannot turn into the property's type throws, and the exception reaches the caller.
            OHHuesped h = new OHHuesped();
            foreach (PropertyInfo p in typeof(OHHuesped).GetProperties())
                if (r.Table.Columns.Contains(p.Name) && r[p.Name] != DBNull.Value && r[p.Name].ToString() != "")
                    p.SetValue(h, Convert.ChangeType(r[p.Name], p.PropertyType));
            // id_face is set after the loop, so any id_face column in the row is overwritten and
            // the guest attaches to the stay passed in. PutOHCheckIn relies on this to tie rows
            // with id_facn 0 to a stay it has just inserted.
            h.id_face = id_face;
            return h;
        }
        #endregion

        #region OperacionHotel y CheckIn
        /// <summary>
        /// Returns the live product concepts for a combo, ordered by description.
        /// GetConcProdComboReverse reads the same rows ordered by code.
        /// </summary>
        public static DataTable GetConcProdCombo(Identidad iden)
        {
            // The try with a bare throw rethrows any exception unchanged, keeping its stack trace.
            // The same wrapper surrounds every public method here.
            try
            {
                return FoliosBD.Consulta(new SqlCommand("SELECT * FROM HOTECON1 WHERE eliminado = 0 ORDER BY desc_con1"), iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the same rows as GetConcProdCombo, ordered by cod_con1 instead of desc_con1.
        /// </summary>
        public static DataTable GetConcProdComboReverse(Identidad iden)
        {
            try
            {
                return FoliosBD.Consulta(new SqlCommand("SELECT * FROM HOTECON1 WHERE eliminado = 0 ORDER BY cod_con1"), iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The night price with the taxes of contract id_cont that the price does not include: the
        /// price of stay id_face, or with id_face 0 the contract's price for room use id_uhab on the
        /// hotel date (0 when it has none).
        /// </summary>
        public static float GetOHPrecioImpuestos(int id_face, int id_cont, int id_uhab, Identidad iden)
        {
            try
            {
                // The CASE picks the base price. With id_face set it is the stay's stored price (0
                // for an unknown stay). Otherwise it is the tariff of contract id_cont for use
                // id_uhab, taken from a period of the contract's season (c.id_temp) that contains
                // the hotel date. The base is multiplied once by one plus the summed percentages,
                // over 100, of the contract's live taxes marked not included. With no such tax the
                // factor is 1.
                SqlCommand cmd = new SqlCommand("SELECT " +
                    " CASE WHEN @id_face <> 0 THEN ISNULL((SELECT precio FROM HOTEFACE WHERE id_face = @id_face), 0) " +
                    "      ELSE ISNULL((SELECT TOP 1 d.precio_hab FROM HOTECONH h INNER JOIN HOTECONH_DET d ON d.id_conh = h.id_conh " +
                    "        INNER JOIN HOTEPERI p ON p.id_peri = d.id_peri INNER JOIN HOTECONT c ON c.id_cont = h.id_cont AND c.id_temp = p.id_temp " +
                    "        WHERE h.id_cont = @id_cont AND h.id_uhab = @id_uhab AND " + FoliosBD.DiaHotelero + " BETWEEN CAST(p.fecha_desde AS DATE) AND CAST(p.fecha_hasta AS DATE)), 0) END " +
                    " * (1 + ISNULL((SELECT SUM(i.porc_impu) FROM HOTECIMP ci INNER JOIN SICLAIMP i ON i.id_impu = ci.id_impu " +
                    "        WHERE ci.id_cont = @id_cont AND ci.incluido = 0 AND i.eliminado = 0), 0) / 100) AS precio");
                cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = id_face;
                cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
                cmd.Parameters.Add("@id_uhab", SqlDbType.Int).Value = id_uhab;
                return float.Parse(FoliosBD.Consulta(cmd, iden).Rows[0]["precio"].ToString());
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The company of each live contract (id_cont 0) or of contract id_cont, whether it is a
        /// direct client, and the contract's currency and nationality.
        /// </summary>
        public static DataTable GetOHEmpresasXTarifaHidden(int id_cont, Identidad iden)
        {
            try
            {
                // The LEFT JOIN keeps contracts without a company; those show an empty agencia and
                // directo 0. With id_cont 0 the OR lets every live contract through.
                SqlCommand cmd = new SqlCommand("SELECT c.id_cont, ISNULL(a.agencia, '') AS agencia, ISNULL(a.directo, 0) AS directo, c.id_mone, c.id_naci " +
                    " FROM HOTECONT c LEFT JOIN HOTEAGEN a ON a.id_agen = c.id_agen " +
                    " WHERE c.eliminado = 0 AND (@id_cont = 0 OR c.id_cont = @id_cont) ORDER BY c.contrato");
                cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the live room uses with their room type and the maximum adults and children of
        /// each, ordered by type name and then use.
        /// </summary>
        public static DataTable GetOHUsosHabXTipoHabHidden(Identidad iden)
        {
            try
            {
                return FoliosBD.Consulta(new SqlCommand("SELECT u.id_uhab, u.uso_hab, u.id_thab, t.tipo_hab, u.max_adultos, u.max_ninos " +
                    " FROM HOTEUHAB u INNER JOIN HOTETHAB t ON t.id_thab = u.id_thab WHERE u.eliminado = 0 ORDER BY t.tipo_hab, u.uso_hab"), iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The live room uses of the type of room id_habi.
        /// </summary>
        public static DataTable GetOHUsosHabXHabCombo(int id_habi, Identidad iden)
        {
            try
            {
                // Uses are reached through the room's type (id_thab), so every room of one type
                // offers the same list. An unknown or deleted id_habi still matches through
                // HOTEHABI; only a room id with no row gives an empty table.
                SqlCommand cmd = new SqlCommand("SELECT u.id_uhab, u.uso_hab, u.desc_uso_hab, u.max_adultos, u.max_ninos " +
                    " FROM HOTEUHAB u INNER JOIN HOTEHABI h ON h.id_thab = u.id_thab WHERE h.id_habi = @id_habi AND u.eliminado = 0 ORDER BY u.uso_hab");
                cmd.Parameters.Add("@id_habi", SqlDbType.Int).Value = id_habi;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The stays in the house that stay id_face may be adjoined to: the others that are not
        /// adjoined to one themselves.
        /// </summary>
        public static DataTable GetOHAdosadaCombo(int id_face, Identidad iden)
        {
            try
            {
                // adosada_a = 0 marks a stay not adjoined to another, so a stay already adjoined
                // somewhere is never offered as a target. The stay being edited is left out by its
                // own id.
                SqlCommand cmd = new SqlCommand("SELECT e.id_face, h.habitacion FROM HOTEFACE e INNER JOIN HOTEHABI h ON h.id_habi = e.id_habi " +
                    " WHERE " + FoliosBD.EnCasa + " AND e.id_face <> @id_face AND e.adosada_a = 0 ORDER BY h.habitacion");
                cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = id_face;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The live rooms with the stay in the house in each (habi_val, 0 when vacant) and its first
        /// guest (nombre). Modo 1 keeps the occupied rooms, 2 the vacant ones, any other all.
        /// </summary>
        public static DataTable GetOHHabitacionesCombo(int Modo, Identidad iden)
        {
            try
            {
                // The in-house condition sits in the LEFT JOIN's ON clause, not in WHERE, so
                // vacant rooms still come back with e's columns null. habi_val then reads 0, and
                // the Modo tests on e.id_face IS NULL tell occupied rooms from vacant ones.
                // Example: Modo 2 keeps only the rows where no stay in the house joined.
                SqlCommand cmd = new SqlCommand("SELECT h.id_habi, h.habitacion, h.id_thab, ISNULL(e.id_face, 0) AS habi_val, " + FoliosBD.PrimerHuesped + " AS nombre " +
                    " FROM HOTEHABI h LEFT JOIN HOTEFACE e ON e.id_habi = h.id_habi AND " + FoliosBD.EnCasa +
                    " WHERE h.eliminado = 0 AND (@Modo <> 1 OR e.id_face IS NOT NULL) AND (@Modo <> 2 OR e.id_face IS NULL) " +
                    " ORDER BY h.habitacion");
                cmd.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the live origins for a combo, ordered by description.
        /// </summary>
        public static DataTable GetOrigenes(Identidad iden)
        {
            try
            {
                return FoliosBD.Consulta(new SqlCommand("SELECT id_origen, Desc_Origen FROM HOTEORIGEN WHERE eliminado = 0 ORDER BY Desc_Origen"), iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The id of the live room numbered habitacion, 0 when there is none.
        /// </summary>
        public static int GetOHIdHabiXHabitacion(string habitacion, Identidad iden)
        {
            try
            {
                // TOP 1 inside ISNULL always returns one row. An unknown number gives 0, and a
                // number shared by several live rooms gives one of them.
                SqlCommand cmd = new SqlCommand("SELECT ISNULL((SELECT TOP 1 id_habi FROM HOTEHABI WHERE habitacion = @habitacion AND eliminado = 0), 0) AS id_habi");
                cmd.Parameters.Add("@habitacion", SqlDbType.VarChar, 9).Value = habitacion ?? "";
                return int.Parse(FoliosBD.Consulta(cmd, iden).Rows[0]["id_habi"].ToString());
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The guests of the rooming lines waiting for check-in on the hotel date (requested,
        /// confirmed or waiting, entered by then and not yet left), each with its list number.
        /// </summary>
        public static DataTable GetOHRoomingHuespedes(Identidad iden)
        {
            try
            {
                // CheckInRoomingPendiente refers to the aliases l and m, so the lines and lists
                // must be joined under those names. The label is the guest's name followed by the
                // list number: a guest of list 12 reads "name (RL 12)".
                return FoliosBD.Consulta(new SqlCommand("SELECT n.id_roon, n.id_rool, CONCAT(n.nombre, ' (RL ', m.nro_rooming, ')') AS huesped " +
                    " FROM HOTEROON n INNER JOIN HOTEROOL l ON l.id_rool = n.id_rool INNER JOIN HOTEROOM m ON m.id_room = l.id_room " +
                    " WHERE n.eliminado = 0 AND " + CheckInRoomingPendiente() + " ORDER BY n.nombre"), iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The guests of stay id_face with their nationality: ModoEdicion 1 the live ones, any other
        /// every one (deleted too). Dates not given read as 1900-01-01.
        /// </summary>
        public static DataTable GetOHHuespedes(int id_face, int ModoEdicion, Identidad iden)
        {
            try
            {
                // NULL birth and passport dates come back as 1900-01-01, so those columns never
                // hold NULL. Rows are ordered by id_facn, so the guest with the lowest id comes
                // first.
                SqlCommand cmd = new SqlCommand("SELECT n.id_facn, n.id_face, n.nombre, n.id_naci, ISNULL(na.nacionalidad, '') AS nacionalidad, " +
                    " ISNULL(na.desc_nac, '') AS desc_nac, n.id_cardex, n.dni_cif, n.adulto, n.sexo, ISNULL(n.fecha_nac, CAST('1900-01-01' AS DATETIME)) AS fecha_nac, " +
                    " n.localidad, n.ciudad, n.direccion, n.zip_code, n.provincia, n.tipo_doc, ISNULL(n.venc_pas, CAST('1900-01-01' AS DATETIME)) AS venc_pas, " +
                    " n.fecha_ent, n.fecha_sal, n.eliminado " +
                    " FROM HOTEFACN n LEFT JOIN HOTENACI na ON na.id_naci = n.id_naci " +
                    " WHERE n.id_face = @id_face AND (@ModoEdicion <> 1 OR n.eliminado = 0) ORDER BY n.id_facn");
                cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = id_face;
                cmd.Parameters.Add("@ModoEdicion", SqlDbType.Int).Value = ModoEdicion;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves a guest of stay elemento.id_face under permission 1010: ModoEdicion 0 (or id_facn
        /// 0) adds it, otherwise guest id_facn is written, or marked deleted with eliminado. Returns
        /// id_facn, or -2147483647 when permission is refused.
        /// </summary>
        public static int PutOHHuespedes(OHHuesped elemento, int ModoEdicion, Identidad iden)
        {
            try
            {
                // FoliosBD.Escribir hands the lambda its connection and transaction (MainLink,
                // trans). The guest write and the log entry both run on that pair.
                return FoliosBD.Escribir(1010, iden, (MainLink, trans) =>
                {
                    // A guest is added in new mode or whenever it has no id yet, so an edited stay
                    // can still receive new guests. Any other save is an update or, with
                    // eliminado, a soft delete.
                    bool nuevo = ModoEdicion == 0 || elemento.id_facn == 0;
                    int ret = CheckInGuardarHuesped(elemento, nuevo, MainLink, trans);
                    // The log action follows the same choice: Crear for an added guest even when
                    // eliminado is set, otherwise Eliminar or Editar.
                    string AccAction = nuevo ? "Crear" : elemento.eliminado ? "Eliminar" : "Editar";
                    External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, AccAction + " Huésped [" + elemento.nombre + "] Check-In [" + elemento.id_face + "]", MainLink, trans, iden);
                    return ret;
                });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The stays in the house adjoined to stay id_face.
        /// </summary>
        public static DataTable GetOHAdosadas(int id_face, Identidad iden)
        {
            try
            {
                // Only stays in the house are listed. An adjoined stay that has left or been
                // cancelled drops out even though its adosada_a still points here.
                SqlCommand cmd = new SqlCommand("SELECT e.id_face, e.id_habi, h.habitacion, e.fecha_ent, e.fecha_sal, " + FoliosBD.PrimerHuesped + " AS huesped " +
                    " FROM HOTEFACE e INNER JOIN HOTEHABI h ON h.id_habi = e.id_habi WHERE " + FoliosBD.EnCasa + " AND e.adosada_a = @id_face ORDER BY h.habitacion");
                cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = id_face;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Stay elemento.id_face with what Logica.GetOHCheckIn reads: its document (origen_reg "RE n",
        /// "RL n" or empty), FacturaAgencia 1 when its contract's company is not a direct client,
        /// Prepagado (its prepayments), ImporteFacturas (the open lines of its folios) and lider (its
        /// first guest). ModoEdicion 1 finds it only while it is in the house.
        /// </summary>
        public static DataTable GetOHCheckIn(OHCheckIn elemento, int ModoEdicion, Identidad iden)
        {
            try
            {
                // origen_reg prefers the reservation over the rooming list when a stay carries
                // both ids. FacturaAgencia is 1 only when the contract's company exists with
                // directo 0; a stay without contract or company gets 0 because the comparison with
                // NULL fails. Prepagado sums the live prepayments assigned to stays (asignada_a 3)
                // whose id_refer is this stay. ImporteFacturas counts only internal folios
                // (folio_ext 0) and their live lines with id_hfac 0.
                SqlCommand cmd = new SqlCommand("SELECT e.*, h.habitacion, ISNULL(r.nro_reserva, 0) AS nro_reserva, ISNULL(m.nro_rooming, 0) AS nro_rooming, " +
                    " ISNULL(op.nombre, '') AS operador, " +
                    " CASE WHEN r.id_rese IS NOT NULL THEN CONCAT('RE ', r.nro_reserva) WHEN m.id_room IS NOT NULL THEN CONCAT('RL ', m.nro_rooming) ELSE '' END AS origen_reg, " +
                    " CASE WHEN a.directo = 0 THEN 1 ELSE 0 END AS FacturaAgencia, " +
                    " ISNULL((SELECT SUM(d.importe) FROM HOTEDEGA d WHERE d.asignada_a = 3 AND d.id_refer = e.id_face AND d.eliminado = 0), 0) AS Prepagado, " +
                    " ISNULL((SELECT SUM(l.importe) FROM HOTELINE l INNER JOIN HOTEFACT x ON x.id_fact = l.id_fact " +
                    "   WHERE x.id_face = e.id_face AND x.folio_ext = 0 AND x.eliminado = 0 AND l.eliminado = 0 AND l.id_hfac = 0), 0) AS ImporteFacturas, " +
                    " ISNULL(mo.cod_mone, '') AS cod_mone, ISNULL(g.desc_grup, '') AS desc_grup, " + FoliosBD.PrimerHuesped + " AS lider " +
                    " FROM HOTEFACE e LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi LEFT JOIN HOTERESE r ON r.id_rese = e.id_rese " +
                    " LEFT JOIN HOTEROOM m ON m.id_room = e.id_room LEFT JOIN HOTECONT c ON c.id_cont = e.id_cont LEFT JOIN HOTEAGEN a ON a.id_agen = c.id_agen " +
                    " LEFT JOIN SICLAMON mo ON mo.id_mone = e.id_mone LEFT JOIN HOTEGRUP g ON g.id_grup = e.id_grup " +
                    " LEFT JOIN " + ReseOperadores() + " op ON op.id_oper = e.id_oper " +
                    " WHERE e.id_face = @id_face AND (@ModoEdicion <> 1 OR (" + FoliosBD.EnCasa + "))");
                // With ModoEdicion 1, a stay that has left or been cancelled returns an empty
                // table. Any other mode reads the stay whatever its state.
                cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = elemento.id_face;
                cmd.Parameters.Add("@ModoEdicion", SqlDbType.Int).Value = ModoEdicion;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves a check-in under permission 1010. Anulando cancels stay id_face (it turns eliminado,
        /// and its reservation or rooming line goes back to confirmed). ModoEdicion 0 checks in: the
        /// stay is made with the signed-in operator, its folio 1 (FoliosBD.ObtenerFolio), and the
        /// reservation turns to check-in (5) once it has as many stays as rooms, or the first
        /// waiting line of the rooming list (the one of that room, else of that use) takes the
        /// stay. ModoEdicion 1 writes the stay's fields. The rows of Huespedes (OHHuesped's columns;
        /// id_facn 0 adds the guest) are saved with it. A room that another stay in the house holds
        /// on those nights gives -1, a blocked one -2, and nothing is saved. Returns id_face, or
        /// -2147483647 when permission is refused.
        /// </summary>
        public static int PutOHCheckIn(OHCheckIn elemento, int ModoEdicion, bool Anulando, DataTable Huespedes, Identidad iden)
        {
            try
            {
                return FoliosBD.Escribir(1010, iden, (MainLink, trans) =>
                {
                    SqlCommand cmd;
                    // id_face starts as the caller's value. A new check-in replaces it with the
                    // inserted identity, and this variable is what the method returns.
                    int id_face = elemento.id_face;
                    string AccAction;
                    // Anulando takes precedence over ModoEdicion: a cancellation skips the room
                    // check, the field writes and the guests table.
                    if (Anulando)
                    {
                        // The batch runs in this order. First the stay is marked deleted. Next,
                        // any rooming line linked to it is unlinked and set back to confirmed (2).
                        // Last, its reservation, found through the stay row (still readable after
                        // the soft delete), returns to 2, but only if it was in check-in state 5.
                        cmd = new SqlCommand("UPDATE HOTEFACE SET eliminado = 1 WHERE id_face = @id_face; " +
                            "UPDATE HOTEROOL SET id_face = 0, id_estado = 2 WHERE id_face = @id_face; " +
                            "UPDATE HOTERESE SET id_estado = 2 WHERE id_estado = 5 AND id_rese = (SELECT f.id_rese FROM HOTEFACE f WHERE f.id_face = @id_face)");
                        cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = id_face;
                        FoliosBD.Tabla(cmd, MainLink, trans);
                        // The room is read back from the stay, so the log line at the end names
                        // the room the stay actually holds rather than whatever elemento carried.
                        cmd = new SqlCommand("SELECT id_habi FROM HOTEFACE WHERE id_face = @id_face");
                        cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = id_face;
                        elemento.id_habi = int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["id_habi"].ToString());
                        AccAction = "Anular";
                    }
                    else
                    {
                        // The room check runs before any write, for new and edited stays alike. A
                        // negative result is returned at once, leaving the stay untouched. An
                        // edited stay is set aside by its own id_face, and no block is set aside
                        // (id_ford 0).
                        int libre = CheckInHabitacionLibre(elemento.id_habi, elemento.fecha_ent, elemento.fecha_sal, id_face, 0, MainLink, trans);
                        if (libre < 0)
                            return libre;
                        // campos is the one column list shared by the insert and the update, so a
                        // column added here also needs its parameter added below.
                        string campos = "adosada_a, id_dega, id_mone, id_faca, id_grup, id_habi, id_dcto, id_cont, id_ralo, id_uhab, fecha_ent, fecha_sal, precio, " +
                            "observaciones, vip, referencia, tar_cred, sin_equip, credito, id_room, id_rese, id_vuel, id_origen, id_venta, CambiaPrecio";
                        // The insert turns the column list into its value list by prefixing each
                        // name with @: "adosada_a, id_dega" becomes "@adosada_a, @id_dega". It
                        // also sets id_oper to the signed-in user (iden.U) and check_out and
                        // eliminado to 0. The update pairs each column with its parameter
                        // ("adosada_a = @adosada_a, id_dega = @id_dega") and never writes id_oper,
                        // so an edit keeps the check-in's operator.
                        if (ModoEdicion == 0)
                            cmd = new SqlCommand("INSERT INTO HOTEFACE (" + campos + ", id_oper, check_out, eliminado) VALUES (@" + campos.Replace(", ", ", @") +
                                ", @id_oper, 0, 0); SELECT SCOPE_IDENTITY() AS Id");
                        else
                            cmd = new SqlCommand("UPDATE HOTEFACE SET " + string.Join(", ", Array.ConvertAll(campos.Split(", "), c => c + " = @" + c)) +
                                " WHERE id_face = @id_face; SELECT @id_face AS Id");
                        cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = id_face;
                        cmd.Parameters.Add("@adosada_a", SqlDbType.Int).Value = elemento.adosada_a;
                        cmd.Parameters.Add("@id_dega", SqlDbType.Int).Value = elemento.id_dega;
                        cmd.Parameters.Add("@id_mone", SqlDbType.Int).Value = elemento.id_mone;
                        cmd.Parameters.Add("@id_faca", SqlDbType.Int).Value = elemento.id_faca;
                        cmd.Parameters.Add("@id_grup", SqlDbType.Int).Value = elemento.id_grup;
                        cmd.Parameters.Add("@id_habi", SqlDbType.Int).Value = elemento.id_habi;
                        cmd.Parameters.Add("@id_dcto", SqlDbType.Int).Value = elemento.id_dcto;
                        cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = elemento.id_cont;
                        cmd.Parameters.Add("@id_ralo", SqlDbType.Int).Value = elemento.id_ralo;
                        cmd.Parameters.Add("@id_uhab", SqlDbType.Int).Value = elemento.id_uhab;
                        cmd.Parameters.Add("@fecha_ent", SqlDbType.DateTime).Value = elemento.fecha_ent;
                        cmd.Parameters.Add("@fecha_sal", SqlDbType.DateTime).Value = elemento.fecha_sal;
                        cmd.Parameters.Add("@precio", SqlDbType.Money).Value = elemento.precio;
                        cmd.Parameters.Add("@observaciones", SqlDbType.VarChar, 1000).Value = elemento.observaciones ?? "";
                        cmd.Parameters.Add("@vip", SqlDbType.Bit).Value = elemento.vip;
                        cmd.Parameters.Add("@referencia", SqlDbType.VarChar, 40).Value = elemento.referencia ?? "";
                        cmd.Parameters.Add("@tar_cred", SqlDbType.VarChar, 30).Value = elemento.tar_cred ?? "";
                        cmd.Parameters.Add("@sin_equip", SqlDbType.Bit).Value = elemento.sin_equip;
                        cmd.Parameters.Add("@credito", SqlDbType.Bit).Value = elemento.credito;
                        cmd.Parameters.Add("@id_room", SqlDbType.Int).Value = elemento.id_room;
                        cmd.Parameters.Add("@id_rese", SqlDbType.Int).Value = elemento.id_rese;
                        cmd.Parameters.Add("@id_vuel", SqlDbType.Int).Value = elemento.id_vuel;
                        cmd.Parameters.Add("@id_origen", SqlDbType.SmallInt).Value = elemento.id_origen;
                        cmd.Parameters.Add("@id_venta", SqlDbType.Int).Value = elemento.id_venta;
                        cmd.Parameters.Add("@CambiaPrecio", SqlDbType.Bit).Value = elemento.CambiaPrecio;
                        cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = iden.U;
                        // Both statements end in a one-row Id result: the new identity after an
                        // insert, or the unchanged id_face after an update.
                        id_face = int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["Id"].ToString());

                        // The steps below run only for a new stay. They need its new id_face, so
                        // they must come after the insert.
                        if (ModoEdicion == 0)
                        {
                            // Opens the stay's folio 1 as an internal folio (folio_ext false) in
                            // the stay's currency. The folio id it returns is not needed here.
                            FoliosBD.ObtenerFolio(id_face, 1, false, elemento.id_mone, MainLink, trans);
                            // The reservation moves to 5 only from state 1, 2 or 3, and only once
                            // its live stays reach its live room count. The count includes the
                            // stay just inserted, which was written on the same connection and
                            // transaction. Example: lines of 2 rooms and 1 room give 3; the first
                            // and second check-ins leave the reservation waiting, and the third
                            // sets 5.
                            cmd = new SqlCommand("UPDATE HOTERESE SET id_estado = 5 WHERE id_rese = @id_rese AND id_estado IN (1, 2, 3) " +
                                " AND (SELECT COUNT(*) FROM HOTEFACE f WHERE f.id_rese = HOTERESE.id_rese AND f.eliminado = 0) >= " +
                                "     (SELECT ISNULL(SUM(l.cant_habi), 0) FROM HOTELRES l WHERE l.id_rese = HOTERESE.id_rese AND l.eliminado = 0)");
                            cmd.Parameters.Add("@id_rese", SqlDbType.Int).Value = elemento.id_rese;
                            FoliosBD.Tabla(cmd, MainLink, trans);
                            cmd = new SqlCommand("SELECT ISNULL((SELECT TOP 1 l.id_rool FROM HOTEROOL l WHERE l.id_room = @id_room AND l.eliminado = 0 " +
                                " AND l.id_estado IN (1, 2, 3) AND l.id_face = 0 ORDER BY CASE WHEN l.id_habi = @id_habi THEN 1 ELSE 0 END DESC, CASE WHEN l.id_uhab = @id_uhab THEN 1 ELSE 0 END DESC, l.id_rool), 0) AS id_rool");
                            cmd.Parameters.Add("@id_room", SqlDbType.Int).Value = elemento.id_room;
                            cmd.Parameters.Add("@id_habi", SqlDbType.Int).Value = elemento.id_habi;
                            cmd.Parameters.Add("@id_uhab", SqlDbType.Int).Value = elemento.id_uhab;
                            int id_rool = int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["id_rool"].ToString());
                            // The chosen line is linked to the stay and set to 5. That takes it
                            // out of the pending conditions (id_estado 1 to 3 and id_face 0) used
                            // throughout this file.
                            cmd = new SqlCommand("UPDATE HOTEROOL SET id_face = @id_face, id_estado = 5 WHERE id_rool = @id_rool");
                            cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = id_face;
                            cmd.Parameters.Add("@id_rool", SqlDbType.Int).Value = id_rool;
                            FoliosBD.Tabla(cmd, MainLink, trans);
                        }
                        // Guests are written only after the stay exists, so rows with id_facn 0
                        // are inserted under the new id_face. A null table leaves the stay's
                        // guests as they are.
                        if (Huespedes != null)
                            foreach (DataRow r in Huespedes.Rows)
                            {
                                OHHuesped h = CheckInHuesped(r, id_face);
                                CheckInGuardarHuesped(h, h.id_facn == 0, MainLink, trans);
                            }
                        AccAction = ModoEdicion == 0 ? "Crear" : "Editar";
                    }
                    // The log names the room by its number. For a cancellation, elemento.id_habi
                    // was just refreshed from the stay.
                    External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, AccAction + " Check-In Habitación [" + CheckInHabitacion(elemento.id_habi, MainLink, trans) + "]", MainLink, trans, iden);
                    return id_face;
                });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// What a check-in starts from, with the columns of GetOHCheckIn that it fills: with
        /// ReservaRL, one row per live room line of reservation Id (cant_habi rooms each; pendientes
        /// is the reservation's rooms not yet checked in), otherwise rooming line Id, with its first
        /// guest as nombre. The currency is the contract's.
        /// </summary>
        public static DataTable OHBeginCheckIn(bool ReservaRL, int Id, Identidad iden)
        {
            try
            {
                // In the rooming branch (the else below), referencia falls back to the list's when
                // the line has none, and id_dcto comes from the contract (0 without one).
                // id_face_hecho carries the stay the line is already linked to, or 0, and nombre
                // is the line's first live guest by id_roon.
                SqlCommand cmd;
                // For a reservation, each live line gives a row that combines the reservation's
                // dates, remarks and guest data with the line's room, use, regime and price; the
                // rooming fields are zero. pendientes is the same in every row: the reservation's
                // live rooms minus its live stays, so 3 rooms and one stay give 2. The currency
                // comes from the contract and is 0 without one.
                if (ReservaRL)
                    cmd = new SqlCommand("SELECT 0 AS id_face, 0 AS adosada_a, r.id_dega, ISNULL(c.id_mone, 0) AS id_mone, 0 AS id_faca, 0 AS id_grup, " +
                        " l.id_habi, ISNULL(h.habitacion, '') AS habitacion, r.id_dcto, r.id_cont, l.id_ralo, l.id_uhab, r.fecha_ent, r.fecha_sal, " +
                        " l.precio_hab AS precio, r.observaciones, r.vip, r.referencia, r.tar_cred, 0 AS id_room, r.id_rese, r.id_vuelent AS id_vuel, r.id_origen, " +
                        " r.id_venta, r.nro_reserva, 0 AS nro_rooming, CONCAT('RE ', r.nro_reserva) AS origen_reg, r.nombre, r.id_naci, r.id_cardex, l.id_lres, l.cant_habi, " +
                        " (SELECT ISNULL(SUM(x.cant_habi), 0) FROM HOTELRES x WHERE x.id_rese = r.id_rese AND x.eliminado = 0) - " +
                        " (SELECT COUNT(*) FROM HOTEFACE f WHERE f.id_rese = r.id_rese AND f.eliminado = 0) AS pendientes " +
                        " FROM HOTERESE r INNER JOIN HOTELRES l ON l.id_rese = r.id_rese AND l.eliminado = 0 " +
                        " LEFT JOIN HOTECONT c ON c.id_cont = r.id_cont LEFT JOIN HOTEHABI h ON h.id_habi = l.id_habi " +
                        " WHERE r.id_rese = @Id ORDER BY l.id_lres");
                else
                    cmd = new SqlCommand("SELECT 0 AS id_face, 0 AS adosada_a, m.id_dega, ISNULL(c.id_mone, 0) AS id_mone, 0 AS id_faca, m.id_grup, " +
                        " l.id_habi, ISNULL(h.habitacion, '') AS habitacion, ISNULL(c.id_dcto, 0) AS id_dcto, m.id_cont, l.id_ralo, l.id_uhab, l.fecha_ent, l.fecha_sal, " +
                        " l.precio, l.observaciones, CASE WHEN l.referencia = '' THEN m.referencia ELSE l.referencia END AS referencia, m.id_room, 0 AS id_rese, " +
                        " l.id_vuelent AS id_vuel, m.id_origen, m.id_venta, 0 AS nro_reserva, m.nro_rooming, CONCAT('RL ', m.nro_rooming) AS origen_reg, " +
                        " ISNULL((SELECT TOP 1 n.nombre FROM HOTEROON n WHERE n.id_rool = l.id_rool AND n.eliminado = 0 ORDER BY n.id_roon), '') AS nombre, " +
                        " l.id_rool, l.id_estado, l.id_face AS id_face_hecho " +
                        " FROM HOTEROOL l INNER JOIN HOTEROOM m ON m.id_room = l.id_room " +
                        " LEFT JOIN HOTECONT c ON c.id_cont = m.id_cont LEFT JOIN HOTEHABI h ON h.id_habi = l.id_habi " +
                        " WHERE l.id_rool = @Id");
                cmd.Parameters.Add("@Id", SqlDbType.Int).Value = Id;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The nights of stay id_face from its entry to the night before fecha_sal, each with the
        /// price of contract id_cont for the stay's room use in that night's period (precio_tarifa, 0
        /// when none) and the price it goes at: precio when it is given (above 0), else the tariff.
        /// </summary>
        public static DataTable GetOHPrecios(int id_face, float precio, DateTime fecha_sal, int id_cont, Identidad iden)
        {
            try
            {
                // The recursive CTE lists the nights. The anchor is the stay's entry day, present
                // only when it is before fecha_sal, and each step adds a day while the new day is
                // still before fecha_sal. Example: entry on the 10th with fecha_sal the 13th gives
                // the 10th, 11th and 12th; a fecha_sal on or before the entry gives no rows. Each
                // night's tariff is looked up through the stay's room use (f.id_uhab) in contract
                // id_cont, from a period of that contract's season containing the night, and is 0
                // without one.
                SqlCommand cmd = new SqlCommand("WITH noches (fecha) AS ( " +
                    "   SELECT CAST(fecha_ent AS DATE) FROM HOTEFACE WHERE id_face = @id_face AND CAST(fecha_ent AS DATE) < CAST(@fecha_sal AS DATE) " +
                    "   UNION ALL SELECT DATEADD(day, 1, fecha) FROM noches WHERE DATEADD(day, 1, fecha) < CAST(@fecha_sal AS DATE)) " +
                    " SELECT x.fecha, x.precio_tarifa, CASE WHEN @precio > 0 THEN @precio ELSE x.precio_tarifa END AS precio FROM ( " +
                    "   SELECT n.fecha, ISNULL((SELECT TOP 1 d.precio_hab FROM HOTEFACE f INNER JOIN HOTECONH h ON h.id_cont = @id_cont AND h.id_uhab = f.id_uhab " +
                    "     INNER JOIN HOTECONH_DET d ON d.id_conh = h.id_conh INNER JOIN HOTEPERI p ON p.id_peri = d.id_peri " +
                    "     INNER JOIN HOTECONT c ON c.id_cont = h.id_cont AND c.id_temp = p.id_temp " +
                    "     WHERE f.id_face = @id_face AND n.fecha BETWEEN CAST(p.fecha_desde AS DATE) AND CAST(p.fecha_hasta AS DATE)), 0) AS precio_tarifa " +
                    "   FROM noches n) x ORDER BY x.fecha");
                cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = id_face;
                cmd.Parameters.Add("@precio", SqlDbType.Money).Value = precio;
                cmd.Parameters.Add("@fecha_sal", SqlDbType.DateTime).Value = fecha_sal;
                cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        // Reservations (r) or rooming lines (l of list m) waiting for check-in on the hotel date:
        // requested, confirmed or waiting, entered by then and not yet left.
        private static string CheckInReservaPendiente()
        {
            // Pending means entered on or before the hotel date and leaving after it. Example:
            // entry the 10th and departure the 12th is pending on hotel dates 10 and 11 but not
            // 12. The fragment expects the alias r and has spaces on both ends so it can be
            // spliced into a WHERE clause.
            return " r.eliminado = 0 AND r.id_estado IN (1, 2, 3) AND CAST(r.fecha_ent AS DATE) <= " + FoliosBD.DiaHotelero +
                   " AND CAST(r.fecha_sal AS DATE) > " + FoliosBD.DiaHotelero + " ";
        }

        /// <summary>
        /// Uses the same date window for rooming lines (aliases l and m). It also requires a live
        /// list and a line not yet linked to a stay (id_face 0), which is what takes a checked-in
        /// line out.
        /// </summary>
        private static string CheckInRoomingPendiente()
        {
            return " l.eliminado = 0 AND m.eliminado = 0 AND l.id_estado IN (1, 2, 3) AND l.id_face = 0 AND CAST(l.fecha_ent AS DATE) <= " + FoliosBD.DiaHotelero +
                   " AND CAST(l.fecha_sal AS DATE) > " + FoliosBD.DiaHotelero + " ";
        }

        /// <summary>
        /// The reservations (ReservaRL) or rooming lines waiting for check-in on the hotel date,
        /// Confirmadas only the confirmed ones, VIP only the VIP reservations (rooming lists have no
        /// VIP mark). Each Fil_ of elemento2 adds its criterion (those of the guests of a rooming line
        /// hold for one of them); a criterion the kind has not (reservante of a rooming line; grupo
        /// and huésped of a reservation) leaves no row.
        /// </summary>
        public static DataTable GetOHCheckInReservasRL(bool ReservaRL, OHCheckInFiltroResRL elemento2, bool Confirmadas, bool VIP, Identidad iden)
        {
            try
            {
                // cmd starts with empty text so RoomingTexto and RoomingEntero can be handed it
                // while sql is still being built. CommandText is set only at the end, once sql is
                // complete.
                SqlCommand cmd = new SqlCommand("");
                string sql;
                OHCheckInFiltroResRL p = elemento2;
                // Reservations and rooming lines come from different tables with different
                // columns, so the two branches build separate statements and share only the filter
                // object p.
                if (ReservaRL)
                {
                    // habitaciones and check_ins let the caller compare each reservation's live
                    // rooms with its live stays.
                    sql = "SELECT r.id_rese AS id, CONCAT('RE ', r.nro_reserva) AS numero, r.nro_reserva, r.nombre, r.nomb_reserv, r.fecha_ent, r.fecha_sal, " +
                          " r.id_estado, r.id_cont, ISNULL(c.contrato, '') AS contrato, r.vip, r.referencia, r.id_naci, r.id_origen, r.id_cardex, " +
                          " (SELECT ISNULL(SUM(x.cant_habi), 0) FROM HOTELRES x WHERE x.id_rese = r.id_rese AND x.eliminado = 0) AS habitaciones, " +
                          " (SELECT COUNT(*) FROM HOTEFACE f WHERE f.id_rese = r.id_rese AND f.eliminado = 0) AS check_ins " +
                          " FROM HOTERESE r LEFT JOIN HOTECONT c ON c.id_cont = r.id_cont WHERE " + CheckInReservaPendiente();
                    if (Confirmadas)
                        sql += " AND r.id_estado = 2 ";
                    if (VIP)
                        sql += " AND r.vip = 1 ";
                    RoomingTexto(ref sql, cmd, p.Fil_Referencia, "r.referencia", p.vFil_Referencia);
                    RoomingEntero(ref sql, cmd, p.Fil_Tarifa, "r.id_cont", p.vFil_Tarifa, "@tarifa");
                    RoomingEntero(ref sql, cmd, p.Fil_Vuelo, "r.id_vuelent", p.vFil_Vuelo, "@vuelo");
                    RoomingEntero(ref sql, cmd, p.Fil_Nacionalidad, "r.id_naci", p.vFil_Nacionalidad, "@naci");
                    RoomingTexto(ref sql, cmd, p.Fil_Reservante, "r.nomb_reserv", p.vFil_Reservante);
                    RoomingTexto(ref sql, cmd, p.Fil_Nombre, "r.nombre", p.vFil_Nombre);
                    RoomingEntero(ref sql, cmd, p.Fil_Perfil, "r.id_cardex", p.vFil_Perfil, "@perfil");
                    RoomingEntero(ref sql, cmd, p.Fil_Origen, "r.id_origen", p.vFil_Origen, "@origen");
                    sql += (p.Fil_Grupo || p.Fil_Roon ? " AND 1 = 0 " : "") + " ORDER BY r.fecha_ent, r.nro_reserva";
                }
                else
                {
                    // For rooming lines, the first live guest (lowest id_roon) stands in as
                    // nombre, and the line's referencia falls back to the list's when empty.
                    sql = "SELECT l.id_rool AS id, CONCAT('RL ', m.nro_rooming) AS numero, m.nro_rooming, l.id_room, " +
                          " ISNULL((SELECT TOP 1 n.nombre FROM HOTEROON n WHERE n.id_rool = l.id_rool AND n.eliminado = 0 ORDER BY n.id_roon), '') AS nombre, " +
                          " l.fecha_ent, l.fecha_sal, l.id_estado, m.id_cont, ISNULL(c.contrato, '') AS contrato, m.id_grup, ISNULL(g.desc_grup, '') AS desc_grup, " +
                          " l.id_uhab, ISNULL(u.uso_hab, '') AS uso_hab, l.id_habi, ISNULL(h.habitacion, '') AS habitacion, " +
                          " CASE WHEN l.referencia = '' THEN m.referencia ELSE l.referencia END AS referencia, m.id_origen " +
                          " FROM HOTEROOL l INNER JOIN HOTEROOM m ON m.id_room = l.id_room LEFT JOIN HOTECONT c ON c.id_cont = m.id_cont " +
                          " LEFT JOIN HOTEGRUP g ON g.id_grup = m.id_grup LEFT JOIN HOTEUHAB u ON u.id_uhab = l.id_uhab LEFT JOIN HOTEHABI h ON h.id_habi = l.id_habi " +
                          " WHERE " + CheckInRoomingPendiente();
                    if (Confirmadas)
                        sql += " AND l.id_estado = 2 ";
                    // Guest criteria are built into their own fragment so they can go inside one
                    // EXISTS over the line's live guests. An empty fragment means no guest filter,
                    // and no EXISTS is added.
                    string huesped = "";
                    RoomingEntero(ref huesped, cmd, p.Fil_Nacionalidad, "n.id_naci", p.vFil_Nacionalidad, "@naci");
                    RoomingTexto(ref huesped, cmd, p.Fil_Nombre, "n.nombre", p.vFil_Nombre);
                    RoomingEntero(ref huesped, cmd, p.Fil_Roon, "n.id_roon", p.vFil_Roon, "@roon");
                    if (huesped != "")
                        sql += " AND EXISTS (SELECT 1 FROM HOTEROON n WHERE n.id_rool = l.id_rool AND n.eliminado = 0" + huesped + ")";
                    if (p.Fil_Referencia)
                    {
                        // The reference filter searches the line's and the list's reference joined
                        // by a space, so a match in either one passes. The value is wrapped in %
                        // for a contains search: "ABC" becomes "%ABC%".
                        sql += " AND CONCAT(l.referencia, ' ', m.referencia) LIKE @referencia";
                        cmd.Parameters.Add("@referencia", SqlDbType.VarChar, 102).Value = "%" + p.vFil_Referencia + "%";
                    }
                    RoomingEntero(ref sql, cmd, p.Fil_Tarifa, "m.id_cont", p.vFil_Tarifa, "@tarifa");
                    RoomingEntero(ref sql, cmd, p.Fil_Vuelo, "l.id_vuelent", p.vFil_Vuelo, "@vuelo");
                    RoomingEntero(ref sql, cmd, p.Fil_Grupo, "m.id_grup", p.vFil_Grupo, "@grupo");
                    // For rooming lines the profile filter uses the list's Id_Cardex2, where
                    // reservations use r.id_cardex.
                    RoomingEntero(ref sql, cmd, p.Fil_Perfil, "m.Id_Cardex2", p.vFil_Perfil, "@perfil");
                    RoomingEntero(ref sql, cmd, p.Fil_Origen, "m.id_origen", p.vFil_Origen, "@origen");
                    sql += (p.Fil_Reservante ? " AND 1 = 0 " : "") + " ORDER BY l.fecha_ent, m.nro_rooming, l.id_rool";
                }
                cmd.CommandText = sql;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The options (Id, Descripcion) of a filter of GetOHCheckInReservasRL, among the
        /// reservations (ReservaRL) or rooming lines waiting for check-in: Modo 1 contracts, 2
        /// arrival flights, 3 nationalities, 4 groups, 5 profiles, 6 origins, 7 guests (of rooming
        /// lines). A filter the kind has not gives no option.
        /// </summary>
        public static DataTable GetOHResRLFilCombos(int Modo, bool ReservaRL, Identidad iden)
        {
            try
            {
                // The query is assembled from the source (desde), one join chosen by Modo (union)
                // and the pending condition (donde). donde refers to the aliases r, or l and m, so
                // every join must use those names. DISTINCT leaves one option per id and
                // description even when many lines share it.
                string desde = ReservaRL ? " FROM HOTERESE r " : " FROM HOTEROOL l INNER JOIN HOTEROOM m ON m.id_room = l.id_room ";
                string donde = " WHERE " + (ReservaRL ? CheckInReservaPendiente() : CheckInRoomingPendiente());
                string huesped = " INNER JOIN HOTEROON n ON n.id_rool = l.id_rool AND n.eliminado = 0 ";
                string campos, union;
                switch (Modo)
                {
                    case 1:
                        campos = "c.id_cont AS Id, c.contrato AS Descripcion";
                        union = " INNER JOIN HOTECONT c ON c.id_cont = " + (ReservaRL ? "r" : "m") + ".id_cont ";
                        break;
                    case 2:
                        campos = "v.id_vuel AS Id, v.vuelo AS Descripcion";
                        union = " INNER JOIN HOTEVUEL v ON v.id_vuel = " + (ReservaRL ? "r" : "l") + ".id_vuelent ";
                        break;
                    case 3:
                        campos = "na.id_naci AS Id, na.desc_nac AS Descripcion";
                        // For rooming lines the nationality comes from the guests, so the guest
                        // join is placed first. Reservations carry id_naci themselves.
                        union = (ReservaRL ? "" : huesped) + " INNER JOIN HOTENACI na ON na.id_naci = " + (ReservaRL ? "r" : "n") + ".id_naci ";
                        break;
                    case 4:
                        campos = "g.id_grup AS Id, g.desc_grup AS Descripcion";
                        // For reservations, ON 1 = 0 keeps the statement valid while matching no
                        // row.
                        union = ReservaRL ? " INNER JOIN HOTEGRUP g ON 1 = 0 " : " INNER JOIN HOTEGRUP g ON g.id_grup = m.id_grup ";
                        break;
                    case 5:
                        campos = "k.id_cardex AS Id, CASE WHEN k.es_empresa = 1 THEN k.nombre_empresa ELSE k.nombre END AS Descripcion";
                        union = " INNER JOIN HOTECARDEX k ON k.id_cardex = " + (ReservaRL ? "r.id_cardex" : "m.Id_Cardex2") + " ";
                        break;
                    case 6:
                        campos = "o.id_origen AS Id, o.Desc_Origen AS Descripcion";
                        union = " INNER JOIN HOTEORIGEN o ON o.id_origen = " + (ReservaRL ? "r" : "m") + ".id_origen ";
                        break;
                    // Any Modo other than 1 to 6 lands here and lists the rooming guests.
                    default:
                        campos = "n.id_roon AS Id, n.nombre AS Descripcion";
                        union = ReservaRL ? " INNER JOIN HOTEROON n ON 1 = 0 " : huesped;
                        break;
                }
                return FoliosBD.Consulta(new SqlCommand("SELECT DISTINCT " + campos + desde + union + donde + " ORDER BY Descripcion"), iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The groups that have stays in the house.
        /// </summary>
        public static DataTable GetOHGruposHabiCombo(Identidad iden)
        {
            try
            {
                // DISTINCT collapses the many stays of a group into one option. Stays without a
                // matching group drop out through the inner join.
                return FoliosBD.Consulta(new SqlCommand("SELECT DISTINCT g.id_grup, g.desc_grup FROM HOTEFACE e INNER JOIN HOTEGRUP g ON g.id_grup = e.id_grup " +
                    " WHERE " + FoliosBD.EnCasa + " ORDER BY g.desc_grup"), iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The live rooms for a check-in from fecha_ent to fecha_sal, with the stay in the house in
        /// each (ocupada), whether a block holds it (bloqueada) and the waiting reservation or
        /// rooming line it is assigned to (asignada, "RE n" / "RL n"). check_in keeps the rooms
        /// neither occupied nor blocked on those nights. Each Fil_ adds its criterion: type, clean,
        /// room range, availability group, characteristic; asignadas_a 0 keeps the rooms no waiting
        /// line holds, any other the rooms of reservation (Modo 1) or rooming list (other Modo)
        /// number vFil_asignadas_a.
        /// </summary>
        public static DataTable GetOHCheckInHabiFiltro(int Modo, OHCheckInHabiFiltro elemento2, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("");
                OHCheckInHabiFiltro p = elemento2;
                // asignada is a derived table of the waiting reservation lines (tipo 1) and
                // unlinked waiting rooming lines (tipo 0) that hold a room on a night overlapping
                // the requested range. Dates are half-open, so a line from the 10th to the 12th
                // does not touch a check-in starting on the 12th. The text is spliced in twice
                // below, once for the label and once for the count.
                string asignada = "(SELECT CONCAT('RE ', r.nro_reserva) AS numero, r.nro_reserva AS nro, 1 AS tipo, l.id_habi FROM HOTELRES l INNER JOIN HOTERESE r ON r.id_rese = l.id_rese " +
                    "   WHERE l.id_habi <> 0 AND l.eliminado = 0 AND r.eliminado = 0 AND r.id_estado IN (1, 2, 3) AND CAST(r.fecha_ent AS DATE) < CAST(@fecha_sal AS DATE) AND CAST(r.fecha_sal AS DATE) > CAST(@fecha_ent AS DATE) " +
                    " UNION ALL SELECT CONCAT('RL ', m.nro_rooming), m.nro_rooming, 0, l.id_habi FROM HOTEROOL l INNER JOIN HOTEROOM m ON m.id_room = l.id_room " +
                    "   WHERE l.id_habi <> 0 AND l.eliminado = 0 AND m.eliminado = 0 AND l.id_estado IN (1, 2, 3) AND l.id_face = 0 AND CAST(l.fecha_ent AS DATE) < CAST(@fecha_sal AS DATE) AND CAST(l.fecha_sal AS DATE) > CAST(@fecha_ent AS DATE))";
                // ocupada is the lowest id_face among overlapping stays in the house, and
                // bloqueada counts overlapping blocks, last day included. asignada is the smallest
                // label, compared as text, among the lines holding the room, and asignada_a counts
                // those of the wanted kind and number. Wrapping the select as x lets the outer
                // WHERE filter on these computed columns.
                string sql = "SELECT * FROM (SELECT h.id_habi, h.habitacion, h.id_thab, t.tipo_hab, h.limpia, h.grupo, " +
                    " ISNULL((SELECT MIN(e.id_face) FROM HOTEFACE e WHERE " + FoliosBD.EnCasa + " AND e.id_habi = h.id_habi AND CAST(e.fecha_ent AS DATE) < CAST(@fecha_sal AS DATE) AND CAST(e.fecha_sal AS DATE) > CAST(@fecha_ent AS DATE)), 0) AS ocupada, " +
                    " (SELECT COUNT(*) FROM HOTEFORD b WHERE b.eliminado = 0 AND b.id_habi = h.id_habi AND CAST(b.fecha_desde AS DATE) < CAST(@fecha_sal AS DATE) AND CAST(b.fecha_hasta AS DATE) >= CAST(@fecha_ent AS DATE)) AS bloqueada, " +
                    " ISNULL((SELECT MIN(a.numero) FROM " + asignada + " a WHERE a.id_habi = h.id_habi), '') AS asignada, " +
                    " (SELECT COUNT(*) FROM " + asignada + " a WHERE a.id_habi = h.id_habi AND a.tipo = @tipo AND a.nro = @asignadas_a) AS asignada_a " +
                    " FROM HOTEHABI h INNER JOIN HOTETHAB t ON t.id_thab = h.id_thab WHERE h.eliminado = 0";
                RoomingEntero(ref sql, cmd, p.Fil_id_thab, "h.id_thab", p.vFil_id_thab, "@id_thab");
                // The clean filter is spliced in as the literal 1 or 0 from the bool.
                if (p.Fil_limpias)
                    sql += " AND h.limpia = " + (p.vFil_limpias ? "1" : "0");
                // The range, availability group and characteristic filters test membership through
                // EXISTS. The availability group is matched through the room's type (HOTEDITH by
                // id_thab), not through the room itself.
                if (p.Fil_id_rang)
                    sql += " AND EXISTS (SELECT 1 FROM HOTERANGD d WHERE d.id_habi = h.id_habi AND d.id_rango = @id_rang)";
                if (p.Fil_id_grup)
                    sql += " AND EXISTS (SELECT 1 FROM HOTEDITH d WHERE d.id_thab = h.id_thab AND d.id_disp = @id_disp)";
                if (p.Fil_id_caha)
                    sql += " AND EXISTS (SELECT 1 FROM HOTEHACA d WHERE d.id_habi = h.id_habi AND d.eliminado = 0 AND d.id_caha = @id_caha)";
                // check_in keeps only rooms with neither a stay nor a block. With asignadas_a 0
                // the assigned filter keeps rooms with no waiting line at all (empty label);
                // otherwise it keeps rooms with at least one line of that reservation or list
                // number.
                sql += ") x WHERE 1 = 1" +
                    (p.check_in ? " AND x.ocupada = 0 AND x.bloqueada = 0" : "") +
                    (p.Fil_asignadas_a ? (p.vFil_asignadas_a == 0 ? " AND x.asignada = ''" : " AND x.asignada_a > 0") : "") +
                    " ORDER BY x.habitacion";
                cmd.Parameters.Add("@id_rang", SqlDbType.Int).Value = p.vFil_id_rang;
                cmd.Parameters.Add("@id_disp", SqlDbType.Int).Value = p.vFil_id_grup;
                cmd.Parameters.Add("@id_caha", SqlDbType.Int).Value = p.vFil_id_caha;
                cmd.CommandText = sql;
                cmd.Parameters.Add("@fecha_ent", SqlDbType.DateTime).Value = p.fecha_ent;
                cmd.Parameters.Add("@fecha_sal", SqlDbType.DateTime).Value = p.fecha_sal;
                // Modo 1 looks for reservation lines (tipo 1); any other Modo looks for rooming
                // lines (tipo 0).
                cmd.Parameters.Add("@tipo", SqlDbType.Int).Value = Modo == 1 ? 1 : 0;
                cmd.Parameters.Add("@asignadas_a", SqlDbType.Int).Value = p.vFil_asignadas_a;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The rooms with a live pre-assignment that has not ended by the hotel date.
        /// </summary>
        public static DataTable GetOHHabiSeparadasCombo(Identidad iden)
        {
            try
            {
                // A pre-assignment counts while its departure is after the hotel date. DISTINCT
                // lists a room once however many pre-assignments it has.
                return FoliosBD.Consulta(new SqlCommand("SELECT DISTINCT h.id_habi, h.habitacion FROM HOTESEPA s INNER JOIN HOTEHABI h ON h.id_habi = s.id_habi " +
                    " WHERE s.eliminado = 0 AND CAST(s.fecha_sal AS DATE) > " + FoliosBD.DiaHotelero + " ORDER BY h.habitacion"), iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The operators who checked in the stays in the house.
        /// </summary>
        public static DataTable GetOHOperadoresFil(Identidad iden)
        {
            try
            {
                // ReseOperadores() supplies the operator rows joined on id_oper. Only operators
                // with a stay in the house appear, and each appears once.
                return FoliosBD.Consulta(new SqlCommand("SELECT DISTINCT op.id_oper, op.nombre AS operador FROM HOTEFACE e INNER JOIN " + ReseOperadores() +
                    " op ON op.id_oper = e.id_oper WHERE " + FoliosBD.EnCasa + " ORDER BY op.nombre"), iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The stays in the house, with room, type, use, first guest, guests, contract, currency,
        /// group, document and operator. Each Fil_ of elemento2 adds its criterion (dates by day in
        /// the modes of FoliosBD.FiltroFecha; nationality and name hold for one of the guests).
        /// </summary>
        public static DataTable GetOHCheckInFiltro(OHCheckInFiltro elemento2, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("");
                OHCheckInFiltro p = elemento2;
                // adultos and ninos count the live guests by the adulto flag. The LEFT JOINs keep
                // a stay whose room, type, use, contract or other reference is missing, with empty
                // text in its place.
                string sql = "SELECT e.id_face, e.id_habi, h.habitacion, h.id_thab, ISNULL(t.tipo_hab, '') AS tipo_hab, e.id_uhab, ISNULL(u.uso_hab, '') AS uso_hab, " +
                    " e.fecha_ent, e.fecha_sal, " + FoliosBD.PrimerHuesped + " AS huesped, " +
                    " (SELECT COUNT(*) FROM HOTEFACN n WHERE n.id_face = e.id_face AND n.eliminado = 0 AND n.adulto = 1) AS adultos, " +
                    " (SELECT COUNT(*) FROM HOTEFACN n WHERE n.id_face = e.id_face AND n.eliminado = 0 AND n.adulto = 0) AS ninos, " +
                    " e.id_cont, ISNULL(c.contrato, '') AS contrato, e.id_mone, ISNULL(mo.cod_mone, '') AS cod_mone, e.precio, e.vip, e.id_grup, ISNULL(g.desc_grup, '') AS desc_grup, " +
                    " ISNULL(r.nro_reserva, 0) AS nro_reserva, ISNULL(m.nro_rooming, 0) AS nro_rooming, e.adosada_a, e.id_vuel, e.id_origen, e.id_venta, e.id_oper, ISNULL(op.nombre, '') AS operador " +
                    " FROM HOTEFACE e LEFT JOIN HOTEHABI h ON h.id_habi = e.id_habi LEFT JOIN HOTETHAB t ON t.id_thab = h.id_thab LEFT JOIN HOTEUHAB u ON u.id_uhab = e.id_uhab " +
                    " LEFT JOIN HOTECONT c ON c.id_cont = e.id_cont LEFT JOIN SICLAMON mo ON mo.id_mone = e.id_mone LEFT JOIN HOTEGRUP g ON g.id_grup = e.id_grup " +
                    " LEFT JOIN HOTERESE r ON r.id_rese = e.id_rese LEFT JOIN HOTEROOM m ON m.id_room = e.id_room " +
                    " LEFT JOIN " + ReseOperadores() + " op ON op.id_oper = e.id_oper WHERE " + FoliosBD.EnCasa;
                // Each FoliosBD.FiltroFecha result is appended to sql. It receives cmd, the
                // column, a base name and the filter's flag, mode and two dates.
                sql += FoliosBD.FiltroFecha(cmd, "e.fecha_ent", "fecha_ent", p.Fil_fecha_ent, p.Fil_fecha_ent_modo, p.vFil_fecha_ent, p.vFil_fecha_ent2);
                sql += FoliosBD.FiltroFecha(cmd, "e.fecha_sal", "fecha_sal", p.Fil_fecha_sal, p.Fil_fecha_sal_modo, p.vFil_fecha_sal, p.vFil_fecha_sal2);
                RoomingEntero(ref sql, cmd, p.Fil_id_grup, "e.id_grup", p.vFil_id_grup, "@id_grup");
                RoomingEntero(ref sql, cmd, p.Fil_nro_reserva, "r.nro_reserva", p.vFil_nro_reserva, "@nro_reserva");
                RoomingEntero(ref sql, cmd, p.Fil_nro_rooming, "m.nro_rooming", p.vFil_nro_rooming, "@nro_rooming");
                RoomingEntero(ref sql, cmd, p.Fil_id_thab, "h.id_thab", p.vFil_id_thab, "@id_thab");
                RoomingEntero(ref sql, cmd, p.Fil_id_uhab, "e.id_uhab", p.vFil_id_uhab, "@id_uhab");
                RoomingEntero(ref sql, cmd, p.Fil_id_vuel, "e.id_vuel", p.vFil_id_vuel, "@id_vuel");
                RoomingEntero(ref sql, cmd, p.Fil_id_cont, "e.id_cont", p.vFil_id_cont, "@id_cont");
                RoomingEntero(ref sql, cmd, p.Fil_id_mone, "e.id_mone", p.vFil_id_mone, "@id_mone");
                RoomingEntero(ref sql, cmd, p.Fil_adosada_a, "e.adosada_a", p.vFil_adosada_a, "@adosada_a");
                RoomingEntero(ref sql, cmd, p.Fil_id_venta, "e.id_venta", p.vFil_id_venta, "@id_venta");
                RoomingEntero(ref sql, cmd, p.Fil_id_oper, "e.id_oper", p.vFil_id_oper, "@id_oper");
                RoomingEntero(ref sql, cmd, p.Fil_id_origen, "e.id_origen", p.vFil_id_origen, "@id_origen");
                // The VIP filter is spliced in as the literal 1 or 0.
                if (p.Fil_vip)
                    sql += " AND e.vip = " + (p.vFil_vip ? "1" : "0");
                string huesped = "";
                RoomingEntero(ref huesped, cmd, p.Fil_id_naci, "n.id_naci", p.vFil_id_naci, "@id_naci");
                RoomingTexto(ref huesped, cmd, p.Fil_nombre, "n.nombre", p.vFil_nombre);
                // Guest criteria go inside one EXISTS over the stay's live guests, so nationality
                // and name must both match the same guest. With no guest criterion, no EXISTS is
                // added.
                if (huesped != "")
                    sql += " AND EXISTS (SELECT 1 FROM HOTEFACN n WHERE n.id_face = e.id_face AND n.eliminado = 0" + huesped + ")";
                cmd.CommandText = sql + " ORDER BY h.habitacion, e.id_face";
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The origins of the stays in the house.
        /// </summary>
        public static DataTable GetOHOrigenesFilCombo(Identidad iden)
        {
            try
            {
                // The columns are named id_dato and descrip here, unlike the Id and Descripcion of
                // the check-in filter combos.
                return FoliosBD.Consulta(new SqlCommand("SELECT DISTINCT o.id_origen AS id_dato, o.Desc_Origen AS descrip FROM HOTEFACE e " +
                    " INNER JOIN HOTEORIGEN o ON o.id_origen = e.id_origen WHERE " + FoliosBD.EnCasa + " ORDER BY descrip"), iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The stays in the house that others in the house are adjoined to.
        /// </summary>
        public static DataTable GetOHAdosadasFilCombo(Identidad iden)
        {
            try
            {
                // The head stay must be in the house, and so must the adjoined stay (alias a),
                // which is neither deleted nor checked out.
                return FoliosBD.Consulta(new SqlCommand("SELECT e.id_face, h.habitacion FROM HOTEFACE e INNER JOIN HOTEHABI h ON h.id_habi = e.id_habi " +
                    " WHERE " + FoliosBD.EnCasa + " AND EXISTS (SELECT 1 FROM HOTEFACE a WHERE a.adosada_a = e.id_face AND a.eliminado = 0 AND a.check_out = 0) " +
                    " ORDER BY h.habitacion"), iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Facturas
        /// <summary>
        /// The live folios of stay id_face (or, with folio_ext, of external folio id_face), with
        /// their currency, profile and the balance of their open lines.
        /// </summary>
        public static DataTable GetOHFacturas(int id_face, bool folio_ext, Identidad iden)
        {
            try
            {
                // saldo sums the folio's live lines with id_hfac 0. perfil shows the company name
                // for company profiles and the person's name otherwise. With folio_ext set,
                // id_face holds the external folio's id, since the same column serves both kinds.
                SqlCommand cmd = new SqlCommand("SELECT x.id_fact, x.id_face, x.folio_ext, x.orden_fact, x.id_mone, ISNULL(mo.cod_mone, '') AS cod_mone, x.id_cardex, " +
                    " ISNULL(CASE WHEN k.es_empresa = 1 THEN k.nombre_empresa ELSE k.nombre END, '') AS perfil, x.nro_cheque, x.factura, x.Empresa, x.Id_Cardex2, x.KActivo, x.eliminado, " +
                    " ISNULL((SELECT SUM(l.importe) FROM HOTELINE l WHERE l.id_fact = x.id_fact AND l.eliminado = 0 AND l.id_hfac = 0), 0) AS saldo " +
                    " FROM HOTEFACT x LEFT JOIN SICLAMON mo ON mo.id_mone = x.id_mone LEFT JOIN HOTECARDEX k ON k.id_cardex = x.id_cardex " +
                    " WHERE x.id_face = @id_face AND x.folio_ext = @folio_ext AND x.eliminado = 0 ORDER BY x.orden_fact");
                cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = id_face;
                cmd.Parameters.Add("@folio_ext", SqlDbType.Bit).Value = folio_ext;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves a folio of stay elemento.id_face under permission 1010: id_fact 0 adds folio
        /// orden_fact (the next one when 0; an existing one is taken) as the folios make them; then its
        /// currency, profile, invoice kind, company, KActivo and eliminado are written. Returns
        /// id_fact, or -2147483647 when permission is refused.
        /// </summary>
        public static int PutOHFacturas(OHFactura elemento, Identidad iden)
        {
            try
            {
                return FoliosBD.Escribir(1010, iden, (MainLink, trans) =>
                {
                    int ret = elemento.id_fact;
                    SqlCommand cmd;
                    if (ret == 0)
                    {
                        // The next order is one past the highest live internal folio of the stay:
                        // folios 1 and 2 give 3, and none gives 1. Deleted and external folios are
                        // ignored, so a deleted folio 3 beside live 1 and 2 still yields 3. A
                        // positive orden_fact from the caller is used instead.
                        cmd = FoliosBD.Comando("SELECT ISNULL(MAX(orden_fact), 0) + 1 AS orden FROM HOTEFACT WHERE id_face = @id_face AND folio_ext = 0 AND eliminado = 0", "@id_face", elemento.id_face);
                        int orden = elemento.orden_fact > 0 ? elemento.orden_fact : int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["orden"].ToString());
                        ret = FoliosBD.ObtenerFolio(elemento.id_face, orden, false, elemento.id_mone, MainLink, trans);
                    }
                    // The update runs for new and existing folios alike, so a new folio gets its
                    // profile, invoice kind and company right after FoliosBD.ObtenerFolio returns
                    // it. Setting eliminado soft-deletes the folio.
                    cmd = new SqlCommand("UPDATE HOTEFACT SET id_mone = @id_mone, id_cardex = @id_cardex, factura = @factura, Empresa = @Empresa, " +
                        " Id_Cardex2 = @Id_Cardex2, KActivo = @KActivo, eliminado = @eliminado WHERE id_fact = @id_fact");
                    cmd.Parameters.Add("@id_fact", SqlDbType.Int).Value = ret;
                    cmd.Parameters.Add("@id_mone", SqlDbType.Int).Value = elemento.id_mone;
                    cmd.Parameters.Add("@id_cardex", SqlDbType.Int).Value = elemento.id_cardex;
                    cmd.Parameters.Add("@factura", SqlDbType.SmallInt).Value = elemento.factura;
                    cmd.Parameters.Add("@Empresa", SqlDbType.VarChar, 3).Value = elemento.Empresa ?? "";
                    cmd.Parameters.Add("@Id_Cardex2", SqlDbType.Int).Value = elemento.Id_Cardex2;
                    cmd.Parameters.Add("@KActivo", SqlDbType.Bit).Value = elemento.KActivo;
                    cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                    FoliosBD.Tabla(cmd, MainLink, trans);
                    // For the log, eliminado wins, and otherwise a zero elemento.id_fact means
                    // Crear. ret cannot serve for that test because it already holds the new id.
                    string AccAction = elemento.eliminado ? "Eliminar" : elemento.id_fact == 0 ? "Crear" : "Editar";
                    External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, AccAction + " Folio [" + ret + "] Check-In [" + elemento.id_face + "]", MainLink, trans, iden);
                    return ret;
                });
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gives external folio id_tarj the profile id_cardex under permission 1010. Returns 1, or
        /// -2147483647 when permission is refused.
        /// </summary>
        public static int PutFEPerfil(int id_tarj, int id_cardex, Identidad iden)
        {
            try
            {
                return FoliosBD.Escribir(1010, iden, (MainLink, trans) =>
                {
                    SqlCommand cmd = new SqlCommand("UPDATE HOTETARJ SET id_cardex = @id_cardex WHERE id_tarj = @id_tarj");
                    cmd.Parameters.Add("@id_tarj", SqlDbType.Int).Value = id_tarj;
                    cmd.Parameters.Add("@id_cardex", SqlDbType.Int).Value = id_cardex;
                    FoliosBD.Tabla(cmd, MainLink, trans);
                    External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, "Perfil [" + id_cardex + "] del Folio Externo [" + id_tarj + "]", MainLink, trans, iden);
                    return 1;
                });
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region CargosAutomaticos
        /// <summary>
        /// The live automatic charges of folio id_fact (Modo 1: of every folio of its stay or
        /// external folio), with the service and the amount (cantidad_linc * precio_linc).
        /// </summary>
        public static DataTable GetOHCargosAutomaticos(int Modo, int id_fact, Identidad iden)
        {
            try
            {
                // y is the folio passed in. It is joined once so that Modo 1 can reach every folio
                // x with the same id_face and folio_ext; any other Modo keeps only y's own
                // charges. An unknown id_fact gives no rows in either mode. The service code and
                // description come through the price (HOTEPRE0) to its concept.
                SqlCommand cmd = new SqlCommand("SELECT a.id_linc AS Id, a.id_linc, a.id_fact, x.orden_fact, a.fecha_desde, a.fecha_hasta, a.cantidad_linc, a.id_pre0, " +
                    " ISNULL(c.cod_con0, '') AS cod_con0, ISNULL(c.desc_con0, '') AS desc_con0, a.precio_linc, a.cantidad_linc * a.precio_linc AS importe, a.eliminado " +
                    " FROM HOTELINC a INNER JOIN HOTEFACT x ON x.id_fact = a.id_fact INNER JOIN HOTEFACT y ON y.id_fact = @id_fact " +
                    " LEFT JOIN HOTEPRE0 p ON p.id_pre0 = a.id_pre0 LEFT JOIN HOTECON0 c ON c.id_con0 = p.id_con0 " +
                    " WHERE a.eliminado = 0 AND ((@Modo = 1 AND x.id_face = y.id_face AND x.folio_ext = y.folio_ext) OR (@Modo <> 1 AND a.id_fact = y.id_fact)) " +
                    " ORDER BY x.orden_fact, a.fecha_desde, a.id_linc");
                cmd.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                cmd.Parameters.Add("@id_fact", SqlDbType.Int).Value = id_fact;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves an automatic charge under permission 1010 (id_linc 0 adds it; eliminado deletes
        /// it). With id_fact 0 it goes to folio orden_fact of stay id_face (of external folio
        /// id_face with folio_ext), which is made in currency id_mone when it does not exist.
        /// Returns id_linc, or -2147483647 when permission is refused.
        /// </summary>
        public static int PutOHCargosAutomaticos(OHCargoAutomatico elemento, int orden_fact, int id_face, bool folio_ext, int id_mone, Identidad iden)
        {
            try
            {
                return FoliosBD.Escribir(1010, iden, (MainLink, trans) =>
                {
                    SqlCommand cmd;
                    // With no id_fact, the folio is resolved first from the stay or external
                    // folio, the order and the currency, so the charge written below has a folio
                    // id to point to.
                    int id_fact = elemento.id_fact == 0 ? FoliosBD.ObtenerFolio(id_face, orden_fact, folio_ext, id_mone, MainLink, trans) : elemento.id_fact;
                    // A new charge is inserted live (eliminado 0). Only an update writes
                    // elemento.eliminado, and an update may also move the charge to another folio.
                    if (elemento.id_linc == 0)
                        cmd = new SqlCommand("INSERT INTO HOTELINC (id_fact, fecha_desde, fecha_hasta, cantidad_linc, id_pre0, precio_linc, eliminado) " +
                            " VALUES (@id_fact, @fecha_desde, @fecha_hasta, @cantidad_linc, @id_pre0, @precio_linc, 0); SELECT SCOPE_IDENTITY() AS Id");
                    else
                        cmd = new SqlCommand("UPDATE HOTELINC SET id_fact = @id_fact, fecha_desde = @fecha_desde, fecha_hasta = @fecha_hasta, cantidad_linc = @cantidad_linc, " +
                            " id_pre0 = @id_pre0, precio_linc = @precio_linc, eliminado = @eliminado WHERE id_linc = @id_linc; SELECT @id_linc AS Id");
                    cmd.Parameters.Add("@id_linc", SqlDbType.Int).Value = elemento.id_linc;
                    cmd.Parameters.Add("@id_fact", SqlDbType.Int).Value = id_fact;
                    cmd.Parameters.Add("@fecha_desde", SqlDbType.DateTime).Value = elemento.fecha_desde;
                    cmd.Parameters.Add("@fecha_hasta", SqlDbType.DateTime).Value = elemento.fecha_hasta;
                    cmd.Parameters.Add("@cantidad_linc", SqlDbType.SmallInt).Value = elemento.cantidad_linc;
                    cmd.Parameters.Add("@id_pre0", SqlDbType.Int).Value = elemento.id_pre0;
                    cmd.Parameters.Add("@precio_linc", SqlDbType.Money).Value = elemento.precio_linc;
                    cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                    // Both statements return a one-row Id: the new identity or the unchanged
                    // id_linc.
                    int ret = int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["Id"].ToString());
                    string AccAction = elemento.eliminado ? "Eliminar" : elemento.id_linc == 0 ? "Crear" : "Editar";
                    External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, AccAction + " Cargo Automático [" + ret + "] Folio [" + id_fact + "]", MainLink, trans, iden);
                    return ret;
                });
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Transferencia o Redirección de Cargos
        /// <summary>
        /// Returns the live internal folios (folio_ext 0) of the stay with their order and
        /// currency, for choosing a target folio.
        /// </summary>
        public static DataTable GetOHFacturasCombo(int id_face, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("SELECT id_fact, orden_fact, id_mone FROM HOTEFACT WHERE id_face = @id_face AND folio_ext = 0 AND eliminado = 0 ORDER BY orden_fact");
                cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = id_face;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The live redirections of stay id_face: the service price whose charges go to a folio,
        /// and that folio.
        /// </summary>
        public static DataTable GetOHRedirCargos(int id_face, Identidad iden)
        {
            try
            {
                // The LEFT JOINs keep a redirection whose price, concept or folio is missing; its
                // code and description then come back empty and orden_fact 0.
                SqlCommand cmd = new SqlCommand("SELECT r.id_redi, r.id_face, r.id_pre0, ISNULL(c.cod_con0, '') AS cod_con0, ISNULL(c.desc_con0, '') AS desc_con0, " +
                    " r.id_fact, ISNULL(x.orden_fact, 0) AS orden_fact, r.eliminado " +
                    " FROM HOTEREDI r LEFT JOIN HOTEPRE0 p ON p.id_pre0 = r.id_pre0 LEFT JOIN HOTECON0 c ON c.id_con0 = p.id_con0 " +
                    " LEFT JOIN HOTEFACT x ON x.id_fact = r.id_fact WHERE r.id_face = @id_face AND r.eliminado = 0 ORDER BY c.cod_con0");
                cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = id_face;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends the charges of service price id_pre0 of stay id_face to folio id_fact (one
        /// redirection per stay and service; eliminado takes it away) under permission 1010. Returns
        /// id_redi, or -2147483647 when permission is refused.
        /// </summary>
        public static int PutOHRedirCargos(OHRedirCargo elemento, Identidad iden)
        {
            try
            {
                return FoliosBD.Escribir(1010, iden, (MainLink, trans) =>
                {
                    // The UPDATE first changes any row for the pair (id_face, id_pre0). The INSERT
                    // then runs only when no row exists, so the pair ends with a row either way,
                    // and the last SELECT reads its id. A deletion is just an update of eliminado,
                    // so the row stays, and a later save for the same pair makes it live again
                    // with the new folio.
                    SqlCommand cmd = new SqlCommand("UPDATE HOTEREDI SET id_fact = @id_fact, eliminado = @eliminado WHERE id_face = @id_face AND id_pre0 = @id_pre0; " +
                        "INSERT INTO HOTEREDI (id_face, id_pre0, id_fact, eliminado) SELECT @id_face, @id_pre0, @id_fact, @eliminado " +
                        " WHERE NOT EXISTS (SELECT 1 FROM HOTEREDI WHERE id_face = @id_face AND id_pre0 = @id_pre0); " +
                        "SELECT id_redi AS Id FROM HOTEREDI WHERE id_face = @id_face AND id_pre0 = @id_pre0");
                    cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = elemento.id_face;
                    cmd.Parameters.Add("@id_pre0", SqlDbType.Int).Value = elemento.id_pre0;
                    cmd.Parameters.Add("@id_fact", SqlDbType.Int).Value = elemento.id_fact;
                    cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                    int ret = int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["Id"].ToString());
                    // The log says Crear for every save that is not a deletion, including a change
                    // of folio.
                    External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, (elemento.eliminado ? "Eliminar" : "Crear") + " Redirección de Cargos [" + elemento.id_pre0 + "] Check-In [" +
                                                 elemento.id_face + "] al Folio [" + elemento.id_fact + "]", MainLink, trans, iden);
                    return ret;
                });
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Cambio de habitacion
        /// <summary>
        /// Moves stay id_face to room id_habi with use id_uhab at precio under permission 1010,
        /// keeping the change (HOTECAMB) with motivo and the hotel date. A room that another stay in
        /// the house holds from the hotel date (or the entry, when later) to the departure gives -1,
        /// a blocked one -2, and nothing changes. Returns 1, or -2147483647 when permission is
        /// refused.
        /// </summary>
        public static int PutOHCambioHabitacion(int id_face, int id_habi, int id_uhab, float precio, string motivo, Identidad iden)
        {
            try
            {
                return FoliosBD.Escribir(1010, iden, (MainLink, trans) =>
                {
                    // desde is the later of the entry day and the hotel date, so only nights still
                    // to come are checked in the new room. Example: entry the 10th, hotel date the
                    // 12th and departure the 15th means nights 12 to 14 must be free.
                    SqlCommand cmd = new SqlCommand("SELECT f.id_habi, f.fecha_sal, GREATEST(CAST(f.fecha_ent AS DATE), " + FoliosBD.DiaHotelero + ") AS desde " +
                        " FROM HOTEFACE f WHERE f.id_face = @id_face");
                    cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = id_face;
                    DataRow f = FoliosBD.Tabla(cmd, MainLink, trans).Rows[0];
                    int libre = CheckInHabitacionLibre(id_habi, DateTime.Parse(f["desde"].ToString()), DateTime.Parse(f["fecha_sal"].ToString()), id_face, 0, MainLink, trans);
                    if (libre < 0)
                        return libre;
                    // The change row is inserted from the stay before the UPDATE runs, so its _ori
                    // columns capture the old room, use and price; swapping the two statements
                    // would record the new values as the originals. fecha_cambio is the server
                    // clock (GETDATE), while fecha_hotelera is the hotel date that RepCheckInter
                    // filters on.
                    cmd = new SqlCommand("INSERT INTO HOTECAMB (id_face, fecha_cambio, id_habi_ori, id_habi_des, id_uhab_ori, id_uhab_des, precio_ori, precio_des, motivo, id_oper, fecha_hotelera) " +
                        " SELECT f.id_face, GETDATE(), f.id_habi, @id_habi, f.id_uhab, @id_uhab, f.precio, @precio, @motivo, @id_oper, " + FoliosBD.DiaHotelero +
                        " FROM HOTEFACE f WHERE f.id_face = @id_face; " +
                        "UPDATE HOTEFACE SET id_habi = @id_habi, id_uhab = @id_uhab, precio = @precio WHERE id_face = @id_face");
                    cmd.Parameters.Add("@id_face", SqlDbType.Int).Value = id_face;
                    cmd.Parameters.Add("@id_habi", SqlDbType.Int).Value = id_habi;
                    cmd.Parameters.Add("@id_uhab", SqlDbType.Int).Value = id_uhab;
                    cmd.Parameters.Add("@precio", SqlDbType.Money).Value = precio;
                    cmd.Parameters.Add("@motivo", SqlDbType.VarChar, 255).Value = motivo ?? "";
                    cmd.Parameters.Add("@id_oper", SqlDbType.Int).Value = iden.U;
                    FoliosBD.Tabla(cmd, MainLink, trans);
                    // The old room's number comes from f, which was read before the move, so the
                    // log shows both rooms.
                    External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, "Cambio de Habitación [" + CheckInHabitacion(int.Parse(f["id_habi"].ToString()), MainLink, trans) + "] a [" +
                                                 CheckInHabitacion(id_habi, MainLink, trans) + "] " + motivo, MainLink, trans, iden);
                    return 1;
                });
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Bloque de Check-Ins
        /// <summary>
        /// The rooming lines of group id_grup waiting for check-in on the hotel date, with their
        /// room, whether it is clean and the stay in the house in it (ocupada), and the first guest.
        /// </summary>
        public static DataTable GetOHGrupCheckIns(int id_grup, Identidad iden)
        {
            try
            {
                // ocupada shows a stay in the house already in the line's assigned room, whatever
                // its dates. Lines without a room (id_habi 0) get 0 there, and limpia reads 0 for
                // them through the ISNULL.
                SqlCommand cmd = new SqlCommand("SELECT l.id_rool, l.id_room, m.nro_rooming, CONCAT('RL ', m.nro_rooming) AS numero, l.fecha_ent, l.fecha_sal, l.id_estado, " +
                    " l.id_uhab, ISNULL(u.uso_hab, '') AS uso_hab, l.id_ralo, l.precio, l.id_habi, ISNULL(h.habitacion, '') AS habitacion, ISNULL(h.limpia, 0) AS limpia, " +
                    " ISNULL((SELECT MIN(e.id_face) FROM HOTEFACE e WHERE " + FoliosBD.EnCasa + " AND e.id_habi = l.id_habi AND l.id_habi <> 0), 0) AS ocupada, " +
                    " ISNULL((SELECT TOP 1 n.nombre FROM HOTEROON n WHERE n.id_rool = l.id_rool AND n.eliminado = 0 ORDER BY n.id_roon), '') AS huesped " +
                    " FROM HOTEROOL l INNER JOIN HOTEROOM m ON m.id_room = l.id_room LEFT JOIN HOTEUHAB u ON u.id_uhab = l.id_uhab LEFT JOIN HOTEHABI h ON h.id_habi = l.id_habi " +
                    " WHERE m.id_grup = @id_grup AND " + CheckInRoomingPendiente() + " ORDER BY m.nro_rooming, h.habitacion, l.id_rool");
                cmd.Parameters.Add("@id_grup", SqlDbType.Int).Value = id_grup;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Check-In desde Reservas RL
        /// <summary>
        /// The outcome of an immediate check-in of rooming lines: the lines listed in ElementosOK
        /// (ok 1, with the stay made and its room) and in ElementosMAL (ok 0, with the line's room),
        /// ids separated by commas.
        /// </summary>
        public static DataTable GetOHCheckInRLInme(string ElementosOK, string ElementosMAL, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("SELECT x.ok, l.id_rool, CONCAT('RL ', m.nro_rooming) AS numero, l.id_estado, l.id_face, " +
                    " ISNULL(h.habitacion, '') AS habitacion, l.fecha_ent, l.fecha_sal, " +
                    " ISNULL((SELECT TOP 1 n.nombre FROM HOTEROON n WHERE n.id_rool = l.id_rool AND n.eliminado = 0 ORDER BY n.id_roon), '') AS huesped " +
                    " FROM (SELECT 1 AS ok UNION ALL SELECT 0) x INNER JOIN HOTEROOL l ON CHARINDEX(CONCAT(',', l.id_rool, ','), CONCAT(',', REPLACE(CASE WHEN x.ok = 1 THEN @ok ELSE @mal END, ' ', ''), ',')) > 0 " +
                    " INNER JOIN HOTEROOM m ON m.id_room = l.id_room LEFT JOIN HOTEFACE f ON f.id_face = l.id_face " +
                    " LEFT JOIN HOTEHABI h ON h.id_habi = CASE WHEN f.id_face IS NULL THEN l.id_habi ELSE f.id_habi END " +
                    " ORDER BY x.ok DESC, m.nro_rooming, l.id_rool");
                cmd.Parameters.Add("@ok", SqlDbType.VarChar, 8000).Value = ElementosOK ?? "";
                cmd.Parameters.Add("@mal", SqlDbType.VarChar, 8000).Value = ElementosMAL ?? "";
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Disponibilidad Habitaciones
        /// <summary>
        /// What holds room id_habi on fecha in availability state estado (see the states above).
        /// Table 0: lines (descripcion) with the room's type and characteristics and, for a held
        /// room, the names of who holds it. Table 1: the holder (none for estado 0): the room, its
        /// dates (fec_ini, fec_fin), its document (numero "RE n" / "RL n"; for a stay, the one it
        /// came from), contract (tarifa), regime and remarks.
        /// </summary>
        public static DataSet GetDisponibilidadHabitacionesDetalle(int id_habi, DateTime fecha, int estado, Identidad iden)
        {
            try
            {
                // The union gathers every holder of the room on fecha, each with its state, and
                // the outer filter keeps those in the requested state. TOP 1 then returns a single
                // holder. Blocks include their last day (<= fecha_hasta); the others end on the
                // night before departure. The tipo code (RE, RL, BL, PA, CI) drives the names
                // query below, and a stay shows the reservation or list it came from.
                SqlCommand cmd = new SqlCommand("SELECT TOP 1 (SELECT habitacion FROM HOTEHABI WHERE id_habi = @id_habi) AS habitacion, d.* FROM ( " +
                    " SELECT 'RE' AS tipo, r.id_rese AS id_doc, CONCAT('RE ', r.nro_reserva) AS numero, r.fecha_ent AS fec_ini, r.fecha_sal AS fec_fin, " +
                    "   ISNULL(c.contrato, '') AS tarifa, ISNULL(a.cod_ralo, '') AS regimen, r.observaciones, r.id_estado AS estado " +
                    "   FROM HOTELRES l INNER JOIN HOTERESE r ON r.id_rese = l.id_rese LEFT JOIN HOTECONT c ON c.id_cont = r.id_cont LEFT JOIN HOTERALO a ON a.id_ralo = l.id_ralo " +
                    "   WHERE l.id_habi = @id_habi AND l.eliminado = 0 AND r.eliminado = 0 AND r.id_estado IN (1, 2, 3) AND CAST(r.fecha_ent AS DATE) <= CAST(@fecha AS DATE) AND CAST(r.fecha_sal AS DATE) > CAST(@fecha AS DATE) " +
                    " UNION ALL SELECT 'RL', l.id_rool, CONCAT('RL ', m.nro_rooming), l.fecha_ent, l.fecha_sal, ISNULL(c.contrato, ''), ISNULL(a.cod_ralo, ''), l.observaciones, l.id_estado " +
                    "   FROM HOTEROOL l INNER JOIN HOTEROOM m ON m.id_room = l.id_room LEFT JOIN HOTECONT c ON c.id_cont = m.id_cont LEFT JOIN HOTERALO a ON a.id_ralo = l.id_ralo " +
                    "   WHERE l.id_habi = @id_habi AND l.eliminado = 0 AND m.eliminado = 0 AND l.id_estado IN (1, 2, 3) AND CAST(l.fecha_ent AS DATE) <= CAST(@fecha AS DATE) AND CAST(l.fecha_sal AS DATE) > CAST(@fecha AS DATE) " +
                    " UNION ALL SELECT 'BL', b.id_ford, '', b.fecha_desde, b.fecha_hasta, '', '', b.observaciones, 4 FROM HOTEFORD b " +
                    "   WHERE b.id_habi = @id_habi AND b.eliminado = 0 AND CAST(b.fecha_desde AS DATE) <= CAST(@fecha AS DATE) AND CAST(b.fecha_hasta AS DATE) >= CAST(@fecha AS DATE) " +
                    " UNION ALL SELECT 'PA', s.id_sepa, '', s.fecha_ent, s.fecha_sal, '', '', '', 5 FROM HOTESEPA s " +
                    "   WHERE s.id_habi = @id_habi AND s.eliminado = 0 AND CAST(s.fecha_ent AS DATE) <= CAST(@fecha AS DATE) AND CAST(s.fecha_sal AS DATE) > CAST(@fecha AS DATE) " +
                    " UNION ALL SELECT 'CI', e.id_face, CASE WHEN r.id_rese IS NOT NULL THEN CONCAT('RE ', r.nro_reserva) WHEN m.id_room IS NOT NULL THEN CONCAT('RL ', m.nro_rooming) ELSE '' END, " +
                    "   e.fecha_ent, e.fecha_sal, ISNULL(c.contrato, ''), ISNULL(a.cod_ralo, ''), e.observaciones, 6 " +
                    "   FROM HOTEFACE e LEFT JOIN HOTERESE r ON r.id_rese = e.id_rese LEFT JOIN HOTEROOM m ON m.id_room = e.id_room " +
                    "   LEFT JOIN HOTECONT c ON c.id_cont = e.id_cont LEFT JOIN HOTERALO a ON a.id_ralo = e.id_ralo " +
                    "   WHERE e.id_habi = @id_habi AND " + FoliosBD.EnCasa + " AND CAST(e.fecha_ent AS DATE) <= CAST(@fecha AS DATE) AND CAST(e.fecha_sal AS DATE) > CAST(@fecha AS DATE) " +
                    ") d WHERE d.estado = @estado");
                cmd.Parameters.Add("@id_habi", SqlDbType.Int).Value = id_habi;
                cmd.Parameters.Add("@fecha", SqlDbType.DateTime).Value = fecha;
                cmd.Parameters.Add("@estado", SqlDbType.Int).Value = estado;
                // When no holder is in that state doc has no rows, which is always the case for
                // estado 0 since no branch yields it.
                DataTable doc = FoliosBD.Consulta(cmd, iden);

                // Builds the descriptive lines in order: the room type (orden 1), the room's live
                // characteristics (2), then the holder's names (3). The names are the
                // reservation's name, the live guests of a rooming line or stay, or the
                // pre-assignment's name. Blocks add no names.
                cmd = new SqlCommand("SELECT descripcion FROM ( " +
                    " SELECT 1 AS orden, CONCAT(t.tipo_hab, ' - ', t.desc_t_hab) AS descripcion FROM HOTEHABI h INNER JOIN HOTETHAB t ON t.id_thab = h.id_thab WHERE h.id_habi = @id_habi " +
                    " UNION ALL SELECT 2, c.desc_c_hab FROM HOTEHACA hc INNER JOIN HOTECAHA c ON c.id_caha = hc.id_caha WHERE hc.id_habi = @id_habi AND hc.eliminado = 0 " +
                    " UNION ALL SELECT 3, r.nombre FROM HOTERESE r WHERE @tipo = 'RE' AND r.id_rese = @id_doc " +
                    " UNION ALL SELECT 3, n.nombre FROM HOTEROON n WHERE @tipo = 'RL' AND n.id_rool = @id_doc AND n.eliminado = 0 " +
                    " UNION ALL SELECT 3, n.nombre FROM HOTEFACN n WHERE @tipo = 'CI' AND n.id_face = @id_doc AND n.eliminado = 0 " +
                    " UNION ALL SELECT 3, s.nombre FROM HOTESEPA s WHERE @tipo = 'PA' AND s.id_sepa = @id_doc " +
                    ") x ORDER BY x.orden");
                cmd.Parameters.Add("@id_habi", SqlDbType.Int).Value = id_habi;
                // Without a holder, @tipo is empty and @id_doc is 0, so no name branch matches and
                // only the type and characteristics remain.
                cmd.Parameters.Add("@tipo", SqlDbType.VarChar, 2).Value = doc.Rows.Count > 0 ? doc.Rows[0]["tipo"].ToString() : "";
                cmd.Parameters.Add("@id_doc", SqlDbType.Int).Value = doc.Rows.Count > 0 ? int.Parse(doc.Rows[0]["id_doc"].ToString()) : 0;
                // The lines table is added first and the holder second, which gives the table
                // numbers the callers read.
                DataSet ds = new DataSet();
                ds.Tables.Add(FoliosBD.Consulta(cmd, iden));
                ds.Tables.Add(doc);
                return ds;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Room availability from FecIni to FecFin (both nights included) of the live rooms of type
        /// id_thab (0: every type), ordered by room number (orden) or by type. combo: table 0 the
        /// rooms free on every one of those nights. Otherwise table 0 the rooms, table 1 the held
        /// nights (id_habi, fecha, estado: the state that shows when several hold it is, in order,
        /// 6, 4, 2, 1, 3, 5) and table 2 the nights.
        /// </summary>
        public static DataSet GetDisponibilidadHabitaciones(DateTime FecIni, DateTime FecFin, int id_thab, bool combo, bool orden, Identidad iden)
        {
            try
            {
                // habitaciones holds the live rooms of the type, with 0 meaning any type. It ends
                // inside a WHERE, so the combo case can append its NOT EXISTS with AND.
                string habitaciones = "SELECT h.id_habi, h.habitacion, h.id_thab, t.tipo_hab, h.limpia, h.grupo FROM HOTEHABI h INNER JOIN HOTETHAB t ON t.id_thab = h.id_thab " +
                    " WHERE h.eliminado = 0 AND (@id_thab = 0 OR h.id_thab = @id_thab) ";
                string ordenar = orden ? " ORDER BY h.habitacion" : " ORDER BY t.orden_visual, t.tipo_hab, h.habitacion";
                // noches starts at FecIni and adds a day while the last one is before FecFin, so
                // both ends are included: FecIni the 1st and FecFin the 3rd give the 1st, 2nd and
                // 3rd. A FecFin before FecIni still gives FecIni alone. OPTION (MAXRECURSION 0)
                // lifts SQL Server's default limit of 100 recursion steps, so longer ranges can be
                // listed.
                string noches = "WITH noches (fecha) AS (SELECT CAST(@FecIni AS DATE) UNION ALL SELECT DATEADD(day, 1, fecha) FROM noches WHERE fecha < CAST(@FecFin AS DATE)) ";
                // In the grid, each state maps to a rank in tens plus the state itself, and the
                // maximum taken % 10 recovers the winning state. Example: a night held by a
                // confirmed line (40 + 2 = 42) and a block (50 + 4 = 54) gives 54 % 10 = 4. State
                // 5, and any other value, ranks 10. The grid branch is a batch of three result
                // sets for ConsultaDS.
                SqlCommand cmd;
                // In combo mode a room is kept when no holder overlaps. A holder starting on or
                // before FecFin and ending after FecIni touches at least one of the nights.
                if (combo)
                    cmd = new SqlCommand(habitaciones + " AND NOT EXISTS (SELECT 1 FROM (" + CheckInOcupacion + ") o " +
                        " WHERE o.id_habi = h.id_habi AND o.desde <= CAST(@FecFin AS DATE) AND o.hasta > CAST(@FecIni AS DATE))" + ordenar);
                else
                    cmd = new SqlCommand(habitaciones + ordenar + "; " +
                        noches + "SELECT o.id_habi, n.fecha, MAX(CASE o.estado WHEN 6 THEN 60 WHEN 4 THEN 50 WHEN 2 THEN 40 WHEN 1 THEN 30 WHEN 3 THEN 20 ELSE 10 END + o.estado) % 10 AS estado " +
                        " FROM noches n INNER JOIN (" + CheckInOcupacion + ") o ON o.desde <= n.fecha AND o.hasta > n.fecha INNER JOIN HOTEHABI h ON h.id_habi = o.id_habi " +
                        " WHERE h.eliminado = 0 AND (@id_thab = 0 OR h.id_thab = @id_thab) GROUP BY o.id_habi, n.fecha ORDER BY o.id_habi, n.fecha OPTION (MAXRECURSION 0); " +
                        noches + "SELECT fecha FROM noches ORDER BY fecha OPTION (MAXRECURSION 0)");
                cmd.Parameters.Add("@FecIni", SqlDbType.DateTime).Value = FecIni;
                cmd.Parameters.Add("@FecFin", SqlDbType.DateTime).Value = FecFin;
                cmd.Parameters.Add("@id_thab", SqlDbType.Int).Value = id_thab;
                return FoliosBD.ConsultaDS(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Moves the waiting lines of reservation (reserva 1) or rooming list (reserva 0) number
        /// numero that hold room id_habi_ori to room id_habi_des, under permission 1010. A
        /// destination held on some of their nights gives -1 and nothing changes. Returns the lines
        /// moved, or -2147483647 when permission is refused.
        /// </summary>
        public static int PutDHCambioHabitacion(int reserva, int numero, int id_habi_ori, int id_habi_des, Identidad iden)
        {
            try
            {
                return FoliosBD.Escribir(1010, iden, (MainLink, trans) =>
                {
                    // lineas is the shared FROM and WHERE for the lines holding the origin room in
                    // that reservation (waiting) or rooming list (waiting and unlinked). The check
                    // and the update both reuse it, so they see the same lines.
                    string lineas = reserva == 1
                        ? " FROM HOTELRES l INNER JOIN HOTERESE r ON r.id_rese = l.id_rese WHERE r.nro_reserva = @numero AND l.id_habi = @id_habi_ori " +
                          " AND l.eliminado = 0 AND r.eliminado = 0 AND r.id_estado IN (1, 2, 3)"
                        : " FROM HOTEROOL l INNER JOIN HOTEROOM m ON m.id_room = l.id_room WHERE m.nro_rooming = @numero AND l.id_habi = @id_habi_ori " +
                          " AND l.eliminado = 0 AND m.eliminado = 0 AND l.id_estado IN (1, 2, 3) AND l.id_face = 0";
                    // fechas chooses whose dates bound the move: the reservation's for reservation
                    // lines, each line's own for rooming lines.
                    string fechas = reserva == 1 ? "r" : "l";
                    // The check spans from the earliest entry to the latest departure of those
                    // lines and counts any holder of the destination within that span. Example:
                    // lines from the 10th to the 12th and from the 14th to the 16th test the whole
                    // 10th to 16th, so a holder on the 13th also stops the move. CheckInOcupacion
                    // covers stays, blocks and pre-assignments as well as other lines.
                    SqlCommand cmd = new SqlCommand("SELECT COUNT(*) AS lineas, (SELECT COUNT(*) FROM (" + CheckInOcupacion + ") o WHERE o.id_habi = @id_habi_des " +
                        "   AND o.desde < MAX(CAST(" + fechas + ".fecha_sal AS DATE)) AND o.hasta > MIN(CAST(" + fechas + ".fecha_ent AS DATE))) AS ocupada" + lineas);
                    cmd.Parameters.Add("@numero", SqlDbType.Int).Value = numero;
                    cmd.Parameters.Add("@id_habi_ori", SqlDbType.Int).Value = id_habi_ori;
                    cmd.Parameters.Add("@id_habi_des", SqlDbType.Int).Value = id_habi_des;
                    DataRow r = FoliosBD.Tabla(cmd, MainLink, trans).Rows[0];
                    int ret = int.Parse(r["lineas"].ToString());
                    // When no line matches, 0 is returned before the occupancy test, and nothing
                    // is written or logged.
                    if (ret == 0)
                        return 0;
                    if (int.Parse(r["ocupada"].ToString()) > 0)
                        return -1;
                    // The update selects the lines again through the same fragment, so it moves
                    // exactly those that were counted.
                    cmd = new SqlCommand(reserva == 1
                        ? "UPDATE HOTELRES SET id_habi = @id_habi_des WHERE id_lres IN (SELECT l.id_lres" + lineas + ")"
                        : "UPDATE HOTEROOL SET id_habi = @id_habi_des WHERE id_rool IN (SELECT l.id_rool" + lineas + ")");
                    cmd.Parameters.Add("@numero", SqlDbType.Int).Value = numero;
                    cmd.Parameters.Add("@id_habi_ori", SqlDbType.Int).Value = id_habi_ori;
                    cmd.Parameters.Add("@id_habi_des", SqlDbType.Int).Value = id_habi_des;
                    FoliosBD.Tabla(cmd, MainLink, trans);
                    External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, "Cambio de Habitación [" + CheckInHabitacion(id_habi_ori, MainLink, trans) + "] a [" + CheckInHabitacion(id_habi_des, MainLink, trans) +
                                                 "] " + (reserva == 1 ? "RE " : "RL ") + numero, MainLink, trans, iden);
                    return ret;
                });
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Bloqueo de Habitaciones
        /// <summary>
        /// Room blocks with room, type and floor (the room's grupo): block elemento.id_ford, or
        /// every one when 0; the deleted ones only with Eliminado. Each Fil_ of p1 adds its
        /// criterion (dates by day in the modes of FoliosBD.FiltroFecha).
        /// </summary>
        public static DataTable GetBloqueoHabitaciones(BloqueoHabitacion elemento, BloqueoHabitacionFiltro p1, bool Eliminado, Identidad iden)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("");
                // piso is the room's grupo under another name. The LEFT JOINs keep a block whose
                // room is missing, with empty room data.
                string sql = "SELECT b.id_ford, b.id_habi, ISNULL(h.habitacion, '') AS habitacion, ISNULL(h.id_thab, 0) AS id_thab, ISNULL(t.tipo_hab, '') AS tipo_hab, " +
                    " ISNULL(h.grupo, '') AS piso, b.fecha_desde, b.fecha_hasta, b.observaciones, b.eliminado " +
                    " FROM HOTEFORD b LEFT JOIN HOTEHABI h ON h.id_habi = b.id_habi LEFT JOIN HOTETHAB t ON t.id_thab = h.id_thab " +
                    " WHERE (@id_ford = 0 OR b.id_ford = @id_ford) AND (@Eliminado = 1 OR b.eliminado = 0)";
                RoomingEntero(ref sql, cmd, p1.Fil_id_thab, "h.id_thab", p1.vFil_id_thab, "@id_thab");
                if (p1.Fil_piso)
                {
                    // Floors are compared with spaces trimmed on both sides, so " 1" and "1"
                    // match. The parameter holds at most two characters.
                    sql += " AND LTRIM(RTRIM(h.grupo)) = LTRIM(RTRIM(@piso))";
                    cmd.Parameters.Add("@piso", SqlDbType.VarChar, 2).Value = p1.vFil_piso ?? "";
                }
                sql += FoliosBD.FiltroFecha(cmd, "b.fecha_desde", "fecha_desde", p1.Fil_fecha_desde, p1.Fil_fecha_desde_modo, p1.vFil_fecha_desde, p1.vFil_fecha_desde2);
                sql += FoliosBD.FiltroFecha(cmd, "b.fecha_hasta", "fecha_hasta", p1.Fil_fecha_hasta, p1.Fil_fecha_hasta_modo, p1.vFil_fecha_hasta, p1.vFil_fecha_hasta2);
                RoomingTexto(ref sql, cmd, p1.Fil_observaciones, "b.observaciones", p1.vFil_observaciones);
                cmd.CommandText = sql + " ORDER BY b.fecha_desde, h.habitacion";
                cmd.Parameters.Add("@id_ford", SqlDbType.Int).Value = elemento.id_ford;
                cmd.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The live rooms of type id_thab (0: any) on floor piso (empty: any) that can be blocked
        /// from fecha_desde to fecha_hasta (both included): no block and no stay in the house holds
        /// them on those days.
        /// </summary>
        public static DataTable GetBloqueoHabitacionesHabis(int id_thab, string piso, DateTime fecha_desde, DateTime fecha_hasta, Identidad iden)
        {
            try
            {
                // Blocks and stays are tested by day, with fecha_hasta included. A block overlaps
                // when it starts by fecha_hasta and ends on or after fecha_desde; a stay overlaps
                // when it enters by fecha_hasta and leaves after fecha_desde. Example: a stay
                // leaving on the 5th does not stop a block from the 5th. Reservations, rooming
                // lines and pre-assignments are not tested.
                SqlCommand cmd = new SqlCommand("SELECT h.id_habi, h.habitacion, h.id_thab, t.tipo_hab, h.grupo AS piso, h.limpia " +
                    " FROM HOTEHABI h INNER JOIN HOTETHAB t ON t.id_thab = h.id_thab " +
                    " WHERE h.eliminado = 0 AND (@id_thab = 0 OR h.id_thab = @id_thab) AND (LTRIM(RTRIM(@piso)) = '' OR LTRIM(RTRIM(h.grupo)) = LTRIM(RTRIM(@piso))) " +
                    " AND NOT EXISTS (SELECT 1 FROM HOTEFORD b WHERE b.id_habi = h.id_habi AND b.eliminado = 0 " +
                    "   AND CAST(b.fecha_desde AS DATE) <= CAST(@fecha_hasta AS DATE) AND CAST(b.fecha_hasta AS DATE) >= CAST(@fecha_desde AS DATE)) " +
                    " AND NOT EXISTS (SELECT 1 FROM HOTEFACE e WHERE e.id_habi = h.id_habi AND " + FoliosBD.EnCasa +
                    "   AND CAST(e.fecha_ent AS DATE) <= CAST(@fecha_hasta AS DATE) AND CAST(e.fecha_sal AS DATE) > CAST(@fecha_desde AS DATE)) " +
                    " ORDER BY h.habitacion");
                cmd.Parameters.Add("@id_thab", SqlDbType.Int).Value = id_thab;
                cmd.Parameters.Add("@piso", SqlDbType.VarChar, 2).Value = piso ?? "";
                cmd.Parameters.Add("@fecha_desde", SqlDbType.DateTime).Value = fecha_desde;
                cmd.Parameters.Add("@fecha_hasta", SqlDbType.DateTime).Value = fecha_hasta;
                return FoliosBD.Consulta(cmd, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves a room block under permission 1010 (id_ford 0 adds it; eliminado deletes it). A
        /// room that another block or a stay in the house holds on some of those days gives -2 or
        /// -1 and nothing is saved. Returns id_ford, or -2147483647 when permission is refused.
        /// </summary>
        public static int PutBloqueoHabitaciones(BloqueoHabitacion elemento, Identidad iden)
        {
            try
            {
                return FoliosBD.Escribir(1010, iden, (MainLink, trans) =>
                {
                    // Deleting a block skips the room check, so a deletion goes through even when
                    // the room is taken.
                    if (!elemento.eliminado)
                    {
                        // The block's days are inclusive, while CheckInHabitacionLibre takes an
                        // exclusive end, so one day is added. A block from the 5th to the 7th is
                        // checked as nights 5 to 7 with hasta the 8th. The block's own id_ford is
                        // passed so that an edit does not collide with itself.
                        int libre = CheckInHabitacionLibre(elemento.id_habi, elemento.fecha_desde, elemento.fecha_hasta.Date.AddDays(1), 0, elemento.id_ford, MainLink, trans);
                        if (libre < 0)
                            return libre;
                    }
                    SqlCommand cmd;
                    if (elemento.id_ford == 0)
                        cmd = new SqlCommand("INSERT INTO HOTEFORD (id_habi, fecha_desde, fecha_hasta, observaciones, eliminado) " +
                            " VALUES (@id_habi, @fecha_desde, @fecha_hasta, @observaciones, @eliminado); SELECT SCOPE_IDENTITY() AS Id");
                    else
                        cmd = new SqlCommand("UPDATE HOTEFORD SET id_habi = @id_habi, fecha_desde = @fecha_desde, fecha_hasta = @fecha_hasta, " +
                            " observaciones = @observaciones, eliminado = @eliminado WHERE id_ford = @id_ford; SELECT @id_ford AS Id");
                    cmd.Parameters.Add("@id_ford", SqlDbType.Int).Value = elemento.id_ford;
                    cmd.Parameters.Add("@id_habi", SqlDbType.Int).Value = elemento.id_habi;
                    cmd.Parameters.Add("@fecha_desde", SqlDbType.DateTime).Value = elemento.fecha_desde;
                    cmd.Parameters.Add("@fecha_hasta", SqlDbType.DateTime).Value = elemento.fecha_hasta;
                    cmd.Parameters.Add("@observaciones", SqlDbType.VarChar, 255).Value = elemento.observaciones ?? "";
                    cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                    // Both statements return a one-row Id: the new identity or the unchanged
                    // id_ford.
                    int ret = int.Parse(FoliosBD.Tabla(cmd, MainLink, trans).Rows[0]["Id"].ToString());
                    string AccAction = elemento.eliminado ? "Eliminar" : elemento.id_ford == 0 ? "Crear" : "Editar";
                    // The log gives the block's dates as dd/MM/yyyy.
                    External.PutSevenManLogSheet(Parametros.M02_OPERATIVO, AccAction + " Bloqueo de la Habitación [" + CheckInHabitacion(elemento.id_habi, MainLink, trans) + "] " +
                                                 string.Format("{0:dd/MM/yyyy}", elemento.fecha_desde) + " - " + string.Format("{0:dd/MM/yyyy}", elemento.fecha_hasta),
                                                 MainLink, trans, iden);
                    return ret;
                });
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region No Shows
        /// <summary>
        /// The no-shows entering from fec_ini to fec_fin (by day): marked no show (8), or requested
        /// or confirmed with their entry before the hotel date. Table 0 the reservations, with their
        /// rooms and prepayments; table 1 the rooming lines.
        /// </summary>
        public static DataSet RepNoShows(DateTime fec_ini, DateTime fec_fin, Identidad iden)
        {
            try
            {
                // Runs two result sets in one batch: reservations, then rooming lines. A row is
                // kept when its entry falls in the range and it is either marked 8 or still
                // requested or confirmed past its entry day; waiting (3) is not included. Rooming
                // lines also need id_face 0. Reservation prepayments are those with asignada_a 1,
                // against 3 for stays in GetOHCheckIn.
                SqlCommand cmd = new SqlCommand("SELECT CONCAT('RE ', r.nro_reserva) AS numero, r.id_rese, r.nro_reserva, r.nombre, r.nomb_reserv, r.fecha_ent, r.fecha_sal, " +
                    " r.id_estado, ISNULL(c.contrato, '') AS contrato, ISNULL(a.agencia, '') AS agencia, r.referencia, " +
                    " (SELECT ISNULL(SUM(l.cant_habi), 0) FROM HOTELRES l WHERE l.id_rese = r.id_rese AND l.eliminado = 0) AS habitaciones, " +
                    " ISNULL((SELECT SUM(d.importe) FROM HOTEDEGA d WHERE d.asignada_a = 1 AND d.id_refer = r.id_rese AND d.eliminado = 0), 0) AS prepagado " +
                    " FROM HOTERESE r LEFT JOIN HOTECONT c ON c.id_cont = r.id_cont LEFT JOIN HOTEAGEN a ON a.id_agen = c.id_agen " +
                    " WHERE r.eliminado = 0 AND CAST(r.fecha_ent AS DATE) BETWEEN CAST(@fec_ini AS DATE) AND CAST(@fec_fin AS DATE) " +
                    "   AND (r.id_estado = 8 OR (r.id_estado IN (1, 2) AND CAST(r.fecha_ent AS DATE) < " + FoliosBD.DiaHotelero + ")) " +
                    " ORDER BY r.fecha_ent, r.nro_reserva; " +
                    "SELECT CONCAT('RL ', m.nro_rooming) AS numero, l.id_rool, m.nro_rooming, " +
                    " ISNULL((SELECT TOP 1 n.nombre FROM HOTEROON n WHERE n.id_rool = l.id_rool AND n.eliminado = 0 ORDER BY n.id_roon), '') AS nombre, " +
                    " l.fecha_ent, l.fecha_sal, l.id_estado, ISNULL(c.contrato, '') AS contrato, ISNULL(a.agencia, '') AS agencia, " +
                    " ISNULL(u.uso_hab, '') AS uso_hab, ISNULL(h.habitacion, '') AS habitacion " +
                    " FROM HOTEROOL l INNER JOIN HOTEROOM m ON m.id_room = l.id_room LEFT JOIN HOTECONT c ON c.id_cont = m.id_cont LEFT JOIN HOTEAGEN a ON a.id_agen = c.id_agen " +
                    " LEFT JOIN HOTEUHAB u ON u.id_uhab = l.id_uhab LEFT JOIN HOTEHABI h ON h.id_habi = l.id_habi " +
                    " WHERE l.eliminado = 0 AND m.eliminado = 0 AND CAST(l.fecha_ent AS DATE) BETWEEN CAST(@fec_ini AS DATE) AND CAST(@fec_fin AS DATE) " +
                    "   AND (l.id_estado = 8 OR (l.id_estado IN (1, 2) AND l.id_face = 0 AND CAST(l.fecha_ent AS DATE) < " + FoliosBD.DiaHotelero + ")) " +
                    " ORDER BY l.fecha_ent, m.nro_rooming, l.id_rool");
                cmd.Parameters.Add("@fec_ini", SqlDbType.DateTime).Value = fec_ini;
                cmd.Parameters.Add("@fec_fin", SqlDbType.DateTime).Value = fec_fin;
                return FoliosBD.ConsultaDS(cmd, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region TarjetasRegistro
        /// <summary>
        /// Registration cards, one row per live guest (table 0), of: guest id_facn (modo 0), the
        /// stays listed in elementos ("3,5,8", modo 1), or the stays in the house that entered on
        /// the hotel date (any other modo). Table 1: the hotel's name, the one-line card setting
        /// (tarj_reg_1lin) and the hotel date.
        /// </summary>
        public static DataSet RepTarjetasRegistro(int modo, string elementos, int id_facn, Identidad iden)
        {
            try
            {
                // The mode test runs in SQL. Modo 0 picks one guest; modo 1 matches stays by id in
                // a comma list, wrapped in commas with spaces removed so "3,5" never matches stay
                // 35; any other modo takes stays not checked out that entered on the hotel date.
                // Deleted guests and stays are left out in every mode. The second result set reads
                // the hotel's name from configuration row 1 and the card setting and hotel date
                // from HOTETABL.
                SqlCommand cmd = new SqlCommand("SELECT n.id_facn, n.id_face, n.nombre, ISNULL(na.desc_nac, '') AS nacionalidad, n.dni_cif, n.tipo_doc, n.sexo, n.adulto, " +
                    " ISNULL(n.fecha_nac, CAST('1900-01-01' AS DATETIME)) AS fecha_nac, n.direccion, n.localidad, n.ciudad, n.zip_code, n.provincia, " +
                    " ISNULL(n.venc_pas, CAST('1900-01-01' AS DATETIME)) AS venc_pas, ISNULL(h.habitacion, '') AS habitacion, f.fecha_ent, f.fecha_sal, f.precio, " +
                    " ISNULL(mo.cod_mone, '') AS cod_mone, ISNULL(c.contrato, '') AS contrato, ISNULL(a.cod_ralo, '') AS regimen, ISNULL(u.uso_hab, '') AS uso_hab, " +
                    " f.vip, f.referencia, f.observaciones " +
                    " FROM HOTEFACN n INNER JOIN HOTEFACE f ON f.id_face = n.id_face LEFT JOIN HOTENACI na ON na.id_naci = n.id_naci " +
                    " LEFT JOIN HOTEHABI h ON h.id_habi = f.id_habi LEFT JOIN SICLAMON mo ON mo.id_mone = f.id_mone LEFT JOIN HOTECONT c ON c.id_cont = f.id_cont " +
                    " LEFT JOIN HOTERALO a ON a.id_ralo = f.id_ralo LEFT JOIN HOTEUHAB u ON u.id_uhab = f.id_uhab " +
                    " WHERE n.eliminado = 0 AND f.eliminado = 0 AND ((@modo = 0 AND n.id_facn = @id_facn) " +
                    "   OR (@modo = 1 AND CHARINDEX(CONCAT(',', f.id_face, ','), CONCAT(',', REPLACE(@elementos, ' ', ''), ',')) > 0) " +
                    "   OR (@modo NOT IN (0, 1) AND f.check_out = 0 AND CAST(f.fecha_ent AS DATE) = " + FoliosBD.DiaHotelero + ")) " +
                    " ORDER BY h.habitacion, n.id_facn; " +
                    "SELECT TOP 1 w.NombreEmpresa, t.tarj_reg_1lin, t.fecha_hotelera FROM HOTEWCON w CROSS JOIN HOTETABL t WHERE w.IdConfiguracion = 1");
                cmd.Parameters.Add("@modo", SqlDbType.Int).Value = modo;
                cmd.Parameters.Add("@elementos", SqlDbType.VarChar, 8000).Value = elementos ?? "";
                cmd.Parameters.Add("@id_facn", SqlDbType.Int).Value = id_facn;
                return FoliosBD.ConsultaDS(cmd, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region CheckIntercambio
        /// <summary>
        /// The room changes of a hotel date: the current one while its audit has not run (zantes),
        /// otherwise the one audit id_zeje closed. Table 0 the changes with the rooms, uses and
        /// prices before and after, the reason, the operator and the stay's first guest; table 1 the
        /// hotel date.
        /// </summary>
        public static DataSet RepCheckInter(int id_zeje, bool zantes, Identidad iden)
        {
            try
            {
                // fecha is one SQL expression spliced in twice, so the filter and the second
                // result set use the same date. With zantes off and an unknown id_zeje it is NULL:
                // the filter matches nothing and the date comes back null.
                string fecha = "(CASE WHEN @zantes = 1 THEN " + FoliosBD.DiaHotelero + " ELSE (SELECT CAST(z.fecha_hotelera AS DATE) FROM HOTEZEJE z WHERE z.id_zeje = @id_zeje) END)";
                // Each change is inner-joined to its stay, so a change whose stay row is missing
                // is left out. Rooms, uses and operator are LEFT JOINs and read empty when
                // missing.
                SqlCommand cmd = new SqlCommand("SELECT c.id_camb, c.id_face, c.fecha_cambio, ISNULL(ho.habitacion, '') AS habitacion_ori, ISNULL(hd.habitacion, '') AS habitacion_des, " +
                    " ISNULL(uo.uso_hab, '') AS uso_hab_ori, ISNULL(ud.uso_hab, '') AS uso_hab_des, c.precio_ori, c.precio_des, c.motivo, ISNULL(op.nombre, '') AS operador, " +
                    FoliosBD.PrimerHuesped + " AS huesped " +
                    " FROM HOTECAMB c INNER JOIN HOTEFACE e ON e.id_face = c.id_face LEFT JOIN HOTEHABI ho ON ho.id_habi = c.id_habi_ori LEFT JOIN HOTEHABI hd ON hd.id_habi = c.id_habi_des " +
                    " LEFT JOIN HOTEUHAB uo ON uo.id_uhab = c.id_uhab_ori LEFT JOIN HOTEUHAB ud ON ud.id_uhab = c.id_uhab_des " +
                    " LEFT JOIN " + ReseOperadores() + " op ON op.id_oper = c.id_oper " +
                    " WHERE CAST(c.fecha_hotelera AS DATE) = " + fecha + " ORDER BY c.fecha_cambio, c.id_camb; " +
                    "SELECT " + fecha + " AS fecha_hotelera");
                cmd.Parameters.Add("@id_zeje", SqlDbType.Int).Value = id_zeje;
                cmd.Parameters.Add("@zantes", SqlDbType.Bit).Value = zantes;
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
