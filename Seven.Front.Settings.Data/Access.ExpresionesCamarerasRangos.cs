/*
 * Data access for several settings catalogues: compositions, simple and compound expressions,
 * external statistical values, camareras, season types and room ranges with their detail. Every
 * method builds its own SqlConnection from Configuracion.CONEXION_MAIN(iden.U) and closes it after
 * the SQL runs, so the methods share no connection or state. The only shared state is
 * Memoria.Error, which two save methods write. Read methods run a stored procedure or a fixed
 * SELECT and return the filled DataTable. Save and delete methods first call
 * Seguridad.VerficarPermiso, then run the procedure and an External.PutSevenManLogSheet audit
 * entry in one transaction, then return 1, a record id, or the sentinel -2147483647.
 */
using System;
using System.Data.SqlClient;
using Seven.Front.Settings.Objects;
using Seven.Front.Settings.Globals;
using System.Data;

namespace Seven.Front.Settings.Data
{
    public partial class Access
    {
        #region Composiciones
        /// <summary>
        /// Runs a stored procedure for one code and date range and returns its OUTPUT value as a
        /// float. Unlike the save methods below, it makes no permission check.
        /// </summary>
        public static float GetCalculoComp(string Codigo, DateTime FecIni, DateTime FecFin, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The batch sets the session language, declares @p1 as NUMERIC(19,2) starting at
                // 0, passes it as OUTPUT, then selects it. The SELECT is the only way the value
                // reaches C#: it arrives as column p1 of the result the adapter fills. If the
                // procedure never assigns @p1, the selected value is 0.00 and the method returns
                // 0.
                SqlCommand SqlComando = new SqlCommand("SET LANGUAGE ENGLISH DECLARE @p1 NUMERIC(19,2) = 0 EXEC ex_Calc_Estad_Fechas @Codigo, @FecIni, @FecFin, @p1 OUTPUT SELECT @p1 AS p1");

                SqlComando.Parameters.Add("@Codigo", SqlDbType.VarChar, 10).Value = Codigo;
                // SqlDbType.Date carries only the calendar date, so any time of day on FecIni or
                // FecFin is dropped before the procedure sees it.
                SqlComando.Parameters.Add("@FecIni", SqlDbType.Date).Value = FecIni;
                SqlComando.Parameters.Add("@FecFin", SqlDbType.Date).Value = FecFin;

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;

                SqlComando.Connection = SqlConexion;
                SqlConexion.Open();

                // Fill runs the whole batch on the connection opened just above and loads the
                // selected row into dt.
                SqlAdaptador.Fill(dt);

                SqlConexion.Close();

                // Reads the first row's p1 as text and parses it with float.Parse. If the result
                // has no rows, Rows[0] throws and the exception reaches the caller through the
                // rethrowing catch.
                return float.Parse(dt.Rows[0]["p1"].ToString());
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one composition and writes its audit entry in a single transaction. Returns 1 once
        /// committed, or -2147483647 when the permission check does not return 1. Any failure rolls
        /// back and the exception propagates.
        /// </summary>
        public static int PutComposiciones(Composicion elemento, Identidad iden)
        {
            try
            {
                // Checks the O101019 composition-definition permission, the same code the two
                // expression save methods use. Only a result of exactly 1 lets the write proceed.
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O101019_DEFINICION_COMPOSICIONES);
                // -2147483647 equals int.MinValue + 1. It stays the return value unless the
                // success path sets Actualizacion to 1.
                int Actualizacion = -2147483647;
                if (Verificacion == 1)
                {
                    try
                    {
                        SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        SqlConexion.Open();
                        // The transaction starts before any command, so the procedure call and the
                        // log entry below either both commit or both roll back.
                        SqlTransaction Transaccion = SqlConexion.BeginTransaction();

                        try
                        {
                            // EXEC binds these arguments by position, so the placeholder order
                            // must match the procedure's parameter order, not the names.
                            SqlCommand SqlComando = new SqlCommand("EXEC [WFDKS_Composiciones_PutInfo] @id_compo, @codigo, @descripcion, @id_expre, @id_cuenta, @id_cuenta_ce, @eliminado");

                            SqlComando.Parameters.Add("@id_compo", SqlDbType.Int).Value = elemento.id_compo;
                            SqlComando.Parameters.Add("@codigo", SqlDbType.VarChar, 10).Value = elemento.codigo;
                            SqlComando.Parameters.Add("@descripcion", SqlDbType.VarChar, 40).Value = elemento.descripcion;
                            SqlComando.Parameters.Add("@id_expre", SqlDbType.Int).Value = elemento.id_expre;
                            SqlComando.Parameters.Add("@id_cuenta", SqlDbType.Int).Value = elemento.id_cuenta;
                            SqlComando.Parameters.Add("@id_cuenta_ce", SqlDbType.Int).Value = elemento.id_cuenta_ce;
                            SqlComando.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;

                            SqlComando.Connection = SqlConexion;
                            // SqlClient rejects a command on a connection that has a pending local
                            // transaction unless Transaction is set, so every command here is
                            // given the transaction.
                            SqlComando.Transaction = Transaccion;

                            SqlComando.ExecuteNonQuery();

                            // The deleted flag takes priority over the id. For example,
                            // eliminado=true with id 5 gives "Eliminar / Recuperar";
                            // eliminado=false with id 0 gives "Crear"; eliminado=false with id 5
                            // gives "Editar".
                            string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_compo == 0 ? "Crear" : "Editar";

                            // The log call receives the same connection and transaction, so the
                            // audit row disappears if the commit is never reached. The id written
                            // is the incoming id_compo, so a new composition is logged with id 0.
                            External.PutSevenManLogSheet(Parametros.O101019_DEFINICION_COMPOSICIONES, Accion + " Composición [" + elemento.id_compo + " - " + elemento.codigo + " - " + elemento.descripcion + "]", SqlConexion, Transaccion, iden);

                            Transaccion.Commit();
                            SqlConexion.Close();

                            // Set only after Commit returns, so a result of 1 means both the data
                            // and the log entry are committed.
                            Actualizacion = 1;

                        }
                        catch
                        {
                            // Undoes the procedure's changes and any log row already written,
                            // closes the connection and rethrows the original exception.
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
                {
                    // Any permission result other than 1 keeps the sentinel. Here, unlike
                    // PutValoresEstadisticosExternos and PutCamareras, nothing is written to
                    // Memoria.Error.
                    Actualizacion = -2147483647;
                }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Expresiones
        /// <summary>
        /// Saves a compound expression using the same steps as PutComposiciones: permission check,
        /// procedure, audit entry, commit, then return 1 or the sentinel.
        /// </summary>
        public static int PutExpresionesCompuestas(ExpresionCompuesta elemento, Identidad iden)
        {
            try
            {
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O101019_DEFINICION_COMPOSICIONES);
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
                            // Six positional arguments: id, name, a one-character operador, two
                            // id_referx ints and the deleted flag.
                            SqlCommand SqlComando = new SqlCommand("EXEC [WFDKS_ExpresionesCompuestas_PutInfo] @id_expre, @nombre_expr, @operador, @id_referx, @id_referx2, @eliminado");

                            SqlComando.Parameters.Add("@id_expre", SqlDbType.Int).Value = elemento.id_expre;
                            SqlComando.Parameters.Add("@nombre_expr", SqlDbType.VarChar, 40).Value = elemento.nombre_expr;
                            // Char with size 1 sends operador as a single fixed-width character.
                            SqlComando.Parameters.Add("@operador", SqlDbType.Char, 1).Value = elemento.operador;
                            SqlComando.Parameters.Add("@id_referx", SqlDbType.Int).Value = elemento.id_referx;
                            SqlComando.Parameters.Add("@id_referx2", SqlDbType.Int).Value = elemento.id_referx2;
                            SqlComando.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;

                            SqlComando.ExecuteNonQuery();

                            // Same label rule as for compositions, keyed on id_expre: the deleted
                            // flag first, then 0 means "Crear".
                            string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_expre == 0 ? "Crear" : "Editar";

                            // Logged under the composition permission code. A new compound
                            // expression appears with id 0 because the incoming id is used.
                            External.PutSevenManLogSheet(Parametros.O101019_DEFINICION_COMPOSICIONES, Accion + " Expresion Compuesta [" + elemento.id_expre + " - " + elemento.nombre_expr + "]", SqlConexion, Transaccion, iden);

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
                {
                    Actualizacion = -2147483647;
                }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }
         
        /// <summary>
        /// Saves a full expression definition with twenty positional arguments, together with its
        /// audit entry, in one transaction. Returns 1, or the sentinel when permission is not 1.
        /// </summary>
        public static int PutExpresiones(Expresion elemento, Identidad iden)
        {
            try
            {
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O101019_DEFINICION_COMPOSICIONES);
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
                            // After the header fields, the argument list repeats a three-part
                            // group five times: a usa* bit, a *not bit and an s* text, for ralo,
                            // mone, uhab, cont and naci. Each trio must stay together and in this
                            // order because EXEC binds by position.
                            SqlCommand SqlComando = new SqlCommand("EXEC [WFDKS_Expresiones_PutInfo] @id_expre, @nombre_expr, @ktegoria, @id_noex, @usaralo, @ralonot, @sralo, @usamone, @monenot, @smone, @usauhab, @uhabnot, @suhab, @usacont, @contnot, @scont, @usanaci, @nacinot, @snaci, @eliminado");

                            SqlComando.Parameters.Add("@id_expre", SqlDbType.Int).Value = elemento.id_expre;
                            SqlComando.Parameters.Add("@nombre_expr", SqlDbType.VarChar, 40).Value = elemento.nombre_expr;
                            // Sent as TINYINT, whose range is 0 to 255. A ktegoria value outside
                            // that range fails when the command runs, and the transaction is
                            // rolled back.
                            SqlComando.Parameters.Add("@ktegoria", SqlDbType.TinyInt).Value = elemento.ktegoria;
                            SqlComando.Parameters.Add("@id_noex", SqlDbType.Int).Value = elemento.id_noex;
                            SqlComando.Parameters.Add("@usaralo", SqlDbType.Bit).Value = elemento.usaralo;
                            SqlComando.Parameters.Add("@ralonot", SqlDbType.Bit).Value = elemento.ralonot;
                            // 8000 is the largest length SQL Server allows for a non-max varchar,
                            // so this is the widest text each s* argument can carry.
                            SqlComando.Parameters.Add("@sralo", SqlDbType.VarChar, 8000).Value = elemento.sralo;
                            SqlComando.Parameters.Add("@usamone", SqlDbType.Bit).Value = elemento.usamone;
                            SqlComando.Parameters.Add("@monenot", SqlDbType.Bit).Value = elemento.monenot;
                            SqlComando.Parameters.Add("@smone", SqlDbType.VarChar, 8000).Value = elemento.smone;
                            SqlComando.Parameters.Add("@usauhab", SqlDbType.Bit).Value = elemento.usauhab;
                            SqlComando.Parameters.Add("@uhabnot", SqlDbType.Bit).Value = elemento.uhabnot;
                            SqlComando.Parameters.Add("@suhab", SqlDbType.VarChar, 8000).Value = elemento.suhab;
                            SqlComando.Parameters.Add("@usacont", SqlDbType.Bit).Value = elemento.usacont;
                            SqlComando.Parameters.Add("@contnot", SqlDbType.Bit).Value = elemento.contnot;
                            SqlComando.Parameters.Add("@scont", SqlDbType.VarChar, 8000).Value = elemento.scont;
                            SqlComando.Parameters.Add("@usanaci", SqlDbType.Bit).Value = elemento.usanaci;
                            SqlComando.Parameters.Add("@nacinot", SqlDbType.Bit).Value = elemento.nacinot;
                            SqlComando.Parameters.Add("@snaci", SqlDbType.VarChar, 8000).Value = elemento.snaci;
                            SqlComando.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;

                            SqlComando.ExecuteNonQuery();

                            // The label comes from eliminado first, then id_expre == 0. Editing
                            // expression 12 with eliminado=false logs "Editar".
                            string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_expre == 0 ? "Crear" : "Editar";

                            // Uses the same O101019 permission code as compositions, so all three
                            // save methods in that group share one log category.
                            External.PutSevenManLogSheet(Parametros.O101019_DEFINICION_COMPOSICIONES, Accion + " Expresión [" + elemento.id_expre + " - " + elemento.nombre_expr + "]", SqlConexion, Transaccion, iden);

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
                {
                    Actualizacion = -2147483647;
                }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Valores Estadisticos Externos
        /// <summary>
        /// Returns the result set of the external statistical values GetInfo procedure for a mode,
        /// an element-list string and a deleted filter. Only eliminado is read from elemento. No
        /// permission check is made.
        /// </summary>
        public static DataTable GetValoresEstadisticosExternos(int Modo, ValorEstadisticoExterno elemento, string Elementos, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand SqlComando = new SqlCommand("EXEC [WFDKS_ValoresEstadisticosExternos_GetInfo] @Modo, @Elementos, @Eliminado");

                SqlComando.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                // Elementos travels as one VarChar string of up to 1000 characters, not as a table
                // or list parameter.
                SqlComando.Parameters.Add("@Elementos", SqlDbType.VarChar, 1000).Value = Elementos;
                SqlComando.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = elemento.eliminado;

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;

                SqlComando.Connection = SqlConexion;
                // Because the connection is opened before Fill, Fill leaves it open afterwards, so
                // the Close call below is what releases it.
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
        /// Saves an external statistical value under the O101020 permission, with its audit entry,
        /// in one transaction. It also puts an unauthorised message in Memoria.Error when the
        /// permission result is 0.
        /// </summary>
        public static int PutValoresEstadisticosExternos(ValorEstadisticoExterno elemento, Identidad iden)
        {
            try
            {
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O101020_VALORES_EST_EXTERNOS);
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
                            SqlCommand SqlComando = new SqlCommand("EXEC [WFDKS_ValoresEstadisticosExternos_PutInfo] @id_noex, @desc_noex, @tipo_fijo, @valor_fijo, @eliminado");

                            SqlComando.Parameters.Add("@id_noex", SqlDbType.Int).Value = elemento.id_noex;
                            SqlComando.Parameters.Add("@desc_noex", SqlDbType.VarChar, 40).Value = elemento.desc_noex;
                            SqlComando.Parameters.Add("@tipo_fijo", SqlDbType.Bit).Value = elemento.tipo_fijo;
                            // SqlDbType.Float is SQL Server float, an 8-byte double, so valor_fijo
                            // is sent with double precision.
                            SqlComando.Parameters.Add("@valor_fijo", SqlDbType.Float).Value = elemento.valor_fijo;
                            SqlComando.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;

                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;

                            SqlComando.ExecuteNonQuery();


                            // Keyed on id_noex: eliminado first, then 0 means "Crear", otherwise
                            // "Editar".
                            string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_noex == 0 ? "Crear" : "Editar";

                            // Logged under O101020, the same code that gated the write, with the
                            // incoming id and desc_noex.
                            External.PutSevenManLogSheet(Parametros.O101020_VALORES_EST_EXTERNOS, Accion + " Valores Estadísticos Externos [" + elemento.id_noex + " - " + elemento.desc_noex + "]", SqlConexion, Transaccion, iden);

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
                // Reached with the sentinel whenever Verificacion is not 1. Only a result of
                // exactly 0 also writes the message to Memoria.Error; any other non-1 result
                // returns with no message.
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// Returns every column of the ESTANOEX rows whose eliminado is 0, ordered by desc_noex.
        /// The SQL is fixed and takes no parameters or permission check.
        /// </summary>
        public static DataTable GetValoresEstadisticosExternosCombo(Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // SELECT * means the returned columns follow the table definition, so callers that
                // read columns by name depend on it.
                SqlCommand SqlComando = new SqlCommand("SELECT * FROM ESTANOEX WHERE eliminado = 0 ORDER BY desc_noex");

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

        #region Camareras
        /// <summary>
        /// Returns the camareras GetInfo result for a mode, an element-list string and
        /// elemento.eliminado as the deleted filter. This is the same pattern as
        /// GetValoresEstadisticosExternos.
        /// </summary>
        public static DataTable GetCamareras(int Modo, Camarera elemento, string Elementos, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand SqlComando = new SqlCommand("EXEC [WFDKS_Camareras_GetInfo] @Modo, @Elementos, @Eliminado");

                SqlComando.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                SqlComando.Parameters.Add("@Elementos", SqlDbType.VarChar, 1000).Value = Elementos;
                // Only the deleted flag is taken from the Camarera object.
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

        /// <summary>
        /// Saves one camarera under the O103009 permission, with its audit entry, in one
        /// transaction. Returns 1 or the sentinel, and writes Memoria.Error only when the
        /// permission result is 0.
        /// </summary>
        public static int PutCamareras(Camarera elemento, Identidad iden)
        {
            try
            {
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O103009_DEFINICION_CAMARERAS);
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
                            SqlCommand SqlComando = new SqlCommand("EXEC [WFDKS_Camareras_PutInfo] @id_cama, @nombre_cama, @eliminado");

                            // id_cama is sent as SMALLINT, so it must lie between -32768 and
                            // 32767.
                            SqlComando.Parameters.Add("@id_cama", SqlDbType.SmallInt).Value = elemento.id_cama;
                            SqlComando.Parameters.Add("@nombre_cama", SqlDbType.VarChar, 40).Value = elemento.nombre_cama;
                            SqlComando.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;

                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;

                            SqlComando.ExecuteNonQuery();

                            // Keyed on id_cama: the deleted flag first, then 0 means "Crear".
                            string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_cama == 0 ? "Crear" : "Editar";

                            // The same connection and transaction keep the log row tied to the
                            // save.
                            External.PutSevenManLogSheet(Parametros.O103009_DEFINICION_CAMARERAS, Accion + " Camareras [" + elemento.id_cama + " - " + elemento.nombre_cama + "]", SqlConexion, Transaccion, iden);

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
                // As in PutValoresEstadisticosExternos, only a permission result of 0 sets the
                // message; other non-1 results return the sentinel silently.
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns every column of the non-deleted HOTECAMA rows, ordered by nombre_cama, with no
        /// parameters.
        /// </summary>
        public static DataTable GetCamarerasCombo(Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand SqlComando = new SqlCommand("SELECT * FROM HOTECAMA WHERE eliminado = 0 ORDER BY nombre_cama");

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

        #region TipoTemporadas
        /// <summary>
        /// Returns the season-type GetInfo result for a mode and elemento.eliminado. Unlike the
        /// camarera and external-value readers, it takes no element list.
        /// </summary>
        public static DataTable GetTipoTemporadas(int Modo, TipoTemporada elemento, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand SqlComando = new SqlCommand("EXEC [WFDKS_TipoTemporadas_GetInfo] @Modo, @Eliminado");

                SqlComando.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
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

        /// <summary>
        /// Saves a season type under the O101021 permission with its audit entry in one
        /// transaction, returning 1 or the sentinel.
        /// </summary>
        public static int PutTipoTemporadas(TipoTemporada elemento, Identidad iden)
        {
            try
            {
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O101021_TEMPORADAS);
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
                            SqlCommand SqlComando = new SqlCommand("EXEC [WFDKS_TipoTemporadas_PutInfo] @id_ttem, @descripcion, @eliminado");

                            SqlComando.Parameters.Add("@id_ttem", SqlDbType.Int).Value = elemento.id_ttem;
                            // descripcion is sent as VarChar(50), wider than the 40 used for names
                            // elsewhere in this class.
                            SqlComando.Parameters.Add("@descripcion", SqlDbType.VarChar, 50).Value = elemento.descripcion;
                            SqlComando.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;

                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;

                            SqlComando.ExecuteNonQuery();

                            // Keyed on id_ttem: eliminado first, then 0 means "Crear".
                            string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_ttem == 0 ? "Crear" : "Editar";

                            External.PutSevenManLogSheet(Parametros.O101021_TEMPORADAS, Accion + " Tipos de Temporada [" + elemento.id_ttem + " - " + elemento.descripcion + "]", SqlConexion, Transaccion, iden);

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
                {
                    // No Memoria.Error message is set on this path.
                    Actualizacion = -2147483647;
                }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns every column of the non-deleted HOTETTEM rows, ordered by descripcion, with no
        /// parameters.
        /// </summary>
        public static DataTable GetTipoTemporadasCombo(Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand SqlComando = new SqlCommand("SELECT * FROM HOTETTEM WHERE eliminado = 0 ORDER BY descripcion");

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

        #region Rangos de Habitaciones
        /// <summary>
        /// Returns the room-range GetInfo result. The deleted filter comes from the Eliminado
        /// argument.
        /// </summary>
        public static DataTable GetRangoHabi(RangoHabi elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand SqlComando = new SqlCommand("EXEC [WFDKS_RangoHabi_GetInfo] @Eliminado");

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
        /// Returns the detail rows of one room range for the given mode, with no permission check.
        /// </summary>
        public static DataTable GetRangoHabiDet(int Modo, int id_rango, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand SqlComando = new SqlCommand("EXEC [WFDKS_RangoHabitacionesDetalle_GetInfo] @Modo, @id_rango");

                SqlComando.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                SqlComando.Parameters.Add("@id_rango", SqlDbType.Int).Value = id_rango;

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
        /// Takes the same input as GetRangoHabi but calls the RepInfo procedure, returning whatever
        /// result set that procedure yields.
        /// </summary>
        public static DataTable RepRangoHabi(RangoHabi elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand SqlComando = new SqlCommand("EXEC [WFDKS_RangoHabi_RepInfo] @Eliminado");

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
        /// Saves a room range's header. Unlike the other save methods, it reads an Id from the
        /// procedure's result and returns that id instead of 1. The sentinel is returned when
        /// permission is not 1.
        /// </summary>
        public static int PutRangoHabi(RangoHabi elemento, Identidad iden)
        {
            try
            {
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O103008_RANGO_HABITACIONES);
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
                            // Collects the result set that the PutInfo procedure returns inside
                            // the transaction.
                            DataTable dt = new DataTable();

                            SqlCommand SqlComando = new SqlCommand("EXEC [WFDKS_RangoHabi_PutInfo] @id_rango, @codigo_rango, @desc_rango, @eliminado");

                            SqlComando.Parameters.Add("@id_rango", SqlDbType.Int).Value = elemento.id_rango;
                            // codigo_rango is sent as Char(10), a fixed-width type, which is why
                            // the lookups further down trim trailing spaces from it.
                            SqlComando.Parameters.Add("@codigo_rango", SqlDbType.Char, 10).Value = elemento.codigo_rango;
                            SqlComando.Parameters.Add("@desc_rango", SqlDbType.VarChar, 40).Value = elemento.desc_rango;
                            SqlComando.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;

                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;

                            SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                            SqlAdaptador.SelectCommand = SqlComando;
                            // Fill runs the procedure through the transaction-bound command. The
                            // procedure must return at least one row with an Id column.
                            SqlAdaptador.Fill(dt);

                            // Parses the first row's Id. With no row, or a value that is not an
                            // integer, this throws and the catch rolls everything back. For
                            // example, creating with id_rango=0 and receiving Id 42 makes the
                            // method return 42.
                            Actualizacion = int.Parse(dt.Rows[0]["Id"].ToString());

                            // Only create or edit is distinguished here; eliminado does not select
                            // "Eliminar / Recuperar", which DelRangoHabi logs instead.
                            string Accion = elemento.id_rango == 0 ? "Crear" : "Editar";

                            // Logs the id returned by the procedure rather than the incoming one,
                            // so a new range appears with its assigned id and not 0.
                            External.PutSevenManLogSheet(Parametros.O103008_RANGO_HABITACIONES, Accion + " Rangos de Habitaciones [" + Actualizacion + " - " + elemento.codigo_rango + " - " + elemento.desc_rango + "]", SqlConexion, Transaccion, iden);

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
                {
                    // The sentinel can't be confused with a returned id only if the procedure
                    // never returns -2147483647 as an Id.
                    Actualizacion = -2147483647;
                }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Applies detail changes for one range from an Elementos string, then looks up the range
        /// code for the log, all in one transaction. Returns 1 or the sentinel.
        /// </summary>
        public static int PutRangoHabiDet(int Modo, int id_rango, string Elementos, Identidad iden)
        {
            try
            {
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O103008_RANGO_HABITACIONES);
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
                            SqlCommand SqlComando = new SqlCommand("EXEC [WFDKS_RangoHabitacionesDetalle_PutInfo] @Modo, @id_rango, @Elementos");

                            SqlComando.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                            SqlComando.Parameters.Add("@id_rango", SqlDbType.Int).Value = id_rango;
                            // The whole detail change set travels as one VarChar string of up to
                            // 8000 characters.
                            SqlComando.Parameters.Add("@Elementos", SqlDbType.VarChar, 8000).Value = Elementos;

                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;

                            // The detail procedure runs before the code lookup. Both share the
                            // transaction, so a failed lookup also undoes these changes.
                            SqlComando.ExecuteNonQuery();

                            //Busco el rango para escribir la Acción en el log
                            DataTable dt = new DataTable();
                            SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                            // Reassigning SqlComando creates a fresh command, which is why
                            // Connection and Transaction are set again below; without them the
                            // lookup would throw.
                            SqlComando = new SqlCommand("SELECT codigo_rango FROM HOTERANG WHERE id_rango = @id_rango");
                            SqlComando.Parameters.Add("@id_rango", SqlDbType.Int).Value = id_rango;
                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;
                            SqlAdaptador.SelectCommand = SqlComando;
                            SqlAdaptador.Fill(dt);
                            // If no HOTERANG row has this id_rango, Rows[0] throws and the catch
                            // rolls back the detail changes already made. TrimEnd removes the
                            // fixed-width padding, so "A1" stored with trailing spaces is logged
                            // as "A1".
                            string codigo_rango = dt.Rows[0]["codigo_rango"].ToString().TrimEnd();
                                    
                            // The log text names the range but not which detail elements changed.
                            External.PutSevenManLogSheet(Parametros.O103008_RANGO_HABITACIONES, "Cambios en el detalle del Rango [" + id_rango + " - " + codigo_rango + "]", SqlConexion, Transaccion, iden);

                            Transaccion.Commit();
                            SqlConexion.Close();

                            // Returns 1 only after the commit, not the id_rango that was changed.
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
                {
                    Actualizacion = -2147483647;
                }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the range code, runs the delete procedure and logs the action, all in one
        /// transaction. Returns 1 or the sentinel.
        /// </summary>
        public static int DelRangoHabi(int id_rango, Identidad iden)
        {
            try
            {
                int Verificacion = Seguridad.VerficarPermiso(iden.U, Parametros.O103008_RANGO_HABITACIONES);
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
                            //Busco el rango para escribir la Acción en el log
                            DataTable dt = new DataTable();
                            SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                            // The lookup runs before DelInfo, so the code is read from the row as
                            // it was before the call. If id_rango does not exist, Rows[0] throws
                            // before DelInfo runs and the transaction is rolled back.
                            SqlCommand SqlComando = new SqlCommand("SELECT codigo_rango FROM HOTERANG WHERE id_rango = @id_rango");
                            SqlComando.Parameters.Add("@id_rango", SqlDbType.Int).Value = id_rango;
                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;
                            SqlAdaptador.SelectCommand = SqlComando;
                            SqlAdaptador.Fill(dt);
                            string codigo_rango = dt.Rows[0]["codigo_rango"].ToString().TrimEnd();

                            // A new command object again needs its own Connection and Transaction,
                            // which are set below.
                            SqlComando = new SqlCommand("EXEC [WFDKS_RangoHabi_DelInfo] @id_rango");

                            SqlComando.Parameters.Add("@id_rango", SqlDbType.Int).Value = id_rango;

                            SqlComando.Connection = SqlConexion;
                            SqlComando.Transaction = Transaccion;

                            SqlComando.ExecuteNonQuery();

                           
                            // The label is always "Eliminar / Recuperar" here, whatever the
                            // procedure did to the row.
                            External.PutSevenManLogSheet(Parametros.O103008_RANGO_HABITACIONES, "Eliminar / Recuperar Rango de Habitaciones [" + id_rango + " - " + codigo_rango + "]", SqlConexion, Transaccion, iden);
                            
                            Transaccion.Commit();
                            SqlConexion.Close();

                            // Reached only after Commit, so 1 confirms both the procedure call and
                            // the log entry.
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
                {
                    // Any permission result other than 1 returns the sentinel without touching
                    // Memoria.Error.
                    Actualizacion = -2147483647;
                }
                return Actualizacion;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
