/*
 * Reads and saves the lodging catalogs of the hotel database through ADO.NET: nationalities, room
 * uses, taxes and their per-currency accounts, room types, features, availability groups, ranges,
 * lodging regimes with concepts and prices, nationality-language pairs and languages. Each Get
 * opens a connection for the identity's user, fills a DataTable and closes it. Each Put or Del
 * first asks Seguridad.VerficarPermiso, then runs its statement, any new-id lookup through
 * IdInsertado and the External.PutSevenManLogSheet entry in one transaction, committing all or
 * rolling all back. The int returned is the row's id, 1, or an unchanged marker when permission is
 * refused.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Settings.Objects;

namespace Seven.Front.Settings.Data
{
    /// <summary>
    /// Catalogs of the lodging side (tables in database/hotel_1_1_alojamiento.sql). The lists that
    /// take Modo, elemento and Elementos read them as the procedures of Access.ServFactHabitaciones
    /// and Access.ExpresionesCamarerasRangos do: Modo 1 keeps the ids listed in Elementos ("3,5,8"),
    /// any other Modo all of them, and elemento.eliminado
    /// false gives the live rows, true every row. The saves of those lists take eliminado true as the
    /// delete / restore action, which flips the row's flag.
    /// </summary>
    public partial class Access
    {
        /// <summary>
        /// The id the last INSERT of this connection gave (the Puts of Access.Alojamiento and
        /// Access.Comercial read a new row's id through it).
        /// </summary>
        private static int IdInsertado(SqlConnection SqlConexion, SqlTransaction Transaccion)
        {
            // Runs on the caller's connection and inside its open transaction, so it must come
            // after the INSERT and before Commit; @@IDENTITY then holds the identity that INSERT
            // made. A SELECT without FROM always yields one row, so Rows[0] exists. If the session
            // made no identity the value is NULL, its text is empty, and int.Parse throws
            // FormatException, which the caller's catch turns into a rollback.
            DataTable dt = new DataTable();
            SqlCommand SqlComando = new SqlCommand("SELECT @@IDENTITY AS Id");
            SqlComando.Connection = SqlConexion;
            SqlComando.Transaction = Transaccion;
            SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
            SqlAdaptador.SelectCommand = SqlComando;
            SqlAdaptador.Fill(dt);
            return int.Parse(dt.Rows[0]["Id"].ToString());
        }

        #region Nacionalidad
        /// <summary>
        /// One SQL statement carries both filters. The list test wraps the id and the list in
        /// commas. Elementos "3, 5,8" loses its spaces and becomes ",3,5,8,". Id 5 looks for ",5,"
        /// and is found; id 58 looks for ",58," and is not, so a short id never matches inside a
        /// longer one. An empty Elementos with Modo 1 gives ",," and no rows.
        /// </summary>
        public static DataTable GetNacionalidades(int Modo, Nacionalidad elemento, string Elementos, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                // The connection string is built on each call from the identity's U, and a new
                // connection is made for this one query.
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand SqlComando = new SqlCommand("SELECT id_naci, nacionalidad, desc_nac, eliminado FROM HOTENACI "
                    + "WHERE (@Eliminado = 1 OR eliminado = 0) AND (@Modo <> 1 OR CHARINDEX(CONCAT(',', id_naci, ','), CONCAT(',', REPLACE(@Elementos, ' ', ''), ',')) > 0) "
                    + "ORDER BY nacionalidad");

                SqlComando.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                // Elementos is sent as VarChar with size 1000, so a longer list is cut at that
                // length before the query sees it.
                SqlComando.Parameters.Add("@Elementos", SqlDbType.VarChar, 1000).Value = Elementos;
                SqlComando.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = elemento.eliminado;

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                // The connection is open only around Fill and closed right after it; the returned
                // DataTable holds its rows without it.
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// For drop-downs: every column of the live nationalities, sorted by code, with no Modo or
        /// list filter.
        /// </summary>
        public static DataTable GetNacionalidadesCombo(Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand SqlComando = new SqlCommand("SELECT * FROM HOTENACI WHERE eliminado = 0 ORDER BY nacionalidad");

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }

        public static int PutNacionalidades(Nacionalidad elemento, Identidad iden)
        {
            try
            {
                // The permission of the nationalities screen is checked before any connection is
                // opened, and only the value 1 lets the save run. A 0 also leaves a message in
                // Memoria.Error; any other value returns the marker with no message.
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O101008_NACIONALIDADES);
                // Marker returned when the save does not run. Inside the transaction it is
                // replaced by the row's id once the statement has executed.
                int Actualizacion = -2147483647;
                if (Verificacion == 1)
                {
                    try
                    {
                        SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        SqlConexion.Open();
                        // The save, the id lookup and the log row share this transaction. A
                        // failure in any of them, the log included, undoes the change and
                        // rethrows.
                        SqlTransaction Transaccion = SqlConexion.BeginTransaction();

                        try
                        {
                            SqlCommand SqlComando;
                            // Three cases, tested in this order. Id 0 inserts a new row with
                            // eliminado as given. An existing id with eliminado true flips the
                            // stored flag, so one call deletes a live row and the next restores
                            // it. Otherwise the fields are updated and the row is made live again
                            // with eliminado 0.
                            if (elemento.id_naci == 0)
                                SqlComando = new SqlCommand("INSERT INTO HOTENACI (nacionalidad, desc_nac, eliminado) VALUES (@nacionalidad, @desc_nac, @eliminado)");
                            else if (elemento.eliminado)
                                SqlComando = new SqlCommand("UPDATE HOTENACI SET eliminado = CASE WHEN eliminado = 0 THEN 1 ELSE 0 END WHERE id_naci = @id_naci");
                            else
                                SqlComando = new SqlCommand("UPDATE HOTENACI SET nacionalidad = @nacionalidad, desc_nac = @desc_nac, eliminado = 0 WHERE id_naci = @id_naci");

                            // Every parameter is added whatever the branch; a statement leaves
                            // unused the ones it does not name, such as @id_naci for the INSERT.
                            SqlComando.Parameters.Add("@id_naci", SqlDbType.Int).Value = elemento.id_naci;
                            // The sizes 10 and 60 bound the code and description as sent; longer
                            // strings are cut to them.
                            SqlComando.Parameters.Add("@nacionalidad", SqlDbType.VarChar, 10).Value = elemento.nacionalidad;
                            SqlComando.Parameters.Add("@desc_nac", SqlDbType.VarChar, 60).Value = elemento.desc_nac;
                            SqlComando.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;

                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;
                            SqlComando.ExecuteNonQuery();

                            // For an insert, the new id is read in the same transaction straight
                            // after the INSERT; in the other two cases the given id is returned.
                            Actualizacion = elemento.id_naci == 0 ? IdInsertado(SqlConexion, Transaccion) : elemento.id_naci;

                            // eliminado is tested first, so a new row sent with eliminado true is
                            // logged as Eliminar / Recuperar, not Crear. For example, id 0 with
                            // false gives Crear, id 12 with false gives Editar, and id 12 with
                            // true gives Eliminar / Recuperar.
                            string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_naci == 0 ? "Crear" : "Editar";

                            // The log text uses the id just resolved, so this call must follow the
                            // IdInsertado step. It writes through the same connection and
                            // transaction, so it commits or rolls back with the save.
                            External.PutSevenManLogSheet(Parametros.O101008_NACIONALIDADES, Accion + " Nacionalidades [" + Actualizacion + " - " + elemento.nacionalidad + " - " + elemento.desc_nac + "]", SqlConexion, Transaccion, iden);

                            Transaccion.Commit();
                            SqlConexion.Close();
                        }
                        catch
                        {
                            // Rollback runs before Close so the open transaction is undone
                            // explicitly; throw then passes the original exception to the caller.
                            Transaccion.Rollback();
                            SqlConexion.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                else
                    if (Verificacion == 0) { Memoria.Error = "Usuario no autorizado para realizar la acción"; }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region UsoHabitacion
        /// <summary>
        /// The live lodging regimes: the same list as GetRegimenesAlojamientoCombo.
        /// </summary>
        public static DataTable GetRegAlojCombo(Identidad iden)
        {
            try
            {
                // Delegates, so any change to that query's filter or order shows here as well.
                return GetRegimenesAlojamientoCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The uses with their room type's code and description.
        /// </summary>
        public static DataTable GetUsoHabitaciones(int Modo, UsoHabitacion elemento, string Elementos, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The LEFT JOIN keeps a use whose id_thab has no room type row; tipo_hab and
                // desc_t_hab then come back as DBNull. The deleted and list tests apply to the use
                // only, so a use whose room type is deleted is still listed.
                SqlCommand SqlComando = new SqlCommand("SELECT u.id_uhab, u.id_thab, u.uso_hab, u.desc_uso_hab, u.max_adultos, u.max_ninos, u.eliminado, t.tipo_hab, t.desc_t_hab "
                    + "FROM HOTEUHAB u LEFT JOIN HOTETHAB t ON t.id_thab = u.id_thab "
                    + "WHERE (@Eliminado = 1 OR u.eliminado = 0) AND (@Modo <> 1 OR CHARINDEX(CONCAT(',', u.id_uhab, ','), CONCAT(',', REPLACE(@Elementos, ' ', ''), ',')) > 0) "
                    + "ORDER BY u.uso_hab");

                SqlComando.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                SqlComando.Parameters.Add("@Elementos", SqlDbType.VarChar, 1000).Value = Elementos;
                SqlComando.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = elemento.eliminado;

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }

        public static int PutUsoHabitaciones(UsoHabitacion elemento, Identidad iden)
        {
            try
            {
                // Room uses are saved under the rooms permission, the same one that room types and
                // features use.
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O101011_HABITACIONES);
                int Actualizacion = -2147483647;
                if (Verificacion == 1)
                {
                    try
                    {
                        SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        SqlConexion.Open();
                        SqlTransaction Transaccion = SqlConexion.BeginTransaction();

                        try
                        {
                            SqlCommand SqlComando;
                            // The same three-way choice as for nationalities: insert, flag toggle,
                            // or a full update that also sets eliminado to 0.
                            if (elemento.id_uhab == 0)
                                SqlComando = new SqlCommand("INSERT INTO HOTEUHAB (id_thab, uso_hab, desc_uso_hab, max_adultos, max_ninos, eliminado) "
                                    + "VALUES (@id_thab, @uso_hab, @desc_uso_hab, @max_adultos, @max_ninos, @eliminado)");
                            else if (elemento.eliminado)
                                SqlComando = new SqlCommand("UPDATE HOTEUHAB SET eliminado = CASE WHEN eliminado = 0 THEN 1 ELSE 0 END WHERE id_uhab = @id_uhab");
                            else
                                SqlComando = new SqlCommand("UPDATE HOTEUHAB SET id_thab = @id_thab, uso_hab = @uso_hab, desc_uso_hab = @desc_uso_hab, "
                                    + "max_adultos = @max_adultos, max_ninos = @max_ninos, eliminado = 0 WHERE id_uhab = @id_uhab");

                            // The use id is sent as SmallInt, so it must stay within -32768 to
                            // 32767; id_thab goes as Int.
                            SqlComando.Parameters.Add("@id_uhab", SqlDbType.SmallInt).Value = elemento.id_uhab;
                            SqlComando.Parameters.Add("@id_thab", SqlDbType.Int).Value = elemento.id_thab;
                            SqlComando.Parameters.Add("@uso_hab", SqlDbType.VarChar, 10).Value = elemento.uso_hab;
                            SqlComando.Parameters.Add("@desc_uso_hab", SqlDbType.VarChar, 60).Value = elemento.desc_uso_hab;
                            // The maximum adults and children are sent as SmallInt and written
                            // only by the insert and the full update; the toggle leaves them as
                            // stored.
                            SqlComando.Parameters.Add("@max_adultos", SqlDbType.SmallInt).Value = elemento.max_adultos;
                            SqlComando.Parameters.Add("@max_ninos", SqlDbType.SmallInt).Value = elemento.max_ninos;
                            SqlComando.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;

                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;
                            SqlComando.ExecuteNonQuery();

                            // The new id is read before the log so the log text can carry it;
                            // edits and toggles return the id they were given.
                            Actualizacion = elemento.id_uhab == 0 ? IdInsertado(SqlConexion, Transaccion) : elemento.id_uhab;

                            string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_uhab == 0 ? "Crear" : "Editar";

                            // The log names the use's id, code and description under the rooms
                            // permission, inside the same transaction.
                            External.PutSevenManLogSheet(Parametros.O101011_HABITACIONES, Accion + " Usos de Habitación [" + Actualizacion + " - " + elemento.uso_hab + " - " + elemento.desc_uso_hab + "]", SqlConexion, Transaccion, iden);

                            Transaccion.Commit();
                            SqlConexion.Close();
                        }
                        catch
                        {
                            Transaccion.Rollback();
                            SqlConexion.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                else
                    if (Verificacion == 0) { Memoria.Error = "Usuario no autorizado para realizar la acción"; }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetUsoHabitacionesCombo(Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Only the use's own columns, without the room-type join that GetUsoHabitaciones
                // adds.
                SqlCommand SqlComando = new SqlCommand("SELECT * FROM HOTEUHAB WHERE eliminado = 0 ORDER BY uso_hab");

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Impuesto
        public static DataTable GetImpuestos(int Modo, Impuesto elemento, string Elementos, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Sorted by nivel first and description second, so taxes of one level sit
                // together. The deleted and list tests work as in GetNacionalidades.
                SqlCommand SqlComando = new SqlCommand("SELECT id_impu, desc_impu, porc_impu, eliminado, afecta_cange, nivel, apli_sup FROM SICLAIMP "
                    + "WHERE (@Eliminado = 1 OR eliminado = 0) AND (@Modo <> 1 OR CHARINDEX(CONCAT(',', id_impu, ','), CONCAT(',', REPLACE(@Elementos, ' ', ''), ',')) > 0) "
                    + "ORDER BY nivel, desc_impu");

                SqlComando.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                SqlComando.Parameters.Add("@Elementos", SqlDbType.VarChar, 1000).Value = Elementos;
                SqlComando.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = elemento.eliminado;

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetImpuestosCombo(Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // For drop-downs: sorted by description only, unlike GetImpuestos.
                SqlCommand SqlComando = new SqlCommand("SELECT * FROM SICLAIMP WHERE eliminado = 0 ORDER BY desc_impu");

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The accounts of one tax in each currency (the live rows), with the currency's code.
        /// </summary>
        public static DataTable GetImpuestosMoneda(int IdImpu, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The INNER JOIN drops account rows whose currency is missing from SICLAMON. Only
                // live rows of IdImpu come back, ordered by currency code.
                SqlCommand SqlComando = new SqlCommand("SELECT i.id_impu, i.id_mone, m.cod_mone, m.desc_mone, i.id_cuenta, i.eliminado "
                    + "FROM SICLAIMO i INNER JOIN SICLAMON m ON m.id_mone = i.id_mone "
                    + "WHERE i.id_impu = @id_impu AND i.eliminado = 0 ORDER BY m.cod_mone");

                SqlComando.Parameters.Add("@id_impu", SqlDbType.Int).Value = IdImpu;

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }

        public static int PutImpuestos(Impuesto elemento, Identidad iden)
        {
            try
            {
                // The tax permission guards this save and also PutImpuestosMoneda.
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O101002_IMPUESTOS);
                int Actualizacion = -2147483647;
                if (Verificacion == 1)
                {
                    try
                    {
                        SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        SqlConexion.Open();
                        SqlTransaction Transaccion = SqlConexion.BeginTransaction();

                        try
                        {
                            SqlCommand SqlComando;
                            // Same three cases as the other catalogs. The full update writes the
                            // level, the percent and both flags and sets eliminado to 0.
                            if (elemento.id_impu == 0)
                                SqlComando = new SqlCommand("INSERT INTO SICLAIMP (desc_impu, porc_impu, eliminado, afecta_cange, nivel, apli_sup) "
                                    + "VALUES (@desc_impu, @porc_impu, @eliminado, @afecta_cange, @nivel, @apli_sup)");
                            else if (elemento.eliminado)
                                SqlComando = new SqlCommand("UPDATE SICLAIMP SET eliminado = CASE WHEN eliminado = 0 THEN 1 ELSE 0 END WHERE id_impu = @id_impu");
                            else
                                SqlComando = new SqlCommand("UPDATE SICLAIMP SET desc_impu = @desc_impu, porc_impu = @porc_impu, eliminado = 0, "
                                    + "afecta_cange = @afecta_cange, nivel = @nivel, apli_sup = @apli_sup WHERE id_impu = @id_impu");

                            SqlComando.Parameters.Add("@id_impu", SqlDbType.Int).Value = elemento.id_impu;
                            SqlComando.Parameters.Add("@desc_impu", SqlDbType.VarChar, 60).Value = elemento.desc_impu;
                            // The percent is sent as Float; afecta_cange and apli_sup are sent as
                            // Bit.
                            SqlComando.Parameters.Add("@porc_impu", SqlDbType.Float).Value = elemento.porc_impu;
                            SqlComando.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                            SqlComando.Parameters.Add("@afecta_cange", SqlDbType.Bit).Value = elemento.afecta_cange;
                            SqlComando.Parameters.Add("@nivel", SqlDbType.SmallInt).Value = elemento.nivel;
                            SqlComando.Parameters.Add("@apli_sup", SqlDbType.Bit).Value = elemento.apli_sup;

                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;
                            SqlComando.ExecuteNonQuery();

                            Actualizacion = elemento.id_impu == 0 ? IdInsertado(SqlConexion, Transaccion) : elemento.id_impu;

                            string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_impu == 0 ? "Crear" : "Editar";

                            // The log carries the id, the description and the percent as the
                            // double prints itself.
                            External.PutSevenManLogSheet(Parametros.O101002_IMPUESTOS, Accion + " Impuestos [" + Actualizacion + " - " + elemento.desc_impu + " - " + elemento.porc_impu + "]", SqlConexion, Transaccion, iden);

                            Transaccion.Commit();
                            SqlConexion.Close();
                        }
                        catch
                        {
                            Transaccion.Rollback();
                            SqlConexion.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                else
                    if (Verificacion == 0) { Memoria.Error = "Usuario no autorizado para realizar la acción"; }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sets the account of a tax in one currency; eliminado true takes the currency off the tax.
        /// </summary>
        public static int PutImpuestosMoneda(ImpuestoMoneda elemento, Identidad iden)
        {
            try
            {
                // Shares the tax permission with PutImpuestos, so whoever may edit a tax may also
                // set its per-currency accounts.
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O101002_IMPUESTOS);
                int Actualizacion = -2147483647;
                if (Verificacion == 1)
                {
                    try
                    {
                        SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        SqlConexion.Open();
                        SqlTransaction Transaccion = SqlConexion.BeginTransaction();

                        try
                        {
                            // One batch of two statements: the rows for this tax and currency are
                            // removed, then one new row is inserted, so exactly one row remains
                            // for the pair. A pair seen for the first time is simply created. With
                            // eliminado true the inserted row carries 1, and GetImpuestosMoneda
                            // leaves it out.
                            SqlCommand SqlComando = new SqlCommand("DELETE FROM SICLAIMO WHERE id_impu = @id_impu AND id_mone = @id_mone; "
                                + "INSERT INTO SICLAIMO (id_impu, id_mone, id_cuenta, eliminado) VALUES (@id_impu, @id_mone, @id_cuenta, @eliminado)");

                            SqlComando.Parameters.Add("@id_impu", SqlDbType.Int).Value = elemento.id_impu;
                            SqlComando.Parameters.Add("@id_mone", SqlDbType.Int).Value = elemento.id_mone;
                            SqlComando.Parameters.Add("@id_cuenta", SqlDbType.Int).Value = elemento.id_cuenta;
                            SqlComando.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;

                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;
                            SqlComando.ExecuteNonQuery();

                            // No id is read here, since the pair itself identifies the row; the
                            // log names the tax, the currency and the account.
                            string Accion = elemento.eliminado ? "Eliminar" : "Agregar / Editar";

                            External.PutSevenManLogSheet(Parametros.O101002_IMPUESTOS, Accion + " Impuestos por Moneda [" + elemento.id_impu + " - " + elemento.id_mone + " -> " + elemento.id_cuenta + "]", SqlConexion, Transaccion, iden);

                            Transaccion.Commit();
                            SqlConexion.Close();

                            // 1 is set only after Commit returns, so it means the pair was saved.
                            Actualizacion = 1;
                        }
                        catch
                        {
                            Transaccion.Rollback();
                            SqlConexion.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                else
                    if (Verificacion == 0) { Memoria.Error = "Usuario no autorizado para realizar la acción"; }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region TipoHabitacion
        /// <summary>
        /// Saves a room type under 101011. Changing the code of an existing type also needs 101041:
        /// without it the stored code is kept and the rest is saved, as PutHabitaciones does with
        /// the room number.
        /// </summary>
        public static int PutTipoHabitaciones(TipoHabitacion elemento, Identidad iden)
        {
            try
            {
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O101011_HABITACIONES);
                int Actualizacion = -2147483647;
                if (Verificacion == 1)
                {
                    try
                    {
                        SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        SqlConexion.Open();
                        SqlTransaction Transaccion = SqlConexion.BeginTransaction();

                        try
                        {
                            SqlCommand SqlComando;
                            // The code check runs only when an existing type is edited; inserts
                            // and toggles skip it. The stored code is read inside the same
                            // transaction that then writes.
                            if (elemento.id_thab != 0 && !elemento.eliminado)
                            {
                                DataTable dt = new DataTable();
                                SqlComando = new SqlCommand("SELECT tipo_hab FROM HOTETHAB WHERE id_thab = @id_thab");
                                SqlComando.Parameters.Add("@id_thab", SqlDbType.Int).Value = elemento.id_thab;
                                SqlComando.Connection = SqlConexion;
                                SqlComando.Transaction = Transaccion;
                                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                                SqlAdaptador.SelectCommand = SqlComando;
                                SqlAdaptador.Fill(dt);
                                if (dt.Rows.Count > 0)
                                {
                                    // Both codes are compared with trailing spaces removed, and a
                                    // null code counts as empty. Stored "DBL  " against "DBL" is
                                    // no change; "DBL" against "TPL" is one. An id with no stored
                                    // row skips the check.
                                    string tipo_hab_original = dt.Rows[0]["tipo_hab"].ToString().TrimEnd();
                                    if (!tipo_hab_original.Equals((elemento.tipo_hab ?? "").TrimEnd()))
                                    {
                                        // Any answer other than 1 for the code permission writes
                                        // the stored code back into elemento.tipo_hab. The update
                                        // then keeps it, and the caller's object ends up holding
                                        // it too. With 1, the change is logged under that
                                        // permission before the save.
                                        if (Seguridad.VerficarPermiso(iden.U, Parametros.O101041_HABI_MODIF_CODIGO_TIPO_HAB) != 1) elemento.tipo_hab = tipo_hab_original;
                                        else External.PutSevenManLogSheet(Parametros.O101041_HABI_MODIF_CODIGO_TIPO_HAB, "[" + elemento.id_thab + ": " + tipo_hab_original + " -> " + elemento.tipo_hab + "]", SqlConexion, Transaccion, iden);
                                    }
                                }
                            }

                            // Same three cases as the other catalogs. The insert and the full
                            // update also write id_con0 and orden_visual.
                            if (elemento.id_thab == 0)
                                SqlComando = new SqlCommand("INSERT INTO HOTETHAB (id_con0, tipo_hab, desc_t_hab, max_adultos, max_ninos, eliminado, orden_visual) "
                                    + "VALUES (@id_con0, @tipo_hab, @desc_t_hab, @max_adultos, @max_ninos, @eliminado, @orden_visual)");
                            else if (elemento.eliminado)
                                SqlComando = new SqlCommand("UPDATE HOTETHAB SET eliminado = CASE WHEN eliminado = 0 THEN 1 ELSE 0 END WHERE id_thab = @id_thab");
                            else
                                SqlComando = new SqlCommand("UPDATE HOTETHAB SET id_con0 = @id_con0, tipo_hab = @tipo_hab, desc_t_hab = @desc_t_hab, max_adultos = @max_adultos, "
                                    + "max_ninos = @max_ninos, eliminado = 0, orden_visual = @orden_visual WHERE id_thab = @id_thab");

                            SqlComando.Parameters.Add("@id_thab", SqlDbType.Int).Value = elemento.id_thab;
                            SqlComando.Parameters.Add("@id_con0", SqlDbType.Int).Value = elemento.id_con0;
                            SqlComando.Parameters.Add("@tipo_hab", SqlDbType.VarChar, 10).Value = elemento.tipo_hab;
                            SqlComando.Parameters.Add("@desc_t_hab", SqlDbType.VarChar, 60).Value = elemento.desc_t_hab;
                            SqlComando.Parameters.Add("@max_adultos", SqlDbType.SmallInt).Value = elemento.max_adultos;
                            SqlComando.Parameters.Add("@max_ninos", SqlDbType.SmallInt).Value = elemento.max_ninos;
                            SqlComando.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                            // orden_visual is sent as SmallInt and sorts the combo list of room
                            // types.
                            SqlComando.Parameters.Add("@orden_visual", SqlDbType.SmallInt).Value = elemento.orden_visual;

                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;
                            SqlComando.ExecuteNonQuery();

                            // The id is resolved after the write so an insert reports the new
                            // identity.
                            Actualizacion = elemento.id_thab == 0 ? IdInsertado(SqlConexion, Transaccion) : elemento.id_thab;

                            string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_thab == 0 ? "Crear" : "Editar";

                            // Logged under the rooms permission with the final code, which may be
                            // the restored one when the code change was refused.
                            External.PutSevenManLogSheet(Parametros.O101011_HABITACIONES, Accion + " Tipos de Habitación [" + Actualizacion + " - " + elemento.tipo_hab + " - " + elemento.desc_t_hab + "]", SqlConexion, Transaccion, iden);

                            Transaccion.Commit();
                            SqlConexion.Close();
                        }
                        catch
                        {
                            Transaccion.Rollback();
                            SqlConexion.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                else
                    if (Verificacion == 0) { Memoria.Error = "Usuario no autorizado para realizar la acción"; }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetTipoHabitacionesCombo(Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Sorted by orden_visual, then by code, so the display order set on each type
                // drives drop-downs.
                SqlCommand SqlComando = new SqlCommand("SELECT * FROM HOTETHAB WHERE eliminado = 0 ORDER BY orden_visual, tipo_hab");

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Caracteristica
        public static DataTable GetCaracteristicas(int Modo, Caracteristica elemento, string Elementos, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Same filter layout as GetNacionalidades over the features table, sorted by
                // description.
                SqlCommand SqlComando = new SqlCommand("SELECT id_caha, desc_c_hab, eliminado FROM HOTECAHA "
                    + "WHERE (@Eliminado = 1 OR eliminado = 0) AND (@Modo <> 1 OR CHARINDEX(CONCAT(',', id_caha, ','), CONCAT(',', REPLACE(@Elementos, ' ', ''), ',')) > 0) "
                    + "ORDER BY desc_c_hab");

                SqlComando.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                SqlComando.Parameters.Add("@Elementos", SqlDbType.VarChar, 1000).Value = Elementos;
                SqlComando.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = elemento.eliminado;

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }

        public static int PutCaracteristicas(Caracteristica elemento, Identidad iden)
        {
            try
            {
                // Features are saved under the rooms permission.
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O101011_HABITACIONES);
                int Actualizacion = -2147483647;
                if (Verificacion == 1)
                {
                    try
                    {
                        SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        SqlConexion.Open();
                        SqlTransaction Transaccion = SqlConexion.BeginTransaction();

                        try
                        {
                            SqlCommand SqlComando;
                            // Insert, toggle, or an update of the description that also sets
                            // eliminado to 0.
                            if (elemento.id_caha == 0)
                                SqlComando = new SqlCommand("INSERT INTO HOTECAHA (desc_c_hab, eliminado) VALUES (@desc_c_hab, @eliminado)");
                            else if (elemento.eliminado)
                                SqlComando = new SqlCommand("UPDATE HOTECAHA SET eliminado = CASE WHEN eliminado = 0 THEN 1 ELSE 0 END WHERE id_caha = @id_caha");
                            else
                                SqlComando = new SqlCommand("UPDATE HOTECAHA SET desc_c_hab = @desc_c_hab, eliminado = 0 WHERE id_caha = @id_caha");

                            SqlComando.Parameters.Add("@id_caha", SqlDbType.Int).Value = elemento.id_caha;
                            SqlComando.Parameters.Add("@desc_c_hab", SqlDbType.VarChar, 60).Value = elemento.desc_c_hab;
                            SqlComando.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;

                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;
                            SqlComando.ExecuteNonQuery();

                            // Returns the new identity for an insert, otherwise the id given.
                            Actualizacion = elemento.id_caha == 0 ? IdInsertado(SqlConexion, Transaccion) : elemento.id_caha;

                            string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_caha == 0 ? "Crear" : "Editar";

                            External.PutSevenManLogSheet(Parametros.O101011_HABITACIONES, Accion + " Características [" + Actualizacion + " - " + elemento.desc_c_hab + "]", SqlConexion, Transaccion, iden);

                            Transaccion.Commit();
                            SqlConexion.Close();
                        }
                        catch
                        {
                            Transaccion.Rollback();
                            SqlConexion.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                else
                    if (Verificacion == 0) { Memoria.Error = "Usuario no autorizado para realizar la acción"; }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetCaracteristicasCombo(Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // For drop-downs: all columns of the live features, sorted by description.
                SqlCommand SqlComando = new SqlCommand("SELECT * FROM HOTECAHA WHERE eliminado = 0 ORDER BY desc_c_hab");

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region GrupoDisponibilidad
        /// <summary>
        /// The group has activo in place of eliminado: elemento.activo true gives the active groups
        /// only, false every group.
        /// </summary>
        public static DataTable GetGruposDisponibilidades(int Modo, GrupoDisponibilidad elemento, string Elementos, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Sorted by orden_visual, then description, the same order as
                // GetGruposDisponibilidadesCombo. The list test works as in GetNacionalidades.
                SqlCommand SqlComando = new SqlCommand("SELECT id_disp, desc_disp, orden_visual, activo FROM HOTEDISP "
                    + "WHERE (@activo = 0 OR activo = 1) AND (@Modo <> 1 OR CHARINDEX(CONCAT(',', id_disp, ','), CONCAT(',', REPLACE(@Elementos, ' ', ''), ',')) > 0) "
                    + "ORDER BY orden_visual, desc_disp");

                SqlComando.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                SqlComando.Parameters.Add("@Elementos", SqlDbType.VarChar, 1000).Value = Elementos;
                SqlComando.Parameters.Add("@activo", SqlDbType.Bit).Value = elemento.activo;

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetGruposDisponibilidadesTipoHabi(int IdDisp, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The INNER JOIN hides a link to a missing room type. A link to a deleted type is
                // still returned, since eliminado is not tested.
                SqlCommand SqlComando = new SqlCommand("SELECT d.id_disp, d.id_thab, t.tipo_hab, t.desc_t_hab "
                    + "FROM HOTEDITH d INNER JOIN HOTETHAB t ON t.id_thab = d.id_thab "
                    + "WHERE d.id_disp = @id_disp ORDER BY t.orden_visual, t.tipo_hab");

                SqlComando.Parameters.Add("@id_disp", SqlDbType.Int).Value = IdDisp;

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }

        public static int PutGruposDisponibilidades(GrupoDisponibilidad elemento, Identidad iden)
        {
            try
            {
                // Groups and their room-type lists are both guarded by the availability-groups
                // permission.
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O101042_GRUPOS_DISPONIBILIDADES);
                int Actualizacion = -2147483647;
                if (Verificacion == 1)
                {
                    try
                    {
                        SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        SqlConexion.Open();
                        SqlTransaction Transaccion = SqlConexion.BeginTransaction();

                        try
                        {
                            SqlCommand SqlComando;
                            // Groups have no toggle branch: an existing id always gets the full
                            // update, activo included, so a group is deactivated by a normal save
                            // with activo false.
                            if (elemento.id_disp == 0)
                                SqlComando = new SqlCommand("INSERT INTO HOTEDISP (desc_disp, orden_visual, activo) VALUES (@desc_disp, @orden_visual, @activo)");
                            else
                                SqlComando = new SqlCommand("UPDATE HOTEDISP SET desc_disp = @desc_disp, orden_visual = @orden_visual, activo = @activo WHERE id_disp = @id_disp");

                            SqlComando.Parameters.Add("@id_disp", SqlDbType.Int).Value = elemento.id_disp;
                            SqlComando.Parameters.Add("@desc_disp", SqlDbType.VarChar, 60).Value = elemento.desc_disp;
                            SqlComando.Parameters.Add("@orden_visual", SqlDbType.SmallInt).Value = elemento.orden_visual;
                            SqlComando.Parameters.Add("@activo", SqlDbType.Bit).Value = elemento.activo;

                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;
                            SqlComando.ExecuteNonQuery();

                            Actualizacion = elemento.id_disp == 0 ? IdInsertado(SqlConexion, Transaccion) : elemento.id_disp;

                            // Accion is only Crear or Editar here; a change of activo is logged as
                            // Editar.
                            string Accion = elemento.id_disp == 0 ? "Crear" : "Editar";

                            External.PutSevenManLogSheet(Parametros.O101042_GRUPOS_DISPONIBILIDADES, Accion + " Grupos de Disponibilidad [" + Actualizacion + " - " + elemento.desc_disp + "]", SqlConexion, Transaccion, iden);

                            Transaccion.Commit();
                            SqlConexion.Close();
                        }
                        catch
                        {
                            Transaccion.Rollback();
                            SqlConexion.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                else
                    if (Verificacion == 0) { Memoria.Error = "Usuario no autorizado para realizar la acción"; }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Replaces the room types of a group with those listed in Elementos ("3,5,8").
        /// </summary>
        public static int PutGruposDisponibilidadesTipoHabi(int IdDisp, string Elementos, Identidad iden)
        {
            try
            {
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O101042_GRUPOS_DISPONIBILIDADES);
                int Actualizacion = -2147483647;
                if (Verificacion == 1)
                {
                    try
                    {
                        SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        SqlConexion.Open();
                        SqlTransaction Transaccion = SqlConexion.BeginTransaction();

                        try
                        {
                            // Every link of the group is removed first and the list inserted
                            // afterwards, all in the transaction, so a failure at any piece leaves
                            // the old links in place. An empty list leaves the group with no room
                            // types.
                            SqlCommand SqlComando = new SqlCommand("DELETE FROM HOTEDITH WHERE id_disp = @id_disp");
                            SqlComando.Parameters.Add("@id_disp", SqlDbType.Int).Value = IdDisp;
                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;
                            SqlComando.ExecuteNonQuery();

                            // Empty pieces between commas are dropped and blank ones skipped. For
                            // example, "3, 5,,8" yields 3, 5 and 8. A piece such as "5a" makes
                            // int.Parse throw FormatException, and the whole replacement rolls
                            // back.
                            foreach (string id_thab in (Elementos ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                            {
                                if (id_thab.Trim().Length == 0) continue;
                                // NOT EXISTS stops a repeated id from being linked twice: "3,5,3"
                                // links 3 and 5 once each.
                                SqlComando = new SqlCommand("INSERT INTO HOTEDITH (id_disp, id_thab) SELECT @id_disp, @id_thab "
                                    + "WHERE NOT EXISTS (SELECT 1 FROM HOTEDITH WHERE id_disp = @id_disp AND id_thab = @id_thab)");
                                SqlComando.Parameters.Add("@id_disp", SqlDbType.Int).Value = IdDisp;
                                SqlComando.Parameters.Add("@id_thab", SqlDbType.Int).Value = int.Parse(id_thab.Trim());
                                SqlComando.Connection = SqlConexion;
                                SqlComando.Transaction = Transaccion;
                                SqlComando.ExecuteNonQuery();
                            }

                            // The log records the list as received, spaces and repeats included.
                            External.PutSevenManLogSheet(Parametros.O101042_GRUPOS_DISPONIBILIDADES, "Tipos de Habitación del Grupo de Disponibilidad [" + IdDisp + ": " + Elementos + "]", SqlConexion, Transaccion, iden);

                            Transaccion.Commit();
                            SqlConexion.Close();

                            // Set after Commit, so 1 means the group's list was replaced.
                            Actualizacion = 1;
                        }
                        catch
                        {
                            Transaccion.Rollback();
                            SqlConexion.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                else
                    if (Verificacion == 0) { Memoria.Error = "Usuario no autorizado para realizar la acción"; }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetGruposDisponibilidadesCombo(Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // For drop-downs: only the active groups, in display order.
                SqlCommand SqlComando = new SqlCommand("SELECT * FROM HOTEDISP WHERE activo = 1 ORDER BY orden_visual, desc_disp");

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region RangoHabi
        public static DataTable GetRangoHabiCombo(Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // For drop-downs: every column of the live ranges, sorted by codigo_rango.
                SqlCommand SqlComando = new SqlCommand("SELECT * FROM HOTERANG WHERE eliminado = 0 ORDER BY codigo_rango");

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region RegimenAlojamiento
        /// <summary>
        /// elemento.id_ralo other than 0 reads that regime only; Eliminado true includes the deleted
        /// ones.
        /// </summary>
        public static DataTable GetRegimenesAlojamiento(RegimenAlojamiento elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // When id_ralo is set, the deleted test still applies: a deleted regime read by id
                // comes back only when Eliminado is true.
                SqlCommand SqlComando = new SqlCommand("SELECT id_ralo, cod_ralo, desc_ralo, eliminado FROM HOTERALO "
                    + "WHERE (@id_ralo = 0 OR id_ralo = @id_ralo) AND (@Eliminado = 1 OR eliminado = 0) ORDER BY cod_ralo");

                SqlComando.Parameters.Add("@id_ralo", SqlDbType.Int).Value = elemento.id_ralo;
                SqlComando.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same filter as GetRegimenesAlojamiento, one row per concept of each regime for printing.
        /// </summary>
        public static DataTable RepRegimenesAlojamiento(RegimenAlojamiento elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The LEFT JOIN keeps a regime with no concepts as one row whose concept columns
                // are DBNull. A regime with three concepts gives three rows, ordered by concept id
                // within the regime code. The deleted test applies to the regime only.
                SqlCommand SqlComando = new SqlCommand("SELECT r.id_ralo, r.cod_ralo, r.desc_ralo, r.eliminado, c.id_rali, c.id_con0, c.tipo, c.PPax "
                    + "FROM HOTERALO r LEFT JOIN HOTERALI c ON c.id_ralo = r.id_ralo "
                    + "WHERE (@id_ralo = 0 OR r.id_ralo = @id_ralo) AND (@Eliminado = 1 OR r.eliminado = 0) ORDER BY r.cod_ralo, c.id_rali");

                SqlComando.Parameters.Add("@id_ralo", SqlDbType.Int).Value = elemento.id_ralo;
                SqlComando.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the regime's id (the new one for id_ralo 0). Deleting and restoring go through
        /// DelRegimenesAlojamiento.
        /// </summary>
        public static int PutRegimenesAlojamiento(RegimenAlojamiento elemento, Identidad iden)
        {
            try
            {
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O101010_REGIMENES_ALOJAMIENTO);
                int Actualizacion = -2147483647;
                if (Verificacion == 1)
                {
                    try
                    {
                        SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        SqlConexion.Open();
                        SqlTransaction Transaccion = SqlConexion.BeginTransaction();

                        try
                        {
                            SqlCommand SqlComando;
                            // Only two branches, and eliminado is written as given in both, with
                            // no toggle. An existing regime sent with eliminado true is set
                            // deleted, not flipped.
                            if (elemento.id_ralo == 0)
                                SqlComando = new SqlCommand("INSERT INTO HOTERALO (cod_ralo, desc_ralo, eliminado) VALUES (@cod_ralo, @desc_ralo, @eliminado)");
                            else
                                SqlComando = new SqlCommand("UPDATE HOTERALO SET cod_ralo = @cod_ralo, desc_ralo = @desc_ralo, eliminado = @eliminado WHERE id_ralo = @id_ralo");

                            SqlComando.Parameters.Add("@id_ralo", SqlDbType.Int).Value = elemento.id_ralo;
                            SqlComando.Parameters.Add("@cod_ralo", SqlDbType.VarChar, 10).Value = elemento.cod_ralo;
                            SqlComando.Parameters.Add("@desc_ralo", SqlDbType.VarChar, 60).Value = elemento.desc_ralo;
                            SqlComando.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;

                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;
                            SqlComando.ExecuteNonQuery();

                            Actualizacion = elemento.id_ralo == 0 ? IdInsertado(SqlConexion, Transaccion) : elemento.id_ralo;

                            // Accion ignores eliminado, so a save that sets the flag is logged as
                            // Editar.
                            string Accion = elemento.id_ralo == 0 ? "Crear" : "Editar";

                            External.PutSevenManLogSheet(Parametros.O101010_REGIMENES_ALOJAMIENTO, Accion + " Regímenes de Alojamiento [" + Actualizacion + " - " + elemento.cod_ralo + " - " + elemento.desc_ralo + "]", SqlConexion, Transaccion, iden);

                            Transaccion.Commit();
                            SqlConexion.Close();
                        }
                        catch
                        {
                            Transaccion.Rollback();
                            SqlConexion.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                else
                    if (Verificacion == 0) { Memoria.Error = "Usuario no autorizado para realizar la acción"; }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Toggles the deleted state of one regime, as DelRangoHabi does for ranges.
        /// </summary>
        public static int DelRegimenesAlojamiento(int id_ralo, Identidad iden)
        {
            try
            {
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O101010_REGIMENES_ALOJAMIENTO);
                int Actualizacion = -2147483647;
                if (Verificacion == 1)
                {
                    try
                    {
                        SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        SqlConexion.Open();
                        SqlTransaction Transaccion = SqlConexion.BeginTransaction();

                        try
                        {
                            DataTable dt = new DataTable();
                            // The code is read only for the log text. An unknown id yields no row,
                            // Rows[0] throws IndexOutOfRangeException, and the transaction rolls
                            // back before any update.
                            SqlCommand SqlComando = new SqlCommand("SELECT cod_ralo FROM HOTERALO WHERE id_ralo = @id_ralo");
                            SqlComando.Parameters.Add("@id_ralo", SqlDbType.Int).Value = id_ralo;
                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;
                            SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                            SqlAdaptador.SelectCommand = SqlComando;
                            SqlAdaptador.Fill(dt);
                            string cod_ralo = dt.Rows[0]["cod_ralo"].ToString().TrimEnd();

                            // The CASE flips the flag, so calling this twice leaves the regime as
                            // it started.
                            SqlComando = new SqlCommand("UPDATE HOTERALO SET eliminado = CASE WHEN eliminado = 0 THEN 1 ELSE 0 END WHERE id_ralo = @id_ralo");
                            SqlComando.Parameters.Add("@id_ralo", SqlDbType.Int).Value = id_ralo;
                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;
                            SqlComando.ExecuteNonQuery();

                            External.PutSevenManLogSheet(Parametros.O101010_REGIMENES_ALOJAMIENTO, "Eliminar / Recuperar Regímenes de Alojamiento [" + id_ralo + " - " + cod_ralo + "]", SqlConexion, Transaccion, iden);

                            Transaccion.Commit();
                            SqlConexion.Close();

                            // 1 comes back after Commit, whichever way the flag went.
                            Actualizacion = 1;
                        }
                        catch
                        {
                            Transaccion.Rollback();
                            SqlConexion.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                else
                    if (Verificacion == 0) { Memoria.Error = "Usuario no autorizado para realizar la acción"; }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetRegimenesAlojamientoCombo(Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // For drop-downs: every column of the live regimes, sorted by code.
                SqlCommand SqlComando = new SqlCommand("SELECT * FROM HOTERALO WHERE eliminado = 0 ORDER BY cod_ralo");

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region RegimenAlojamientoConceptos
        public static DataTable GetRegAlojConceptos(int id_ralo, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Every concept row of the regime in id order, with no deleted test.
                SqlCommand SqlComando = new SqlCommand("SELECT id_rali, id_ralo, id_con0, tipo, PPax FROM HOTERALI WHERE id_ralo = @id_ralo ORDER BY id_rali");

                SqlComando.Parameters.Add("@id_ralo", SqlDbType.Int).Value = id_ralo;

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }

        public static int PutRegAlojConceptos(RegAlojConcepto elemento, Identidad iden)
        {
            try
            {
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O101010_REGIMENES_ALOJAMIENTO);
                int Actualizacion = -2147483647;
                if (Verificacion == 1)
                {
                    try
                    {
                        SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        SqlConexion.Open();
                        SqlTransaction Transaccion = SqlConexion.BeginTransaction();

                        try
                        {
                            SqlCommand SqlComando;
                            // Insert or full update. Since id_ralo is written too, an update can
                            // also move the concept to another regime.
                            if (elemento.id_rali == 0)
                                SqlComando = new SqlCommand("INSERT INTO HOTERALI (id_ralo, id_con0, tipo, PPax) VALUES (@id_ralo, @id_con0, @tipo, @PPax)");
                            else
                                SqlComando = new SqlCommand("UPDATE HOTERALI SET id_ralo = @id_ralo, id_con0 = @id_con0, tipo = @tipo, PPax = @PPax WHERE id_rali = @id_rali");

                            SqlComando.Parameters.Add("@id_rali", SqlDbType.Int).Value = elemento.id_rali;
                            SqlComando.Parameters.Add("@id_ralo", SqlDbType.Int).Value = elemento.id_ralo;
                            SqlComando.Parameters.Add("@id_con0", SqlDbType.Int).Value = elemento.id_con0;
                            SqlComando.Parameters.Add("@tipo", SqlDbType.Int).Value = elemento.tipo;
                            SqlComando.Parameters.Add("@PPax", SqlDbType.Bit).Value = elemento.PPax;

                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;
                            SqlComando.ExecuteNonQuery();

                            // Returns the new concept id for an insert, otherwise the one given.
                            Actualizacion = elemento.id_rali == 0 ? IdInsertado(SqlConexion, Transaccion) : elemento.id_rali;

                            string Accion = elemento.id_rali == 0 ? "Crear" : "Editar";

                            // The log lists the regime, the concept id and the concept's id_con0,
                            // in that order.
                            External.PutSevenManLogSheet(Parametros.O101010_REGIMENES_ALOJAMIENTO, Accion + " Conceptos del Régimen de Alojamiento [" + elemento.id_ralo + " - " + Actualizacion + " - " + elemento.id_con0 + "]", SqlConexion, Transaccion, iden);

                            Transaccion.Commit();
                            SqlConexion.Close();
                        }
                        catch
                        {
                            Transaccion.Rollback();
                            SqlConexion.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                else
                    if (Verificacion == 0) { Memoria.Error = "Usuario no autorizado para realizar la acción"; }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Removes a concept from its regime, with its prices.
        /// </summary>
        public static int DelRegAlojConceptos(int id_rali, Identidad iden)
        {
            try
            {
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O101010_REGIMENES_ALOJAMIENTO);
                int Actualizacion = -2147483647;
                if (Verificacion == 1)
                {
                    try
                    {
                        SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        SqlConexion.Open();
                        SqlTransaction Transaccion = SqlConexion.BeginTransaction();

                        try
                        {
                            // Prices go first and the concept after, both in the transaction, so
                            // no price row is left pointing at the removed id_rali. An unknown id
                            // deletes nothing yet still logs and returns 1.
                            SqlCommand SqlComando = new SqlCommand("DELETE FROM HOTERALD WHERE id_rali = @id_rali");
                            SqlComando.Parameters.Add("@id_rali", SqlDbType.Int).Value = id_rali;
                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;
                            SqlComando.ExecuteNonQuery();

                            SqlComando = new SqlCommand("DELETE FROM HOTERALI WHERE id_rali = @id_rali");
                            SqlComando.Parameters.Add("@id_rali", SqlDbType.Int).Value = id_rali;
                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;
                            SqlComando.ExecuteNonQuery();

                            External.PutSevenManLogSheet(Parametros.O101010_REGIMENES_ALOJAMIENTO, "Eliminar Conceptos del Régimen de Alojamiento [" + id_rali + "]", SqlConexion, Transaccion, iden);

                            Transaccion.Commit();
                            SqlConexion.Close();

                            Actualizacion = 1;
                        }
                        catch
                        {
                            Transaccion.Rollback();
                            SqlConexion.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                else
                    if (Verificacion == 0) { Memoria.Error = "Usuario no autorizado para realizar la acción"; }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region RegimenAlojamientoPrecios
        public static DataTable GetRegAlojPrecios(int id_rali, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Every price row of one concept, in id order.
                SqlCommand SqlComando = new SqlCommand("SELECT id_rald, id_rali, id_pre0, precio FROM HOTERALD WHERE id_rali = @id_rali ORDER BY id_rald");

                SqlComando.Parameters.Add("@id_rali", SqlDbType.Int).Value = id_rali;

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }

        public static int PutRegAlojPrecios(RegAlojPrecio elemento, Identidad iden)
        {
            try
            {
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O101010_REGIMENES_ALOJAMIENTO);
                int Actualizacion = -2147483647;
                if (Verificacion == 1)
                {
                    try
                    {
                        SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        SqlConexion.Open();
                        SqlTransaction Transaccion = SqlConexion.BeginTransaction();

                        try
                        {
                            SqlCommand SqlComando;
                            // Insert or full update; an update may also move the price to another
                            // concept through id_rali.
                            if (elemento.id_rald == 0)
                                SqlComando = new SqlCommand("INSERT INTO HOTERALD (id_rali, id_pre0, precio) VALUES (@id_rali, @id_pre0, @precio)");
                            else
                                SqlComando = new SqlCommand("UPDATE HOTERALD SET id_rali = @id_rali, id_pre0 = @id_pre0, precio = @precio WHERE id_rald = @id_rald");

                            SqlComando.Parameters.Add("@id_rald", SqlDbType.Int).Value = elemento.id_rald;
                            SqlComando.Parameters.Add("@id_rali", SqlDbType.Int).Value = elemento.id_rali;
                            SqlComando.Parameters.Add("@id_pre0", SqlDbType.Int).Value = elemento.id_pre0;
                            // precio is sent as Money.
                            SqlComando.Parameters.Add("@precio", SqlDbType.Money).Value = elemento.precio;

                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;
                            SqlComando.ExecuteNonQuery();

                            Actualizacion = elemento.id_rald == 0 ? IdInsertado(SqlConexion, Transaccion) : elemento.id_rald;

                            string Accion = elemento.id_rald == 0 ? "Crear" : "Editar";

                            // The log carries the concept, the id_pre0 and the price as the value
                            // prints itself, not the price row's id.
                            External.PutSevenManLogSheet(Parametros.O101010_REGIMENES_ALOJAMIENTO, Accion + " Precios del Régimen de Alojamiento [" + elemento.id_rali + " - " + elemento.id_pre0 + " - " + elemento.precio + "]", SqlConexion, Transaccion, iden);

                            Transaccion.Commit();
                            SqlConexion.Close();
                        }
                        catch
                        {
                            Transaccion.Rollback();
                            SqlConexion.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                else
                    if (Verificacion == 0) { Memoria.Error = "Usuario no autorizado para realizar la acción"; }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }

        public static int DelRegAlojPrecios(int id_rald, Identidad iden)
        {
            try
            {
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O101010_REGIMENES_ALOJAMIENTO);
                int Actualizacion = -2147483647;
                if (Verificacion == 1)
                {
                    try
                    {
                        SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        SqlConexion.Open();
                        SqlTransaction Transaccion = SqlConexion.BeginTransaction();

                        try
                        {
                            // A hard delete of one price row. An id that matches nothing still
                            // commits, logs and returns 1.
                            SqlCommand SqlComando = new SqlCommand("DELETE FROM HOTERALD WHERE id_rald = @id_rald");
                            SqlComando.Parameters.Add("@id_rald", SqlDbType.Int).Value = id_rald;
                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;
                            SqlComando.ExecuteNonQuery();

                            External.PutSevenManLogSheet(Parametros.O101010_REGIMENES_ALOJAMIENTO, "Eliminar Precios del Régimen de Alojamiento [" + id_rald + "]", SqlConexion, Transaccion, iden);

                            Transaccion.Commit();
                            SqlConexion.Close();

                            Actualizacion = 1;
                        }
                        catch
                        {
                            Transaccion.Rollback();
                            SqlConexion.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                else
                    if (Verificacion == 0) { Memoria.Error = "Usuario no autorizado para realizar la acción"; }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region NacionalidadIdioma
        /// <summary>
        /// elemento.id_naid other than 0 reads that pair whatever its state; otherwise the pairs of
        /// elemento.id_naci / id_lang when they are not 0, and elemento.eliminado true includes the
        /// deleted ones.
        /// </summary>
        public static DataTable GetNacionalidadesIdiomas(NacionalidadIdioma elemento, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The INNER JOIN drops pairs whose nationality row is missing. The LEFT JOIN keeps
                // pairs whose language is missing, with Codigo and Descripcion as DBNull. A zero
                // filter is ignored; for example, id_naci 4, id_lang 0 and eliminado false give
                // the live pairs of nationality 4 in any language.
                SqlCommand SqlComando = new SqlCommand("SELECT ni.id_naid, ni.id_naci, n.nacionalidad, n.desc_nac, ni.id_lang, l.Codigo, l.Descripcion, ni.eliminado "
                    + "FROM HOTENAID ni INNER JOIN HOTENACI n ON n.id_naci = ni.id_naci LEFT JOIN HOTELANG l ON l.IdLang = ni.id_lang "
                    + "WHERE (@id_naid = 0 OR ni.id_naid = @id_naid) AND (@id_naci = 0 OR ni.id_naci = @id_naci) AND (@id_lang = 0 OR ni.id_lang = @id_lang) "
                    + "AND (@id_naid <> 0 OR @eliminado = 1 OR ni.eliminado = 0) ORDER BY n.nacionalidad, l.Codigo");

                SqlComando.Parameters.Add("@id_naid", SqlDbType.Int).Value = elemento.id_naid;
                SqlComando.Parameters.Add("@id_naci", SqlDbType.Int).Value = elemento.id_naci;
                SqlComando.Parameters.Add("@id_lang", SqlDbType.Int).Value = elemento.id_lang;
                SqlComando.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The pairs for printing: codes and descriptions, without ids. Filters as
        /// GetNacionalidadesIdiomas.
        /// </summary>
        public static DataTable RepNacionalidadesIdiomas(NacionalidadIdioma elemento, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Uses the same joins, WHERE and order as GetNacionalidadesIdiomas, but returns
                // only the nationality and language codes, their descriptions and the flag.
                SqlCommand SqlComando = new SqlCommand("SELECT n.nacionalidad, n.desc_nac, l.Codigo, l.Descripcion, ni.eliminado "
                    + "FROM HOTENAID ni INNER JOIN HOTENACI n ON n.id_naci = ni.id_naci LEFT JOIN HOTELANG l ON l.IdLang = ni.id_lang "
                    + "WHERE (@id_naid = 0 OR ni.id_naid = @id_naid) AND (@id_naci = 0 OR ni.id_naci = @id_naci) AND (@id_lang = 0 OR ni.id_lang = @id_lang) "
                    + "AND (@id_naid <> 0 OR @eliminado = 1 OR ni.eliminado = 0) ORDER BY n.nacionalidad, l.Codigo");

                SqlComando.Parameters.Add("@id_naid", SqlDbType.Int).Value = elemento.id_naid;
                SqlComando.Parameters.Add("@id_naci", SqlDbType.Int).Value = elemento.id_naci;
                SqlComando.Parameters.Add("@id_lang", SqlDbType.Int).Value = elemento.id_lang;
                SqlComando.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves a pair as given, eliminado included; returns its id.
        /// </summary>
        public static int PutNacionalidadesIdiomas(NacionalidadIdioma elemento, Identidad iden)
        {
            try
            {
                // Pairs have their own permission, apart from the nationalities screen.
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O101900_NACIONALIDADES_IDIOMAS);
                int Actualizacion = -2147483647;
                if (Verificacion == 1)
                {
                    try
                    {
                        SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        SqlConexion.Open();
                        SqlTransaction Transaccion = SqlConexion.BeginTransaction();

                        try
                        {
                            SqlCommand SqlComando;
                            // Two branches, with eliminado written as given in both. A pair is
                            // deleted or restored only by an update that carries the flag.
                            if (elemento.id_naid == 0)
                                SqlComando = new SqlCommand("INSERT INTO HOTENAID (id_naci, id_lang, eliminado) VALUES (@id_naci, @id_lang, @eliminado)");
                            else
                                SqlComando = new SqlCommand("UPDATE HOTENAID SET id_naci = @id_naci, id_lang = @id_lang, eliminado = @eliminado WHERE id_naid = @id_naid");

                            SqlComando.Parameters.Add("@id_naid", SqlDbType.Int).Value = elemento.id_naid;
                            SqlComando.Parameters.Add("@id_naci", SqlDbType.Int).Value = elemento.id_naci;
                            SqlComando.Parameters.Add("@id_lang", SqlDbType.Int).Value = elemento.id_lang;
                            SqlComando.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;

                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;
                            SqlComando.ExecuteNonQuery();

                            // Returns the new identity for an insert, otherwise the id given.
                            Actualizacion = elemento.id_naid == 0 ? IdInsertado(SqlConexion, Transaccion) : elemento.id_naid;

                            // Eliminar whenever the flag is true, even for a new pair; a restore
                            // with eliminado false is logged as Editar.
                            string Accion = elemento.eliminado ? "Eliminar" : elemento.id_naid == 0 ? "Crear" : "Editar";

                            External.PutSevenManLogSheet(Parametros.O101900_NACIONALIDADES_IDIOMAS, Accion + " Idiomas de Nacionalidades [" + Actualizacion + " - " + elemento.id_naci + " - " + elemento.id_lang + "]", SqlConexion, Transaccion, iden);

                            Transaccion.Commit();
                            SqlConexion.Close();
                        }
                        catch
                        {
                            Transaccion.Rollback();
                            SqlConexion.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                else
                    if (Verificacion == 0) { Memoria.Error = "Usuario no autorizado para realizar la acción"; }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Idioma
        public static DataTable GetIdiomasCombo(Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Every language with no deleted filter, ordered by IdLang rather than by code.
                SqlCommand SqlComando = new SqlCommand("SELECT IdLang, Codigo, Descripcion FROM HOTELANG ORDER BY IdLang");

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();
                SqlAdaptador.Fill(dt);
                SqlConexion.Close();

                return dt;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
