/*
 * Reads and saves the report-printer rows of HOTEIMPR. GetImpresora works out which printer a
 * report uses, taking the operator's own setting first and the system setting when the operator
 * has none. GetPapeles and GetImpresoras join those rows to the paper table kept in the management
 * database. PutImpresoras checks permission, then upserts a row and writes its log entry in one
 * transaction. The readers each open a connection of their own, fill a DataTable and close it.
 */
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Objects;

namespace Seven.Front.Data
{
    public partial class Access
    {
        #region Impresoras
        /// <summary>
        /// The printer a report goes to: by its tipo_impresora (1 general, 2 cheques, 3 facturas,
        /// 4 recibos) the calling operator's printer of that kind, or the system's when he has
        /// none. A report without a live row gives "".
        /// </summary>
        public static string GetImpresora(int id_repo, Identidad iden)
        {
            try
            {
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // NULLIF turns an empty operator printer into NULL, so COALESCE falls through to
                // the system column. For example, tipo_impresora 3 with u.impresora_fact '' gives
                // s.impresora_sys_fact. Both joins are LEFT, so an operator with no
                // ConfiguracionUsuario row also gets the system printer. Only the HOTEIMPR row
                // decides whether any row comes back.
                SqlCommand cmd = new SqlCommand("SELECT CASE i.tipo_impresora " +
                                                " WHEN 2 THEN COALESCE(NULLIF(u.impresora_cheq, ''), s.impresora_sys_cheq) " +
                                                " WHEN 3 THEN COALESCE(NULLIF(u.impresora_fact, ''), s.impresora_sys_fact) " +
                                                " WHEN 4 THEN COALESCE(NULLIF(u.impresora_rec, ''), s.impresora_sys_rec) " +
                                                " ELSE COALESCE(NULLIF(u.impresora, ''), s.impresora_sys) END AS impresora " +
                                                " FROM HOTEIMPR i LEFT JOIN ConfiguracionUsuario u ON u.IdOperador = @IdOperador " +
                                                " LEFT JOIN HOTESWCO s ON s.id_swco = 1 " +
                                                " WHERE i.id_repo = @id_repo AND i.eliminado = 0");
                cmd.Parameters.Add("@IdOperador", SqlDbType.Int).Value = iden.U;
                cmd.Parameters.Add("@id_repo", SqlDbType.Int).Value = id_repo;
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = MainLink;
                MainLink.Open();
                da.Fill(t);
                MainLink.Close();
                // A found row whose printer is NULL on both the operator and the system side still
                // yields "", because DBNull.ToString() returns an empty string.
                return t.Rows.Count == 0 ? "" : t.Rows[0]["impresora"].ToString();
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
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The inner JOIN means that a report whose id_papel has no Papeles row gives an
                // empty table, as a missing or deleted report does. Papeles is reached by a
                // three-part name, so that database must be on the same server as the main one.
                SqlCommand cmd = new SqlCommand("SELECT p.id_papel, p.descripcion, p.ancho, p.largo FROM HOTEIMPR i " +
                                                " JOIN [" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Papeles] p ON p.id_papel = i.id_papel " +
                                                " WHERE i.id_repo = @id_repo AND i.eliminado = 0");
                cmd.Parameters.Add("@id_repo", SqlDbType.Int).Value = id_repo;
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
        /// Every report row, deleted ones included (eliminado), with its paper's description.
        /// </summary>
        public static DataTable GetImpresoras(Identidad iden)
        {
            try
            {
                DataTable t = new DataTable();
                SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The LEFT JOIN keeps report rows whose paper is missing, with papel as NULL.
                // There is no WHERE clause, so the caller reads eliminado to tell live rows from
                // deleted ones.
                SqlCommand cmd = new SqlCommand("SELECT i.id_repo, i.descripcion, i.tipo_impresora, i.id_papel, p.descripcion AS papel, i.eliminado " +
                                                " FROM HOTEIMPR i LEFT JOIN [" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Papeles] p ON p.id_papel = i.id_papel " +
                                                " ORDER BY i.id_repo");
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
        /// Creates or replaces the row of report id_repo under permission 101037 (general
        /// parameters - edit). Returns id_repo, or -2147483647 when refused.
        /// </summary>
        public static int PutImpresoras(Impresora elemento, Identidad iden)
        {
            try
            {
                // The result has three outcomes: 1 saves, 0 sets Memoria.Error and returns the
                // sentinel, and any other value returns the sentinel with no message.
                int Release = Seguridad.VerficarPermiso(iden.U, Parametros.O101037_MODIF_PARAM_GENERALES);
                int ret = -2147483647;
                if (Release == 1)
                {
                    SqlConnection MainLink = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    MainLink.Open();
                    SqlTransaction trans = MainLink.BeginTransaction();
                    try
                    {
                        // An existing report row is replaced; a new one is inserted.
                        SqlCommand cmd = new SqlCommand("UPDATE HOTEIMPR SET descripcion = @descripcion, tipo_impresora = @tipo_impresora, " +
                                                        " id_papel = @id_papel, eliminado = @eliminado WHERE id_repo = @id_repo");
                        cmd.Parameters.Add("@id_repo", SqlDbType.Int).Value = elemento.id_repo;
                        cmd.Parameters.Add("@descripcion", SqlDbType.VarChar, 100).Value = elemento.descripcion;
                        cmd.Parameters.Add("@tipo_impresora", SqlDbType.Int).Value = elemento.tipo_impresora;
                        cmd.Parameters.Add("@id_papel", SqlDbType.Int).Value = elemento.id_papel;
                        cmd.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        cmd.Connection = MainLink;
                        cmd.Transaction = trans;
                        // id_repo is supplied by the caller and is not an identity, so zero
                        // affected rows means no row with that key exists yet. The same command,
                        // with its parameters already bound, is then reused for the INSERT inside
                        // the same transaction.
                        if (cmd.ExecuteNonQuery() == 0)
                        {
                            cmd.CommandText = "INSERT INTO HOTEIMPR (id_repo, descripcion, tipo_impresora, id_papel, eliminado) " +
                                              " VALUES (@id_repo, @descripcion, @tipo_impresora, @id_papel, @eliminado)";
                            cmd.ExecuteNonQuery();
                        }
                        ret = elemento.id_repo;

                        // A save with eliminado true is logged as Eliminar / Recuperar whatever
                        // the row held before, because the previous value is never read.
                        string task = elemento.eliminado ? "Eliminar / Recuperar" : "Editar";
                        // The log call receives MainLink and trans and runs before Commit. If it
                        // fails, control goes to the catch, which rolls back the row as well.
                        External.PutSevenManLogSheet(Parametros.O101037_MODIF_PARAM_GENERALES, task + " Impresoras [" + elemento.id_repo + " - " + elemento.descripcion + " - " + elemento.tipo_impresora + " - " + elemento.id_papel + "]", MainLink, trans, iden);

                        trans.Commit();
                        MainLink.Close();
                    }
                    catch
                    {
                        trans.Rollback();
                        MainLink.Close();
                        throw;
                    }
                }
                else if (Release == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return ret;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
