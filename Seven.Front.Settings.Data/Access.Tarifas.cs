/*
 * Manages a hotel's price templates in the user's hotel database, which
 * Configuracion.CONEXION_MAIN picks. It copies a template, adds a template's direct price headers,
 * fills in its period prices, pushes its prices into contracts, lists periods that have not ended,
 * and writes one period of a direct price. Each write method except the last checks a permission
 * with Seguridad.VerficarPermiso and opens its own connection and transaction. It reads the
 * template code for the log, runs its SQL and writes a log entry through
 * External.PutSevenManLogSheet in that transaction before it commits. Any exception rolls back,
 * closes the connection and is rethrown. PutPlantillaPreciosDirectoDet works on the caller's
 * connection and transaction and never commits.
 */
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Settings.Objects;

namespace Seven.Front.Settings.Data
{
    public partial class Access
    {
        #region Plantillas de Precios
        /// <summary>
        /// Copies template id_plnt_ori, with its company and direct prices, under a new code and
        /// description, the twin of DuplicarContrato. Returns the new template id, or -2147483647
        /// without permission 101046.
        /// </summary>
        public static int DuplicarPlantilla(int id_plnt_ori, string cod_plnt_dest, string desc_cont_dest, Identidad iden)
        {
            try
            {
                // Only a result of 1 lets the copy run; any other value goes straight to returning
                // -2147483647 without opening a connection.
                int AutPermiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101046_PLANTILLAS_EDICION);
                int retorno = -2147483647;
                if (AutPermiso == 1)
                {
                    try
                    {
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        // The lookup, the copy and the log entry share this one transaction, so a
                        // failure in any of them, the log write included, leaves no copy behind.
                        SqlTransaction tran = conn.BeginTransaction();
                        try
                        {
                            DataTable dt = new DataTable();
                            SqlDataAdapter da = new SqlDataAdapter();
                            SqlCommand cmd = new SqlCommand("SELECT cod_plnt FROM HOTEPLNT WHERE id_plnt = @id_plnt_ori");
                            cmd.Parameters.Add("@id_plnt_ori", SqlDbType.Int).Value = id_plnt_ori;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            da.SelectCommand = cmd;
                            da.Fill(dt);
                            // The source code is read only for the log text. An id with no
                            // template gives an empty table, so Rows[0] throws, which rolls back
                            // and rethrows before any copy is made.
                            string cod_plnt = dt.Rows[0]["cod_plnt"].ToString();

                            // Duplica_Plantilla hands the new id back through its OUTPUT parameter,
                            // selected as a one-row result.
                            dt = new DataTable();
                            SqlDataAdapter da2 = new SqlDataAdapter();
                            // The DECLARE, EXEC and SELECT are sent as one batch so that @id_plnt
                            // is still in scope for the closing SELECT that returns it.
                            cmd = new SqlCommand("DECLARE @id_plnt INT " +
                                "EXEC Duplica_Plantilla @id_plnt_ori, @cod_plnt_dest, @desc_plnt_dest, @id_plnt OUTPUT " +
                                "SELECT @id_plnt AS id_plnt ");
                            cmd.Parameters.Add("@id_plnt_ori", SqlDbType.Int).Value = id_plnt_ori;
                            cmd.Parameters.Add("@cod_plnt_dest", SqlDbType.VarChar, 11).Value = cod_plnt_dest;
                            // The description argument desc_cont_dest is what fills the
                            // procedure's @desc_plnt_dest.
                            cmd.Parameters.Add("@desc_plnt_dest", SqlDbType.VarChar, 30).Value = desc_cont_dest;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            da2.SelectCommand = cmd;
                            da2.Fill(dt);
                            // The new id is read from the one-row result; if the procedure leaves
                            // it NULL, int.Parse throws and the whole copy is rolled back.
                            retorno = int.Parse(dt.Rows[0]["id_plnt"].ToString());

                            // The log names both codes, for example [A01 -> A02], and is written
                            // before Commit, so it is kept only if the copy is.
                            External.PutSevenManLogSheet(Parametros.O101046_PLANTILLAS_EDICION, "Duplicar Plantillas [" + cod_plnt + " -> " + cod_plnt_dest + "]", conn, tran, iden);

                            // Commit comes only after the log entry succeeds; retorno already
                            // holds the new id at this point.
                            tran.Commit();
                            conn.Close();
                        }
                        catch
                        {
                            // Rollback and Close run before rethrowing, so the caller gets the
                            // original exception and no open transaction is left on this
                            // connection.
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
                    // Unlike PutPlantillasGenerar, no message is put in Memoria.Error when
                    // permission is refused.
                    retorno = -2147483647;
                }
                return retorno;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Generar
        /// <summary>
        /// Gives template id_plnt a direct price header for every live room use it has none for, the
        /// twin of PutTarifasGenerar. Returns 1, or -2147483647 without permission 101025.
        /// </summary>
        public static int PutPlantillasGenerar(int id_plnt, Identidad iden)
        {
            try
            {
                // This uses permission 101025, the one used for editing contract prices, and not
                // 101046, which DuplicarPlantilla checks.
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
                            DataTable dt = new DataTable();
                            SqlDataAdapter da = new SqlDataAdapter();
                            SqlCommand cmd = new SqlCommand("SELECT cod_plnt FROM HOTEPLNT WHERE id_plnt = @id_plnt");
                            cmd.Parameters.Add("@id_plnt", SqlDbType.Int).Value = id_plnt;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            da.SelectCommand = cmd;
                            da.Fill(dt);
                            // As in DuplicarPlantilla, a missing template throws at Rows[0] and
                            // rolls back before anything is inserted.
                            string cod_plnt = dt.Rows[0]["cod_plnt"].ToString();

                            // Adds one header for each live room use (eliminado = 0) that the
                            // template lacks, and the NOT EXISTS guard means a second call adds
                            // nothing. For example, with live uses 1, 2 and 3 and a header already
                            // on 2, only 1 and 3 are inserted. No period rows are created here.
                            cmd = new SqlCommand("INSERT INTO HOTEPONH (id_plnt, id_uhab) " +
                                "SELECT @id_plnt, u.id_uhab FROM HOTEUHAB u " +
                                "WHERE u.eliminado = 0 " +
                                "  AND NOT EXISTS (SELECT 1 FROM HOTEPONH h WHERE h.id_plnt = @id_plnt AND h.id_uhab = u.id_uhab)");
                            cmd.Parameters.Add("@id_plnt", SqlDbType.Int).Value = id_plnt;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            cmd.ExecuteNonQuery();

                            // The log entry is written in the same transaction, so a failed log
                            // write also undoes the inserted headers.
                            External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, "Generar Encabezados de Precios sobre Usos de Habitaciones Automáticamente de la Plantilla [" + cod_plnt + "]", conn, tran, iden);
                            tran.Commit();
                            conn.Close();
                            // 1 is returned even when no header was missing and nothing was
                            // inserted.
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
                else if (AutPermiso == 0)
                {
                    // Only a result of 0 records this message. Any other value besides 1 returns
                    // -2147483647 with Memoria.Error left as it was.
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return retorno;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Generar Precios
        /// <summary>
        /// Fills the template's prices for the periods of its season from the start of id_peri_ini to
        /// the end of id_peri_fin, only those of season type id_ttem unless it is 0. Modo true sets the
        /// direct prices of the room uses of room type id_thab (adults times PrecAdultos plus children
        /// times PrecNinos, from the use's maximums), creating their headers; Modo false sets PrecCfag as
        /// the price of agency service id_cfag. Rooms already given keep their count. Returns 1, or
        /// -2147483647 without permission 101025.
        /// </summary>
        public static int PutPlantillasGenerarPrecios(int id_plnt, bool Modo, int id_thab, float PrecAdultos, float PrecNinos, int id_cfag, float PrecCfag, int id_peri_ini, int id_peri_fin, int id_ttem, Identidad iden)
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
                            DataTable dt = new DataTable();
                            SqlDataAdapter da = new SqlDataAdapter();
                            SqlCommand cmd = new SqlCommand("SELECT cod_plnt FROM HOTEPLNT WHERE id_plnt = @id_plnt");
                            cmd.Parameters.Add("@id_plnt", SqlDbType.Int).Value = id_plnt;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            da.SelectCommand = cmd;
                            da.Fill(dt);
                            string cod_plnt = dt.Rows[0]["cod_plnt"].ToString();

                            // Selects the periods of the template's own season that lie wholly
                            // inside the range: each must start no earlier than id_peri_ini starts
                            // and end no later than id_peri_fin ends. For example, with
                            // id_peri_ini running 1 to 15 January and id_peri_fin 1 to 28
                            // February, a period of 16 to 31 January is taken but one of 25
                            // December to 5 January is not. If either id has no period, its
                            // subquery is NULL and no period matches. This text is spliced in as a
                            // subquery, so its values stay parameters.
                            string Periodos = "SELECT q.id_peri FROM HOTEPERI q " +
                                "WHERE q.id_temp = (SELECT t.id_temp FROM HOTEPLNT t WHERE t.id_plnt = @id_plnt) " +
                                "  AND q.fecha_desde >= (SELECT i.fecha_desde FROM HOTEPERI i WHERE i.id_peri = @id_peri_ini) " +
                                "  AND q.fecha_hasta <= (SELECT f.fecha_hasta FROM HOTEPERI f WHERE f.id_peri = @id_peri_fin) " +
                                "  AND (@id_ttem = 0 OR q.id_ttem = @id_ttem)";
                            string Sql;
                            if (Modo)
                            {
                                // The price for each period is the use's capacity times the given
                                // rates. A use with max_adultos 2 and max_ninos 1, at PrecAdultos
                                // 50 and PrecNinos 20, gets 2 × 50 + 1 × 20 = 120, and every
                                // chosen period gets that same price.
                                string Precio = "u.max_adultos * @PrecAdultos + u.max_ninos * @PrecNinos";
                                // Three statements run in order in one batch. First, the missing
                                // headers for the room type's live uses are added, so the last
                                // insert can find them. Next, existing period rows in range get
                                // the new price and keep their cant_hab. Last, periods in range
                                // with no row are inserted with cant_hab 0, and the NOT EXISTS
                                // guard keeps this step from duplicating rows the update just
                                // priced.
                                Sql = "INSERT INTO HOTEPONH (id_plnt, id_uhab) " +
                                    "SELECT @id_plnt, u.id_uhab FROM HOTEUHAB u " +
                                    "WHERE u.id_thab = @id_thab AND u.eliminado = 0 " +
                                    "  AND NOT EXISTS (SELECT 1 FROM HOTEPONH x WHERE x.id_plnt = @id_plnt AND x.id_uhab = u.id_uhab); " +
                                    "UPDATE HOTEPONH_DET SET precio_hab = (SELECT " + Precio + " FROM HOTEPONH h INNER JOIN HOTEUHAB u ON u.id_uhab = h.id_uhab " +
                                    "                                       WHERE h.id_ponh = HOTEPONH_DET.id_ponh) " +
                                    "WHERE id_ponh IN (SELECT h.id_ponh FROM HOTEPONH h INNER JOIN HOTEUHAB u ON u.id_uhab = h.id_uhab WHERE h.id_plnt = @id_plnt AND u.id_thab = @id_thab) " +
                                    "  AND id_peri IN (" + Periodos + "); " +
                                    "INSERT INTO HOTEPONH_DET (id_ponh, id_peri, cant_hab, precio_hab) " +
                                    "SELECT h.id_ponh, p.id_peri, 0, " + Precio + " " +
                                    "FROM HOTEPONH h INNER JOIN HOTEUHAB u ON u.id_uhab = h.id_uhab INNER JOIN HOTEPERI p ON p.id_peri IN (" + Periodos + ") " +
                                    "WHERE h.id_plnt = @id_plnt AND u.id_thab = @id_thab " +
                                    "  AND NOT EXISTS (SELECT 1 FROM HOTEPONH_DET d WHERE d.id_ponh = h.id_ponh AND d.id_peri = p.id_peri)";
                            }
                            else
                            {
                                // The same three steps run for the agency service. A missing
                                // HOTEPCON header is added with porpax 0, factor_div 1 and
                                // automatico 0, selected from HOTEPLNT so that no header is made
                                // for an absent template. Existing period rows in range take
                                // PrecCfag and missing ones are inserted with it. A header that
                                // already exists keeps its own porpax, factor_div and automatico.
                                Sql = "INSERT INTO HOTEPCON (id_plnt, id_cfag, porpax, factor_div, automatico) " +
                                    "SELECT t.id_plnt, @id_cfag, 0, 1, 0 FROM HOTEPLNT t " +
                                    "WHERE t.id_plnt = @id_plnt " +
                                    "  AND NOT EXISTS (SELECT 1 FROM HOTEPCON x WHERE x.id_plnt = @id_plnt AND x.id_cfag = @id_cfag); " +
                                    "UPDATE HOTEPCON_DET SET precio = @PrecCfag " +
                                    "WHERE id_pcon IN (SELECT h.id_pcon FROM HOTEPCON h WHERE h.id_plnt = @id_plnt AND h.id_cfag = @id_cfag) " +
                                    "  AND id_peri IN (" + Periodos + "); " +
                                    "INSERT INTO HOTEPCON_DET (id_pcon, id_peri, precio) " +
                                    "SELECT h.id_pcon, p.id_peri, @PrecCfag FROM HOTEPCON h INNER JOIN HOTEPERI p ON p.id_peri IN (" + Periodos + ") " +
                                    "WHERE h.id_plnt = @id_plnt AND h.id_cfag = @id_cfag " +
                                    "  AND NOT EXISTS (SELECT 1 FROM HOTEPCON_DET d WHERE d.id_pcon = h.id_pcon AND d.id_peri = p.id_peri)";
                            }

                            // Every parameter is added in both modes. Both batches use the shared
                            // period filter, and the names one branch does not use are simply not
                            // referenced in its text. The float prices are sent as Money.
                            cmd = new SqlCommand(Sql);
                            cmd.Parameters.Add("@id_plnt", SqlDbType.Int).Value = id_plnt;
                            cmd.Parameters.Add("@id_thab", SqlDbType.Int).Value = id_thab;
                            cmd.Parameters.Add("@PrecAdultos", SqlDbType.Money).Value = PrecAdultos;
                            cmd.Parameters.Add("@PrecNinos", SqlDbType.Money).Value = PrecNinos;
                            cmd.Parameters.Add("@id_cfag", SqlDbType.Int).Value = id_cfag;
                            cmd.Parameters.Add("@PrecCfag", SqlDbType.Money).Value = PrecCfag;
                            cmd.Parameters.Add("@id_peri_ini", SqlDbType.Int).Value = id_peri_ini;
                            cmd.Parameters.Add("@id_peri_fin", SqlDbType.Int).Value = id_peri_fin;
                            cmd.Parameters.Add("@id_ttem", SqlDbType.Int).Value = id_ttem;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            cmd.ExecuteNonQuery();

                            // The log text says which kind of price was generated, direct or
                            // agency, next to the template code.
                            External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, "Generar Precios " + (Modo ? "de Directos" : "de Agencia") + " de la Plantilla [" + cod_plnt + "]", conn, tran, iden);
                            tran.Commit();
                            conn.Close();
                            // 1 is returned even when the range matched no period and nothing
                            // changed.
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
                    // When permission is refused, the method returns here without opening a
                    // connection and without setting Memoria.Error.
                    retorno = -2147483647;
                }
                return retorno;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Actualizar Precios
        /// <summary>
        /// Carries the template's company and direct prices into contract id_cont, or, with id_cont 0,
        /// into every live contract made on the template: the headers the contract lacks are added and
        /// the template's period prices replace the contract's. Returns 1, or -2147483647 without
        /// permission 101025.
        /// </summary>
        public static int PutPlantillasActualizar(int id_plnt, int id_cont, Identidad iden)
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
                            DataTable dt = new DataTable();
                            SqlDataAdapter da = new SqlDataAdapter();
                            SqlCommand cmd = new SqlCommand("SELECT cod_plnt FROM HOTEPLNT WHERE id_plnt = @id_plnt");
                            cmd.Parameters.Add("@id_plnt", SqlDbType.Int).Value = id_plnt;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            da.SelectCommand = cmd;
                            da.Fill(dt);
                            string cod_plnt = dt.Rows[0]["cod_plnt"].ToString();

                            // The log shows * when id_cont is 0. Otherwise the contract's own code
                            // is read, and a contract id with no row throws at Rows[0] and rolls
                            // back.
                            string contrato = "*";
                            if (id_cont != 0)
                            {
                                dt = new DataTable();
                                SqlDataAdapter da2 = new SqlDataAdapter();
                                cmd = new SqlCommand("SELECT contrato FROM HOTECONT WHERE id_cont = @id_cont");
                                cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
                                cmd.Connection = conn;
                                cmd.Transaction = tran;
                                da2.SelectCommand = cmd;
                                da2.Fill(dt);
                                contrato = dt.Rows[0]["contrato"].ToString();
                            }

                            // Chooses the target contracts. A nonzero id_cont selects that
                            // contract alone, with no check of its id_plnt or eliminado. An
                            // id_cont of 0 selects every contract with eliminado = 0 whose id_plnt
                            // is this template. The filter is spliced into all six statements so
                            // that they act on the same set.
                            string Contratos = "(c.id_cont = @id_cont OR (@id_cont = 0 AND c.id_plnt = @id_plnt AND c.eliminado = 0))";
                            // Company prices go first, then direct prices, each in three steps.
                            // Headers the contract lacks are added, copying porpax, factor_div and
                            // automatico for new headers only. The contract's period rows are
                            // deleted for periods the template prices, and then the template's
                            // rows are inserted. Deleting before inserting avoids duplicate period
                            // rows, and periods the template does not price keep the contract's
                            // own. For example, a contract at 100 for P1 and 90 for P2, against a
                            // template with only P1 at 120, ends with P1 at 120 and P2 at 90.
                            // Direct rows also copy cant_hab, so the contract's room counts are
                            // replaced.
                            cmd = new SqlCommand(
                                "INSERT INTO HOTECCON (id_cont, id_cfag, porpax, factor_div, automatico) " +
                                "SELECT c.id_cont, p.id_cfag, p.porpax, p.factor_div, p.automatico FROM HOTECONT c, HOTEPCON p " +
                                "WHERE p.id_plnt = @id_plnt AND " + Contratos + " " +
                                "  AND NOT EXISTS (SELECT 1 FROM HOTECCON x WHERE x.id_cont = c.id_cont AND x.id_cfag = p.id_cfag); " +
                                "DELETE FROM HOTECCON_DET WHERE EXISTS (SELECT 1 FROM HOTECCON h " +
                                "    INNER JOIN HOTECONT c ON c.id_cont = h.id_cont " +
                                "    INNER JOIN HOTEPCON p ON p.id_plnt = @id_plnt AND p.id_cfag = h.id_cfag " +
                                "    INNER JOIN HOTEPCON_DET pd ON pd.id_pcon = p.id_pcon " +
                                "    WHERE h.id_ccon = HOTECCON_DET.id_ccon AND pd.id_peri = HOTECCON_DET.id_peri AND " + Contratos + "); " +
                                "INSERT INTO HOTECCON_DET (id_ccon, id_peri, precio) " +
                                "SELECT h.id_ccon, pd.id_peri, pd.precio FROM HOTECCON h " +
                                "    INNER JOIN HOTECONT c ON c.id_cont = h.id_cont " +
                                "    INNER JOIN HOTEPCON p ON p.id_plnt = @id_plnt AND p.id_cfag = h.id_cfag " +
                                "    INNER JOIN HOTEPCON_DET pd ON pd.id_pcon = p.id_pcon " +
                                "WHERE " + Contratos + "; " +
                                "INSERT INTO HOTECONH (id_cont, id_uhab) " +
                                "SELECT c.id_cont, p.id_uhab FROM HOTECONT c, HOTEPONH p " +
                                "WHERE p.id_plnt = @id_plnt AND " + Contratos + " " +
                                "  AND NOT EXISTS (SELECT 1 FROM HOTECONH x WHERE x.id_cont = c.id_cont AND x.id_uhab = p.id_uhab); " +
                                "DELETE FROM HOTECONH_DET WHERE EXISTS (SELECT 1 FROM HOTECONH h " +
                                "    INNER JOIN HOTECONT c ON c.id_cont = h.id_cont " +
                                "    INNER JOIN HOTEPONH p ON p.id_plnt = @id_plnt AND p.id_uhab = h.id_uhab " +
                                "    INNER JOIN HOTEPONH_DET pd ON pd.id_ponh = p.id_ponh " +
                                "    WHERE h.id_conh = HOTECONH_DET.id_conh AND pd.id_peri = HOTECONH_DET.id_peri AND " + Contratos + "); " +
                                "INSERT INTO HOTECONH_DET (id_conh, id_peri, cant_hab, precio_hab) " +
                                "SELECT h.id_conh, pd.id_peri, pd.cant_hab, pd.precio_hab FROM HOTECONH h " +
                                "    INNER JOIN HOTECONT c ON c.id_cont = h.id_cont " +
                                "    INNER JOIN HOTEPONH p ON p.id_plnt = @id_plnt AND p.id_uhab = h.id_uhab " +
                                "    INNER JOIN HOTEPONH_DET pd ON pd.id_ponh = p.id_ponh " +
                                "WHERE " + Contratos);
                            cmd.Parameters.Add("@id_plnt", SqlDbType.Int).Value = id_plnt;
                            // A single @id_cont serves both cases of the filter: it matches that
                            // contract directly, or, as 0, turns on the match on the template's
                            // live contracts.
                            cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;
                            cmd.Connection = conn;
                            cmd.Transaction = tran;
                            cmd.ExecuteNonQuery();

                            // The log records source and target, for example [A01 -> *] when every
                            // contract on the template was updated.
                            External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, "Actualizar Precios desde la Plantilla [" + cod_plnt + " -> " + contrato + "]", conn, tran, iden);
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
        #endregion

        #region Fecha Hotelera
        /// <summary>
        /// The periods of season id_temp that have not ended by the hotel date, in date order. Fecha
        /// is each one's start when Modo is true and its end when false.
        /// </summary>
        public static DataTable GetPeriodosFecHotelCombo(bool Modo, int id_temp, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();
                SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // A period is kept while its end is on or after the hotel date read from HOTETABL,
                // so one that ends on the hotel date itself still appears. Rows are sorted by
                // start date whichever column Modo returns as Fecha. If HOTETABL has no row, the
                // subquery is NULL and nothing is returned.
                SqlCommand cmd = new SqlCommand("SELECT id_peri, CASE WHEN @Modo = 1 THEN fecha_desde ELSE fecha_hasta END AS Fecha " +
                    "FROM HOTEPERI " +
                    "WHERE id_temp = @id_temp " +
                    "  AND fecha_hasta >= (SELECT TOP 1 fecha_hotelera FROM HOTETABL) " +
                    "ORDER BY fecha_desde");
                cmd.Parameters.Add("@Modo", SqlDbType.Bit).Value = Modo;
                cmd.Parameters.Add("@id_temp", SqlDbType.Int).Value = id_temp;

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                cmd.Connection = conn;
                // The connection is opened only around the Fill and closed right after it. No
                // transaction is used because this method only reads.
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
        #endregion

        /// <summary>
        /// Writes the rooms and price of one period of a template's direct price header, on the
        /// caller's connection and transaction, the twin of PutContratoPreciosDirectoDet: it never
        /// commits, and on failure it rolls back and closes the caller's transaction. Permission
        /// 101025 is checked again for every row.
        /// </summary>
        public static int PutPlantillaPreciosDirectoDet(int id_ponh, int id_peri, int cant_hab, double precio_hab, SqlConnection conn, SqlTransaction tran, Identidad iden)
        {
            try
            {
                // When permission is refused, -2147483647 is returned without touching the
                // transaction, and the caller decides whether to go on or roll back.
                int AutPermiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                int retorno = -2147483647;
                if (AutPermiso == 1)
                {
                    try
                    {
                        // Only cant_hab and precio_hab change on an existing row; id_ponh and
                        // id_peri pick the row.
                        SqlCommand cmd = new SqlCommand("UPDATE HOTEPONH_DET SET cant_hab = @cant_hab, precio_hab = @precio_hab WHERE id_ponh = @id_ponh AND id_peri = @id_peri");
                        cmd.Parameters.Add("@id_ponh", SqlDbType.Int).Value = id_ponh;
                        cmd.Parameters.Add("@id_peri", SqlDbType.Int).Value = id_peri;
                        cmd.Parameters.Add("@cant_hab", SqlDbType.SmallInt).Value = cant_hab;
                        cmd.Parameters.Add("@precio_hab", SqlDbType.Money).Value = precio_hab;
                        cmd.Connection = conn;
                        cmd.Transaction = tran;
                        // No row yet for this period: it is added.
                        if (cmd.ExecuteNonQuery() == 0)
                        {
                            // The same command and parameters are reused with the insert text, so
                            // the new row gets exactly the values the update would have set.
                            cmd.CommandText = "INSERT INTO HOTEPONH_DET (id_ponh, id_peri, cant_hab, precio_hab) VALUES (@id_ponh, @id_peri, @cant_hab, @precio_hab)";
                            cmd.ExecuteNonQuery();
                        }
                        retorno = 1;
                    }
                    catch
                    {
                        // The caller's transaction is rolled back and its connection closed here
                        // before the rethrow. Rows written earlier in that transaction are undone
                        // too, and the caller must not roll back again or keep using the
                        // connection.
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
    }
}
