/*
 * Reads and writes front-office settings in SQL Server through static methods. Each method builds
 * its own SqlConnection, runs one query or stored procedure, and closes it. Readers fill a
 * DataTable with SqlDataAdapter and either return it or parse one column of its first row into a
 * scalar. The writers PutConfiguracion, PutConfiguracionUsuario and PutMonedas first call
 * Seguridad.VerficarPermiso and write only when it returns 1, then record a log entry; the last
 * two do both inside one SqlTransaction so the change and its log commit or roll back together.
 * Exceptions reach the caller unchanged except in GetFechaHotelera and the old-rate lookup in
 * PutMonedas.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Seven.Front.Settings.Globals;
using Seven.Front.Settings.Objects;

namespace Seven.Front.Settings.Data
{
    public partial class Access
    {
        /// <summary>
        /// Runs the caller's SQL text exactly as given, with no parameters, and returns every
        /// result row. The catch only rethrows, so any connection or query error reaches the
        /// caller.
        /// </summary>
        public static DataTable GetInfo(string Consulta, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                // Every reader here gets its connection string by passing iden.U to
                // Configuracion.CONEXION_MAIN, so the caller's identity decides which connection
                // is used.
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand Q = new SqlCommand(Consulta);
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Q;
                Q.Connection = Db;
                Db.Open();
                // Fill runs the command and loads the first result set; a query with no matching
                // rows gives an empty table, not an error.
                Da.Fill(Datos);
                Db.Close();
                return Datos;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reads only NombreEmpresa from the HOTEWCON row with IdConfiguracion 1; with no such row
        /// the returned table is empty. There is no try block, so any error propagates directly.
        /// </summary>
        public static DataTable GetConfigEmpresa(Identidad iden)
        {
            DataTable Datos = new DataTable();
            SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
            SqlCommand Q = new SqlCommand("SELECT NombreEmpresa FROM HOTEWCON WHERE IdConfiguracion = 1");
            SqlDataAdapter Da = new SqlDataAdapter();
            Da.SelectCommand = Q;
            Q.Connection = Db;
            Db.Open();
            Da.Fill(Datos);
            Db.Close();
            return Datos;
        }

        /// <summary>
        /// Returns ImpuestoVentas of the IdConfiguracion 1 row as a float by going through ToString
        /// and float.Parse under the current culture. A missing row throws on Rows[0], and a NULL
        /// value becomes an empty string that float.Parse rejects with a FormatException.
        /// </summary>
        public static float GetConfigEmpresaImpVentas(Identidad iden)
        {
            DataTable Datos = new DataTable();
            SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
            SqlCommand Q = new SqlCommand("SELECT ImpuestoVentas FROM HOTEWCON WHERE IdConfiguracion = 1");
            SqlDataAdapter Da = new SqlDataAdapter();
            Da.SelectCommand = Q;
            Q.Connection = Db;
            Db.Open();
            Da.Fill(Datos);
            Db.Close();
            return float.Parse(Datos.Rows[0]["ImpuestoVentas"].ToString());
        }

        /* CONFIGURACIÓN OPCIONES */
        public static DataTable GetConfiguracion(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Returns every column of the same IdConfiguracion 1 row that GetConfigEmpresa and
                // GetConfigEmpresaImpVentas read single columns from.
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTEWCON WHERE IdConfiguracion = 1");
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Q;
                Q.Connection = Db;
                Db.Open();
                Da.Fill(Datos);
                Db.Close();
                return Datos;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves only the Captcha flag from elemento, and only when the 101037-parameter permission
        /// check returns 1; then it returns 1 and mirrors the flag into Memoria.CAPTCHA. A check
        /// result of 0 sets Memoria.Error, and any other result returns the initial code without a
        /// message.
        /// </summary>
        public static int PutConfiguracion(Config elemento, Identidad iden)
        {
            try
            {
                int drivePerm = Seguridad.VerficarPermiso(iden.U, Parametros.O101037_MODIF_PARAM_GENERALES);
                // Left at this value unless both the update and the log insert below succeed.
                int drivePut = -2147483647;
                if (drivePerm == 1)
                {
                    // The cached entry for this user supplies Nombre, UsrIP and IdDatosIPM, which
                    // go into the log row.
                    Cache ActualC = MainCache.GetCache(iden.U);
                    try
                    {
                        // This connection comes from CONEXION_MAN(), not the per-user
                        // CONEXION_MAIN(iden.U) used elsewhere, and both statements below run on
                        // it.
                        SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAN());
                        try
                        {
                            Db.Open();
                            SqlCommand Q = new SqlCommand("UPDATE WebConfig SET Captcha = @Captcha WHERE IdConfigWeb = 1");
                            Q.Parameters.Add("@Captcha", SqlDbType.Bit).Value = elemento.Captcha;
                            Q.Connection = Db;
                            Q.ExecuteNonQuery();

                            // The log insert runs after the update on the same connection but
                            // without a transaction, so if it throws, the Captcha change is
                            // already stored while Memoria.CAPTCHA and the return code stay
                            // unchanged. The database name is concatenated into the text since
                            // table names cannot be parameters, and id_terminal is taken from the
                            // lowest-numbered Terminales row.
                            Q = new SqlCommand("INSERT INTO [" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Log_Sheet] "
                            + " (Marca, id_terminal, observaciones, id_oper, id_datos, id_opc) VALUES "
                            + " (@Fecha, (SELECT TOP 1 id_terminal FROM [" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Terminales] ORDER BY id_terminal ASC), "
                            + " @Anotacion, @IdUsuario, @IdDatos, @Opcion)");
                            Q.Parameters.Add("@Fecha", SqlDbType.DateTime).Value = DateTime.Now;
                            // Annotation has the form [Nombre @ UsrIP]; the VarChar size of 255
                            // cuts longer values.
                            Q.Parameters.Add("@Anotacion", SqlDbType.VarChar, 255).Value = "[" + ActualC.Nombre + " @ " + ActualC.UsrIP + "]";
                            Q.Parameters.Add("@IdUsuario", SqlDbType.Int).Value = iden.U;
                            Q.Parameters.Add("@IdDatos", SqlDbType.Int).Value = ActualC.IdDatosIPM;
                            Q.Parameters.Add("@Opcion", SqlDbType.Int).Value = 101037;
                            SqlDataAdapter Da = new SqlDataAdapter();
                            Da.SelectCommand = Q;
                            Q.Connection = Db;
                            Q.ExecuteNonQuery();
                            Db.Close();
                            // The in-memory flag is set only after both statements have succeeded.
                            Memoria.CAPTCHA = elemento.Captcha;
                            drivePut = 1;
                        }
                        catch
                        {
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                else if(drivePerm == 0)
                {
                    // Only an explicit 0 from the permission check sets this message; drivePut
                    // keeps its initial value in both non-1 cases.
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return drivePut;
            }
            catch
            {
                throw;
            }
        }

        /* CONFIGURACIÓN USUARIO */
        public static DataTable GetConfiguracionUsuario(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Settings are per operator: the procedure receives iden.U, the same id that
                // selected the connection.
                SqlCommand Q = new SqlCommand("EXEC [WFDK_ConfiguracionUsuario_GetInfo] @IdOperador");
                Q.Parameters.Add("@IdOperador", SqlDbType.Int).Value = iden.U;
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Q;
                Q.Connection = Db;
                Db.Open();
                Da.Fill(Datos);
                Db.Close();
                return Datos;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Writes the operator's flags and four printer names through
        /// WFDK_ConfiguracionUsuario_PutInfo and logs the change in one transaction, returning the
        /// procedure's Id. Any permission result other than 1 returns -2147483647 and, unlike
        /// PutConfiguracion and PutMonedas, sets no Memoria.Error.
        /// </summary>
        public static int PutConfiguracionUsuario(ConfigUsuario elemento, Identidad iden)
        {
            try
            {
                int PermisoDeGrabar = Seguridad.VerficarPermiso(iden.U, Parametros.O109007_CONFIGURACION_USUARIO);
                int Devolver = -1;

                if (PermisoDeGrabar == 1)
                {
                    try
                    {
                        SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        Db.Open();
                        // Every command that uses this connection must carry this transaction, so
                        // Q gets it below and the log call receives it as an argument.
                        SqlTransaction Transaccion = Db.BeginTransaction();
                        try
                        {
                            DataTable Datos = new DataTable();
                            SqlCommand Q = new SqlCommand("EXEC [WFDK_ConfiguracionUsuario_PutInfo] @IdOperador, @factura, @alertar_sobreventa, @calcular_sobreventa_cupos, @permitir_sobreventa, @permitir_doblepreasignacion, @impresora, @impresora_cheq, @impresora_fact, @impresora_rec");
                            Q.Parameters.Add("@IdOperador", SqlDbType.Int).Value = iden.U;
                            Q.Parameters.Add("@factura", SqlDbType.Bit).Value = elemento.factura;
                            Q.Parameters.Add("@alertar_sobreventa", SqlDbType.Bit).Value = elemento.alertar_sobreventa;
                            Q.Parameters.Add("@calcular_sobreventa_cupos", SqlDbType.Bit).Value = elemento.calcular_sobreventa_cupos;
                            Q.Parameters.Add("@permitir_sobreventa", SqlDbType.Bit).Value = elemento.permitir_sobreventa;
                            Q.Parameters.Add("@permitir_doblepreasignacion", SqlDbType.Bit).Value = elemento.permitir_doblepreasignacion;
                            // Printer names are sent as VarChar(500), so longer strings are cut to
                            // that size by the parameter.
                            Q.Parameters.Add("@impresora", SqlDbType.VarChar, 500).Value = elemento.impresora;
                            Q.Parameters.Add("@impresora_cheq", SqlDbType.VarChar, 500).Value = elemento.impresora_cheq;
                            Q.Parameters.Add("@impresora_fact", SqlDbType.VarChar, 500).Value = elemento.impresora_fact;
                            Q.Parameters.Add("@impresora_rec", SqlDbType.VarChar, 500).Value = elemento.impresora_rec;
                            Q.Connection = Db;
                            Q.Transaction = Transaccion;
                            SqlDataAdapter Da = new SqlDataAdapter();
                            Da.SelectCommand = Q;
                            Da.Fill(Datos);
                            // The procedure must return at least one row with an Id column;
                            // otherwise Rows[0] or int.Parse throws and the catch below rolls
                            // back.
                            Devolver = int.Parse(Datos.Rows[0]["Id"].ToString());
                            // Logging shares Db and Transaccion, so a failed log entry also undoes
                            // the settings write.
                            External.PutSevenManLogSheet(Parametros.O109007_CONFIGURACION_USUARIO, "Cambiar la Configuracion del Usuario", Db, Transaccion, iden);
                            Transaccion.Commit();
                            Db.Close();
                        }
                        catch
                        {
                            // Rollback and rethrow: nothing from this call is kept and the caller
                            // sees the original exception.
                            Transaccion.Rollback();
                            Db.Close();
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
                    Devolver = -2147483647;
                }
                return Devolver;
            }
            catch
            {
                throw;
            }
        }

        // Ventana de Inicio
        public static DataTable GetAccordion(int IdUsuario, string LangCode, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // IdUsuario picks whose accordion rows come back, while iden.U only picks the
                // connection, so the two may differ. LangCode is capped at five characters by the
                // parameter size.
                SqlCommand Q = new SqlCommand("EXEC [FrontSettingsAccordion] @IdUsuario, @LangCode");
                Q.Parameters.Add("@IdUsuario", SqlDbType.Int).Value = IdUsuario;
                Q.Parameters.Add("@LangCode", SqlDbType.VarChar, 5).Value = LangCode;
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Q;
                Q.Connection = Db;
                Db.Open();
                Da.Fill(Datos);
                Db.Close();
                return Datos;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs FrontSettingsAccordionUser for one option of one user and returns 1 whenever no
        /// exception occurs; the rows-affected count from ExecuteNonQuery is not checked.
        /// </summary>
        public static int PutAccordionUser(int IdUsuario, int IdOpcion, int Orden, int Activar, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand Q = new SqlCommand("EXEC [FrontSettingsAccordionUser] @IdUsuario, @IdOpcion, @Orden, @Activar");
                Q.Parameters.Add("@IdUsuario", SqlDbType.Int).Value = IdUsuario;
                Q.Parameters.Add("@IdOpcion", SqlDbType.Int).Value = IdOpcion;
                Q.Parameters.Add("@Orden", SqlDbType.Int).Value = Orden;
                // Activar is taken as an int but sent as a Bit parameter.
                Q.Parameters.Add("@Activar", SqlDbType.Bit).Value = Activar;
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Q;
                Q.Connection = Db;
                Db.Open();
                Q.ExecuteNonQuery();
                Db.Close();
                return 1;
            }
            catch
            {
                throw;
            }
        }

        // WFD FRONT
        public static DateTime GetFechaHotelera(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // TOP 1 has no ORDER BY, so if HOTETABL holds several rows, which one is read is
                // not fixed.
                SqlCommand Q = new SqlCommand("SELECT TOP 1 fecha_hotelera FROM HOTETABL");
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Q;
                Q.Connection = Db;
                Db.Open();
                Da.Fill(Datos);
                Db.Close();
                // DateTime.Parse reads back the ToString text under the current culture.
                return DateTime.Parse(Datos.Rows[0]["fecha_hotelera"].ToString());
            }
            catch
            {
                // Any failure, such as no connection, no rows, NULL or unparsable text, returns
                // this fixed date instead of throwing, so callers must recognise it as the
                // fallback.
                return new DateTime(2000, 1, 1);
            }
        }

        // CONFIGURACIÓN MONEDAS - DIVISAS
        public static DataTable GetMonedas(int Modo, Moneda elemento, string Elementos, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Only the eliminado flag of elemento is read. PutMonedas calls this with Modo 1
                // and a single id_mone as text, for example "12", and reads the tasa column of the
                // first row.
                SqlCommand Q = new SqlCommand("EXEC [WFDKS_Get_Monedas] @Modo, @Elementos, @Eliminado");
                Q.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                Q.Parameters.Add("@Elementos", SqlDbType.VarChar, 1000).Value = Elementos;
                Q.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Q;
                Q.Connection = Db;
                Db.Open();
                Da.Fill(Datos);
                Db.Close();
                return Datos;
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// Lists only currencies whose eliminado flag is 0, ordered by cod_mone.
        /// </summary>
        public static DataTable GetMonedasCombo(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand Q = new SqlCommand("SELECT * FROM SICLAMON WHERE eliminado = 0 ORDER BY cod_mone");
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Q;
                Q.Connection = Db;
                Db.Open();
                Da.Fill(Datos);
                Db.Close();
                return Datos;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_con0 is the only value passed to the procedure; its rows are returned as produced.
        /// </summary>
        public static DataTable GetMonedasXServFacturacionCombo(int id_con0, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand Q = new SqlCommand("EXEC WFDKS_MonedasXServFactCombo_GetInfo @id_con0");
                Q.Parameters.Add("@id_con0", SqlDbType.Int).Value = id_con0;
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Q;
                Q.Connection = Db;
                Db.Open();
                Da.Fill(Datos);
                Db.Close();
                return Datos;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs Get_LEmpresa01 with no parameters and returns its first result set.
        /// </summary>
        public static DataTable GetMonedasEmpresa(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand Q = new SqlCommand("EXEC [Get_LEmpresa01]");
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Q;
                Q.Connection = Db;
                Db.Open();
                Da.Fill(Datos);
                Db.Close();
                return Datos;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns every HOTECON0 row whose Cargo column is 0.
        /// </summary>
        public static DataTable GetMonedaServFactNoCargo(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTECON0 WHERE Cargo = 0");
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Q;
                Q.Connection = Db;
                Db.Open();
                Da.Fill(Datos);
                Db.Close();
                return Datos;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one currency and, unless it is being soft-deleted, its company billing-service
        /// links, all in one transaction. Returns the Id row from WFDKS_Put_Monedas, or -2147483647
        /// when permission is denied. An id_mone of 0 means a new currency. Permission 101035 is
        /// checked first, and when an existing, non-deleted currency's rate changes, permission
        /// 101005 is also required for the save to go ahead.
        /// </summary>
        public static int PutMonedas(Moneda elemento, string empresa, int con0_da, int con0_pt, Identidad iden)
        {
            try
            {
                int drivePerm = Seguridad.VerficarPermiso(iden.U, Parametros.O101035_MONEDAS_ADICION_MODIF);
                bool updated = false;
                float OldTasa = 0.0f;
                // The old rate is read only for an existing currency that is not being deleted, so
                // new currencies and deletions never need the 101005 check or write the
                // rate-change log entry.
                if (elemento.id_mone != 0 && !elemento.eliminado)
                {
                    try
                    {
                        int Modo = 1;
                        Moneda ptrRec = new Moneda(0, "", "", 0f, 0f, 0, DateTime.Now, false, false, false, false);
                        int Elementos = elemento.id_mone;
                        // Any failure in this lookup, such as no row for the id or an unparsable
                        // tasa, is swallowed by the empty catch below, leaving updated false and
                        // drivePerm at the 101035 result.
                        OldTasa = float.Parse(GetMonedas(Modo, ptrRec, Elementos.ToString(), iden).Rows[0]["tasa"].ToString());
                        // Exact float comparison: a stored 3.5 against a new 3.75 counts as a rate
                        // change, while identical values leave updated false.
                        if (OldTasa != elemento.tasa)
                        {
                            // SE EDITO LA TASA
                            updated = true;
                            // When the 101035 check passed, a rate change also needs 101005.
                            drivePerm = drivePerm == 1 ? Seguridad.VerficarPermiso(iden.U, Parametros.O101005_MONEDAS_CAMBIO_TASA) : drivePerm;
                        }
                    }
                    catch
                    {
                        // OCURRIÓ UN ERROR
                    }
                }
                // Returned unchanged when drivePerm is not 1.
                int drivePut = -2147483647;
                if (drivePerm == 1)
                {
                    try
                    {
                        SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        Db.Open();
                        SqlTransaction Transaccion = Db.BeginTransaction();
                        try
                        {
                            DataTable Datos = new DataTable();
                            SqlCommand Q = new SqlCommand("EXEC [WFDKS_Put_Monedas] @id_mone, @cod_mone, @desc_mone, @tasa, @comision, @decimales, @fecha_ult, @convertible, @facturable, @eliminado, @refer_mone");
                            Q.Parameters.Add("@id_mone", SqlDbType.Int).Value = elemento.id_mone;
                            Q.Parameters.Add("@cod_mone", SqlDbType.Char).Value = elemento.cod_mone;
                            Q.Parameters.Add("@desc_mone", SqlDbType.Char).Value = elemento.desc_mone;
                            Q.Parameters.Add("@tasa", SqlDbType.Float).Value = elemento.tasa;
                            Q.Parameters.Add("@comision", SqlDbType.Float).Value = elemento.comision;
                            Q.Parameters.Add("@decimales", SqlDbType.TinyInt).Value = elemento.decimales;
                            // fecha_ult is always the current time here and is not taken from
                            // elemento.
                            Q.Parameters.Add("@fecha_ult", SqlDbType.DateTime).Value = DateTime.Now;
                            Q.Parameters.Add("@convertible", SqlDbType.Bit).Value = elemento.convertible;
                            Q.Parameters.Add("@facturable", SqlDbType.Bit).Value = elemento.facturable;
                            Q.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                            Q.Parameters.Add("@refer_mone", SqlDbType.Bit).Value = elemento.refer_mone;
                            Q.Connection = Db;
                            Q.Transaction = Transaccion;
                            SqlDataAdapter Da = new SqlDataAdapter();
                            Da.SelectCommand = Q;
                            Da.Fill(Datos);
                            // The method's result is the Id column of the procedure's first row;
                            // with no row, Rows[0] throws and the transaction rolls back.
                            drivePut = int.Parse(Datos.Rows[0]["Id"].ToString());
                            // nueva keeps whether the call started with id 0 before
                            // elemento.id_mone is overwritten below, so the log still says Crear.
                            bool nueva = elemento.id_mone == 0;
                            if (elemento.id_mone == 0)
                            {
                                // The new id is looked up by code inside the same transaction, so
                                // the just-written row is visible. Both sides are trimmed, so
                                // padding in the Char column or input does not block the match.
                                // With no match, Rows[0] throws and everything rolls back.
                                Q = new SqlCommand("SELECT id_mone FROM SICLAMON WHERE LTRIM(RTRIM(cod_mone)) = LTRIM(RTRIM(@Codigo))");
                                Q.Parameters.Add("@Codigo", SqlDbType.Char, 3).Value = elemento.cod_mone;
                                Datos = new DataTable();
                                Da = new SqlDataAdapter();
                                Da.SelectCommand = Q;
                                Q.Connection = Db;
                                Q.Transaction = Transaccion;
                                Da.Fill(Datos);
                                elemento.id_mone = int.Parse(Datos.Rows[0]["id_mone"].ToString());
                            }

                            // Deleting or restoring skips the billing-service links; otherwise
                            // empresa as Char(3), con0_da and con0_pt are written for the resolved
                            // id_mone.
                            if (!elemento.eliminado)
                            {
                                // Write monedas servs fact
                                Q = new SqlCommand("EXEC [WFDKS_Put_MonedasEmpresa] @id_mone, @empresa, @con0_da, @con0_pt");
                                Q.Parameters.Add("@id_mone", SqlDbType.Int).Value = elemento.id_mone;
                                Q.Parameters.Add("@empresa", SqlDbType.Char, 3).Value = empresa;
                                Q.Parameters.Add("@con0_da", SqlDbType.Int).Value = con0_da;
                                Q.Parameters.Add("@con0_pt", SqlDbType.Int).Value = con0_pt;
                                Q.Connection = Db;
                                Q.Transaction = Transaccion;
                                Q.ExecuteNonQuery();
                            }                        

                            // eliminado takes precedence over nueva. For example, an edit whose
                            // procedure Id is 12, with code USD, description Dollar and rate 3.75,
                            // logs "Editar Monedas [12 - USD - Dollar - 3.75]", with the rate
                            // formatted by the current culture.
                            String task = elemento.eliminado ? "Eliminar / Recuperar" : nueva ? "Crear" : "Editar";
                            External.PutSevenManLogSheet(Parametros.O101035_MONEDAS_ADICION_MODIF, task + " Monedas [" + drivePut + " - " + elemento.cod_mone + " - " + elemento.desc_mone + " - " + elemento.tasa + "]", Db, Transaccion, iden);

                            // A second log row under the 101005 code records the old and new
                            // rates, for example 3.5 -> 3.75, in the same transaction.
                            if (updated)
                            {
                                // SE EDITO LA TASA
                                External.PutSevenManLogSheet(Parametros.O101005_MONEDAS_CAMBIO_TASA, "Cambio de la Tasa [" + drivePut + " - " + elemento.cod_mone + "' - '" + elemento.desc_mone + ": "
                                + OldTasa + " -> " + elemento.tasa + "]", Db, Transaccion, iden);
                            }

                            // Commit happens only after the save, the links and every log entry
                            // have succeeded.
                            Transaccion.Commit();
                            Db.Close();
                        }
                        catch
                        {
                            // Rollback and rethrow leave no part of the save in the database.
                            Transaccion.Rollback();
                            Db.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                else if(drivePerm == 0)
                {
                    // A 0 from either permission check lands here, including a 101005 refusal
                    // after a rate change.
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return drivePut;
            }
            catch
            {
                throw;
            }
        }

        // WFDK FRONT CONFIG
        public static DataTable GetConfigFront(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Runs WFDKS_GetFrontConfig with no parameters and returns its first result set as
                // produced.
                SqlCommand Q = new SqlCommand("EXEC [WFDKS_GetFrontConfig]");
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Q;
                Q.Connection = Db;
                Db.Open();
                Da.Fill(Datos);
                Db.Close();
                return Datos;
            }
            catch
            {
                throw;
            }
        }
    }

}
