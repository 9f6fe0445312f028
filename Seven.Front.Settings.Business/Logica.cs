/*
 * Exposes the settings back end to the front end as static calls, grouped in regions by entity:
 * currencies, taxes, rooms, contracts, price templates, profiles, printers and more. Most calls
 * pass their arguments to Access, which also takes the caller's Identidad, or to External, which
 * does not, and return the table, data set, count or value unchanged. A smaller group rebuilds one
 * typed object from a result row by parsing each column's text, so a missing row or a bad value
 * reaches the caller as an exception. Connection details come from MainCache and Configuracion
 * keyed by iden.U. The one instance method writes file traces around saving an Excepcion, using
 * two settings read when the object is built.
 */
#region Using Directives
using System;
using System.Data;
using Seven.Front.Settings.Data;
using Seven.Front.Settings.Objects;
using Seven.Front.Settings.Globals;
#endregion

namespace Seven.Front.Settings.Business
{
    /// <summary>
    /// Business-layer facade over the data layer: almost every static member hands its arguments
    /// straight to Access (per-hotel data selected through Identidad) or to External (shared tables
    /// reached without an Identidad). The only work done here is turning single rows into typed
    /// objects and, in the instance logger below, tracing to file.
    /// </summary>
    public class Logica
    {
        #region Configuracion
        /// <summary>
        /// Passes a caller-built query text to the data layer unchanged; nothing here inspects or
        /// limits Consulta.
        /// </summary>
        public static DataTable GetInfo(string Consulta, Identidad iden)
        {
            try
            {
                // The columns of the returned table depend entirely on the query text the caller
                // supplied. Callers must already know the shape of what they asked for, because
                // nothing here renames, checks or converts a column.
                return Access.GetInfo(Consulta, iden);
            }
            catch
            {
                // A bare throw rethrows the same exception with its original stack trace, so these
                // try/catch wrappers change no behaviour. The same holds for every identical
                // catch-and-rethrow block in this class.
                throw;
            }
        }

