/*
 * Saves the hotel's general parameters and hotel dates in HOTETABL, with web settings in HOTESWCO
 * row 1, and reads and saves the report printer rows of HOTEIMPR, including which printer a report
 * goes to for the calling operator. PutConfigFront builds its two UPDATE statements from the
 * field-name arrays and has ParametroConfigFront bind each field by reflection on ConfigFront
 * while collecting a change list for the log, so every array entry must be both a ConfigFront
 * property and a column name. Each write checks permission O101037, runs its statements and the
 * log sheet row in one transaction, and on a result of 0 sets Memoria.Error. Each read opens its
 * own connection and fills a DataTable.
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
        #region ConfigFront
        /// <summary>
        /// The general parameters that PutConfigFront saves: every ConfigFront column but the hotel
        /// dates (PutConfigFrontMH) and the closing flag cerrando, which the night audit keeps.
        /// </summary>
        private static readonly string[] CamposConfigFront = { "id_cuenta", "id_mone", "consec_fact", "consec_cheque",
            "consec_no_factura", "consec_nota", "prefijo_fact", "prefijo_no_fact", "id_cuenta_cc", "impu_diario",
            "acceso_operacional", "prod_fag_1dia", "nrofact_ext", "boleta_factura", "dega_nu_show", "dega_caduco",
            "recibo_paid_out", "recibo_dega", "recibo_cange", "lina_cfag", "consec_reserva", "default_nac", "consec_rooming",
            "imprimir_res_conf", "max_cheques", "libro", "asto_automatico", "mantenimiento", "id_ralo", "numero_tcf",
            "procesa_llamada", "integra_asiento", "consec_cierre", "dias_cierre", "consec_dega", "prefijo_dega",
            "prefijo_dapt", "consec_dapt", "recibo_dapt", "impr_cierre", "prt_name", "limpia_sucia", "lineas_facturas",
            "copias_factura", "tarjeta_registro", "consec_cdivisa", "dia_in_out", "cheque_factura", "contabil", "pventa",
            "rese_precio_medio", "auto_prorroga", "DirBK", "id_multabl", "teldestino", "telorigen", "chadestino",
            "chaorigen", "cier_password", "tarj_reg_1lin", "tarj_reg_1lin_rese", "tarj_reg_1lin_room" };

        /// <summary>
        /// The web settings of HOTESWCO row 1 that PutConfigFront saves with them.
        /// </summary>
        private static readonly string[] CamposConfigWeb = { "tiempo_sesion", "impresora_sys", "impresora_sys_cheq",
            "impresora_sys_fact", "impresora_sys_rec", "impresion_dir_fact" };

        /// <summary>
        /// Adds field Campo of elemento to Q (cier_password PassED-encoded) and, when it differs
        /// from original, notes the change in Cambios (the closing password without its values).
        /// </summary>
        private static void ParametroConfigFront(SqlCommand Q, string Campo, ConfigFront elemento, ConfigFront original, ref string Cambios)
        {
            // GetProperty returns null for a name ConfigFront does not have, so a misspelt entry
            // in either array throws NullReferenceException here; that happens inside
            // PutConfigFront's transaction, which then rolls back.
            object Valor = typeof(ConfigFront).GetProperty(Campo).GetValue(elemento);
            object Anterior = typeof(ConfigFront).GetProperty(Campo).GetValue(original);
            // The static Equals compares the boxed values by value and treats two nulls as equal.
            // Example: dias_cierre going from 3 to 5 appends "dias_cierre: 3 -> 5; ".
            if (!Equals(Valor, Anterior))
                Cambios += Campo == "cier_password" ? Campo + "; " : Campo + ": " + Anterior + " -> " + Valor + "; ";
            // Encoding happens after the comparison, so the change check sees the plain passwords
            // and only the encoded value is sent.
            if (Campo == "cier_password")
                Valor = Seguridad.PassED(elemento.cier_password);
            // The SQL type follows the runtime type of the value: bool becomes Bit, short
            // SmallInt, int Int, and everything else, null included since the is tests fail on
            // null, becomes VarChar(500).
            if (Valor is bool)
                Q.Parameters.Add("@" + Campo, SqlDbType.Bit).Value = Valor;
            else if (Valor is short)
                Q.Parameters.Add("@" + Campo, SqlDbType.SmallInt).Value = Valor;
            else if (Valor is int)
                Q.Parameters.Add("@" + Campo, SqlDbType.Int).Value = Valor;
            else
                Q.Parameters.Add("@" + Campo, SqlDbType.VarChar, 500).Value = Valor;
        }

        /// <summary>
        /// Saves the general parameters of HOTETABL row elemento.id_tabl and HOTESWCO row 1 under
        /// permission 101037; the log row lists the fields that differ from original (the closing
        /// password without its values). cier_password is stored PassED-encoded, as GetConfigFront
        /// reads it. Returns 1, or -2147483647 when refused.
        /// </summary>
        public static int PutConfigFront(ConfigFront elemento, ConfigFront original, Identidad iden)
        {
            try
            {
                // Only 1 goes ahead; 0 also sets Memoria.Error, and any other value just returns
                // -2147483647.
                int drivePerm = Seguridad.VerficarPermiso(iden.U, Parametros.O101037_MODIF_PARAM_GENERALES);
                int drivePut = -2147483647;
                if (drivePerm == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        string Cambios = "";
                        // Array.ConvertAll turns each name into "name = @name", so the SET list
                        // and the parameters bound below come from the same array and stay in
                        // step; { "id_cuenta", "id_mone" } gives "SET id_cuenta = @id_cuenta,
                        // id_mone = @id_mone".
                        SqlCommand Q = new SqlCommand("UPDATE HOTETABL SET " + string.Join(", ", Array.ConvertAll(CamposConfigFront, c => c + " = @" + c)) + " WHERE id_tabl = @id_tabl");
                        // The web settings row is always id_swco 1, whatever elemento.id_tabl is.
                        SqlCommand QWeb = new SqlCommand("UPDATE HOTESWCO SET " + string.Join(", ", Array.ConvertAll(CamposConfigWeb, c => c + " = @" + c)) + " WHERE id_swco = 1");
                        Q.Parameters.Add("@id_tabl", SqlDbType.Int).Value = elemento.id_tabl;
                        // Both loops append to the same Cambios, so the log lists the HOTETABL and
                        // HOTESWCO changes together, in array order.
                        foreach (string Campo in CamposConfigFront)
                            ParametroConfigFront(Q, Campo, elemento, original, ref Cambios);
                        foreach (string Campo in CamposConfigWeb)
                            ParametroConfigFront(QWeb, Campo, elemento, original, ref Cambios);
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();
                        QWeb.Connection = Db;
                        QWeb.Transaction = Transaccion;
                        // Both updates run in the same transaction, so neither table changes
                        // unless both updates and the log row succeed.
                        QWeb.ExecuteNonQuery();
                        // drivePut is set before the log write; if that write throws, the catch
                        // rethrows and the 1 is never returned.
                        drivePut = 1;

                        // TrimEnd removes the trailing "; " of the last entry, so "dias_cierre: 3
                        // -> 5; libro: A -> B; " becomes "dias_cierre: 3 -> 5; libro: A -> B".
                        // With no differences the text ends in "[]", and the row is still written.
                        External.PutSevenManLogSheet(Parametros.O101037_MODIF_PARAM_GENERALES, "Editar Parametros Generales [" + Cambios.TrimEnd(' ', ';') + "]", Db, Transaccion, iden);

                        Transaccion.Commit();
                        Db.Close();
                    }
                    catch
                    {
                        Transaccion.Rollback();
                        Db.Close();
                        throw;
                    }
                }
                else if (drivePerm == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return drivePut;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Moves the hotel dates (fecha_hotelera and fecha_ult_cierre of HOTETABL row
        /// elemento.id_tabl), which PutConfigFront leaves alone, under permission 101037; the log
        /// row tells the old and new dates. Returns 1, or -2147483647 when refused.
        /// </summary>
        public static int PutConfigFrontMH(ConfigFront elemento, ConfigFront original, Identidad iden)
        {
            try
            {
                int drivePerm = Seguridad.VerficarPermiso(iden.U, Parametros.O101037_MODIF_PARAM_GENERALES);
                int drivePut = -2147483647;
                if (drivePerm == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        // Both dates are always written together, so a caller changing only one
                        // must pass the other unchanged.
                        SqlCommand Q = new SqlCommand("UPDATE HOTETABL SET fecha_hotelera = @fecha_hotelera, fecha_ult_cierre = @fecha_ult_cierre WHERE id_tabl = @id_tabl");
                        Q.Parameters.Add("@fecha_hotelera", SqlDbType.DateTime).Value = elemento.fecha_hotelera;
                        Q.Parameters.Add("@fecha_ult_cierre", SqlDbType.DateTime).Value = elemento.fecha_ult_cierre;
                        Q.Parameters.Add("@id_tabl", SqlDbType.Int).Value = elemento.id_tabl;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();
                        drivePut = 1;

                        // ToShortDateString follows the current culture, so the date format in the
                        // log text depends on the culture the server runs under.
                        External.PutSevenManLogSheet(Parametros.O101037_MODIF_PARAM_GENERALES, "Cambio de Fecha Hotelera [" + original.fecha_hotelera.ToShortDateString() + " -> " + elemento.fecha_hotelera.ToShortDateString() +
                            ", Ultimo Cierre " + original.fecha_ult_cierre.ToShortDateString() + " -> " + elemento.fecha_ult_cierre.ToShortDateString() + "]", Db, Transaccion, iden);

                        Transaccion.Commit();
                        Db.Close();
                    }
                    catch
                    {
                        Transaccion.Rollback();
                        Db.Close();
                        throw;
                    }
                }
                else if (drivePerm == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return drivePut;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Impresora
        /// <summary>
        /// The printer a report goes to: by its tipo_impresora (1 general, 2 cheques, 3 facturas,
        /// 4 recibos) the calling operator's printer of that kind, or the system's when he has
        /// none. A report without a live row gives "".
        /// </summary>
        public static string GetImpresora(int id_repo, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // NULLIF turns an empty operator setting into NULL so COALESCE falls back to the
                // system printer. For tipo_impresora 3 with impresora_fact '', the result is
                // impresora_sys_fact. Any tipo other than 2, 3 or 4, including 1, takes the
                // general pair.
                SqlCommand Q = new SqlCommand("SELECT CASE i.tipo_impresora " +
                                              " WHEN 2 THEN COALESCE(NULLIF(u.impresora_cheq, ''), s.impresora_sys_cheq) " +
                                              " WHEN 3 THEN COALESCE(NULLIF(u.impresora_fact, ''), s.impresora_sys_fact) " +
                                              " WHEN 4 THEN COALESCE(NULLIF(u.impresora_rec, ''), s.impresora_sys_rec) " +
                                              " ELSE COALESCE(NULLIF(u.impresora, ''), s.impresora_sys) END AS impresora " +
                                              " FROM HOTEIMPR i LEFT JOIN ConfiguracionUsuario u ON u.IdOperador = @IdOperador " +
                                              " LEFT JOIN HOTESWCO s ON s.id_swco = 1 " +
                                              " WHERE i.id_repo = @id_repo AND i.eliminado = 0");
                // iden.U is used as the operator id. With no ConfiguracionUsuario row for it, u is
                // null and the system value is used; if HOTESWCO row 1 is missing as well,
                // impresora is NULL.
                Q.Parameters.Add("@IdOperador", SqlDbType.Int).Value = iden.U;
                Q.Parameters.Add("@id_repo", SqlDbType.Int).Value = id_repo;
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Q;
                Q.Connection = Db;
                Db.Open();
                Da.Fill(Datos);
                Db.Close();
                // Only the first row is read. A NULL impresora arrives as DBNull, whose ToString
                // gives an empty string, so that case also returns "".
                return Datos.Rows.Count == 0 ? "" : Datos.Rows[0]["impresora"].ToString();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The paper (management Papeles) of a live report row; none gives an empty table.
        /// </summary>
        public static DataTable GetPapeles(int id_repo, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Papeles is reached by a three-part name in the database named by
                // Configuracion.SEVEN_MAN_DB, over this same connection. The inner JOIN gives no
                // row when id_papel matches no paper.
                SqlCommand Q = new SqlCommand("SELECT p.id_papel, p.descripcion, p.ancho, p.largo FROM HOTEIMPR i " +
                                              " JOIN [" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Papeles] p ON p.id_papel = i.id_papel " +
                                              " WHERE i.id_repo = @id_repo AND i.eliminado = 0");
                Q.Parameters.Add("@id_repo", SqlDbType.Int).Value = id_repo;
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
        /// Every report row, deleted ones included (eliminado), with its paper's description.
        /// </summary>
        public static DataTable GetImpresoras(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The LEFT JOIN keeps reports whose paper is missing, with papel null; both tables
                // have a descripcion column, so the paper's is renamed papel.
                SqlCommand Q = new SqlCommand("SELECT i.id_repo, i.descripcion, i.tipo_impresora, i.id_papel, p.descripcion AS papel, i.eliminado " +
                                              " FROM HOTEIMPR i LEFT JOIN [" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Papeles] p ON p.id_papel = i.id_papel " +
                                              " ORDER BY i.id_repo");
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
        /// Creates or replaces the row of report id_repo under permission 101037 (general
        /// parameters - edit). Returns id_repo, or -2147483647 when refused.
        /// </summary>
        public static int PutImpresoras(Impresora elemento, Identidad iden)
        {
            try
            {
                int drivePerm = Seguridad.VerficarPermiso(iden.U, Parametros.O101037_MODIF_PARAM_GENERALES);
                int drivePut = -2147483647;
                if (drivePerm == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        // An existing report row is replaced; a new one is inserted.
                        SqlCommand Q = new SqlCommand("UPDATE HOTEIMPR SET descripcion = @descripcion, tipo_impresora = @tipo_impresora, " +
                                                      " id_papel = @id_papel, eliminado = @eliminado WHERE id_repo = @id_repo");
                        Q.Parameters.Add("@id_repo", SqlDbType.Int).Value = elemento.id_repo;
                        Q.Parameters.Add("@descripcion", SqlDbType.VarChar, 100).Value = elemento.descripcion;
                        Q.Parameters.Add("@tipo_impresora", SqlDbType.Int).Value = elemento.tipo_impresora;
                        Q.Parameters.Add("@id_papel", SqlDbType.Int).Value = elemento.id_papel;
                        Q.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        // ExecuteNonQuery returns the rows affected. 0 means no row has this
                        // id_repo, so the same command, with its parameters still bound, is rerun
                        // as an INSERT; the caller supplies id_repo and none is generated.
                        if (Q.ExecuteNonQuery() == 0)
                        {
                            Q.CommandText = "INSERT INTO HOTEIMPR (id_repo, descripcion, tipo_impresora, id_papel, eliminado) " +
                                            " VALUES (@id_repo, @descripcion, @tipo_impresora, @id_papel, @eliminado)";
                            Q.ExecuteNonQuery();
                        }
                        drivePut = elemento.id_repo;

                        // The action word depends only on eliminado, so inserts and updates are
                        // logged alike. id_repo 4, "Factura", type 3, paper 2 and eliminado false
                        // log "Editar Impresoras [4 - Factura - 3 - 2]".
                        string task = elemento.eliminado ? "Eliminar / Recuperar" : "Editar";
                        External.PutSevenManLogSheet(Parametros.O101037_MODIF_PARAM_GENERALES, task + " Impresoras [" + elemento.id_repo + " - " + elemento.descripcion + " - " + elemento.tipo_impresora + " - " + elemento.id_papel + "]", Db, Transaccion, iden);

                        Transaccion.Commit();
                        Db.Close();
                    }
                    catch
                    {
                        Transaccion.Rollback();
                        Db.Close();
                        throw;
                    }
                }
                else if (drivePerm == 0)
                {
                    // The refusal reaches the caller through the return value, and the message
                    // text is left in Memoria.Error.
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return drivePut;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
