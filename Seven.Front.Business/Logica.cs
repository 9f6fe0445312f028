/*
 * Acts as a static business layer between the screens and the data classes Access and External.
 * Almost every method passes its arguments through unchanged and returns the table, set, number or
 * string it gets back, rethrowing any exception as it arrives. A smaller group of Get methods that
 * take a single id work differently. Each one sets that key on a new object, runs the matching
 * Access query with an all-disabled filter, and parses the first row's columns with the strict
 * int, short, bool, float, double and DateTime parsers. GetMensajes, GetOFFacturaDetalle and
 * GetFACargos rewrite the returned rows into display text instead. Identidad goes to nearly every
 * data call, and its U member keys MainCache for the database-name helpers.
 */
using System;
using System.Data;

using Seven.Front.Objects;
using Seven.Front.Settings.Globals;
using Seven.Front.Data;

namespace Seven.Front.Business
{
    /// <summary>
    /// Business facade between the UI and the data layer. Nearly every member forwards to Access or
    /// External unchanged, and the mapping methods turn the first result row into an object.
    /// Exceptions are always passed on to the caller, never swallowed, except in the fallback
    /// fields of GetConfigFront, GetOHCheckIn and GetPrepagos.
    /// </summary>
    public class Logica
    {
        #region Varios
        /// <summary>
        /// Passes Consulta through to the data layer unchanged; any validation of that text has to
        /// happen in Access or earlier.
        /// </summary>
        public static DataTable GetInfo(string Consulta, Identidad iden)
        {
            // The try block only rethrows. A bare throw; with no exception variable lets the
            // original exception leave unchanged, stack trace included, so a caller still sees the
            // frame inside Access where it was raised.
            try
            {
                // iden is handed on together with the text. The returned table is neither
                // inspected nor copied here, so anything the caller does to it acts on the same
                // object Access produced.
                return Access.GetInfo(Consulta, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same as GetInfo, but returns every result set as a DataSet.
        /// </summary>
        public static DataSet GetInfoDS(string Consulta, Identidad iden)
        {
            try
            {
                // Unlike GetInfo, this keeps every result set the query produces, so a caller that
                // reads more than one table must use this method. The DataSet is returned exactly
                // as received, with nothing merged or renamed.
                return Access.GetInfoDS(Consulta, iden);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Reads the currency list from External with no Identidad argument, unlike the
        /// Access-backed combos further down. The table reaches the caller with no filtering or
        /// reshaping in this layer.
        /// </summary>
        public static DataTable GetComboSevenManMonedas()
        {
            try
            {
                return External.GetSevenManMonedas();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the rate as a float, so the value carries about 7 significant digits.
        /// </summary>
        public static float GetTasaMoneda(int IdMoneda)
        {
            try
            {
                // No rounding or conversion is applied here. IdMoneda is not checked before the
                // call, so 0 or a negative id goes to External as it is, and the float comes back
                // untouched.
                return External.GetSevenManTasaMonedas(IdMoneda);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns one combined string, so a caller cannot get the code and the description
        /// separately without splitting the label again on the " - " separator.
        /// </summary>
        public static string GetMoneda(int IdMoneda)
        {
            try
            {
                // Only the first row is used; an unknown IdMoneda that yields an empty table makes
                // Rows[0] throw.
                DataTable dtMoneda = External.GetSevenManMonedasXID(IdMoneda);
                // Builds a "code - description" label. For example, cod_mone "USD" and desc_mone
                // "Dollar" give "USD - Dollar".
                return dtMoneda.Rows[0]["cod_mone"].ToString() + " - " + dtMoneda.Rows[0]["desc_mone"].ToString();
            }
            catch
            {
                // A DBNull in either column would not throw, because ToString on DBNull gives an
                // empty string. What reaches this rethrow is a missing row, a missing column, or
                // any failure inside External itself.
                throw;
            }
        }

        /// <summary>
        /// Inicio, Final and Pagina go to External exactly as given. This layer does not check that
        /// Inicio comes before Final or that Pagina is positive.
        /// </summary>
        public static DataTable GetLogSheet(DateTime Inicio, DateTime Final, int Pagina, Identidad iden)
        {
            try
            {
                return External.GetSevenManLogSheet(Inicio, Final, Pagina, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The language list comes from External with no per-user argument. Whatever table External
        /// builds is handed straight back to the caller.
        /// </summary>
        public static DataTable GetSevenManIdiomas()
        {
            try
            {
                return External.GetSevenManIdiomas();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike the other External readers above, this one does receive iden, so External is
        /// given the caller's context when it builds the list of front users.
        /// </summary>
        public static DataTable GetUsuariosFront(Identidad iden)
        {
            try
            {
                return External.GetUsuariosFront(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the name string that External.GetSevenManNombreEntidad produces, untouched. The
        /// configuration values mapped by GetConfiguracion come from a separate Access query, so
        /// the two are not read from the same place.
        /// </summary>
        public static string GetConfigEmpresa()
        {
            try
            {
                return External.GetSevenManNombreEntidad();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The float is returned as Access gives it. GetConfiguracion also fills a field called
        /// ImpuestoVentas, but through its own Access.GetConfiguracion call, so the two values are
        /// fetched separately.
        /// </summary>
        public static float GetImpVentas(Identidad iden)
        {
            try
            {
                return Access.GetConfigEmpresaImpVentas(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the general configuration object, using the constructor defaults when no row
        /// exists.
        /// </summary>
        public static Config GetConfiguracion(Identidad iden)
        {
            try
            {
                // These defaults are what the caller gets when the configuration query returns no
                // rows.
                Config elemento = new Config(1, 0, false);

                // Every row overwrites the same object, so only the last row's values survive.
                // Captcha comes from Memoria and not from the database, so it is set even though
                // no column supplies it.
                foreach (DataRow dr in Access.GetConfiguracion(iden).Rows)
                {
                    // int.Parse on a DBNull column sees an empty string and throws. The exception
                    // leaves through the rethrow below, so there is no fallback to the
                    // constructor's value for IdConfiguracion.
                    elemento.IdConfiguracion = int.Parse(dr["IdConfiguracion"].ToString());
                    // float.Parse follows the current culture, so a decimal separator that does
                    // not match it will throw.
                    elemento.ImpuestoVentas = float.Parse(dr["ImpuestoVentas"].ToString());
                    elemento.Captcha = Memoria.CAPTCHA;
                }

                // With zero rows, Memoria.CAPTCHA is never copied, because that assignment sits
                // inside the loop. The caller then gets whatever Captcha value the Config(1, 0,
                // false) constructor leaves.
                return elemento;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the same Access table that GetConfiguracion maps, without parsing it. Screens
        /// that bind columns directly therefore skip the int and float conversions, and the culture
        /// rules those conversions follow.
        /// </summary>
        public static DataTable GetConfiguracionDT(Identidad iden)
        {
            try
            {
                return Access.GetConfiguracion(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The whole Config object, Captcha included, is handed to Access as the caller built it.
        /// The integer result is whatever Access reports and is not interpreted here.
        /// </summary>
        public static int PutConfiguracion(Config elemento, Identidad iden)
        {
            try
            {
                return Access.PutConfiguracion(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps the current operator's settings. It needs at least one row, and every flag column
        /// must be a boolean in text form.
        /// </summary>
        public static ConfigUsuario GetConfiguracionUsuario(Identidad iden)
        {
            try
            {
                ConfigUsuario elemento = new ConfigUsuario();
                // Only the first row is read. An empty table makes Rows[0] throw
                // IndexOutOfRangeException.
                DataTable dt = Access.GetConfiguracionUsuario(iden);

                // int.Parse throws FormatException for an empty or non-numeric IdOperador, and
                // OverflowException for a value outside the int range. Either one leaves through
                // the rethrow at the end of the method.
                elemento.IdOperador = int.Parse(dt.Rows[0]["IdOperador"].ToString());
                // The flag columns must render as True or False through ToString, because
                // bool.Parse rejects 0 and 1.
                elemento.factura = bool.Parse(dt.Rows[0]["factura"].ToString());
                // bool.Parse ignores letter case and surrounding white space. For example, "true",
                // "TRUE" and " True " all give true, while text such as "yes" throws
                // FormatException.
                elemento.alertar_sobreventa = bool.Parse(dt.Rows[0]["alertar_sobreventa"].ToString());
                elemento.calcular_sobreventa_cupos = bool.Parse(dt.Rows[0]["calcular_sobreventa_cupos"].ToString());
                elemento.permitir_sobreventa = bool.Parse(dt.Rows[0]["permitir_sobreventa"].ToString());
                elemento.permitir_doblepreasignacion = bool.Parse(dt.Rows[0]["permitir_doblepreasignacion"].ToString());

                // Printer names are taken as stored, without trimming, and DBNull becomes an empty
                // string.
                elemento.impresora = dt.Rows[0]["impresora"].ToString();
                elemento.impresora_cheq = dt.Rows[0]["impresora_cheq"].ToString();
                elemento.impresora_fact = dt.Rows[0]["impresora_fact"].ToString();
                elemento.impresora_rec = dt.Rows[0]["impresora_rec"].ToString();

                // elemento is only returned after every column has parsed. If any assignment above
                // throws, the half-filled object is dropped with the exception and never reaches
                // the caller.
                return elemento;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The operator settings go back to Access exactly as the caller left them. Nothing here
        /// trims the printer names or checks the flags before the save.
        /// </summary>
        public static int PutConfiguracionUsuario(ConfigUsuario elemento, Identidad iden)
        {
            try
            {
                return Access.PutConfiguracionUsuario(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the cached name as stored, trailing blanks included, unlike GetSevenIPMDBName.
        /// </summary>
        public static string GetNombreDB(Identidad iden)
        {
            // The main database name comes from the per-user cache keyed by iden.U, not from the
            // data layer.
            return MainCache.GetCache(iden.U).SEVEN_MAIN_DB;
        }

        /// <summary>
        /// Reads the global Configuracion.DBMS rather than the per-user cache, so iden is not
        /// involved. Unlike GetSevenIPMODBC, the value is not trimmed.
        /// </summary>
        public static string GetSevenServer()
        {
            return Configuracion.DBMS;
        }

        /// <summary>
        /// Needs MainCache.GetCache to return an entry for iden.U, because SEVEN_MAIN_DB is read
        /// from that result directly, with no check on the way.
        /// </summary>
        public static string GetSevenIPMDBName(Identidad iden)
        {
            // Trailing blanks are stripped, as fixed-width character columns pad with spaces. For
            // example, "SEVEN   " becomes "SEVEN".
            return MainCache.GetCache(iden.U).SEVEN_MAIN_DB.TrimEnd(' ');
        }

        /// <summary>
        /// Reads DB_USER_MAIN from the same cache entry as GetSevenIPMDBName, so both reflect
        /// whatever was cached for iden.U at the moment of the call.
        /// </summary>
        public static string GetSevenIPMDBUser(Identidad iden)
        {
            // Only trailing spaces are removed; leading spaces are kept.
            return MainCache.GetCache(iden.U).DB_USER_MAIN.TrimEnd(' ');
        }

        /// <summary>
        /// Reads DB_PASS_MAIN from that same cache entry keyed by iden.U. It applies the same
        /// TrimEnd as the other cache readers.
        /// </summary>
        public static string GetSevenIPMDBPass(Identidad iden)
        {
            // Only trailing spaces are removed, so a password that really ends in a space would
            // lose it.
            return MainCache.GetCache(iden.U).DB_PASS_MAIN.TrimEnd(' ');
        }

        /// <summary>
        /// This per-user DBMS_MAIN value is separate from GetSevenServer, which returns the global
        /// Configuracion.DBMS without any trimming.
        /// </summary>
        public static string GetSevenIPMODBC(Identidad iden)
        {
            // Only trailing spaces are removed from the DBMS value taken from the cache.
            return MainCache.GetCache(iden.U).DBMS_MAIN.TrimEnd(' ');
        }

        /// <summary>
        /// Unlike the cache readers above, the string comes from Configuracion.CONEXION_MAIN and
        /// gets no TrimEnd, so any padding in it reaches the caller.
        /// </summary>
        public static string GetCSSevenIPM(Identidad iden)
        {
            // The connection string is built per user from iden.U by Configuracion.
            return Configuracion.CONEXION_MAIN(iden.U);
        }

        /// <summary>
        /// Not wrapped in try/catch like its neighbours, but failures still reach the caller the
        /// same way.
        /// </summary>
        public static DateTime GetFechaHotelera(Identidad iden)
        {
            // The DateTime is returned as Access gives it. GetConfigFront also maps a
            // fecha_hotelera field, but through a different query and with culture-dependent
            // parsing.
            return Access.GetFechaHotelera(iden);
        }

        /// <summary>
        /// Returns External's table with no per-user argument. Callers bind it as it comes, with no
        /// mapping in this layer.
        /// </summary>
        public static DataTable GetComboJuegosDatos()
        {
            try
            {
                return External.GetSevenManJuegosDatos();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// IdJuego is passed on unchecked. An id that has no data yields whatever table External
        /// returns; this method raises no exception of its own for it.
        /// </summary>
        public static DataTable GetComboDatos(int IdJuego)
        {
            try
            {
                return External.GetSevenManDatos(IdJuego);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a table rather than a string, so the caller has to pick the name column out of
        /// the row itself.
        /// </summary>
        public static DataTable GetNombreOperador(Identidad iden)
        {
            try
            {
                return External.GetNombreOperador(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The Combo and ComboAll pairs in this class call separate data-layer methods. Which rows
        /// each one includes is decided there, not by any flag passed from here.
        /// </summary>
        public static DataTable GetOperadoresCombo(Identidad iden)
        {
            try
            {
                return External.GetOperadoresCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same call shape as GetOperadoresCombo, routed to External.GetOperadoresComboAll instead.
        /// </summary>
        public static DataTable GetOperadoresComboAll(Identidad iden)
        {
            try
            {
                return External.GetOperadoresComboAll(iden);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region LOG

        /// <summary>
        /// Instance fields are read from app settings each time a Logica is constructed. These are
        /// the only non-static members, so DataBaseLogError needs an instance.
        /// </summary>
        private readonly String PATCH_TRACE = System.Configuration.ConfigurationManager.AppSettings["log_patch"];
        /// <summary>
        /// Convert.ToBoolean returns false for a missing key (null), but throws FormatException for
        /// text other than True or False. Because this runs during construction, a bad value makes
        /// the constructor fail.
        /// </summary>
        private readonly bool TRACE_STATUS = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["EnableTrace"]);

        /// <summary>
        /// Writes the exception to the database, bracketed by INICIO and FIN trace lines in the
        /// file log. If saving to the database fails, the failure is logged through the other
        /// ErrorLogSave overload and to the file, then rethrown; the FIN line is written either
        /// way.
        /// </summary>
        public void DataBaseLogError(Excepcion xExcepcion)
        {
            // Reflection names this logging method itself, not the caller whose error is being
            // logged.
            string strMethodNameInfo = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // GetCurrentMethod is DataBaseLogError, so DeclaringType is always Logica. Every trace
            // block therefore names this class, whichever class raised the error being logged.
            string strClassNameInfo = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
            // Module.Name is the file name of the module that holds Logica. It is computed once
            // and reused for all three trace lines of the call.
            string strModuleNameInfo = System.Reflection.MethodBase.GetCurrentMethod().Module.Name;

            // The header line goes to the file before anything else, so each call starts its own
            // block in the trace file.
            LogGenie.LogIntoFile(MssgTrace.Trace_Fist_Line, PATCH_TRACE, TRACE_STATUS);
            // The INICIO line serialises the whole Excepcion through ObjectGenie.ObjectToString,
            // so its length grows with that object. DateTime.Now is the first format argument,
            // which makes each line carry its own timestamp.
            string strLogTrace = string.Format(MssgTrace.Trace_Message, DateTime.Now, strModuleNameInfo, strClassNameInfo, strMethodNameInfo, "INICIO -> Parametros:[" + ObjectGenie.ObjectToString(xExcepcion) + "]");
            // TRACE_STATUS goes to LogIntoFile on every write, so whether anything is written is
            // decided there from the EnableTrace setting read at construction.
            LogGenie.LogIntoFile(strLogTrace, PATCH_TRACE, TRACE_STATUS);

            // Only the database save sits inside the try. If the header or INICIO file writes
            // above throw, the method exits before the try begins, so no FIN line is written for
            // that call.
            try
            {
                // Se registra el error en la base de datos
                LogGenie.ErrorLogSave(xExcepcion);
            }
            catch (Exception exc)
            {
                // Se guarda error en el log de texto
                strLogTrace = string.Format(MssgTrace.Trace_Message, DateTime.Now, strModuleNameInfo, strClassNameInfo, strMethodNameInfo, exc);
                // The 16 and the Error event type are passed through unchanged to LogGenie's
                // overload.
                LogGenie.ErrorLogSave(exc.Message, 16, strLogTrace, System.Diagnostics.TraceEventType.Error);
                // The file copy of the failure is written after the database overload call. If
                // that overload throws too, this line and the rethrow are skipped and the new
                // exception replaces exc, although finally still runs.
                LogGenie.LogIntoFile(strLogTrace, PATCH_TRACE, TRACE_STATUS);

                // Rethrows the database failure to the caller after both fallback logs have been
                // attempted; the finally block still writes the FIN line.
                throw;
            }
            finally
            {
                // Runs on success and on failure, so every INICIO line gets a matching FIN line
                // unless LogIntoFile itself throws.
                strLogTrace = string.Format(MssgTrace.Trace_Message, DateTime.Now, strModuleNameInfo, strClassNameInfo, strMethodNameInfo, "FIN -> Parametros:[" + ObjectGenie.ObjectToString(xExcepcion) + "]");
                // The FIN line repeats the serialised Excepcion, so the INICIO and FIN lines of
                // one call can be paired by their parameters as well as by their order in the
                // file.
                LogGenie.LogIntoFile(strLogTrace, PATCH_TRACE, TRACE_STATUS);
            }
        }

        #endregion

        #region Accordion
        /// <summary>
        /// Modo 0 builds the menu from the user's own options alone. Any other Modo passes the full
        /// option set, read with user 0, together with the user's options, so Accordion.Generar can
        /// compare the two.
        /// </summary>
        public static string GetAccordion(int Modo, int IdUsuario, string LangCode, Identidad iden)
        {
            try
            {
                // Any nonzero Modo, negative values included, takes the two-query branch below.
                // Only exactly 0 builds the menu from the user's own options alone.
                if (Modo == 0)
                {
                    // An empty DataTable stands for "no second set" in mode 0, so Generar never
                    // receives null.
                    return Accordion.Generar(Modo, Access.GetAccordion(IdUsuario, LangCode, iden), new DataTable());
                }
                else
                {
                    // The first table comes from user id 0, the second from IdUsuario; swapping
                    // them would change what Generar treats as the base set.
                    return Accordion.Generar(Modo, Access.GetAccordion(0, LangCode, iden), Access.GetAccordion(IdUsuario, LangCode, iden));
                }
            }
            catch
            {
                // In the nonzero branch, C# evaluates the arguments left to right. A failure in
                // the user-0 query therefore lands here before the IdUsuario query has run.
                throw;
            }
        }

        /// <summary>
        /// Modo is accepted but ignored; the result depends only on IdUsuario and LangCode.
        /// </summary>
        public static DataTable GetMenu(int Modo, int IdUsuario, string LangCode, Identidad iden)
        {
            try
            {
                // Returns the raw table from the same query that GetAccordion mode 0 feeds to
                // Accordion.Generar, without passing it through Generar.
                return Access.GetAccordion(IdUsuario, LangCode, iden);
            }
            catch
            {
                throw;
            }
        }

        public static int PutAccordionUser(int IdUsuario, int IdOpcion, int Orden, int Activar, Identidad iden)
        {
            try
            {
                // Orden and Activar are plain ints passed on as given. No range check happens
                // here, so any value, 0 and negatives included, reaches Access.
                return Access.PutAccordionUser(IdUsuario, IdOpcion, Orden, Activar, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Configuración de Front
        /// <summary>
        /// Loads the front-office configuration. Columns read inside their own try blocks may be
        /// absent; every other column must exist and parse.
        /// </summary>
        public static ConfigFront GetConfigFront(Identidad iden)
        {
            try
            {
                // The constructor sets defaults for every field, so an empty result table returns
                // this object unchanged. When there are several rows, each one overwrites the
                // previous and the last row wins.
                ConfigFront elemento = new ConfigFront(0, 0, 1, 0, 1, 0, 0, "", "", 0, true, DateTime.Today, DateTime.Today,
                                                        true, false, false, false, false, false, false, false, false, false, 0,
                                                        0, 0, false, 3, "G", false, true, 0, 1, true, false, 1, 365, 1, "DG",
                                                        "DA", 1, false, true, "", false, 255, 1, false, 1, false, false, 0, 0, 0, false, false, "", 0, 0, 0, 0, 0, "", false, 60, "", "", "", "", false);

                // Most fields are parsed strictly with int.Parse, bool.Parse or DateTime.Parse, so
                // a DBNull value (which becomes an empty string) or an unexpected text throws and
                // aborts the load; only the fields wrapped in their own try blocks tolerate that.
                foreach (DataRow dr in Access.GetConfigFront(iden).Rows)
                {
                    // The first three ids are required. A missing column throws ArgumentException
                    // from the row indexer and a DBNull throws FormatException, and both escape
                    // through the outer rethrow.
                    elemento.id_tabl = int.Parse(dr["id_tabl"].ToString());
                    elemento.id_cuenta = int.Parse(dr["id_cuenta"].ToString());
                    elemento.id_mone = int.Parse(dr["id_mone"].ToString());

                    // The invoice counter may be missing or unparsable in this row; any failure
                    // here falls back to 0 instead of aborting the whole configuration load.
                    try { elemento.consec_fact = int.Parse(dr["consec_fact"].ToString()); } catch(Exception) { elemento.consec_fact = 0; }

                    // consec_cheque sits between two tolerant counters but has no try of its own,
                    // so an empty or unparsable value still stops the whole load.
                    elemento.consec_cheque = int.Parse(dr["consec_cheque"].ToString());

                    // Like consec_fact, a missing or unparsable non-invoice counter becomes 0
                    // instead of failing the load.
                    try { elemento.consec_no_factura = int.Parse(dr["consec_no_factura"].ToString()); } catch (Exception) { elemento.consec_no_factura = 0; }

                    // A missing or unparsable note counter becomes 0 instead of failing the load.
                    try { elemento.consec_nota = int.Parse(dr["consec_nota"].ToString()); } catch (Exception) { elemento.consec_nota = 0; }

                    // The prefixes are copied as text, so DBNull becomes an empty string here
                    // instead of an error, and any stored padding is kept.
                    elemento.prefijo_fact = dr["prefijo_fact"].ToString();
                    elemento.prefijo_no_fact = dr["prefijo_no_fact"].ToString();
                    elemento.id_cuenta_cc = int.Parse(dr["id_cuenta_cc"].ToString());
                    elemento.impu_diario = bool.Parse(dr["impu_diario"].ToString());
                    // DateTime.Parse uses the current culture, so the text the row produces must
                    // match the server's date format.
                    elemento.fecha_ult_cierre = DateTime.Parse(dr["fecha_ult_cierre"].ToString());
                    // fecha_hotelera is parsed the same way as fecha_ult_cierre. An empty value
                    // throws FormatException and nothing after this line is read.
                    elemento.fecha_hotelera = DateTime.Parse(dr["fecha_hotelera"].ToString());
                    // From here to lina_cfag every flag goes through bool.Parse, so each column's
                    // text must read True or False in some letter case.
                    elemento.acceso_operacional = bool.Parse(dr["acceso_operacional"].ToString());
                    elemento.prod_fag_1dia = bool.Parse(dr["prod_fag_1dia"].ToString());
                    elemento.nrofact_ext = bool.Parse(dr["nrofact_ext"].ToString());
                    elemento.boleta_factura = bool.Parse(dr["boleta_factura"].ToString());
                    elemento.dega_nu_show = bool.Parse(dr["dega_nu_show"].ToString());
                    elemento.dega_caduco = bool.Parse(dr["dega_caduco"].ToString());
                    elemento.recibo_paid_out = bool.Parse(dr["recibo_paid_out"].ToString());
                    elemento.recibo_dega = bool.Parse(dr["recibo_dega"].ToString());
                    elemento.recibo_cange = bool.Parse(dr["recibo_cange"].ToString());
                    elemento.lina_cfag = bool.Parse(dr["lina_cfag"].ToString());
                    // The counters are parsed as int, so a stored value above 2147483647 throws
                    // OverflowException rather than wrapping round.
                    elemento.consec_reserva = int.Parse(dr["consec_reserva"].ToString());
                    elemento.default_nac = int.Parse(dr["default_nac"].ToString());
                    elemento.consec_rooming = int.Parse(dr["consec_rooming"].ToString());
                    elemento.imprimir_res_conf = bool.Parse(dr["imprimir_res_conf"].ToString());
                    elemento.max_cheques = int.Parse(dr["max_cheques"].ToString());
                    elemento.libro = dr["libro"].ToString();
                    elemento.asto_automatico = bool.Parse(dr["asto_automatico"].ToString());
                    elemento.mantenimiento = bool.Parse(dr["mantenimiento"].ToString());
                    elemento.id_ralo = int.Parse(dr["id_ralo"].ToString());
                    elemento.numero_tcf = int.Parse(dr["numero_tcf"].ToString());
                    elemento.procesa_llamada = bool.Parse(dr["procesa_llamada"].ToString());
                    elemento.integra_asiento = bool.Parse(dr["integra_asiento"].ToString());
                    elemento.consec_cierre = int.Parse(dr["consec_cierre"].ToString());
                    // dias_cierre accepts any int, including zero or a negative number. This
                    // method does not clamp it or fall back to a constructor value when it parses.
                    elemento.dias_cierre = int.Parse(dr["dias_cierre"].ToString());
                    elemento.consec_dega = int.Parse(dr["consec_dega"].ToString());
                    elemento.prefijo_dega = dr["prefijo_dega"].ToString();
                    elemento.prefijo_dapt = dr["prefijo_dapt"].ToString();
                    elemento.consec_dapt = int.Parse(dr["consec_dapt"].ToString());
                    elemento.recibo_dapt = bool.Parse(dr["recibo_dapt"].ToString());
                    elemento.impr_cierre = bool.Parse(dr["impr_cierre"].ToString());
                    // prt_name is copied untrimmed. The four impresora_sys fields read at the end
                    // of the loop are separate columns with their own values.
                    elemento.prt_name = dr["prt_name"].ToString();
                    elemento.limpia_sucia = bool.Parse(dr["limpia_sucia"].ToString());
                    // lineas_facturas and copias_factura have no lower bound here, so a stored 0
                    // or a negative count passes straight into the object.
                    elemento.lineas_facturas = int.Parse(dr["lineas_facturas"].ToString());
                    elemento.copias_factura = int.Parse(dr["copias_factura"].ToString());
                    elemento.tarjeta_registro = bool.Parse(dr["tarjeta_registro"].ToString());
                    elemento.consec_cdivisa = int.Parse(dr["consec_cdivisa"].ToString());
                    elemento.dia_in_out = bool.Parse(dr["dia_in_out"].ToString());
                    // cerrando is read on every load, so the object reflects the flag as stored
                    // when the query ran, not any later change.
                    elemento.cerrando = bool.Parse(dr["cerrando"].ToString());
                    // These three flags are parsed as short, not bool, so the column must hold a
                    // number and cannot hold True or False.
                    elemento.cheque_factura = short.Parse(dr["cheque_factura"].ToString());
                    elemento.contabil = short.Parse(dr["contabil"].ToString());
                    elemento.pventa = short.Parse(dr["pventa"].ToString());
                    // rese_precio_medio is the last strict field before the tolerant block. Every
                    // column above must parse for the load to reach the optional ones.
                    elemento.rese_precio_medio = bool.Parse(dr["rese_precio_medio"].ToString());

                    // From auto_prorroga to tiempo_sesion, each field is read inside its own try
                    // block so that a missing column or bad value keeps the load going with a
                    // fixed fallback instead of throwing.
                    try { elemento.auto_prorroga = bool.Parse(dr["auto_prorroga"].ToString()); }
                    catch (Exception) { elemento.auto_prorroga = false; }

                    // ToString cannot fail on a column that exists. This try only catches the
                    // ArgumentException raised when the row has no DirBK column at all.
                    try { elemento.DirBK = dr["DirBK"].ToString(); }
                    catch (Exception) { elemento.DirBK = ""; }

                    // A parse failure and a missing id_multabl column both end as 0, so afterwards
                    // a stored 0 cannot be told apart from an absent value.
                    try { elemento.id_multabl = int.Parse(dr["id_multabl"].ToString()); }
                    catch (Exception) { elemento.id_multabl = 0; }

                    // The four fields from teldestino to chaorigen each have their own try, so one
                    // bad column resets only that field to 0 and leaves the others as parsed.
                    try { elemento.teldestino = int.Parse(dr["teldestino"].ToString()); }
                    catch (Exception) { elemento.teldestino = 0; }

                    try { elemento.telorigen = int.Parse(dr["telorigen"].ToString()); }
                    catch (Exception) { elemento.telorigen = 0; }

                    try { elemento.chadestino = int.Parse(dr["chadestino"].ToString()); }
                    catch (Exception) { elemento.chadestino = 0; }

                    try { elemento.chaorigen = int.Parse(dr["chaorigen"].ToString()); }
                    catch (Exception) { elemento.chaorigen = 0; }

                    // Any failure here, including in Seguridad.PassED, is swallowed and
                    // cier_password keeps whatever value the constructor gave it.
                    try { elemento.cier_password = Seguridad.PassED(dr["cier_password"].ToString()); }
                    catch { }

                    // A missing or unreadable tarj_reg_1lin gives false, the same value a stored
                    // False would give.
                    try { elemento.tarj_reg_1lin = bool.Parse(dr["tarj_reg_1lin"].ToString()); }
                    catch (Exception) { elemento.tarj_reg_1lin = false; }
                    
                    // Falls back to 60 when the value is absent or not an integer; this matches
                    // the 60 passed to the constructor above.
                    try { elemento.tiempo_sesion = int.Parse(dr["tiempo_sesion"].ToString()); }
                    catch (Exception) { elemento.tiempo_sesion = 60; }
                    
                    // These printer columns and impresion_dir_fact have no fallback, so a missing
                    // column or a non-boolean impresion_dir_fact makes the whole call throw.
                    elemento.impresora_sys = dr["impresora_sys"].ToString();
                    // The three printer columns after impresora_sys follow the same rule: they are
                    // copied as text, and a row without the column throws.
                    elemento.impresora_sys_cheq = dr["impresora_sys_cheq"].ToString();
                    elemento.impresora_sys_fact = dr["impresora_sys_fact"].ToString();
                    elemento.impresora_sys_rec = dr["impresora_sys_rec"].ToString();
                    // When there are several rows, a failure on a later row throws away the values
                    // already mapped from earlier rows, because elemento is only returned after
                    // the loop ends.
                    elemento.impresion_dir_fact = bool.Parse(dr["impresion_dir_fact"].ToString());
                }

                // With no rows, the constructor object comes back untouched, including the two
                // DateTime.Today values it was built with on the day of the call.
                return elemento;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Info para los combos de Front
        /// <summary>
        /// Routes to Access.GetCuentasFront. Callers bind the table as it arrives, with no
        /// reshaping in this layer.
        /// </summary>
        public static DataTable GetCuentasFrontCombo(Identidad iden)
        {
            try
            {
                return Access.GetCuentasFront(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Contratos combos come as a Combo and ComboAll pair. Both only hand iden to Access and
        /// return its table.
        /// </summary>
        public static DataTable GetContratosCombo(Identidad iden)
        {
            try
            {
                return Access.GetContratosCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ComboAll counterpart of GetContratosCombo. Which extra rows it contains is defined by
        /// Access.GetContratosComboAll.
        /// </summary>
        public static DataTable GetContratosComboAll(Identidad iden)
        {
            try
            {
                return Access.GetContratosComboAll(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns Access.GetContratosAgenciaCombo's table unchanged, with iden as the only
        /// argument.
        /// </summary>
        public static DataTable GetContratosAgenciaCombo(Identidad iden)
        {
            try
            {
                return Access.GetContratosAgenciaCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// contrato and desc_cont arrive as free text and are passed on as received, together with
        /// the rooming flag. Any matching rules apply inside Access.
        /// </summary>
        public static DataTable FindTarifas(string contrato, string desc_cont, bool rooming, Identidad iden)
        {
            try
            {
                return Access.FindTarifas(contrato, desc_cont, rooming, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// No currency id is passed in. The table is whatever Access.GetTarifasXMoneda returns for
        /// iden.
        /// </summary>
        public static DataTable GetTarifasXMoneda(Identidad iden)
        {
            try
            {
                return Access.GetTarifasXMoneda(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards iden only and returns the Access table without changing any column.
        /// </summary>
        public static DataTable GetRegimenesAlojamientoCombo(Identidad iden)
        {
            try
            {
                return Access.GetRegimenesAlojamientoCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ComboAll counterpart of GetRegimenesAlojamientoCombo, calling its own Access method.
        /// </summary>
        public static DataTable GetRegimenesAlojamientoComboAll(Identidad iden)
        {
            try
            {
                return Access.GetRegimenesAlojamientoComboAll(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns Access's currency combo table. The External-based GetComboSevenManMonedas is a
        /// separate source with no iden.
        /// </summary>
        public static DataTable GetMonedasCombo(Identidad iden)
        {
            try
            {
                return Access.GetMonedasCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ComboAll counterpart of GetMonedasCombo, routed to Access.GetMonedasComboAll.
        /// </summary>
        public static DataTable GetMonedasComboAll(Identidad iden)
        {
            try
            {
                return Access.GetMonedasComboAll(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Modo is an int passed straight to Access. It is not validated here, so an unknown Modo
        /// behaves however Access treats it.
        /// </summary>
        public static DataTable GetDescuentosCombo(int Modo, Identidad iden)
        {
            try
            {
                return Access.GetDescuentosCombo(Modo, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes the same Modo as GetDescuentosCombo but routes to the ComboAll query.
        /// </summary>
        public static DataTable GetDescuentosComboAll(int Modo, Identidad iden)
        {
            try
            {
                return Access.GetDescuentosComboAll(Modo, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards iden to Access.GetAgenteVentasCombo and returns the table unchanged.
        /// </summary>
        public static DataTable GetAgenteVentasCombo(Identidad iden)
        {
            try
            {
                return Access.GetAgenteVentasCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ComboAll counterpart of GetAgenteVentasCombo.
        /// </summary>
        public static DataTable GetAgenteVentasComboAll(Identidad iden)
        {
            try
            {
                return Access.GetAgenteVentasComboAll(iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Vuelos
        /// <summary>
        /// Maps a single flight; the row must exist and its flags must parse as booleans.
        /// </summary>
        public static Vuelo GetVuelos(short id_vuel, bool Eliminado, Identidad iden)
        {
            try
            {
                // Because the object is new, id_vuel is the only caller value it carries into
                // Access.GetVuelos.
                Vuelo elemento = new Vuelo();
                elemento.id_vuel = id_vuel;

                // id_vuel is the only key set on elemento before the lookup; an unknown flight
                // throws on Rows[0].
                DataTable dt = Access.GetVuelos(elemento, Eliminado, iden);

                // Text fields keep their stored padding, and only the two flags are parsed. A
                // DBNull in a text column becomes an empty string.
                elemento.vuelo = dt.Rows[0]["vuelo"].ToString();
                elemento.llegada = bool.Parse(dt.Rows[0]["llegada"].ToString());
                elemento.lugar = dt.Rows[0]["lugar"].ToString();
                // hora and dia_sem stay strings, so this mapping does no time or weekday parsing.
                elemento.hora = dt.Rows[0]["hora"].ToString();
                elemento.dia_sem = dt.Rows[0]["dia_sem"].ToString();
                elemento.aeropuerto = dt.Rows[0]["aeropuerto"].ToString();
                // eliminado comes from the row. The Eliminado argument only goes to Access and is
                // never copied onto elemento.
                elemento.eliminado = bool.Parse(dt.Rows[0]["eliminado"].ToString());

                return elemento;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// List overload: takes a Vuelo built by the caller as the search key and returns every row
        /// without mapping them.
        /// </summary>
        public static DataTable GetVuelos(Vuelo elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                return Access.GetVuelos(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes the same arguments as GetVuelos(Vuelo, ...) but calls Access.RepVuelos instead.
        /// </summary>
        public static DataTable RepVuelos(Vuelo elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                return Access.RepVuelos(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the flight through Access. The int result is returned without interpretation.
        /// </summary>
        public static int PutVuelos(Vuelo elemento, Identidad iden)
        {
            try
            {
                return Access.PutVuelos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the full flight combo table from Access for iden.
        /// </summary>
        public static DataTable GetVuelosCombo(Identidad iden)
        {
            try
            {
                return Access.GetVuelosCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Entry-flight combo. Its contents are decided by Access.GetVuelosEntradaCombo.
        /// </summary>
        public static DataTable GetVuelosEntradaCombo(Identidad iden)
        {
            try
            {
                return Access.GetVuelosEntradaCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Exit-flight counterpart of GetVuelosEntradaCombo, with the same single iden argument.
        /// </summary>
        public static DataTable GetVuelosSalidaCombo(Identidad iden)
        {
            try
            {
                return Access.GetVuelosSalidaCombo(iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Comboboxes de ManHab
        /// <summary>
        /// Forwards iden to Access.GetNacionalidadesCombo and returns the table unchanged.
        /// </summary>
        public static DataTable GetNacionalidadesCombo(Identidad iden)
        {
            try
            {
                return Access.GetNacionalidadesCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Room combo straight from Access, with no ordering or filtering applied in this layer.
        /// </summary>
        public static DataTable GetHabitacionesCombo(Identidad iden)
        {
            try
            {
                return Access.GetHabitacionesCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The Reverse variant calls its own Access method, so any difference in shape or order
        /// from GetHabitacionesCombo is defined there.
        /// </summary>
        public static DataTable GetHabitacionesComboReverse(Identidad iden)
        {
            try
            {
                return Access.GetHabitacionesComboReverse(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ComboAll variant of the room combo, routed to Access.GetHabitacionesComboAll.
        /// </summary>
        public static DataTable GetHabitacionesComboAll(Identidad iden)
        {
            try
            {
                return Access.GetHabitacionesComboAll(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Combines the Reverse and All variants by calling Access.GetHabitacionesComboReverseAll
        /// directly.
        /// </summary>
        public static DataTable GetHabitacionesComboReverseAll(Identidad iden)
        {
            try
            {
                return Access.GetHabitacionesComboReverseAll(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns Access's room-type table for iden, unchanged.
        /// </summary>
        public static DataTable GetTipoHabitacionesCombo(Identidad iden)
        {
            try
            {
                return Access.GetTipoHabitacionesCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ComboAll counterpart of GetTipoHabitacionesCombo.
        /// </summary>
        public static DataTable GetTipoHabitacionesComboAll(Identidad iden)
        {
            try
            {
                return Access.GetTipoHabitacionesComboAll(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards iden to Access.GetUsoHabitacionesCombo and returns its table.
        /// </summary>
        public static DataTable GetUsoHabitacionesCombo(Identidad iden)
        {
            try
            {
                return Access.GetUsoHabitacionesCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ComboAll counterpart of GetUsoHabitacionesCombo.
        /// </summary>
        public static DataTable GetUsoHabitacionesComboAll(Identidad iden)
        {
            try
            {
                return Access.GetUsoHabitacionesComboAll(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns Access.GetGruposCombo's table. GetGrupos further down returns the full group
        /// records instead.
        /// </summary>
        public static DataTable GetGruposCombo(Identidad iden)
        {
            try
            {
                return Access.GetGruposCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards iden only. The range rows come from Access.GetRangoHabiCombo.
        /// </summary>
        public static DataTable GetRangoHabiCombo(Identidad iden)
        {
            try
            {
                return Access.GetRangoHabiCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the Access table for characteristics unchanged.
        /// </summary>
        public static DataTable GetCaracteristicasCombo(Identidad iden)
        {
            try
            {
                return Access.GetCaracteristicasCombo(iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Comboboxes de TarMan
        /// <summary>
        /// Forwards iden to Access.GetServFactCombo. No currency filter is involved, unlike
        /// GetServFactXMonedaCombo.
        /// </summary>
        public static DataTable GetServFactCombo(Identidad iden)
        {
            try
            {
                return Access.GetServFactCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reverse variant, handled by its own Access method.
        /// </summary>
        public static DataTable GetServFactComboReverse(Identidad iden)
        {
            try
            {
                return Access.GetServFactComboReverse(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ComboAll variant of GetServFactCombo.
        /// </summary>
        public static DataTable GetServFactComboAll(Identidad iden)
        {
            try
            {
                return Access.GetServFactComboAll(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reverse and All combined, through Access.GetServFactComboReverseAll.
        /// </summary>
        public static DataTable GetServFactComboReverseAll(Identidad iden)
        {
            try
            {
                return Access.GetServFactComboReverseAll(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_mone is handed to Access unchanged, whether it is 0, negative, or an id with no
        /// services.
        /// </summary>
        public static DataTable GetServFactXMonedaCombo(int id_mone, Identidad iden)
        {
            try
            {
                return Access.GetServFactXMonedaCombo(id_mone, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Modo comes before id_mone, matching Access.GetTipoCobrosCombo. Both are int, so swapping
        /// them would still compile but send each value to the wrong parameter.
        /// </summary>
        public static DataTable GetTipoCobrosCombo(int Modo, int id_mone, Identidad iden)
        {
            try
            {
                return Access.GetTipoCobrosCombo(Modo, id_mone, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns Access's folio-type table for iden.
        /// </summary>
        public static DataTable GetTipoFoliosCombo(Identidad iden)
        {
            try
            {
                return Access.GetTipoFoliosCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike GetEnlacesPrepagosComboAll, this method takes id_mone and passes it to Access.
        /// </summary>
        public static DataTable GetEnlacesPrepagosCombo(int id_mone, Identidad iden)
        {
            try
            {
                return Access.GetEnlacesPrepagosCombo(id_mone, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes only iden and returns every link row that Access.GetEnlacesPrepagosComboAll
        /// yields.
        /// </summary>
        public static DataTable GetEnlacesPrepagosComboAll(Identidad iden)
        {
            try
            {
                return Access.GetEnlacesPrepagosComboAll(iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Empresas, Mercados y Grupos de Disponibilidades
        /// <summary>
        /// Forwards iden to Access.GetEmpresasCombo and returns the table unchanged.
        /// </summary>
        public static DataTable GetEmpresasCombo(Identidad iden)
        {
            try
            {
                return Access.GetEmpresasCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ComboAll counterpart of GetEmpresasCombo.
        /// </summary>
        public static DataTable GetEmpresasComboAll(Identidad iden)
        {
            try
            {
                return Access.GetEmpresasComboAll(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the Access market combo table for iden.
        /// </summary>
        public static DataTable GetMercadosCombo(Identidad iden)
        {
            try
            {
                return Access.GetMercadosCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ComboAll counterpart of GetMercadosCombo.
        /// </summary>
        public static DataTable GetMercadosComboAll(Identidad iden)
        {
            try
            {
                return Access.GetMercadosComboAll(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards iden only. The rows come from Access.GetGruposDisponibilidadesCombo.
        /// </summary>
        public static DataTable GetGruposDisponibilidadesCombo(Identidad iden)
        {
            try
            {
                return Access.GetGruposDisponibilidadesCombo(iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region OperacionHotel y CheckIn
        /// <summary>
        /// Returns Access.GetConcProdCombo's table unchanged.
        /// </summary>
        public static DataTable GetConcProdCombo(Identidad iden)
        {
            try
            {
                return Access.GetConcProdCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reverse variant, served by its own Access method.
        /// </summary>
        public static DataTable GetConcProdComboReverse(Identidad iden)
        {
            try
            {
                return Access.GetConcProdComboReverse(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a float. The three ids go in the order id_face, id_cont, id_uhab, and because
        /// all are int the compiler cannot catch a swap.
        /// </summary>
        public static float GetOHPrecioImpuestos(int id_face, int id_cont, int id_uhab, Identidad iden)
        {
            try
            {
                return Access.GetOHPrecioImpuestos(id_face, id_cont, id_uhab, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_cont is forwarded unchecked, and the table is returned as Access builds it.
        /// </summary>
        public static DataTable GetOHEmpresasXTarifaHidden(int id_cont, Identidad iden)
        {
            try
            {
                return Access.GetOHEmpresasXTarifaHidden(id_cont, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes no room-type id. The whole mapping table comes from Access for iden.
        /// </summary>
        public static DataTable GetOHUsosHabXTipoHabHidden(Identidad iden)
        {
            try
            {
                return Access.GetOHUsosHabXTipoHabHidden(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_habi selects the room in Access, and this layer returns the resulting combo
        /// unchanged.
        /// </summary>
        public static DataTable GetOHUsosHabXHabCombo(int id_habi, Identidad iden)
        {
            try
            {
                return Access.GetOHUsosHabXHabCombo(id_habi, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_face is passed on as given, and the combo table comes back untouched.
        /// </summary>
        public static DataTable GetOHAdosadaCombo(int id_face, Identidad iden)
        {
            try
            {
                return Access.GetOHAdosadaCombo(id_face, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Modo is an int handed to Access.GetOHHabitacionesCombo without validation.
        /// </summary>
        public static DataTable GetOHHabitacionesCombo(int Modo, Identidad iden)
        {
            try
            {
                return Access.GetOHHabitacionesCombo(Modo, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns Access.GetOrigenes's table for iden.
        /// </summary>
        public static DataTable GetOrigenes(Identidad iden)
        {
            try
            {
                return Access.GetOrigenes(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the int id exactly as Access computes it. The habitacion text is not trimmed or
        /// checked here.
        /// </summary>
        public static int GetOHIdHabiXHabitacion(string habitacion, Identidad iden)
        {
            try
            {
                return Access.GetOHIdHabiXHabitacion(habitacion, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards iden to Access.GetOHRoomingHuespedes and returns the table unchanged.
        /// </summary>
        public static DataTable GetOHRoomingHuespedes(Identidad iden)
        {
            try
            {
                return Access.GetOHRoomingHuespedes(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ModoEdicion is an int that this method shares with PutOHHuespedes and the check-in
        /// calls. It is forwarded untouched.
        /// </summary>
        public static DataTable GetOHHuespedes(int id_face, int ModoEdicion, Identidad iden)
        {
            try
            {
                return Access.GetOHHuespedes(id_face, ModoEdicion, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one OHHuesped with the same ModoEdicion value. The int result is Access's own.
        /// </summary>
        public static int PutOHHuespedes(OHHuesped elemento, int ModoEdicion, Identidad iden)
        {
            try
            {
                return Access.PutOHHuespedes(elemento, ModoEdicion, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the attached rows for id_face as Access gives them.
        /// </summary>
        public static DataTable GetOHAdosadas(int id_face, Identidad iden)
        {
            try
            {
                return Access.GetOHAdosadas(id_face, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps one check-in into an OHCheckIn; the row must exist, and every column except
        /// CambiaPrecio, nro_reserva and nro_rooming must parse.
        /// </summary>
        public static OHCheckIn GetOHCheckIn(int id_face, int ModoEdicion, Identidad iden)
        {
            try
            {
                OHCheckIn elemento = new OHCheckIn();
                elemento.id_face = id_face;

                // The data layer uses id_face in elemento as the key; every other field stays at
                // its default until the first row is mapped below.
                DataTable dt = Access.GetOHCheckIn(elemento, ModoEdicion, iden);

                // adosada_a and the ids below must each be numeric text. A DBNull in any of them
                // becomes an empty string and makes int.Parse throw FormatException.
                elemento.adosada_a = int.Parse(dt.Rows[0]["adosada_a"].ToString());
                elemento.id_dega = int.Parse(dt.Rows[0]["id_dega"].ToString());
                elemento.id_mone = int.Parse(dt.Rows[0]["id_mone"].ToString());
                elemento.id_faca = int.Parse(dt.Rows[0]["id_faca"].ToString());
                elemento.id_grup = int.Parse(dt.Rows[0]["id_grup"].ToString());
                elemento.id_habi = int.Parse(dt.Rows[0]["id_habi"].ToString());
                elemento.id_dcto = int.Parse(dt.Rows[0]["id_dcto"].ToString());
                elemento.id_cont = int.Parse(dt.Rows[0]["id_cont"].ToString());
                elemento.id_ralo = int.Parse(dt.Rows[0]["id_ralo"].ToString());
                elemento.id_uhab = int.Parse(dt.Rows[0]["id_uhab"].ToString());
                // DateTime.Parse uses the current culture, so row text such as 03/05/2014 is read
                // as 5 March or 3 May depending on that culture.
                elemento.fecha_ent = DateTime.Parse(dt.Rows[0]["fecha_ent"].ToString());
                elemento.fecha_sal = DateTime.Parse(dt.Rows[0]["fecha_sal"].ToString());
                // precio is parsed as double, whereas Prepagado and ImporteFacturas further down
                // are floats with about 7 significant digits.
                elemento.precio = double.Parse(dt.Rows[0]["precio"].ToString());
                elemento.observaciones = dt.Rows[0]["observaciones"].ToString();
                elemento.vip = bool.Parse(dt.Rows[0]["vip"].ToString());
                elemento.referencia = dt.Rows[0]["referencia"].ToString();
                elemento.tar_cred = dt.Rows[0]["tar_cred"].ToString();
                elemento.sin_equip = bool.Parse(dt.Rows[0]["sin_equip"].ToString());
                elemento.credito = bool.Parse(dt.Rows[0]["credito"].ToString());
                // id_room and id_rese are both required. A check-in that has neither still needs
                // numeric text, such as 0, in those columns.
                elemento.id_room = int.Parse(dt.Rows[0]["id_room"].ToString());
                elemento.id_rese = int.Parse(dt.Rows[0]["id_rese"].ToString());
                elemento.id_vuel = int.Parse(dt.Rows[0]["id_vuel"].ToString());
                // id_origen is narrowed to short, so a stored value outside -32768..32767 throws
                // OverflowException.
                elemento.id_origen = short.Parse(dt.Rows[0]["id_origen"].ToString());
                // id_venta and id_oper follow the same strict int rule as the ids above.
                elemento.id_venta = int.Parse(dt.Rows[0]["id_venta"].ToString());
                elemento.id_oper = int.Parse(dt.Rows[0]["id_oper"].ToString());

                // These three columns are optional: a missing column or bad value yields false or
                // 0 instead of an exception.
                try { elemento.CambiaPrecio = bool.Parse(dt.Rows[0]["CambiaPrecio"].ToString()); } catch { elemento.CambiaPrecio = false; }
                try { elemento.nro_reserva = int.Parse(dt.Rows[0]["nro_reserva"].ToString()); } catch { elemento.nro_reserva = 0; }
                try { elemento.nro_rooming = int.Parse(dt.Rows[0]["nro_rooming"].ToString()); } catch { elemento.nro_rooming = 0; }

                // operador and origen_reg are display strings copied exactly as stored, padding
                // included.
                elemento.operador = dt.Rows[0]["operador"].ToString();
                elemento.origen_reg = dt.Rows[0]["origen_reg"].ToString();
                // FacturaAgencia is parsed as an integer, not a boolean, despite reading like a
                // flag.
                elemento.FacturaAgencia = int.Parse(dt.Rows[0]["FacturaAgencia"].ToString());
                // float.Parse follows the current culture, so the decimal separator in the row
                // text must match it, or the value is misread or rejected.
                elemento.Prepagado = float.Parse(dt.Rows[0]["Prepagado"].ToString());
                elemento.ImporteFacturas = float.Parse(dt.Rows[0]["ImporteFacturas"].ToString());
                elemento.cod_mone = dt.Rows[0]["cod_mone"].ToString();
                elemento.desc_grup = dt.Rows[0]["desc_grup"].ToString();
                elemento.lider = dt.Rows[0]["lider"].ToString();

                return elemento;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Raw-table counterpart of the mapper above. The caller supplies the OHCheckIn key and
        /// gets every row back, not only the first.
        /// </summary>
        public static DataTable GetOHCheckIn(OHCheckIn elemento, int ModoEdicion, Identidad iden)
        {
            try
            {
                return Access.GetOHCheckIn(elemento, ModoEdicion, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Anulando and the Huespedes table travel with the check-in in a single call, so the guest
        /// rows reach Access together with the check-in record.
        /// </summary>
        public static int PutOHCheckIn(OHCheckIn elemento, int ModoEdicion, bool Anulando, DataTable Huespedes, Identidad iden)
        {
            try
            {
                return Access.PutOHCheckIn(elemento, ModoEdicion, Anulando, Huespedes, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ReservaRL and Id go to Access together and unchanged. The table is returned as built.
        /// </summary>
        public static DataTable OHBeginCheckIn(bool ReservaRL, int Id, Identidad iden)
        {
            try
            {
                return Access.OHBeginCheckIn(ReservaRL, Id, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// precio is a float here, unlike the double OHCheckIn.precio mapped above, so a caller
        /// passing that field must narrow it with an explicit cast.
        /// </summary>
        public static DataTable GetOHPrecios(int id_face, float precio, DateTime fecha_sal, int id_cont, Identidad iden)
        {
            try
            {
                return Access.GetOHPrecios(id_face, precio, fecha_sal, id_cont, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Confirmadas and VIP are separate booleans passed next to the filter object. How they
        /// combine is decided in Access.
        /// </summary>
        public static DataTable GetOHCheckInReservasRL(bool ReservaRL, OHCheckInFiltroResRL elemento2, bool Confirmadas, bool VIP, Identidad iden)
        {
            try
            {
                return Access.GetOHCheckInReservasRL(ReservaRL, elemento2, Confirmadas, VIP, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Modo and ReservaRL are forwarded in that order with iden.
        /// </summary>
        public static DataTable GetOHResRLFilCombos(int Modo, bool ReservaRL, Identidad iden)
        {
            try
            {
                return Access.GetOHResRLFilCombos(Modo, ReservaRL, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards iden to Access.GetOHGruposHabiCombo and returns the table unchanged.
        /// </summary>
        public static DataTable GetOHGruposHabiCombo(Identidad iden)
        {
            try
            {
                return Access.GetOHGruposHabiCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Modo and the OHCheckInHabiFiltro object are passed on as the caller built them.
        /// </summary>
        public static DataTable GetOHCheckInHabiFiltro(int Modo, OHCheckInHabiFiltro elemento2, Identidad iden)
        {
            try
            {
                return Access.GetOHCheckInHabiFiltro(Modo, elemento2, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns Access's separated-room combo for iden.
        /// </summary>
        public static DataTable GetOHHabiSeparadasCombo(Identidad iden)
        {
            try
            {
                return Access.GetOHHabiSeparadasCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards iden only and returns the operator filter table.
        /// </summary>
        public static DataTable GetOHOperadoresFil(Identidad iden)
        {
            try
            {
                return Access.GetOHOperadoresFil(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The whole OHCheckInFiltro goes to Access, and the matching rows come back unchanged.
        /// </summary>
        public static DataTable GetOHCheckInFiltro(OHCheckInFiltro elemento2, Identidad iden)
        {
            try
            {
                return Access.GetOHCheckInFiltro(elemento2, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns Access.GetOHOrigenesFilCombo's table.
        /// </summary>
        public static DataTable GetOHOrigenesFilCombo(Identidad iden)
        {
            try
            {
                return Access.GetOHOrigenesFilCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns Access.GetOHAdosadasFilCombo's table.
        /// </summary>
        public static DataTable GetOHAdosadasFilCombo(Identidad iden)
        {
            try
            {
                return Access.GetOHAdosadasFilCombo(iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Mensajes
        /// <summary>
        /// With id_mens 0, returns the raw table; otherwise returns a string-only copy with
        /// fecha_hora formatted for display.
        /// </summary>
        public static DataTable GetMensajes(int id_face, int id_mens, bool eliminado, Identidad iden)
        {
            try
            {
                // Access receives id_face, id_mens and eliminado in that order. The same id_mens
                // also decides below which shape of table is returned.
                DataTable dt = Access.GetMensajes(id_face, id_mens, eliminado, iden);

                // A value of 0 returns the data layer's table untouched. Any other value rebuilds
                // the rows with fecha_hora turned into display text.
                if (id_mens != 0)
                {
                    // Every column in the new table is typed as string by default, so values
                    // copied in are stored as text.
                    DataTable dtConvertido = new DataTable();
                    // The new columns reuse the source names, so screens that bind by name work
                    // with either shape of the result for these nine columns.
                    dtConvertido.Columns.Add(new DataColumn("id_mens"));
                    dtConvertido.Columns.Add(new DataColumn("id_face"));
                    dtConvertido.Columns.Add(new DataColumn("de"));
                    dtConvertido.Columns.Add(new DataColumn("texto"));
                    dtConvertido.Columns.Add(new DataColumn("responder_a"));
                    dtConvertido.Columns.Add(new DataColumn("fecha_hora"));
                    dtConvertido.Columns.Add(new DataColumn("operador"));
                    dtConvertido.Columns.Add(new DataColumn("operador_mod"));
                    // Any other column in the source table is dropped, since only these nine are
                    // added to the converted table.
                    dtConvertido.Columns.Add(new DataColumn("operador_eli"));

                    DataRow drConvertido;

                    // An empty source table gives an empty converted table that still has these
                    // nine columns.
                    foreach (DataRow dr in dt.Rows)
                    {
                        drConvertido = dtConvertido.NewRow();

                        // Values are copied as objects into string columns, so DataTable stores
                        // them as text, while DBNull stays DBNull.
                        drConvertido["id_mens"] = dr["id_mens"];
                        drConvertido["id_face"] = dr["id_face"];
                        drConvertido["de"] = dr["de"];
                        drConvertido["texto"] = dr["texto"];
                        drConvertido["responder_a"] = dr["responder_a"];
                        // Short date from the current culture followed by 24-hour time. For
                        // example, 2014-03-05 17:04:09 shown under an en-US culture gives
                        // "3/5/2014 17:04:09". A null fecha_hora makes DateTime.Parse throw.
                        drConvertido["fecha_hora"] = string.Format("{0:d}", DateTime.Parse(dr["fecha_hora"].ToString())) + " " + string.Format("{0:HH:mm:ss}", DateTime.Parse(dr["fecha_hora"].ToString()));
                        drConvertido["operador"] = dr["operador"];
                        drConvertido["operador_mod"] = dr["operador_mod"];
                        drConvertido["operador_eli"] = dr["operador_eli"];

                        // Rows are added in the same order the data layer returned them.
                        dtConvertido.Rows.Add(drConvertido);
                    }

                    // With a nonzero id_mens the caller always gets this converted table, even
                    // when it has no rows.
                    return dtConvertido;
                }

                // With id_mens 0 the table is Access's own object, and fecha_hora keeps its source
                // type instead of the formatted text built above.
                return dt;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Eliminado is passed with the Mensaje key to Access.RepMensajes.
        /// </summary>
        public static DataTable RepMensajes(Mensaje elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                return Access.RepMensajes(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the Mensaje through Access. The int result is returned unchanged.
        /// </summary>
        public static int PutMensajes(Mensaje elemento, Identidad iden)
        {
            try
            {
                return Access.PutMensajes(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Facturas

        /// <summary>
        /// folio_ext is forwarded with id_face, and the table of invoices comes back untouched.
        /// </summary>
        public static DataTable GetOHFacturas(int id_face, bool folio_ext, Identidad iden)
        {
            try
            {
                return Access.GetOHFacturas(id_face, folio_ext, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards the OHFactura object and returns Access's int result.
        /// </summary>
        public static int PutOHFacturas(OHFactura elemento, Identidad iden)
        {
            try
            {
                return Access.PutOHFacturas(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_tarj comes before id_cardex. Both are int, so their order is not checked by the
        /// compiler.
        /// </summary>
        public static int PutFEPerfil(int id_tarj, int id_cardex, Identidad iden)
        {
            try
            {
                return Access.PutFEPerfil(id_tarj, id_cardex, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region CargosAutomaticos

        /// <summary>
        /// Modo and id_fact are ints forwarded in that order.
        /// </summary>
        public static DataTable GetOHCargosAutomaticos(int Modo, int id_fact, Identidad iden)
        {
            try
            {
                return Access.GetOHCargosAutomaticos(Modo, id_fact, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Six arguments go to Access in its own order. orden_fact, id_face and id_mone are all
        /// int, so a reordering mistake would still compile.
        /// </summary>
        public static int PutOHCargosAutomaticos(OHCargoAutomatico elemento, int orden_fact, int id_face, bool folio_ext, int id_mone, Identidad iden)
        {
            try
            {
                return Access.PutOHCargosAutomaticos(elemento, orden_fact, id_face, folio_ext, id_mone, iden);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Transferencia o Redirección de Cargos

        /// <summary>
        /// Returns the invoice combo for id_face as Access builds it.
        /// </summary>
        public static DataTable GetOHFacturasCombo(int id_face, Identidad iden)
        {
            try
            {
                return Access.GetOHFacturasCombo(id_face, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards id_face and returns the redirection rows unchanged.
        /// </summary>
        public static DataTable GetOHRedirCargos(int id_face, Identidad iden)
        {
            try
            {
                return Access.GetOHRedirCargos(id_face, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one OHRedirCargo through Access and returns its int result.
        /// </summary>
        public static int PutOHRedirCargos(OHRedirCargo elemento, Identidad iden)
        {
            try
            {
                return Access.PutOHRedirCargos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Cambio de habitacion

        public static int PutOHCambioHabitacion(int id_face, int id_habi, int id_uhab, float precio, string motivo, Identidad iden)
        {
            try
            {
                // precio is a float and motivo is free text. Both are forwarded with no rounding
                // or trimming.
                return Access.PutOHCambioHabitacion(id_face, id_habi, id_uhab, precio, motivo, iden);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Bloque de Check-Ins

        /// <summary>
        /// id_grup is passed as given, and the check-ins of that group come back from Access.
        /// </summary>
        public static DataTable GetOHGrupCheckIns(int id_grup, Identidad iden)
        {
            try
            {
                return Access.GetOHGrupCheckIns(id_grup, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Check-In desde Reservas RL

        /// <summary>
        /// ElementosOK and ElementosMAL are passed as two plain strings. How their contents are
        /// split is up to Access.
        /// </summary>
        public static DataTable GetOHCheckInRLInme(string ElementosOK, string ElementosMAL, Identidad iden)
        {
            try
            {
                return Access.GetOHCheckInRLInme(ElementosOK, ElementosMAL, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Grupos

        /// <summary>
        /// Takes both a Grupo key and a GrupoFiltro. The two objects go to Access together with
        /// Eliminado.
        /// </summary>
        public static DataTable GetGrupos(Grupo elemento, GrupoFiltro elemento2, bool Eliminado, Identidad iden)
        {
            try
            {
                return Access.GetGrupos(elemento, elemento2, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the Grupo object and returns Access's int result.
        /// </summary>
        public static int PutGrupos(Grupo elemento, Identidad iden)
        {
            try
            {
                return Access.PutGrupos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Perfiles

        /// <summary>
        /// Forwards iden to Access.GetCardexCombo.
        /// </summary>
        public static DataTable GetCardexCombo(Identidad iden)
        {
            try
            {
                return Access.GetCardexCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the company subset of the profile combo, as defined by
        /// Access.GetCardexEmpresasCombo.
        /// </summary>
        public static DataTable GetCardexEmpresasCombo(Identidad iden)
        {
            try
            {
                return Access.GetCardexEmpresasCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the client subset of the profile combo, as defined by
        /// Access.GetCardexClientesCombo.
        /// </summary>
        public static DataTable GetCardexClientesCombo(Identidad iden)
        {
            try
            {
                return Access.GetCardexClientesCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps one guest or company profile; at least one row must come back and every date and
        /// flag column must parse.
        /// </summary>
        public static Perfil GetPerfiles(int id_cardex, bool Eliminado, Identidad iden)
        {
            try
            {
                Perfil elemento = new Perfil();
                elemento.id_cardex = id_cardex;

                // The filter passes every enable flag as false, so the row is chosen by id_cardex
                // together with Modo 0.
                DataTable dt = Access.GetPerfiles(0, elemento, new PerfilFiltro(0, false, "", false, "", false, "", false, "", false, "", false, "", false, "", false, 0, false, 0, DateTime.Now, DateTime.Now, false, false, false, false, false, DateTime.Now, DateTime.Now), Eliminado, iden);

                // es_empresa and empresa are two separate bool columns, and each is parsed
                // strictly on its own.
                elemento.es_empresa = bool.Parse(dt.Rows[0]["es_empresa"].ToString());
                elemento.id_mone = int.Parse(dt.Rows[0]["id_mone"].ToString());
                elemento.id_cuenta = int.Parse(dt.Rows[0]["id_cuenta"].ToString());
                elemento.id_dcto = int.Parse(dt.Rows[0]["id_dcto"].ToString());
                // Text fields are trimmed at both ends here, unlike most other mappers in this
                // class, which keep padding.
                elemento.clave_cardex = dt.Rows[0]["clave_cardex"].ToString().Trim();
                elemento.direccion = dt.Rows[0]["direccion"].ToString().Trim();
                // fecha_nac has no fallback, so every profile row needs a parseable date there,
                // including company profiles.
                elemento.fecha_nac = DateTime.Parse(dt.Rows[0]["fecha_nac"].ToString());
                // precio_especial is a double parsed with the current culture, just as the dates
                // are.
                elemento.precio_especial = double.Parse(dt.Rows[0]["precio_especial"].ToString());
                elemento.empresa = bool.Parse(dt.Rows[0]["empresa"].ToString());
                elemento.dni_cif = dt.Rows[0]["dni_cif"].ToString().Trim();
                elemento.vip = bool.Parse(dt.Rows[0]["vip"].ToString());
                elemento.E_mail = dt.Rows[0]["E_mail"].ToString().Trim();
                elemento.localidad = dt.Rows[0]["localidad"].ToString().Trim();
                elemento.ciudad = dt.Rows[0]["ciudad"].ToString().Trim();
                elemento.zip_code = dt.Rows[0]["zip_code"].ToString().Trim();
                elemento.provincia = dt.Rows[0]["provincia"].ToString().Trim();
                elemento.observaciones = dt.Rows[0]["observaciones"].ToString().Trim();
                elemento.id_naci = int.Parse(dt.Rows[0]["id_naci"].ToString());
                elemento.id_idio = int.Parse(dt.Rows[0]["id_idio"].ToString());
                elemento.telefonos = dt.Rows[0]["telefonos"].ToString().Trim();
                elemento.fax = dt.Rows[0]["fax"].ToString().Trim();
                elemento.referencia = dt.Rows[0]["referencia"].ToString().Trim();
                elemento.siglas = dt.Rows[0]["siglas"].ToString().Trim();
                elemento.nombre_empresa = dt.Rows[0]["nombre_empresa"].ToString().Trim();
                elemento.objeto_social = dt.Rows[0]["objeto_social"].ToString().Trim();
                elemento.nombre_gerente = dt.Rows[0]["nombre_gerente"].ToString().Trim();
                elemento.nombre = dt.Rows[0]["nombre"].ToString().Trim();
                elemento.lugar_nacimiento = dt.Rows[0]["lugar_nacimiento"].ToString().Trim();
                elemento.profesion = dt.Rows[0]["profesion"].ToString().Trim();
                // tipo_doc and sexo are stored as booleans, so each accepts only True or False
                // text.
                elemento.tipo_doc = bool.Parse(dt.Rows[0]["tipo_doc"].ToString());
                elemento.sexo = bool.Parse(dt.Rows[0]["sexo"].ToString());
                // venc_pas and venc_tarj further down are both required dates. An empty value in
                // either one stops the mapping.
                elemento.venc_pas = DateTime.Parse(dt.Rows[0]["venc_pas"].ToString());
                // tarj_cred is not trimmed, unlike the other text fields of the profile.
                elemento.tarj_cred = dt.Rows[0]["tarj_cred"].ToString();
                elemento.venc_tarj = DateTime.Parse(dt.Rows[0]["venc_tarj"].ToString());
                // The column is read as "Eliminado" with a capital E. Whether that match depends
                // on case is decided by the table's CaseSensitive setting.
                elemento.eliminado = bool.Parse(dt.Rows[0]["Eliminado"].ToString());

                // Eliminado was only a query argument, so elemento.eliminado reflects the stored
                // column and not the caller's flag.
                return elemento;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Modo and the PerfilFiltro let callers search freely, unlike the mapper above, which
        /// fixes Modo 0 and disables every filter.
        /// </summary>
        public static DataTable GetPerfiles(int Modo, Perfil elemento, PerfilFiltro elemento2, bool Eliminado, Identidad iden)
        {
            try
            {
                return Access.GetPerfiles(Modo, elemento, elemento2, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a DataSet rather than a table, so the result can carry more than one table from
        /// the same arguments.
        /// </summary>
        public static DataSet RepPerfiles(int Modo, Perfil elemento, PerfilFiltro elemento2, bool Eliminado, Identidad iden)
        {
            try
            {
                return Access.RepPerfiles(Modo, elemento, elemento2, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the Perfil object as the caller built it. Nothing here trims its fields, unlike
        /// the mapper's reads.
        /// </summary>
        public static int PutPerfiles(Perfil elemento, Identidad iden)
        {
            try
            {
                return Access.PutPerfiles(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Facturacion de Empresas

        /// <summary>
        /// Forwards iden to Access.GetServSimplesAgenciasCombo.
        /// </summary>
        public static DataTable GetServSimplesAgenciasCombo(Identidad iden)
        {
            try
            {
                return Access.GetServSimplesAgenciasCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// A variant of the simple-services combo, with its own Access method.
        /// </summary>
        public static DataTable GetServSimplesAgenciasComboNoDP(Identidad iden)
        {
            try
            {
                return Access.GetServSimplesAgenciasComboNoDP(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_cfag is forwarded unchecked, and the table comes back as built.
        /// </summary>
        public static DataTable GetServSimplesAgenciasXSA(int id_cfag, Identidad iden)
        {
            try
            {
                return Access.GetServSimplesAgenciasXSA(id_cfag, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns Access.GetServiciosAgenciasCombo's table unchanged.
        /// </summary>
        public static DataTable GetServiciosAgenciasCombo(Identidad iden)
        {
            try
            {
                return Access.GetServiciosAgenciasCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ComboAll counterpart of GetServiciosAgenciasCombo.
        /// </summary>
        public static DataTable GetServiciosAgenciasComboAll(Identidad iden)
        {
            try
            {
                return Access.GetServiciosAgenciasComboAll(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Another agency-services combo variant, routed to its own Access method.
        /// </summary>
        public static DataTable GetServiciosAgenciasNoUhabCombo(Identidad iden)
        {
            try
            {
                return Access.GetServiciosAgenciasNoUhabCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same one-argument shape, routed to Access.GetServiciosAgenciasCompDifPrecioCombo.
        /// </summary>
        public static DataTable GetServiciosAgenciasCompDifPrecioCombo(Identidad iden)
        {
            try
            {
                return Access.GetServiciosAgenciasCompDifPrecioCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same one-argument shape, routed to Access.GetServiciosAgenciasServiciosSimplesCombo.
        /// </summary>
        public static DataTable GetServiciosAgenciasServiciosSimplesCombo(Identidad iden)
        {
            try
            {
                return Access.GetServiciosAgenciasServiciosSimplesCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the external-folio room combo for iden.
        /// </summary>
        public static DataTable GetOFHabitacionesFoliosExtCombo(Identidad iden)
        {
            try
            {
                return Access.GetOFHabitacionesFoliosExtCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_face is a string here, unlike the int id_face elsewhere in this class, so callers
        /// pass its text form.
        /// </summary>
        public static DataTable GetOFHabiFoliosExt(string id_face, Identidad iden)
        {
            try
            {
                return Access.GetOFHabiFoliosExt(id_face, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the invoice detail with importe and total turned into two-decimal display
        /// strings, so callers cannot sum those columns as numbers.
        /// </summary>
        public static DataTable GetOFFacturaDetalle(int id_fact, bool folio_ext, OFFacturaDetFiltro elemento2, Identidad iden)
        {
            try
            {
                // elemento2 goes to Access with id_fact and folio_ext. The returned table must
                // have importe and total columns, or the Columns lookups below give null and throw
                // NullReferenceException.
                DataTable dt = Access.GetOFFacturaDetalle(id_fact, folio_ext, elemento2, iden);

                // Clone copies the schema without rows, so the two amount columns can still change
                // type here; a column's type cannot be changed once it holds data.
                DataTable dtConvertido = dt.Clone();
                dtConvertido.Columns["importe"].DataType = typeof(String);
                dtConvertido.Columns["total"].DataType = typeof(String);

                // Importing before formatting means each amount is first stored in its default
                // text form, which the next loop parses back as double.
                foreach (DataRow dr in dt.Rows)
                {
                    // ImportRow converts each value to the new string type, keeping the row's
                    // values and state.
                    dtConvertido.ImportRow(dr);
                }

                // The rows are formatted in place on the clone. The dt returned by Access keeps
                // its numeric columns and is not returned.
                foreach (DataRow dr in dtConvertido.Rows)
                {
                    // Formats with two decimals and the culture's group separator. For example,
                    // 1234.5 becomes "1,234.50" under en-US. The text is parsed back as a double
                    // first, so it must follow the current culture.
                    dr["importe"] = string.Format("{0:N2}", double.Parse(dr["importe"].ToString()));
                    dr["total"] = string.Format("{0:N2}", double.Parse(dr["total"].ToString()));
                }

                // A DBNull importe or total stays DBNull in the clone. ToString then gives an
                // empty string, so double.Parse in the loop above throws.
                return dtConvertido;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region FacturaServisios

        /// <summary>
        /// Forwards the OFCanjeDivisa object and returns Access's int result.
        /// </summary>
        public static int PutOFCanjeDivisa(OFCanjeDivisa elemento, Identidad iden)
        {
            try
            {
                return Access.PutOFCanjeDivisa(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_mone_ori comes before id_mone_des. Both are ints, so swapping them compiles, and
        /// importe is passed as a float.
        /// </summary>
        public static DataTable GetOFCanjeDivisas(int id_mone_ori, int id_mone_des, float importe, Identidad iden)
        {
            try
            {
                return Access.GetOFCanjeDivisas(id_mone_ori, id_mone_des, importe, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// cuenta_casa is a separate flag passed next to the OFTraslado object.
        /// </summary>
        public static int PutOFTraslado(OFTraslado elemento, bool cuenta_casa, Identidad iden)
        {
            try
            {
                return Access.PutOFTraslado(elemento, cuenta_casa, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a DataSet, with folio passed as given together with id_line.
        /// </summary>
        public static DataSet GetOFCargoDetalle(int id_line, bool folio, Identidad iden)
        {
            try
            {
                return Access.GetOFCargoDetalle(id_line, folio, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// cuenta_casa travels with the OFFacturaCargos object to Access.
        /// </summary>
        public static int PutOFFacturaCargos(OFFacturaCargos elemento, bool cuenta_casa, Identidad iden)
        {
            try
            {
                return Access.PutOFFacturaCargos(elemento, cuenta_casa, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The three values go in the order id_face, id_dcto, folio_ext, and both ids are int.
        /// </summary>
        public static int PutOFHabFECIERDescuento(int id_face, int id_dcto, bool folio_ext, Identidad iden)
        {
            try
            {
                return Access.PutOFHabFECIERDescuento(id_face, id_dcto, folio_ext, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// folio_ext is forwarded with id_fact, and the payment rows come back unchanged.
        /// </summary>
        public static DataTable GetOFFacturaCobros(int id_fact, bool folio_ext, Identidad iden)
        {
            try
            {
                return Access.GetOFFacturaCobros(id_fact, folio_ext, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// incluir_dega travels with the OFFacturaCobro object to Access.
        /// </summary>
        public static int PutOFFacturaCobros(OFFacturaCobro elemento, bool incluir_dega, Identidad iden)
        {
            try
            {
                return Access.PutOFFacturaCobros(elemento, incluir_dega, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes only id_fact. Which rows are removed is decided by Access.DelOFFacturaCobros.
        /// </summary>
        public static int DelOFFacturaCobros(int id_fact, Identidad iden)
        {
            try
            {
                return Access.DelOFFacturaCobros(id_fact, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards the OFCierreFactura object and returns Access's int result.
        /// </summary>
        public static int PutOFCierreFactura(OFCierreFactura elemento, Identidad iden)
        {
            try
            {
                return Access.PutOFCierreFactura(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards the OFDepositoAdelantado object unchanged.
        /// </summary>
        public static int PutOFDepositoAdelantado(OFDepositoAdelantado elemento, Identidad iden)
        {
            try
            {
                return Access.PutOFDepositoAdelantado(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_mone is passed as given, and the table comes back untouched.
        /// </summary>
        public static DataTable GetOFLiquidacionCajero(int id_mone, Identidad iden)
        {
            try
            {
                return Access.GetOFLiquidacionCajero(id_mone, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// DataSet counterpart of GetOFLiquidacionCajero with the same id_mone argument.
        /// </summary>
        public static DataSet RepOFLiquidacionCajero(int id_mone, Identidad iden)
        {
            try
            {
                return Access.RepOFLiquidacionCajero(id_mone, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the OFLiquidacionCajero object through Access.
        /// </summary>
        public static int PutOFLiquidacionCajero(OFLiquidacionCajero elemento, Identidad iden)
        {
            try
            {
                return Access.PutOFLiquidacionCajero(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Busqueda de clientes

        /// <summary>
        /// The whole BusquedaClientesFiltro goes to Access, and the matches come back as built.
        /// </summary>
        public static DataTable GetBusquedaClientes(BusquedaClientesFiltro elemento2, Identidad iden)
        {
            try
            {
                return Access.GetBusquedaClientes(elemento2, iden);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region FoliosExternos

        /// <summary>
        /// Maps one external folio; the row must exist and every column must parse.
        /// </summary>
        public static FolioExterno GetFoliosExternos(int id_tarj, bool Eliminado, Identidad iden)
        {
            try
            {
                FolioExterno elemento = new FolioExterno();
                elemento.id_tarj = id_tarj;

                // The filter disables every criterion, so the lookup uses id_tarj alone; an empty
                // result throws on Rows[0].
                DataTable dt = Access.GetFoliosExternos(elemento, new FolioExternoFiltro(false, 0, false, "", false, 0, false, 0, DateTime.Now, DateTime.Now), Eliminado, iden);

                // Every id below must be numeric text. The first failing column stops the mapping.
                elemento.id_dega = int.Parse(dt.Rows[0]["id_dega"].ToString());
                elemento.id_cardex = int.Parse(dt.Rows[0]["id_cardex"].ToString());
                elemento.id_dcto = int.Parse(dt.Rows[0]["id_dcto"].ToString());
                elemento.id_cuenta = int.Parse(dt.Rows[0]["id_cuenta"].ToString());
                elemento.id_tipo = int.Parse(dt.Rows[0]["id_tipo"].ToString());
                elemento.nombre_titular = dt.Rows[0]["nombre_titular"].ToString();
                // fecha_vencim and fecha_emision are both required, culture-parsed dates.
                elemento.fecha_vencim = DateTime.Parse(dt.Rows[0]["fecha_vencim"].ToString());
                elemento.fecha_emision = DateTime.Parse(dt.Rows[0]["fecha_emision"].ToString());
                // limite_cred is a double, so it keeps its decimals, and the culture decides the
                // decimal separator.
                elemento.limite_cred = double.Parse(dt.Rows[0]["limite_cred"].ToString());
                elemento.num_tarj = int.Parse(dt.Rows[0]["num_tarj"].ToString());
                // factura is parsed as short, so its column must hold a number, not True or False.
                elemento.factura = short.Parse(dt.Rows[0]["factura"].ToString());
                elemento.eliminado = bool.Parse(dt.Rows[0]["eliminado"].ToString());

                // nro_cheque and credito come after eliminado in this mapping but are just as
                // strict.
                elemento.nro_cheque = int.Parse(dt.Rows[0]["nro_cheque"].ToString());
                elemento.credito = bool.Parse(dt.Rows[0]["credito"].ToString());

                // The object returns with id_tarj as the caller gave it and every other field
                // taken from the first row.
                return elemento;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// List overload: the caller's FolioExterno and FolioExternoFiltro are passed to Access
        /// unchanged.
        /// </summary>
        public static DataTable GetFoliosExternos(FolioExterno elemento, FolioExternoFiltro elemento2, bool Eliminado, Identidad iden)
        {
            try
            {
                return Access.GetFoliosExternos(elemento, elemento2, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same arguments as the list overload, routed to Access.RepFoliosExternos.
        /// </summary>
        public static DataTable RepFoliosExternos(FolioExterno elemento, FolioExternoFiltro elemento2, bool Eliminado, Identidad iden)
        {
            try
            {
                return Access.RepFoliosExternos(elemento, elemento2, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the FolioExterno object and returns Access's int result.
        /// </summary>
        public static int PutFoliosExternos(FolioExterno elemento, Identidad iden)
        {
            try
            {
                return Access.PutFoliosExternos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Folios Externos en Combobox

        /// <summary>
        /// Forwards iden to Access.GetFoliosExternosCombo.
        /// </summary>
        public static DataTable GetFoliosExternosCombo(Identidad iden)
        {
            try
            {
                return Access.GetFoliosExternosCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reverse variant, with its own Access method.
        /// </summary>
        public static DataTable GetFoliosExternosComboReverse(Identidad iden)
        {
            try
            {
                return Access.GetFoliosExternosComboReverse(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// NoCC variant of the folio combo, defined by Access.GetFoliosExternosNoCCCombo.
        /// </summary>
        public static DataTable GetFoliosExternosNoCCCombo(Identidad iden)
        {
            try
            {
                return Access.GetFoliosExternosNoCCCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// NoCC and Reverse combined through a single Access call.
        /// </summary>
        public static DataTable GetFoliosExternosNoCCComboReverse(Identidad iden)
        {
            try
            {
                return Access.GetFoliosExternosNoCCComboReverse(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ComboAll counterpart of GetFoliosExternosCombo.
        /// </summary>
        public static DataTable GetFoliosExternosComboAll(Identidad iden)
        {
            try
            {
                return Access.GetFoliosExternosComboAll(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reverse and All combined through Access.GetFoliosExternosComboReverseAll.
        /// </summary>
        public static DataTable GetFoliosExternosComboReverseAll(Identidad iden)
        {
            try
            {
                return Access.GetFoliosExternosComboReverseAll(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// NoCC and All combined through Access.GetFoliosExternosNoCCComboAll.
        /// </summary>
        public static DataTable GetFoliosExternosNoCCComboAll(Identidad iden)
        {
            try
            {
                return Access.GetFoliosExternosNoCCComboAll(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The last of the eight folio combo variants, routed to
        /// Access.GetFoliosExternosNoCCComboReverseAll.
        /// </summary>
        public static DataTable GetFoliosExternosNoCCComboReverseAll(Identidad iden)
        {
            try
            {
                return Access.GetFoliosExternosNoCCComboReverseAll(iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Prepagos

        /// <summary>
        /// modo and id_elem are ints forwarded in that order.
        /// </summary>
        public static DataTable GetPrepagosAsignados(int modo, int id_elem, Identidad iden)
        {
            try
            {
                return Access.GetPrepagosAsignados(modo, id_elem, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// modo, id_elem and id_dega are ints in that order, and the int Access returns is passed
        /// back as is.
        /// </summary>
        public static int AddPrepagosAsignados(int modo, int id_elem, int id_dega, Identidad iden)
        {
            try
            {
                return Access.AddPrepagosAsignados(modo, id_elem, id_dega, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes modo and id_dega but no id_elem, unlike AddPrepagosAsignados.
        /// </summary>
        public static int DelPrepagosAsignados(int modo, int id_dega, Identidad iden)
        {
            try
            {
                return Access.DelPrepagosAsignados(modo, id_dega, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps one prepayment; fecha_asignacion is the only optional field.
        /// </summary>
        public static Prepago GetPrepagos(int id_dega, bool Eliminado, Identidad iden)
        {
            try
            {
                Prepago elemento = new Prepago();
                elemento.id_dega = id_dega;
                // id_cont is zeroed before the lookup because the data layer receives this object
                // as the search key, and a leftover value could narrow the search.
                elemento.id_cont = 0;

                // The filter has every enable flag false, so only id_dega picks the row. An empty
                // result makes Rows[0] throw.
                DataTable dt = Access.GetPrepagos(0, elemento, new PrepagoFiltro(false, 0, false, "", false, 0, false, "", false, 0, DateTime.Now, DateTime.Now, false, 0, DateTime.Now, DateTime.Now, false, false, false, 0, false, false, false, 0), Eliminado, iden);

                // id_mone and the other ids must be numeric. tasa is a float with about 7
                // significant digits, while importe is a double.
                elemento.id_mone = int.Parse(dt.Rows[0]["id_mone"].ToString());
                elemento.tasa = float.Parse(dt.Rows[0]["tasa"].ToString());
                elemento.nombre_depo = dt.Rows[0]["nombre_depo"].ToString();
                elemento.importe = double.Parse(dt.Rows[0]["importe"].ToString());
                elemento.tarj_cred = dt.Rows[0]["tarj_cred"].ToString();
                elemento.documento_ext = dt.Rows[0]["documento_ext"].ToString();
                // A missing or unparsable assignment date is ignored, so fecha_asignacion keeps
                // the value Prepago's constructor gives it.
                try { elemento.fecha_asignacion = DateTime.Parse(dt.Rows[0]["fecha_asignacion"].ToString()); }
                catch { }
                // The other dates have no fallback; a DBNull value becomes an empty string and
                // makes the call throw.
                elemento.Fecha_recepcion = DateTime.Parse(dt.Rows[0]["Fecha_recepcion"].ToString());
                elemento.fecha_caducidad = DateTime.Parse(dt.Rows[0]["fecha_caducidad"].ToString());
                // nro_dega, id_endg and id_cont overwrite the search key, so the object ends with
                // the stored id_cont rather than the 0 used for the lookup.
                elemento.nro_dega = int.Parse(dt.Rows[0]["nro_dega"].ToString());
                elemento.id_endg = int.Parse(dt.Rows[0]["id_endg"].ToString());
                elemento.id_cont = int.Parse(dt.Rows[0]["id_cont"].ToString());
                elemento.doc_pa = dt.Rows[0]["doc_pa"].ToString();
                elemento.operador = int.Parse(dt.Rows[0]["operador"].ToString());
                elemento.terminal = int.Parse(dt.Rows[0]["terminal"].ToString());
                // tasa_mb_co is a float like tasa, so it carries the same limited precision.
                elemento.tasa_mb_co = float.Parse(dt.Rows[0]["tasa_mb_co"].ToString());
                elemento.id_dato = int.Parse(dt.Rows[0]["id_dato"].ToString());
                // asignada_a is parsed as short, so a value outside -32768 to 32767 throws
                // OverflowException.
                elemento.asignada_a = short.Parse(dt.Rows[0]["asignada_a"].ToString());
                elemento.id_refer = int.Parse(dt.Rows[0]["id_refer"].ToString());
                elemento.referencia = dt.Rows[0]["referencia"].ToString();
                // fecha_exp_tarj is required, so a prepayment with no card date still needs a
                // parseable value in that column.
                elemento.fecha_exp_tarj = DateTime.Parse(dt.Rows[0]["fecha_exp_tarj"].ToString());
                elemento.eliminado = bool.Parse(dt.Rows[0]["eliminado"].ToString());

                // oper_nombre and asignado are read after eliminado, so a bad eliminado value
                // stops them from ever being read.
                elemento.oper_nombre = dt.Rows[0]["oper_nombre"].ToString();
                elemento.asignado = dt.Rows[0]["asignado"].ToString();

                return elemento;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// modo lets list screens choose the query variant, whereas the mapper above always passes
        /// 0.
        /// </summary>
        public static DataTable GetPrepagos(int modo, Prepago elemento, PrepagoFiltro elemento2, bool Eliminado, Identidad iden)
        {
            try
            {
                return Access.GetPrepagos(modo, elemento, elemento2, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same Prepago and PrepagoFiltro pair, routed to Access.RepPrepagos.
        /// </summary>
        public static DataTable RepPrepagos(Prepago elemento, PrepagoFiltro elemento2, bool Eliminado, Identidad iden)
        {
            try
            {
                return Access.RepPrepagos(elemento, elemento2, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// importe and entregado are floats passed after id_mone_dega, in that order.
        /// </summary>
        public static DataTable GetPrepagosMoneInfo(int id_mone_dega, float importe, float entregado, Identidad iden)
        {
            try
            {
                return Access.GetPrepagosMoneInfo(id_mone_dega, importe, entregado, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// entregado is a double while comision is a float, and ElimModo is an int passed
        /// unchanged.
        /// </summary>
        public static int PutPrepagos(Prepago elemento, double entregado, float comision, int ElimModo, Identidad iden)
        {
            try
            {
                return Access.PutPrepagos(elemento, entregado, comision, ElimModo, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_dega is forwarded, and the fragment rows come back untouched.
        /// </summary>
        public static DataTable GetPrepagosFragmentar(int id_dega, Identidad iden)
        {
            try
            {
                return Access.GetPrepagosFragmentar(id_dega, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one PrepagoFragmentar object through Access.
        /// </summary>
        public static int PutPrepagosFragmentar(PrepagoFragmentar elemento, Identidad iden)
        {
            try
            {
                return Access.PutPrepagosFragmentar(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes only id_dega and returns Access.RunPrepagosFragmentar's int.
        /// </summary>
        public static int RunPrepagosFragmentar(int id_dega, Identidad iden)
        {
            try
            {
                return Access.RunPrepagosFragmentar(id_dega, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Reservas

        public static float GetReservasPrecio(int id_cont, int id_uhab, int id_ralo, DateTime fecha_ent, DateTime fecha_sal, Identidad iden)
        {
            try
            {
                // The price comes back as a float. The two dates are passed as DateTime values, so
                // no culture-dependent parsing happens here.
                return Access.GetReservasPrecio(id_cont, id_uhab, id_ralo, fecha_ent, fecha_sal, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps one reservation from the first row returned for id_rese.
        /// </summary>
        public static Reserva GetReservas(int id_rese, bool Eliminado, Identidad iden)
        {
            try
            {
                Reserva elemento = new Reserva();
                elemento.id_rese = id_rese;

                // Every enable flag in this filter is false, so only id_rese in elemento selects
                // the reservation; Reporte is passed as false.
                DataTable dt = Access.GetReservas(elemento, new ReservaFiltro(false, 0, false, 0, false, 0, false, "", false, "", false, 0, DateTime.Now, DateTime.Now, false, 0, DateTime.Now, DateTime.Now, false, DateTime.Now, false, 0, DateTime.Now, DateTime.Now, false, 0, DateTime.Now, DateTime.Now, false, 0, false, 0, false, 0, false, 0, false, 0, false, 0, false, false, false, "", false, "", false, 0, false, 0, false, 0, false, 0, false, 0, false, 0, false, false, false, false, false, false, false, false), Eliminado, false, iden);

                // Every id column must hold numeric text. A DBNull in id_dega or id_dcto throws
                // just like any other.
                elemento.id_cardex = int.Parse(dt.Rows[0]["id_cardex"].ToString());
                elemento.id_dega = int.Parse(dt.Rows[0]["id_dega"].ToString());
                elemento.id_cont = int.Parse(dt.Rows[0]["id_cont"].ToString());
                elemento.id_dcto = int.Parse(dt.Rows[0]["id_dcto"].ToString());
                // id_estado, id_vuelsal, id_vuelent, id_origen and PerfilUso are all parsed as
                // short, so each must fit -32768 to 32767.
                elemento.id_estado = short.Parse(dt.Rows[0]["id_estado"].ToString());
                elemento.id_vuelsal = short.Parse(dt.Rows[0]["id_vuelsal"].ToString());
                elemento.fecha_ent = DateTime.Parse(dt.Rows[0]["fecha_ent"].ToString());
                elemento.fecha_sal = DateTime.Parse(dt.Rows[0]["fecha_sal"].ToString());
                // nombre, nomb_reserv and the other text fields are not trimmed, unlike the
                // profile fields in GetPerfiles.
                elemento.nombre = dt.Rows[0]["nombre"].ToString();
                elemento.nomb_reserv = dt.Rows[0]["nomb_reserv"].ToString();
                elemento.observaciones = dt.Rows[0]["observaciones"].ToString();
                elemento.telef_reserv = dt.Rows[0]["telef_reserv"].ToString();
                // fecha_reserv is required, just as fecha_ent and fecha_sal are.
                elemento.fecha_reserv = DateTime.Parse(dt.Rows[0]["fecha_reserv"].ToString());
                elemento.referencia = dt.Rows[0]["referencia"].ToString();
                elemento.tar_cred = dt.Rows[0]["tar_cred"].ToString();
                elemento.id_vuelent = short.Parse(dt.Rows[0]["id_vuelent"].ToString());
                elemento.nro_reserva = int.Parse(dt.Rows[0]["nro_reserva"].ToString());
                elemento.id_naci = int.Parse(dt.Rows[0]["id_naci"].ToString());
                elemento.vip = bool.Parse(dt.Rows[0]["vip"].ToString());
                // fecha_anulada is parsed strictly, so a reservation that was never cancelled
                // still needs a parseable date in this column.
                elemento.fecha_anulada = DateTime.Parse(dt.Rows[0]["fecha_anulada"].ToString());
                elemento.oper_anulada = int.Parse(dt.Rows[0]["oper_anulada"].ToString());
                elemento.id_origen = short.Parse(dt.Rows[0]["id_origen"].ToString());
                elemento.email = dt.Rows[0]["email"].ToString();
                // fecha_expTC is parsed strictly as well, so a reservation without a card still
                // needs a valid date there.
                elemento.fecha_expTC = DateTime.Parse(dt.Rows[0]["fecha_expTC"].ToString());
                elemento.id_venta = int.Parse(dt.Rows[0]["id_venta"].ToString());
                elemento.id_oper = int.Parse(dt.Rows[0]["id_oper"].ToString());

                // Id_Cardex2, KActivo and PerfilUso follow the main fields and are just as strict.
                elemento.Id_Cardex2 = int.Parse(dt.Rows[0]["Id_Cardex2"].ToString());
                elemento.KActivo = bool.Parse(dt.Rows[0]["KActivo"].ToString());
                elemento.PerfilUso = short.Parse(dt.Rows[0]["PerfilUso"].ToString());
                elemento.eliminado = bool.Parse(dt.Rows[0]["eliminado"].ToString());

                // The three display names are copied last and do not affect any id above.
                elemento.operador = dt.Rows[0]["operador"].ToString();
                elemento.origen = dt.Rows[0]["origen"].ToString();
                elemento.Perfil = dt.Rows[0]["Perfil"].ToString();

                // The returned object keeps id_rese as the caller gave it. Every other field comes
                // from the first row.
                return elemento;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Here the caller chooses Reporte, whereas the mapper always passes false.
        /// </summary>
        public static DataTable GetReservas(Reserva elemento, ReservaFiltro elemento2, bool Eliminado, bool Reporte, Identidad iden)
        {
            try
            {
                return Access.GetReservas(elemento, elemento2, Eliminado, Reporte, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes no filter object, only the Reserva key and Eliminado.
        /// </summary>
        public static DataTable RepReservas(Reserva elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                return Access.RepReservas(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Nine arguments go to Access in its own order. The four visualiza and edita flags are all
        /// bool, so the compiler cannot catch a swapped pair.
        /// </summary>
        public static int PutReservas(Reserva elemento, string motivo, DataTable detalle, bool forzar, bool visualiza_carp, bool visualiza_care, bool edita_carp, bool edita_care, bool actualiza_tari, Identidad iden)
        {
            try
            {
                return Access.PutReservas(elemento, motivo, detalle, forzar, visualiza_carp, visualiza_care, edita_carp, edita_care, actualiza_tari, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes only id_rese and returns Access.Reserva2Rooming's int untouched.
        /// </summary>
        public static int Reserva2Rooming(int id_rese, Identidad iden)
        {
            try
            {
                return Access.Reserva2Rooming(id_rese, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards id_rese, and the detail rows come back as Access built them.
        /// </summary>
        public static DataTable GetReservaDetalle(int id_rese, Identidad iden)
        {
            try
            {
                return Access.GetReservaDetalle(id_rese, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// forzar is passed next to the ReservaDetalle object.
        /// </summary>
        public static int PutReservaDetalle(ReservaDetalle elemento, bool forzar, Identidad iden)
        {
            try
            {
                return Access.PutReservaDetalle(elemento, forzar, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_lres selects the detail line in Access, and the table comes back unchanged.
        /// </summary>
        public static DataTable GetReservaCargosDirectos(int id_lres, Identidad iden)
        {
            try
            {
                return Access.GetReservaCargosDirectos(id_lres, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one ReservaCargoDirecto through Access.
        /// </summary>
        public static int PutReservaCargosDirectos(ReservaCargoDirecto elemento, Identidad iden)
        {
            try
            {
                return Access.PutReservaCargosDirectos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same id_lres shape as GetReservaCargosDirectos, routed to the agency query.
        /// </summary>
        public static DataTable GetReservaCargosAgencia(int id_lres, Identidad iden)
        {
            try
            {
                return Access.GetReservaCargosAgencia(id_lres, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one ReservaCargoAgencia through Access.
        /// </summary>
        public static int PutReservaCargosAgencia(ReservaCargoAgencia elemento, Identidad iden)
        {
            try
            {
                return Access.PutReservaCargosAgencia(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards id_rese and returns the plazos table unchanged.
        /// </summary>
        public static DataTable GetReservaPlazos(int id_rese, Identidad iden)
        {
            try
            {
                return Access.GetReservaPlazos(id_rese, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one ReservaPlazo and returns Access's int result.
        /// </summary>
        public static int PutReservaPlazos(ReservaPlazo elemento, Identidad iden)
        {
            try
            {
                return Access.PutReservaPlazos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static float GetReseRoomCargosPrecio(int id_cont, int id_serv, DateTime fecha_desde, DateTime fecha_hasta, bool agencia, Identidad iden)
        {
            try
            {
                // The agencia flag and the two dates are forwarded as typed values, and the price
                // comes back as a float.
                return Access.GetReseRoomCargosPrecio(id_cont, id_serv, fecha_desde, fecha_hasta, agencia, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// rese and id_elem go to Access together and unchanged.
        /// </summary>
        public static int GenReseRoomPlazos(bool rese, int id_elem, Identidad iden)
        {
            try
            {
                return Access.GenReseRoomPlazos(rese, id_elem, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reserva is a bool passed with id_elem, and the int result is Access's own.
        /// </summary>
        public static int DuplicarReseRoom(bool Reserva, int id_elem, Identidad iden)
        {
            try
            {
                return Access.DuplicarReseRoom(Reserva, id_elem, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Rooming

        public static float GetRoomingPrecio(int id_cont, int id_uhab, int id_ralo, DateTime fecha_ent, DateTime fecha_sal, Identidad iden)
        {
            try
            {
                // Same parameters as GetReservasPrecio, routed to Access.GetRoomingPrecio.
                return Access.GetRoomingPrecio(id_cont, id_uhab, id_ralo, fecha_ent, fecha_sal, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps one rooming list from the first row returned for id_room.
        /// </summary>
        public static Rooming GetRooming(int id_room, bool Eliminado, Identidad iden)
        {
            try
            {
                Rooming elemento = new Rooming();
                elemento.id_room = id_room;

                // The filter disables every criterion, so only id_room picks the row.
                DataTable dt = Access.GetRooming(elemento, new RoomingFiltro(false, 0, false, 0, false, 0, false, "", false, "", false, 0, DateTime.Now, DateTime.Now, false, 0, DateTime.Now, DateTime.Now, false, DateTime.Now, false, 0, DateTime.Now, DateTime.Now, false, 0, false, 0, false, 0, false, 0, false, 0, false, 0, false, 0, false, false, false, "", false, false, false, 0, false, 0, false, 0, false, 0, false, false, false, false, false, false), Eliminado, false, iden);

                // The ids must be numeric text, and DBNull in any of them makes int.Parse throw.
                elemento.id_dega = int.Parse(dt.Rows[0]["id_dega"].ToString());
                elemento.id_grup = int.Parse(dt.Rows[0]["id_grup"].ToString());
                elemento.id_cont = int.Parse(dt.Rows[0]["id_cont"].ToString());
                // id_origen is parsed as short here too, as in GetOHCheckIn and GetReservas.
                elemento.id_origen = short.Parse(dt.Rows[0]["id_origen"].ToString());
                elemento.referencia = dt.Rows[0]["referencia"].ToString();
                elemento.nro_rooming = int.Parse(dt.Rows[0]["nro_rooming"].ToString());
                // fecha_rooming is required and parsed with the current culture.
                elemento.fecha_rooming = DateTime.Parse(dt.Rows[0]["fecha_rooming"].ToString());
                elemento.id_venta = int.Parse(dt.Rows[0]["id_venta"].ToString());
                elemento.id_oper = int.Parse(dt.Rows[0]["id_oper"].ToString());
                elemento.Id_Cardex2 = int.Parse(dt.Rows[0]["Id_Cardex2"].ToString());
                elemento.KActivo = bool.Parse(dt.Rows[0]["KActivo"].ToString());
                elemento.eliminado = bool.Parse(dt.Rows[0]["eliminado"].ToString());

                // The four display strings are copied as stored, after every parsed field.
                elemento.operador = dt.Rows[0]["operador"].ToString();
                elemento.desc_grup = dt.Rows[0]["desc_grup"].ToString();
                elemento.desc_origen = dt.Rows[0]["desc_origen"].ToString();
                elemento.Perfil = dt.Rows[0]["Perfil"].ToString();

                // The returned object keeps id_room as the caller gave it. Everything else comes
                // from the first row.
                return elemento;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Here the caller chooses Reporte, whereas the mapper passes false.
        /// </summary>
        public static DataTable GetRooming(Rooming elemento, RoomingFiltro elemento2, bool Eliminado, bool Reporte, Identidad iden)
        {
            try
            {
                return Access.GetRooming(elemento, elemento2, Eliminado, Reporte, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes the Rooming key and Eliminado, with no filter object.
        /// </summary>
        public static DataTable RepRooming(Rooming elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                return Access.RepRooming(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// forzar and forzar_release are adjacent bools, so their order matters and is not checked
        /// by the compiler.
        /// </summary>
        public static int PutRooming(Rooming elemento, DataTable detalle, bool forzar, bool forzar_release, bool actualiza_tari, Identidad iden)
        {
            try
            {
                return Access.PutRooming(elemento, detalle, forzar, forzar_release, actualiza_tari, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_estado and motivo are forwarded as given with id_room.
        /// </summary>
        public static int PutRoomingEstado(int id_room, int id_estado, string motivo, Identidad iden)
        {
            try
            {
                return Access.PutRoomingEstado(id_room, id_estado, motivo, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards id_room and returns the detail rows unchanged.
        /// </summary>
        public static DataTable GetRoomingDetalle(int id_room, Identidad iden)
        {
            try
            {
                return Access.GetRoomingDetalle(id_room, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes the same forzar and forzar_release pair as PutRooming, followed by motivo.
        /// </summary>
        public static int PutRoomingDetalle(RoomingDetalle elemento, bool forzar, bool forzar_release, string motivo, Identidad iden)
        {
            try
            {
                return Access.PutRoomingDetalle(elemento, forzar, forzar_release, motivo, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_rool selects the detail line in Access.
        /// </summary>
        public static DataTable GetRoomingHuespedes(int id_rool, Identidad iden)
        {
            try
            {
                return Access.GetRoomingHuespedes(id_rool, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one RoomingHuesped through Access.
        /// </summary>
        public static int PutRoomingHuespedes(RoomingHuesped elemento, Identidad iden)
        {
            try
            {
                return Access.PutRoomingHuespedes(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same id_rool shape as GetRoomingHuespedes, routed to the direct-charges query.
        /// </summary>
        public static DataTable GetRoomingCargosDirectos(int id_rool, Identidad iden)
        {
            try
            {
                return Access.GetRoomingCargosDirectos(id_rool, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one RoomingCargoDirecto through Access.
        /// </summary>
        public static int PutRoomingCargosDirectos(RoomingCargoDirecto elemento, Identidad iden)
        {
            try
            {
                return Access.PutRoomingCargosDirectos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Routed to Access.GetRoomingCargosAgencia with id_rool.
        /// </summary>
        public static DataTable GetRoomingCargosAgencia(int id_rool, Identidad iden)
        {
            try
            {
                return Access.GetRoomingCargosAgencia(id_rool, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one RoomingCargoAgencia through Access.
        /// </summary>
        public static int PutRoomingCargosAgencia(RoomingCargoAgencia elemento, Identidad iden)
        {
            try
            {
                return Access.PutRoomingCargosAgencia(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards id_room and returns the plazos table unchanged.
        /// </summary>
        public static DataTable GetRoomingPlazos(int id_room, Identidad iden)
        {
            try
            {
                return Access.GetRoomingPlazos(id_room, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one RoomingPlazo and returns Access's int result.
        /// </summary>
        public static int PutRoomingPlazos(RoomingPlazo elemento, Identidad iden)
        {
            try
            {
                return Access.PutRoomingPlazos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Estadísticas

        #region Análisis Diario Hotelero

        public static DataSet GetPronosticoGeneral(DateTime FecIni, DateTime FecFin, int RespetarCupos, int Row, int Release, Identidad iden)
        {
            try
            {
                // RespetarCupos, Row and Release are ints passed through, and the DataSet can hold
                // several tables from Access.
                return Access.GetPronosticoGeneral(FecIni, FecFin, RespetarCupos, Row, Release, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataSet GetPronosticoRegimen(DateTime FecIni, DateTime FecFin, int Modo, Identidad iden)
        {
            try
            {
                // Modo is an int forwarded with the date range.
                return Access.GetPronosticoRegimen(FecIni, FecFin, Modo, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataSet GetPronosticoIngresos(DateTime FecIni, DateTime FecFin, int id_mone, float tasa, Identidad iden)
        {
            try
            {
                // tasa is a float rate supplied by the caller and passed next to id_mone.
                return Access.GetPronosticoIngresos(FecIni, FecFin, id_mone, tasa, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Release is a bool here, while GetPronosticoGeneral takes an int named Release.
        /// </summary>
        public static DataSet GetPronosticoTarifas(int id_cont, DateTime FecIni, DateTime FecFin
                                                 , bool Release, Identidad iden)
        {
            try
            {
                return Access.GetPronosticoTarifas(id_cont, FecIni, FecFin, Release, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Disponibilidad Habitaciones

        /// <summary>
        /// id_habi, fecha and estado are forwarded in that order.
        /// </summary>
        public static DataSet GetDisponibilidadHabitacionesDetalle(int id_habi, DateTime fecha, int estado, Identidad iden)
        {
            try
            {
                return Access.GetDisponibilidadHabitacionesDetalle(id_habi, fecha, estado, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// combo and orden are bools that follow id_thab, and all three are forwarded unchanged.
        /// </summary>
        public static DataSet GetDisponibilidadHabitaciones(DateTime FecIni, DateTime FecFin, int id_thab, bool combo, bool orden, Identidad iden)
        {
            try
            {
                return Access.GetDisponibilidadHabitaciones(FecIni, FecFin, id_thab, combo, orden, iden);
            }
            catch
            {
                throw;
            }
        }

        public static int PutDHCambioHabitacion(int reserva
                                              , int numero
                                              , int id_habi_ori
                                              , int id_habi_des
                                              , Identidad iden)
        {
            try
            {
                // reserva and numero come first, then the two room ids. All four are int, so their
                // order is not compile-checked.
                return Access.PutDHCambioHabitacion(reserva, numero, id_habi_ori, id_habi_des, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Disponibilidad de Cupos

        /// <summary>
        /// The four booleans are forwarded in the order Solicitadas, Confirmadas, ListaEsp,
        /// Release.
        /// </summary>
        public static DataSet GetDisponibilidadCupos(int id_cont
                                                   , DateTime FecIni
                                                   , DateTime FecFin
                                                   , bool Solicitadas
                                                   , bool Confirmadas
                                                   , bool ListaEsp
                                                   , bool Release
                                                   , Identidad iden)
        {
            try
            {
                return Access.GetDisponibilidadCupos(id_cont, FecIni, FecFin, Solicitadas, Confirmadas, ListaEsp, Release, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Pronostico de Tipo de Habitacion y Global

        /// <summary>
        /// Thirteen parameters go to Access unchanged. real is an int, not a bool like most of its
        /// neighbours.
        /// </summary>
        public static DataSet GetPronosticoTipoHabitacion(int id_disp
                                                        , bool contrato
                                                        , bool cupos
                                                        , bool release
                                                        , int id_cont
                                                        , bool solicitadas
                                                        , bool confirmadas
                                                        , bool lista_esp
                                                        , bool ocupacion
                                                        , DateTime FecIni
                                                        , DateTime FecFin
                                                        , int real
                                                        , Identidad iden)
        {
            try
            {
                return Access.GetPronosticoTipoHabitacion(id_disp, contrato, cupos, release, id_cont, solicitadas, confirmadas, lista_esp, ocupacion, FecIni, FecFin, real, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Estadísticas de Composiciones

        /// <summary>
        /// Maps one composition statistic; its flag columns are parsed as booleans.
        /// </summary>
        public static EstadisticaComposicion GetEstadisticasComposiciones(int id_clist, bool Eliminado, Identidad iden)
        {
            try
            {
                EstadisticaComposicion elemento = new EstadisticaComposicion();
                elemento.id_clist = id_clist;

                // Only id_clist is set before the lookup, and only the first returned row is
                // mapped.
                DataTable dt = Access.GetEstadisticasComposiciones(elemento, Eliminado, iden);

                // titulo and report are text, while cierre, bmulti and eliminado must be True or
                // False text.
                elemento.titulo = dt.Rows[0]["titulo"].ToString();
                elemento.report = dt.Rows[0]["report"].ToString();
                elemento.cierre = bool.Parse(dt.Rows[0]["cierre"].ToString());
                elemento.bmulti = bool.Parse(dt.Rows[0]["bmulti"].ToString());
                elemento.eliminado = bool.Parse(dt.Rows[0]["eliminado"].ToString());

                // The object keeps id_clist as passed. The other five fields come from the first
                // row.
                return elemento;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// List overload: the caller's EstadisticaComposicion key goes to Access with Eliminado.
        /// </summary>
        public static DataTable GetEstadisticasComposiciones(EstadisticaComposicion elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                return Access.GetEstadisticasComposiciones(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the EstadisticaComposicion object through Access.
        /// </summary>
        public static int PutEstadisticasComposiciones(EstadisticaComposicion elemento, Identidad iden)
        {
            try
            {
                return Access.PutEstadisticasComposiciones(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The date range goes to the Access wrapper, and the DataSet comes back untouched.
        /// </summary>
        public static DataSet EstadisticasComposicionesWrapper(DateTime FecIni, DateTime FecFin, Identidad iden)
        {
            try
            {
                return Access.EstadisticasComposicionesWrapper(FecIni, FecFin, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Front Diario

        public static DataTable GetFrontDaily(int Modo, int Ano, int Moneda, int IdJuegoDatos, DateTime FechaPronost, int id_oper, Identidad iden)
        {
            try
            {
                // Ano and Moneda are ints and FechaPronost is a DateTime, forwarded together with
                // id_oper.
                return Access.GetFrontDaily(Modo, Ano, Moneda, IdJuegoDatos, FechaPronost, id_oper, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Estadísticas Categorias

        /// <summary>
        /// Maps one category statistic, where most flags are stored as integers and only 1 means
        /// true.
        /// </summary>
        public static EstadisticaCategoria GetEstadisticasCategorias(int id_list, bool Eliminado, Identidad iden)
        {
            try
            {
                EstadisticaCategoria elemento = new EstadisticaCategoria();
                elemento.id_list = id_list;

                // Only id_list is set before the lookup; the first row alone is mapped.
                DataTable dt = Access.GetEstadisticasCategorias(elemento, Eliminado, iden);

                // titulo is copied as text. An empty title is allowed because nothing is parsed
                // here.
                elemento.titulo = dt.Rows[0]["titulo"].ToString();
                // tipo stays a plain int and is not reduced to a flag like the columns after it.
                elemento.tipo = int.Parse(dt.Rows[0]["tipo"].ToString());
                // These columns hold integers, and only exactly 1 counts as true; 0, 2 or -1 all
                // become false. An empty value makes int.Parse throw.
                elemento.usauhab = int.Parse(dt.Rows[0]["usauhab"].ToString()) == 1 ? true : false;
                elemento.uhabnot = int.Parse(dt.Rows[0]["uhabnot"].ToString()) == 1 ? true : false;
                elemento.usacont = int.Parse(dt.Rows[0]["usacont"].ToString()) == 1 ? true : false;
                elemento.contnot = int.Parse(dt.Rows[0]["contnot"].ToString()) == 1 ? true : false;
                elemento.usanaci = int.Parse(dt.Rows[0]["usanaci"].ToString()) == 1 ? true : false;
                elemento.nacinot = int.Parse(dt.Rows[0]["nacinot"].ToString()) == 1 ? true : false;
                elemento.usaralo = int.Parse(dt.Rows[0]["usaralo"].ToString()) == 1 ? true : false;
                elemento.ralonot = int.Parse(dt.Rows[0]["ralonot"].ToString()) == 1 ? true : false;
                elemento.usamone = int.Parse(dt.Rows[0]["usamone"].ToString()) == 1 ? true : false;
                elemento.monenot = int.Parse(dt.Rows[0]["monenot"].ToString()) == 1 ? true : false;

                // The selection strings are not read from the row; they always start empty after
                // this load.
                elemento.smone = "";
                elemento.suhab = "";
                elemento.snaci = "";
                elemento.scont = "";
                elemento.sralo = "";

                // usamerc, usaagen and usapais follow the same only-1-is-true rule, and each is
                // paired with an empty selection string.
                elemento.usamerc = int.Parse(dt.Rows[0]["usamerc"].ToString()) == 1 ? true : false;
                elemento.smerc = "";
                elemento.usaagen = int.Parse(dt.Rows[0]["usaagen"].ToString()) == 1 ? true : false;
                elemento.sagen = "";
                elemento.usapais = int.Parse(dt.Rows[0]["usapais"].ToString()) == 1 ? true : false;
                elemento.spais = "";
                // The five orden_ values are shorts, so each must fit -32768 to 32767.
                elemento.orden_uhab = short.Parse(dt.Rows[0]["orden_uhab"].ToString());
                elemento.orden_naci = short.Parse(dt.Rows[0]["orden_naci"].ToString());
                elemento.orden_cont = short.Parse(dt.Rows[0]["orden_cont"].ToString());
                elemento.orden_ralo = short.Parse(dt.Rows[0]["orden_ralo"].ToString());
                elemento.orden_mone = short.Parse(dt.Rows[0]["orden_mone"].ToString());
                // cierre and bmulti are integers here, whereas GetEstadisticasComposiciones reads
                // columns of the same name with bool.Parse.
                elemento.cierre = int.Parse(dt.Rows[0]["cierre"].ToString()) == 1 ? true : false;
                elemento.bmulti = int.Parse(dt.Rows[0]["bmulti"].ToString()) == 1 ? true : false;
                // eliminado, unlike the integer flags above, must be text that bool.Parse accepts.
                elemento.eliminado = bool.Parse(dt.Rows[0]["eliminado"].ToString());
                
                // The object returns with every selection string empty, whatever the stored rows
                // held.
                return elemento;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// List overload: the caller's EstadisticaCategoria key goes to Access with Eliminado.
        /// </summary>
        public static DataTable GetEstadisticasCategorias(EstadisticaCategoria elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                return Access.GetEstadisticasCategorias(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the EstadisticaCategoria object through Access.
        /// </summary>
        public static int PutEstadisticasCategorias(EstadisticaCategoria elemento, Identidad iden)
        {
            try
            {
                return Access.PutEstadisticasCategorias(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The eight GetEstadisticasCategoria readers from here down each take only id_list and
        /// iden and return one table.
        /// </summary>
        public static DataTable GetEstadisticasCategoriaRalo(int id_list, Identidad iden)
        {
            try
            {
                return Access.GetEstadisticasCategoriaRalo(id_list, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same id_list shape, routed to Access.GetEstadisticasCategoriaMone.
        /// </summary>
        public static DataTable GetEstadisticasCategoriaMone(int id_list, Identidad iden)
        {
            try
            {
                return Access.GetEstadisticasCategoriaMone(id_list, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same id_list shape, routed to Access.GetEstadisticasCategoriaUhab.
        /// </summary>
        public static DataTable GetEstadisticasCategoriaUhab(int id_list, Identidad iden)
        {
            try
            {
                return Access.GetEstadisticasCategoriaUhab(id_list, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same id_list shape, routed to Access.GetEstadisticasCategoriaCont.
        /// </summary>
        public static DataTable GetEstadisticasCategoriaCont(int id_list, Identidad iden)
        {
            try
            {
                return Access.GetEstadisticasCategoriaCont(id_list, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same id_list shape, routed to Access.GetEstadisticasCategoriaNaci.
        /// </summary>
        public static DataTable GetEstadisticasCategoriaNaci(int id_list, Identidad iden)
        {
            try
            {
                return Access.GetEstadisticasCategoriaNaci(id_list, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same id_list shape, routed to Access.GetEstadisticasCategoriaMerc.
        /// </summary>
        public static DataTable GetEstadisticasCategoriaMerc(int id_list, Identidad iden)
        {
            try
            {
                return Access.GetEstadisticasCategoriaMerc(id_list, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same id_list shape, routed to Access.GetEstadisticasCategoriaAgen.
        /// </summary>
        public static DataTable GetEstadisticasCategoriaAgen(int id_list, Identidad iden)
        {
            try
            {
                return Access.GetEstadisticasCategoriaAgen(id_list, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The last of the eight readers, routed to Access.GetEstadisticasCategoriaPais.
        /// </summary>
        public static DataTable GetEstadisticasCategoriaPais(int id_list, Identidad iden)
        {
            try
            {
                return Access.GetEstadisticasCategoriaPais(id_list, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// det_fechas is a bool that travels with id_list and the date range to the Access wrapper.
        /// </summary>
        public static DataSet EstadisticasCategoriasWrapper(int id_list, DateTime FecIni, DateTime FecFin, bool det_fechas, Identidad iden)
        {
            try
            {
                return Access.EstadisticasCategoriasWrapper(id_list, FecIni, FecFin, det_fechas, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Detalle Tipo Habitación (Analisis Diario)
        /// <summary>
        /// id_thab, fecha and modo are forwarded in that order.
        /// </summary>
        public static DataTable GetDetalleTipoHabitacion(int id_thab, DateTime fecha, int modo, Identidad iden)
        {
            try
            {
                return Access.GetDetalleTipoHabitacion(id_thab, fecha, modo, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #endregion

        #region Cargos Automáticos

        /// <summary>
        /// id_con0 and id_con1 sit in the third and eighth positions. All the ids are ints, so
        /// their order is not compile-checked.
        /// </summary>
        public static DataTable GetListadoCargosAutomaticos(DateTime fecha_desde
                                                          , DateTime fecha_hasta
                                                          , int id_con0
                                                          , int id_cfag
                                                          , int id_mone
                                                          , int orden
                                                          , bool sinreserva
                                                          , int id_con1
                                                          , Identidad iden)
        {
            try
            {
                return Access.GetListadoCargosAutomaticos(fecha_desde, fecha_hasta, id_con0, id_cfag, id_mone, orden, sinreserva, id_con1, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Listados de Saldos de Cuentas de Habitaciones
        /// <summary>
        /// Fifteen values plus iden are forwarded in this exact order. All but FecIni and FecFin
        /// are ints, so a swapped pair compiles without warning.
        /// </summary>
        public static DataTable GetSaldosPick(int FilFechas, int FilServ, int FilHabi, int FilMone, DateTime FecIni, DateTime FecFin, int ServIni, int ServFin, int HabIni, int HabFin, int id_mone, int Resumido, int FilFE, int FEIni, int FEFin, Identidad iden)
        {
            try
            {
                return Access.GetSaldosPick(FilFechas, FilServ, FilHabi, FilMone, FecIni, FecFin, ServIni, ServFin, HabIni, HabFin, id_mone, Resumido, FilFE, FEIni, FEFin, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ImporteMin is a float, and the other two arguments are ints.
        /// </summary>
        public static DataTable GetSaldosPickEtiquetas(float ImporteMin, int SoloTariDir, int IncluirTarjCred, Identidad iden)
        {
            try
            {
                return Access.GetSaldosPickEtiquetas(ImporteMin, SoloTariDir, IncluirTarjCred, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Listado de Ocupacion

        /// <summary>
        /// Four int options precede the ListOcupFiltro, and id_zeje follows it.
        /// </summary>
        public static DataSet GetListOcupHabi(int IncluirTodasHab
                                                , int Orden
                                                , int AgrupadoPisos
                                                , int InclPrecioMonAloj
                                                , ListOcupFiltro elemento2
                                                , int id_zeje
                                                , Identidad iden)
        {
            try
            {
                return Access.GetListOcupHabi(IncluirTodasHab, Orden, AgrupadoPisos, InclPrecioMonAloj, elemento2, id_zeje, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Two int options precede the filter in this variant.
        /// </summary>
        public static DataSet GetListOcupClie(int Orden
                                             , int InclPrecioMonAloj
                                             , ListOcupFiltro elemento2
                                             , int id_zeje
                                             , Identidad iden)
        {
            try
            {
                return Access.GetListOcupClie(Orden, InclPrecioMonAloj, elemento2, id_zeje, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Totalizar and Orden are ints forwarded before the filter.
        /// </summary>
        public static DataSet GetListOcupNac(int Totalizar
                                             , int Orden
                                             , ListOcupFiltro elemento2
                                             , int id_zeje
                                             , Identidad iden)
        {
            try
            {
                return Access.GetListOcupNac(Totalizar, Orden, elemento2, id_zeje, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Tipo, Totalizado and InclPrecioMonAloj are ints forwarded before the filter.
        /// </summary>
        public static DataSet GetListOcupReg(int Tipo
                                            , int Totalizado
                                            , int InclPrecioMonAloj
                                            , ListOcupFiltro elemento2
                                            , int id_zeje
                                            , Identidad iden)
        {
            try
            {
                return Access.GetListOcupReg(Tipo, Totalizado, InclPrecioMonAloj, elemento2, id_zeje, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Pisos Combo
        /// <summary>
        /// Forwards iden to Access.GetPisosCombo and returns the table unchanged.
        /// </summary>
        public static DataTable GetPisosCombo(Identidad iden)
        {
            try
            {
                return Access.GetPisosCombo(iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region FacturacionEmpresas

        /// <summary>
        /// Maps one company invoice; eliminado is forced to false instead of being read from the
        /// row.
        /// </summary>
        public static FacturaEmpresa GetFacturaEmpresas(int id_faca, bool Eliminado, Identidad iden)
        {
            try
            {
                FacturaEmpresa elemento = new FacturaEmpresa();
                elemento.id_faca = id_faca;

                // The filter has every enable flag false, so the lookup relies on id_faca in
                // elemento alone.
                DataTable dt = Access.GetFacturaEmpresas(elemento, new FacturaEmpresaFiltro(false, 0, false, 0, false, "", false, 0, DateTime.Now, DateTime.Now, false, 0, DateTime.Now, DateTime.Now), Eliminado, iden);                

                // Every id here must be numeric text, and the first failing column stops the
                // mapping.
                elemento.id_cardex = int.Parse(dt.Rows[0]["id_cardex"].ToString());
                elemento.id_dcto = int.Parse(dt.Rows[0]["id_dcto"].ToString());
                elemento.serv_entrada = int.Parse(dt.Rows[0]["serv_entrada"].ToString());
                elemento.id_dega = int.Parse(dt.Rows[0]["id_dega"].ToString());
                elemento.id_cont = int.Parse(dt.Rows[0]["id_cont"].ToString());
                // fecha_desde and fecha_hasta are required culture-parsed dates, as are fecha_faca
                // and fecha_cobro below.
                elemento.fecha_desde = DateTime.Parse(dt.Rows[0]["fecha_desde"].ToString());
                elemento.fecha_hasta = DateTime.Parse(dt.Rows[0]["fecha_hasta"].ToString());
                elemento.observaciones = dt.Rows[0]["observaciones"].ToString();
                elemento.referencia = dt.Rows[0]["referencia"].ToString();
                elemento.fecha_faca = DateTime.Parse(dt.Rows[0]["fecha_faca"].ToString());
                elemento.nro_cheque = int.Parse(dt.Rows[0]["nro_cheque"].ToString());
                // tasa is a float parsed with the current culture.
                elemento.tasa = float.Parse(dt.Rows[0]["tasa"].ToString());
                elemento.fecha_cobro = DateTime.Parse(dt.Rows[0]["fecha_cobro"].ToString());
                elemento.modificada = bool.Parse(dt.Rows[0]["modificada"].ToString());
                // eliminado is always set to false here instead of being read from the row,
                // whatever the Eliminado argument was.
                elemento.eliminado = false;

                // cod_mone, desc_mone and clave_cardex are display text copied after eliminado has
                // been set.
                elemento.cod_mone = dt.Rows[0]["cod_mone"].ToString();
                elemento.desc_mone = dt.Rows[0]["desc_mone"].ToString();
                elemento.clave_cardex = dt.Rows[0]["clave_cardex"].ToString();
                // Prepagado and id_cuenta are parsed strictly, so the result table must include
                // these columns.
                elemento.Prepagado = float.Parse(dt.Rows[0]["Prepagado"].ToString());
                elemento.id_cuenta = int.Parse(dt.Rows[0]["id_cuenta"].ToString());

                // The object keeps id_faca as passed, with eliminado false and every other field
                // from the first row.
                return elemento;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// List overload: the caller's FacturaEmpresa and filter go to Access with Eliminado.
        /// </summary>
        public static DataTable GetFacturaEmpresas(FacturaEmpresa elemento, FacturaEmpresaFiltro elemento2, bool Eliminado, Identidad iden)
        {
            try
            {
                return Access.GetFacturaEmpresas(elemento, elemento2, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes the FacturaEmpresa key and Eliminado, with no filter object.
        /// </summary>
        public static DataTable RepFacturaEmpresas(FacturaEmpresa elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                return Access.RepFacturaEmpresas(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the FacturaEmpresa object through Access.
        /// </summary>
        public static int PutFacturaEmpresas(FacturaEmpresa elemento, Identidad iden)
        {
            try
            {
                return Access.PutFacturaEmpresas(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_cont and the date range are forwarded unchanged.
        /// </summary>
        public static DataTable GetFAServiciosAgenciaCombo(int id_cont, DateTime FecIni, DateTime FecFin, Identidad iden)
        {
            try
            {
                return Access.GetFAServiciosAgenciaCombo(id_cont, FecIni, FecFin, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same three-argument shape, routed to Access.GetFAServiciosAgenciaXFACombo.
        /// </summary>
        public static DataTable GetFAServiciosAgenciaXFACombo(int id_cont, DateTime FecIni, DateTime FecFin, Identidad iden)
        {
            try
            {
                return Access.GetFAServiciosAgenciaXFACombo(id_cont, FecIni, FecFin, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same three-argument shape, routed to Access.GetFAServiciosAgenciaPorcCombo.
        /// </summary>
        public static DataTable GetFAServiciosAgenciaPorcCombo(int id_cont, DateTime FecIni, DateTime FecFin, Identidad iden)
        {
            try
            {
                return Access.GetFAServiciosAgenciaPorcCombo(id_cont, FecIni, FecFin, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes only id_faca and returns Access.FAValidar's int untouched.
        /// </summary>
        public static int FAValidar(int id_faca, Identidad iden)
        {
            try
            {
                return Access.FAValidar(id_faca, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Conceptos de Contable

        /// <summary>
        /// Forwards id_faca and returns the concept rows unchanged.
        /// </summary>
        public static DataTable GetFAConceptos(int id_faca, Identidad iden)
        {
            try
            {
                return Access.GetFAConceptos(id_faca, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one FAConcepto through Access.
        /// </summary>
        public static int PutFAConceptos(FAConcepto elemento, Identidad iden)
        {
            try
            {
                return Access.PutFAConceptos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_facp selects the concept in Access.
        /// </summary>
        public static DataTable GetFAConceptoPrecio(int id_facp, Identidad iden)
        {
            try
            {
                return Access.GetFAConceptoPrecio(id_facp, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one FAConceptoPrecio through Access.
        /// </summary>
        public static int PutFAConceptoPrecio(FAConceptoPrecio elemento, Identidad iden)
        {
            try
            {
                return Access.PutFAConceptoPrecio(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same id_facp shape, routed to Access.GetFAConceptosPorcentual.
        /// </summary>
        public static DataTable GetFAConceptosPorcentual(int id_facp, Identidad iden)
        {
            try
            {
                return Access.GetFAConceptosPorcentual(id_facp, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one FAConceptoPorcentual through Access.
        /// </summary>
        public static int PutFAConceptosPorcentual(FAConceptoPorcentual elemento, Identidad iden)
        {
            try
            {
                return Access.PutFAConceptosPorcentual(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_facs selects the row set in Access.
        /// </summary>
        public static DataTable GetFAConceptosPorcentualPorc(int id_facs, Identidad iden)
        {
            try
            {
                return Access.GetFAConceptosPorcentualPorc(id_facs, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one FAConceptoPorcentualPorc through Access.
        /// </summary>
        public static int PutFAConceptosPorcentualPorc(FAConceptoPorcentualPorc elemento, Identidad iden)
        {
            try
            {
                return Access.PutFAConceptosPorcentualPorc(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Habitaciones de Contable

        /// <summary>
        /// modo comes before id_faca, and both are ints.
        /// </summary>
        public static DataTable GetFAHabitaciones(int modo, int id_faca, Identidad iden)
        {
            try
            {
                return Access.GetFAHabitaciones(modo, id_faca, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_faca is passed next to the FAHabitacion object.
        /// </summary>
        public static int PutFAHabitaciones(FAHabitacion elemento, int id_faca, Identidad iden)
        {
            try
            {
                return Access.PutFAHabitaciones(elemento, id_faca, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region No Alojados de Contable

        /// <summary>
        /// Forwards id_faca and returns the rows unchanged.
        /// </summary>
        public static DataTable GetFANoAlojados(int id_faca, Identidad iden)
        {
            try
            {
                return Access.GetFANoAlojados(id_faca, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one FANoAlojado through Access.
        /// </summary>
        public static int PutFANoAlojados(FANoAlojado elemento, Identidad iden)
        {
            try
            {
                return Access.PutFANoAlojados(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_fagh selects the names in Access.
        /// </summary>
        public static DataTable GetFANoAlojadosNombres(int id_fagh, Identidad iden)
        {
            try
            {
                return Access.GetFANoAlojadosNombres(id_fagh, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one FANoAlojadoNombre through Access.
        /// </summary>
        public static int PutFANoAlojadosNombres(FANoAlojadoNombre elemento, Identidad iden)
        {
            try
            {
                return Access.PutFANoAlojadosNombres(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Detalle de cargos de Contable

        /// <summary>
        /// Returns a DataSet for id_lina as Access builds it.
        /// </summary>
        public static DataSet GetFACargoDetalle(int id_lina, Identidad iden)
        {
            try
            {
                return Access.GetFACargoDetalle(id_lina, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Cabecera de Contable

        /// <summary>
        /// Returns a float price for the id_faca and id_cfag pair.
        /// </summary>
        public static float GetFACargosPrecio(int id_faca, int id_cfag, Identidad iden)
        {
            try
            {
                return Access.GetFACargosPrecio(id_faca, id_cfag, iden);
            }
            catch
            {
                throw;
            }            
        }

        /// <summary>
        /// simples is a string passed next to the two ids, and the price comes back as a float.
        /// </summary>
        public static float GetFACargosCompPrecio(int id_faca, int id_cfag, string simples, Identidad iden)
        {
            try
            {
                return Access.GetFACargosCompPrecio(id_faca, id_cfag, simples, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the charges with importe and total as two-decimal strings parsed through double.
        /// </summary>
        public static DataTable GetFACargos(int id_faca, Identidad iden)
        {
            try
            {
                // The Access table must have importe and total columns, or the Columns lookups
                // below return null and throw.
                DataTable dt = Access.GetFACargos(id_faca, iden);

                // Same conversion as GetOFFacturaDetalle: change the column types on the empty
                // clone before rows are imported.
                DataTable dtConvertido = dt.Clone();
                dtConvertido.Columns["importe"].DataType = typeof(String);
                dtConvertido.Columns["total"].DataType = typeof(String);

                // Each row is copied into the clone, whose importe and total columns now hold
                // strings.
                foreach (DataRow dr in dt.Rows)
                {
                    dtConvertido.ImportRow(dr);
                }

                foreach (DataRow dr in dtConvertido.Rows)
                {
                    // Like GetOFFacturaDetalle, this parses as double. For example,
                    // 123456789.12 is displayed as "123,456,789.12".
                    dr["importe"] = string.Format("{0:N2}", double.Parse(dr["importe"].ToString()));
                    dr["total"] = string.Format("{0:N2}", double.Parse(dr["total"].ToString()));
                }

                // The caller receives the clone. The Access table is discarded with its numeric
                // columns intact.
                return dtConvertido;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one FACargo through Access.
        /// </summary>
        public static int PutFACargos(FACargo elemento, Identidad iden)
        {
            try
            {
                return Access.PutFACargos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// entregado_usr is a float and Modo an int, both forwarded unchanged.
        /// </summary>
        public static DataTable GetFATotales(int Modo, int id_faca, int id_dcto, int id_tcob, float entregado_usr, Identidad iden)
        {
            try
            {
                return Access.GetFATotales(Modo, id_faca, id_dcto, id_tcob, entregado_usr, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards the FACerrar object and returns Access's int result.
        /// </summary>
        public static int FACerrar(FACerrar elemento, Identidad iden)
        {
            try
            {
                return Access.FACerrar(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Profesionales Autorizados desde Rooming

        /// <summary>
        /// Forwards iden only and returns the rooming rows.
        /// </summary>
        public static DataTable GetFAProfAutRooming(Identidad iden)
        {
            try
            {
                return Access.GetFAProfAutRooming(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_room selects the detail in Access.
        /// </summary>
        public static DataTable GetFAProfAutRoomingDet(int id_room, Identidad iden)
        {
            try
            {
                return Access.GetFAProfAutRoomingDet(id_room, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// elementos is a single string sent with id_room as given.
        /// </summary>
        public static int PutFAProfAut(int id_room, string elementos, Identidad iden)
        {
            try
            {
                return Access.PutFAProfAut(id_room, elementos, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Pre-asignación de Habitaciones

        /// <summary>
        /// Maps one room pre-assignment from the first row for id_sepa.
        /// </summary>
        public static PreasignacionHabitacion GetPreasignacionHabitaciones(int id_sepa, bool Eliminado, Identidad iden)
        {
            try
            {
                PreasignacionHabitacion elemento = new PreasignacionHabitacion();
                elemento.id_sepa = id_sepa;

                // The filter is all-disabled, so id_sepa selects the row.
                DataTable dt = Access.GetPreasignacionHabitaciones(elemento, new PreasignacionHabitacionFiltro(false, 0, false, "", false, 0, DateTime.Now, DateTime.Now, false, 0, DateTime.Now, DateTime.Now, false, ""), Eliminado, iden);

                // id_habi must be numeric text, and both dates must parse with the current
                // culture.
                elemento.id_habi = int.Parse(dt.Rows[0]["id_habi"].ToString());
                elemento.fecha_ent = DateTime.Parse(dt.Rows[0]["fecha_ent"].ToString());
                elemento.fecha_sal = DateTime.Parse(dt.Rows[0]["fecha_sal"].ToString());
                elemento.nombre = dt.Rows[0]["nombre"].ToString();
                // eliminado comes from the row and not from the Eliminado argument.
                elemento.eliminado = bool.Parse(dt.Rows[0]["eliminado"].ToString());

                return elemento;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// List overload: the caller's key and filter go to Access unchanged.
        /// </summary>
        public static DataTable GetPreasignacionHabitaciones(PreasignacionHabitacion elemento, PreasignacionHabitacionFiltro elemento2, bool Eliminado, Identidad iden)
        {
            try
            {
                return Access.GetPreasignacionHabitaciones(elemento, elemento2, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the PreasignacionHabitacion object through Access.
        /// </summary>
        public static int PutPreasignacionHabitaciones(PreasignacionHabitacion elemento, Identidad iden)
        {
            try
            {
                return Access.PutPreasignacionHabitaciones(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Configuración de la Auditoria

        /// <summary>
        /// Maps one night-audit option from the first row for id_zcfg.
        /// </summary>
        public static ConfigAuditoria GetConfigAuditoria(int id_zcfg, bool Eliminado, Identidad iden)
        {
            try
            {
                ConfigAuditoria elemento = new ConfigAuditoria();
                elemento.id_zcfg = id_zcfg;

                // Reads the first row only; an unknown id_zcfg gives an empty table and Rows[0]
                // throws.
                DataTable dt = Access.GetConfigAuditoria(elemento, Eliminado, iden);

                // activa, sistema, obligatoria, reporte and imprime are strict booleans.
                elemento.activa = bool.Parse(dt.Rows[0]["activa"].ToString());
                elemento.desc_opc = dt.Rows[0]["desc_opc"].ToString();
                // orden_ejec and copias are ints with no range check.
                elemento.orden_ejec = int.Parse(dt.Rows[0]["orden_ejec"].ToString());
                elemento.sistema = bool.Parse(dt.Rows[0]["sistema"].ToString());
                elemento.obligatoria = bool.Parse(dt.Rows[0]["obligatoria"].ToString());
                elemento.reporte = bool.Parse(dt.Rows[0]["reporte"].ToString());
                elemento.codigo_opc = dt.Rows[0]["codigo_opc"].ToString();
                elemento.imprime = bool.Parse(dt.Rows[0]["imprime"].ToString());
                elemento.copias = int.Parse(dt.Rows[0]["copias"].ToString());
                elemento.config_form = int.Parse(dt.Rows[0]["config_form"].ToString());
                // configuracion and command_line are copied as stored text, padding included.
                elemento.configuracion = dt.Rows[0]["configuracion"].ToString();
                elemento.command_line = dt.Rows[0]["command_line"].ToString();

                return elemento;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// List overload: the caller's ConfigAuditoria key goes to Access with Eliminado.
        /// </summary>
        public static DataTable GetConfigAuditoria(ConfigAuditoria elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                return Access.GetConfigAuditoria(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Listado de Llegadas y Salidas MICROS
        /// <summary>
        /// Forwards the LLSLlegada object and returns a DataSet.
        /// </summary>
        public static DataSet GetLLSLlegadas(LLSLlegada elemento, Identidad iden)
        {
            try
            {
                return Access.GetLLSLlegadas(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards the LLSSalida object and returns a DataSet.
        /// </summary>
        public static DataSet GetLLSSalidas(LLSSalida elemento, Identidad iden)
        {
            try
            {
                return Access.GetLLSSalidas(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The date range is forwarded, and the table comes back unchanged.
        /// </summary>
        public static DataTable GetLLSSalidasEtiq(DateTime fecha_ent, DateTime fecha_sal, Identidad iden)
        {
            try
            {
                return Access.GetLLSSalidasEtiq(fecha_ent, fecha_sal, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Historicos

        /// <summary>
        /// Modo and the three id filters are ints, while incl_pend and incl_pend_hist are bools.
        /// </summary>
        public static DataSet GetPlazosPrepagosRep(int Modo, DateTime FecIni, DateTime FecFin, int id_agen, int id_merc, int id_cont, bool incl_pend, bool incl_pend_hist, Identidad iden)
        {
            try
            {
                return Access.GetPlazosPrepagosRep(Modo, FecIni, FecFin, id_agen, id_merc, id_cont, incl_pend, incl_pend_hist, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Modo and id_elem are ints forwarded in that order.
        /// </summary>
        public static DataSet GetHISTHabiReseRoom(int Modo, int id_elem, Identidad iden)
        {
            try
            {
                return Access.GetHISTHabiReseRoom(Modo, id_elem, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Modo and the HISTPrepago object are passed unchanged.
        /// </summary>
        public static DataSet GetHISTPrepagos(int Modo, HISTPrepago elemento, Identidad iden)
        {
            try
            {
                return Access.GetHISTPrepagos(Modo, elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Modo and the HISTReseRoom object are passed unchanged.
        /// </summary>
        public static DataSet GetHISTReseRoom(int Modo, HISTReseRoom elemento, Identidad iden)
        {
            try
            {
                return Access.GetHISTReseRoom(Modo, elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// tipo is a bool that goes with id_elem to Access.RecuperarReserva.
        /// </summary>
        public static int RecuperarReserva(int id_elem, bool tipo, Identidad iden)
        {
            try
            {
                return Access.RecuperarReserva(id_elem, tipo, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Modo and the HISTHabitacion object are passed unchanged.
        /// </summary>
        public static DataSet GetHISTHabitaciones(int Modo, HISTHabitacion elemento, Identidad iden)
        {
            try
            {
                return Access.GetHISTHabitaciones(Modo, elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike its historical neighbours, this query returns a DataTable rather than a DataSet.
        /// </summary>
        public static DataTable GetHISTFoliosExternos(int Modo, HISTFolioExterno elemento, Identidad iden)
        {
            try
            {
                return Access.GetHISTFoliosExternos(Modo, elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Modo and the HISTCliente object are passed unchanged.
        /// </summary>
        public static DataSet GetHISTClientes(int Modo, HISTCliente elemento, Identidad iden)
        {
            try
            {
                return Access.GetHISTClientes(Modo, elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Modo and the HISTRepitente object are passed unchanged.
        /// </summary>
        public static DataSet GetHISTRepitentes(int Modo, HISTRepitente elemento, Identidad iden)
        {
            try
            {
                return Access.GetHISTRepitentes(Modo, elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Modo and the HISTCHATCF object are passed unchanged.
        /// </summary>
        public static DataSet GetHISTCHATCF(int Modo, HISTCHATCF elemento, Identidad iden)
        {
            try
            {
                return Access.GetHISTCHATCF(Modo, elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Modo and the HISTModificacion object are passed unchanged.
        /// </summary>
        public static DataSet GetHISTModificaciones(int Modo, HISTModificacion elemento, Identidad iden)
        {
            try
            {
                return Access.GetHISTModificaciones(Modo, elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Estadisticas de Explotacion MICROS
        /// <summary>
        /// orden and id_mone are ints and tasa is a float, all forwarded with the ESEXFiltro.
        /// </summary>
        public static DataSet GetEstadisticasExplotacion(DateTime fecha_desde, DateTime fecha_hasta, int orden, int id_mone, float tasa, ESEXFiltro elemento, Identidad iden)
        {
            try
            {
                return Access.GetEstadisticasExplotacion(fecha_desde, fecha_hasta, orden, id_mone, tasa, elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Listado de Facturas de Agencias MICROS

        /// <summary>
        /// Returns the stored configuration text for one report, taken from the first row.
        /// </summary>
        public static string GetConfigLFAUsuario(int id_report, Identidad iden)
        {
            // A DBNull configuracion becomes an empty string rather than throwing, so an empty
            // result string does not mean a missing row.
            try
            {
                // Takes configuracion from the first row; with no stored configuration for
                // id_report, Rows[0] throws instead of returning an empty string.
                return Access.GetConfigLFAUsuario(id_report, iden).Rows[0]["configuracion"].ToString();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// config is a plain string, such as the text GetConfigLFAUsuario returns, passed after
        /// cierre.
        /// </summary>
        public static DataSet GetLFA(bool cierre, string config, LFAFiltro elemento2, Identidad iden)
        {
            try
            {
                return Access.GetLFA(cierre, config, elemento2, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same shape as GetLFA, but with an LFAGFiltro.
        /// </summary>
        public static DataSet GetLFAG(bool cierre, string config, LFAGFiltro elemento2, Identidad iden)
        {
            try
            {
                return Access.GetLFAG(cierre, config, elemento2, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// incluir_cc sits between config and the filter in this variant.
        /// </summary>
        public static DataSet GetLFAT(bool cierre, string config, bool incluir_cc, LFATFiltro elemento2, Identidad iden)
        {
            try
            {
                return Access.GetLFAT(cierre, config, incluir_cc, elemento2, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Correcciones por folio
        /// <summary>
        /// reload is a bool forwarded with nro_folio.
        /// </summary>
        public static DataTable GetCorreccionesFolios(int nro_folio, bool reload, Identidad iden)
        {
            try
            {
                return Access.GetCorreccionesFolios(nro_folio, reload, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one CorreccionFolio through Access.
        /// </summary>
        public static int PutCorreccionesFolios(CorreccionFolio elemento, Identidad iden)
        {
            try
            {
                return Access.PutCorreccionesFolios(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// motivo is free text passed with id_hfac unchanged.
        /// </summary>
        public static int ApplyCorreccionesFolios(int id_hfac, string motivo, Identidad iden)
        {
            try
            {
                return Access.ApplyCorreccionesFolios(id_hfac, motivo, iden);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region EmisorNotas

        /// <summary>
        /// reload and credito are bools in that order after nro_folio.
        /// </summary>
        public static DataTable GetNotaFolio(int nro_folio, bool reload, bool credito, Identidad iden)
        {
            try
            {
                return Access.GetNotaFolio(nro_folio, reload, credito, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// credito is forwarded with id_hfac.
        /// </summary>
        public static DataTable GetNotaServicios(int id_hfac, bool credito, Identidad iden)
        {
            try
            {
                return Access.GetNotaServicios(id_hfac, credito, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one NotaEmitir through Access.
        /// </summary>
        public static int PutNotasEmitir(NotaEmitir elemento, Identidad iden)
        {
            try
            {
                return Access.PutNotasEmitir(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same id_hfac and credito pair as GetNotaServicios.
        /// </summary>
        public static DataTable GetNotaDetalles(int id_hfac, bool credito, Identidad iden)
        {
            try
            {
                return Access.GetNotaDetalles(id_hfac, credito, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// credito travels with the NotaDetalle object.
        /// </summary>
        public static int PutNotaDetalles(NotaDetalle elemento, bool credito, Identidad iden)
        {
            try
            {
                return Access.PutNotaDetalles(elemento, credito, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes only id_hfac, with no credito flag.
        /// </summary>
        public static DataTable GetNotaCobros(int id_hfac, Identidad iden)
        {
            try
            {
                return Access.GetNotaCobros(id_hfac, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// credito travels with the NotaCobro object.
        /// </summary>
        public static int PutNotaCobros(NotaCobro elemento, bool credito, Identidad iden)
        {
            try
            {
                return Access.PutNotaCobros(elemento, credito, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// tasa is a float passed next to id_hfac.
        /// </summary>
        public static int NOAnulacionAutomatica(int id_hfac, float tasa, Identidad iden)
        {
            try
            {
                return Access.NOAnulacionAutomatica(id_hfac, tasa, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Estado de las Habitaciones
        /// <summary>
        /// Modo and FilEstado are ints and Agrup is a bool.
        /// </summary>
        public static DataTable GetEstadoHabitaciones(int Modo, int FilEstado, bool Agrup, Identidad iden)
        {
            try
            {
                return Access.GetEstadoHabitaciones(Modo, FilEstado, Agrup, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// sucia is passed as a bool for the single room id_habi.
        /// </summary>
        public static int PutEstadoHabitaciones(int id_habi, bool sucia, Identidad iden)
        {
            try
            {
                return Access.PutEstadoHabitaciones(id_habi, sucia, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes no room id, so its scope is decided by Access.EstadoHabitacionesClean.
        /// </summary>
        public static int EstadoHabitacionesClean(Identidad iden)
        {
            try
            {
                return Access.EstadoHabitacionesClean(iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Discrepancias
        /// <summary>
        /// id_oper is forwarded, and the rows come back unchanged.
        /// </summary>
        public static DataTable GetDiscrepancias(int id_oper, Identidad iden)
        {
            try
            {
                return Access.GetDiscrepancias(id_oper, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one Discrepancia through Access.
        /// </summary>
        public static int PutDiscrepancias(Discrepancia elemento, Identidad iden)
        {
            try
            {
                return Access.PutDiscrepancias(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes only iden, so which rows are removed is decided by Access.DelDiscrepancias.
        /// </summary>
        public static int DelDiscrepancias(Identidad iden)
        {
            try
            {
                return Access.DelDiscrepancias(iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Distribucion de Camareras

        /// <summary>
        /// Modo is an int forwarded unchanged.
        /// </summary>
        public static DataTable GetDistribucionCamareras(int Modo, Identidad iden)
        {
            try
            {
                return Access.GetDistribucionCamareras(Modo, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes only iden and returns the report table.
        /// </summary>
        public static DataTable RepDistribucionCamareras(Identidad iden)
        {
            try
            {
                return Access.RepDistribucionCamareras(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_cama selects the detail in Access.
        /// </summary>
        public static DataTable GetDistribucionCamarerasDetalle(int id_cama, Identidad iden)
        {
            try
            {
                return Access.GetDistribucionCamarerasDetalle(id_cama, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one DistribucionCamarera through Access.
        /// </summary>
        public static int PutDistribucionCamarerasDetalle(DistribucionCamarera elemento, Identidad iden)
        {
            try
            {
                return Access.PutDistribucionCamarerasDetalle(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Bloqueo de Habitaciones

        /// <summary>
        /// Maps one room block from the first row for id_ford.
        /// </summary>
        public static BloqueoHabitacion GetBloqueoHabitaciones(int id_ford, bool Eliminado, Identidad iden)
        {
            try
            {
                BloqueoHabitacion elemento = new BloqueoHabitacion();
                elemento.id_ford = id_ford;

                // The filter is all-disabled, so id_ford selects the row; an unknown id throws on
                // Rows[0].
                DataTable dt = Access.GetBloqueoHabitaciones(elemento, new BloqueoHabitacionFiltro(false, 0, false, "", false, 0, DateTime.Now, DateTime.Now, false, 0, DateTime.Now, DateTime.Now, false, ""), Eliminado, iden);

                // id_habi must be numeric text, and both dates must parse with the current
                // culture.
                elemento.id_habi = int.Parse(dt.Rows[0]["id_habi"].ToString());
                elemento.fecha_desde = DateTime.Parse(dt.Rows[0]["fecha_desde"].ToString());
                elemento.fecha_hasta = DateTime.Parse(dt.Rows[0]["fecha_hasta"].ToString());
                elemento.observaciones = dt.Rows[0]["observaciones"].ToString();
                // eliminado comes from the row and not from the Eliminado argument.
                elemento.eliminado = bool.Parse(dt.Rows[0]["eliminado"].ToString());

                return elemento;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// List overload: the caller's key and filter go to Access unchanged.
        /// </summary>
        public static DataTable GetBloqueoHabitaciones(BloqueoHabitacion elemento, BloqueoHabitacionFiltro elemento2, bool Eliminado, Identidad iden)
        {
            try
            {
                return Access.GetBloqueoHabitaciones(elemento, elemento2, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// piso is a string while id_thab is an int, and the date range follows them.
        /// </summary>
        public static DataTable GetBloqueoHabitacionesHabis(int id_thab, string piso, DateTime fecha_desde, DateTime fecha_hasta, Identidad iden)
        {
            try
            {
                return Access.GetBloqueoHabitacionesHabis(id_thab, piso, fecha_desde, fecha_hasta, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the BloqueoHabitacion object through Access.
        /// </summary>
        public static int PutBloqueoHabitaciones(BloqueoHabitacion elemento, Identidad iden)
        {
            try
            {
                return Access.PutBloqueoHabitaciones(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Preauditoria Nocturna
        /// <summary>
        /// Forwards the Preauditoria object and returns a DataSet.
        /// </summary>
        public static DataSet PreauditoriaNocturna(Preauditoria elemento, Identidad iden)
        {
            try
            {
                return Access.PreauditoriaNocturna(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataSet PreauditoriaNocturnaHist(bool todo, DateTime fecha, Identidad iden)
        {
            try
            {
                return Access.PreauditoriaNocturnaHist(todo, fecha, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Cuenta a Clientes
        /// <summary>
        /// Takes only iden and returns a DataSet.
        /// </summary>
        public static DataSet AccEmpresas(Identidad iden)
        {
            try
            {
                return Access.AccEmpresas(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// empresa is a bool forwarded with nro_folio.
        /// </summary>
        public static DataSet GetHistoricoFolios(int nro_folio, bool empresa, Identidad iden)
        {
            try
            {
                return Access.GetHistoricoFolios(nro_folio, empresa, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// nro_folio comes before id_cardex, and both are ints.
        /// </summary>
        public static int PutHistoricoFoliosCardex(int nro_folio, int id_cardex, Identidad iden)
        {
            try
            {
                return Access.PutHistoricoFoliosCardex(nro_folio, id_cardex, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// empresa is a string here, tasa a float, and agrup_mone is the last bool.
        /// </summary>
        public static DataSet RepHistoricoFolios(int modo, DateTime fec_ini, DateTime fec_fin, string empresa, HistoricoFoliosFiltro elemento2, int id_mone, float tasa, bool agrup_mone, Identidad iden)
        {
            try
            {
                return Access.RepHistoricoFolios(modo, fec_ini, fec_fin, empresa, elemento2, id_mone, tasa, agrup_mone, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Transacciones Diarias
        /// <summary>
        /// modo and the date range precede the filter object.
        /// </summary>
        public static DataSet GetTransaccionesDiarias(int modo, DateTime fec_ini, DateTime fec_fin, TransaccionesDiariasFiltro elemento2, Identidad iden)
        {
            try
            {
                return Access.GetTransaccionesDiarias(modo, fec_ini, fec_fin, elemento2, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Caja General
        /// <summary>
        /// The CuentaCasaFiltro goes to Access unchanged.
        /// </summary>
        public static DataTable GetCuentaCasa(CuentaCasaFiltro elemento2, Identidad iden)
        {
            try
            {
                return Access.GetCuentaCasa(elemento2, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards iden only.
        /// </summary>
        public static DataTable GetCuentaCasaCombo(Identidad iden)
        {
            try
            {
                return Access.GetCuentaCasaCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_tarj selects the detail in Access.
        /// </summary>
        public static DataTable GetCuentaCasaDetalle(int id_tarj, Identidad iden)
        {
            try
            {
                return Access.GetCuentaCasaDetalle(id_tarj, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// elementos is a single string and fecha a DateTime, both passed as given.
        /// </summary>
        public static DataTable CuentaCasaLiquidacion(string elementos, DateTime fecha, Identidad iden)
        {
            try
            {
                return Access.CuentaCasaLiquidacion(elementos, fecha, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// incluir is an int that follows the date range.
        /// </summary>
        public static DataTable RepCuentaCasa(int id_tarj, DateTime fec_ini, DateTime fec_fin, int incluir, Identidad iden)
        {
            try
            {
                return Access.RepCuentaCasa(id_tarj, fec_ini, fec_fin, incluir, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Cierre
        /// <summary>
        /// The s and p arguments are passed to the data layer unchanged.
        /// </summary>
        public static DateTime CIERAuditoriaNocturna(Cierre elemento, int s, string p, Identidad iden)
        {
            try
            {
                // The DateTime result is whatever Access reports, and it is returned without
                // change.
                return Access.CIERAuditoriaNocturna(elemento, s, p, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards iden only and returns the table.
        /// </summary>
        public static DataTable GetCIEREstadisticasManuales(Identidad iden)
        {
            try
            {
                return Access.GetCIEREstadisticasManuales(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// valor_fijo is a float passed with id_noex.
        /// </summary>
        public static int PutCIEREstadisticasManuales(int id_noex, float valor_fijo, Identidad iden)
        {
            try
            {
                return Access.PutCIEREstadisticasManuales(id_noex, valor_fijo, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards iden only.
        /// </summary>
        public static DataTable GetCIEROpcionesCierre(Identidad iden)
        {
            try
            {
                return Access.GetCIEROpcionesCierre(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the DateTime Access reports, with no default supplied in this layer.
        /// </summary>
        public static DateTime GetCIERUltimaPreauditoria(Identidad iden)
        {
            try
            {
                return Access.GetCIERUltimaPreauditoria(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards iden only.
        /// </summary>
        public static DataTable GetCIERDescuentoHabitaciones(Identidad iden)
        {
            try
            {
                return Access.GetCIERDescuentoHabitaciones(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards iden only.
        /// </summary>
        public static DataTable GetCIERAbonosCombo(Identidad iden)
        {
            try
            {
                return Access.GetCIERAbonosCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The int from Access is handed back as is.
        /// </summary>
        public static int GetCIERVerificarSeguidos(Identidad iden)
        {
            try
            {
                return Access.GetCIERVerificarSeguidos(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// fecha is forwarded, and the table comes back unchanged.
        /// </summary>
        public static DataTable GetHCIERAuditoriasAnteriores(DateTime fecha, Identidad iden)
        {
            try
            {
                return Access.GetHCIERAuditoriasAnteriores(fecha, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_zeje, orden and id_list are ints in that order.
        /// </summary>
        public static DataSet GetHCIERReportes(int id_zeje, int orden, int id_list, Identidad iden)
        {
            try
            {
                return Access.GetHCIERReportes(id_zeje, orden, id_list, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the configuration string for orden directly, without the DataTable indexing that
        /// GetConfigLFAUsuario does.
        /// </summary>
        public static string GetCIERConfiguracionReporte(int orden, Identidad iden)
        {
            try
            {
                return Access.GetCIERConfiguracionReporte(orden, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the int Access maps from fecha_hotelera.
        /// </summary>
        public static int GetZejePorFechaHotelera(DateTime fecha_hotelera, Identidad iden)
        {
            try
            {
                return Access.GetZejePorFechaHotelera(fecha_hotelera, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_zeje selects the detail in Access.
        /// </summary>
        public static DataTable GetHCIERAuditoriasAnterioresDet(int id_zeje, Identidad iden)
        {
            try
            {
                return Access.GetHCIERAuditoriasAnterioresDet(id_zeje, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Histórico de Depositos Adelantados

        /// <summary>
        /// reporte is a bool passed after the filter.
        /// </summary>
        public static DataSet GetHistoricoDepositosAdelantados(HISTDAFiltro elemento, bool reporte, Identidad iden)
        {
            try
            {
                return Access.GetHistoricoDepositosAdelantados(elemento, reporte, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Histórico de Cambios de Divisas

        /// <summary>
        /// reporte is a bool passed after the filter.
        /// </summary>
        public static DataSet GetHistoricoCanjesDivisas(HISTCDFiltro elemento, bool reporte, Identidad iden)
        {
            try
            {
                return Access.GetHistoricoCanjesDivisas(elemento, reporte, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Histórico de Mensajes

        /// <summary>
        /// historicos and eliminados are bools that precede the filter.
        /// </summary>
        public static DataSet GetHistoricoMensajes(int id_face, bool historicos, bool eliminados, MensajeFiltro elemento2, Identidad iden)
        {
            try
            {
                return Access.GetHistoricoMensajes(id_face, historicos, eliminados, elemento2, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region No Shows
        /// <summary>
        /// The date range is forwarded, and a DataSet comes back.
        /// </summary>
        public static DataSet RepNoShows(DateTime fec_ini, DateTime fec_fin, Identidad iden)
        {
            try
            {
                return Access.RepNoShows(fec_ini, fec_fin, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region DynamicComboboxes
        /// <summary>
        /// id_combo is forwarded unchanged.
        /// </summary>
        public static DataTable GetDynamicCombobox(int id_combo, Identidad iden)
        {
            try
            {
                return Access.GetDynamicCombobox(id_combo, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region EmailSender
        /// <summary>
        /// Returns a string from Access without checking its format.
        /// </summary>
        public static string GetCorreoRese(int IdRese, Identidad iden)
        {
            try
            {
                return Access.GetCorreoRese(IdRese, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Room counterpart of GetCorreoRese, also returning Access's string unchecked.
        /// </summary>
        public static string GetCorreoRoom(int IdRoom, Identidad iden)
        {
            try
            {
                return Access.GetCorreoRoom(IdRoom, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// forzar is passed with id_rese.
        /// </summary>
        public static int SendReservas(int id_rese, bool forzar, Identidad iden)
        {
            try
            {
                return Access.SendReservas(id_rese, forzar, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// forzar is passed with id_room.
        /// </summary>
        public static int SendRoomings(int id_room, bool forzar, Identidad iden)
        {
            try
            {
                return Access.SendRoomings(id_room, forzar, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Reservas, Habitaciones y Monedas Incorrectas

        /// <summary>
        /// The ReseHabiIncoFiltro goes to Access unchanged.
        /// </summary>
        public static DataSet AUDReservasHabitacionesIncorrectas(ReseHabiIncoFiltro elemento2, Identidad iden)
        {
            try
            {
                return Access.AUDReservasHabitacionesIncorrectas(elemento2, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Registros sin Perfiles

        /// <summary>
        /// The RegSinPerfFiltro goes to Access unchanged.
        /// </summary>
        public static DataSet RegistrosSinPerfiles(RegSinPerfFiltro elemento2, Identidad iden)
        {
            try
            {
                return Access.RegistrosSinPerfiles(elemento2, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Bitácora MICROS (Front to Back Office)

        /// <summary>
        /// The readers in this region use External and take no Identidad.
        /// </summary>
        public static DataTable GetOperadores()
        {
            try
            {
                return External.GetOperadores();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes no arguments and returns External's table.
        /// </summary>
        public static DataTable GetModulos()
        {
            try
            {
                return External.GetModulos();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_modulo is forwarded to External.GetAplicaciones.
        /// </summary>
        public static DataTable GetAplicaciones(int id_modulo)
        {
            try
            {
                return External.GetAplicaciones(id_modulo);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_modulo is forwarded to External.GetDatos.
        /// </summary>
        public static DataTable GetDatos(int id_modulo)
        {
            try
            {
                return External.GetDatos(id_modulo);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// id_app is forwarded to External.GetOpciones.
        /// </summary>
        public static DataTable GetOpciones(int id_app)
        {
            try
            {
                return External.GetOpciones(id_app);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The Bitacora object is passed whole, and the DataSet comes back untouched.
        /// </summary>
        public static DataSet GetBitacora(Bitacora elemento)
        {
            try
            {
                return External.GetBitacora(elemento);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region TarjetasRegistro
        /// <summary>
        /// modo, elementos and id_facn go to Access in that order.
        /// </summary>
        public static DataSet RepTarjetasRegistro(int modo, string elementos, int id_facn, Identidad iden)
        {
            try
            {
                return Access.RepTarjetasRegistro(modo, elementos, id_facn, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region CheckIntercambio
        /// <summary>
        /// zantes is a bool paired with id_zeje.
        /// </summary>
        public static DataSet RepCheckInter(int id_zeje, bool zantes, Identidad iden)
        {
            try
            {
                return Access.RepCheckInter(id_zeje, zantes, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region ReseRoomDetalle
        /// <summary>
        /// The two entry dates bound the query and are forwarded unchanged.
        /// </summary>
        public static DataTable GetReseRoomAsignacionHabi(DateTime fec_ent_ini, DateTime fec_ent_fin, Identidad iden)
        {
            try
            {
                return Access.GetReseRoomAsignacionHabi(fec_ent_ini, fec_ent_fin, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one ReseRoomDetalle through Access.
        /// </summary>
        public static int PutReseRoomAsignacionHabi(ReseRoomDetalle elemento, Identidad iden)
        {
            try
            {
                return Access.PutReseRoomAsignacionHabi(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Impresoras
        /// <summary>
        /// Returns the printer name string for id_repo exactly as Access gives it.
        /// </summary>
        public static string GetImpresora(int id_repo, Identidad iden)
        {
            try
            {
                return Access.GetImpresora(id_repo, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps the paper size for a report from the first row returned.
        /// </summary>
        public static Papel GetPapeles(int id_repo, Identidad iden)
        {
            try
            {
                // Only the first row is mapped; a report with no paper gives an empty table and
                // the call throws.
                DataTable dt = Access.GetPapeles(id_repo, iden);
                // A new Papel is filled only from the first row, so later rows are ignored.
                Papel elemento = new Papel();
                elemento.id_papel = int.Parse(dt.Rows[0]["id_papel"].ToString());
                elemento.descripcion = dt.Rows[0]["descripcion"].ToString();
                // ancho and largo are ints, so a stored fractional size makes int.Parse throw.
                elemento.ancho = int.Parse(dt.Rows[0]["ancho"].ToString());
                elemento.largo = int.Parse(dt.Rows[0]["largo"].ToString());

                // The object holds only id_papel, descripcion, ancho and largo from the row.
                return elemento;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// External.GetManPapeles is called without iden.
        /// </summary>
        public static DataTable GetManPapeles()
        {
            try
            {
                return External.GetManPapeles();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards iden only.
        /// </summary>
        public static DataTable GetImpresoras(Identidad iden)
        {
            try
            {
                return Access.GetImpresoras(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one Impresora through Access.
        /// </summary>
        public static int PutImpresoras(Impresora elemento, Identidad iden)
        {
            try
            {
                return Access.PutImpresoras(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
