/*
 * Reads and writes hotel contracts and their agency and direct price lists in SQL Server, on a
 * connection string chosen from the caller's user in Identidad. Read methods open their own
 * connection, fill a DataTable from a stored procedure or query, close the connection and return
 * the table. Write methods first check the editing permission and return -2147483647 when it is
 * not granted. Otherwise they open one connection and one transaction, look up the codes used in
 * the audit text, run the write procedure, write the log entry through
 * External.PutSevenManLogSheet and commit. Any failure rolls the whole unit back and rethrows. The
 * price editors pass their open connection and transaction down to per-detail writers, so header,
 * details and log commit or roll back together.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Objects;
using Seven.Front.Settings.Globals;

namespace Seven.Front.Settings.Data
{
    public partial class Access
    {
        #region Contratos
        /// <summary>
        /// Returns the rows of WFDKS_Contratos_GetInfo for one contract id plus the summary and
        /// deleted switches. Every filter from ContratoFiltro is sent as a pair: a bit flag Fil_X
        /// and its value vFil_X. Both are always sent, and the stored procedure decides how to use
        /// them. The try/catch only rethrows, so any SQL or connection error reaches the caller
        /// unchanged.
        /// </summary>
        public static DataTable GetContratos(Contrato elemento, ContratoFiltro elemento2, bool Resumido, bool Eliminado, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();

                // The connection string depends on the user in iden.U, so each user's calls reach
                // the database chosen for that user.
                SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The named placeholders in this EXEC text must match the parameters added below.
                // Their order follows the procedure's parameter list.
                SqlCommand cmd = new SqlCommand("EXEC [WFDKS_Contratos_GetInfo] @id_cont, @Resumido, @Eliminado, @Fil_Codigo, @vFil_Codigo, @Fil_Descripcion, @vFil_Descripcion, @Fil_Empresa, @vFil_Empresa, @Fil_Mercado, @vFil_Mercado, @Fil_Moneda, @vFil_Moneda, @Fil_Nacionalidad, @vFil_Nacionalidad, @Fil_Temporada, @vFil_Temporada, @Fil_Plantilla, @vFil_Plantilla");
                cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = elemento.id_cont;
                cmd.Parameters.Add("@Resumido", SqlDbType.Bit).Value = Resumido;
                cmd.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
                cmd.Parameters.Add("@Fil_Codigo", SqlDbType.Bit).Value = elemento2.Fil_Codigo;
                // The code and description filters are fixed-length Char parameters of 11 and 30.
                // These are the same sizes used for @contrato and @desc_cont in PutContratos.
                cmd.Parameters.Add("@vFil_Codigo", SqlDbType.Char, 11).Value = elemento2.vFil_Codigo;
                cmd.Parameters.Add("@Fil_Descripcion", SqlDbType.Bit).Value = elemento2.Fil_Descripcion;
                cmd.Parameters.Add("@vFil_Descripcion", SqlDbType.Char, 30).Value = elemento2.vFil_Descripcion;
                cmd.Parameters.Add("@Fil_Empresa", SqlDbType.Bit).Value = elemento2.Fil_Empresa;
                cmd.Parameters.Add("@vFil_Empresa", SqlDbType.Int).Value = elemento2.vFil_Empresa;
                cmd.Parameters.Add("@Fil_Mercado", SqlDbType.Bit).Value = elemento2.Fil_Mercado;
                cmd.Parameters.Add("@vFil_Mercado", SqlDbType.Int).Value = elemento2.vFil_Mercado;
                cmd.Parameters.Add("@Fil_Moneda", SqlDbType.Bit).Value = elemento2.Fil_Moneda;
                cmd.Parameters.Add("@vFil_Moneda", SqlDbType.Int).Value = elemento2.vFil_Moneda;
                cmd.Parameters.Add("@Fil_Nacionalidad", SqlDbType.Bit).Value = elemento2.Fil_Nacionalidad;
                cmd.Parameters.Add("@vFil_Nacionalidad", SqlDbType.Int).Value = elemento2.vFil_Nacionalidad;
                cmd.Parameters.Add("@Fil_Temporada", SqlDbType.Bit).Value = elemento2.Fil_Temporada;
                cmd.Parameters.Add("@vFil_Temporada", SqlDbType.Int).Value = elemento2.vFil_Temporada;
                cmd.Parameters.Add("@Fil_Plantilla", SqlDbType.Bit).Value = elemento2.Fil_Plantilla;
                cmd.Parameters.Add("@vFil_Plantilla", SqlDbType.Int).Value = elemento2.vFil_Plantilla;

                // The adapter uses the command only as its select command. The connection is
                // attached and opened explicitly before Fill and closed right after it.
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
        /// Report version of GetContratos that calls WFDKS_Contratos_RepInfo. It takes no contract
        /// id and no summary flag, only the deleted switch and the same eight filter pairs. The
        /// Contrato argument is accepted but not read here.
        /// </summary>
        public static DataTable RepContratos(Contrato elemento, ContratoFiltro elemento2, bool Eliminado, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();

                SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The parameter list is the GetContratos list without @id_cont and @Resumido, in
                // the same order.
                SqlCommand cmd = new SqlCommand("EXEC [WFDKS_Contratos_RepInfo] @Eliminado, @Fil_Codigo, @vFil_Codigo, @Fil_Descripcion, @vFil_Descripcion, @Fil_Empresa, @vFil_Empresa, @Fil_Mercado, @vFil_Mercado, @Fil_Moneda, @vFil_Moneda, @Fil_Nacionalidad, @vFil_Nacionalidad, @Fil_Temporada, @vFil_Temporada, @Fil_Plantilla, @vFil_Plantilla");
                cmd.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
                cmd.Parameters.Add("@Fil_Codigo", SqlDbType.Bit).Value = elemento2.Fil_Codigo;
                cmd.Parameters.Add("@vFil_Codigo", SqlDbType.Char, 11).Value = elemento2.vFil_Codigo;
                cmd.Parameters.Add("@Fil_Descripcion", SqlDbType.Bit).Value = elemento2.Fil_Descripcion;
                cmd.Parameters.Add("@vFil_Descripcion", SqlDbType.Char, 30).Value = elemento2.vFil_Descripcion;
                cmd.Parameters.Add("@Fil_Empresa", SqlDbType.Bit).Value = elemento2.Fil_Empresa;
                cmd.Parameters.Add("@vFil_Empresa", SqlDbType.Int).Value = elemento2.vFil_Empresa;
                cmd.Parameters.Add("@Fil_Mercado", SqlDbType.Bit).Value = elemento2.Fil_Mercado;
                cmd.Parameters.Add("@vFil_Mercado", SqlDbType.Int).Value = elemento2.vFil_Mercado;
                cmd.Parameters.Add("@Fil_Moneda", SqlDbType.Bit).Value = elemento2.Fil_Moneda;
                cmd.Parameters.Add("@vFil_Moneda", SqlDbType.Int).Value = elemento2.vFil_Moneda;
                cmd.Parameters.Add("@Fil_Nacionalidad", SqlDbType.Bit).Value = elemento2.Fil_Nacionalidad;
                cmd.Parameters.Add("@vFil_Nacionalidad", SqlDbType.Int).Value = elemento2.vFil_Nacionalidad;
                cmd.Parameters.Add("@Fil_Temporada", SqlDbType.Bit).Value = elemento2.Fil_Temporada;
                cmd.Parameters.Add("@vFil_Temporada", SqlDbType.Int).Value = elemento2.vFil_Temporada;
                cmd.Parameters.Add("@Fil_Plantilla", SqlDbType.Bit).Value = elemento2.Fil_Plantilla;
                cmd.Parameters.Add("@vFil_Plantilla", SqlDbType.Int).Value = elemento2.vFil_Plantilla;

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
        /// Creates or updates a contract and returns its id as reported by WFDKS_Contratos_PutInfo.
        /// An id_cont of 0 means create. The method returns -2147483647 when the editing permission
        /// is missing, or when an existing contract's fixed rate would change without the separate
        /// rate-change permission. Errors roll back the transaction and are rethrown.
        /// </summary>
        public static int PutContratos(Contrato elemento, Identidad iden)
        {
            try
            {
                // VerficarPermiso returns an int, and only the value 1 counts as granted here. Any
                // other value falls through to the sentinel return.
                int Vtc = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                // -2147483647 is int.MinValue + 1. Callers receive it as the "not allowed" result
                // instead of a contract id.
                int result = -2147483647;

                if (Vtc == 1)
                {
                    try
                    {
                        SqlTransaction tran;
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        tran = conn.BeginTransaction();

                        try
                        {
                            DataTable dt = new DataTable();
                            // ISNULL turns a missing stored rate into 0, so the float.Parse below
                            // never sees an empty value for an existing row.
                            SqlCommand comand = new SqlCommand("SELECT ISNULL(tasa_fija, 0) tasa_fija FROM HOTECONT WHERE id_cont = @id_cont");
                            comand.Parameters.Add("@id_cont", SqlDbType.Int).Value = elemento.id_cont;

                            comand.Connection = conn;
                            comand.Transaction = tran;
                            SqlDataAdapter da1 = new SqlDataAdapter();
                            da1.SelectCommand = comand;
                            da1.Fill(dt);

                            // The id_cont != 0 test comes first, so a new contract never reads
                            // dt.Rows[0]. Only edits compare rates. For example, a stored
                            // tasa_fija of 1.5 and an incoming 1.5 skip the check, while an
                            // incoming 2.0 needs the rate-change permission. An id that matches no
                            // row throws here and is rolled back by the catch below.
                            if (elemento.id_cont != 0 && float.Parse(dt.Rows[0]["tasa_fija"].ToString()) != elemento.tasa_fija)
                            {
                                // This second permission is checked only when the rate actually
                                // differs. Editing other fields of a contract needs only the
                                // editing permission.
                                if (Seguridad.VerficarPermiso(iden.U, Parametros.O101038_TARIFAS_CONTRATOS_CAMBIO_TASA) != 1)
                                {
                                    // Nothing has been written yet, so committing the read-only
                                    // transaction just ends it before the method returns the
                                    // sentinel.
                                    tran.Commit();
                                    conn.Close();
                                    return result;
                                }
                            }

                            dt = new DataTable();
                            // The write goes through an adapter Fill, not ExecuteNonQuery, because
                            // the procedure returns a row whose id_cont column carries the new or
                            // existing id.
                            comand = new SqlCommand("EXEC [WFDKS_Contratos_PutInfo] @id_cont, @contrato, @desc_cont, @id_naci, @id_agen, @id_merc, @id_dcto, " +
                                "@id_temp, @id_mone, @tasa_fija, @dega_oblig, @frec_sabana, @id_cuenta, @max_dias, @max_saldo, @id_cardex, @observ, " +
                                "@TipoContrato, @id_plnt, @eliminado");
                            comand.Parameters.Add("@id_cont", SqlDbType.Int).Value = elemento.id_cont;
                            comand.Parameters.Add("@contrato", SqlDbType.Char, 11).Value = elemento.contrato;
                            comand.Parameters.Add("@desc_cont", SqlDbType.Char, 30).Value = elemento.desc_cont;
                            comand.Parameters.Add("@id_naci", SqlDbType.Int).Value = elemento.id_naci;
                            comand.Parameters.Add("@id_agen", SqlDbType.Int).Value = elemento.id_agen;
                            comand.Parameters.Add("@id_merc", SqlDbType.Int).Value = elemento.id_merc;
                            comand.Parameters.Add("@id_dcto", SqlDbType.Int).Value = elemento.id_dcto;
                            comand.Parameters.Add("@id_temp", SqlDbType.Int).Value = elemento.id_temp;
                            comand.Parameters.Add("@id_mone", SqlDbType.Int).Value = elemento.id_mone;
                            // The rate goes out as Decimal, while the comparison above parses the
                            // stored value as float.
                            comand.Parameters.Add("@tasa_fija", SqlDbType.Decimal).Value = elemento.tasa_fija;
                            comand.Parameters.Add("@dega_oblig", SqlDbType.Bit).Value = elemento.dega_oblig;
                            // frec_sabana and max_dias are TinyInt, so the values they carry must
                            // fit 0 to 255.
                            comand.Parameters.Add("@frec_sabana", SqlDbType.TinyInt).Value = elemento.frec_sabana;
                            comand.Parameters.Add("@id_cuenta", SqlDbType.Int).Value = elemento.id_cuenta;
                            comand.Parameters.Add("@max_dias", SqlDbType.TinyInt).Value = elemento.max_dias;
                            comand.Parameters.Add("@max_saldo", SqlDbType.Money).Value = elemento.max_saldo;
                            comand.Parameters.Add("@id_cardex", SqlDbType.Int).Value = elemento.id_cardex;
                            comand.Parameters.Add("@observ", SqlDbType.VarChar, 8000).Value = elemento.observ;
                            comand.Parameters.Add("@TipoContrato", SqlDbType.Bit).Value = elemento.TipoContrato;
                            comand.Parameters.Add("@id_plnt", SqlDbType.Int).Value = elemento.id_plnt;
                            comand.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;

                            comand.Connection = conn;
                            comand.Transaction = tran;
                            SqlDataAdapter da2 = new SqlDataAdapter();
                            da2.SelectCommand = comand;
                            da2.Fill(dt);

                            // The first returned row supplies the result. For a new contract this
                            // is the id the database just assigned, not the 0 that was sent.
                            result = int.Parse(dt.Rows[0]["id_cont"].ToString());

                            // The log text says "Crear" for id 0 and "Editar" otherwise, followed
                            // by the contract code in brackets.
                            string strEditar = elemento.id_cont == 0 ? "Crear" : "Editar";
                            // The log entry is written on the same connection and transaction, so
                            // it is rolled back with the contract if anything later fails.
                            External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, strEditar + " Contratos [" + elemento.contrato + "]", conn, tran, iden);

                            tran.Commit();
                            conn.Close();
                        }
                        catch
                        {
                            // Any failure after BeginTransaction, including a missing row or a
                            // parse error, undoes every statement in the unit before the exception
                            // is rethrown.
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
                    result = -2147483647;
                }

                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs WFDKS_Contratos_DelInfo for one contract and logs it as "Eliminar / Recuperar". It
        /// returns 1 on success and -2147483647 without the editing permission. A failure rolls
        /// back both the procedure and the log entry.
        /// </summary>
        public static int DelContratos(int id_cont, Identidad iden)
        {
            try
            {
                int Vtc = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                int result = -2147483647;

                if (Vtc == 1)
                {
                    try
                    {
                        SqlTransaction tran;
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        tran = conn.BeginTransaction();

                        try
                        {
                            #region Tomar nombre del contrato
                            // The contract code is read inside the transaction before the
                            // procedure runs, so the log text can still name the contract after it
                            // changes.
                            DataTable dt = new DataTable();
                            SqlDataAdapter da = new SqlDataAdapter();
                            SqlCommand comand = new SqlCommand("SELECT contrato FROM HOTECONT WHERE id_cont = @id_cont");
                            comand.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;

                            comand.Connection = conn;
                            comand.Transaction = tran;
                            da.SelectCommand = comand;
                            da.Fill(dt);

                            // If the id matches no row, Rows[0] throws and the catch rolls the
                            // transaction back before anything is written.
                            string strContrato = dt.Rows[0]["contrato"].ToString();
                            #endregion

                            comand = new SqlCommand("EXEC [WFDKS_Contratos_DelInfo] @id_cont");
                            comand.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;

                            comand.Connection = conn;
                            comand.Transaction = tran;
                            // ExecuteNonQuery is used because nothing from the procedure's result
                            // is read back.
                            comand.ExecuteNonQuery();

                            External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, "Eliminar / Recuperar Contratos [" + strContrato + "]", conn, tran, iden);

                            tran.Commit();
                            conn.Close();

                            // result is set only after a successful commit, so 1 always means the
                            // unit was committed.
                            result = 1;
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
                    result = -2147483647;
                }

                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Lists every column of HOTECONT for contracts whose eliminado is 0, sorted by contract
        /// code, for use in selection lists. It needs no permission check and takes no filters.
        /// </summary>
        public static DataTable GetContratosCombo(Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();

                SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd = new SqlCommand("SELECT * FROM HOTECONT WHERE eliminado = 0 ORDER BY contrato");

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
        #endregion

        #region Contratos-Precios de Agencias
        /// <summary>
        /// Returns the agency price headers that WFDKS_ContratoPreciosEmpresa_GetInfo reports for
        /// one contract.
        /// </summary>
        public static DataTable GetContratoPreciosEmpresa(int id_cont, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();

                SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd = new SqlCommand("EXEC [WFDKS_ContratoPreciosEmpresa_GetInfo] @id_cont");
                cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;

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
        /// Saves one agency price header and its detail prices in a single transaction and returns
        /// the header id (id_ccon). It returns -2147483647 without the editing permission. Detalles
        /// must hold an Id column (the period id) and a precio column for each row. Each value is
        /// parsed from its string form.
        /// </summary>
        public static int PutContratoPreciosEmpresa(ContratoPrecioEmpresa elemento, DataTable Detalles, Identidad iden)
        {
            try
            {
                int Vtc = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                int result = -2147483647;

                if (Vtc == 1)
                {
                    try
                    {
                        SqlTransaction tran;
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        tran = conn.BeginTransaction();

                        try
                        {
                            #region Tomar nombre del contrato y de la agencia
                            // Both codes are read before the write so the log line can show them
                            // as "contract -> agency". A missing contract or agency row throws and
                            // rolls back.
                            DataTable dt1 = new DataTable();
                            SqlDataAdapter da1 = new SqlDataAdapter();
                            SqlCommand comand1 = new SqlCommand("SELECT contrato FROM HOTECONT WHERE id_cont = @id_cont");
                            comand1.Parameters.Add("@id_cont", SqlDbType.Int).Value = elemento.id_cont;

                            comand1.Connection = conn;
                            comand1.Transaction = tran;
                            da1.SelectCommand = comand1;
                            da1.Fill(dt1);

                            string strContrato = dt1.Rows[0]["contrato"].ToString();

                            DataTable dt2 = new DataTable();
                            SqlDataAdapter da2 = new SqlDataAdapter();
                            SqlCommand comand2 = new SqlCommand("SELECT cod_cfag FROM HOTECFAG WHERE id_cfag = @id_cfag");
                            comand2.Parameters.Add("@id_cfag", SqlDbType.Int).Value = elemento.id_cfag;

                            comand2.Connection = conn;
                            comand2.Transaction = tran;
                            da2.SelectCommand = comand2;
                            da2.Fill(dt2);

                            string strAgencia = dt2.Rows[0]["cod_cfag"].ToString();
                            #endregion

                            DataTable dt = new DataTable();
                            // The procedure returns the saved row. Its id_ccon is the key that the
                            // detail rows below are written under.
                            SqlCommand comand = new SqlCommand("EXEC [WFDKS_ContratoPreciosEmpresa_PutInfo] @id_ccon, @id_cont, @id_cfag, @porpax, @factor_div, @automatico");
                            comand.Parameters.Add("@id_ccon", SqlDbType.Int).Value = elemento.id_ccon;
                            comand.Parameters.Add("@id_cont", SqlDbType.Int).Value = elemento.id_cont;
                            comand.Parameters.Add("@id_cfag", SqlDbType.Int).Value = elemento.id_cfag;
                            comand.Parameters.Add("@porpax", SqlDbType.Bit).Value = elemento.porpax;
                            // factor_div is sent as SmallInt, so it must fit -32768 to 32767.
                            comand.Parameters.Add("@factor_div", SqlDbType.SmallInt).Value = elemento.factor_div;
                            comand.Parameters.Add("@automatico", SqlDbType.Bit).Value = elemento.automatico;

                            comand.Connection = conn;
                            comand.Transaction = tran;
                            SqlDataAdapter da = new SqlDataAdapter();
                            da.SelectCommand = comand;
                            da.Fill(dt);

                            // The log entry is written before the id is parsed. Because both
                            // happen in the transaction, a parse failure also discards the log
                            // entry.
                            External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, "Edición de Precios de Agencia del Contrato [" + strContrato + " -> " + strAgencia + "]", conn, tran, iden);
                            result = int.Parse(dt.Rows[0]["id_ccon"].ToString());

                            // Each detail row is written through PutContratoPreciosAgenciaDet on
                            // this connection and transaction, so all details commit with the
                            // header or not at all. An empty Detalles saves only the header.
                            foreach (DataRow rw in Detalles.Rows)
                            {
                                PutContratoPreciosAgenciaDet(result, int.Parse(rw["Id"].ToString()), double.Parse(rw["precio"].ToString()), conn, tran, iden);
                            }

                            tran.Commit();
                            conn.Close();
                        }
                        catch
                        {
                            // A failing detail call has already rolled back and closed the
                            // connection itself. After a rollback the transaction's Connection is
                            // null, so this test prevents a second Rollback call.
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
                    result = -2147483647;
                }

                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs WFDKS_ContratoPreciosEmpresa_DelInfo for one agency price header and logs it with
        /// the contract and agency codes. It returns 1 on success and -2147483647 without the
        /// editing permission.
        /// </summary>
        public static int DelContratoPreciosEmpresa(int id_ccon, Identidad iden)
        {
            try
            {
                int Vtc = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                int result = -2147483647;

                if (Vtc == 1)
                {
                    try
                    {
                        SqlTransaction tran;
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        tran = conn.BeginTransaction();

                        try
                        {
                            #region Tomar id_cont e id_cfag
                            DataTable dt = new DataTable();
                            SqlDataAdapter da = new SqlDataAdapter();
                            // The header row gives the contract and agency ids. These are used
                            // only to look up the two codes shown in the log text.
                            SqlCommand comand = new SqlCommand("SELECT id_cont, id_cfag FROM HOTECCON WHERE id_ccon = @id_ccon");
                            comand.Parameters.Add("@id_ccon", SqlDbType.Int).Value = id_ccon;

                            comand.Connection = conn;
                            comand.Transaction = tran;
                            da.SelectCommand = comand;
                            da.Fill(dt);

                            // If id_ccon matches no header, Rows[0] throws and the whole
                            // transaction is rolled back.
                            int intCont = int.Parse(dt.Rows[0]["id_cont"].ToString());
                            int intAgen = int.Parse(dt.Rows[0]["id_cfag"].ToString());
                            #endregion

                            #region Tomar nombre del contrato
                            dt = new DataTable();
                            da = new SqlDataAdapter();
                            comand = new SqlCommand("SELECT contrato FROM HOTECONT WHERE id_cont = @id_cont");
                            comand.Parameters.Add("@id_cont", SqlDbType.Int).Value = intCont;

                            comand.Connection = conn;
                            comand.Transaction = tran;
                            da.SelectCommand = comand;
                            da.Fill(dt);

                            string strContrato = dt.Rows[0]["contrato"].ToString();
                            #endregion

                            #region Tomar nombre de la agencia
                            dt = new DataTable();
                            da = new SqlDataAdapter();
                            comand = new SqlCommand("SELECT cod_cfag FROM HOTECFAG WHERE id_cfag = @id_cfag");
                            comand.Parameters.Add("@id_cfag", SqlDbType.Int).Value = intAgen;

                            comand.Connection = conn;
                            comand.Transaction = tran;
                            da.SelectCommand = comand;
                            da.Fill(dt);

                            string strAgencia = dt.Rows[0]["cod_cfag"].ToString();
                            #endregion

                            comand = new SqlCommand("EXEC [WFDKS_ContratoPreciosEmpresa_DelInfo] @id_ccon");
                            comand.Parameters.Add("@id_ccon", SqlDbType.Int).Value = id_ccon;

                            comand.Connection = conn;
                            comand.Transaction = tran;
                            // The delete runs only after all three lookups succeed, so a missing
                            // code never leaves an unlogged change.
                            comand.ExecuteNonQuery();

                            External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, "Eliminar / Recuperar Precios de Agencia del Contrato [" + strContrato + " -> " + strAgencia + "]", conn, tran, iden);

                            tran.Commit();
                            conn.Close();

                            result = 1;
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
                    result = -2147483647;
                }

                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the agency detail prices for one header and one season id. The activos flag is
        /// passed straight to WFDKS_ContratoPreciosAgenciaDet_GetInfo.
        /// </summary>
        public static DataTable GetContratoPreciosAgenciaDet(int id_ccon, int id_temp, bool activos, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();

                SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd = new SqlCommand("EXEC [WFDKS_ContratoPreciosAgenciaDet_GetInfo] @id_ccon, @id_temp, @activos");
                cmd.Parameters.Add("@id_ccon", SqlDbType.Int).Value = id_ccon;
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
        /// Writes one agency detail price (header id, period id, price) on a connection and
        /// transaction owned by the caller. The caller must have both open. On success it neither
        /// commits nor closes, so the caller decides the outcome. It returns 1 when written and
        /// -2147483647 without the editing permission.
        /// </summary>
        public static int PutContratoPreciosAgenciaDet(int id_ccon, int id_peri, double precio, SqlConnection conn, SqlTransaction tran, Identidad iden)
        {
            try
            {
                // The permission is checked again for every detail row, even when the caller has
                // just checked it.
                int Vtc = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                int result = -2147483647;

                if (Vtc == 1)
                {
                    try
                    {
                        SqlCommand cmd = new SqlCommand("EXEC [WFDKS_ContratoPreciosAgenciaDet_PutInfo] @id_ccon, @id_peri, @precio");
                        cmd.Parameters.Add("@id_ccon", SqlDbType.Int).Value = id_ccon;
                        cmd.Parameters.Add("@id_peri", SqlDbType.Int).Value = id_peri;
                        // The price arrives as a double and is sent as Money.
                        cmd.Parameters.Add("@precio", SqlDbType.Money).Value = precio;

                        cmd.Connection = conn;
                        cmd.Transaction = tran;
                        cmd.ExecuteNonQuery();

                        result = 1;
                    }
                    catch
                    {
                        // On failure this method rolls back and closes the caller's connection
                        // before rethrowing. This is why PutContratoPreciosEmpresa checks
                        // tran.Connection before its own Rollback.
                        tran.Rollback();
                        conn.Close();
                        throw;
                    }
                }
                else
                {
                    result = -2147483647;
                }

                return result;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Contratos-Precios de Directos
        /// <summary>
        /// Returns the direct price headers that WFDKS_ContratoPreciosDirecto_GetInfo reports for
        /// one contract.
        /// </summary>
        public static DataTable GetContratoPreciosDirecto(int id_cont, Identidad iden)
        {
            try
            {
                DataTable dt = new DataTable();

                SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand cmd = new SqlCommand("EXEC [WFDKS_ContratoPreciosDirecto_GetInfo] @id_cont");
                cmd.Parameters.Add("@id_cont", SqlDbType.Int).Value = id_cont;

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
        /// Saves one direct price header for a contract and room usage, plus its detail rows, in
        /// one transaction. It returns the header id (id_conh), or -2147483647 without the editing
        /// permission. Detalles must supply Id, cant_hab and precio_hab columns. Each value is
        /// parsed from its string form.
        /// </summary>
        public static int PutContratoPreciosDirecto(ContratoPrecioDirecto elemento, DataTable Detalles, Identidad iden)
        {
            try
            {
                int Vtc = Seguridad.VerficarPermiso(iden.U, Parametros.O101025_TARIFAS_CONTRATOS_EDICION);
                int result = -2147483647;

                if (Vtc == 1)
                {
                    try
                    {
                        SqlTransaction tran;
                        SqlConnection conn = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                        conn.Open();
                        tran = conn.BeginTransaction();

                        try
                        {
                            #region Tomar nombre del contrato y la habiacion
                            DataTable dt1 = new DataTable();
                            SqlDataAdapter da1 = new SqlDataAdapter();
                            SqlCommand comand1 = new SqlCommand("SELECT contrato FROM HOTECONT WHERE id_cont = @id_cont");
                            comand1.Parameters.Add("@id_cont", SqlDbType.Int).Value = elemento.id_cont;

                            comand1.Connection = conn;
                            comand1.Transaction = tran;
                            da1.SelectCommand = comand1;
                            da1.Fill(dt1);

                            string strContrato = dt1.Rows[0]["contrato"].ToString();

                            DataTable dt2 = new DataTable();
                            SqlDataAdapter da2 = new SqlDataAdapter();
                            // The room usage text is read only for the log line, as "contract ->
                            // usage". A missing row throws and rolls back.
                            SqlCommand comand2 = new SqlCommand("SELECT uso_hab FROM HOTEUHAB WHERE id_uhab = @id_uhab");
                            comand2.Parameters.Add("@id_uhab", SqlDbType.Int).Value = elemento.id_uhab;

                            comand2.Connection = conn;
                            comand2.Transaction = tran;
                            da2.SelectCommand = comand2;
                            da2.Fill(dt2);

                            string strHabitac = dt2.Rows[0]["uso_hab"].ToString();
                            #endregion

                            DataTable dt = new DataTable();
                            SqlCommand comand = new SqlCommand("EXEC [WFDKS_ContratoPreciosDirecto_PutInfo] @id_conh, @id_cont, @id_uhab");
                            comand.Parameters.Add("@id_conh", SqlDbType.Int).Value = elemento.id_conh;
                            comand.Parameters.Add("@id_cont", SqlDbType.Int).Value = elemento.id_cont;
                            // id_uhab is looked up as Int but written as TinyInt, so values above
                            // 255 fail here and roll the transaction back.
                            comand.Parameters.Add("@id_uhab", SqlDbType.TinyInt).Value = elemento.id_uhab;

                            comand.Connection = conn;
                            comand.Transaction = tran;
                            SqlDataAdapter da = new SqlDataAdapter();
                            da.SelectCommand = comand;
                            da.Fill(dt);

                            External.PutSevenManLogSheet(Parametros.O101025_TARIFAS_CONTRATOS_EDICION, "Edición de Precios de Directos del Contrato [" + strContrato + " -> " + strHabitac + "]", conn, tran, iden);
                            // The id returned by the procedure becomes the header key passed to
                            // every detail write below.
                            result = int.Parse(dt.Rows[0]["id_conh"].ToString());

                            foreach (DataRow rw in Detalles.Rows)
                            {
                                // Each detail passes the room count and room price together with
                                // this header id and the shared connection and transaction. The
                                // details therefore commit or roll back with the header and its
                                // log entry.
                                PutContratoPreciosDirectoDet(result, int.Parse(rw["Id"].ToString()), int.Parse(rw["cant_hab"].ToString()), 
                                    double.Parse(rw["precio_hab"].ToString()), conn, tran, iden);
                            }

                            tran.Commit();
                            conn.Close();
                        }
                        catch
                        {
                            // The detail writer may have ended the transaction already. A null
                            // Connection marks that case, so Rollback is called only while the
                            // transaction is still open.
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
                    result = -2147483647;
                }

                return result;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
