/*
 * Reads for the statistics screens (terminals with their provider, compound and simple expressions
 * of ESTAEXPR, compositions of ESTACOMP, and the list elements of an expression from ESTAEXLI
 * joined to each list's catalog) and reads or saves the closing and night-audit settings in
 * HOTETABL, HOTEZCFG and HOTEZREP. Every read opens its own connection from
 * Configuracion.CONEXION_MAIN for iden.U, fills a DataTable through a SqlDataAdapter and closes
 * it. Both writes check permission O106004 first, then run their UPDATE and the log sheet row in
 * one transaction, so a failing log write also undoes the update.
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
        #region Estadistico
        /// <summary>
        /// Every HOTETERM row, with no eliminado filter, sorted by desc_termid; the LEFT JOIN keeps
        /// a terminal whose id_prov is null or matches no HOTEPROV row, and cod_prov and desc_prov
        /// then come back null.
        /// </summary>
        public static DataTable GetTerminalesTC(Identidad iden)
        {
            // The catch only rethrows with a bare throw, so the exception and its stack trace
            // reach the caller unchanged; every method in this class has the same shape.
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand SqlComando = new SqlCommand("SELECT t.id_termid, t.termid, t.desc_termid, p.cod_prov, p.desc_prov FROM HOTETERM t LEFT JOIN HOTEPROV p ON p.id_prov = t.id_prov ORDER BY t.desc_termid");

                SqlDataAdapter SqlAdaptador = new SqlDataAdapter();
                SqlAdaptador.SelectCommand = SqlComando;
                SqlComando.Connection = SqlConexion;
                // The connection is opened before Fill and closed after it; Fill has read all rows
                // into dt by the time it returns, so the table stays usable once the connection is
                // closed.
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

        #region Queries
        // Columns of a simple expression as Print's SetExpresionData takes them: the flags go out as
        // 0 / 1, which the page's script reads as numbers.
        private const string ColumnasExpresion = "ISNULL(x.ktegoria, 0) AS ktegoria, ISNULL(x.id_noex, 0) AS id_noex, " +
            "ISNULL(CAST(x.usauhab AS INT), 0) AS usauhab, ISNULL(CAST(x.uhabnot AS INT), 0) AS uhabnot, " +
            "ISNULL(CAST(x.usacont AS INT), 0) AS usacont, ISNULL(CAST(x.contnot AS INT), 0) AS contnot, " +
            "ISNULL(CAST(x.usanaci AS INT), 0) AS usanaci, ISNULL(CAST(x.nacinot AS INT), 0) AS nacinot, " +
            "ISNULL(CAST(x.usaralo AS INT), 0) AS usaralo, ISNULL(CAST(x.ralonot AS INT), 0) AS ralonot, " +
            "ISNULL(CAST(x.usamone AS INT), 0) AS usamone, ISNULL(CAST(x.monenot AS INT), 0) AS monenot";

        /// <summary>
        /// Live compound expressions, two rows each (left operand, then right): id_expre, nombre_expr
        /// and operador of the expression, id_referx and nombre_exprx of the operand, and the
        /// operand's own simple columns.
        /// </summary>
        public static DataTable GetExpresionesEstadisticas(Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The derived table o splits each ESTAEXPR row into two: id_referx with orden 1
                // and id_referx2 with orden 2, and UNION ALL names both columns id_referx after
                // its first SELECT. For expression 7 with operands 10 and 11 this gives two rows
                // for 7, operand 10 first, each LEFT JOINed to its operand x. The eliminado filter
                // applies to e only, so an operand is joined whatever its own eliminado. An
                // operand id with no ESTAEXPR row still yields a row, with nombre_exprx '' and
                // every column of ColumnasExpresion 0.
                SqlCommand SqlComando = new SqlCommand("SELECT e.id_expre, e.nombre_expr, e.operador, o.id_referx, ISNULL(x.nombre_expr, '') AS nombre_exprx, " + ColumnasExpresion +
                    " FROM ESTAEXPR e" +
                    " INNER JOIN (SELECT id_expre, id_referx, 1 AS orden FROM ESTAEXPR UNION ALL SELECT id_expre, id_referx2, 2 FROM ESTAEXPR) o ON o.id_expre = e.id_expre" +
                    " LEFT JOIN ESTAEXPR x ON x.id_expre = o.id_referx" +
                    " WHERE e.operador IS NOT NULL AND e.eliminado = 0 ORDER BY e.id_expre, o.orden");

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
        /// Live simple expressions (no operator), with the columns SetExpresionData reads.
        /// </summary>
        public static DataTable GetExpresionesNoOperEstadisticas(Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // operador IS NULL is what marks a simple expression, the live rows that
                // GetExpresionesEstadisticas leaves out; ColumnasExpresion gives them the same
                // column names as the operand columns there.
                SqlCommand SqlComando = new SqlCommand("SELECT x.id_expre, x.nombre_expr, " + ColumnasExpresion +
                    " FROM ESTAEXPR x WHERE x.operador IS NULL AND x.eliminado = 0 ORDER BY x.nombre_expr");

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
        /// Live compositions with their expression's name and simple columns (the composition row is
        /// the leaf row when its expression is simple).
        /// </summary>
        public static DataTable GetComposicionesEstadisticas(Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The LEFT JOIN keeps a composition whose id_expre matches no ESTAEXPR row, with
                // nombre_expr '' and zero flags, and x's own eliminado is not checked. When the
                // expression is compound, the flag columns are read from its own ESTAEXPR row, not
                // from its operands.
                SqlCommand SqlComando = new SqlCommand("SELECT c.id_compo, c.codigo, c.descripcion, c.id_expre, c.id_cuenta, c.id_cuenta_ce, ISNULL(x.nombre_expr, '') AS nombre_expr, " + ColumnasExpresion +
                    " FROM ESTACOMP c LEFT JOIN ESTAEXPR x ON x.id_expre = c.id_expre WHERE c.eliminado = 0 ORDER BY c.codigo");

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
        /// Every live expression, simple and compound alike, as id and name pairs sorted by name.
        /// </summary>
        public static DataTable GetExpresionesCombo(Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand SqlComando = new SqlCommand("SELECT id_expre, nombre_expr FROM ESTAEXPR WHERE eliminado = 0 ORDER BY nombre_expr");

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
        /// The elements of one list of a simple expression (lista RALO, MONE, UHAB, CONT or NACI), read
        /// with their catalog's code and description.
        /// </summary>
        private static DataTable GetExpresionesLista(string Consulta, int id_expre, Identidad iden)
        {
            // Consulta is run as given, and only @id_expre is bound, so the text must use that
            // name. The five wrappers below pass fixed SQL that picks ESTAEXLI rows by id_expre
            // and lista and joins id_elem to the list's catalog.
            try
            {
                DataTable dt = new DataTable();
                SqlConnection SqlConexion = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand SqlComando = new SqlCommand(Consulta);
                // The id is bound as an Int parameter rather than written into the SQL text.
                SqlComando.Parameters.Add("@id_expre", SqlDbType.Int).Value = id_expre;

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

        public static DataTable GetExpresionesRalo(int id_expre, Identidad iden)
        {
            // The INNER JOIN drops any RALO entry whose id_elem has no HOTERALO row; the rest are
            // sorted by cod_ralo.
            return GetExpresionesLista("SELECT r.id_ralo, r.cod_ralo, r.desc_ralo FROM ESTAEXLI l INNER JOIN HOTERALO r ON r.id_ralo = l.id_elem WHERE l.id_expre = @id_expre AND l.lista = 'RALO' ORDER BY r.cod_ralo", id_expre, iden);
        }

        public static DataTable GetExpresionesMone(int id_expre, Identidad iden)
        {
            // The same pattern for list MONE against SICLAMON, sorted by cod_mone; unmatched ids
            // are dropped.
            return GetExpresionesLista("SELECT m.id_mone, m.cod_mone, m.desc_mone FROM ESTAEXLI l INNER JOIN SICLAMON m ON m.id_mone = l.id_elem WHERE l.id_expre = @id_expre AND l.lista = 'MONE' ORDER BY m.cod_mone", id_expre, iden);
        }

        public static DataTable GetExpresionesUhab(int id_expre, Identidad iden)
        {
            // The same pattern for list UHAB against HOTEUHAB, sorted by uso_hab.
            return GetExpresionesLista("SELECT u.id_uhab, u.uso_hab, u.desc_uso_hab FROM ESTAEXLI l INNER JOIN HOTEUHAB u ON u.id_uhab = l.id_elem WHERE l.id_expre = @id_expre AND l.lista = 'UHAB' ORDER BY u.uso_hab", id_expre, iden);
        }

        public static DataTable GetExpresionesCont(int id_expre, Identidad iden)
        {
            // The same pattern for list CONT against HOTECONT, sorted by contrato.
            return GetExpresionesLista("SELECT c.id_cont, c.contrato, c.desc_cont FROM ESTAEXLI l INNER JOIN HOTECONT c ON c.id_cont = l.id_elem WHERE l.id_expre = @id_expre AND l.lista = 'CONT' ORDER BY c.contrato", id_expre, iden);
        }

        public static DataTable GetExpresionesNaci(int id_expre, Identidad iden)
        {
            // The same pattern for list NACI against HOTENACI, sorted by nacionalidad.
            return GetExpresionesLista("SELECT n.id_naci, n.nacionalidad, n.desc_nac FROM ESTAEXLI l INNER JOIN HOTENACI n ON n.id_naci = l.id_elem WHERE l.id_expre = @id_expre AND l.lista = 'NACI' ORDER BY n.nacionalidad", id_expre, iden);
        }
        #endregion

        #region Configuracion Cierre
        /// <summary>
        /// Clears the "closing under way" mark of the hotel (HOTETABL.cerrando), so a night audit
        /// that stopped half way can be run again. Returns 1, or -2147483647 without permission.
        /// </summary>
        public static int ResetConfigAuditoria(Identidad iden)
        {
            try
            {
                // Only a result of 1 goes ahead; any other value returns -2147483647 without
                // touching the database, and no Memoria.Error message is set here.
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O106004_CONFIG_AUDITORIA_NOCTURNA);
                Int32 Id = -2147483647;

                if (Permiso == 1)
                {
                    SqlConnection cnx = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    cnx.Open();
                    // The update and the log sheet row share this transaction, so cerrando is
                    // cleared only if the log write also succeeds.
                    SqlTransaction SqlTran = cnx.BeginTransaction();

                    try
                    {
                        // The row is fixed at id_tabl 1, whatever the caller holds.
                        SqlCommand sqlCommand = new SqlCommand("UPDATE HOTETABL SET cerrando = 0 WHERE id_tabl = 1");
                        sqlCommand.Connection = cnx;
                        sqlCommand.Transaction = SqlTran;
                        sqlCommand.ExecuteNonQuery();

                        External.PutSevenManLogSheet(Parametros.O106004_CONFIG_AUDITORIA_NOCTURNA, "Reiniciar Auditoría Nocturna", cnx, SqlTran, iden);

                        SqlTran.Commit();
                        cnx.Close();
                        // Id becomes 1 only after Commit has returned.
                        Id = 1;
                    }
                    catch
                    {
                        // Rollback undoes the update and any log row written so far; the error is
                        // then rethrown, so the caller sees an exception rather than the refusal
                        // value.
                        SqlTran.Rollback();
                        cnx.Close();
                        throw;
                    }
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The closing settings of HOTETABL's row elemento.id_tabl. The row has no eliminado flag.
        /// </summary>
        public static DataTable GetConfigCierre(ConfigCierre elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection sqlConnection = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // A lookup by elemento.id_tabl alone; an id with no row gives an empty table that
                // still has the five columns.
                SqlCommand sqlCommand = new SqlCommand("SELECT id_tabl, dias_cierre, asto_automatico, integra_asiento, prt_name FROM HOTETABL WHERE id_tabl = @id_tabl");
                sqlCommand.Parameters.Add("@id_tabl", SqlDbType.Int).Value = elemento.id_tabl;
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

        public static int PutConfigCierre(ConfigCierre elemento, Identidad iden)
        {
            try
            {
                // As in ResetConfigAuditoria, any result but 1 leaves Id at -2147483647 and
                // nothing is written.
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O106004_CONFIG_AUDITORIA_NOCTURNA);
                Int32 Id = -2147483647;

                if (Permiso == 1)
                {
                    SqlConnection cnx = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    cnx.Open();
                    SqlTransaction SqlTran = cnx.BeginTransaction();

                    try
                    {
                        // Only these four columns change; cerrando and the rest of the row keep
                        // their values. The affected-row count is not read, so an id_tabl with no
                        // row still commits, writes the log row and returns 1.
                        SqlCommand sqlCommand = new SqlCommand("UPDATE HOTETABL SET dias_cierre = @dias_cierre, asto_automatico = @asto_automatico, integra_asiento = @integra_asiento, prt_name = @prt_name WHERE id_tabl = @id_tabl");
                        sqlCommand.Parameters.Add("@id_tabl", SqlDbType.Int).Value = elemento.id_tabl;
                        sqlCommand.Parameters.Add("@dias_cierre", SqlDbType.Int).Value = elemento.dias_cierre;
                        sqlCommand.Parameters.Add("@asto_automatico", SqlDbType.Bit).Value = elemento.asto_automatico;
                        sqlCommand.Parameters.Add("@integra_asiento", SqlDbType.Bit).Value = elemento.integra_asiento;
                        // prt_name goes out as VarChar with a size of 500.
                        sqlCommand.Parameters.Add("@prt_name", SqlDbType.VarChar, 500).Value = elemento.prt_name;
                        sqlCommand.Connection = cnx;
                        sqlCommand.Transaction = SqlTran;
                        sqlCommand.ExecuteNonQuery();

                        // The log text carries the row id; for row 1 it reads "Editar
                        // Configuración del Cierre [1]".
                        External.PutSevenManLogSheet(Parametros.O106004_CONFIG_AUDITORIA_NOCTURNA, "Editar Configuración del Cierre [" + elemento.id_tabl + "]", cnx, SqlTran, iden);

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
                return Id;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Config Auditoria
        /// <summary>
        /// Night-audit processes in execution order with their report configuration: the process
        /// elemento.id_zcfg, or every one when it is 0. Processes are deleted outright, so Eliminado
        /// does not filter.
        /// </summary>
        public static DataTable GetConfigAuditoria(ConfigAuditoria elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection sqlConnection = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // (@id_zcfg = 0 OR z.id_zcfg = @id_zcfg) makes 0 match everything: 0 returns all
                // processes, 5 returns only process 5. The LEFT JOIN gives one row per matching
                // HOTEZREP row, and a process with none gets configuracion ''; a null command_line
                // becomes ''. Processes with the same orden_ejec are ordered by id_zcfg, so the
                // order is stable.
                SqlCommand sqlCommand = new SqlCommand("SELECT z.id_zcfg, z.activa, z.desc_opc, z.orden_ejec, z.sistema, z.obligatoria, z.reporte, z.codigo_opc, z.imprime, z.copias, z.config_form, ISNULL(r.configuracion, '') AS configuracion, ISNULL(z.command_line, '') AS command_line FROM HOTEZCFG z LEFT JOIN HOTEZREP r ON r.id_zcfg = z.id_zcfg WHERE (@id_zcfg = 0 OR z.id_zcfg = @id_zcfg) ORDER BY z.orden_ejec, z.id_zcfg");
                sqlCommand.Parameters.Add("@id_zcfg", SqlDbType.Int).Value = elemento.id_zcfg;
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

        /// <summary>
        /// The processes that are reports (reporte), in execution order, with their configuration:
        /// elemento.id_zcfg alone, or all when it is 0.
        /// </summary>
        public static DataTable RepConfigAuditoria(ConfigAuditoria elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection sqlConnection = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The same id filter as GetConfigAuditoria plus reporte = 1, with a narrower
                // column list that leaves out sistema, obligatoria, reporte and command_line.
                SqlCommand sqlCommand = new SqlCommand("SELECT z.id_zcfg, z.activa, z.desc_opc, z.orden_ejec, z.codigo_opc, z.imprime, z.copias, z.config_form, ISNULL(r.configuracion, '') AS configuracion FROM HOTEZCFG z LEFT JOIN HOTEZREP r ON r.id_zcfg = z.id_zcfg WHERE z.reporte = 1 AND (@id_zcfg = 0 OR z.id_zcfg = @id_zcfg) ORDER BY z.orden_ejec, z.id_zcfg");
                sqlCommand.Parameters.Add("@id_zcfg", SqlDbType.Int).Value = elemento.id_zcfg;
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
    }
}