        /// <summary>
        /// Reads from External, which takes no Identidad, so the result does not depend on which
        /// hotel the caller is working in.
        /// </summary>
        public static DataTable GetComboSevenManMonedas()
        {
            try
            {
                // No argument is passed, so every caller gets the same currency list.
                // GetMonedasCombo further down is different: it reads its list through Access with
                // an Identidad.
                return External.GetSevenManMonedas();
            }
            catch
            {
                throw;
            }
        }
        public static float GetTasaMoneda(int IdMoneda)
        {
            try
            {
                // The float comes straight from External. No rounding is applied and IdMoneda is
                // not checked, so what an unknown id produces is decided by External, not here.
                return External.GetSevenManTasaMonedas(IdMoneda);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Builds a display label from the first row only, e.g. cod_mone "AB" and desc_mone "Text"
        /// give "AB - Text". An unknown IdMoneda yields an empty table, and Rows[0] then throws
        /// IndexOutOfRangeException. A DBNull column prints as an empty string, e.g. "AB - ".
        /// </summary>
        public static string GetMoneda(int IdMoneda)
        {
            try
            {
                // No Identidad is involved, so the label for a given IdMoneda is the same
                // whichever hotel the caller works in.
                DataTable dv = External.GetSevenManMonedasXID(IdMoneda);
                // Both reads use the first row. If the table lacks either column, the DataRow
                // indexer throws ArgumentException before any text is built.
                return dv.Rows[0]["cod_mone"].ToString() + " - " + dv.Rows[0]["desc_mone"].ToString();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Pagina is forwarded unchecked; how pages are sized or numbered is decided in External.
        /// </summary>
        public static DataTable GetLogSheet(DateTime Inicio, DateTime Final, int Pagina, Identidad iden)
        {
            try
            {
                // Inicio and Final are passed in that order and their order is not compared. A
                // Final earlier than Inicio still goes through, and the outcome is left to
                // External.
                return External.GetSevenManLogSheet(Inicio, Final, Pagina, iden);
            }
            catch
            {
                throw;
            }
        }
        public static DataTable GetSevenManIdiomas()
        {
            try
            {
                // The language list comes from the shared External source. GetIdiomasCombo near
                // the end reads a language list through Access for the caller's Identidad, so the
                // two lists can differ.
                return External.GetSevenManIdiomas();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Returns the cached name exactly as stored, trailing spaces included. GetSevenIPMDBName
        /// below returns the same value with those spaces trimmed, so the two can differ for the
        /// same user.
        /// </summary>
        public static string GetNombreDB(Identidad iden)
        {
            // The cache is keyed by iden.U, so callers sharing the same U share the same
            // connection settings.
            Cache mc = MainCache.GetCache(iden.U);
            return mc.SEVEN_IPM_DB;
        }
        public static string GetSevenServer()
        {
            // Configuracion.DBMS takes no key, so the server name is the same for every user. The
            // database name, user, password and ODBC name below change with iden.U.
            return Configuracion.DBMS;
        }
        public static string GetSevenIPMDBName(Identidad iden)
        {
            // The Cache object is fetched on each call and never kept in a field of this class, so
            // a change in MainCache shows up on the next call.
            Cache mc = MainCache.GetCache(iden.U);
            // TrimEnd with only ' ' strips trailing spaces but keeps leading spaces, tabs and
            // other whitespace.
            return mc.SEVEN_IPM_DB.TrimEnd(new char[] { ' ' });
        }
        public static string GetSevenIPMDBUser(Identidad iden)
        {
            Cache mc = MainCache.GetCache(iden.U);
            // Same trailing-space trim as the database name; a null value in the cache would throw
            // NullReferenceException here.
            return mc.DB_USER_IPM.TrimEnd(new char[] { ' ' });
        }
        public static string GetSevenIPMDBPass(Identidad iden)
        {
            Cache mc = MainCache.GetCache(iden.U);
            // The stored password is returned as plain text after the same trailing-space trim.
            return mc.DB_PASS_IPM.TrimEnd(new char[] { ' ' });
        }
        public static string GetSevenIPMODBC(Identidad iden)
        {
            Cache mc = MainCache.GetCache(iden.U);
            // Same trim rule as the other cache getters: a stored "ABC  " comes back as "ABC",
            // while leading padding stays. A null ODBC_IPM throws NullReferenceException.
            return mc.ODBC_IPM.TrimEnd(new char[] { ' ' });
        }
        /// <summary>
        /// The connection string comes from configuration keyed by iden.U, not from MainCache as
        /// the other getters above do.
        /// </summary>
        public static string GetCSSevenIPM(Identidad iden)
        {
            // The key is the same iden.U the cache getters use. The connection string and the
            // MainCache entries are therefore selected by the same user value but come from
            // different stores.
            return Configuracion.CONEXION_MAIN(iden.U);
        }
        /// <summary>
        /// No try/catch here; failures propagate unchanged, exactly as they do through the
        /// rethrowing wrappers.
        /// </summary>
        public static DateTime GetFechaHotelera(Identidad iden)
        {
            // The date comes from Access on its own query. GetConfigFront also reads a
            // fecha_hotelera column, so the two values come from separate reads.
            return Access.GetFechaHotelera(iden);
        }
        public static DataTable GetComboJuegosDatos()
        {
            try
            {
                // No Identidad is passed. The list of data sets is the same for every hotel.
                return External.GetSevenManJuegosDatos();
            }
            catch
            {
                throw;
            }
        }
        public static DataTable GetComboDatos(int IdJuego)
        {
            try
            {
                // IdJuego is forwarded unchecked to External. An id with no entries gives whatever
                // External returns; this layer raises nothing of its own.
                return External.GetSevenManDatos(IdJuego);
            }
            catch
            {
                throw;
            }
        }
        public static string GetConfigEmpresa()
        {
            try
            {
                // Returns External's string unchanged and takes no Identidad, so the entity name
                // does not follow the caller's hotel. The per-company records are read through
                // Access by GetConfigEmpresas further down.
                return External.GetSevenManNombreEntidad();
            }
            catch
            {
                throw;
            }
        }
        public static float GetImpVentas(Identidad iden)
        {
            try
            {
                // The float is taken exactly as Access returns it, with no text parsing here.
                // GetConfiguracion below reaches an ImpuestoVentas value by parsing row text
                // instead.
                return Access.GetConfigEmpresaImpVentas(iden);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Starts from defaults so that an empty result still returns an object. With zero rows the
        /// caller gets Config(1, 0, false) and Captcha is never copied from Memoria.
        /// </summary>
        public static Config GetConfiguracion(Identidad iden)
        {
            try
            {
                Config cfgs = new Config(1, 0, false);

                // Every row overwrites the same object, so with several rows only the last one
                // survives.
                foreach (DataRow rbP in Access.GetConfiguracion(iden).Rows)
                {
                    // A DBNull id becomes "" and throws FormatException. A value beyond the Int32
                    // range throws OverflowException. Either one abandons the whole object.
                    cfgs.IdConfiguracion = Int32.Parse(rbP["IdConfiguracion"].ToString());
                    // float.Parse uses the current culture. ToString on the column also uses it,
                    // so the round trip holds within one culture, but a DBNull value gives "" and
                    // throws FormatException.
                    cfgs.ImpuestoVentas = float.Parse(rbP["ImpuestoVentas"].ToString());
                    // Captcha comes from process memory, not from the row; it is set once per row
                    // only so that it is present whenever any row was read.
                    cfgs.Captcha = Memoria.CAPTCHA;
                }

                // Example: a single row with IdConfiguracion 3 and ImpuestoVentas 12.5, under a
                // culture using '.' as decimal separator, returns an object holding 3, 12.5 and
                // the current Memoria.CAPTCHA.
                return cfgs;
            }
            catch
            {
                throw;
            }
        }
        public static DataTable GetConfiguracionDT(Identidad iden)
        {
            try
            {
                // Same Access query as GetConfiguracion, but the raw table is returned. Callers
                // see every row, not only the last one, and no column is parsed, so no format
                // error can arise in this layer.
                return Access.GetConfiguracion(iden);
            }
            catch
            {
                throw;
            }
        }
        public static int PutConfiguracion(Config elemento, Identidad iden)
        {
            try
            {
                // The object goes to Access exactly as the caller built it. This method does not
                // touch Memoria.CAPTCHA, so a Captcha value on elemento does not change the
                // process-wide value here.
                return Access.PutConfiguracion(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Expects at least one row. An empty table throws IndexOutOfRangeException on Rows[0], and
        /// rows after the first are ignored.
        /// </summary>
        public static ConfigUsuario GetConfiguracionUsuario(Identidad iden)
        {
            try
            {
                ConfigUsuario cfg = new ConfigUsuario();
                // Only one query is made, and every value below is read from its first row.
                DataTable dt = Access.GetConfiguracionUsuario(iden);
                // IdOperador is converted first. An empty or non-numeric value stops the read
                // before any flag is set.
                cfg.IdOperador = Int32.Parse(dt.Rows[0]["IdOperador"].ToString());
                // Boolean.Parse accepts only "True"/"False" (case-insensitive). A bit column
                // prints that way, but DBNull ("") or a numeric "1" throws FormatException.
                cfg.factura = Boolean.Parse(dt.Rows[0]["factura"].ToString());
                // The four overbooking and pre-assignment flags follow the same strict
                // Boolean.Parse rule as factura. The first bad one ends the read.
                cfg.alertar_sobreventa = Boolean.Parse(dt.Rows[0]["alertar_sobreventa"].ToString());
                cfg.calcular_sobreventa_cupos = Boolean.Parse(dt.Rows[0]["calcular_sobreventa_cupos"].ToString());
                cfg.permitir_sobreventa = Boolean.Parse(dt.Rows[0]["permitir_sobreventa"].ToString());
                cfg.permitir_doblepreasignacion = Boolean.Parse(dt.Rows[0]["permitir_doblepreasignacion"].ToString());
                // The printer names are copied as text; a DBNull value becomes an empty string
                // rather than failing.
                cfg.impresora = dt.Rows[0]["impresora"].ToString();
                // The remaining printer fields are copied the same way, with no trim, so padding
                // stored in the database is kept.
                cfg.impresora_cheq = dt.Rows[0]["impresora_cheq"].ToString();
                cfg.impresora_fact = dt.Rows[0]["impresora_fact"].ToString();
                cfg.impresora_rec = dt.Rows[0]["impresora_rec"].ToString();
                // Any ConfigUsuario member not assigned above keeps the value its parameterless
                // constructor gave it.
                return cfg;
            }
            catch
            {
                throw;
            }
        }
        public static int PutConfiguracionUsuario(ConfigUsuario elemento, Identidad iden)
        {
            try
            {
                // The object is passed as it is. Nothing here reverses the text conversions done
                // by GetConfiguracionUsuario, so how the fields are stored is up to Access.
                return Access.PutConfiguracionUsuario(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        // Loggers
        private readonly string PATCH_TRACE = System.Configuration.ConfigurationManager.AppSettings["log_patch"];
        /// <summary>
        /// Both settings are read each time a Logica instance is created. A missing EnableTrace key
        /// makes Convert.ToBoolean(null) return false, while a non-boolean value throws
        /// FormatException during construction.
        /// </summary>
        private readonly bool TRACE_STATUS = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["EnableTrace"]);

        /// <summary>
        /// The only instance member in the class, so a Logica object must be created to use it. The
        /// order of steps is fixed: header line, INICIO trace, save the error, then in finally the
        /// FIN trace. The FIN trace is written on success and on failure alike.
        /// </summary>
        public void DataBaseLogError(Excepcion xExcepcion)
        {
            // GetCurrentMethod always describes this method itself, so every trace is labelled
            // DataBaseLogError / Logica rather than with the method where the error arose.
            string Metodo = System.Reflection.MethodBase.GetCurrentMethod().Name;
            string Clase = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
            // Module.Name is the file name of the module that contains this method, such as an
            // assembly file name, not a full path.
            string Modulo = System.Reflection.MethodBase.GetCurrentMethod().Module.Name;

            //Inicializar un fichero para el seguimiento de losprocesos paso a paso.
            LogGenie.LogIntoFile(MssgTrace.Trace_Fist_Line, PATCH_TRACE, TRACE_STATUS);

            // MssgTrace.Trace_Message must take placeholders {0} to {4} in the order date, module,
            // class, method, text; fewer placeholders would throw FormatException here.
            String TraceString = String.Format(MssgTrace.Trace_Message
                , DateTime.Now
                , Modulo
                , Clase
                , Metodo
                , String.Format("INICIO -> Parametros:[{0}]",
                                ObjectGenie.ObjectToString(xExcepcion)));
            // PATCH_TRACE and TRACE_STATUS go with every LogIntoFile call. How LogGenie uses the
            // path and the flag is left to LogGenie.
            LogGenie.LogIntoFile(TraceString, PATCH_TRACE, TRACE_STATUS);

            try
            {
                // The return inside try still runs the finally block, so the FIN line is written
                // after a successful save.
                LogGenie.ErrorLogSave(xExcepcion);
                return;
            }
            catch (Exception ex)
            {
                // Here the exception object itself fills the last placeholder, so its ToString,
                // including the stack trace, goes into the trace text.
                TraceString = String.Format(MssgTrace.Trace_Message
                   , DateTime.Now
                   , Modulo
                   , Clase
                   , Metodo
                   , ex);
                // The failure is logged through a second ErrorLogSave overload before the rethrow.
                // If that call throws too, the file trace on the next line is skipped and the
                // newer exception replaces the original one.
                LogGenie.ErrorLogSave(ex.Message, 16, TraceString, System.Diagnostics.TraceEventType.Error);
                // The same TraceString that went to ErrorLogSave is written to the trace file, so
                // both records carry the full exception text.
                LogGenie.LogIntoFile(TraceString, PATCH_TRACE, TRACE_STATUS);
                // After the failure is logged, the save error still reaches the caller; the
                // finally block runs before it leaves.
                throw;
            }
            finally
            {
                // DateTime.Now is taken again when the finally block runs. The gap between the
                // INICIO and FIN timestamps therefore spans the save attempt, including any
                // failure handling.
                TraceString = String.Format(MssgTrace.Trace_Message
                    , DateTime.Now
                    , Modulo
                    , Clase
                    , Metodo
                    , String.Format("FIN -> Parametros:[{0}]",
                                   ObjectGenie.ObjectToString(xExcepcion)));
                // If this write throws inside finally, its exception replaces whatever was leaving
                // the try or catch block, and the caller never sees the original save error.
                LogGenie.LogIntoFile(TraceString, PATCH_TRACE, TRACE_STATUS);
            }
        }

        #endregion

        #region Accordion
        /// <summary>
        /// In mode 0 the generator gets only the user's menu rows plus an empty table. In any other
        /// mode it gets the full list (requested with user id 0) and the user's own rows,
        /// presumably so the two can be compared. Each non-zero call therefore queries the data
        /// layer twice.
        /// </summary>
        public static string GetAccordion(Int32 Modo, Int32 IdUsuario, String LangCode, Identidad iden)
        {
            try
            {
                string cadena;
                // Modo is only compared with 0. Every other value, negative ones included, takes
                // the branch that makes two queries.
                if (Modo == 0)
                {
                    // A new empty DataTable is passed instead of null, so Generar always receives
                    // a table object as its third argument.
                    cadena = Accordion.Generar(Modo, Access.GetAccordion(IdUsuario, LangCode, iden), new DataTable());
                }
                else
                {
                    // Argument order matters to Generar. The list fetched with user id 0 goes
                    // second and the user's own rows go third, which is the reverse of the slot
                    // the user's rows take in the mode-0 call.
                    cadena = Accordion.Generar(Modo, Access.GetAccordion(0, LangCode, iden), Access.GetAccordion(IdUsuario, LangCode, iden));
                }
                return cadena;
            }
            catch
            {
                throw;
            }
        }
        public static DataTable GetMenu(Int32 Modo, Int32 IdUsuario, String LangCode, Identidad iden)
        {
            try
            {
                DataTable cadena;
                // Modo is tested, but both branches below make the same Access.GetAccordion call
                // with IdUsuario, so the table is identical for any mode. Unlike GetAccordion
                // above, no call with user id 0 is made.
                if (Modo == 0)
                {
                    cadena = Access.GetAccordion(IdUsuario, LangCode, iden);
                }
                else
                {
                    cadena = Access.GetAccordion(IdUsuario, LangCode, iden);
                }
                return cadena;
            }
            catch
            {
                throw;
            }
        }
        public static Int32 PutAccordionUser(Int32 IdUsuario, Int32 IdOpcion, Int32 Orden, Int32 Activar, Identidad iden)
        {
            try
            {
                // Orden and Activar are plain Int32 values passed through with IdUsuario and
                // IdOpcion. Any range check on them happens in Access, not here.
                return Access.PutAccordionUser(IdUsuario, IdOpcion, Orden, Activar, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Monedas

        /// <summary>
        /// Modo and Elementos are passed through uninterpreted; their meaning belongs to Access.
        /// The same applies to every Get*(Modo, elemento, Elementos, iden) method in this class.
        /// </summary>
        public static DataTable GetMonedas(Int32 Modo, Moneda elemento, String Elementos, Identidad iden)
        {
            try
            {
                return Access.GetMonedas(Modo, elemento, Elementos, iden);
            }
            catch
            {
                throw;
            };
        }

        public static DataTable GetMonedasCombo(Identidad iden)
        {
            try
            {
                // This is the per-hotel currency list through Access. It differs from
                // GetComboSevenManMonedas, which reads External without an Identidad.
                return Access.GetMonedasCombo(iden);
            }
            catch
            {
                throw;
            };
        }

        public static DataTable GetMonedasXServFacturacionCombo(int id_con0, Identidad iden)
        {
            try
            {
                // id_con0 narrows the currency list for one billing service. Whether that id
                // exists is not checked here.
                return Access.GetMonedasXServFacturacionCombo(id_con0, iden);
            }
            catch
            {
                throw;
            }
        }
        public static DataTable GetMonedasEmpresa(Identidad iden)
        {
            try
            {
                // No company id is passed, so the selection rests entirely on what Access derives
                // from iden.
                return Access.GetMonedasEmpresa(iden);
            }
            catch
            {
                throw;
            };
        }
        
        public static DataTable GetMonedasServFactNoCargo(Identidad iden)
        {
            try
            {
                // The data-layer method is named GetMonedaServFactNoCargo, with singular Moneda. A
                // search for the plural name will not reach it.
                return Access.GetMonedaServFactNoCargo(iden);
            }
            catch
            {
                throw;
            }
        }
        

        /// <summary>
        /// empresa, con0_da and con0_pt are forwarded as they are, with no checks in this layer.
        /// </summary>
        public static Int32 PutMonedas(Moneda elemento, string empresa, int con0_da, int con0_pt, Identidad iden)
        {
            try
            {
                return Access.PutMonedas(elemento, empresa, con0_da, con0_pt, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region ConfigFront

        /// <summary>
        /// The long constructor call provides a fallback for every field, so an empty result
        /// returns these defaults. For example tiempo_sesion falls back to 60 and the
        /// first-day/last-day pair is given as 1 and 365. Dates fall back to today.
        /// </summary>
        public static ConfigFront GetConfigFront(Identidad iden)
        {
            try
            {
                // Arguments must follow the ConfigFront constructor's parameter order exactly.
                // Inserting a parameter there shifts every later default to the wrong field.
                ConfigFront elemento = new ConfigFront(0, 0, 1, 0, 1, 0, 0, "", "", 0, true, DateTime.Today, DateTime.Today
                    , true, false, false, false, false, false, false, false, false, false, 0, 0, 0, false, 3
                    , "G", false, true, 0, 1, true, false, 1, 365, 1, "DG", "DA", 1
                    , false, true, "", false, 255, 1, false, 1, false, false
                    , (Int16)0, (Int16)0, (Int16)0, false, false, "", 0, 0, 0, 0, 0, "", false, false, false, 60, "", "", "", "", false);
                // Every row overwrites the same object, so only the last row's values survive.
                foreach (DataRow Fila in Access.GetConfigFront(iden).Rows)
                {
                    // id_tabl, id_cuenta and id_mone are converted strictly. A DBNull in any of
                    // them fails the read before the guarded counters are reached.
                    elemento.id_tabl = Int32.Parse(Fila["id_tabl"].ToString());
                    elemento.id_cuenta = Int32.Parse(Fila["id_cuenta"].ToString());
                    elemento.id_mone = Int32.Parse(Fila["id_mone"].ToString());
                    // consec_fact, consec_no_factura and consec_nota become 0 when missing or
                    // unparsable. consec_cheque, and most of the fields below, have no such guard
                    // and make the whole read fail.
                    try
                    {
                        // Example: consec_fact "120" stores 120, while a DBNull gives "",
                        // Int32.Parse throws, and the catch stores 0.
                        elemento.consec_fact = Int32.Parse(Fila["consec_fact"].ToString());
                    }
                    catch (Exception)
                    {
                        elemento.consec_fact = 0;
                    }
                    // Unguarded: a DBNull or non-numeric consec_cheque throws FormatException,
                    // which reaches the caller and discards the defaults.
                    elemento.consec_cheque = Int32.Parse(Fila["consec_cheque"].ToString());
                    // consec_no_factura has the same fallback to 0 as consec_fact.
                    try
                    {
                        elemento.consec_no_factura = Int32.Parse(Fila["consec_no_factura"].ToString());
                    }
                    catch (Exception)
                    {
                        elemento.consec_no_factura = 0;
                    }
                    try
                    {
                        elemento.consec_nota = Int32.Parse(Fila["consec_nota"].ToString());
                    }
                    catch (Exception)
                    {
                        elemento.consec_nota = 0;
                    }

                    // The two prefixes are copied as text with no trim. DBNull becomes "" rather
                    // than an error.
                    elemento.prefijo_fact = Fila["prefijo_fact"].ToString();
                    elemento.prefijo_no_fact = Fila["prefijo_no_fact"].ToString();
                    // id_cuenta_cc is strict again. Only the three counters above and the block
                    // starting at auto_prorroga are guarded.
                    elemento.id_cuenta_cc = Int32.Parse(Fila["id_cuenta_cc"].ToString());
                    // impu_diario starts a long run of strict conversions. A failure in any of
                    // them discards the whole object, including the defaults built above.
                    elemento.impu_diario = Boolean.Parse(Fila["impu_diario"].ToString());
                    // DateTime.Parse uses the current culture; this is consistent with ToString on
                    // the same machine, but a DBNull value throws.
                    elemento.fecha_ult_cierre = DateTime.Parse(Fila["fecha_ult_cierre"].ToString());
                    // This is the stored fecha_hotelera column. GetFechaHotelera near the top asks
                    // Access for the date through a separate call.
                    elemento.fecha_hotelera = DateTime.Parse(Fila["fecha_hotelera"].ToString());
                    elemento.acceso_operacional = Boolean.Parse(Fila["acceso_operacional"].ToString());
                    elemento.prod_fag_1dia = Boolean.Parse(Fila["prod_fag_1dia"].ToString());
                    elemento.nrofact_ext = Boolean.Parse(Fila["nrofact_ext"].ToString());
                    elemento.boleta_factura = Boolean.Parse(Fila["boleta_factura"].ToString());
                    elemento.dega_nu_show = Boolean.Parse(Fila["dega_nu_show"].ToString());
                    elemento.dega_caduco = Boolean.Parse(Fila["dega_caduco"].ToString());
                    elemento.recibo_paid_out = Boolean.Parse(Fila["recibo_paid_out"].ToString());
                    elemento.recibo_dega = Boolean.Parse(Fila["recibo_dega"].ToString());
                    elemento.recibo_cange = Boolean.Parse(Fila["recibo_cange"].ToString());
                    elemento.lina_cfag = Boolean.Parse(Fila["lina_cfag"].ToString());
                    // consec_reserva and consec_rooming have no fallback, unlike consec_fact, so a
                    // null value here fails the whole read.
                    elemento.consec_reserva = Int32.Parse(Fila["consec_reserva"].ToString());
                    elemento.default_nac = Int32.Parse(Fila["default_nac"].ToString());
                    elemento.consec_rooming = Int32.Parse(Fila["consec_rooming"].ToString());
                    elemento.imprimir_res_conf = Boolean.Parse(Fila["imprimir_res_conf"].ToString());
                    // Int32.Parse with default number styles accepts no decimal point, so a value
                    // such as "5.0" throws FormatException.
                    elemento.max_cheques = Int32.Parse(Fila["max_cheques"].ToString());
                    // libro is plain text and takes DBNull as an empty string.
                    elemento.libro = Fila["libro"].ToString();
                    elemento.asto_automatico = Boolean.Parse(Fila["asto_automatico"].ToString());
                    elemento.mantenimiento = Boolean.Parse(Fila["mantenimiento"].ToString());
                    // id_ralo is stored as a number only. Nothing here checks it against the rows
                    // GetRegimenesAlojamiento reads.
                    elemento.id_ralo = Int32.Parse(Fila["id_ralo"].ToString());
                    elemento.numero_tcf = Int32.Parse(Fila["numero_tcf"].ToString());
                    elemento.procesa_llamada = Boolean.Parse(Fila["procesa_llamada"].ToString());
                    elemento.integra_asiento = Boolean.Parse(Fila["integra_asiento"].ToString());
                    // consec_cierre and dias_cierre are strict. GetConfigCierre further down reads
                    // its own dias_cierre column through a separate query.
                    elemento.consec_cierre = Int32.Parse(Fila["consec_cierre"].ToString());
                    elemento.dias_cierre = Int32.Parse(Fila["dias_cierre"].ToString());
                    elemento.consec_dega = Int32.Parse(Fila["consec_dega"].ToString());
                    elemento.prefijo_dega = Fila["prefijo_dega"].ToString();
                    elemento.prefijo_dapt = Fila["prefijo_dapt"].ToString();
                    elemento.consec_dapt = Int32.Parse(Fila["consec_dapt"].ToString());
                    elemento.recibo_dapt = Boolean.Parse(Fila["recibo_dapt"].ToString());
                    elemento.impr_cierre = Boolean.Parse(Fila["impr_cierre"].ToString());
                    // prt_name is copied as text. GetConfigCierre also reads a prt_name column, so
                    // the two readers can be compared when tracing a printer value.
                    elemento.prt_name = Fila["prt_name"].ToString();
                    elemento.limpia_sucia = Boolean.Parse(Fila["limpia_sucia"].ToString());
                    // lineas_facturas and copias_factura are Int32 conversions, and a DBNull in
                    // either one fails the read.
                    elemento.lineas_facturas = Int32.Parse(Fila["lineas_facturas"].ToString());
                    elemento.copias_factura = Int32.Parse(Fila["copias_factura"].ToString());
                    elemento.tarjeta_registro = Boolean.Parse(Fila["tarjeta_registro"].ToString());
                    elemento.consec_cdivisa = Int32.Parse(Fila["consec_cdivisa"].ToString());
                    elemento.dia_in_out = Boolean.Parse(Fila["dia_in_out"].ToString());
                    // cerrando is converted like the other flags. This method only stores it and
                    // takes no action on its value.
                    elemento.cerrando = Boolean.Parse(Fila["cerrando"].ToString());
                    // Int16.Parse throws OverflowException for values outside -32768..32767, and
                    // FormatException for DBNull.
                    elemento.cheque_factura = Int16.Parse(Fila["cheque_factura"].ToString());
                    // contabil and pventa go through the same Int16 conversion as cheque_factura,
                    // matching the (Int16)0 defaults passed to the constructor.
                    elemento.contabil = Int16.Parse(Fila["contabil"].ToString());
                    elemento.pventa = Int16.Parse(Fila["pventa"].ToString());
                    // rese_precio_medio is the last strict field before the guarded block.
                    elemento.rese_precio_medio = Boolean.Parse(Fila["rese_precio_medio"].ToString());
                    // From here on, a missing column (ArgumentException from the indexer) or a bad
                    // value falls back to false, "", 0 or 60 instead of failing the read. This
                    // lets rows from tables without these columns still load.
                    try
                    {
                        // Example: a row with no auto_prorroga column makes the indexer throw
                        // ArgumentException. The catch then stores false and reading goes on with
                        // DirBK.
                        elemento.auto_prorroga = Boolean.Parse(Fila["auto_prorroga"].ToString());
                    }
                    catch (Exception)
                    {
                        elemento.auto_prorroga = false;
                    }
                    try
                    {
                        // Here the try matters only when the column is missing, because a DBNull
                        // value already turns into "" through ToString without throwing.
                        elemento.DirBK = Fila["DirBK"].ToString();
                    }
                    catch (Exception)
                    {
                        elemento.DirBK = "";
                    }

                    try
                    {
                        // id_multabl, teldestino, telorigen, chadestino and chaorigen each fall
                        // back to 0 on any failure. A stored 0 therefore cannot be told apart from
                        // a missing column.
                        elemento.id_multabl = Int32.Parse(Fila["id_multabl"].ToString());
                    }
                    catch (Exception)
                    {
                        elemento.id_multabl = 0;

                    }
                    try
                    {
                        elemento.teldestino = Int32.Parse(Fila["teldestino"].ToString());
                    }
                    catch (Exception)
                    {
                        elemento.teldestino = 0;
                    }
                    try
                    {
                        elemento.telorigen = Int32.Parse(Fila["telorigen"].ToString());
                    }
                    catch (Exception)
                    {
                        elemento.telorigen = 0;
                    }
                    try
                    {
                        elemento.chadestino = Int32.Parse(Fila["chadestino"].ToString());
                    }
                    catch (Exception)
                    {
                        elemento.chadestino = 0;
                    }
                    try
                    {
                        elemento.chaorigen = Int32.Parse(Fila["chaorigen"].ToString());
                    }
                    catch (Exception)
                    {
                        elemento.chaorigen = 0;
                    }
                    // The empty catch leaves cier_password at the value the constructor gave it
                    // whenever the column is missing or PassED throws.
                    try
                    {
                        elemento.cier_password = Seguridad.PassED(Fila["cier_password"].ToString());
                    }
                    catch
                    {
                    }
                    try
                    {
                        // The three tarj_reg_1lin flags fall back to false independently, so one
                        // missing column does not affect the others.
                        elemento.tarj_reg_1lin = Boolean.Parse(Fila["tarj_reg_1lin"].ToString());
                    }
                    catch (Exception)
                    {
                        elemento.tarj_reg_1lin = false;
                    }
                    try
                    {
                        elemento.tarj_reg_1lin_rese = Boolean.Parse(Fila["tarj_reg_1lin_rese"].ToString());
                    }
                    catch (Exception)
                    {
                        elemento.tarj_reg_1lin_rese = false;
                    }
                    try
                    {
                        elemento.tarj_reg_1lin_room = Boolean.Parse(Fila["tarj_reg_1lin_room"].ToString());
                    }
                    catch (Exception)
                    {
                        elemento.tarj_reg_1lin_room = false;
                    }
                    // Falls back to 60 on a missing or bad value, matching the constructor
                    // default.
                    try
                    {
                        // Example: "30" stores 30, while an absent column stores 60, the same
                        // value an empty result set leaves from the constructor.
                        elemento.tiempo_sesion = Int32.Parse(Fila["tiempo_sesion"].ToString());
                    }
                    catch (Exception)
                    {
                        elemento.tiempo_sesion = 60;
                    }
                    // Unguarded again: if any of these columns is absent from the row, the indexer
                    // throws and the whole read fails.
                    elemento.impresora_sys = Fila["impresora_sys"].ToString();
                    elemento.impresora_sys_cheq = Fila["impresora_sys_cheq"].ToString();
                    elemento.impresora_sys_fact = Fila["impresora_sys_fact"].ToString();
                    elemento.impresora_sys_rec = Fila["impresora_sys_rec"].ToString();
                    // Unguarded Boolean.Parse; DBNull here fails the whole read even though the
                    // fields above it loaded.
                    elemento.impresion_dir_fact = Boolean.Parse(Fila["impresion_dir_fact"].ToString());
                }
                // With several rows, strict fields keep the last row's values. A guarded field
                // that failed on the last row takes its fallback, not an earlier row's value.
                // cier_password is the exception: its empty catch keeps the previous row's result.
                return elemento;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Reads the stored settings fresh and passes them beside the new values, presumably so
        /// that Access can compare old and new. A failure in that read prevents the write, and each
        /// save costs one extra query.
        /// </summary>
        public static Int32 PutConfigFront(ConfigFront elemento, Identidad iden)
        {
            try
            {
                // C# evaluates arguments before the call, so GetConfigFront runs to completion
                // before Access.PutConfigFront starts. The stored state is therefore read before
                // anything is written.
                return Access.PutConfigFront(elemento, GetConfigFront(iden), iden);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Same old-versus-new pattern as PutConfigFront, but sent to a different data-layer call.
        /// </summary>
        public static Int32 PutConfigFrontMH(ConfigFront elemento, Identidad iden)
        {
            try
            {
                return Access.PutConfigFrontMH(elemento, GetConfigFront(iden), iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Nacionalidad

        public static DataTable GetNacionalidades(Int32 Modo, Nacionalidad elemento, String Elementos, Identidad iden)
        {
            try
            {
                return Access.GetNacionalidades(Modo, elemento, Elementos, iden);
            }
            catch
            {
                throw;
            };
        }

        public static DataTable GetNacionalidadesCombo(Identidad iden)
        {
            try
            {
                // Combo lists take only iden, with no Modo, filter object or Elementos, so any
                // narrowing is fixed inside Access.
                return Access.GetNacionalidadesCombo(iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutNacionalidades(Nacionalidad elemento, Identidad iden)
        {
            try
            {
                // The Int32 from Access is returned unchanged, here and in every Put* method of
                // this class. This layer gives it no meaning.
                return Access.PutNacionalidades(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region UsoHabitacion
        
        public static DataTable GetRegAlojCombo(Identidad iden)
        {
            try
            {
                // This combo forwards to Access.GetRegAlojCombo. GetRegimenesAlojamientoCombo
                // further down forwards to a separate Access method, so the two lists can differ.
                return Access.GetRegAlojCombo(iden);
            }
            catch
            {
                throw;
            };
        }
        #endregion

        #region ConceptoCargo


        public static DataTable GetConcCargoCombo(Identidad iden)
        {
            try
            {
                // The table returned is the one Access built, with no column reshaping in this
                // layer.
                return Access.GetConcCargoCombo(iden);
            }
            catch
            {
                throw;
            };
        }
        #endregion

        #region ConceptoProduccion

        public static DataTable GetConcProd(Int32 Modo, ConProd elemento, String Elementos, Identidad iden)
        {
            try
            {
                return Access.GetConcProd(Modo, elemento, Elementos, iden);
            }
            catch
            {
                throw;
            };
        }

        public static DataTable GetConcProdMoneda(Int32 IdCon1, Identidad iden)
        {
            try
            {
                // IdCon1 is forwarded unchanged as the only key for the per-currency rows.
                return Access.GetConcProdMoneda(IdCon1, iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutConcProd(ConProd elemento, Identidad iden)
        {
            try
            {
                // PutConcProd and PutConcProdMoneda are separate calls. Nothing here groups them
                // into one transaction, so a caller saving both can end up with only the first
                // saved if the second throws.
                return Access.PutConcProd(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 PutConcProdMoneda(ConProdMoneda elemento, Identidad iden)
        {
            try
            {
                return Access.PutConcProdMoneda(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetConcProdCombo(Identidad iden)
        {
            try
            {
                return Access.GetConcProdCombo(iden);
            }
            catch
            {
                throw;
            };
        }

        public static DataTable GetCuentasFrontCombo(Identidad iden)
        {
            try
            {
                // The combo forwards to Access.GetCuentasFront, whose name has no Combo suffix.
                return Access.GetCuentasFront(iden);
            }
            catch
            {
                throw;
            };
        }

        #endregion

        #region Impuesto

        public static DataTable GetImpuestos(Int32 Modo, Impuesto elemento, String Elementos, Identidad iden)
        {
            try
            {
                return Access.GetImpuestos(Modo, elemento, Elementos, iden);
            }
            catch
            {
                throw;
            };
        }

        public static DataTable GetImpuestosCombo(Identidad iden)
        {
            try
            {
                return Access.GetImpuestosCombo(iden);
            }
            catch
            {
                throw;
            };
        }
        
        public static DataTable GetImpuestosMoneda(Int32 IdImpu, Identidad iden)
        {
            try
            {
                // IdImpu is the only key for the per-currency tax rows and is not checked here.
                return Access.GetImpuestosMoneda(IdImpu, iden);
            }
            catch
            {
                throw;
            };
        }
       

        public static Int32 PutImpuestos(Impuesto elemento, Identidad iden)
        {
            try
            {
                // As with production concepts, the tax and its currency rows are saved through
                // separate Put calls, and no transaction spans them in this layer.
                return Access.PutImpuestos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 PutImpuestosMoneda(ImpuestoMoneda elemento, Identidad iden)
        {
            try
            {
                return Access.PutImpuestosMoneda(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region GrupoProduccion

        public static DataTable GetGruposProduccion(Int32 Modo, GrupoProd elemento, String Elementos, Identidad iden)
        {
            try
            {
                return Access.GetGruposProduccion(Modo, elemento, Elementos, iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutGruposProduccion(GrupoProd elemento, Identidad iden)
        {
            try
            {
                // The GrupoProd object reaches Access without any field being filled in or
                // checked.
                return Access.PutGruposProduccion(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetGruposProduccionCombo(Identidad iden)
        {
            try
            {
                return Access.GetGruposProduccionCombo(iden);
            }
            catch
            {
                throw;
            };
        }

        #endregion

        #region Empresa

        public static DataTable GetEmpresas(Int32 Modo, Empresa elemento, String Elementos, Identidad iden)
        {
            try
            {
                return Access.GetEmpresas(Modo, elemento, Elementos, iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutEmpresas(Empresa elemento, Identidad iden)
        {
            try
            {
                return Access.PutEmpresas(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetEmpresasCombo(Identidad iden)
        {
            try
            {
                // A separate GetAccEmpresasCombo exists under Configuracion Empresas and calls a
                // different Access method, so two company combos are available.
                return Access.GetEmpresasCombo(iden);
            }
            catch
            {
                throw;
            };
        }
        #endregion

        #region Mercado

        public static DataTable GetMercados(Int32 Modo, Mercado elemento, String Elementos, Identidad iden)
        {
            try
            {
                return Access.GetMercados(Modo, elemento, Elementos, iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutMercados(Mercado elemento, Identidad iden)
        {
            try
            {
                // The Mercado object reaches Access unchanged.
                return Access.PutMercados(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetMercadosCombo(Identidad iden)
        {
            try
            {
                return Access.GetMercadosCombo(iden);
            }
            catch
            {
                throw;
            };
        }

        #endregion

        #region Descuento

        public static DataTable GetDescuentos(Int32 Modo, Descuento elemento, String Elementos, Identidad iden)
        {
            try
            {
                return Access.GetDescuentos(Modo, elemento, Elementos, iden);
            }
            catch
            {
                throw;
            };
        }

        public static DataTable GetDescuentosCombo(Identidad iden)
        {
            try
            {
                // This overload takes no Modo. The one below forwards Modo to another Access
                // overload, and which rows each returns is decided there.
                return Access.GetDescuentosCombo(iden);
            }
            catch
            {
                throw;
            };
        }

        public static DataTable GetDescuentosCombo(Int32 Modo, Identidad iden)
        {
            try
            {
                return Access.GetDescuentosCombo(Modo, iden);
            }
            catch
            {
                throw;
            };
        }

        public static DataTable GetDescuentosTipoFoliosCombo(Identidad iden)
        {
            try
            {
                // Discounts by folio type come from their own Access call, separate from both
                // GetDescuentosCombo overloads.
                return Access.GetDescuentosTipoFoliosCombo(iden);
            }
            catch
            {
                throw;
            };
        }
        
        
        public static DataTable GetDescuentosServFactCombo(Identidad iden)
        {
            try
            {
                return Access.GetDescuentosServFactCombo(iden);
            }
            catch
            {
                throw;
            }
        }
        

        public static DataTable GetDescuentosMoneda(Int32 IdDcto, Identidad iden)
        {
            try
            {
                // IdDcto is forwarded as the only key for the per-currency discount rows.
                return Access.GetDescuentosMoneda(IdDcto, iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutDescuentos(Descuento elemento, Identidad iden)
        {
            try
            {
                return Access.PutDescuentos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 PutDescuentosMoneda(DescuentoMoneda elemento, Identidad iden)
        {
            try
            {
                // The discount and its per-currency rows are saved through separate calls, as with
                // taxes.
                return Access.PutDescuentosMoneda(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region ServFact (Servicios de Facturación)

        public static DataTable GetServFact(Int32 Modo, ServFact elemento, String Elementos, Identidad iden)
        {
            try
            {
                return Access.GetServFact(Modo, elemento, Elementos, iden);
            }
            catch
            {
                throw;
            };
        }

        public static DataTable GetServFactMoneda(Int32 IdImpu, Identidad iden)
        {
            try
            {
                // The value passed as IdImpu is the only key that Access.GetServFactMoneda
                // receives. The parameter name is kept as declared.
                return Access.GetServFactMoneda(IdImpu, iden);
            }
            catch
            {
                throw;
            };
        }

        
        public static DataTable GetServFactMonedasImpuesto(Int32 IdPre0, Identidad iden)
        {
            try
            {
                // IdPre0 is the only key forwarded for the per-currency tax rows of a service.
                return Access.GetServFactMonedasImpuesto(IdPre0, iden);
            }
            catch
            {
                throw;
            };
        }

        public static DataTable GetServFactDescuento(Int32 IdCon0, Identidad iden)
        {
            try
            {
                // IdCon0 is the only key forwarded for a service's discount rows.
                return Access.GetServFactDescuento(IdCon0, iden);
            }
            catch
            {
                throw;
            };
        }
        

        public static Int32 PutServFact(ServFact elemento, Identidad iden)
        {
            try
            {
                return Access.PutServFact(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 PutServFactMoneda(ServFactMoneda elemento, Identidad iden)
        {
            try
            {
                return Access.PutServFactMoneda(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        

        public static Int32 PutServFactMonedasImpuesto(ServFactMoneImpuesto elemento, Identidad iden)
        {
            try
            {
                return Access.PutServFactMonedasImpuesto(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 PutServFactDescuento(ServFactDescuento elemento, string LangCode, Identidad iden)
        {
            try
            {
                // This is the only Put in the region that also takes a LangCode, which goes
                // between the object and iden.
                return Access.PutServFactDescuento(elemento, LangCode, iden);
            }
            catch
            {
                throw;
            }
        }
        

        public static DataTable GetServFactCombo(Identidad iden)
        {
            try
            {
                return Access.GetServFactCombo(iden);
            }
            catch
            {
                throw;
            };
        }

        #endregion

        #region Habitacion

        /// <summary>
        /// An unknown IdHabi returns a default Habitacion rather than throwing, because the loop
        /// simply does not run. With several rows the last one wins.
        /// </summary>
        public static Habitacion GetHabitacion(Int32 IdHabi, Identidad iden)
        {
            try
            {
                // The parameterless constructor supplies every value returned when no row matches.
                Habitacion hbs = new Habitacion();

                foreach (DataRow rbP in Access.GetHabitacion(IdHabi, iden).Rows)
                {
                    // id_habi, id_thab and the limpia and eliminado flags are strict. A DBNull in
                    // any of them ends the read with an exception.
                    hbs.id_habi = Int32.Parse(rbP["id_habi"].ToString());
                    hbs.id_thab = Int32.Parse(rbP["id_thab"].ToString());
                    // habitacion and grupo are text, so DBNull becomes "" for them.
                    hbs.habitacion = rbP["habitacion"].ToString();
                    hbs.limpia = Boolean.Parse(rbP["limpia"].ToString());
                    hbs.grupo = rbP["grupo"].ToString();
                    hbs.eliminado = Boolean.Parse(rbP["eliminado"].ToString());
                    // id_ctgt becomes 0 when the column is missing or holds no number; every other
                    // field here fails the read instead.
                    try
                    {
                        hbs.id_ctgt = Int32.Parse(rbP["id_ctgt"].ToString());
                    }
                    catch
                    {
                        hbs.id_ctgt = 0;
                    }
                }
                return hbs;
            }
            catch
            {
                throw;
            }
        }
        public static DataTable GetHabitaciones(Int32 Modo, Habitacion elemento, String Elementos, Identidad iden)
        {
            try
            {
                return Access.GetHabitaciones(Modo, elemento, Elementos, iden);
            }
            catch
            {
                throw;
            };
        }
        /// <summary>
        /// Both the edited and the original room are passed, so callers must supply the previous
        /// state as well as the new one.
        /// </summary>
        public static Int32 PutHabitaciones(Habitacion elemento, Habitacion original, Identidad iden)
        {
            try
            {
                return Access.PutHabitaciones(elemento, original, iden);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region HabitacionCaracteristica

        public static DataTable GetHabitacionesCaracteristicas(Int32 IdHabi, Identidad iden)
        {
            try
            {
                // Reads the feature rows of one room by IdHabi. The Put below saves one
                // HabitacionCaract object per call.
                return Access.GetHabitacionesCaracteristicas(IdHabi, iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutHabitacionesCaracteristicas(HabitacionCaract elemento, Identidad iden)
        {
            try
            {
                return Access.PutHabitacionesCaracteristicas(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region TipoHabitacion

        public static DataTable GetTipoHabitaciones(Int32 Modo, TipoHabitacion elemento, String Elementos, Identidad iden)
        {
            try
            {
                return Access.GetTipoHabitaciones(Modo, elemento, Elementos, iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutTipoHabitaciones(TipoHabitacion elemento, Identidad iden)
        {
            try
            {
                // The TipoHabitacion object reaches Access unchanged.
                return Access.PutTipoHabitaciones(elemento, iden);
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
                return Access.GetTipoHabitacionesCombo(iden);
            }
            catch
            {
                throw;
            };
        }

        #endregion
        
        #region UsoHabitacion
        public static DataTable GetUsoHabitaciones(Int32 Modo, UsoHabitacion elemento, String Elementos, Identidad iden)
        {
            try
            {
                // This region shares its name with the earlier one that holds GetRegAlojCombo.
                // Regions are editor labels only and have no effect on the compiled code.
                return Access.GetUsoHabitaciones(Modo, elemento, Elementos, iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutUsoHabitaciones(UsoHabitacion elemento, Identidad iden)
        {
            try
            {
                return Access.PutUsoHabitaciones(elemento, iden);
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
                return Access.GetUsoHabitacionesCombo(iden);
            }
            catch
            {
                throw;
            };
        }
        #endregion

        #region Centro de Costos
        public static DataTable GetCentroCostoCombo(Identidad iden)
        {
            try
            {
                // Cost centres are offered only as a combo; this class has no list or save call
                // for them.
                return Access.GetCentroCostoCombo(iden);
            }
            catch
            {
                throw;
            };
        }
        #endregion

        #region Caracteristica
        public static DataTable GetCaracteristicas(Int32 Modo, Caracteristica elemento, String Elementos, Identidad iden)
        {
            try
            {
                return Access.GetCaracteristicas(Modo, elemento, Elementos, iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutCaracteristicas(Caracteristica elemento, Identidad iden)
        {
            try
            {
                // The Caracteristica object goes straight to Access; no field is filled in here.
                return Access.PutCaracteristicas(elemento, iden);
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
                return Access.GetCaracteristicasCombo(iden);
            }
            catch
            {
                throw;
            };
        }
        #endregion

        #region GrupoDisponibilidad
        public static DataTable GetGruposDisponibilidades(Int32 Modo, GrupoDisponibilidad elemento, String Elementos, Identidad iden)
        {
            try
            {
                return Access.GetGruposDisponibilidades(Modo, elemento, Elementos, iden);
            }
            catch
            {
                throw;
            };
        }

        public static DataTable GetGruposDisponibilidadesTipoHabi(Int32 IdDisp, Identidad iden)
        {
            try
            {
                // IdDisp is the only key for the room types of one availability group.
                // PutGruposDisponibilidadesTipoHabi below writes them back with the same key.
                return Access.GetGruposDisponibilidadesTipoHabi(IdDisp, iden);
            }
            catch
            {
                throw;
            };
        }
        

        public static Int32 PutGruposDisponibilidades(GrupoDisponibilidad elemento, Identidad iden)
        {
            try
            {
                return Access.PutGruposDisponibilidades(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Elementos is a single string carrying the set of room types; its format is defined by
        /// Access.
        /// </summary>
        public static Int32 PutGruposDisponibilidadesTipoHabi(Int32 IdDisp, string Elementos, Identidad iden)
        {
            try
            {
                return Access.PutGruposDisponibilidadesTipoHabi(IdDisp, Elementos, iden);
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
                return Access.GetGruposDisponibilidadesCombo(iden);
            }
            catch
            {
                throw;
            };
        }
        #endregion

        #region AgenteVentas
        public static DataTable GetAgenteVentas(Int32 Modo, AgenteVentas elemento, String Elementos, Identidad iden)
        {
            try
            {
                return Access.GetAgenteVentas(Modo, elemento, Elementos, iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutAgenteVentas(AgenteVentas elemento, Identidad iden)
        {
            try
            {
                // The AgenteVentas object reaches Access unchanged.
                return Access.PutAgenteVentas(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetAgenteVentasCombo(Identidad iden)
        {
            try
            {
                return Access.GetAgenteVentasCombo(iden);
            }
            catch
            {
                throw;
            };
        }
        #endregion

        #region ServiciosSimplesAgencias
        public static DataTable GetServSimplesAgencias(Int32 Modo, ServSimpleAgencias elemento, String Elementos, Identidad iden)
        {
            try
            {
                return Access.GetServSimplesAgencias(Modo, elemento, Elementos, iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutServSimplesAgencias(ServSimpleAgencias elemento, Identidad iden)
        {
            try
            {
                // The ServSimpleAgencias object reaches Access unchanged.
                return Access.PutServSimplesAgencias(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetServSimplesAgenciasCombo(Identidad iden)
        {
            try
            {
                return Access.GetServSimplesAgenciasCombo(iden);
            }
            catch
            {
                throw;
            };
        }
        #endregion

        #region ServiciosAgencias
        public static DataTable GetServiciosAgencias(Int32 Modo, ServicioAgencias elemento, String Elementos, Identidad iden)
        {
            try
            {
                return Access.GetServiciosAgencias(Modo, elemento, Elementos, iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutServiciosAgencias(ServicioAgencias elemento, Identidad iden)
        {
            try
            {
                return Access.PutServiciosAgencias(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetServiciosAgenciasCombo(Identidad iden)
        {
            try
            {
                return Access.GetServiciosAgenciasCombo(iden);
            }
            catch
            {
                throw;
            };
        }

        public static DataTable GetServiciosAgenciasNoUhabCombo(Identidad iden)
        {
            try
            {
                // The NoUhab, CompDifPrecio and ServiciosSimples combos each call their own Access
                // method and differ only in what Access selects.
                return Access.GetServiciosAgenciasNoUhabCombo(iden);
            }
            catch
            {
                throw;
            };
        }

        public static DataTable GetServiciosAgenciasCompDifPrecioCombo(Identidad iden)
        {
            try
            {
                return Access.GetServiciosAgenciasCompDifPrecioCombo(iden);
            }
            catch
            {
                throw;
            };
        }
        public static DataTable GetServiciosAgenciasServiciosSimplesCombo(Identidad iden)
        {
            try
            {
                return Access.GetServiciosAgenciasServiciosSimplesCombo(iden);
            }
            catch
            {
                throw;
            };
        }
        public static DataTable GetServiciosAgenciasImpuestos(Int32 id_cfag, Identidad iden)
        {
            try
            {
                // id_cfag keys the tax rows of one agency service. The Put below saves one
                // ServiciosAgenciasImpuesto per call.
                return Access.GetServiciosAgenciasImpuestos(id_cfag, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 PutServiciosAgenciasImpuestos(ServiciosAgenciasImpuesto elemento, Identidad iden)
        {
            try
            {
                return Access.PutServiciosAgenciasImpuestos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetServiciosAgenciaServiciosSimples(Int32 id_cfag, Identidad iden)
        {
            try
            {
                // id_cfag is the key here too, this time for the simple services linked to an
                // agency service.
                return Access.GetServiciosAgenciaServiciosSimples(id_cfag, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 PutServiciosAgenciaServiciosSimples(ServicioAgenciaServicioSimple elemento, Identidad iden) 
        {
            try
            {
                return Access.PutServiciosAgenciaServiciosSimples(elemento, iden);
            }
            catch
            {
                throw;
            }            
        }

        public static Int32 PutServiciosAgenciasGenerar(int id_con1, string Impuestos, Identidad iden) 
        {
            try
            {
                // Impuestos is a single string whose layout Access defines. It goes together with
                // id_con1 in one call.
                return Access.PutServiciosAgenciasGenerar(id_con1, Impuestos, iden);
            }
            catch
            {
                throw;
            }            
        }
     
        #endregion

        #region Enlaces Prepagos
        public static DataTable GetEnlacesPrepagos(Int32 Modo, EnlacePrepagos elemento, String Elementos, Identidad iden)
        {
            try
            {
                return Access.GetEnlacesPrepagos(Modo, elemento, Elementos, iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutEnlacesPrepagos(EnlacePrepagos elemento, Identidad iden)
        {
            try
            {
                // The EnlacePrepagos object reaches Access unchanged.
                return Access.PutEnlacesPrepagos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetEnlacesPrepagosCombo(Identidad iden)
        {
            try
            {
                return Access.GetEnlacesPrepagosCombo(iden);
            }
            catch
            {
                throw;
            };
        }
        #endregion

        #region Estadistico

        public static DataTable GetTerminalesTC(Identidad iden)
        {
            try
            {
                // Terminals are read only by iden, with no filter argument.
                return Access.GetTerminalesTC(iden);
            }
            catch
            {
                throw;
            }
        }
        #region Composiciones 
        #region Queries

        public static DataTable GetExpresionesEstadisticas(Identidad iden)
        {
            try
            {
                // The operational and non-operational expression lists come from two separate
                // Access calls.
                return Access.GetExpresionesEstadisticas(iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetExpresionesNoOperEstadisticas(Identidad iden)
        {
            try
            {
                return Access.GetExpresionesNoOperEstadisticas(iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetComposicionesEstadisticas(Identidad iden)
        {
            try
            {
                return Access.GetComposicionesEstadisticas(iden);
            }
            catch
            {
                throw;
            }
        }
        public static DataTable GetExpresionesCombo(Identidad iden)
        {
            try
            {
                return Access.GetExpresionesCombo(iden);
            }
            catch
            {
                throw;
            }
        }
        public static DataTable GetExpresionesRalo(Int32 id_expre, Identidad iden)
        {
            try
            {
                // These five lookups share the id_expre key and differ only in the Access method
                // called: Ralo, Mone, Uhab, Cont and Naci.
                return Access.GetExpresionesRalo(id_expre, iden);
            }
            catch
            {
                throw;
            }
        }
        public static DataTable GetExpresionesMone(Int32 id_expre, Identidad iden)
        {
            try
            {
                return Access.GetExpresionesMone(id_expre, iden);
            }
            catch
            {
                throw;
            }
        }
        public static DataTable GetExpresionesUhab(Int32 id_expre, Identidad iden)
        {
            try
            {
                return Access.GetExpresionesUhab(id_expre, iden);
            }
            catch
            {
                throw;
            }
        }
        public static DataTable GetExpresionesCont(Int32 id_expre, Identidad iden)
        {
            try
            {
                return Access.GetExpresionesCont(id_expre, iden);
            }
            catch
            {
                throw;
            }
        }
        public static DataTable GetExpresionesNaci(Int32 id_expre, Identidad iden)
        {
            try
            {
                return Access.GetExpresionesNaci(id_expre, iden);
            }
            catch
            {
                throw;
            }
        }

        public static float GetCalculoComp(String Codigo, DateTime FecIni, DateTime FecFin, Identidad iden)
        {
            try
            {
                // Codigo, FecIni and FecFin pass through unchecked. A FecFin before FecIni is not
                // rejected here, and the float result is Access's own.
                return Access.GetCalculoComp(Codigo, FecIni, FecFin, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Metodos
        public static Int32 PutComposiciones(Composicion elemento, Identidad iden)
        {
            try
            {
                // PutComposiciones, PutExpresionesCompuestas and PutExpresiones each save one
                // object type. This layer imposes no order among them.
                return Access.PutComposiciones(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 PutExpresionesCompuestas(ExpresionCompuesta elemento, Identidad iden)
        {
            try
            {
                return Access.PutExpresionesCompuestas(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 PutExpresiones(Expresion elemento, Identidad iden)
        {
            try
            {
                return Access.PutExpresiones(elemento, iden);
            }
            catch
            {
                throw;
            }
        }        
        #endregion

        #endregion

        #region Valores Estadisticos Externos
        
        #region Queries

        public static DataTable GetValoresEstadisticosExternos(Int32 Modo, ValorEstadisticoExterno elemento, String Elementos, Identidad iden)
        {
            try
            {
                // The Modo, filter object and Elementos triple reaches Access as given.
                return Access.GetValoresEstadisticosExternos(Modo, elemento, Elementos, iden);
            }
            catch
            {
                throw;
            };
        }

        public static DataTable GetValoresEstadisticosExternosCombo(Identidad iden)
        {
            try
            {
                return Access.GetValoresEstadisticosExternosCombo(iden);
            }
            catch
            {
                throw;
            };
        }


        #endregion

        #region Acciones

        public static Int32 PutValoresEstadisticosExternos(ValorEstadisticoExterno elemento, Identidad iden)
        {
            try
            {
                // The ValorEstadisticoExterno object reaches Access unchanged.
                return Access.PutValoresEstadisticosExternos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #endregion

        #endregion
        
        #region Camareras

        public static DataTable GetCamareras(Int32 Modo, Camarera elemento, String Elementos, Identidad iden)
        {
            try
            {
                return Access.GetCamareras(Modo, elemento, Elementos, iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutCamareras(Camarera elemento, Identidad iden)
        {
            try
            {
                // The Camarera object reaches Access unchanged.
                return Access.PutCamareras(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetCamarerasCombo(Identidad iden)
        {
            try
            {
                return Access.GetCamarerasCombo(iden);
            }
            catch
            {
                throw;
            };
        }

        #endregion

        #region Precios

        #region Tipo Temporada

        public static DataTable GetTipoTemporadas(Int32 Modo, TipoTemporada elemento, Identidad iden)
        {
            try
            {
                // Unlike most list methods, this one takes no Elementos string, only Modo and the
                // filter object.
                return Access.GetTipoTemporadas(Modo, elemento, iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutTipoTemporadas(TipoTemporada elemento, Identidad iden)
        {
            try
            {
                return Access.PutTipoTemporadas(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        
        public static DataTable GetTipoTemporadasCombo(Identidad iden)
        {
            try
            {
                return Access.GetTipoTemporadasCombo(iden);
            }
            catch
            {
                throw;
            };
        }


        #endregion
        
        #region RangoHabi

        public static DataTable GetRangoHabi(RangoHabi elemento, Boolean Eliminado, Identidad iden)
        {
            try
            {
                // Eliminado goes to Access beside the filter object. How it narrows the rows is
                // decided there.
                return Access.GetRangoHabi(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            };
        }

        public static DataTable GetRangoHabiDet(Int32 Modo, Int32 id_rango, Identidad iden)
        {
            try
            {
                return Access.GetRangoHabiDet(Modo, id_rango, iden);
            }
            catch
            {
                throw;
            };
        }

        public static DataTable RepRangoHabi(RangoHabi elemento, Boolean Eliminado, Identidad iden)
        {
            try
            {
                // RepRangoHabi takes the same arguments as GetRangoHabi but calls
                // Access.RepRangoHabi, so the two tables can differ in content.
                return Access.RepRangoHabi(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutRangoHabi(RangoHabi elemento, Identidad iden)
        {
            try
            {
                return Access.PutRangoHabi(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 PutRangoHabiDet(Int32 Modo, Int32 id_rango, String Elementos, Identidad iden)
        {
            try
            {
                // Modo and Elementos travel with id_rango, and Access defines how Elementos lists
                // the detail rows.
                return Access.PutRangoHabiDet(Modo, id_rango, Elementos, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 DelRangoHabi(Int32 id_rango, Identidad iden)
        {
            try
            {
                // The delete goes straight through by id. No dependent detail rows are looked up
                // here first.
                return Access.DelRangoHabi(id_rango, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetRangoHabiCombo(Identidad iden)
        {
            try
            {
                return Access.GetRangoHabiCombo(iden);
            }
            catch
            {
                throw;
            };
        }
        #endregion
        
        #region RegimenAlojamiento

        /// <summary>
        /// Single-record overload. It needs at least one matching row, otherwise Rows[0] throws
        /// IndexOutOfRangeException, and only the first row is read. The Eliminado flag is passed
        /// to the query and so can filter out the requested record.
        /// </summary>
        public static RegimenAlojamiento GetRegimenesAlojamiento(Int32 id_ralo, Boolean Eliminado, Identidad iden)
        {
            try
            {
                // When Access sees the object, only id_ralo has been set. Every other field still
                // holds its constructor default.
                RegimenAlojamiento elemento = new RegimenAlojamiento();
                // The key is set before the query because Access filters by the fields of the
                // object passed in.
                elemento.id_ralo = id_ralo;

                DataTable dt = Access.GetRegimenesAlojamiento(elemento, Eliminado, iden);
                // cod_ralo and desc_ralo are copied as text, while eliminado needs "True" or
                // "False" text.
                elemento.cod_ralo = dt.Rows[0]["cod_ralo"].ToString();
                elemento.desc_ralo = dt.Rows[0]["desc_ralo"].ToString();
                elemento.eliminado = Boolean.Parse(dt.Rows[0]["eliminado"].ToString());
                // Example: id_ralo 4 with a row holding "AI", "Text" and True returns id 4, code
                // "AI", description "Text" and eliminado true.
                return elemento;
            }
            catch
            {
                throw;
            };
        }

        public static DataTable GetRegimenesAlojamiento(RegimenAlojamiento elemento, Boolean Eliminado, Identidad iden)
        {
            try
            {
                return Access.GetRegimenesAlojamiento(elemento,Eliminado, iden);
            }
            catch
            {
                throw;
            };
        }

        public static DataTable RepRegimenesAlojamiento(RegimenAlojamiento elemento, Boolean Eliminado, Identidad iden)
        {
            try
            {
                // The report variant takes the same arguments as the DataTable overload of
                // GetRegimenesAlojamiento but calls its own Access method.
                return Access.RepRegimenesAlojamiento(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutRegimenesAlojamiento(RegimenAlojamiento elemento, Identidad iden)
        {
            try
            {
                return Access.PutRegimenesAlojamiento(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 DelRegimenesAlojamiento(Int32 id_ralo, Identidad iden)
        {
            try
            {
                // Removal is by id_ralo alone and goes directly to Access.
                return Access.DelRegimenesAlojamiento(id_ralo, iden);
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
                return Access.GetRegimenesAlojamientoCombo(iden);
            }
            catch
            {
                throw;
            };
        }
        #endregion
        
        
        #region RegimenAlojamientoConceptos
        public static DataTable GetRegAlojConceptos(Int32 id_ralo, Identidad iden)
        {
            try
            {
                // Concepts are read by id_ralo, while DelRegAlojConceptos below deletes by
                // id_rali, so each concept row has its own id.
                return Access.GetRegAlojConceptos(id_ralo, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 PutRegAlojConceptos(RegAlojConcepto elemento, Identidad iden)
        {
            try
            {
                return Access.PutRegAlojConceptos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 DelRegAlojConceptos(Int32 id_rali, Identidad iden)
        {
            try
            {
                return Access.DelRegAlojConceptos(id_rali, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region RegimenAlojamientoPrecios
        public static DataTable GetRegAlojPrecios(Int32 id_rali, Identidad iden)
        {
            try
            {
                // Prices are read by id_rali and deleted by id_rald, so each price row carries its
                // own id under its concept.
                return Access.GetRegAlojPrecios(id_rali, iden);
            }
            catch
            {
                throw;
            }
        }
        public static Int32 PutRegAlojPrecios(RegAlojPrecio elemento, Identidad iden)
        {
            try
            {
                return Access.PutRegAlojPrecios(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 DelRegAlojPrecios(Int32 id_rald, Identidad iden)
        {
            try
            {
                return Access.DelRegAlojPrecios(id_rald, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Configuracion Empresas

        /// <summary>
        /// Same single-row rule as GetRegimenesAlojamiento: no row throws, and a DBNull numeric
        /// column (NFactura, NRecibo, NNotas) throws FormatException.
        /// </summary>
        public static ConfigEmpresa GetConfigEmpresas(Int16 IdEmpresa, Boolean Eliminado, Identidad iden)
        {
            try
            {
                ConfigEmpresa elemento = new ConfigEmpresa();
                // IdEmpresa is an Int16 here and in DelConfigEmpresas. Only this field is set on
                // the filter object before the query.
                elemento.IdEmpresa = IdEmpresa;

                DataTable dt = Access.GetConfigEmpresas(elemento, Eliminado, iden);
                // The text columns from Empresa to Logo are copied untrimmed, and DBNull in any of
                // them becomes "".
                elemento.Empresa = dt.Rows[0]["Empresa"].ToString();
                elemento.CodEmpresa = dt.Rows[0]["CodEmpresa"].ToString();
                elemento.Nombre_Hotel = dt.Rows[0]["Nombre_Hotel"].ToString();
                elemento.Razon_Soc = dt.Rows[0]["Razon_Soc"].ToString();
                elemento.Ced_Jud = dt.Rows[0]["Ced_Jud"].ToString();
                elemento.Telefono = dt.Rows[0]["Telefono"].ToString();
                elemento.Email = dt.Rows[0]["Email"].ToString();
                elemento.Direccion = dt.Rows[0]["Direccion"].ToString();
                elemento.Logo = dt.Rows[0]["Logo"].ToString();
                elemento.NFactura = Int32.Parse(dt.Rows[0]["NFactura"].ToString());
                elemento.PrefijoFactura = dt.Rows[0]["PrefijoFactura"].ToString();
                elemento.NRecibo = Int32.Parse(dt.Rows[0]["NRecibo"].ToString());
                elemento.NNotas = Int32.Parse(dt.Rows[0]["NNotas"].ToString());
                elemento.PrefijoRecibo = dt.Rows[0]["PrefijoRecibo"].ToString();
                elemento.SitioWeb = dt.Rows[0]["SitioWeb"].ToString();
                
                // Members not read above keep their constructor defaults.
                return elemento;
            }
            catch
            {
                throw;
            };
        }

        public static DataTable GetConfigEmpresas(ConfigEmpresa elemento, Boolean Eliminado, Identidad iden)
        {
            try
            {
                return Access.GetConfigEmpresas(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            };
        }

        public static DataTable RepConfigEmpresas(ConfigEmpresa elemento, Boolean Eliminado, Identidad iden)
        {
            try
            {
                // Same arguments as the DataTable overload, sent to Access.RepConfigEmpresas.
                return Access.RepConfigEmpresas(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutConfigEmpresas(ConfigEmpresa elemento, Identidad iden)
        {
            try
            {
                return Access.PutConfigEmpresas(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 DelConfigEmpresas(Int16 IdEmpresa, Identidad iden)
        {
            try
            {
                // Deletion needs only the Int16 company id.
                return Access.DelConfigEmpresas(IdEmpresa, iden);
            }
            catch
            {
                throw;
            }
        }


        public static DataTable GetAccEmpresasCombo(Identidad iden)
        {
            try
            {
                return Access.GetAccEmpresasCombo(iden);
            }
            catch
            {
                throw;
            };
        }

        #endregion

        #region Tipo de Cobros

        /// <summary>
        /// Single-row read; the numeric and boolean columns are all parsed strictly, so any DBNull
        /// among them fails the call.
        /// </summary>
        public static TipoCobro GetTipoCobros(Int32 id_tcob, Boolean Eliminado, Identidad iden)
        {
            try
            {
                TipoCobro elemento = new TipoCobro();
                // Only id_tcob is set on the filter object before the query.
                elemento.id_tcob = id_tcob;

                DataTable dt = Access.GetTipoCobros(elemento, Eliminado, iden);

                elemento.cod_tcob = dt.Rows[0]["cod_tcob"].ToString();
                elemento.desc_tcob = dt.Rows[0]["desc_tcob"].ToString();
                // id_mone and id_fpag are strict Int32 conversions, so DBNull in either throws.
                elemento.id_mone = Int32.Parse(dt.Rows[0]["id_mone"].ToString());
                elemento.id_fpag = Int32.Parse(dt.Rows[0]["id_fpag"].ToString());
                elemento.detallado = Boolean.Parse(dt.Rows[0]["detallado"].ToString());
                // val_tarj is copied as text, so DBNull becomes "" rather than failing.
                elemento.val_tarj = dt.Rows[0]["val_tarj"].ToString();
                // Culture-dependent float parse; the round trip through ToString is consistent
                // only on the same machine culture.
                elemento.comision = float.Parse(dt.Rows[0]["comision"].ToString());
                elemento.id_cuenta = Int32.Parse(dt.Rows[0]["id_cuenta"].ToString());
                elemento.id_cuenta_tip = Int32.Parse(dt.Rows[0]["id_cuenta_tip"].ToString());
                elemento.id_termid = Int32.Parse(dt.Rows[0]["id_termid"].ToString());
                elemento.TipoCxc = Boolean.Parse(dt.Rows[0]["TipoCxc"].ToString());

                // eliminado is read after TipoCxc; both are strict Boolean conversions.
                elemento.eliminado = Boolean.Parse(dt.Rows[0]["eliminado"].ToString());

                return elemento;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetTipoCobros(TipoCobro elemento, Boolean Eliminado, Identidad iden)
        {
            try
            {
                return Access.GetTipoCobros(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }


        public static DataTable RepTipoCobros(TipoCobro elemento, Boolean Eliminado, Identidad iden)
        {
            try
            {
                return Access.RepTipoCobros(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }


        public static Int32 PutTipoCobros(TipoCobro elemento, Identidad iden)
        {
            try
            {
                return Access.PutTipoCobros(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 DelTipoCobros(Int32 id_tcob, Identidad iden)
        {
            try
            {
                // Deletion by id_tcob goes straight to Access.
                return Access.DelTipoCobros(id_tcob, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetTipoCobrosCombo(Identidad iden)
        {
            try
            {
                return Access.GetTipoCobrosCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Forma de Pago

        public static DataTable GetFormaPagosCombo(Identidad iden)
        {
            try
            {
                // Payment forms are offered only as a combo here.
                return Access.GetFormaPagosCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Tipos de Folios
        /// <summary>
        /// cod_tipo and numero_credito are parsed as Int16, so values above 32767 throw
        /// OverflowException.
        /// </summary>
        public static TipoFolio GetTipoFolios(Int32 id_tipo, Boolean Eliminado, Identidad iden)
        {
            try
            {
                TipoFolio elemento = new TipoFolio();
                // Only id_tipo is set on the filter object before the query.
                elemento.id_tipo = id_tipo;

                DataTable dt = Access.GetTipoFolios(elemento, Eliminado, iden);

                elemento.cod_tipo = Int16.Parse(dt.Rows[0]["cod_tipo"].ToString());
                elemento.desc_tipo = dt.Rows[0]["desc_tipo"].ToString();
                elemento.cuenta_casa = Boolean.Parse(dt.Rows[0]["cuenta_casa"].ToString());
                // limite_credito is a Double parsed under the current culture, like the other
                // decimal conversions in this class.
                elemento.limite_credito = Double.Parse(dt.Rows[0]["limite_credito"].ToString());
                elemento.numero_credito = Int16.Parse(dt.Rows[0]["numero_credito"].ToString());
                elemento.inactiva_si_factura = Boolean.Parse(dt.Rows[0]["inactiva_si_factura"].ToString());
                // id_mone, id_cuenta and id_dcto are strict Int32 conversions.
                elemento.id_mone = Int32.Parse(dt.Rows[0]["id_mone"].ToString());
                elemento.id_cuenta = Int32.Parse(dt.Rows[0]["id_cuenta"].ToString());
                elemento.id_dcto = Int32.Parse(dt.Rows[0]["id_dcto"].ToString());

                elemento.eliminado = Boolean.Parse(dt.Rows[0]["eliminado"].ToString());

                return elemento;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetTipoFolios(TipoFolio elemento, Boolean Eliminado, Identidad iden)
        {
            try
            {
                return Access.GetTipoFolios(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }


        public static DataTable RepTipoFolios(TipoFolio elemento, Boolean Eliminado, Identidad iden)
        {
            try
            {
                return Access.RepTipoFolios(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }


        public static Int32 PutTipoFolios(TipoFolio elemento, Identidad iden)
        {
            try
            {
                return Access.PutTipoFolios(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 DelTipoFolios(Int32 id_tipo, Identidad iden)
        {
            try
            {
                return Access.DelTipoFolios(id_tipo, iden);
            }
            catch
            {
                throw;
            }
        }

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


        public static DataTable GetTipoFoliosImpuestos(Int32 id_tipo, Identidad iden)
        {
            try
            {
                // id_tipo keys the tax rows of one folio type.
                return Access.GetTipoFoliosImpuestos(id_tipo, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 PutTipoFoliosImpuestos(TipoFolioImpuesto elemento, Identidad iden)
        {
            try
            {
                return Access.PutTipoFoliosImpuestos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 DelTipoFoliosImpuestos(Int32 id_tipo, Int32 id_impu, Identidad iden)
        {
            try
            {
                // Both id_tipo and id_impu are needed, so one tax link is removed per call.
                return Access.DelTipoFoliosImpuestos(id_tipo, id_impu, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Cierre De Cuentas

#region Configuracion Cierre
        public static Int32 ResetConfigAuditoria(Identidad iden)
        {
            try
            {
                // Only iden is passed; what is reset is decided in Access.
                return Access.ResetConfigAuditoria(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reads only four fields; every other ConfigCierre member keeps its default value.
        /// </summary>
        public static ConfigCierre GetConfigCierre(Int32 id_tabl, Boolean Eliminado, Identidad iden)
        {
            try
            {
                ConfigCierre elemento = new ConfigCierre();
                elemento.id_tabl = id_tabl;

                DataTable dt = Access.GetConfigCierre(elemento, Eliminado, iden);

                // Example: dias_cierre "7", asto_automatico "True", integra_asiento "False" and
                // prt_name "P1" give those values on an object whose id_tabl is the one passed in.
                elemento.dias_cierre = Int32.Parse(dt.Rows[0]["dias_cierre"].ToString());
                elemento.asto_automatico = Boolean.Parse(dt.Rows[0]["asto_automatico"].ToString());
                elemento.integra_asiento = Boolean.Parse(dt.Rows[0]["integra_asiento"].ToString());
                
                elemento.prt_name = dt.Rows[0]["prt_name"].ToString();

                return elemento;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetConfigCierre(ConfigCierre elemento, Boolean Eliminado, Identidad iden)
        {
            try
            {
                return Access.GetConfigCierre(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 PutConfigCierre(ConfigCierre elemento, Identidad iden)
        {
            try
            {
                // The ConfigCierre object goes to Access as the caller built it, including any
                // members GetConfigCierre did not fill.
                return Access.PutConfigCierre(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
#endregion
#region Config Auditoria

        /// <summary>
        /// Single-row read of one audit option; no matching row throws IndexOutOfRangeException.
        /// </summary>
        public static ConfigAuditoria GetConfigAuditoria(Int32 id_zcfg, Boolean Eliminado, Identidad iden)
        {
            try
            {
                ConfigAuditoria elemento = new ConfigAuditoria();
                // Only id_zcfg is set on the filter object before the query.
                elemento.id_zcfg = id_zcfg;

                DataTable dt = Access.GetConfigAuditoria(elemento, Eliminado, iden);

                elemento.activa = Boolean.Parse(dt.Rows[0]["activa"].ToString());
                elemento.desc_opc = dt.Rows[0]["desc_opc"].ToString();
                // orden_ejec, copias and config_form are strict Int32 conversions, so a DBNull in
                // any of them throws FormatException.
                elemento.orden_ejec = Int32.Parse(dt.Rows[0]["orden_ejec"].ToString());
                elemento.sistema = Boolean.Parse(dt.Rows[0]["sistema"].ToString());
                elemento.obligatoria = Boolean.Parse(dt.Rows[0]["obligatoria"].ToString());
                elemento.reporte = Boolean.Parse(dt.Rows[0]["reporte"].ToString());
                elemento.codigo_opc = dt.Rows[0]["codigo_opc"].ToString();
                elemento.imprime = Boolean.Parse(dt.Rows[0]["imprime"].ToString());
                elemento.copias = Int32.Parse(dt.Rows[0]["copias"].ToString());
                elemento.config_form = Int32.Parse(dt.Rows[0]["config_form"].ToString());
                // configuracion and command_line are copied as text with no trim.
                elemento.configuracion = dt.Rows[0]["configuracion"].ToString();
                elemento.command_line = dt.Rows[0]["command_line"].ToString();
                
                return elemento;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetConfigAuditoria(ConfigAuditoria elemento, Boolean Eliminado, Identidad iden)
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


        public static DataTable RepConfigAuditoria(ConfigAuditoria elemento, Boolean Eliminado, Identidad iden)
        {
            try
            {
                return Access.RepConfigAuditoria(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }


        public static Int32 PutConfigAuditoria(ConfigAuditoria elemento, Identidad iden)
        {
            try
            {
                return Access.PutConfigAuditoria(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 DelConfigAuditoria(Int32 id_zcfg, Identidad iden)
        {
            try
            {
                // Deletion by id_zcfg goes straight to Access.
                return Access.DelConfigAuditoria(id_zcfg, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 PutListadosFoliosAbiertos(Int32 id_zcfg, String configuracion, Identidad iden){
            try
            {
                // Only the configuracion text of one audit option is sent, whereas
                // PutConfigAuditoria sends the whole object.
                return Access.PutListadosFoliosAbiertos(id_zcfg, configuracion, iden);
            }
            catch
            {
                throw;
            }
        }
#endregion
#endregion

        #region TemporadaPrecios

        /// <summary>
        /// Only desc_temp and eliminado are loaded; other Temporada fields stay at their defaults.
        /// </summary>
        public static Temporada GetTemporadas(Int32 id_temp, Boolean Eliminado, Identidad iden)
        {
            try
            {
                Temporada elemento = new Temporada();
                // Only id_temp is set on the filter object before the query.
                elemento.id_temp = id_temp;

                DataTable dt = Access.GetTemporadas(elemento, Eliminado, iden);

                elemento.desc_temp = dt.Rows[0]["desc_temp"].ToString();
                
                // eliminado is the only non-text field read, so it is the only conversion that can
                // throw apart from a missing row.
                elemento.eliminado = Boolean.Parse(dt.Rows[0]["eliminado"].ToString());

                return elemento;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetTemporadas(Temporada elemento, Boolean Eliminado, Identidad iden)
        {
            try
            {
                return Access.GetTemporadas(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }


        public static DataTable RepTemporadas(Temporada elemento, Boolean Eliminado, Identidad iden)
        {
            try
            {
                return Access.RepTemporadas(elemento, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }


        public static Int32 PutTemporadas(Temporada elemento, Identidad iden)
        {
            try
            {
                return Access.PutTemporadas(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 DelTemporadas(Int32 id_temp, Identidad iden)
        {
            try
            {
                // Deletion by id_temp goes straight to Access.
                return Access.DelTemporadas(id_temp, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetTemporadasCombo(Identidad iden)
        {
            try
            {
                return Access.GetTemporadasCombo(iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Periodo

        public static DataTable GetPeriodos(Int32 id_temp, Boolean activos, Identidad iden)
        {
            try
            {
                // activos is forwarded as a Boolean; how it narrows the periods is decided in
                // Access.
                return Access.GetPeriodos(id_temp, activos, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 PutPeriodos(Periodo elemento, Identidad iden)
        {
            try
            {
                return Access.PutPeriodos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        
        public static Int32 DelPeriodos(Int32 id_peri, Identidad iden)
        {
            try
            {
                // Deletion by id_peri goes straight to Access.
                return Access.DelPeriodos(id_peri, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetPeriodosPlazoIniCombo(Identidad iden)
        {
            try
            {
                return Access.GetPeriodosPlazoIniCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetPeriodoPlazos(Int32 id_peri, Identidad iden)
        {
            try
            {
                // Plazos are read by period id and deleted by id_plazo below.
                return Access.GetPeriodoPlazos(id_peri, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 PutPeriodoPlazos(PeriodoPlazo elemento, Identidad iden)
        {
            try
            {
                return Access.PutPeriodoPlazos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 DelPeriodoPlazos(Int32 id_plazo, Identidad iden)
        {
            try
            {
                return Access.DelPeriodoPlazos(id_plazo, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion
        
        #region ContratosPrecios

        /// <summary>
        /// The filter object has every flag set to false, so only the id in cont narrows the query,
        /// together with Resumido and Eliminado.
        /// </summary>
        public static Contrato GetContratos(Int32 id_cont, Boolean Resumido, Boolean Eliminado, Identidad iden)
        {
            try
            {
                Contrato cont = new Contrato();
                // Only id_cont is set on the contract object before the query.
                cont.id_cont = id_cont;

                DataTable dt = Access.GetContratos(cont, new ContratoFiltro(false,"",false,"",false,0,false,0,false,0,false,0,false,0,false,0), Resumido, Eliminado, iden);

                cont.contrato = dt.Rows[0]["contrato"].ToString();
                cont.desc_cont = dt.Rows[0]["desc_cont"].ToString();
                // The six ids from id_naci to id_mone are strict Int32 conversions, so any DBNull
                // among them throws.
                cont.id_naci = Int32.Parse(dt.Rows[0]["id_naci"].ToString());
                cont.id_agen = Int32.Parse(dt.Rows[0]["id_agen"].ToString());
                cont.id_merc = Int32.Parse(dt.Rows[0]["id_merc"].ToString());
                cont.id_dcto = Int32.Parse(dt.Rows[0]["id_dcto"].ToString());
                cont.id_temp = Int32.Parse(dt.Rows[0]["id_temp"].ToString());
                cont.id_mone = Int32.Parse(dt.Rows[0]["id_mone"].ToString());
                // tasa_fija is a float parsed under the current culture.
                cont.tasa_fija = float.Parse(dt.Rows[0]["tasa_fija"].ToString());
                cont.dega_oblig = Boolean.Parse(dt.Rows[0]["dega_oblig"].ToString());
                // frec_sabana and max_dias are parsed as Int16 and throw OverflowException above
                // 32767.
                cont.frec_sabana = Int16.Parse(dt.Rows[0]["frec_sabana"].ToString());
                cont.id_cuenta = Int32.Parse(dt.Rows[0]["id_cuenta"].ToString());
                cont.max_dias = Int16.Parse(dt.Rows[0]["max_dias"].ToString());
                // Double.Parse is culture-dependent, like the float parses above.
                cont.max_saldo = Double.Parse(dt.Rows[0]["max_saldo"].ToString());
                cont.id_cardex = Int32.Parse(dt.Rows[0]["id_cardex"].ToString());
                // observ is copied as text with no trim, unlike the profile text fields further
                // down.
                cont.observ = dt.Rows[0]["observ"].ToString();
                cont.TipoContrato = Boolean.Parse(dt.Rows[0]["TipoContrato"].ToString());
                cont.id_plnt = Int32.Parse(dt.Rows[0]["id_plnt"].ToString());
                cont.eliminado = Boolean.Parse(dt.Rows[0]["eliminado"].ToString());
                
                // Members of Contrato not read above keep their constructor defaults.
                return cont;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetContratos(Contrato elemento, ContratoFiltro elemento2, Boolean Resumido, Boolean Eliminado, Identidad iden)
        {
            try
            {
                return Access.GetContratos(elemento, elemento2, Resumido, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }


        public static DataTable RepContratos(Contrato elemento, ContratoFiltro elemento2, Boolean Eliminado, Identidad iden)
        {
            try
            {
                // RepContratos takes no Resumido, unlike GetContratos; the other arguments go to
                // Access in the same order.
                return Access.RepContratos(elemento, elemento2, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }


        public static Int32 PutContratos(Contrato elemento, Identidad iden)
        {
            try
            {
                return Access.PutContratos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 DelContratos(Int32 id_cont, Identidad iden)
        {
            try
            {
                return Access.DelContratos(id_cont, iden);
            }
            catch
            {
                throw;
            }
        }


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

        public static DataTable GetContratoPreciosEmpresa(Int32 id_cont, Identidad iden)
        {
            try
            {
                return Access.GetContratoPreciosEmpresa(id_cont, iden);
            }
            catch
            {
                throw;
            }
        }


        public static Int32 PutContratoPreciosEmpresa(ContratoPrecioEmpresa elemento, DataTable Detalles, Identidad iden)
        {
            try
            {
                // Detalles goes as one DataTable together with the header object. Its columns must
                // match what Access reads.
                return Access.PutContratoPreciosEmpresa(elemento, Detalles, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 DelContratoPreciosEmpresa(Int32 id_ccon, Identidad iden)
        {
            try
            {
                return Access.DelContratoPreciosEmpresa(id_ccon, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetContratoPreciosAgenciaDet(Int32 id_ccon, Int32 id_temp, Boolean activos, Identidad iden)
        {
            try
            {
                // id_ccon, id_temp and activos are forwarded in that order.
                return Access.GetContratoPreciosAgenciaDet(id_ccon,id_temp, activos, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetContratoPreciosDirecto(Int32 id_cont, Identidad iden)
        {
            try
            {
                // Direct prices are keyed by id_cont here and by id_conh in the delete and detail
                // calls below.
                return Access.GetContratoPreciosDirecto(id_cont, iden);
            }
            catch
            {
                throw;
            }
        }


        public static Int32 PutContratoPreciosDirecto(ContratoPrecioDirecto elemento, DataTable Detalles, Identidad iden)
        {
            try
            {
                // The direct-price header and its Detalles table go in one call, like
                // PutContratoPreciosEmpresa.
                return Access.PutContratoPreciosDirecto(elemento, Detalles, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 DelContratoPreciosDirecto(Int32 id_conh, Identidad iden)
        {
            try
            {
                return Access.DelContratoPreciosDirecto(id_conh, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetContratoPreciosDirectoDet(Int32 id_conh, Int32 id_temp, Boolean activos, Identidad iden)
        {
            try
            {
                // id_conh, id_temp and activos are forwarded in that order.
                return Access.GetContratoPreciosDirectoDet(id_conh, id_temp, activos, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// GetContratoRelease
        /// Obtiene los precios de release para el contrato indicado en cada periodo. true = Activos
        /// </summary>
        public static DataTable GetContratoRelease(Int32 id_cont, Boolean activos, Identidad iden)
        {
            try
            {
                return Access.GetContratoRelease(id_cont, activos, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// PutContratoRelease
        /// Guarda un registro de tipo ContratoRelease
        /// </summary>
        public static Int32 PutContratoRelease(ContratoRelease elemento, Identidad iden)
        {
            try
            {
                return Access.PutContratoRelease(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// DelContratoRelease
        /// Elimina un registro de tipo ContratoRelease donde id_cont = Contrato y id_peri = Periodo
        /// </summary>
        public static Int32 DelContratoRelease(Int32 id_cont, Int32 id_peri, Identidad iden)
        {
            try
            {
                // A release row is identified by contract and period together, so one row is
                // removed per call.
                return Access.DelContratoRelease(id_cont, id_peri, iden);
            }
            catch
            {
                throw;
            }
        }



        public static DataTable GetContratoImpuestos(Int32 id_impu, Identidad iden)
        {
            try
            {
                // A single id named id_impu is forwarded. DelContratoImpuestos below needs both
                // id_cont and id_impu.
                return Access.GetContratoImpuestos(id_impu, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 PutContratoImpuestos(ContratoImpuesto elemento, Identidad iden)
        {
            try
            {
                return Access.PutContratoImpuestos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 DelContratoImpuestos(Int32 id_cont, Int32 id_impu, Identidad iden)
        {
            try
            {
                return Access.DelContratoImpuestos(id_cont, id_impu, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetContratoCupos(Int32 id_conh, Identidad iden)
        {
            try
            {
                // Quotas are read by id_conh and deleted by id_cual.
                return Access.GetContratoCupos(id_conh, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 PutContratoCupos(ContratoCupo elemento, Identidad iden)
        {
            try
            {
                return Access.PutContratoCupos(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 DelContratoCupos(Int32 id_cual, Identidad iden)
        {
            try
            {
                return Access.DelContratoCupos(id_cual, iden);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Returns the data layer's result unchanged; the target code and description are not
        /// checked here for duplicates or emptiness.
        /// </summary>
        public static Int32 DuplicarContrato(Int32 id_cont_ori, String contrato_dest, String desc_cont_dest, Identidad iden)
        {
            try
            {
                return Access.DuplicarContrato(id_cont_ori, contrato_dest, desc_cont_dest, iden);
            }
            catch
            {
                throw;
            }
        }

        #region Ajuste de Precios


        public static DataTable GetContratoTasas(Identidad iden)
        {
            try
            {
                // Rates are read only by iden, and PutContratoTasas writes back a whole table.
                return Access.GetContratoTasas(iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The whole DataTable goes to Access in one call; its column layout must match what Access
        /// expects.
        /// </summary>
        public static Int32 PutContratoTasas(DataTable datos, Identidad iden)
        {
            try
            {
                return Access.PutContratoTasas(datos,iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 PutTarifasGenerar(Int32 id_cont, Identidad iden)
        {
            try
            {
                // Generation runs for one id_cont and returns Access's result.
                return Access.PutTarifasGenerar(id_cont, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #endregion

        #region Plantillas de Precios


        /// <summary>
        /// Same pattern as GetContratos: an all-false filter, and exactly one row expected through
        /// Rows[0].
        /// </summary>
        public static Plantilla GetPlantillas(Int32 id_plnt, Boolean Resumido, Boolean Eliminado, Identidad iden)
        {
            try
            {
                Plantilla plnt = new Plantilla();
                // Only id_plnt is set on the template object before the query.
                plnt.id_plnt = id_plnt;

                DataTable dt = Access.GetPlantillas(plnt, new PlantillaFiltro(false,"",false,"",false,0,false,0), Resumido, Eliminado, iden);

                // id_temp and id_mone are strict Int32 conversions, while cod_plnt and desc_plnt
                // are copied as text.
                plnt.id_temp = Int32.Parse(dt.Rows[0]["id_temp"].ToString());
                plnt.id_mone = Int32.Parse(dt.Rows[0]["id_mone"].ToString());
                plnt.cod_plnt = dt.Rows[0]["cod_plnt"].ToString();
                plnt.desc_plnt = dt.Rows[0]["desc_plnt"].ToString();
                plnt.directo = Boolean.Parse(dt.Rows[0]["directo"].ToString());
                plnt.eliminado = Boolean.Parse(dt.Rows[0]["eliminado"].ToString());

                return plnt;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetPlantillas(Plantilla elemento, PlantillaFiltro elemento2, Boolean Resumido, Boolean Eliminado, Identidad iden)
        {
            try
            {
                return Access.GetPlantillas(elemento, elemento2, Resumido, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }


        public static DataTable RepPlantillas(Plantilla elemento, PlantillaFiltro elemento2, Boolean Eliminado, Identidad iden)
        {
            try
            {
                // RepPlantillas takes no Resumido, unlike GetPlantillas.
                return Access.RepPlantillas(elemento, elemento2, Eliminado, iden);
            }
            catch
            {
                throw;
            }
        }


        public static Int32 PutPlantillas(Plantilla elemento, Identidad iden)
        {
            try
            {
                return Access.PutPlantillas(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 DelPlantillas(Int32 id_plnt, Identidad iden)
        {
            try
            {
                // Deletion by id_plnt goes straight to Access.
                return Access.DelPlantillas(id_plnt, iden);
            }
            catch
            {
                throw;
            }
        }


        public static DataTable GetPlantillasCombo(Identidad iden)
        {
            try
            {
                return Access.GetPlantillasCombo(iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetPlantillaPreciosEmpresa(Int32 id_plnt, Identidad iden)
        {
            try
            {
                return Access.GetPlantillaPreciosEmpresa(id_plnt, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 PutPlantillaPreciosEmpresa(PlantillaPrecioEmpresa elemento, DataTable Detalles, Identidad iden)
        {
            try
            {
                // The header and its Detalles table go in one call, so Detalles must follow the
                // column layout Access reads.
                return Access.PutPlantillaPreciosEmpresa(elemento, Detalles, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 DelPlantillaPreciosEmpresa(Int32 id_pcon, Identidad iden)
        {
            try
            {
                return Access.DelPlantillaPreciosEmpresa(id_pcon, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetPlantillaPreciosAgenciaDet(Int32 id_pcon, Int32 id_temp, Boolean activos, Identidad iden)
        {
            try
            {
                // id_pcon, id_temp and activos are forwarded in that order.
                return Access.GetPlantillaPreciosAgenciaDet(id_pcon, id_temp, activos, iden);
            }
            catch
            {
                throw;
            }
        }


        public static DataTable GetPlantillaPreciosDirecto(Int32 id_plnt, Identidad iden)
        {
            try
            {
                return Access.GetPlantillaPreciosDirecto(id_plnt, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 PutPlantillaPreciosDirecto(PlantillaPrecioDirecto elemento, DataTable Detalles, Identidad iden)
        {
            try
            {
                // The direct-price header and Detalles go together, as in the contract equivalent.
                return Access.PutPlantillaPreciosDirecto(elemento, Detalles, iden);
            }
            catch
            {
                throw;
            }
        }

        public static Int32 DelPlantillaPreciosDirecto(Int32 id_ponh, Identidad iden)
        {
            try
            {
                return Access.DelPlantillaPreciosDirecto(id_ponh, iden);
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetPlantillaPreciosDirectoDet(Int32 id_ponh, Int32 id_temp, Boolean activos, Identidad iden)
        {
            try
            {
                return Access.GetPlantillaPreciosDirectoDet(id_ponh,id_temp, activos, iden);
            }
            catch
            {
                throw;
            }
        }


        public static Int32 DuplicarPlantilla(Int32 id_plnt_ori, String cod_plnt_dest, String desc_cont_dest, Identidad iden)
        {
            try
            {
                // The description parameter is named desc_cont_dest, as in DuplicarContrato, and
                // goes to Access unchanged.
                return Access.DuplicarPlantilla(id_plnt_ori, cod_plnt_dest, desc_cont_dest, iden);
            }
            catch
            {
                throw;
            }
        }

        #region Acciones
        #region Generar
        public static Int32 PutPlantillasGenerar(Int32 id_plnt, Identidad iden)
        {
            try
            {
                // Generation runs for one id_plnt.
                return Access.PutPlantillasGenerar(id_plnt, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Generar Precios
        /// <summary>
        /// Price arguments are float, so they carry float precision when passed to the data layer.
        /// </summary>
        public static Int32 PutPlantillasGenerarPrecios(Int32 id_plnt, Boolean Modo, Int32 id_thab, float PrecAdultos, float PrecNinos, Int32 id_cfag, float PrecCfag, Int32 id_peri_ini, Int32 id_peri_fin, Int32 id_ttem, Identidad iden)
        {
            try
            {
                // id_peri_ini and id_peri_fin are passed in that order, and an end before the
                // start is not rejected here.
                return Access.PutPlantillasGenerarPrecios(id_plnt, Modo, id_thab, PrecAdultos, PrecNinos, id_cfag, PrecCfag, id_peri_ini, id_peri_fin, id_ttem, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Actualizar Precios
        public static Int32 PutPlantillasActualizar(Int32 id_plnt,Int32 id_cont, Identidad iden)
        {
            try
            {
                // The template id goes before the contract id. Both are Int32, so swapping them
                // still compiles but targets different rows.
                return Access.PutPlantillasActualizar(id_plnt,id_cont, iden);
            }
            catch
            {
                throw;
            }
        }

        #endregion
        #endregion
        #endregion

        #region Fecha Hotelera
        
        public static DataTable GetPeriodosFecHotelCombo(Boolean Modo, Int32 id_temp, Identidad iden)
        {
            try
            {
                // Modo here is a Boolean, unlike the Int32 Modo of the list methods, and goes to
                // Access with id_temp.
                return Access.GetPeriodosFecHotelCombo(Modo, id_temp, iden);
            }
            catch
            {
                throw;
            };
        }

        #endregion

        #region CarteraVenta

        public static DataTable GetCardexCombo(Identidad iden)
        {
            try
            {
                // Profiles are offered as a combo through Access with only iden.
                return Access.GetCardexCombo(iden);
            }
            catch
            {
                throw;
            };
        }


        /// <summary>
        /// The filter disables every criterion, so the query narrows only by p.id_cardex. Only the
        /// first table of the returned DataSet is read.
        /// </summary>
        public static Perfil GetPerfiles(Int32 id_cardex, Boolean Eliminado, Identidad iden)
        {
            try
            {
                Perfil p = new Perfil();
                p.id_cardex = id_cardex;

                // The DateTime.Now values in the filter sit next to false flags, so they are not
                // meant to narrow the query.
                DataTable dt = Access.GetPerfiles(0, p, new PerfilFiltro(0, false, "", false, "", false, "", false, "", false, "", false, "", false, "", false, 0, false, 0, DateTime.Now, DateTime.Now, false, false, false, false, false, DateTime.Now, DateTime.Now), Eliminado, iden).Tables[0];
                // Only the first table and its first row are read. No matching profile throws
                // IndexOutOfRangeException.
                p.es_empresa = Boolean.Parse(dt.Rows[0]["es_empresa"].ToString());
                // id_mone, id_cuenta and id_dcto are strict Int32 conversions.
                p.id_mone = Int32.Parse(dt.Rows[0]["id_mone"].ToString());          
                p.id_cuenta = Int32.Parse(dt.Rows[0]["id_cuenta"].ToString());
                p.id_dcto = Int32.Parse(dt.Rows[0]["id_dcto"].ToString());
                // Text fields are trimmed on both sides, unlike the TrimEnd(' ') used for the
                // cache values; tarj_cred is the one text field left untrimmed.
                p.clave_cardex = dt.Rows[0]["clave_cardex"].ToString().Trim();
                p.direccion = dt.Rows[0]["direccion"].ToString().Trim();
                // fecha_nac, venc_pas and venc_tarj are parsed strictly, so a profile with any of
                // these dates missing (DBNull) throws FormatException.
                p.fecha_nac = DateTime.Parse(dt.Rows[0]["fecha_nac"].ToString());
                // precio_especial is a Double parsed under the current culture.
                p.precio_especial = Double.Parse(dt.Rows[0]["precio_especial"].ToString());
                p.empresa = Boolean.Parse(dt.Rows[0]["empresa"].ToString());
                p.dni_cif = dt.Rows[0]["dni_cif"].ToString().Trim();
                p.vip = Boolean.Parse(dt.Rows[0]["vip"].ToString());
                p.E_mail = dt.Rows[0]["E_mail"].ToString().Trim();
                p.localidad = dt.Rows[0]["localidad"].ToString().Trim();
                p.ciudad = dt.Rows[0]["ciudad"].ToString().Trim();
                p.zip_code = dt.Rows[0]["zip_code"].ToString().Trim();
                p.provincia = dt.Rows[0]["provincia"].ToString().Trim();
                p.observaciones = dt.Rows[0]["observaciones"].ToString().Trim();
                p.id_naci = Int32.Parse(dt.Rows[0]["id_naci"].ToString());
                p.id_idio = Int32.Parse(dt.Rows[0]["id_idio"].ToString());
                p.telefonos = dt.Rows[0]["telefonos"].ToString().Trim();
                p.fax = dt.Rows[0]["fax"].ToString().Trim();
                p.referencia = dt.Rows[0]["referencia"].ToString().Trim();
                p.siglas = dt.Rows[0]["siglas"].ToString().Trim();
                p.nombre_empresa = dt.Rows[0]["nombre_empresa"].ToString().Trim();
                p.objeto_social = dt.Rows[0]["objeto_social"].ToString().Trim();
                p.nombre_gerente = dt.Rows[0]["nombre_gerente"].ToString().Trim();
                p.nombre = dt.Rows[0]["nombre"].ToString().Trim();
                p.lugar_nacimiento = dt.Rows[0]["lugar_nacimiento"].ToString().Trim();
                p.profesion = dt.Rows[0]["profesion"].ToString().Trim();
                // tipo_doc and sexo are strict Boolean conversions; DBNull in either throws.
                p.tipo_doc = Boolean.Parse(dt.Rows[0]["tipo_doc"].ToString());
                p.sexo = Boolean.Parse(dt.Rows[0]["sexo"].ToString());
                p.venc_pas = DateTime.Parse(dt.Rows[0]["venc_pas"].ToString());
                p.tarj_cred = dt.Rows[0]["tarj_cred"].ToString();
                p.venc_tarj = DateTime.Parse(dt.Rows[0]["venc_tarj"].ToString());
                // The column is read as "Eliminado" with a capital E; DataRow lookups by name
                // ignore case when no two columns differ only in case.
                p.eliminado = Boolean.Parse(dt.Rows[0]["Eliminado"].ToString());
                
                // Members of Perfil not read above keep their constructor defaults.
                return p;
            }
            catch
            {
                throw;
            };
        }

        public static DataSet GetPerfiles(Int32 Modo, Perfil elemento, PerfilFiltro elemento2, Boolean Eliminado, Identidad iden)
        {
            try
            {
                // Returns the whole DataSet. The single-record overload above reads only its
                // Tables[0].
                return Access.GetPerfiles(Modo, elemento, elemento2, Eliminado, iden);
            }
            catch
            {
                throw;
            };
        }

        public static DataSet RepPerfiles(Int32 Modo, Perfil elemento, PerfilFiltro elemento2, Boolean Eliminado, Identidad iden)
        {
            try
            {
                // Same arguments as GetPerfiles, sent to Access.RepPerfiles.
                return Access.RepPerfiles(Modo, elemento, elemento2, Eliminado, iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutPerfiles(Perfil elemento, Identidad iden)
        {
            try
            {
                // The Perfil object goes to Access untrimmed, even though the reader above trims
                // most text fields.
                return Access.PutPerfiles(elemento, iden);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region NacionalidadIdioma

        /// <summary>
        /// Single-row read; an unknown id_naid throws IndexOutOfRangeException.
        /// </summary>
        public static NacionalidadIdioma GetNacionalidadesIdiomas(Int32 id_naid, Identidad iden)
        {
            try
            {
                NacionalidadIdioma elemento = new NacionalidadIdioma();
                // Only id_naid is set on the filter object before the query.
                elemento.id_naid = id_naid;

                DataTable dt = Access.GetNacionalidadesIdiomas(elemento, iden);
                // id_naci and id_lang are strict Int32 conversions, and eliminado is a strict
                // Boolean.
                elemento.id_naci = Int32.Parse(dt.Rows[0]["id_naci"].ToString());
                elemento.id_lang = Int32.Parse(dt.Rows[0]["id_lang"].ToString());
                elemento.eliminado = Boolean.Parse(dt.Rows[0]["eliminado"].ToString());
                return elemento;
            }
            catch
            {
                throw;
            };
        }

        public static DataTable GetNacionalidadesIdiomas(NacionalidadIdioma elemento, Identidad iden)
        {
            try
            {
                return Access.GetNacionalidadesIdiomas(elemento, iden);
            }
            catch
            {
                throw;
            };
        }

        public static DataTable RepNacionalidadesIdiomas(NacionalidadIdioma elemento, Identidad iden)
        {
            try
            {
                return Access.RepNacionalidadesIdiomas(elemento, iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutNacionalidadesIdiomas(NacionalidadIdioma elemento, Identidad iden)
        {
            try
            {
                // The NacionalidadIdioma object reaches Access unchanged.
                return Access.PutNacionalidadesIdiomas(elemento, iden);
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
                // This language list goes through Access with iden, unlike GetSevenManIdiomas near
                // the top.
                return Access.GetIdiomasCombo(iden);
            }
            catch
            {
                throw;
            };
        }
        #endregion

        #region Bitacora

        /// <summary>
        /// GetOperadores
        /// Obtiene los operadores
        /// </summary>
        public static DataTable GetOperadores()
        {
            try
            {
                // No Identidad is passed, so the operator list comes from the shared External
                // source.
                return External.GetOperadores();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// GetModulos
        /// Obtiene los módulos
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
        /// GetAplicaciones
        /// Obtiene las aplicaciones del módulo seleccionado
        /// </summary>
        public static DataTable GetAplicaciones(int id_modulo)
        {
            try
            {
                // id_modulo is forwarded unchecked.
                return External.GetAplicaciones(id_modulo);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// GetDatos
        /// Obtiene la base de datos del módulo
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
        /// GetOpciones
        /// Obtiene las opciones de la aplicación seleccionada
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
        /// GetBitacora
        /// Obtiene la información para la bitacora en base a los parametros ingresados
        /// </summary>
        public static DataSet GetBitacora(Bitacora elemento)
        {
            try
            {
                // The Bitacora object carries the filter. The result is a DataSet, so it can hold
                // more than one table.
                return External.GetBitacora(elemento);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Impresora
        public static string GetImpresora(int id_repo, Identidad iden)
        {
            try
            {
                // The printer name comes from Access as a string for one id_repo.
                return Access.GetImpresora(id_repo, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the paper from the first row only. No row throws, and DBNull in id_papel, ancho
        /// or largo throws FormatException.
        /// </summary>
        public static Papel GetPapeles(int id_repo, Identidad iden)
        {
            try
            {
                DataTable impr = Access.GetPapeles(id_repo, iden);
                // The object initializer assigns members in the order written. If a later
                // conversion throws, the partly built Papel is discarded and none reaches the
                // caller.
                return new Papel()
                {
                    id_papel = Int32.Parse(impr.Rows[0]["id_papel"].ToString()),
                    descripcion = impr.Rows[0]["descripcion"].ToString(),
                    ancho = Int32.Parse(impr.Rows[0]["ancho"].ToString()),
                    largo = Int32.Parse(impr.Rows[0]["largo"].ToString())
                };
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetManPapeles()
        {
            try
            {
                // This paper list comes from External without Identidad, while GetPapeles reads
                // one paper per report through Access.
                return External.GetManPapeles();
            }
            catch
            {
                throw;
            }
        }
        
        public static DataTable GetImpresoras(Identidad iden)
        {
            try
            {
                return Access.GetImpresoras(iden);
            }
            catch
            {
                throw;
            };
        }

        public static Int32 PutImpresoras(Impresora elemento, Identidad iden)
        {
            try
            {
                // The Impresora object reaches Access unchanged.
                return Access.PutImpresoras(elemento, iden);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #endregion

    }
}
