/*********************************************************************************************
  Descripcion : Clase de acceso a BD de Maestro de Plantillas
**********************************************************************************************/
using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Objects;
using Seven.Front.Settings.Globals;

namespace Seven.Front.Settings.Data
{
    public partial class Access
    {
        /// <summary>
        /// Runs the rate-generation stored procedure for one contract inside a transaction and
        /// records an audit entry, returning 1 on success. Permission is checked first against the
        /// contract-rates edit option. A result of 1 proceeds. A result of 0 sets Memoria.Error and
        /// returns the sentinel -2147483647. Any other result returns the sentinel with no message.
        /// Database failures roll back and propagate to the caller instead of producing a return
        /// code.
        /// </summary>
        public static int PutTarifasGenerar(int id_cont, Identidad iden)
        {
            try
            {
                int AutPermiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                // This sentinel is kept unless the whole transactional block completes, so callers
                // can compare against it to detect a refused operation.
                int retorno = -2147483647;
                if (AutPermiso == 1)
                {
                    try
                    {
                        DataTable dt;
                        SqlCommand cmd;
                        // The connection string is chosen per user through iden.U, so every
                        // statement in this method runs against that user's main database.
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        // Everything from the lookup through the log entry shares this
                        // transaction, so the generated rates and their audit row commit or roll
                        // back together.
                        SqlTransaction tran = conn.BeginTransaction();
                        try
                        {
                            dt = new DataTable();
                            SqlDataAdapter da = new SqlDataAdapter();
                            // Fetches the contract code only to build the log text. If the id
                            // matches no row, Rows[0] below throws, which rolls back before the
                            // procedure has run.
                            cmd = new SqlCommand("SELECT contrato FROM HOTECONT WHERE id_cont = @id_cont");
                            cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            da.SelectCommand = cmd;
                            da.Fill(dt);
                            string contrato = dt.Rows[0]["contrato"].ToString();

                            // The procedure receives only the id and its output is not read.
                            // Success is signalled solely by reaching retorno = 1.
                            cmd = new SqlCommand("EXEC [WFDKS_Tarifas_Generar] @id_cont");

                            cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            cmd.ExecuteNonQuery();
                            // The log call is handed the open connection and transaction so the
                            // audit row is written in the same unit of work. Its message embeds
                            // the contract code read above.
                            External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, "Generar Encabezados de Precios sobre Usos de Habitaciones Automáticamente [" + contrato + "]", conn, tran, iden);
                            tran.Commit();
                            conn.Close();
                            // Set after Commit and Close, so 1 is returned only when the commit
                            // itself succeeded.
                            retorno = 1;
                        }
                        catch
                        {
                            // Undoes the lookup, the procedure and the log writes, then rethrows
                            // so the caller sees the original exception.
                            tran.Rollback();
                            conn.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        // Each outer handler rethrows with a bare throw, keeping the original
                        // stack trace. No failure is turned into a return code.
                        throw;
                    }
                }
                else if (AutPermiso == 0)
                {
                    // Only the explicit 0 result produces a user-facing message. The sentinel is
                    // still returned below.
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return retorno;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Returns template rows from the info procedure, filtered by template id and by four
        /// optional filters. Each filter is a pair: a bit flag (Fil_X) telling the procedure
        /// whether to apply it, and the value vFil_X to compare against. A value is always sent,
        /// even when its flag is false. Resumido and Eliminado are passed through as bits, and the
        /// procedure decides how they shape the result. No permission check is made for this read.
        /// </summary>
        public static DataTable GetPlantillas(Plantilla elemento, PlantillaFiltro elemento2, Boolean Resumido, Boolean Eliminado, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd;

                // Arguments are bound by position, so the order of names in this text must match
                // the procedure's parameter list.
                cmd = new SqlCommand("EXEC [WFDKS_Plantillas_GetInfo] @id_plnt, @Resumido, @Eliminado, @Fil_Codigo, @vFil_Codigo, @Fil_Descripcion, @vFil_Descripcion, @Fil_Moneda, @vFil_Moneda, @Fil_Temporada, @vFil_Temporada");
               
                cmd.Parameters.Add("@id_plnt", SqlDbType.Int).Value = elemento.id_plnt;
                cmd.Parameters.Add("@Resumido", SqlDbType.Bit).Value = Resumido;
                cmd.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
                cmd.Parameters.Add("@Fil_Codigo", SqlDbType.Bit).Value = elemento2.Fil_Codigo;
                // The fixed-length Char sizes 11 and 30 are the same widths used for cod_plnt and
                // desc_plnt when saving in PutPlantillas.
                cmd.Parameters.Add("@vFil_Codigo", SqlDbType.Char, 11).Value = elemento2.vFil_Codigo;
                cmd.Parameters.Add("@Fil_Descripcion", SqlDbType.Bit).Value = elemento2.Fil_Descripcion;
                cmd.Parameters.Add("@vFil_Descripcion", SqlDbType.Char, 30).Value = elemento2.vFil_Descripcion;
                cmd.Parameters.Add("@Fil_Moneda", SqlDbType.Bit).Value = elemento2.Fil_Moneda;
                // The currency and season filters are ids, sent as Int rather than text.
                cmd.Parameters.Add("@vFil_Moneda", SqlDbType.Int).Value = elemento2.vFil_Moneda;
                cmd.Parameters.Add("@Fil_Temporada", SqlDbType.Bit).Value = elemento2.Fil_Temporada;
                cmd.Parameters.Add("@vFil_Temporada", SqlDbType.Int).Value = elemento2.vFil_Temporada;
               
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = conn;
                // The connection is opened explicitly and closed right after Fill. No transaction
                // is used because nothing is written.
                conn.Open();
                da.Fill(dt);
                conn.Close();
                return dt;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Uses the same filter set as GetPlantillas but calls the report procedure, which takes no
        /// template id and no summary flag. elemento is accepted, but none of its values are sent.
        /// </summary>
        public static DataTable RepPlantillas(Plantilla elemento, PlantillaFiltro elemento2, Boolean Eliminado, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd;

                // This is a positional EXEC: the nine arguments follow the same order as the
                // bindings below, and reordering either side breaks the mapping.
                cmd = new SqlCommand("EXEC [WFDKS_Plantillas_RepInfo] @Eliminado, @Fil_Codigo, @vFil_Codigo, @Fil_Descripcion, @vFil_Descripcion, @Fil_Moneda, @vFil_Moneda, @Fil_Temporada, @vFil_Temporada");

                cmd.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
                cmd.Parameters.Add("@Fil_Codigo", SqlDbType.Bit).Value = elemento2.Fil_Codigo;
                cmd.Parameters.Add("@vFil_Codigo", SqlDbType.Char, 11).Value = elemento2.vFil_Codigo;
                cmd.Parameters.Add("@Fil_Descripcion", SqlDbType.Bit).Value = elemento2.Fil_Descripcion;
                cmd.Parameters.Add("@vFil_Descripcion", SqlDbType.Char, 30).Value = elemento2.vFil_Descripcion;
                cmd.Parameters.Add("@Fil_Moneda", SqlDbType.Bit).Value = elemento2.Fil_Moneda;
                cmd.Parameters.Add("@vFil_Moneda", SqlDbType.Int).Value = elemento2.vFil_Moneda;
                cmd.Parameters.Add("@Fil_Temporada", SqlDbType.Bit).Value = elemento2.Fil_Temporada;
                cmd.Parameters.Add("@vFil_Temporada", SqlDbType.Int).Value = elemento2.vFil_Temporada;

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = conn;
                conn.Open();
                da.Fill(dt);
                conn.Close();
                return dt;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Creates or updates one template and returns the id the procedure reports back in column
        /// id_plnt. It returns the sentinel -2147483647 when the user lacks the template edit
        /// permission; no Memoria.Error message is set here. The save and its audit entry run in
        /// one transaction.
        /// </summary>
        public static Int32 PutPlantillas(Plantilla elemento, Identidad iden)
        {
            try
            {
                int AutPermiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101046_PLANTILLAS_EDICION);
                int retorno = -2147483647;
                if (AutPermiso == 1)
                {
                    try
                    {
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        SqlTransaction tran = conn.BeginTransaction();
                        try
                        {
                            SqlCommand cmd;
                            DataTable dt = new DataTable();
                           
                            // Run through a data adapter rather than ExecuteNonQuery because the
                            // procedure returns a row carrying the saved id. Both create and edit
                            // go through this one call.
                            cmd = new SqlCommand("EXEC [WFDKS_Plantillas_PutInfo] @id_plnt, @id_temp, @id_mone, @cod_plnt, @desc_plnt, @directo, @eliminado");
                            cmd.Parameters.Add("@id_plnt", SqlDbType.Int).Value = elemento.id_plnt;
                            cmd.Parameters.Add("@id_temp", SqlDbType.Int).Value = elemento.id_temp;
                            cmd.Parameters.Add("@id_mone", SqlDbType.Int).Value = elemento.id_mone;
                            cmd.Parameters.Add("@cod_plnt", SqlDbType.Char, 11).Value = elemento.cod_plnt;
                            cmd.Parameters.Add("@desc_plnt", SqlDbType.Char, 30).Value = elemento.desc_plnt;
                            cmd.Parameters.Add("@directo", SqlDbType.Bit).Value = elemento.directo;
                            cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                            
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            SqlDataAdapter da = new SqlDataAdapter();
                            da.SelectCommand = cmd;
                            da.Fill(dt);
                            // For a new template (id_plnt 0) this is the id the database assigned;
                            // for an edit it is the id sent. If the procedure returns no row,
                            // Rows[0] throws and everything rolls back.
                            retorno = Int32.Parse(dt.Rows[0]["id_plnt"].ToString());

                            // Chosen from the incoming id, not the returned one. Id 0 logs "Crear"
                            // and any other value logs "Editar", so id 12 gives "Editar Plantillas
                            // [code]".
                            String tipo = (elemento.id_plnt == 0) ? "Crear" : "Editar";

                            // The audit entry is tagged with the template edit option and written
                            // through the same transaction, so it is kept only if the save
                            // commits.
                            External.PutSevenManLogSheet(Parametros.O101046_PLANTILLAS_EDICION, tipo + " Plantillas [" + elemento.cod_plnt + "]", conn, tran, iden);
                            tran.Commit();
                            conn.Close();
                        }
                        catch
                        {
                            // Discards the template write and its log entry together, then
                            // rethrows.
                            tran.Rollback();
                            conn.Close();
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
                    // Reached for any permission result other than 1, including 0. The value is
                    // the same sentinel it was initialised with.
                    retorno = -2147483647;
                }
                return retorno;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Deletes or restores one template through the delete procedure and logs it, returning 1
        /// on success or the sentinel when permission is refused. Permission is checked against the
        /// contract-rates edit option, not the template edit option that PutPlantillas uses.
        /// </summary>
        public static Int32 DelPlantillas(Int32 id_plnt, Identidad iden)
        {
            try
            {
                int AutPermiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                int retorno = -2147483647;
                if (AutPermiso == 1)
                {
                    try
                    {
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        SqlTransaction tran = conn.BeginTransaction();
                        try
                        {
                            DataTable dt;
                            SqlCommand cmd;

                            dt = new DataTable();
                            SqlDataAdapter da = new SqlDataAdapter();
                            // Reads the template code before the procedure runs so it is available
                            // for the log text. A missing id throws at Rows[0] and rolls back.
                            cmd = new SqlCommand("SELECT cod_plnt FROM HOTEPLNT WHERE id_plnt = @id_plnt");
                            cmd.Parameters.Add("@id_plnt", SqlDbType.Int).Value = id_plnt;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            da.SelectCommand = cmd;
                            da.Fill(dt);
                            string cod_plnt = dt.Rows[0]["cod_plnt"].ToString();

                            // The database side decides what this procedure does with the row. The
                            // log label "Eliminar / Recuperar" covers both outcomes.
                            cmd = new SqlCommand("EXEC [WFDKS_Plantillas_DelInfo] @id_plnt");

                            cmd.Parameters.Add("@id_plnt", SqlDbType.Int).Value = id_plnt;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            cmd.ExecuteNonQuery();
                            // The log entry is filed under the contract-rates option, the same one
                            // the permission check used.
                            External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, "Eliminar / Recuperar Plantillas [" + cod_plnt + "]", conn, tran, iden);
                            tran.Commit();
                            conn.Close();
                            retorno = 1;
                        }
                        catch
                        {
                            tran.Rollback();
                            conn.Close();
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
                    retorno = -2147483647;
                }
                return retorno;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Returns every column of all templates whose eliminado flag is 0, ordered by code.
        /// Templates flagged as deleted are excluded, and no permission check is made.
        /// </summary>
        public static DataTable GetPlantillasCombo(Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd;

                cmd = new SqlCommand("SELECT * FROM HOTEPLNT WHERE eliminado = 0 ORDER BY cod_plnt");

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = conn;
                conn.Open();
                da.Fill(dt);
                conn.Close();
                return dt;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Loads the agency price headers of one template through the read procedure, outside any
        /// transaction.
        /// </summary>
        public static DataTable GetPlantillaPreciosEmpresa(Int32 id_plnt, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd;

                cmd = new SqlCommand("EXEC [WFDKS_PlantillaPreciosEmpresa_GetInfo] @id_plnt");

                cmd.Parameters.Add("@id_plnt", SqlDbType.Int).Value = id_plnt;

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = conn;
                conn.Open();
                da.Fill(dt);
                conn.Close();
                return dt;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Saves an agency price header for a template, then its per-period prices, all in one
        /// transaction. It returns the header id from column id_pcon, or the sentinel when
        /// permission is refused. Detalles must carry an "Id" column (period id, parsed as int) and
        /// a "precio" column (parsed as double). Each row is written through
        /// PutPlantillaPreciosAgenciaDet on the same connection and transaction. An empty Detalles
        /// saves only the header and the log entry.
        /// </summary>
        public static Int32 PutPlantillaPreciosEmpresa(PlantillaPrecioEmpresa elemento, DataTable Detalles, Identidad iden)
        {
            try
            {
                int AutPermiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                int retorno = -2147483647;
                if (AutPermiso == 1)
                {
                    try
                    {
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        SqlTransaction tran = conn.BeginTransaction();
                        try
                        {
                            SqlCommand cmd;
                            DataTable dt = new DataTable();

                            dt = new DataTable();
                            SqlDataAdapter da = new SqlDataAdapter();
                            // The template code and agency code are looked up first, only to
                            // compose the log text "[plantilla -> agencia]". If either id is
                            // missing, Rows[0] throws and the whole save aborts.
                            cmd = new SqlCommand("SELECT cod_plnt FROM HOTEPLNT WHERE id_plnt = @id_plnt");
                            cmd.Parameters.Add("@id_plnt", SqlDbType.Int).Value = elemento.id_plnt;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            da.SelectCommand = cmd;
                            da.Fill(dt);
                            string plantilla = dt.Rows[0]["cod_plnt"].ToString();

                            dt = new DataTable();
                            SqlDataAdapter da2 = new SqlDataAdapter();
                            // Agency code for the log. A header pointing to an unknown agency id
                            // aborts the save here, before anything is written.
                            cmd = new SqlCommand("SELECT cod_cfag FROM HOTECFAG WHERE id_cfag = @id_cfag");
                            cmd.Parameters.Add("@id_cfag", SqlDbType.Int).Value = elemento.id_cfag;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            da2.SelectCommand = cmd;
                            da2.Fill(dt);
                            string agencia = dt.Rows[0]["cod_cfag"].ToString();

                            dt = new DataTable();
                            // The procedure returns a row with the header id. elemento.id_pcon is
                            // sent as given, and the id read back below is the one the detail rows
                            // are attached to.
                            cmd = new SqlCommand("EXEC [WFDKS_PlantillaPreciosEmpresa_PutInfo] @id_pcon, @id_plnt, @id_cfag, @porpax, @factor_div, @automatico");
                           
                            cmd.Parameters.Add("@id_pcon", SqlDbType.Int).Value = elemento.id_pcon;
                            cmd.Parameters.Add("@id_plnt", SqlDbType.Int).Value = elemento.id_plnt;
                            cmd.Parameters.Add("@id_cfag", SqlDbType.Int).Value = elemento.id_cfag;
                            cmd.Parameters.Add("@porpax", SqlDbType.Bit).Value = elemento.porpax;
                            // factor_div is bound as SmallInt, so its value must fit the range
                            // -32768 to 32767.
                            cmd.Parameters.Add("@factor_div", SqlDbType.SmallInt).Value = elemento.factor_div;
                            cmd.Parameters.Add("@automatico", SqlDbType.Bit).Value = elemento.automatico;
                            
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            SqlDataAdapter da3 = new SqlDataAdapter();
                            da3.SelectCommand = cmd;
                            da3.Fill(dt);

                                // Written before the detail rows but still inside the transaction,
                                // so a failure in any detail also discards this log entry.
                                External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, "Edición de Precios de Agencia del Plantilla [" + plantilla + " -> " + agencia + "]", conn, tran, iden);
                         
                            // Must be read before the loop, because every detail row is tied to
                            // this returned id; for a new header, that is the id just assigned.
                            retorno = Int32.Parse(dt.Rows[0]["id_pcon"].ToString());

                            foreach (DataRow dr in Detalles.Rows)
                            {
                                // A row with Id "7" and precio "150.5" becomes
                                // PutPlantillaPreciosAgenciaDet(retorno, 7, 150.5, conn, tran,
                                // iden). Values go through ToString and Parse, so an empty or null
                                // cell makes Parse throw and rolls everything back.
                                PutPlantillaPreciosAgenciaDet(retorno, Int32.Parse(dr["Id"].ToString()), Double.Parse(dr["precio"].ToString()), conn, tran, iden);
                            }

                            tran.Commit();
                            conn.Close();
                        }
                        catch
                        {
                            // PutPlantillaPreciosAgenciaDet rolls back and closes on its own
                            // failure. After a rollback the transaction's Connection is null, so
                            // this check avoids a second Rollback, which would throw and replace
                            // the original exception.
                            if (tran.Connection != null)
                                tran.Rollback();
                            conn.Close();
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
                    retorno = -2147483647;
                }
                return retorno;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Deletes or restores one agency price header and logs it with the template and agency
        /// codes. It returns 1 on success, or the sentinel when permission is refused.
        /// </summary>
        public static Int32 DelPlantillaPreciosEmpresa(Int32 id_pcon, Identidad iden)
        {
            try
            {
                int AutPermiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                int retorno = -2147483647;
                if (AutPermiso == 1)
                {
                    try
                    {
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        SqlTransaction tran = conn.BeginTransaction();
                        try
                        {
                            DataTable dt;
                            SqlCommand cmd;

                            dt = new DataTable();
                            SqlDataAdapter da = new SqlDataAdapter();
                            // The header row is read first to get the template and agency ids,
                            // which are then resolved to codes for the log. These reads run before
                            // the procedure, so they see the row as it stood before the change.
                            cmd = new SqlCommand("SELECT id_plnt, id_cfag FROM HOTEPCON WHERE id_pcon = @id_pcon");
                            cmd.Parameters.Add("@id_pcon", SqlDbType.Int).Value = id_pcon;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            da.SelectCommand = cmd;
                            da.Fill(dt);
                            int id_plnt = Int32.Parse(dt.Rows[0]["id_plnt"].ToString());
                            int id_cfag = Int32.Parse(dt.Rows[0]["id_cfag"].ToString());

                            dt = new DataTable();
                            SqlDataAdapter da2 = new SqlDataAdapter();
                            cmd = new SqlCommand("SELECT cod_plnt FROM HOTEPLNT WHERE id_plnt = @id_plnt");
                            cmd.Parameters.Add("@id_plnt", SqlDbType.Int).Value = id_plnt;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            da2.SelectCommand = cmd;
                            da2.Fill(dt);
                            string plantilla = dt.Rows[0]["cod_plnt"].ToString();

                            dt = new DataTable();
                            SqlDataAdapter da3 = new SqlDataAdapter();
                            cmd = new SqlCommand("SELECT cod_cfag FROM HOTECFAG WHERE id_cfag = @id_cfag");
                            cmd.Parameters.Add("@id_cfag", SqlDbType.Int).Value = id_cfag;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            da3.SelectCommand = cmd;
                            da3.Fill(dt);
                            string agencia = dt.Rows[0]["cod_cfag"].ToString();
                            
                            // Runs only after all three lookups have found a row; an unknown
                            // header id has already failed at Rows[0] above.
                            cmd = new SqlCommand("EXEC [WFDKS_PlantillaPreciosEmpresa_DelInfo] @id_pcon");

                            cmd.Parameters.Add("@id_pcon", SqlDbType.Int).Value = id_pcon;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            cmd.ExecuteNonQuery();

                                // Logged after the procedure but before Commit, so the change and
                                // its audit row persist together.
                                External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, "Eliminar / Recuperar Precios de Agencia del Plantilla [" + plantilla + " -> " + agencia + "]", conn, tran, iden);
                            
                            tran.Commit();
                            conn.Close();
                            retorno = 1;
                        }
                        catch
                        {
                            tran.Rollback();
                            conn.Close();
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
                    retorno = -2147483647;
                }
                return retorno;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Reads the per-period prices for one agency price header within a season. activos is
        /// passed as a bit, and the procedure applies it.
        /// </summary>
        public static DataTable GetPlantillaPreciosAgenciaDet(Int32 id_pcon, Int32 id_temp, Boolean activos, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd;

                cmd = new SqlCommand("EXEC [WFDKS_PlantillaPreciosAgenciaDet_GetInfo] @id_pcon, @id_temp, @activos");

                cmd.Parameters.Add("@id_pcon", SqlDbType.Int).Value = id_pcon;
                cmd.Parameters.Add("@id_temp", SqlDbType.Int).Value = id_temp;
                cmd.Parameters.Add("@activos", SqlDbType.Bit).Value = activos;
                
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = conn;
                conn.Open();
                da.Fill(dt);
                conn.Close();
                return dt;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Writes one period price for an agency price header, using a connection and transaction
        /// owned by the caller. It returns 1 on success, or the sentinel when permission is
        /// refused. Nothing is committed or closed on success, so the caller's Commit decides
        /// whether the write persists. The permission check runs again on every call, so saving n
        /// detail rows makes n checks.
        /// </summary>
        public static Int32 PutPlantillaPreciosAgenciaDet(Int32 id_pcon, Int32 id_peri, Double precio, SqlConnection conn, SqlTransaction tran, Identidad iden)
        {
            try
            {
                int AutPermiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                int retorno = -2147483647;
                if (AutPermiso == 1)
                {
                    try
                    {
                        SqlCommand cmd;

                            cmd = new SqlCommand("EXEC [WFDKS_PlantillaPreciosAgenciaDet_PutInfo] @id_pcon, @id_peri, @precio");

                            cmd.Parameters.Add("@id_pcon", SqlDbType.Int).Value = id_pcon;
                            cmd.Parameters.Add("@id_peri", SqlDbType.Int).Value = id_peri;
                            // The double is sent as SQL Money, a fixed-point type with four
                            // decimal places.
                            cmd.Parameters.Add("@precio", SqlDbType.Money).Value = precio;

                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            cmd.ExecuteNonQuery();
                            retorno = 1;
                    }
                    catch
                    {
                        // On failure this rolls back and closes the caller's transaction and
                        // connection before rethrowing. Callers must therefore check
                        // tran.Connection before rolling back again, as PutPlantillaPreciosEmpresa
                        // does.
                        tran.Rollback();
                        conn.Close();
                        throw;
                    }
                }
                else
                {
                    retorno = -2147483647;
                }
                return retorno;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Loads the direct-price headers of one template through the read procedure, outside any
        /// transaction.
        /// </summary>
        public static DataTable GetPlantillaPreciosDirecto(Int32 id_plnt, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd;

                cmd = new SqlCommand("EXEC [WFDKS_PlantillaPreciosDirecto_GetInfo] @id_plnt");

                cmd.Parameters.Add("@id_plnt", SqlDbType.Int).Value = id_plnt;

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = conn;
                conn.Open();
                da.Fill(dt);
                conn.Close();
                return dt;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Saves a direct-price header for one template and room use, then its per-period detail
        /// rows, in one transaction. It returns the header id from column id_ponh, or the sentinel
        /// when permission is refused. Detalles needs columns "Id" and "cant_hab" (both parsed as
        /// int) and "precio_hab" (parsed as double). Each row goes to PutPlantillaPreciosDirectoDet
        /// with the shared connection and transaction.
        /// </summary>
        public static Int32 PutPlantillaPreciosDirecto(PlantillaPrecioDirecto elemento, DataTable Detalles, Identidad iden)
        {
            try
            {
                int AutPermiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                int retorno = -2147483647;
                if (AutPermiso == 1)
                {
                    try
                    {
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        SqlTransaction tran = conn.BeginTransaction();
                        try
                        {
                            SqlCommand cmd;
                            DataTable dt = new DataTable();

                            dt = new DataTable();
                            SqlDataAdapter da = new SqlDataAdapter();
                            cmd = new SqlCommand("SELECT cod_plnt FROM HOTEPLNT WHERE id_plnt = @id_plnt");
                            cmd.Parameters.Add("@id_plnt", SqlDbType.Int).Value = elemento.id_plnt;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            da.SelectCommand = cmd;
                            da.Fill(dt);
                            string plantilla = dt.Rows[0]["cod_plnt"].ToString();

                            dt = new DataTable();
                            SqlDataAdapter da2 = new SqlDataAdapter();
                            // The room-use name is fetched only to build the log text "[plantilla
                            // -> uso]". An unknown id_uhab throws at Rows[0] and aborts the save.
                            cmd = new SqlCommand("SELECT uso_hab FROM HOTEUHAB WHERE id_uhab = @id_uhab");
                            cmd.Parameters.Add("@id_uhab", SqlDbType.Int).Value = elemento.id_uhab;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            da2.SelectCommand = cmd;
                            da2.Fill(dt);
                            string uso = dt.Rows[0]["uso_hab"].ToString();

                            dt = new DataTable();
                            cmd = new SqlCommand("EXEC [WFDKS_PlantillaPreciosDirecto_PutInfo] @id_ponh, @id_plnt, @id_uhab");
                            
                            cmd.Parameters.Add("@id_ponh", SqlDbType.Int).Value = elemento.id_ponh;
                            cmd.Parameters.Add("@id_plnt", SqlDbType.Int).Value = elemento.id_plnt;
                            // Bound as TinyInt, so id_uhab must lie between 0 and 255 for this
                            // call.
                            cmd.Parameters.Add("@id_uhab", SqlDbType.TinyInt).Value = elemento.id_uhab;
                            
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            SqlDataAdapter da3 = new SqlDataAdapter();
                            da3.SelectCommand = cmd;
                            da3.Fill(dt);

                                // Logged inside the transaction and before the details, so the
                                // entry disappears if any detail write fails.
                                External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, "Edición de Precios de Directos de la Plantilla [" + plantilla + " -> " + uso + "]", conn, tran, iden);
                           
                            // The returned header id, not elemento.id_ponh, is what the detail
                            // rows below are attached to.
                            retorno = Int32.Parse(dt.Rows[0]["id_ponh"].ToString());

                            foreach (DataRow dr in Detalles.Rows)
                            {
                                // A row with Id "3", cant_hab "2" and precio_hab "80" calls
                                // PutPlantillaPreciosDirectoDet(retorno, 3, 2, 80.0, conn, tran,
                                // iden).
                                PutPlantillaPreciosDirectoDet(retorno, Int32.Parse(dr["Id"].ToString()), Int32.Parse(dr["cant_hab"].ToString()), Double.Parse(dr["precio_hab"].ToString()), conn, tran, iden);
                            }

                            tran.Commit();
                            conn.Close();
                        }
                        catch
                        {
                            // If the transaction has already been rolled back, its Connection is
                            // null and Rollback is skipped, so the exception that reached here is
                            // the one rethrown.
                            if (tran.Connection != null)
                                tran.Rollback();
                            conn.Close();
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
                    retorno = -2147483647;
                }
                return retorno;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Deletes or restores one direct-price header, resolving its template and room-use ids to
        /// codes for the log. It returns 1 on success, or the sentinel when permission is refused.
        /// </summary>
        public static Int32 DelPlantillaPreciosDirecto(Int32 id_ponh, Identidad iden)
        {
            try
            {
                int AutPermiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                int retorno = -2147483647;
                if (AutPermiso == 1)
                {
                    try
                    {
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        SqlTransaction tran = conn.BeginTransaction();
                        try
                        {
                            DataTable dt;
                            SqlCommand cmd;

                            dt = new DataTable();
                            SqlDataAdapter da = new SqlDataAdapter();
                            // Read before the procedure, so the ids reflect the row as it stood
                            // before the change.
                            cmd = new SqlCommand("SELECT id_plnt, id_uhab FROM HOTEPONH WHERE id_ponh = @id_ponh");
                            cmd.Parameters.Add("@id_ponh", SqlDbType.Int).Value = id_ponh;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            da.SelectCommand = cmd;
                            da.Fill(dt);
                            int id_plnt = Int32.Parse(dt.Rows[0]["id_plnt"].ToString());
                            int id_uhab = Int32.Parse(dt.Rows[0]["id_uhab"].ToString());

                            dt = new DataTable();
                            SqlDataAdapter da2 = new SqlDataAdapter();
                            cmd = new SqlCommand("SELECT cod_plnt FROM HOTEPLNT WHERE id_plnt = @id_plnt");
                            cmd.Parameters.Add("@id_plnt", SqlDbType.Int).Value = id_plnt;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            da2.SelectCommand = cmd;
                            da2.Fill(dt);
                            string plantilla = dt.Rows[0]["cod_plnt"].ToString();

                            dt = new DataTable();
                            SqlDataAdapter da3 = new SqlDataAdapter();
                            cmd = new SqlCommand("SELECT uso_hab FROM HOTEUHAB WHERE id_uhab = @id_uhab");
                            cmd.Parameters.Add("@id_uhab", SqlDbType.Int).Value = id_uhab;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            da3.SelectCommand = cmd;
                            da3.Fill(dt);
                            string uso = dt.Rows[0]["uso_hab"].ToString();

                            // Reached only after all three lookups have found a row.
                            cmd = new SqlCommand("EXEC [WFDKS_PlantillaPreciosDirecto_DelInfo] @id_ponh");

                            cmd.Parameters.Add("@id_ponh", SqlDbType.Int).Value = id_ponh;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            cmd.ExecuteNonQuery();

                                // Logged within the transaction, so the audit row commits or rolls
                                // back with the change.
                                External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, "Eliminar / Recuperar Precios de Directos de la Plantilla [" + plantilla + " -> " + uso + "]", conn, tran, iden);
                           
                            tran.Commit();
                            conn.Close();
                            retorno = 1;
                        }
                        catch
                        {
                            tran.Rollback();
                            conn.Close();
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
                    retorno = -2147483647;
                }
                return retorno;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Reads the per-period direct prices for one header within a season. activos is passed as
        /// a bit for the procedure to apply.
        /// </summary>
        public static DataTable GetPlantillaPreciosDirectoDet(Int32 id_ponh, Int32 id_temp, Boolean activos, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd;

                cmd = new SqlCommand("EXEC [WFDKS_PlantillaPreciosDirectoDet_GetInfo] @id_ponh, @id_temp, @activos");

                cmd.Parameters.Add("@id_ponh", SqlDbType.Int).Value = id_ponh;
                cmd.Parameters.Add("@id_temp", SqlDbType.Int).Value = id_temp;
                cmd.Parameters.Add("@activos", SqlDbType.Bit).Value = activos;

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = conn;
                conn.Open();
                da.Fill(dt);
                conn.Close();
                return dt;
            }
            catch
            {
                throw;
            }
        }
    }
}
