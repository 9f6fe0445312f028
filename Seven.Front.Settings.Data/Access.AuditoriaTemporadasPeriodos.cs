/*
 * Handles the data access for the night-audit process settings, seasons, their periods and each
 * period's payment terms, all against the main database chosen per user by
 * Configuracion.CONEXION_MAIN(iden.U). The read methods open a connection, fill a DataTable from
 * one query or procedure and close it, with no permission check and no transaction. Every write
 * method first asks Seguridad.VerficarPermiso for a menu option and goes on only when that returns
 * 1; otherwise it returns -2147483647 without touching the database. An allowed write opens its
 * own connection and transaction and reads any rows it needs to build a log text. It then runs the
 * change, writes the log through External.PutSevenManLogSheet on the same connection and
 * transaction, and commits; any exception rolls back and is rethrown unchanged.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Settings.Objects;

namespace Seven.Front.Settings.Data
{
    public partial class Access
    {
        #region [ Auditoría Nocturna ]
        #region [ PutConfigAuditoria ]
        /// <summary>
        /// Creates or edits one night-audit process row and returns the Id the procedure reports,
        /// or -2147483647 when the user lacks the night-audit permission. The caller chooses create
        /// or edit through elemento.id_zcfg: zero is logged as a creation, and any other value is
        /// logged as an edit.
        /// </summary>
        public static int PutConfigAuditoria(ConfigAuditoria elemento, Identidad iden) { 

            try
            {
                // Only a result of exactly 1 grants access; any other value, including 0 or a
                // negative code, falls through to the sentinel branch below.
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O106004_CONFIG_AUDITORIA_NOCTURNA);
                // This is Int32.MinValue + 1. It stays the return value unless the procedure call
                // below succeeds and overwrites it.
                Int32 Id = -2147483647;

                if (Permiso == 1)
                {
                    try
                    {
                        SqlTransaction SqlTran;
                        // The connection string is resolved from the user in the identity, so
                        // different users may reach different databases.
                        SqlConnection cnx = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        cnx.Open();
                        // The transaction opened here wraps the procedure call and the log write,
                        // so both are committed together or both are rolled back.
                        SqlTran = cnx.BeginTransaction();

                        try
                        {
                            DataTable dt = new DataTable();
                            // The procedure is called through an EXEC text batch, so the
                            // parameters are bound by name in the order listed; a new parameter
                            // needs adding both here and in an Add call below.
                            SqlCommand sqlCommand = new SqlCommand("EXEC [WFDKS_ConfigAuditoria_PutInfo] @id_zcfg, @activa, @desc_opc, @orden_ejec, @sistema, @obligatoria, @reporte, @codigo_opc, @imprime, @copias, @config_form, @configuracion, @command_line");
                            sqlCommand.Parameters.Add("@id_zcfg", SqlDbType.Int).Value = elemento.id_zcfg;
                            sqlCommand.Parameters.Add("@activa", SqlDbType.Bit).Value = elemento.activa;
                            // desc_opc is sent as fixed-length Char(30), and codigo_opc below as
                            // Char(10); the same description is also echoed into the log text
                            // untrimmed.
                            sqlCommand.Parameters.Add("@desc_opc", SqlDbType.Char, 30).Value = elemento.desc_opc;
                            sqlCommand.Parameters.Add("@orden_ejec", SqlDbType.Int).Value = elemento.orden_ejec;
                            sqlCommand.Parameters.Add("@sistema", SqlDbType.Bit).Value = elemento.sistema;
                            sqlCommand.Parameters.Add("@obligatoria", SqlDbType.Bit).Value = elemento.obligatoria;
                            sqlCommand.Parameters.Add("@reporte", SqlDbType.Bit).Value = elemento.reporte;
                            sqlCommand.Parameters.Add("@codigo_opc", SqlDbType.Char, 10).Value = elemento.codigo_opc;
                            sqlCommand.Parameters.Add("@imprime", SqlDbType.Bit).Value = elemento.imprime;
                            sqlCommand.Parameters.Add("@copias", SqlDbType.Int).Value = elemento.copias;
                            sqlCommand.Parameters.Add("@config_form", SqlDbType.Int).Value = elemento.config_form;
                            sqlCommand.Parameters.Add("@configuracion", SqlDbType.VarChar, 255).Value = elemento.configuracion;
                            // The Text type carries the command line, so its length is not capped
                            // by the 255 used for configuracion.
                            sqlCommand.Parameters.Add("@command_line", SqlDbType.Text).Value = elemento.command_line;
                            sqlCommand.Connection = cnx;
                            // SqlClient rejects a command on a connection with a pending local
                            // transaction unless the command's Transaction is set, so every
                            // command in this file sets it.
                            sqlCommand.Transaction = SqlTran;
                            SqlDataAdapter SqlDa = new SqlDataAdapter();
                            SqlDa.SelectCommand = sqlCommand;
                            // Fill is used instead of ExecuteNonQuery because the procedure
                            // returns a result set that carries the saved row's Id.
                            SqlDa.Fill(dt);
                            // If the procedure returns no rows, or the Id column is not a whole
                            // number, this throws, and the catch below rolls the transaction back.
                            Id = Int32.Parse(dt.Rows[0]["Id"].ToString());

                            // The operation label comes from the id the caller sent, not from the
                            // Id returned, so a new row is labelled "Crear" even though Id is now
                            // non-zero.
                            string Operacion = elemento.id_zcfg == 0 ? "Crear" : "Editar";
                            // For example, a new process (id_zcfg 0) saved as Id 15 with desc_opc
                            // "Cierre" logs "Crear Procesos de Auditoría Nocturna [15 - Cierre]".
                            External.PutSevenManLogSheet(Parametros.O106004_CONFIG_AUDITORIA_NOCTURNA, (Operacion + " Procesos de Auditoría Nocturna [" + Id + " - " + elemento.desc_opc + "]"), cnx, SqlTran, iden);

                            // The commit happens only after the log write succeeds, so a failed
                            // log also discards the saved settings.
                            SqlTran.Commit();
                            cnx.Close();
                        }
                        catch
                        {
                            // The rollback undoes both the procedure's work and any partial log
                            // write, and the connection is closed before the exception is
                            // rethrown.
                            SqlTran.Rollback();
                            cnx.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        // The bare throw keeps the original exception and stack trace for the
                        // caller.
                        throw;
                    }
                }
                else
                {
                    Id = -2147483647;
                }
                // The caller can tell a denied call by the sentinel, a success by the procedure's
                // Id, and a failure by the exception.
                return Id;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region [ DelConfigAuditoria ]
        /// <summary>
        /// Deletes one night-audit process through its procedure and returns 1 on success, or
        /// -2147483647 without the night-audit permission. The row's code is read inside the same
        /// transaction before the delete, so the log can still name it afterwards.
        /// </summary>
        public static int DelConfigAuditoria(int id_zcfg, Identidad iden) { 

            try
            {
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O106004_CONFIG_AUDITORIA_NOCTURNA);
                Int32 Id = -2147483647;

                if (Permiso == 1)
                {
                    try
                    {
                        SqlTransaction SqlTran;
                        SqlConnection cnx = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        cnx.Open();
                        SqlTran = cnx.BeginTransaction();

                        try
                        {
                            DataTable dt = new DataTable();
                            SqlDataAdapter SqlDa = new SqlDataAdapter();
                            // This lookup comes first, so an id with no HOTEZCFG row fails at
                            // Rows[0] before anything is deleted.
                            SqlCommand sqlCommand = new SqlCommand("SELECT codigo_opc FROM HOTEZCFG WHERE id_zcfg = @id_zcfg");
                            sqlCommand.Parameters.Add("@id_zcfg", SqlDbType.Int).Value = id_zcfg;
                            sqlCommand.Connection = cnx;
                            sqlCommand.Transaction = SqlTran;
                            SqlDa.SelectCommand = sqlCommand;
                            SqlDa.Fill(dt);
                            // Despite its name, this variable holds the codigo_opc column, and
                            // that code is what the log shows.
                            String Desc_Opc = dt.Rows[0]["codigo_opc"].ToString();

                            // Borrar
                            sqlCommand = new SqlCommand("EXEC [WFDKS_ConfigAuditoria_DelInfo] @id_zcfg");
                            // The same sqlCommand variable is reused for a fresh command, so the
                            // parameter collection starts empty again.
                            sqlCommand.Parameters.Add("@id_zcfg", SqlDbType.Int).Value = id_zcfg;
                            sqlCommand.Connection = cnx;
                            sqlCommand.Transaction = SqlTran;                            
                            // The row count returned by the procedure is not checked; success is
                            // judged only by the absence of an exception.
                            sqlCommand.ExecuteNonQuery();

                            // TrimEnd strips the padding a fixed-length char column can carry, so
                            // a code such as "AUD" padded to ten characters logs as "[7 - AUD]"
                            // for id 7.
                            External.PutSevenManLogSheet(Parametros.O106004_CONFIG_AUDITORIA_NOCTURNA, "Borrar Proceso de Auditoría Nocturna [" + id_zcfg + " - " + Desc_Opc.TrimEnd() + "]", cnx, SqlTran, iden);

                            SqlTran.Commit();
                            cnx.Close();
                            // Id is set to 1 only after the commit and close have run; if either
                            // of them throws, the method ends with an exception instead.
                            Id = 1;
                        }
                        catch
                        {
                            SqlTran.Rollback();
                            cnx.Close();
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
                    Id = -2147483647;
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region [ PutListadosFoliosAbiertos ]
        /// <summary>
        /// Stores a new report configuration text in HOTEZREP for one night-audit process and
        /// returns 1, or -2147483647 without the night-audit permission. The process's code is read
        /// from HOTEZCFG only to build the log text.
        /// </summary>
        public static int PutListadosFoliosAbiertos(int id_zcfg, String configuracion, Identidad iden) {
            try
            {
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O106004_CONFIG_AUDITORIA_NOCTURNA);
                Int32 Id = -2147483647;

                if (Permiso == 1)
                {
                    try
                    {
                        SqlTransaction SqlTran;
                        SqlConnection cnx = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        cnx.Open();
                        SqlTran = cnx.BeginTransaction();

                        try
                        {
                            DataTable dt = new DataTable();
                            SqlDataAdapter SqlDa = new SqlDataAdapter();
                            // If id_zcfg has no HOTEZCFG row, Rows[0] throws here and the update
                            // is never sent.
                            SqlCommand sqlCommand = new SqlCommand("SELECT codigo_opc FROM HOTEZCFG WHERE id_zcfg = @id_zcfg");
                            sqlCommand.Parameters.Add("@id_zcfg", SqlDbType.Int).Value = id_zcfg;
                            sqlCommand.Connection = cnx;
                            sqlCommand.Transaction = SqlTran;
                            SqlDa.SelectCommand = sqlCommand;
                            SqlDa.Fill(dt);
                            String Desc_Opc = dt.Rows[0]["codigo_opc"].ToString();


                            // Guardar
                            sqlCommand = new SqlCommand("UPDATE HOTEZREP SET configuracion = @configuracion WHERE id_zcfg = @id_zcfg");
                            // The UPDATE matches on id_zcfg; if HOTEZREP has no such row, no rows
                            // change, no error is raised, and the method still logs and returns 1.
                            sqlCommand.Parameters.Add("@id_zcfg", SqlDbType.Int).Value = id_zcfg;
                            // Here configuracion goes out as Text, while PutConfigAuditoria sends
                            // its own configuracion as VarChar(255) to a different procedure.
                            sqlCommand.Parameters.Add("@configuracion", SqlDbType.Text).Value = configuracion;
                            sqlCommand.Connection = cnx;
                            sqlCommand.Transaction = SqlTran;
                            sqlCommand.ExecuteNonQuery();

                            // The log records only that the report configuration changed, with the
                            // id and the trimmed code, and not the new text itself.
                            External.PutSevenManLogSheet(Parametros.O106004_CONFIG_AUDITORIA_NOCTURNA, "Cambio en la configuración de informes [" + id_zcfg + " - " + Desc_Opc.TrimEnd() + "]", cnx, SqlTran, iden);

                            SqlTran.Commit();
                            cnx.Close();
                            Id = 1;
                        }
                        catch
                        {
                            SqlTran.Rollback();
                            cnx.Close();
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
                    Id = -2147483647;
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #endregion


        #region [ Temporadas ]
        #region [ GetTemporadas ]
        /// <summary>
        /// Returns the season rows from WFDKS_Temporadas_GetInfo for elemento.id_temp, with the
        /// Eliminado flag passed through. How the id and flag filter the rows is decided by the
        /// procedure.
        /// </summary>
        public static DataTable GetTemporadas(Temporada elemento, Boolean Eliminado, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection sqlConnection = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand sqlCommand = new SqlCommand("EXEC [WFDKS_Temporadas_GetInfo] @id_temp, @Eliminado");
                sqlCommand.Parameters.Add("@id_temp", SqlDbType.Int).Value = elemento.id_temp;
                // The bit parameter carries the caller's boolean directly, so true is sent as 1
                // and false as 0.
                sqlCommand.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
                sqlDataAdapter.SelectCommand = sqlCommand;
                sqlCommand.Connection = sqlConnection;
                // The connection is opened before Fill; because it is already open, Fill leaves it
                // open, and the explicit Close below is what releases it.
                sqlConnection.Open();
                sqlDataAdapter.Fill(dt);
                sqlConnection.Close();
                return dt;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region [ RepTemporadas ]
        /// <summary>
        /// Returns the season report rows from WFDKS_Temporadas_RepInfo, sending only the Eliminado
        /// flag to the procedure.
        /// </summary>
        public static DataTable RepTemporadas(Temporada elemento, Boolean Eliminado, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection sqlConnection = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand sqlCommand = new SqlCommand("EXEC [WFDKS_Temporadas_RepInfo] @Eliminado");                
                sqlCommand.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
                sqlDataAdapter.SelectCommand = sqlCommand;
                sqlCommand.Connection = sqlConnection;
                sqlConnection.Open();
                sqlDataAdapter.Fill(dt);
                sqlConnection.Close();
                return dt;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region [ PutTemporadas ]
        /// <summary>
        /// Creates or edits a season and returns the Id reported by the procedure, or -2147483647
        /// without the seasons permission. An id_temp of zero is logged as a creation.
        /// </summary>
        public static int PutTemporadas(Temporada elemento, Identidad iden)
        {

            try
            {
                // Seasons, periods and period terms are all gated by this same seasons option, so
                // one grant covers all three.
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101021_TEMPORADAS);
                Int32 Id = -2147483647;

                if (Permiso == 1)
                {
                    try
                    {
                        SqlTransaction SqlTran;
                        SqlConnection cnx = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        cnx.Open();
                        SqlTran = cnx.BeginTransaction();

                        try
                        {
                            DataTable dt = new DataTable();
                            SqlCommand sqlCommand = new SqlCommand("EXEC [WFDKS_Temporadas_PutInfo] @id_temp, @desc_temp, @eliminado");
                            sqlCommand.Parameters.Add("@id_temp", SqlDbType.Int).Value = elemento.id_temp;
                            // The description is declared VarChar(40) for this call.
                            sqlCommand.Parameters.Add("@desc_temp", SqlDbType.VarChar, 40).Value = elemento.desc_temp;
                            sqlCommand.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                            sqlCommand.Connection = cnx;
                            sqlCommand.Transaction = SqlTran;
                            SqlDataAdapter SqlDa = new SqlDataAdapter();
                            SqlDa.SelectCommand = sqlCommand;
                            SqlDa.Fill(dt);
                            // The procedure must return at least one row with an Id column that
                            // parses as Int32, or the save is rolled back.
                            Id = Int32.Parse(dt.Rows[0]["Id"].ToString());

                            String Operacion = elemento.id_temp == 0 ? "Crear" : "Editar";
                            // Unlike the night-audit log, this text shows only the description and
                            // not the Id, for example "Editar Temporadas [Alta]".
                            External.PutSevenManLogSheet(Parametros.O101021_TEMPORADAS, (Operacion + " Temporadas [" + elemento.desc_temp + "]"), cnx, SqlTran, iden);

                            SqlTran.Commit();
                            cnx.Close();
                        }
                        catch
                        {
                            SqlTran.Rollback();
                            cnx.Close();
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
                    Id = -2147483647;
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region [ DelTemporadas ]
        /// <summary>
        /// Runs the season delete procedure and returns 1, or -2147483647 without permission. The
        /// log text says "Eliminar / Recuperar", and the description is read before the procedure
        /// runs so it is available whatever the procedure does to the row.
        /// </summary>
        public static int DelTemporadas(int id_temp, Identidad iden)
        {

            try
            {
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101021_TEMPORADAS);
                Int32 Id = -2147483647;

                if (Permiso == 1)
                {
                    try
                    {
                        SqlTransaction SqlTran;
                        SqlConnection cnx = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        cnx.Open();
                        SqlTran = cnx.BeginTransaction();

                        try
                        {
                            DataTable dt = new DataTable();
                            SqlDataAdapter SqlDa = new SqlDataAdapter();
                            // A missing season id throws at Rows[0] on the next line and rolls
                            // back before the procedure is called.
                            SqlCommand sqlCommand = new SqlCommand("SELECT desc_temp FROM HOTETEMP WHERE id_temp = @id_temp");
                            sqlCommand.Parameters.Add("@id_temp", SqlDbType.Int).Value = id_temp;
                            sqlCommand.Connection = cnx;
                            sqlCommand.Transaction = SqlTran;
                            SqlDa.SelectCommand = sqlCommand;
                            SqlDa.Fill(dt);
                            String Desc_Temp = dt.Rows[0]["desc_temp"].ToString();

                            // Borrar
                            sqlCommand = new SqlCommand("EXEC [WFDKS_Temporadas_DelInfo] @id_temp");
                            sqlCommand.Parameters.Add("@id_temp", SqlDbType.Int).Value = id_temp;
                            sqlCommand.Connection = cnx;
                            sqlCommand.Transaction = SqlTran;                            
                            sqlCommand.ExecuteNonQuery();

                            // The description is logged as read, without trimming.
                            External.PutSevenManLogSheet(Parametros.O101021_TEMPORADAS, ("Eliminar / Recuperar Temporadas [" + Desc_Temp + "]"), cnx, SqlTran, iden);

                            SqlTran.Commit();
                            cnx.Close();
                            Id = 1;
                        }
                        catch
                        {
                            SqlTran.Rollback();
                            cnx.Close();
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
                    Id = -2147483647;
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }
        #endregion
        
        #region [ GetTemporadasCombo ]
        /// <summary>
        /// Returns every column of the seasons with eliminado = 0, sorted by description, which
        /// suits a drop-down list; it needs no identity data beyond the connection string.
        /// </summary>
        public static DataTable GetTemporadasCombo(Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection sqlConnection = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand sqlCommand = new SqlCommand("SELECT * FROM HOTETEMP WHERE eliminado = 0 ORDER BY desc_temp");
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
                sqlDataAdapter.SelectCommand = sqlCommand;
                sqlCommand.Connection = sqlConnection;
                sqlConnection.Open();
                sqlDataAdapter.Fill(dt);
                sqlConnection.Close();
                return dt;
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #endregion


        #region [ Periodos ]
        #region [ GetPeriodos ]
        /// <summary>
        /// Returns the periods of one season from WFDKS_Periodos_GetInfo, passing the activos flag
        /// as a bit; the procedure decides how the flag filters them.
        /// </summary>
        public static DataTable GetPeriodos(int id_temp, Boolean activos, Identidad iden) {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection sqlConnection = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand sqlCommand = new SqlCommand("EXEC [WFDKS_Periodos_GetInfo] @id_temp, @activos");
                sqlCommand.Parameters.Add("@id_temp", SqlDbType.Int).Value = id_temp;
                sqlCommand.Parameters.Add("@activos", SqlDbType.Bit).Value = activos;
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
                sqlDataAdapter.SelectCommand = sqlCommand;
                sqlCommand.Connection = sqlConnection;
                sqlConnection.Open();
                sqlDataAdapter.Fill(dt);
                sqlConnection.Close();
                return dt;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region [ PutPeriodos ]
        /// <summary>
        /// Creates or edits a season period and returns the procedure's Id, or -2147483647 without
        /// the seasons permission. After saving, it looks up the season's description so the log
        /// can name the season and the date range.
        /// </summary>
        public static int PutPeriodos(Periodo elemento, Identidad iden)
        {

            try
            {
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101021_TEMPORADAS);
                Int32 Id = -2147483647;

                if (Permiso == 1)
                {
                    try
                    {
                        SqlTransaction SqlTran;
                        SqlConnection cnx = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        cnx.Open();
                        SqlTran = cnx.BeginTransaction();

                        try
                        {
                            DataTable dt = new DataTable();
                            // The seven parameters are bound by name in this EXEC text; the dates
                            // go as DateTime and the start percentage as Decimal.
                            SqlCommand sqlCommand = new SqlCommand("EXEC [WFDKS_Periodos_PutInfo] @id_peri, @id_temp, @fecha_desde, @fecha_hasta, @id_ttem, @id_plazoini, @porc_ini");
                            sqlCommand.Parameters.Add("@id_peri", SqlDbType.Int).Value = elemento.id_peri;
                            sqlCommand.Parameters.Add("@id_temp", SqlDbType.Int).Value = elemento.id_temp;
                            sqlCommand.Parameters.Add("@fecha_desde", SqlDbType.DateTime).Value = elemento.fecha_desde;
                            sqlCommand.Parameters.Add("@fecha_hasta", SqlDbType.DateTime).Value = elemento.fecha_hasta;
                            sqlCommand.Parameters.Add("@id_ttem", SqlDbType.Int).Value = elemento.id_ttem;
							sqlCommand.Parameters.Add("@id_plazoini", SqlDbType.Int).Value = elemento.id_plazoini;
							// No precision or scale is set on this Decimal parameter, so its value
							// is sent as inferred from elemento.porc_ini.
							sqlCommand.Parameters.Add("@porc_ini", SqlDbType.Decimal).Value = elemento.porc_ini;
							sqlCommand.Connection = cnx;
                            sqlCommand.Transaction = SqlTran;
                            // The timeout is 2000 seconds, about 33 minutes, far above the
                            // 30-second SqlCommand default, and it applies only to this procedure
                            // call.
                            sqlCommand.CommandTimeout = 2000;
                            SqlDataAdapter SqlDa = new SqlDataAdapter();
                            SqlDa.SelectCommand = sqlCommand;
                            SqlDa.Fill(dt);
                            // The Id comes from the first row of the procedure's result, as in the
                            // other Put methods.
                            Id = Int32.Parse(dt.Rows[0]["Id"].ToString());

                            // The label is taken from the incoming id_peri, so zero means "Crear"
                            // even though Id now holds the new row's id.
                            String Operacion = elemento.id_peri == 0 ? "Crear" : "Editar";

                            // The season lookup runs after the save, inside the same transaction;
                            // if the season id has no row, Rows[0] throws and the saved period is
                            // rolled back.
                            dt = new DataTable();
                            SqlDataAdapter SqlDa2 = new SqlDataAdapter();
                            sqlCommand = new SqlCommand("SELECT desc_temp FROM HOTETEMP WHERE id_temp = @id_temp");
                            sqlCommand.Parameters.Add("@id_temp", SqlDbType.Int).Value = elemento.id_temp;
                            sqlCommand.Connection = cnx;
                            sqlCommand.Transaction = SqlTran;
                            SqlDa2.SelectCommand = sqlCommand;
                            SqlDa2.Fill(dt);
                            String Desc_Temp = dt.Rows[0]["desc_temp"].ToString();

                            // Both dates are formatted as day/month/four-digit year, so the log
                            // reads "Crear Periodos de la Temporada Alta [dd/MM/yyyy -
                            // dd/MM/yyyy]" with the actual dates filled in.
                            External.PutSevenManLogSheet(Parametros.O101021_TEMPORADAS, (Operacion + " Periodos de la Temporada " + Desc_Temp + " [" + String.Format("{0:dd/MM/yyyy}", elemento.fecha_desde) + " - " + String.Format("{0:dd/MM/yyyy}", elemento.fecha_hasta) + "]"), cnx, SqlTran, iden);

                            SqlTran.Commit();
                            cnx.Close();
                        }
                        catch
                        {
                            SqlTran.Rollback();
                            cnx.Close();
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
                    Id = -2147483647;
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region [ DelPeriodos ]
        /// <summary>
        /// Runs the period delete procedure and returns 1, or -2147483647 without permission. It
        /// first reads the period's season and dates, then the season's description, all in the
        /// same transaction, so the log can describe the period.
        /// </summary>
        public static int DelPeriodos(int id_peri, Identidad iden)
        {

            try
            {
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101021_TEMPORADAS);
                Int32 Id = -2147483647;

                if (Permiso == 1)
                {
                    try
                    {
                        SqlTransaction SqlTran;
                        SqlConnection cnx = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        cnx.Open();
                        SqlTran = cnx.BeginTransaction();

                        try
                        {
                            DataTable dt = new DataTable();
                            SqlDataAdapter SqlDa = new SqlDataAdapter();                            
                            // An unknown id_peri yields no rows, and Rows[0] on the next lines
                            // throws before anything is deleted.
                            SqlCommand sqlCommand = new SqlCommand("SELECT id_temp, fecha_desde, fecha_hasta FROM HOTEPERI WHERE id_peri = @id_peri");
                            sqlCommand.Parameters.Add("@id_peri", SqlDbType.Int).Value = id_peri;
                            sqlCommand.Connection = cnx;
                            sqlCommand.Transaction = SqlTran;
                            SqlDa.SelectCommand = sqlCommand;
                            SqlDa.Fill(dt);
                            int id_temp = Int32.Parse(dt.Rows[0]["id_temp"].ToString());
                            // The dates round-trip through ToString and DateTime.Parse under the
                            // same current culture; a null date would yield an empty string, and
                            // the parse would fail.
                            DateTime fecha_desde = DateTime.Parse(dt.Rows[0]["fecha_desde"].ToString());
                            DateTime fecha_hasta = DateTime.Parse(dt.Rows[0]["fecha_hasta"].ToString());

                            // A fresh DataTable is needed because the previous one still holds the
                            // period's columns.
                            dt = new DataTable();
                            SqlDataAdapter SqlDa2 = new SqlDataAdapter();
                            sqlCommand = new SqlCommand("SELECT desc_temp FROM HOTETEMP WHERE id_temp = @id_temp");
                            sqlCommand.Parameters.Add("@id_temp", SqlDbType.Int).Value = id_temp;
                            sqlCommand.Connection = cnx;
                            sqlCommand.Transaction = SqlTran;
                            SqlDa2.SelectCommand = sqlCommand;
                            SqlDa2.Fill(dt);
                            String Desc_Temp = dt.Rows[0]["desc_temp"].ToString();

                            // Borrar
                            sqlCommand = new SqlCommand("EXEC [WFDKS_Periodos_DelInfo] @id_peri");
                            // The delete runs only after both lookups have succeeded, so a period
                            // whose season is missing is never deleted.
                            sqlCommand.Parameters.Add("@id_peri", SqlDbType.Int).Value = id_peri;
                            sqlCommand.Connection = cnx;
                            sqlCommand.Transaction = SqlTran;
                            sqlCommand.ExecuteNonQuery();

                            // This log text uses the values read before the delete, not anything
                            // returned by the procedure.
                            External.PutSevenManLogSheet(Parametros.O101021_TEMPORADAS, ("Eliminar / Recuperar Periodos de la Temporada " + Desc_Temp + " [" + String.Format("{0:dd/MM/yyyy}", fecha_desde) + " - " + String.Format("{0:dd/MM/yyyy}", fecha_hasta) + "]"), cnx, SqlTran, iden);

                            SqlTran.Commit();
                            cnx.Close();
                            Id = 1;
                        }
                        catch
                        {
                            SqlTran.Rollback();
                            cnx.Close();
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
                    Id = -2147483647;
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region [ GetPeriodosPlazoIniCombo ]
        /// <summary>
        /// Returns every row of HOTEPLAZOINI ordered by descripcion_plazo; PutPeriodos sends an
        /// id_plazoini value with each period.
        /// </summary>
        public static DataTable GetPeriodosPlazoIniCombo(Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection sqlConnection = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand sqlCommand = new SqlCommand("SELECT * FROM HOTEPLAZOINI ORDER BY descripcion_plazo");
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
                sqlDataAdapter.SelectCommand = sqlCommand;
                sqlCommand.Connection = sqlConnection;
                sqlConnection.Open();
                sqlDataAdapter.Fill(dt);
                sqlConnection.Close();
                return dt;
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #endregion


        #region [ Periodo Plazos ]
        #region [ GetPeriodoPlazos ]
        /// <summary>
        /// Returns the terms of one period from WFDKS_PeriodoPlazos_GetInfo.
        /// </summary>
        public static DataTable GetPeriodoPlazos(int id_peri, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection sqlConnection = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand sqlCommand = new SqlCommand("EXEC [WFDKS_PeriodoPlazos_GetInfo] @id_peri");
                sqlCommand.Parameters.Add("@id_peri", SqlDbType.Int).Value = id_peri;
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
                sqlDataAdapter.SelectCommand = sqlCommand;
                sqlCommand.Connection = sqlConnection;
                sqlConnection.Open();
                sqlDataAdapter.Fill(dt);
                sqlConnection.Close();
                return dt;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region [ PutPeriodoPlazos ]
        /// <summary>
        /// Creates or edits one term of a period and returns 1, not the new row's id, or
        /// -2147483647 without the seasons permission. It reads the period and then its season
        /// first, so a term for an unknown period or season fails before anything is saved.
        /// </summary>
        public static int PutPeriodoPlazos(PeriodoPlazo elemento, Identidad iden)
        {

            try
            {
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101021_TEMPORADAS);
                Int32 Id = -2147483647;

                if (Permiso == 1)
                {
                    try
                    {
                        SqlTransaction SqlTran;
                        SqlConnection cnx = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        cnx.Open();
                        SqlTran = cnx.BeginTransaction();

                        try
                        {
                            DataTable dt = new DataTable();
                            SqlDataAdapter SqlDa = new SqlDataAdapter();
                            // The parent period is found through elemento.id_peri; its dates and
                            // season id are used only for the log text.
                            SqlCommand sqlCommand = new SqlCommand("SELECT id_temp, fecha_desde, fecha_hasta FROM HOTEPERI WHERE id_peri = @id_peri");
                            sqlCommand.Parameters.Add("@id_peri", SqlDbType.Int).Value = elemento.id_peri;
                            sqlCommand.Connection = cnx;
                            sqlCommand.Transaction = SqlTran;
                            SqlDa.SelectCommand = sqlCommand;
                            SqlDa.Fill(dt);
                            int id_temp = Int32.Parse(dt.Rows[0]["id_temp"].ToString());
                            DateTime fecha_desde = DateTime.Parse(dt.Rows[0]["fecha_desde"].ToString());
                            DateTime fecha_hasta = DateTime.Parse(dt.Rows[0]["fecha_hasta"].ToString());

                            dt = new DataTable();
                            SqlDataAdapter SqlDa2 = new SqlDataAdapter();
                            sqlCommand = new SqlCommand("SELECT desc_temp FROM HOTETEMP WHERE id_temp = @id_temp");
                            sqlCommand.Parameters.Add("@id_temp", SqlDbType.Int).Value = id_temp;
                            sqlCommand.Connection = cnx;
                            sqlCommand.Transaction = SqlTran;
                            SqlDa2.SelectCommand = sqlCommand;
                            SqlDa2.Fill(dt);
                            // This season description and the period dates above are read before
                            // the save, unlike in PutPeriodos, which reads the description after
                            // its save.
                            String Desc_Temp = dt.Rows[0]["desc_temp"].ToString();


                            // Guardar
                            sqlCommand = new SqlCommand("EXEC [WFDKS_PeriodoPlazos_PutInfo] @id_plazo, @id_peri, @desde_fec_rese, @dias, @porciento");
                            sqlCommand.Parameters.Add("@id_plazo", SqlDbType.Int).Value = elemento.id_plazo;
                            sqlCommand.Parameters.Add("@id_peri", SqlDbType.Int).Value = elemento.id_peri;
                            // desde_fec_rese is sent as a bit flag.
                            sqlCommand.Parameters.Add("@desde_fec_rese", SqlDbType.Bit).Value = elemento.desde_fec_rese;
                            // The SmallInt type limits dias to the range -32768 to 32767 for the
                            // call to succeed.
                            sqlCommand.Parameters.Add("@dias", SqlDbType.SmallInt).Value = elemento.dias;
                            sqlCommand.Parameters.Add("@porciento", SqlDbType.Decimal).Value = elemento.porciento;                            
                            sqlCommand.Connection = cnx;
                            sqlCommand.Transaction = SqlTran;
                            // Because ExecuteNonQuery is used, any result the procedure returns is
                            // ignored, which is why the method returns 1 instead of an id.
                            sqlCommand.ExecuteNonQuery();
                            
                            // An id_plazo of zero is logged as "Crear"; any other value is logged
                            // as "Editar".
                            String Operacion = elemento.id_plazo == 0 ? "Crear" : "Editar";
                            // For example, dias 7 and porciento 50 end the log with "[Días: 7 ->
                            // 50%]", after the period's dates and the season's description.
                            External.PutSevenManLogSheet(Parametros.O101021_TEMPORADAS, (Operacion + " Plazos del Periodo " + String.Format("{0:dd/MM/yyyy}", fecha_desde) + " - " + String.Format("{0:dd/MM/yyyy}", fecha_hasta) + " de la Temporada " + Desc_Temp +  " [Días: " + elemento.dias + " -> " + elemento.porciento + "%]"), cnx, SqlTran, iden);

                            SqlTran.Commit();
                            cnx.Close();
                            // Callers get 1 for both creates and edits, so a new term's id has to
                            // be fetched again, for example through GetPeriodoPlazos.
                            Id = 1;
                        }
                        catch
                        {
                            SqlTran.Rollback();
                            cnx.Close();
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
                    Id = -2147483647;
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region [ DelPeriodoPlazos ]
        /// <summary>
        /// Runs the term delete procedure and returns 1, or -2147483647 without permission. It
        /// follows the chain from term to period to season with three lookups in the transaction,
        /// so the log shows the dates, the season, the days and the percentage.
        /// </summary>
        public static int DelPeriodoPlazos(int id_plazo, Identidad iden)
        {

            try
            {
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101021_TEMPORADAS);
                Int32 Id = -2147483647;

                if (Permiso == 1)
                {
                    try
                    {
                        SqlTransaction SqlTran;
                        SqlConnection cnx = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        cnx.Open();
                        SqlTran = cnx.BeginTransaction();

                        try
                        {
                            DataTable dt = new DataTable();
                            SqlDataAdapter SqlDa = new SqlDataAdapter();
                            // If the term id does not exist, Rows[0] throws on the next line and
                            // nothing is deleted.
                            SqlCommand sqlCommand = new SqlCommand("SELECT id_peri, dias, porciento FROM HOTEPERI_PLAZO WHERE id_plazo = @id_plazo");
                            sqlCommand.Parameters.Add("@id_plazo", SqlDbType.Int).Value = id_plazo;
                            sqlCommand.Connection = cnx;
                            sqlCommand.Transaction = SqlTran;
                            SqlDa.SelectCommand = sqlCommand;
                            SqlDa.Fill(dt);
                            int id_peri = Int32.Parse(dt.Rows[0]["id_peri"].ToString());
                            int dias = Int32.Parse(dt.Rows[0]["dias"].ToString());
                            // The percentage is parsed as float from its text form under the
                            // current culture, and that float is what the log prints.
                            float porciento = float.Parse(dt.Rows[0]["porciento"].ToString());

                            dt = new DataTable();
                            SqlDataAdapter SqlDa2 = new SqlDataAdapter();
                            // The period is looked up through the id_peri read from the term, not
                            // from any caller input.
                            sqlCommand = new SqlCommand("SELECT id_temp, fecha_desde, fecha_hasta FROM HOTEPERI WHERE id_peri = @id_peri");
                            sqlCommand.Parameters.Add("@id_peri", SqlDbType.Int).Value = id_peri;
                            sqlCommand.Connection = cnx;
                            sqlCommand.Transaction = SqlTran;
                            SqlDa2.SelectCommand = sqlCommand;
                            SqlDa2.Fill(dt);
                            int id_temp = Int32.Parse(dt.Rows[0]["id_temp"].ToString());
                            DateTime fecha_desde = DateTime.Parse(dt.Rows[0]["fecha_desde"].ToString());
                            DateTime fecha_hasta = DateTime.Parse(dt.Rows[0]["fecha_hasta"].ToString());

                            dt = new DataTable();
                            SqlDataAdapter SqlDa3 = new SqlDataAdapter();
                            // A third DataTable and adapter are used so that each lookup starts
                            // from an empty table.
                            sqlCommand = new SqlCommand("SELECT desc_temp FROM HOTETEMP WHERE id_temp = @id_temp");
                            sqlCommand.Parameters.Add("@id_temp", SqlDbType.Int).Value = id_temp;
                            sqlCommand.Connection = cnx;
                            sqlCommand.Transaction = SqlTran;
                            SqlDa3.SelectCommand = sqlCommand;
                            SqlDa3.Fill(dt);
                            String Desc_Temp = dt.Rows[0]["desc_temp"].ToString();

                            // Borrar
                            sqlCommand = new SqlCommand("EXEC [WFDKS_PeriodoPlazos_DelInfo] @id_plazo");
                            // The delete runs only after all three lookups have returned a row.
                            sqlCommand.Parameters.Add("@id_plazo", SqlDbType.Int).Value = id_plazo;
                            sqlCommand.Connection = cnx;
                            sqlCommand.Transaction = SqlTran;
                            sqlCommand.ExecuteNonQuery();

                            // The text matches the format of PutPeriodoPlazos but starts with
                            // "Eliminar / Recuperar" and uses the values read before the delete.
                            External.PutSevenManLogSheet(Parametros.O101021_TEMPORADAS, ("Eliminar / Recuperar Plazos del Periodo " + String.Format("{0:dd/MM/yyyy}", fecha_desde) + " - " + String.Format("{0:dd/MM/yyyy}", fecha_hasta) + " de la Temporada " + Desc_Temp + " [Días: " + dias + " -> " + porciento + "%]"), cnx, SqlTran, iden);

                            SqlTran.Commit();
                            cnx.Close();
                            Id = 1;
                        }
                        catch
                        {
                            SqlTran.Rollback();
                            cnx.Close();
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
                    Id = -2147483647;
                }
                // As in the other Del methods, 1 means the delete and the log were both committed.
                return Id;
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
