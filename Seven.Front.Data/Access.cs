/*
 * Reads and writes the hotel front-office database through ADO.NET. Almost every method builds a
 * SqlConnection from Configuracion.CONEXION_MAIN keyed by the caller's user id (iden.U), wraps one
 * SQL statement or stored-procedure call in a SqlCommand, and fills a DataTable through a
 * SqlDataAdapter. Most lookups come in pairs: one filters on eliminado = 0 and an "All" variant
 * drops that filter. The write methods PutConfiguracion, PutConfiguracionUsuario and PutVuelos
 * first ask Seguridad.VerficarPermiso for a permission code and touch the database only when it
 * returns 1. The last two run the write and its audit entry in one transaction on one connection,
 * so both commit or both roll back. Exceptions reach the caller unchanged, except in
 * GetFechaHotelera, which returns a fixed date instead.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Objects;

namespace Seven.Front.Data
{
    public partial class Access
    {
        /// <summary>
        /// Returns only the first result set that GetInfoDS produces for the given query text.
        /// Indexing Tables[0] fails when the query returns no result set at all.
        /// </summary>
        public static DataTable GetInfo(string Consulta, Identidad iden)
        {
            try
            {
                return GetInfoDS(Consulta, iden).Tables[0];
            }
            catch
            {
                // A bare "throw;" rethrows with the original stack trace, so callers see the same
                // exception they would without this try block.
                throw;
            }

        }

        /// <summary>
        /// Runs the caller-supplied SQL text exactly as given against the user's main database and
        /// returns every result set. A batch with two SELECT statements fills two tables, which the
        /// adapter names Table and Table1.
        /// </summary>
        public static DataSet GetInfoDS(string Consulta, Identidad iden)
        {
            try
            {
                DataSet DS = new DataSet();
                // The connection string is chosen by the user id in iden.U, so iden must not be
                // null.
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd = new SqlCommand(Consulta);
                SqlDataAdapter DA = new SqlDataAdapter();
                DA.SelectCommand = cmd;
                cmd.Connection = MainLink;
                // The connection is opened before Fill, so the adapter does not close it
                // afterwards, because it only closes connections it opened itself. The explicit
                // Close below is therefore what releases it on success.
                MainLink.Open();
                DA.Fill(DS);
                MainLink.Close();
                return DS;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Reads only the company name column from the configuration row with IdConfiguracion 1.
        /// The table is returned without checks, so it can have zero rows.
        /// </summary>
        public static DataTable GetConfigEmpresa(Identidad iden)
        {
            DataTable t = new DataTable();
            SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
            SqlCommand cmd = new SqlCommand("SELECT NombreEmpresa FROM HOTEWCON WHERE IdConfiguracion = 1");
            SqlDataAdapter da = new SqlDataAdapter();
            da.SelectCommand = cmd;
            cmd.Connection = MainLink;
            MainLink.Open();
            da.Fill(t);
            MainLink.Close();
            return t;
        }

        /// <summary>
        /// Reads the sales-tax value from configuration row 1 and converts it to float. There is no
        /// try block, so every failure propagates directly.
        /// </summary>
        public static float GetConfigEmpresaImpVentas(Identidad iden)
        {
            DataTable t = new DataTable();
            SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
            SqlCommand cmd = new SqlCommand("SELECT ImpuestoVentas FROM HOTEWCON WHERE IdConfiguracion = 1");
            SqlDataAdapter da = new SqlDataAdapter();
            da.SelectCommand = cmd;
            cmd.Connection = MainLink;
            MainLink.Open();
            da.Fill(t);
            MainLink.Close();
            // The value is converted to text and then parsed with the current culture. For
            // example, a stored 13 becomes "13" and parses to 13f. An empty table throws on
            // Rows[0]. A DBNull value becomes an empty string, and float.Parse throws
            // FormatException on it.
            return float.Parse(t.Rows[0]["ImpuestoVentas"].ToString());
        }
        
        /// <summary>
        /// Returns every column of configuration row 1, unlike the two single-column readers above.
        /// </summary>
        public static DataTable GetConfiguracion(Identidad iden)
        {
            try
            {
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd = new SqlCommand("SELECT * FROM HOTEWCON WHERE IdConfiguracion = 1");
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                return t;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the Captcha flag for the web configuration and records who changed it. It works
        /// against the management database (CONEXION_MAN) rather than the per-user main database.
        /// It returns 1 on success and -2147483647 when permission is not granted.
        /// </summary>
        public static int PutConfiguracion(Config elemento, Identidad iden)
        {
            try
            {
                // A result of 1 allows the change and 0 denies it. Any other value skips both
                // branches and returns the sentinel without setting Memoria.Error.
                int Release = Seguridad.VerficarPermiso(iden.U, Parametros.O101037_MODIF_PARAM_GENERALES);
                // -2147483647 is int.MinValue + 1. It stays as the result unless the update path
                // completes.
                int ret = -2147483647;
                if (Release == 1)
                {
                    // The user's cache entry is fetched before connecting, because its Nombre,
                    // UsrIP and IdDatosIPM fill the audit row written after the update.
                    Objects.Cache myCache = MainCache.GetCache(iden.U);
                    try
                    {
                        // The braces below form a plain block, not a using statement. The
                        // connection is released by the Close call at the end of that block.
                        SqlConnection SevenManLink = new SqlConnection(Configuracion.CONEXION_MAN());
                        {
                            SevenManLink.Open();
                            // Only the row with IdConfigWeb 1 is changed. The id is a constant in
                            // the text, and the Captcha value travels as a bit parameter.
                            SqlCommand cmd = new SqlCommand("UPDATE WebConfig SET " +
                                                            "Captcha = @Captcha " +
                                                            "WHERE IdConfigWeb = " + "1");
                            cmd.Parameters.Add("@Captcha", System.Data.SqlDbType.Bit).Value = elemento.Captcha;
                            cmd.Connection = SevenManLink;
                            cmd.ExecuteNonQuery();
                            // REGISTRO DE AUDITORIA EN SEVEN MAN
                            cmd = new SqlCommand("INSERT INTO [" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Log_Sheet] " +
                                                        " (Marca, id_terminal, observaciones, id_oper, id_datos, id_opc) VALUES " +
                                                        " (@Fecha, (SELECT TOP 1 id_terminal FROM [" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Terminales] ORDER BY id_terminal ASC), " +
                                                        " @Anotacion, @IdUsuario, @IdDatos, @Opcion)");
                            // The audit row uses the lowest id_terminal from the Terminales table,
                            // chosen by the subquery. The database name comes from
                            // Configuracion.SEVEN_MAN_DB, placed inside brackets.
                            cmd.Parameters.Add("@Fecha", System.Data.SqlDbType.DateTime).Value = DateTime.Now;
                            // The note has the form "[Nombre @ UsrIP]", built from the cache entry
                            // fetched above.
                            cmd.Parameters.Add("@Anotacion", System.Data.SqlDbType.VarChar, 255).Value = "[" + myCache.Nombre + " @ " + myCache.UsrIP + "]";
                            cmd.Parameters.Add("@IdUsuario", System.Data.SqlDbType.Int).Value = iden.U;
                            cmd.Parameters.Add("@IdDatos", System.Data.SqlDbType.Int).Value = myCache.IdDatosIPM;
                            // The option is recorded here as the literal 101037.
                            cmd.Parameters.Add("@Opcion", System.Data.SqlDbType.Int).Value = 101037;
                            SqlDataAdapter da = new SqlDataAdapter();
                            da.SelectCommand = cmd;
                            cmd.Connection = SevenManLink;
                            cmd.ExecuteNonQuery();
                            SevenManLink.Close();

                            // The in-memory flag changes only after both the update and the audit
                            // insert have succeeded. If either throws, Memoria.CAPTCHA keeps its
                            // old value.
                            Memoria.CAPTCHA = elemento.Captcha;

                            ret = 1;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                else if (Release == 0)
                {
                    // On denial, the message is left in the shared Memoria.Error and the sentinel
                    // is returned, so callers read the reason from there.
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
        /// Loads the settings of the calling user by passing iden.U to
        /// WFDK_ConfiguracionUsuario_GetInfo. No permission check is made.
        /// </summary>
        public static DataTable GetConfiguracionUsuario(Identidad iden)
        {
            try
            {
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The EXEC text names only the parameter, and its value is supplied through the
                // typed Int parameter below.
                SqlCommand cmd = new SqlCommand("EXEC [WFDK_ConfiguracionUsuario_GetInfo] @IdOperador");
                cmd.Parameters.Add("@IdOperador", System.Data.SqlDbType.Int).Value = iden.U;
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                return t;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the caller's own printer and overbooking settings and writes an audit entry, both
        /// in one transaction. It returns the Id from the first row the procedure returns.
        /// </summary>
        public static int PutConfiguracionUsuario(ConfigUsuario elemento, Identidad iden)
        {
            try
            {
                int Release = Seguridad.VerficarPermiso(iden.U, Parametros.O109007_CONFIGURACION_USUARIO);

                // This -1 is replaced on every path that returns: the Id from the procedure,
                // -2147483647 on denial, or an exception.
                int ret = -1;

                if (Release == 1)
                {
                    SqlTransaction trans;
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    // The transaction is begun before any command runs. While it is pending, every
                    // command on MainLink must carry it, which is why cmd.Transaction is set
                    // below; without it, SqlClient refuses to execute the command.
                    trans = MainLink.BeginTransaction();
                    try
                    {
                        DataTable t = new DataTable();
                        SqlCommand cmd = new SqlCommand("EXEC [WFDK_ConfiguracionUsuario_PutInfo] @IdOperador, @factura, @alertar_sobreventa, @calcular_sobreventa_cupos, @permitir_sobreventa, @permitir_doblepreasignacion, @impresora, @impresora_cheq, @impresora_fact, @impresora_rec");
                        cmd.Parameters.Add("@IdOperador", System.Data.SqlDbType.Int).Value = iden.U;
                        cmd.Parameters.Add("@factura", System.Data.SqlDbType.Bit).Value = elemento.factura;
                        cmd.Parameters.Add("@alertar_sobreventa", System.Data.SqlDbType.Bit).Value = elemento.alertar_sobreventa;
                        cmd.Parameters.Add("@calcular_sobreventa_cupos", System.Data.SqlDbType.Bit).Value = elemento.calcular_sobreventa_cupos;
                        cmd.Parameters.Add("@permitir_sobreventa", System.Data.SqlDbType.Bit).Value = elemento.permitir_sobreventa;
                        cmd.Parameters.Add("@permitir_doblepreasignacion", System.Data.SqlDbType.Bit).Value = elemento.permitir_doblepreasignacion;
                        cmd.Parameters.Add("@impresora", System.Data.SqlDbType.VarChar, 500).Value = elemento.impresora;
                        cmd.Parameters.Add("@impresora_cheq", System.Data.SqlDbType.VarChar, 500).Value = elemento.impresora_cheq;
                        cmd.Parameters.Add("@impresora_fact", System.Data.SqlDbType.VarChar, 500).Value = elemento.impresora_fact;
                        cmd.Parameters.Add("@impresora_rec", System.Data.SqlDbType.VarChar, 500).Value = elemento.impresora_rec;
                        cmd.Connection = MainLink;
                        cmd.Transaction = trans;
                        SqlDataAdapter da = new SqlDataAdapter();
                        da.SelectCommand = cmd;
                        // Fill is used rather than ExecuteNonQuery because the procedure returns a
                        // row with an Id column. An empty result makes Rows[0] throw, which
                        // triggers the rollback below.
                        da.Fill(t);
                        ret = int.Parse(t.Rows[0]["Id"].ToString());

                        // The log entry receives the same connection and transaction, so it is
                        // committed or rolled back together with the settings write.
                        External.PutSevenManLogSheet(Parametros.O109007_CONFIGURACION_USUARIO, "Cambiar la Configuracion del Usuario", MainLink, trans, iden);

                        trans.Commit();
                        MainLink.Close();
                    }
                    catch
                    {
                        // The order matters: roll back, then close, then rethrow, so the caller
                        // still gets the original exception.
                        trans.Rollback();
                        MainLink.Close();
                        throw;
                    }
                }
                else
                {
                    // Unlike PutConfiguracion, every non-1 result, including 0, lands here, and
                    // Memoria.Error is not set.
                    ret = -2147483647;
                }
                return ret;
            }
            catch
            {
                throw;
            }
        }

        // Carga las opciones de Front del Usuario Actual

        public static DataTable GetAccordion(int IdUsuario, string LangCode, Identidad iden)
        {
            try
            {
                // IdUsuario is passed separately from iden. The connection is chosen by iden.U,
                // but FrontAccordion receives IdUsuario, so the two can refer to different users.
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd = new SqlCommand("EXEC [FrontAccordion] @IdUsuario, @LangCode");
                cmd.Parameters.Add("@IdUsuario", System.Data.SqlDbType.Int).Value = IdUsuario;
                // The language code is sent as VarChar of length 5.
                cmd.Parameters.Add("@LangCode", System.Data.SqlDbType.VarChar, 5).Value = LangCode;
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                return t;
            }
            catch
            {
                throw;
            }
        }

        // Guarda las opciones cerradas o abiertas para una cuenta de usuario

        public static int PutAccordionUser(int IdUsuario, int IdOpcion, int Orden, int Activar, Identidad iden)
        {
            try
            {

                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd = new SqlCommand("EXEC [FrontAccordionUser] @IdUsuario, @IdOpcion, @Orden, @Activar");
                cmd.Parameters.Add("@IdUsuario", System.Data.SqlDbType.Int).Value = IdUsuario;
                cmd.Parameters.Add("@IdOpcion", System.Data.SqlDbType.Int).Value = IdOpcion;
                cmd.Parameters.Add("@Orden", System.Data.SqlDbType.Int).Value = Orden;
                cmd.Parameters.Add("@Activar", System.Data.SqlDbType.Bit).Value = Activar;
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                // Runs FrontAccordionUser with ExecuteNonQuery, so no rows are read back.
                cmd.ExecuteNonQuery();
                MainLink.Close();
                // The constant 1 means the procedure ran. Any failure arrives as an exception, not
                // as a different return value.
                return 1;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the hotel business date stored in HOTETABL. It never throws, because its catch
        /// block returns a fixed date.
        /// </summary>
        public static DateTime GetFechaHotelera(Identidad iden)
        {
            try
            {
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // TOP 1 without ORDER BY takes whichever row the server returns first, so the
                // table is expected to hold a single row.
                SqlCommand cmd = new SqlCommand("SELECT TOP 1 fecha_hotelera FROM HOTETABL");
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                // The value goes through ToString and then a culture-dependent DateTime.Parse. A
                // DBNull value becomes an empty string and fails to parse, which ends up in the
                // catch block.
                return DateTime.Parse(t.Rows[0]["fecha_hotelera"].ToString());
            }
            catch
            {
                // Any failure returns 1 January 2000: connection errors, an empty table and
                // unparsable values alike. Callers have to treat that date as the failure signal.
                return new DateTime(2000, 1, 1);
            }
        }
        
        // Carga las configuraciones de front del Cliente seleccionado
        public static DataTable GetConfigFront(Identidad iden)
        {
            try
            {
                // WFDKS_GetFrontConfig takes no parameters, so the result depends only on the
                // database that CONEXION_MAIN(iden.U) resolves to.
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd = new SqlCommand("EXEC [WFDKS_GetFrontConfig]");
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                return t;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetCuentasFront(Identidad iden)
        {
            try
            {
                // This follows the same pattern, calling WFDKS_GetCuentasFront without parameters
                // and returning its first result set.
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd = new SqlCommand("EXEC WFDKS_GetCuentasFront");
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                return t;
            }
            catch
            {
                throw;
            }
        }

        // Carga los Contratos
        public static DataTable GetContratosCombo(Identidad iden)
        {
            try
            {
                // Returns only contracts not marked as deleted, ordered by contract code.
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd = new SqlCommand("SELECT * FROM HOTECONT WHERE eliminado = 0 ORDER BY contrato");
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                return t;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same query as GetContratosCombo without the eliminado filter, so deleted contracts are
        /// included.
        /// </summary>
        public static DataTable GetContratosComboAll(Identidad iden)
        {
            try
            {
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd = new SqlCommand("SELECT * FROM HOTECONT ORDER BY contrato");
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                return t;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetContratosAgenciaCombo(Identidad iden)
        {
            try
            {
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The inner join keeps only contracts whose id_agen matches an agency row with
                // directo = 0. Contracts with no matching agency drop out. Only the contract
                // columns (ta.*) are returned.
                SqlCommand cmd = new SqlCommand("SELECT ta.* FROM " +
                "      HOTECONT ta INNER JOIN HOTEAGEN ag ON ta.id_agen = ag.id_agen " +
                "WHERE ta.eliminado = 0  " +
                "  AND ag.directo = 0 ORDER BY contrato");
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                return t;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable FindTarifas(string contrato, string desc_cont, bool rooming, Identidad iden)
        {
            try
            {
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The search values are typed parameters of VarChar 50, VarChar 100 and bit. How
                // they filter is decided inside WFDK_Tarifas_FindInfo.
                SqlCommand cmd = new SqlCommand("EXEC [WFDK_Tarifas_FindInfo] @contrato, @desc_cont, @rooming");
                cmd.Parameters.Add("@contrato", System.Data.SqlDbType.VarChar, 50).Value = contrato;
                cmd.Parameters.Add("@desc_cont", System.Data.SqlDbType.VarChar, 100).Value = desc_cont;
                cmd.Parameters.Add("@rooming", System.Data.SqlDbType.Bit).Value = rooming;

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                return t;
            }
            catch
            {
                throw;
            }
        }

        // Carga de Tarifas por Moneda
        public static DataTable GetTarifasXMoneda(Identidad iden)
        {
            try
            {
                // WFDK_TarifasXMoneda_GetInfo is called without parameters, and its first result
                // set is returned.
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd = new SqlCommand("EXEC [WFDK_TarifasXMoneda_GetInfo]");
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                return t;
            }
            catch
            {
                throw;
            }
        }

        // Carga los Regimenes
        public static DataTable GetRegimenesAlojamientoCombo(Identidad iden)
        {
            try
            {
                // Returns accommodation regimens not marked as deleted, ordered by cod_ralo.
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd = new SqlCommand("SELECT * FROM HOTERALO WHERE eliminado = 0 ORDER BY cod_ralo");
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                return t;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetRegimenesAlojamientoComboAll(Identidad iden)
        {
            try
            {
                // Same as the filtered version above, but deleted regimens are included.
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd = new SqlCommand("SELECT * FROM HOTERALO ORDER BY cod_ralo");
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                return t;
            }
            catch
            {
                throw;
            }
        }

        // Carga las monedas
        public static DataTable GetMonedasCombo(Identidad iden)
        {
            try
            {
                // Returns currencies from SICLAMON not marked as deleted, ordered by cod_mone.
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd = new SqlCommand("SELECT * FROM SICLAMON WHERE eliminado = 0 ORDER BY cod_mone");
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                return t;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetMonedasComboAll(Identidad iden)
        {
            try
            {
                // Returns all currencies, including deleted ones, in the same order.
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd = new SqlCommand("SELECT * FROM SICLAMON ORDER BY cod_mone");
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                return t;
            }
            catch
            {
                throw;
            }
        }

        // Carga los listados de descuentos
        public static DataTable GetDescuentosCombo(int Modo, Identidad iden)
        {
            try
            {
                // Discounts are always limited to rows that are not deleted and have a nonzero
                // activo. Modo then narrows them further.
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                string codstr1 = "SELECT * FROM HOTEDESC WHERE eliminado = 0 AND activo <> 0 ";
                string codstr2;
                // Modo 1 excludes tipo_dcto 4, and Modo 2 keeps only tipo_dcto 1. Any other value,
                // including 0, adds nothing. For example, Modo 2 yields "... activo <> 0  AND
                // tipo_dcto = 1  ORDER BY porc_dcto".
                switch (Modo)
                {
                    case 1:
                        codstr2 = " AND tipo_dcto <> 4 ";
                        break;
                    case 2:
                        codstr2 = " AND tipo_dcto = 1 ";
                        break;
                    default:
                        codstr2 = "";
                        break;
                }
                SqlCommand cmd = new SqlCommand(codstr1 + codstr2 + " ORDER BY porc_dcto");
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                return t;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the same Modo mapping as GetDescuentosCombo but applies no eliminado or activo
        /// filter, so deleted and inactive discounts are included.
        /// </summary>
        public static DataTable GetDescuentosComboAll(int Modo, Identidad iden)
        {
            try
            {
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                string dea = "SELECT * FROM HOTEDESC ";
                string dcodstr2;
                switch (Modo)
                {
                    case 1:
                        // The base query here has no WHERE clause, so each fragment must supply
                        // its own. The default case yields "SELECT * FROM HOTEDESC  ORDER BY
                        // porc_dcto".
                        dcodstr2 = "WHERE tipo_dcto <> 4 ";
                        break;
                    case 2:
                        dcodstr2 = "WHERE tipo_dcto = 1 ";
                        break;
                    default:
                        dcodstr2 = "";
                        break;
                }
                SqlCommand cmd = new SqlCommand(dea + dcodstr2 + " ORDER BY porc_dcto");
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                return t;
            }
            catch
            {
                throw;
            }
        }

        // Carga los Datos de Agentes de Venta
        public static DataTable GetAgenteVentasCombo(Identidad iden)
        {
            try
            {
                // Returns sales agents not marked as deleted, ordered by Nombre.
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd = new SqlCommand("SELECT * FROM HOTEVENTA WHERE eliminado = 0 ORDER BY Nombre");
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                return t;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetAgenteVentasComboAll(Identidad iden)
        {
            try
            {
                // Returns all sales agents, including deleted ones, ordered by Nombre.
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd = new SqlCommand("SELECT * FROM HOTEVENTA ORDER BY Nombre");
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                return t;
            }
            catch
            {
                throw;
            }
        }

        // Carga Vuelos

        public static DataTable GetVuelos(Vuelo elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                // Passes the flight id and the Eliminado flag to WFDK_Vuelos_GetInfo. elemento
                // must not be null.
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd = new SqlCommand("EXEC [WFDK_Vuelos_GetInfo] @id_vuel, @Eliminado");
                // The id is sent as SmallInt, so it must fit between -32768 and 32767.
                cmd.Parameters.Add("@id_vuel", System.Data.SqlDbType.SmallInt).Value = elemento.id_vuel;
                cmd.Parameters.Add("@Eliminado", System.Data.SqlDbType.Bit).Value = Eliminado;
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                return t;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable RepVuelos(Vuelo elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Only the Eliminado flag is sent to WFDK_Vuelos_RepInfo.
                SqlCommand cmd = new SqlCommand("EXEC [WFDK_Vuelos_RepInfo] @Eliminado");
                cmd.Parameters.Add("@Eliminado", System.Data.SqlDbType.Bit).Value = Eliminado;
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                return t;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Creates, edits or deletes a flight after the permission check for option 101009
        /// succeeds. The procedure call and the audit entry run in one transaction. It returns the
        /// procedure's Id, or -2147483647 when permission is not 1, without setting Memoria.Error.
        /// </summary>
        public static int PutVuelos(Vuelo elemento, Identidad iden)
        {
            try
            {
                int Release = Seguridad.VerficarPermiso(iden.U, 101009);

                int ret = -2147483647;

                if (Release == 1)
                {
                    SqlTransaction trans;
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    trans = MainLink.BeginTransaction();
                    try
                    {
                        DataTable t = new DataTable();
                        // All eight fields of the flight are sent. hora is sent as Char 8 and
                        // dia_sem as Char 3, and these types are fixed-length.
                        SqlCommand cmd = new SqlCommand("EXEC [WFDK_Vuelos_PutInfo] @id_vuel, @vuelo, @llegada, @lugar, "+
                                                        " @hora, @dia_sem, @aeropuerto, @eliminado");
                        cmd.Parameters.Add("@id_vuel", System.Data.SqlDbType.SmallInt).Value = elemento.id_vuel;
                        cmd.Parameters.Add("@vuelo", System.Data.SqlDbType.VarChar, 10).Value = elemento.vuelo;
                        cmd.Parameters.Add("@llegada", System.Data.SqlDbType.Bit).Value = elemento.llegada;
                        cmd.Parameters.Add("@lugar", System.Data.SqlDbType.VarChar, 20).Value = elemento.lugar;
                        cmd.Parameters.Add("@hora", System.Data.SqlDbType.Char, 8).Value = elemento.hora;
                        cmd.Parameters.Add("@dia_sem", System.Data.SqlDbType.Char, 3).Value = elemento.dia_sem;
                        cmd.Parameters.Add("@aeropuerto", System.Data.SqlDbType.VarChar, 20).Value = elemento.aeropuerto;
                        cmd.Parameters.Add("@eliminado", System.Data.SqlDbType.Bit).Value = elemento.eliminado;
                        cmd.Connection = MainLink;
                        cmd.Transaction = trans;
                        SqlDataAdapter da = new SqlDataAdapter();
                        da.SelectCommand = cmd;
                        da.Fill(t);
                        // The Id comes from the first row the procedure returns. An empty result
                        // throws here and causes the rollback.
                        ret = int.Parse(t.Rows[0]["Id"].ToString());

                        // Eliminado takes precedence over the id, and an id of 0 means a new
                        // flight. For example, eliminado false with id_vuel 0 gives "Crear",
                        // id_vuel 5 gives "Editar", and eliminado true with any id gives
                        // "Eliminar".
                        string AccAction = elemento.eliminado ? "Eliminar" : elemento.id_vuel == 0 ? "Crear" : "Editar";
                        // The log text joins the action and the flight code, for example "Crear
                        // Vuelos [AB123]". It is written inside the same transaction as the flight
                        // change.
                        External.PutSevenManLogSheet(101009, AccAction + " Vuelos [" + elemento.vuelo + "]", MainLink, trans, iden);

                        trans.Commit();
                        MainLink.Close();
                    }
                    catch
                    {
                        // Both the flight change and its log entry are undone before the exception
                        // is rethrown.
                        trans.Rollback();
                        MainLink.Close();
                        throw;
                    }
                }

                return ret;
            }
            catch
            {
                throw;
            }
        }

        // Carga los Vuelos para el Location
        public static DataTable GetVuelosCombo(Identidad iden)
        {
            try
            {
                // Returns flights not marked as deleted, ordered by flight code. No "All" variant
                // exists for this list.
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd = new SqlCommand("SELECT * FROM HOTEVUEL WHERE eliminado = 0 ORDER BY vuelo");
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                return t;
            }
            catch
            {
                throw;
            }
        }
    }
}
