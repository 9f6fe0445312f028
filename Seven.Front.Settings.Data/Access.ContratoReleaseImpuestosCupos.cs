/*
 * Holds the data-access routines for a contract's settings: direct prices per contract room,
 * release days per period, included taxes, shared quotas, contract duplication and currency rates.
 * Each read opens its own connection, runs one stored procedure and returns the filled DataTable.
 * Most writes first check the caller's permission, then open a connection and a transaction.
 * Inside that transaction they read the descriptive values needed for an audit message, perform
 * the change, write the audit entry through External.PutSevenManLogSheet, and commit. Any failure
 * rolls everything back. PutContratoPreciosDirectoDet is the exception: it runs inside a
 * connection and transaction that the caller supplies and does not commit them.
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
        #region PRECIOS DIRECTOS EN TEMPORADA
        /// <summary>
        /// Deletes or recovers the direct prices of one contract room row (HOTECONH) identified by
        /// id_conh. Returns 1 after commit. Returns the negative value set below when the user
        /// lacks edit permission, and throws on any database or lookup failure.
        /// </summary>
        public static int DelContratoPreciosDirecto(int id_conh, Identidad iden)
        {
            try
            {
                //Operadores Permitidos
                int permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                // Starts as the "not permitted" value, so the method can only return 1 once the
                // whole transaction has committed.
                int result_final = -2147483647;

                // Only a permission result of exactly 1 allows the change. Any other value skips
                // all database work, and no connection is opened.
                if (permiso == 1)
                {
                    try
                    {
                        SqlTransaction tran;
                        // A new connection is built per call from the user-specific connection
                        // string. It is owned by this method and closed on both the success and
                        // the failure path below.
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        // Every lookup and write below is enlisted in this one transaction. A
                        // command without its Transaction set would fail to execute on a
                        // connection that has a pending local transaction.
                        tran = conn.BeginTransaction();

                        try
                        {
                            DataTable dt_cont_desc = new DataTable();
                            SqlDataAdapter da_cont_desc = new SqlDataAdapter();
                            // Resolves the contract and room-use ids of the row, used only to
                            // build a readable audit message. Doing the lookups first means a
                            // missing row aborts before any data is changed.
                            SqlCommand command_cont_desc = new SqlCommand("SELECT id_cont, id_uhab FROM HOTECONH WHERE id_conh = @id_conh");
                            command_cont_desc.Parameters.Add("@id_conh", SqlDbType.Int).Value = id_conh;
                            command_cont_desc.Connection = conn;
                            command_cont_desc.Transaction = tran;
                            da_cont_desc.SelectCommand = command_cont_desc;
                            da_cont_desc.Fill(dt_cont_desc);

                            // If id_conh matches no row, Rows[0] throws and the catch below rolls
                            // back. A NULL column becomes an empty string, which int.Parse rejects
                            // with a FormatException.
                            int id_cont = int.Parse(dt_cont_desc.Rows[0]["id_cont"].ToString());
                            int id_uhab = int.Parse(dt_cont_desc.Rows[0]["id_uhab"].ToString());

                            // The same variables are reused for each lookup; a fresh DataTable
                            // keeps rows from the previous query from mixing into the next one.
                            dt_cont_desc = new DataTable();
                            SqlDataAdapter da_cont_contrato = new SqlDataAdapter();
                            command_cont_desc = new SqlCommand("SELECT contrato FROM HOTECONT WHERE id_cont = @id_cont");
                            command_cont_desc.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
                            command_cont_desc.Connection = conn;
                            command_cont_desc.Transaction = tran;
                            da_cont_contrato.SelectCommand = command_cont_desc;
                            da_cont_contrato.Fill(dt_cont_desc);

                            // The contract code is kept only for the log text.
                            String contrato = dt_cont_desc.Rows[0]["contrato"].ToString();

                            dt_cont_desc = new DataTable();
                            SqlDataAdapter da_cont_habitacion = new SqlDataAdapter();
                            // Fetches the room-use text of the room type, which is the second part
                            // of the log message.
                            command_cont_desc = new SqlCommand("SELECT uso_hab FROM HOTEUHAB WHERE id_uhab = @id_uhab");
                            command_cont_desc.Parameters.Add("@id_uhab", SqlDbType.Int).Value = id_uhab;
                            command_cont_desc.Connection = conn;
                            command_cont_desc.Transaction = tran;
                            da_cont_habitacion.SelectCommand = command_cont_desc;
                            da_cont_habitacion.Fill(dt_cont_desc);

                            String uso_hab = dt_cont_desc.Rows[0]["uso_hab"].ToString();

                            // The actual change is done by the stored procedure; this code does
                            // not inspect how many rows it touched.
                            SqlCommand command = new SqlCommand("EXEC [WFDKS_ContratoPreciosDirecto_DelInfo] @id_conh");
                            command.Parameters.Add("@id_conh", SqlDbType.Int).Value = id_conh;
                            command.Connection = conn;
                            command.Transaction = tran;
                            command.ExecuteNonQuery();

                            // The audit entry is written on the same connection and transaction,
                            // so it is committed or discarded together with the change. For
                            // contract code C and room use U the text is "Eliminar / Recuperar
                            // Precios de Directos del Contrato [C -> U]".
                            External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, "Eliminar / Recuperar" + " Precios de Directos del Contrato" + " [" + contrato + " -> " + uso_hab + "]", conn, tran, iden);

                            // Commit happens only after the log call succeeds; an exception in
                            // logging therefore undoes the deletion too.
                            tran.Commit();
                            conn.Close();
                            result_final = 1;
                            return result_final;
                        }
                        catch
                        {
                            // Any failure in the lookups, the procedure or the log rolls back the
                            // whole unit and closes the connection before the exception propagates
                            // unchanged.
                            tran.Rollback();
                            conn.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        // Rethrows unchanged, so the caller receives the original exception type
                        // and stack.
                        throw;
                    }//fin try function                    
                }
                else
                {
                    // No permission: nothing was read or written, and the caller must check for
                    // this value rather than expect an exception.
                    result_final = -2147483647;
                    return result_final;
                }
            }
            catch
            {
                throw;
            }//fin try function 
        }

        /// <summary>
        /// Reads the direct-price detail rows of one contract room for one season through a stored
        /// procedure. No permission check is made for reading.
        /// </summary>
        public static DataTable GetContratoPreciosDirectoDet(int id_conh, int id_temp, Boolean activos, Identidad iden)
        {
            try
            {
                DataTable dt_result = new DataTable();
                SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand command = new SqlCommand("EXEC [WFDKS_ContratoPreciosDirectoDet_GetInfo] @id_conh, @id_temp, @activos");
                command.Parameters.Add("@id_conh", SqlDbType.Int).Value = id_conh;
                command.Parameters.Add("@id_temp", SqlDbType.Int).Value = id_temp;
                // The boolean is sent as a SQL bit, so true becomes 1 and false becomes 0 for the
                // procedure's filter.
                command.Parameters.Add("@activos", SqlDbType.Bit).Value = activos;
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = command;
                command.Connection = conn;
                conn.Open();
                // Fill runs the command and loads every result row into the table; if the
                // procedure returns no rows, an empty table with the result's columns is returned.
                da.Fill(dt_result);
                conn.Close();
                return dt_result;
            }
            catch
            {
                throw;
            }//fin try function 
        }

        /// <summary>
        /// Writes one direct-price detail row inside a connection and transaction owned by the
        /// caller, so several rows can be saved atomically. This method neither opens nor commits
        /// them; the caller must commit after all calls succeed.
        /// </summary>
        public static int PutContratoPreciosDirectoDet(int id_conh, int id_peri, int cant_hab, double precio_hab, SqlConnection conn, SqlTransaction tran, Identidad iden)
        {
            try
            {
                //Operadores Permitidos
                int permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                // Returns 1 after the procedure runs, or the negative value when the permission
                // check fails. In that case the caller's transaction is left untouched and still
                // pending.
                int result_final = -2147483647;
                
                if (permiso == 1)
                {
                    try
                    {
                        try
                        {
                            SqlCommand command = new SqlCommand("EXEC [WFDKS_ContratoPreciosDirectoDet_PutInfo] @id_conh, @id_peri, @cant_hab, @precio_hab");
                            command.Parameters.Add("@id_conh", SqlDbType.Int).Value = id_conh;
                            command.Parameters.Add("@id_peri", SqlDbType.Int).Value = id_peri;
                            // The room count is sent as SmallInt, whose range is -32768 to 32767,
                            // although the argument is a C# int.
                            command.Parameters.Add("@cant_hab", SqlDbType.SmallInt).Value = cant_hab;
                            // The price goes to SQL money, which stores four decimal places; a
                            // double such as 99.99 is passed through that type.
                            command.Parameters.Add("@precio_hab", SqlDbType.Money).Value = precio_hab;
                            command.Connection = conn;
                            command.Transaction = tran;
                            command.ExecuteNonQuery();
                            // Success here only means the statement ran; the change becomes
                            // permanent only when the caller commits.
                            result_final = 1;
                            return result_final;
                        }
                        catch
                        {
                            // On failure this method rolls back and closes the caller's connection
                            // itself. After an exception the caller must not commit, roll back or
                            // reuse that transaction or connection.
                            tran.Rollback();
                            conn.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }//fin try function                    
                }
                else
                {
                    // Permission denied: no statement is executed and the supplied transaction is
                    // not touched.
                    result_final = -2147483647;
                    return result_final;
                }
            }
            catch
            {
                throw;
            }//fin try function 
        }
        #endregion

        #region RELEASE
        /// <summary>
        /// Returns the release configuration of one contract, filtered by the activos flag sent as
        /// a bit, via a stored procedure on its own connection.
        /// </summary>
        public static DataTable GetContratoRelease(int id_cont, Boolean activos, Identidad iden)
        {
            try
            {
                DataTable dt_result = new DataTable();
                SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand command = new SqlCommand("EXEC [WFDKS_ContratoRelease_GetInfo] @id_cont, @activos");
                command.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
                command.Parameters.Add("@activos", SqlDbType.Bit).Value = activos;
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = command;
                command.Connection = conn;
                conn.Open();
                da.Fill(dt_result);
                conn.Close();
                return dt_result;
            }
            catch
            {
                throw;
            }//fin try function 
        }

        /// <summary>
        /// Saves the release days of one contract period from the ContratoRelease fields id_cont,
        /// id_peri and release. It follows the same permission, transaction and audit pattern as
        /// the other writes, and returns 1 or the negative no-permission value.
        /// </summary>
        public static int PutContratoRelease(ContratoRelease elemento, Identidad iden)
        {
            try
            {
                //Operadores Permitidos
                int permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                int result_final = -2147483647;

                if (permiso == 1)
                {
                    try
                    {
                        SqlTransaction tran;
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        tran = conn.BeginTransaction();

                        // Declared outside the inner try only to be filled from the period lookup;
                        // they are used solely to format the log message.
                        DateTime fecha_desde, fecha_hasta;

                        try
                        {
                            DataTable dt_cont_desc = new DataTable();
                            SqlDataAdapter da_cont_desc = new SqlDataAdapter();
                            // Reads the period's date range so the audit text can show which
                            // period was configured; a missing period aborts the save before any
                            // write.
                            SqlCommand command_cont_desc = new SqlCommand("SELECT id_temp, fecha_desde, fecha_hasta FROM HOTEPERI WHERE id_peri = @id_peri");
                            command_cont_desc.Parameters.Add("@id_peri", SqlDbType.Int).Value = elemento.id_peri;
                            command_cont_desc.Connection = conn;
                            command_cont_desc.Transaction = tran;
                            da_cont_desc.SelectCommand = command_cont_desc;
                            da_cont_desc.Fill(dt_cont_desc);
                            // Each value is turned into text with the current culture and parsed
                            // back with the same culture, so the round trip works only while both
                            // use one culture; a NULL date gives an empty string and a
                            // FormatException.
                            fecha_desde = DateTime.Parse(dt_cont_desc.Rows[0]["fecha_desde"].ToString());
                            fecha_hasta = DateTime.Parse(dt_cont_desc.Rows[0]["fecha_hasta"].ToString());

                            dt_cont_desc = new DataTable();
                            SqlDataAdapter da_cont = new SqlDataAdapter();
                            // Looks up the contract code; an unknown id_cont leaves the table
                            // empty and Rows[0] throws, rolling back.
                            command_cont_desc = new SqlCommand("SELECT contrato FROM HOTECONT WHERE id_cont = @id_cont");
                            command_cont_desc.Parameters.Add("@id_cont", SqlDbType.Int).Value = elemento.id_cont;
                            command_cont_desc.Connection = conn;
                            command_cont_desc.Transaction = tran;
                            da_cont.SelectCommand = command_cont_desc;
                            da_cont.Fill(dt_cont_desc);
                            String contrato = dt_cont_desc.Rows[0]["contrato"].ToString();

                            SqlCommand command = new SqlCommand("EXEC [WFDKS_ContratoRelease_PutInfo] @id_cont, @id_peri, @release");
                            command.Parameters.Add("@id_cont", SqlDbType.Int).Value = elemento.id_cont;
                            command.Parameters.Add("@id_peri", SqlDbType.Int).Value = elemento.id_peri;
                            // The release value is sent as SmallInt, so it must fit -32768 to
                            // 32767.
                            command.Parameters.Add("@release", SqlDbType.SmallInt).Value = elemento.release;
                            command.Connection = conn;
                            command.Transaction = tran;
                            command.ExecuteNonQuery();

                            // Dates are formatted as day/month/four-digit year. For contract C, a
                            // period of d1 to d2 and release 3, the text reads "Configuración de
                            // Release [C -> d1 - d2 Release: 3]", with each date written as
                            // dd/MM/yyyy.
                            External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, "Configuración de Release" + " ["+contrato+" -> "+String.Format("{0:dd/MM/yyyy}", fecha_desde) + " - " + String.Format("{0:dd/MM/yyyy}", fecha_hasta) + " Release: " + elemento.release + "]", conn, tran, iden);

                            // The change and its log entry become visible together only here.
                            tran.Commit();
                            conn.Close();
                            result_final = 1;
                            return result_final;
                        }
                        catch
                        {
                            // Rollback undoes the release change and the log entry alike; the
                            // connection is closed and the original exception rethrown.
                            tran.Rollback();
                            conn.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }//fin try function                    
                }
                else
                {
                    // No permission: no connection was opened and nothing changed.
                    result_final = -2147483647;
                    return result_final;
                }
            }
            catch
            {
                throw;
            }//fin try function 
        }

        /// <summary>
        /// Deletes the release days of one contract period and logs the contract code with the period
        /// dates. Returns 1 or -2147483647.
        /// </summary>
        public static int DelContratoRelease(int id_cont, int id_peri, Identidad iden)
        {
            // Unlike the save, which calls a stored procedure, this removal deletes the HOTECREL
            // rows directly. It still pre-reads the contract code and period dates for the audit
            // text.
            try
            {
                //Operadores Permitidos
                int permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                // Starts as the no-permission value; it becomes 1 only after commit.
                int result_final = -2147483647;

                if (permiso == 1)
                {
                    try
                    {
                        SqlTransaction tran;
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        tran = conn.BeginTransaction();

                        try
                        {
                            DataTable datos = new DataTable();
                            SqlDataAdapter adaptador = new SqlDataAdapter();
                            // One query returns the contract code and the period dates together.
                            // Each id filter matches at most one row here, so both must exist for
                            // a row to come back; if either is missing, Rows[0] throws and the
                            // transaction rolls back.
                            SqlCommand command_cont_desc = new SqlCommand("SELECT c.contrato, p.fecha_desde, p.fecha_hasta FROM HOTECONT c, HOTEPERI p WHERE c.id_cont = @id_cont AND p.id_peri = @id_peri");
                            command_cont_desc.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
                            command_cont_desc.Parameters.Add("@id_peri", SqlDbType.Int).Value = id_peri;
                            command_cont_desc.Connection = conn;
                            command_cont_desc.Transaction = tran;
                            adaptador.SelectCommand = command_cont_desc;
                            adaptador.Fill(datos);
                            String contrato = datos.Rows[0]["contrato"].ToString();
                            // Same culture-dependent text round trip as in PutContratoRelease;
                            // NULL dates would fail to parse.
                            DateTime fecha_desde = DateTime.Parse(datos.Rows[0]["fecha_desde"].ToString());
                            DateTime fecha_hasta = DateTime.Parse(datos.Rows[0]["fecha_hasta"].ToString());

                            // Deletes every release row for the contract and period pair. If none
                            // exists, zero rows are affected, the log is still written and the
                            // method still returns 1.
                            SqlCommand command = new SqlCommand("DELETE FROM HOTECREL WHERE id_cont = @id_cont AND id_peri = @id_peri");
                            command.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
                            command.Parameters.Add("@id_peri", SqlDbType.Int).Value = id_peri;
                            command.Connection = conn;
                            command.Transaction = tran;
                            command.ExecuteNonQuery();

                            // For contract C with a period of d1 to d2 the text is "Eliminar
                            // Configuración de Release [C -> d1 - d2]", with the dates in
                            // dd/MM/yyyy form.
                            External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, "Eliminar Configuración de Release" + " [" + contrato + " -> " + String.Format("{0:dd/MM/yyyy}", fecha_desde) + " - " + String.Format("{0:dd/MM/yyyy}", fecha_hasta) + "]", conn, tran, iden);

                            // Commits the delete and its audit entry as one unit.
                            tran.Commit();
                            conn.Close();
                            result_final = 1;
                            return result_final;
                        }
                        catch
                        {
                            // Any failure restores the deleted rows by rolling back, closes the
                            // connection and rethrows.
                            tran.Rollback();
                            conn.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }//fin try function                    
                }
                else
                {
                    // Permission denied: the caller gets the negative value and no row is deleted.
                    result_final = -2147483647;
                    return result_final;
                }
            }
            catch
            {
                throw;
            }//fin try function 
        }
        #endregion

        #region IMPUESTOS INCLUIDOS
        /// <summary>
        /// Returns the tax settings of one contract from a stored procedure, using a connection
        /// opened and closed inside this call.
        /// </summary>
        public static DataTable GetContratoImpuestos(int id_cont, Identidad iden)
        {
            try
            {
                DataTable dt_result = new DataTable();
                SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand command = new SqlCommand("EXEC [WFDKS_ContratoImpuestos_GetInfo] @id_cont");
                command.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;                
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = command;
                command.Connection = conn;
                conn.Open();
                da.Fill(dt_result);
                conn.Close();
                return dt_result;
            }
            catch
            {
                throw;
            }//fin try function 
        }

        /// <summary>
        /// Sets whether one tax is included in one contract's prices, from the ContratoImpuesto
        /// fields id_cont, id_impu and incluido. Returns 1 after commit, or the negative
        /// no-permission value.
        /// </summary>
        public static int PutContratoImpuestos(ContratoImpuesto elemento, Identidad iden)
        {
            try
            {
                //Operadores Permitidos
                int permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                int result_final = -2147483647;

                if (permiso == 1)
                {
                    try
                    {
                        SqlTransaction tran;
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        tran = conn.BeginTransaction();

                        try
                        {
                            DataTable datos = new DataTable();
                            SqlDataAdapter adaptador = new SqlDataAdapter();
                            // The contract code is read only for the audit message; an unknown
                            // contract aborts the save before the procedure runs.
                            SqlCommand command_cont_desc = new SqlCommand("SELECT contrato FROM HOTECONT WHERE id_cont = @id_cont");
                            command_cont_desc.Parameters.Add("@id_cont", SqlDbType.Int).Value = elemento.id_cont;
                            command_cont_desc.Connection = conn;
                            command_cont_desc.Transaction = tran;
                            adaptador.SelectCommand = command_cont_desc;
                            adaptador.Fill(datos);
                            String contrato = datos.Rows[0]["contrato"].ToString();

                            datos = new DataTable();
                            adaptador = new SqlDataAdapter();
                            // Reads the tax description from SICLAIMP, the second part of the log
                            // text; an unknown id_impu makes Rows[0] throw.
                            command_cont_desc = new SqlCommand("SELECT desc_impu FROM SICLAIMP WHERE id_impu = @id_impu");
                            command_cont_desc.Parameters.Add("@id_impu", SqlDbType.Int).Value = elemento.id_impu;
                            command_cont_desc.Connection = conn;
                            command_cont_desc.Transaction = tran;
                            adaptador.SelectCommand = command_cont_desc;
                            adaptador.Fill(datos);
                            String impuesto = datos.Rows[0]["desc_impu"].ToString();

                            SqlCommand command = new SqlCommand("EXEC [WFDKS_ContratoImpuestos_PutInfo] @id_cont, @id_impu, @incluido");
                            command.Parameters.Add("@id_cont", SqlDbType.Int).Value = elemento.id_cont;
                            command.Parameters.Add("@id_impu", SqlDbType.Int).Value = elemento.id_impu;
                            // incluido is sent as a bit, so true is stored as 1 and false as 0.
                            command.Parameters.Add("@incluido", SqlDbType.Bit).Value = elemento.incluido;
                            command.Connection = conn;
                            command.Transaction = tran;
                            command.ExecuteNonQuery();

                            // For contract C and tax T the text is "Configuración de Impuestos [C
                            // -> T]". It does not record whether the tax was marked included.
                            External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, "Configuración de Impuestos" + " [" + contrato + " -> " + impuesto + "]", conn, tran, iden);
                                                        
                            // The setting and its audit entry are committed together.
                            tran.Commit();
                            conn.Close();
                            result_final = 1;
                            return result_final;
                        }
                        catch
                        {
                            // Undoes the change and the log entry, closes the connection and
                            // rethrows the original exception.
                            tran.Rollback();
                            conn.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }//fin try function                    
                }
                else
                {
                    // Without permission nothing is read or written.
                    result_final = -2147483647;
                    return result_final;
                }
            }
            catch
            {
                throw;
            }//fin try function 
        }

        /// <summary>
        /// Removes or restores the tax setting for one contract and tax pair through a stored
        /// procedure. It logs the contract code and tax description, and returns 1 or the negative
        /// no-permission value.
        /// </summary>
        public static int DelContratoImpuestos(int id_cont, int id_impu, Identidad iden)
        {
            try
            {
                //Operadores Permitidos
                int permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                int result_final = -2147483647;

                if (permiso == 1)
                {
                    try
                    {
                        SqlTransaction tran;
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        tran = conn.BeginTransaction();
                                                
                        try
                        {
                            DataTable datos = new DataTable();
                            SqlDataAdapter adaptador = new SqlDataAdapter();
                            // Both descriptive lookups must find a row before the procedure runs;
                            // either missing row throws and rolls back.
                            SqlCommand command_cont_desc = new SqlCommand("SELECT contrato FROM HOTECONT WHERE id_cont = @id_cont");
                            command_cont_desc.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
                            command_cont_desc.Connection = conn;
                            command_cont_desc.Transaction = tran;
                            adaptador.SelectCommand = command_cont_desc;
                            adaptador.Fill(datos);
                            String contrato = datos.Rows[0]["contrato"].ToString();

                            datos = new DataTable();
                            adaptador = new SqlDataAdapter();
                            command_cont_desc = new SqlCommand("SELECT desc_impu FROM SICLAIMP WHERE id_impu = @id_impu");
                            command_cont_desc.Parameters.Add("@id_impu", SqlDbType.Int).Value = id_impu;
                            command_cont_desc.Connection = conn;
                            command_cont_desc.Transaction = tran;
                            adaptador.SelectCommand = command_cont_desc;
                            adaptador.Fill(datos);
                            String impuesto = datos.Rows[0]["desc_impu"].ToString();

                            // The procedure decides the actual effect; this code only requires
                            // that it completes without error.
                            SqlCommand command = new SqlCommand("EXEC [WFDKS_ContratoImpuestos_DelInfo] @id_cont, @id_impu");
                            command.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
                            command.Parameters.Add("@id_impu", SqlDbType.Int).Value = id_impu;
                            command.Connection = conn;
                            command.Transaction = tran;
                            command.ExecuteNonQuery();

                            // For contract C and tax T the text is "Eliminar / Recuperar
                            // Configuración de Impuestos [C -> T]", the same whichever effect the
                            // procedure had.
                            External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, "Eliminar / Recuperar" + " Configuración de Impuestos" + " [" + contrato + " -> " + impuesto + "]", conn, tran, iden);

                            // Commits the procedure's change and the log entry together.
                            tran.Commit();
                            conn.Close();
                            result_final = 1;
                            return result_final;
                        }
                        catch
                        {
                            // Rollback covers the procedure call and the audit entry; the
                            // connection is closed before rethrowing.
                            tran.Rollback();
                            conn.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }//fin try function                    
                }
                else
                {
                    // Permission denied: the negative value is returned without touching the
                    // database.
                    result_final = -2147483647;
                    return result_final;
                }
            }
            catch
            {
                throw;
            }//fin try function 
        }
        #endregion

        #region COMPARTIR CUPOS
        /// <summary>
        /// Returns the shared-quota rows for one contract room (id_conh) via a stored procedure. No
        /// permission check is made for reading.
        /// </summary>
        public static DataTable GetContratoCupos(int id_conh, Identidad iden)
        {
            try
            {
                DataTable dt_result = new DataTable();
                SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand command = new SqlCommand("EXEC [WFDKS_ContratoCupos_GetInfo] @id_conh");
                command.Parameters.Add("@id_conh", SqlDbType.Int).Value = id_conh;                
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = command;
                command.Connection = conn;
                conn.Open();
                da.Fill(dt_result);
                conn.Close();
                return dt_result;
            }
            catch
            {
                throw;
            }//fin try function 
        }

        /// <summary>
        /// Saves one shared-quota entry described by a ContratoCupo. It resolves the source
        /// contract room to a contract code and room use for the log, then passes every field to a
        /// stored procedure in one transaction. Returns 1 or the negative no-permission value.
        /// </summary>
        public static int PutContratoCupos(ContratoCupo elemento, Identidad iden)
        {
            try
            {
                //Operadores Permitidos
                int permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                int result_final = -2147483647;

                if (permiso == 1)
                {
                    try
                    {
                        SqlTransaction tran;
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        tran = conn.BeginTransaction();

                        try
                        {                            
                            DataTable dt_cont_desc = new DataTable();
                            SqlDataAdapter da_cont_desc = new SqlDataAdapter();
                            // Starts from the entry's own id_conh: its row gives the contract id
                            // and room-type id needed for the next two lookups.
                            SqlCommand command_cont_desc = new SqlCommand("SELECT id_cont, id_uhab FROM HOTECONH WHERE id_conh = @id_conh");
                            command_cont_desc.Parameters.Add("@id_conh", SqlDbType.Int).Value = elemento.id_conh;
                            command_cont_desc.Connection = conn;
                            command_cont_desc.Transaction = tran;
                            da_cont_desc.SelectCommand = command_cont_desc;
                            da_cont_desc.Fill(dt_cont_desc);
                            
                            // An id_conh with no HOTECONH row makes Rows[0] throw, so nothing is
                            // saved for an unknown source room.
                            int id_cont = int.Parse(dt_cont_desc.Rows[0]["id_cont"].ToString());
                            int id_uhab = int.Parse(dt_cont_desc.Rows[0]["id_uhab"].ToString());

                            dt_cont_desc = new DataTable();
                            SqlDataAdapter da_cont_contrato = new SqlDataAdapter();
                            command_cont_desc = new SqlCommand("SELECT contrato FROM HOTECONT WHERE id_cont = @id_cont");
                            command_cont_desc.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
                            command_cont_desc.Connection = conn;
                            command_cont_desc.Transaction = tran;
                            da_cont_contrato.SelectCommand = command_cont_desc;
                            da_cont_contrato.Fill(dt_cont_desc);

                            String contrato = dt_cont_desc.Rows[0]["contrato"].ToString();

                            dt_cont_desc = new DataTable();
                            SqlDataAdapter da_cont_habitacion = new SqlDataAdapter();
                            command_cont_desc = new SqlCommand("SELECT uso_hab FROM HOTEUHAB WHERE id_uhab = @id_uhab");
                            command_cont_desc.Parameters.Add("@id_uhab", SqlDbType.Int).Value = id_uhab;
                            command_cont_desc.Connection = conn;
                            command_cont_desc.Transaction = tran;
                            da_cont_habitacion.SelectCommand = command_cont_desc;
                            da_cont_habitacion.Fill(dt_cont_desc);

                            String uso_hab = dt_cont_desc.Rows[0]["uso_hab"].ToString();

                            // All nine values go to the procedure in the order listed in the EXEC
                            // text; adding a parameter requires changing both the text and the
                            // Parameters list.
                            SqlCommand command = new SqlCommand("EXEC [WFDKS_ContratoCupos_PutInfo] @id_cual, @id_conh, @id_peri, @descripcion, @id_cont_dest, @id_conh_dest, @fecha_desde, @fecha_hasta, @cant_hab");
                            command.Parameters.Add("@id_cual", SqlDbType.Int).Value = elemento.id_cual;
                            command.Parameters.Add("@id_conh", SqlDbType.Int).Value = elemento.id_conh;
                            command.Parameters.Add("@id_peri", SqlDbType.Int).Value = elemento.id_peri;
                            // The description is sent as VarChar with a declared size of 50.
                            command.Parameters.Add("@descripcion", SqlDbType.VarChar, 50).Value = elemento.descripcion;
                            command.Parameters.Add("@id_cont_dest", SqlDbType.Int).Value = elemento.id_cont_dest;
                            command.Parameters.Add("@id_conh_dest", SqlDbType.Int).Value = elemento.id_conh_dest;
                            // Both dates go to SQL datetime, whose earliest value is the year
                            // 1753; a default DateTime value would fall outside that range.
                            command.Parameters.Add("@fecha_desde", SqlDbType.DateTime).Value = elemento.fecha_desde;
                            command.Parameters.Add("@fecha_hasta", SqlDbType.DateTime).Value = elemento.fecha_hasta;
                            command.Parameters.Add("@cant_hab", SqlDbType.Int).Value = elemento.cant_hab;
                            command.Connection = conn;
                            command.Transaction = tran;
                            // The procedure performs the insert or change; this code does not read
                            // back any id or row count.
                            command.ExecuteNonQuery();

                            // For contract C, room use U and description D the text is
                            // "Configuración de Compartir Cupos [C -> U -> D]". The description
                            // comes from the input object, not from the database.
                            External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, "Configuración de Compartir Cupos" + " [" + contrato + " -> " + uso_hab + " -> " + elemento.descripcion + "]", conn, tran, iden);

                            tran.Commit();
                            conn.Close();
                            result_final = 1;
                            return result_final;
                        }
                        catch
                        {
                            // Any failure rolls back the quota change and the log entry, closes
                            // the connection and rethrows.
                            tran.Rollback();
                            conn.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }//fin try function                    
                }
                else
                {
                    // No permission: the object's values are never sent.
                    result_final = -2147483647;
                    return result_final;
                }
            }
            catch
            {
                throw;
            }//fin try function 
        }

        /// <summary>
        /// Deletes or recovers one shared-quota entry by id_cual. The entry's stored description
        /// and its contract room are read first, so the log can name what was affected. Returns 1
        /// or the negative no-permission value.
        /// </summary>
        public static int DelContratoCupos(int id_cual, Identidad iden)
        {
            try
            {
                //Operadores Permitidos
                int permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                int result_final = -2147483647;

                if (permiso == 1)
                {
                    try
                    {
                        SqlTransaction tran;
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        tran = conn.BeginTransaction();

                        try
                        {                            
                            DataTable dt_cont_desc = new DataTable();
                            SqlDataAdapter da_cont_desc = new SqlDataAdapter();
                            // First of four chained lookups: id_cual gives id_conh and the
                            // description, id_conh gives the contract and room-type ids, and those
                            // give the contract code and room use.
                            SqlCommand command_cont_desc = new SqlCommand("SELECT id_conh, descripcion FROM HOTECUAL WHERE id_cual = @id_cual");
                            command_cont_desc.Parameters.Add("@id_cual", SqlDbType.Int).Value = id_cual;
                            command_cont_desc.Connection = conn;
                            command_cont_desc.Transaction = tran;
                            da_cont_desc.SelectCommand = command_cont_desc;
                            da_cont_desc.Fill(dt_cont_desc);

                            // These values must be read before the procedure runs, since its
                            // change could affect the HOTECUAL row they come from.
                            int id_conh = int.Parse(dt_cont_desc.Rows[0]["id_conh"].ToString());
                            String descripcion = dt_cont_desc.Rows[0]["descripcion"].ToString();

                            dt_cont_desc = new DataTable();
                            SqlDataAdapter da_cont_desc2 = new SqlDataAdapter();
                            // Uses the id_conh just read; a quota entry pointing to a missing
                            // contract room throws here and rolls back.
                            command_cont_desc = new SqlCommand("SELECT id_cont, id_uhab FROM HOTECONH WHERE id_conh = @id_conh");
                            command_cont_desc.Parameters.Add("@id_conh", SqlDbType.Int).Value = id_conh;
                            command_cont_desc.Connection = conn;
                            command_cont_desc.Transaction = tran;
                            da_cont_desc2.SelectCommand = command_cont_desc;
                            da_cont_desc2.Fill(dt_cont_desc);

                            int id_cont = int.Parse(dt_cont_desc.Rows[0]["id_cont"].ToString());
                            int id_uhab = int.Parse(dt_cont_desc.Rows[0]["id_uhab"].ToString());
                            
                            dt_cont_desc = new DataTable();
                            SqlDataAdapter da_cont_contrato = new SqlDataAdapter();
                            command_cont_desc = new SqlCommand("SELECT contrato FROM HOTECONT WHERE id_cont = @id_cont");
                            command_cont_desc.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
                            command_cont_desc.Connection = conn;
                            command_cont_desc.Transaction = tran;
                            da_cont_contrato.SelectCommand = command_cont_desc;
                            da_cont_contrato.Fill(dt_cont_desc);

                            String contrato = dt_cont_desc.Rows[0]["contrato"].ToString();
                            
                            dt_cont_desc = new DataTable();
                            SqlDataAdapter da_cont_habitacion = new SqlDataAdapter();
                            command_cont_desc = new SqlCommand("SELECT uso_hab FROM HOTEUHAB WHERE id_uhab = @id_uhab");
                            command_cont_desc.Parameters.Add("@id_uhab", SqlDbType.Int).Value = id_uhab;
                            command_cont_desc.Connection = conn;
                            command_cont_desc.Transaction = tran;
                            da_cont_habitacion.SelectCommand = command_cont_desc;
                            da_cont_habitacion.Fill(dt_cont_desc);

                            String uso_hab = dt_cont_desc.Rows[0]["uso_hab"].ToString();

                            // Only id_cual is passed to the procedure; the other lookups serve
                            // solely the audit text.
                            SqlCommand command = new SqlCommand("EXEC [WFDKS_ContratoCupos_DelInfo] @id_cual");
                            command.Parameters.Add("@id_cual", SqlDbType.Int).Value = id_cual;
                            command.Connection = conn;
                            command.Transaction = tran;
                            command.ExecuteNonQuery();

                            // For contract C, room use U and description D the text is "Eliminar /
                            // Recuperar Configuración de Compartir Cupos [C -> U -> D]".
                            External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, "Eliminar / Recuperar" + " Configuración de Compartir Cupos" + " [" + contrato + " -> " + uso_hab + " -> " + descripcion + "]", conn, tran, iden);

                            tran.Commit();
                            conn.Close();
                            result_final = 1;
                            return result_final;
                        }
                        catch
                        {
                            // Rollback reverts the procedure's effect and the log entry together
                            // before rethrowing.
                            tran.Rollback();
                            conn.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }//fin try function                    
                }
                else
                {
                    // Permission denied: no lookup or change is done.
                    result_final = -2147483647;
                    return result_final;
                }
            }
            catch
            {
                throw;
            }//fin try function 
        }
        #endregion

        #region FUNCIÓN DUPLICAR CONTRATO
        /// <summary>
        /// Copies an existing contract into a new one with the given code and description. It
        /// returns the id produced by the Duplica_Contrato procedure instead of 1, or the negative
        /// no-permission value. Callers must tell a real id apart from that negative value.
        /// </summary>
        public static int DuplicarContrato(int id_cont_ori, String contrato_dest, String desc_cont_dest, Identidad iden)
        {
            try
            {
                //Operadores Permitidos
                int permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                // Holds either the negative no-permission value or, after a successful copy, the
                // new contract's id; it is returned once at the end.
                int result_final = -2147483647;

                if (permiso == 1)
                {
                    try
                    {
                        SqlTransaction tran;
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        tran = conn.BeginTransaction();

                        try
                        {
                            // Reads the source contract's code for the log; an unknown id_cont_ori
                            // throws here before any copy is attempted.
                            DataTable dt_cont_ori = new DataTable();
                            SqlDataAdapter da_cont_ori = new SqlDataAdapter();
                            SqlCommand command_cont_ori = new SqlCommand("SELECT contrato FROM HOTECONT WHERE id_cont = @id_cont_ori");
                            command_cont_ori.Parameters.Add("@id_cont_ori", SqlDbType.Int).Value = id_cont_ori;
                            command_cont_ori.Connection = conn;
                            command_cont_ori.Transaction = tran;
                            da_cont_ori.SelectCommand = command_cont_ori;
                            da_cont_ori.Fill(dt_cont_ori);

                            String contrato = dt_cont_ori.Rows[0]["contrato"].ToString();

                            DataTable dt = new DataTable();
                            SqlDataAdapter da = new SqlDataAdapter();
                            // A single batch declares a local variable, lets the procedure write
                            // the new id into it through OUTPUT, and then selects it as a one-row
                            // result named id_cont. That lets a DataAdapter read an output value
                            // without configuring an output parameter.
                            SqlCommand command = new SqlCommand("DECLARE @id_cont INT " +
                                "SET  @id_cont = 1534 " +
                                "EXEC Duplica_Contrato @id_cont_ori, @contrato_dest, @desc_cont_dest, @id_cont OUTPUT " +
                                "SELECT @id_cont AS id_cont ");
                            command.Parameters.Add("@id_cont_ori", SqlDbType.Int).Value = id_cont_ori;
                            // The target code and description are sent as VarChar with declared
                            // sizes of 11 and 30.
                            command.Parameters.Add("@contrato_dest", SqlDbType.VarChar, 11).Value = contrato_dest;
                            command.Parameters.Add("@desc_cont_dest", SqlDbType.VarChar, 30).Value = desc_cont_dest;
                            command.Connection = conn;
                            command.Transaction = tran;
                            da.SelectCommand = command;
                            da.Fill(dt);

                            // The new id is read from the single row selected at the end of the
                            // batch. If that value is NULL, int.Parse of the empty string throws
                            // and the copy is rolled back.
                            result_final = int.Parse(dt.Rows[0]["id_cont"].ToString());
                            // For source code S and new description N the text is "[S -> N]", with
                            // no action words in front.
                            External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, "[" + contrato + " -> " + desc_cont_dest + "]", conn, tran, iden);

                            // The copied data and the log entry are committed together. The id in
                            // result_final is only returned after this commit succeeds, because
                            // any exception skips the return.
                            tran.Commit();
                            conn.Close();                            
                        }
                        catch
                        {
                            // A failure anywhere rolls back the whole copy, so no partial contract
                            // remains; the exception is rethrown.
                            tran.Rollback();
                            conn.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }//fin try function                    
                }
                else
                {
                    // Permission denied: nothing is copied.
                    result_final = -2147483647;                    
                }

                // Single return point for both branches; after an exception in the copy this line
                // is never reached.
                return result_final;
            }
            catch
            {
                throw;
            }//fin try function 
        }
        #endregion

        #region COTIZACIÓN
        /// <summary>
        /// Returns the currency rate data from a stored procedure that takes no parameters. The
        /// result is presumably shaped like the table PutContratoTasas expects.
        /// </summary>
        public static DataTable GetContratoTasas(Identidad iden)
        {
            try
            {
                DataTable dt_result = new DataTable();
                SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The procedure has no arguments, so no parameters are added.
                SqlCommand command = new SqlCommand("EXEC [WFDKS_ContratoTasas_GetInfo]");
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = command;
                command.Connection = conn;
                conn.Open();
                da.Fill(dt_result);
                conn.Close();
                return dt_result;
            }
            catch
            {
                throw;
            }//fin try function 
        }

        /// <summary>
        /// Applies a batch of currency rate changes in one transaction under a separate permission
        /// code. For each row it updates the fixed rate stored on contracts, runs a rate-change
        /// procedure with the old and new values, and logs the change. Returns 1 or the negative
        /// no-permission value.
        /// </summary>
        public static int PutContratoTasas(DataTable datos, Identidad iden)
        {
            try
            {
                //Operadores Permitidos
                int permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101038_TARIFAS_CONTRATOS_CAMBIO_TASA);
                // Starts as the no-permission value, as in the other writes.
                int result_final = -2147483647;

                if (permiso == 1)
                {
                    try
                    {
                        SqlTransaction tran;
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        // One transaction spans every row, so if any row fails, the changes of all
                        // earlier rows are rolled back too.
                        tran = conn.BeginTransaction();

                        try
                        {
                            // An empty table runs no statements, commits an empty transaction and
                            // still returns 1.
                            foreach (DataRow row in datos.Rows)
                            {
                                ContratoTasa tasa = new ContratoTasa();
                                // The row must have the columns Id, cod_mone, tasa and tasa_old; a
                                // missing column throws and rolls back the whole batch.
                                tasa.id_mone = int.Parse(row["Id"].ToString());
                                tasa.cod_mone = row["cod_mone"].ToString();
                                // Rates are turned into text and parsed back with the current
                                // culture, then held as float, which keeps about seven significant
                                // digits before being sent as SQL float.
                                tasa.tasa = float.Parse(row["tasa"].ToString());
                                tasa.tasa_old = float.Parse(row["tasa_old"].ToString());
                                tasa.eliminado = false;

                                // Only contracts of this currency that already have a fixed rate
                                // and are not marked eliminado get the new rate; contracts whose
                                // Tasa_Fija is NULL keep it NULL.
                                SqlCommand command_fija = new SqlCommand("UPDATE HOTECONT SET Tasa_Fija = @tasa " +
																	"WHERE  id_mone = @id_mone  " +
																	"  AND Tasa_Fija IS NOT NULL " +
																	"  AND eliminado = 0");
                                command_fija.Parameters.Add("@tasa", SqlDbType.Float).Value = tasa.tasa;
                                command_fija.Parameters.Add("@id_mone", SqlDbType.Int).Value = tasa.id_mone;
                                command_fija.Connection = conn;
                                command_fija.Transaction = tran;
                                command_fija.ExecuteNonQuery();

                                // After the fixed rates are set, the procedure gets both the
                                // previous and the new rate for the currency; the order matters
                                // because it runs after the UPDATE within the same transaction.
                                SqlCommand command_tasa = new SqlCommand("EXEC Cambio_Tasa_Contrato @id_mone, @tasa_old, @tasa");
                                command_tasa.Parameters.Add("@id_mone", SqlDbType.Int).Value = tasa.id_mone;
                                command_tasa.Parameters.Add("@tasa", SqlDbType.Float).Value = tasa.tasa;
                                command_tasa.Parameters.Add("@tasa_old", SqlDbType.Float).Value = tasa.tasa_old;
                                command_tasa.Connection = conn;
                                command_tasa.Transaction = tran;
                                command_tasa.ExecuteNonQuery();

                                // The text shows the new rate followed by the previous one. For
                                // code X, tasa 4.5 and tasa_old 4.2 it reads "[X: 4.5 -> 4.2]",
                                // with numbers formatted by the current culture.
                                External.PutSevenManLogSheet(Parametros.O101038_TARIFAS_CONTRATOS_CAMBIO_TASA, "[" + tasa.cod_mone + ": " + tasa.tasa + " -> " + tasa.tasa_old + "]", conn, tran, iden);
                            }
                            // Commits only after every row was applied and logged.
                            tran.Commit();
                            conn.Close();
                            result_final = 1;
                            return result_final;
                        }
                        catch
                        {
                            // Any row's failure undoes the whole batch, including log entries
                            // already written, closes the connection and rethrows.
                            tran.Rollback();
                            conn.Close();
                            throw;
                        }
                    }
                    catch
                    {
                        throw;
                    }//fin try function                    
                }
                else
                {
                    // Without the rate-change permission no row is processed.
                    result_final = -2147483647;
                    return result_final;
                }
            }
            catch
            {
                throw;
            }//fin try function 
        }
        #endregion
    }
}
