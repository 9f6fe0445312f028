using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Settings.Objects;

namespace Seven.Front.Settings.Data
{
    /// <summary>
    /// Commercial catalogs: companies, markets, sales agents, profiles, discounts, company settings,
    /// production concepts and groups, billing and agency services, prepayment links, collection
    /// and folio types. The Get*(Modo, elemento, Elementos) lists read Modo 1 as "only the ids in
    /// Elementos" (comma-separated) and any other Modo as "all"; elemento.eliminado (or Eliminado)
    /// false gives the live rows only, true the deleted ones too. A Put of a catalog without a Del
    /// member takes eliminado true on an existing row as the delete / restore action (the flag
    /// flips, as the "Eliminar / Recuperar" log says) and false as a save that leaves it live.
    /// </summary>
    public partial class Access
    {
        #region ConceptoCargo
        /// <summary>
        /// Charge concepts are the billing services flagged cargo (GetMonedaServFactNoCargo reads
        /// the others).
        /// </summary>
        public static DataTable GetConcCargoCombo(Identidad iden)
        {
            // The catch only rethrows, and a bare throw keeps the original exception and its
            // stack. So a SqlException from opening the connection or filling the table reaches
            // the caller unchanged; the same holds for every try/catch pair in this class.
            try
            {
                DataTable Datos = new DataTable();
                // The connection string comes from Configuracion.CONEXION_MAIN given iden.U, so
                // the identity passed in picks the database the query runs against.
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Only live HOTECON0 rows with cargo = 1 are read, sorted by desc_con0 for
                // display. The query takes no parameters, so only the database chosen through
                // iden.U changes the result.
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTECON0 WHERE eliminado = 0 AND cargo = 1 ORDER BY desc_con0");
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Q;
                Q.Connection = Db;
                Db.Open();
                // Fill reads every row while the connection is open. The connection is closed
                // before returning, so the caller gets a DataTable that holds no link to the
                // database.
                Da.Fill(Datos);
                Db.Close();
                return Datos;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region ConceptoProduccion
        /// <summary>
        /// Lists HOTECON1 production concepts with the name of their group. Only elemento.eliminado
        /// is read from elemento; Modo and Elementos choose the ids as the class describes.
        /// </summary>
        public static DataTable GetConcProd(int Modo, ConProd elemento, string Elementos, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The LEFT JOIN keeps concepts whose id_cagr matches no group, and ISNULL gives
                // those an empty descrip_cagr instead of NULL. The id test removes spaces and
                // wraps both sides in commas: Elementos "3, 12" becomes ",3,12,", so id 12 is
                // found as ",12,". Id 2, looked for as ",2,", is not found even though "12"
                // contains a 2.
                SqlCommand Q = new SqlCommand("SELECT c.*, ISNULL(g.descrip_cagr, '') AS descrip_cagr FROM HOTECON1 c LEFT JOIN HOTECAGR g ON g.id_cagr = c.id_cagr "
                    + "WHERE (@Eliminado = 1 OR c.eliminado = 0) AND (@Modo <> 1 OR CHARINDEX(CONCAT(',', c.id_con1, ','), CONCAT(',', REPLACE(@Elementos, ' ', ''), ',')) > 0) ORDER BY c.desc_con1");
                Q.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                // Elementos is declared varchar(1000), and SqlParameter trims longer input to that
                // Size. Ids beyond the first 1000 characters of the list are therefore not
                // matched.
                Q.Parameters.Add("@Elementos", SqlDbType.VarChar, 1000).Value = Elementos;
                // When @Eliminado is 1, the first test is true for every row and deleted concepts
                // come back with the live ones. When it is 0, only rows with c.eliminado 0 pass.
                Q.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = elemento.eliminado;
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
        /// The accounts of one production concept per currency, deleted ones included.
        /// </summary>
        public static DataTable GetConcProdMoneda(int IdCon1, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The INNER JOIN with SICLAMON drops any link whose id_mone has no currency row.
                // The remaining links come back ordered by currency code, each with both account
                // ids and its own eliminado flag.
                SqlCommand Q = new SqlCommand("SELECT cm.id_con1, cm.id_mone, m.cod_mone, m.desc_mone, cm.id_cuentacc, cm.id_cuenta, cm.eliminado "
                    + "FROM HOTECON1_MONE cm INNER JOIN SICLAMON m ON m.id_mone = cm.id_mone WHERE cm.id_con1 = @id_con1 ORDER BY m.cod_mone");
                // IdCon1 is the only filter, so a concept with no currency rows yields an empty
                // table rather than an error.
                Q.Parameters.Add("@id_con1", SqlDbType.Int).Value = IdCon1;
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
        /// Creates (id_con1 0) or edits a production concept under permission 101013 and returns
        /// its id.
        /// </summary>
        public static int PutConcProd(ConProd elemento, Identidad iden)
        {
            try
            {
                // VerficarPermiso answers with an int. A value of 1 lets the write go ahead and 0
                // leads to the refusal message below. Any other value passes both tests, so
                // nothing is written and no message is set.
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101013_ENLACE_SERV_CUENTAS);
                // Id keeps -2147483647 unless the transaction commits. A failed transaction
                // rethrows instead of returning, so this value comes back only when the permission
                // check did not give 1.
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    // The connection is opened explicitly because BeginTransaction needs an open
                    // connection, and every command of this call, the log included, runs inside
                    // that one transaction.
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        // The statement is chosen from the id and the flag. An id_con1 of 0
                        // inserts a row with the given fields. A non-zero id with eliminado true
                        // only flips the stored flag and ignores the other fields. A non-zero id
                        // with eliminado false saves the fields and forces eliminado to 0, so
                        // saving concept 8 both edits it and restores it if it was deleted.
                        SqlCommand Q = new SqlCommand(elemento.id_con1 == 0
                            ? "INSERT INTO HOTECON1 (desc_con1, produccion, id_cagr, eliminado) VALUES (@desc_con1, @produccion, @id_cagr, @eliminado)"
                            : elemento.eliminado
                            ? "UPDATE HOTECON1 SET eliminado = CASE WHEN eliminado = 0 THEN 1 ELSE 0 END WHERE id_con1 = @id_con1"
                            : "UPDATE HOTECON1 SET desc_con1 = @desc_con1, produccion = @produccion, id_cagr = @id_cagr, eliminado = 0 WHERE id_con1 = @id_con1");
                        // All five parameters are added whichever statement was chosen. The flip
                        // statement reads only @id_con1, and the insert does not read @id_con1.
                        Q.Parameters.Add("@id_con1", SqlDbType.Int).Value = elemento.id_con1;
                        // desc_con1 is declared varchar(40), so a longer description is cut to 40
                        // characters before it reaches the table.
                        Q.Parameters.Add("@desc_con1", SqlDbType.VarChar, 40).Value = elemento.desc_con1;
                        Q.Parameters.Add("@produccion", SqlDbType.Bit).Value = elemento.produccion;
                        Q.Parameters.Add("@id_cagr", SqlDbType.Int).Value = elemento.id_cagr;
                        Q.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        Q.Connection = Db;
                        // SqlCommand refuses to execute on a connection with a pending local
                        // transaction unless its Transaction property is set. This assignment is
                        // therefore required on every command of the method.
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();
                        // After an insert, IdInsertado is called on the same connection and
                        // transaction to obtain the new id. After an update or flip, the caller's
                        // id is returned as sent, because the count of affected rows is not read.
                        Id = elemento.id_con1 == 0 ? IdInsertado(Db, Transaccion) : elemento.id_con1;

                        // eliminado is tested before the id. A new concept sent with eliminado
                        // true is therefore inserted already deleted, and its log action reads
                        // Eliminar / Recuperar rather than Crear.
                        string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_con1 == 0 ? "Crear" : "Editar";
                        // The log call receives the open connection and the transaction. An
                        // exception from it lands in the catch below, which rolls back the concept
                        // change as well.
                        External.PutSevenManLogSheet(Parametros.O101013_ENLACE_SERV_CUENTAS, Accion + " Conceptos de Producción [" + Id + " - " + elemento.desc_con1 + "]", Db, Transaccion, iden);

                        // Commit is the last database step, after the log entry, so the change and
                        // its entry are kept or lost together.
                        Transaccion.Commit();
                        Db.Close();
                    }
                    catch
                    {
                        // Rollback undoes every statement of this call before the connection is
                        // closed and the exception rethrown. The caller then gets the exception
                        // and no Id.
                        Transaccion.Rollback();
                        Db.Close();
                        throw;
                    }
                }
                else if (Permiso == 0)
                {
                    // Only this branch sets Memoria.Error. The sentinel Id returned below is the
                    // other sign of a refusal.
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Adds or changes the accounts of a production concept in one currency (one row per
        /// concept and currency). Returns 1.
        /// </summary>
        public static int PutConcProdMoneda(ConProdMoneda elemento, Identidad iden)
        {
            try
            {
                // Currency accounts of a concept are checked against the same permission as the
                // concepts themselves.
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101013_ENLACE_SERV_CUENTAS);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        DataTable Datos = new DataTable();
                        // The two tables are joined without a condition and each is filtered to
                        // one id. The result is one row when both exist and none otherwise, and it
                        // supplies the concept name and currency code for the log.
                        SqlCommand Q = new SqlCommand("SELECT c.desc_con1, m.cod_mone FROM HOTECON1 c, SICLAMON m WHERE c.id_con1 = @id_con1 AND m.id_mone = @id_mone");
                        Q.Parameters.Add("@id_con1", SqlDbType.Int).Value = elemento.id_con1;
                        Q.Parameters.Add("@id_mone", SqlDbType.Int).Value = elemento.id_mone;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        SqlDataAdapter Da = new SqlDataAdapter();
                        Da.SelectCommand = Q;
                        Da.Fill(Datos);
                        // Rows[0] throws when the concept or the currency does not exist.
                        string desc_con1 = Datos.Rows[0]["desc_con1"].ToString();
                        string cod_mone = Datos.Rows[0]["cod_mone"].ToString();

                        // The UPDATE and the guarded INSERT keep one row per concept and currency.
                        // If the pair exists, the UPDATE changes it and NOT EXISTS stops the
                        // INSERT. If it does not, the UPDATE touches no row and the INSERT adds
                        // it. eliminado is written exactly as sent, never flipped.
                        Q = new SqlCommand("UPDATE HOTECON1_MONE SET id_cuentacc = @id_cuentacc, id_cuenta = @id_cuenta, eliminado = @eliminado WHERE id_con1 = @id_con1 AND id_mone = @id_mone; "
                            + "INSERT INTO HOTECON1_MONE (id_con1, id_mone, id_cuentacc, id_cuenta, eliminado) SELECT @id_con1, @id_mone, @id_cuentacc, @id_cuenta, @eliminado "
                            + "WHERE NOT EXISTS (SELECT 1 FROM HOTECON1_MONE WHERE id_con1 = @id_con1 AND id_mone = @id_mone)");
                        // The command object is new, so its parameters are declared again; the
                        // lookup query's parameters belong to the discarded command.
                        Q.Parameters.Add("@id_con1", SqlDbType.Int).Value = elemento.id_con1;
                        Q.Parameters.Add("@id_mone", SqlDbType.Int).Value = elemento.id_mone;
                        Q.Parameters.Add("@id_cuentacc", SqlDbType.Int).Value = elemento.id_cuentacc;
                        Q.Parameters.Add("@id_cuenta", SqlDbType.Int).Value = elemento.id_cuenta;
                        Q.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();

                        // The batch does not report whether it inserted or updated, so the action
                        // has only two labels: one for eliminado true and one for everything else.
                        string Accion = elemento.eliminado ? "Eliminar / Recuperar" : "Agregar / Editar";
                        External.PutSevenManLogSheet(Parametros.O101013_ENLACE_SERV_CUENTAS, Accion + " Monedas del Concepto de Producción [" + desc_con1 + " -> " + cod_mone + "]", Db, Transaccion, iden);

                        Transaccion.Commit();
                        Db.Close();
                        // Id becomes 1 only after Commit succeeds, so a return of 1 means the link
                        // and its log entry are both stored.
                        Id = 1;
                    }
                    catch
                    {
                        Transaccion.Rollback();
                        Db.Close();
                        throw;
                    }
                }
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns live production concepts ordered by name, with every column, for drop-down
        /// lists; rows with eliminado set are left out.
        /// </summary>
        public static DataTable GetConcProdCombo(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTECON1 WHERE eliminado = 0 ORDER BY desc_con1");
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
        /// Same procedure as the Front's GetCuentasFront (id_cuenta, Cadena, Tit_Cta).
        /// </summary>
        public static DataTable GetCuentasFront(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The procedure is run through EXEC in the command text with no parameters, and
                // Fill puts its first result set into Datos.
                SqlCommand Q = new SqlCommand("EXEC WFDKS_GetCuentasFront");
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
        #endregion

        #region GrupoProduccion
        /// <summary>
        /// Lists production groups from HOTECAGR ordered by descrip_cagr. The id list and eliminado
        /// work as in GetConcProd, and elemento supplies only its eliminado flag.
        /// </summary>
        public static DataTable GetGruposProduccion(int Modo, GrupoProd elemento, string Elementos, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Example: Modo 1, Elementos "5,9" and elemento.eliminado false return groups 5
                // and 9 if they are live. The same call with Modo 0 returns every live group and
                // ignores the list.
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTECAGR WHERE (@Eliminado = 1 OR eliminado = 0) "
                    + "AND (@Modo <> 1 OR CHARINDEX(CONCAT(',', id_cagr, ','), CONCAT(',', REPLACE(@Elementos, ' ', ''), ',')) > 0) ORDER BY descrip_cagr");
                Q.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                Q.Parameters.Add("@Elementos", SqlDbType.VarChar, 1000).Value = Elementos;
                Q.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = elemento.eliminado;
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
        /// Creates (id_cagr 0) or edits a production group under permission 101044 and returns its
        /// id.
        /// </summary>
        public static int PutGruposProduccion(GrupoProd elemento, Identidad iden)
        {
            try
            {
                // Groups are checked against their own permission, separate from the one used for
                // concepts.
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101044_CONCEPTOS_AGRUPAR_LISTADOS);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        // This follows the same three-way choice as for concepts. An id of 0
                        // inserts, an existing id sent with eliminado true flips the flag, and any
                        // other save renames the group and sets eliminado back to 0.
                        SqlCommand Q = new SqlCommand(elemento.id_cagr == 0
                            ? "INSERT INTO HOTECAGR (descrip_cagr, eliminado) VALUES (@descrip_cagr, @eliminado)"
                            : elemento.eliminado
                            ? "UPDATE HOTECAGR SET eliminado = CASE WHEN eliminado = 0 THEN 1 ELSE 0 END WHERE id_cagr = @id_cagr"
                            : "UPDATE HOTECAGR SET descrip_cagr = @descrip_cagr, eliminado = 0 WHERE id_cagr = @id_cagr");
                        Q.Parameters.Add("@id_cagr", SqlDbType.Int).Value = elemento.id_cagr;
                        // descrip_cagr is declared varchar(40), so longer names are cut.
                        Q.Parameters.Add("@descrip_cagr", SqlDbType.VarChar, 40).Value = elemento.descrip_cagr;
                        Q.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();
                        // The new id is read inside the transaction right after the INSERT and
                        // before the log call, so the log text can carry it.
                        Id = elemento.id_cagr == 0 ? IdInsertado(Db, Transaccion) : elemento.id_cagr;

                        string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_cagr == 0 ? "Crear" : "Editar";
                        // The log shows the id and the name as sent. For a flip, the name comes
                        // from elemento, not from the stored row.
                        External.PutSevenManLogSheet(Parametros.O101044_CONCEPTOS_AGRUPAR_LISTADOS, Accion + " Grupos de Producción [" + Id + " - " + elemento.descrip_cagr + "]", Db, Transaccion, iden);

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
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns live production groups ordered by name for drop-down lists.
        /// </summary>
        public static DataTable GetGruposProduccionCombo(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTECAGR WHERE eliminado = 0 ORDER BY descrip_cagr");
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
        #endregion

        #region Empresa
        /// <summary>
        /// Companies are rows of HOTEAGEN, ordered by agencia. Modo 1 keeps only the id_agen values
        /// listed in Elementos, and elemento contributes only its eliminado flag.
        /// </summary>
        public static DataTable GetEmpresas(int Modo, Empresa elemento, string Elementos, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Example: Modo 1 with Elementos "4" and eliminado false returns company 4 only if
                // it is live. With eliminado true it returns company 4 either way.
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTEAGEN WHERE (@Eliminado = 1 OR eliminado = 0) "
                    + "AND (@Modo <> 1 OR CHARINDEX(CONCAT(',', id_agen, ','), CONCAT(',', REPLACE(@Elementos, ' ', ''), ',')) > 0) ORDER BY agencia");
                Q.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                Q.Parameters.Add("@Elementos", SqlDbType.VarChar, 1000).Value = Elementos;
                Q.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = elemento.eliminado;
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
        /// Creates (id_agen 0) or edits a company under permission 101022 and returns its id.
        /// </summary>
        public static int PutEmpresas(Empresa elemento, Identidad iden)
        {
            try
            {
                // Companies are checked against their own permission before any connection is
                // opened.
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101022_EMPRESAS);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        // directo and comparte_cupos are written on insert and on a save. The flip
                        // leaves them as stored because it sets only eliminado.
                        SqlCommand Q = new SqlCommand(elemento.id_agen == 0
                            ? "INSERT INTO HOTEAGEN (agencia, directo, comparte_cupos, eliminado) VALUES (@agencia, @directo, @comparte_cupos, @eliminado)"
                            : elemento.eliminado
                            ? "UPDATE HOTEAGEN SET eliminado = CASE WHEN eliminado = 0 THEN 1 ELSE 0 END WHERE id_agen = @id_agen"
                            : "UPDATE HOTEAGEN SET agencia = @agencia, directo = @directo, comparte_cupos = @comparte_cupos, eliminado = 0 WHERE id_agen = @id_agen");
                        Q.Parameters.Add("@id_agen", SqlDbType.Int).Value = elemento.id_agen;
                        // agencia is declared varchar(60), so longer names are cut.
                        Q.Parameters.Add("@agencia", SqlDbType.VarChar, 60).Value = elemento.agencia;
                        Q.Parameters.Add("@directo", SqlDbType.Bit).Value = elemento.directo;
                        Q.Parameters.Add("@comparte_cupos", SqlDbType.Bit).Value = elemento.comparte_cupos;
                        Q.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();
                        // A new company's id comes from IdInsertado inside the transaction. An
                        // edited or flipped company keeps the id_agen that was sent.
                        Id = elemento.id_agen == 0 ? IdInsertado(Db, Transaccion) : elemento.id_agen;

                        string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_agen == 0 ? "Crear" : "Editar";
                        // The log text is the action, the word Empresas, and the id and agencia in
                        // brackets; it is written before Commit so it shares the company change's
                        // fate.
                        External.PutSevenManLogSheet(Parametros.O101022_EMPRESAS, Accion + " Empresas [" + Id + " - " + elemento.agencia + "]", Db, Transaccion, iden);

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
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Live companies by name; Hiddens.Empresas also reads their directo flag.
        /// </summary>
        public static DataTable GetEmpresasCombo(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Every column comes back for each live company, so callers can read any flag
                // alongside the name. Ordering by agencia sets the list order.
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTEAGEN WHERE eliminado = 0 ORDER BY agencia");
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
        #endregion

        #region Mercado
        /// <summary>
        /// Lists markets from HOTEMERC ordered by desc_merc, with the same Modo, Elementos and
        /// eliminado filtering as the other catalog lists.
        /// </summary>
        public static DataTable GetMercados(int Modo, Mercado elemento, string Elementos, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Example: Modo 1 with Elementos "2" and eliminado true returns market 2 whether
                // it is live or deleted. With eliminado false, a deleted market 2 yields an empty
                // table.
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTEMERC WHERE (@Eliminado = 1 OR eliminado = 0) "
                    + "AND (@Modo <> 1 OR CHARINDEX(CONCAT(',', id_merc, ','), CONCAT(',', REPLACE(@Elementos, ' ', ''), ',')) > 0) ORDER BY desc_merc");
                Q.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                Q.Parameters.Add("@Elementos", SqlDbType.VarChar, 1000).Value = Elementos;
                Q.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = elemento.eliminado;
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
        /// Creates (id_merc 0) or edits a market under permission 101024 and returns its id.
        /// </summary>
        public static int PutMercados(Mercado elemento, Identidad iden)
        {
            try
            {
                // Markets are checked against their own permission.
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101024_MERCADOS);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        // An id of 0 inserts, an existing market sent with eliminado true has its
                        // flag flipped, and any other save renames it and sets eliminado to 0.
                        SqlCommand Q = new SqlCommand(elemento.id_merc == 0
                            ? "INSERT INTO HOTEMERC (desc_merc, eliminado) VALUES (@desc_merc, @eliminado)"
                            : elemento.eliminado
                            ? "UPDATE HOTEMERC SET eliminado = CASE WHEN eliminado = 0 THEN 1 ELSE 0 END WHERE id_merc = @id_merc"
                            : "UPDATE HOTEMERC SET desc_merc = @desc_merc, eliminado = 0 WHERE id_merc = @id_merc");
                        Q.Parameters.Add("@id_merc", SqlDbType.Int).Value = elemento.id_merc;
                        Q.Parameters.Add("@desc_merc", SqlDbType.VarChar, 40).Value = elemento.desc_merc;
                        Q.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();
                        // Only an insert asks IdInsertado for the id; every other path returns
                        // id_merc as sent.
                        Id = elemento.id_merc == 0 ? IdInsertado(Db, Transaccion) : elemento.id_merc;

                        string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_merc == 0 ? "Crear" : "Editar";
                        // The log entry runs in the transaction, so a failing log call also undoes
                        // the market change.
                        External.PutSevenManLogSheet(Parametros.O101024_MERCADOS, Accion + " Mercados [" + Id + " - " + elemento.desc_merc + "]", Db, Transaccion, iden);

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
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns live markets ordered by name.
        /// </summary>
        public static DataTable GetMercadosCombo(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTEMERC WHERE eliminado = 0 ORDER BY desc_merc");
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
        #endregion

        #region Descuento
        /// <summary>
        /// Lists discounts from HOTEDESC ordered by desc_dcto. Unlike the combo lists, this query
        /// does not test activo, so inactive discounts are listed too.
        /// </summary>
        public static DataTable GetDescuentos(int Modo, Descuento elemento, string Elementos, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // A @Modo other than 1 makes the id test true for every row. A @Eliminado of 0
                // keeps only live discounts.
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTEDESC WHERE (@Eliminado = 1 OR eliminado = 0) "
                    + "AND (@Modo <> 1 OR CHARINDEX(CONCAT(',', id_dcto, ','), CONCAT(',', REPLACE(@Elementos, ' ', ''), ',')) > 0) ORDER BY desc_dcto");
                Q.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                Q.Parameters.Add("@Elementos", SqlDbType.VarChar, 1000).Value = Elementos;
                Q.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = elemento.eliminado;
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
        /// Live, active discounts of any type, by percentage (the Front's combo with no Modo).
        /// </summary>
        public static DataTable GetDescuentosCombo(Identidad iden)
        {
            try
            {
                // Passes Modo 0, on which neither the Modo 1 nor the Modo 2 test in the query
                // acts.
                return GetDescuentosCombo(0, iden);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Live, active discounts by percentage. Modo 1 leaves out tipo_dcto 4, Modo 2 keeps only
        /// tipo_dcto 1, any other Modo keeps every type (as the Front's GetDescuentosCombo).
        /// </summary>
        public static DataTable GetDescuentosCombo(int Modo, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Each Modo test is an OR that is true when its Modo does not apply. With Modo 1,
                // a type 4 discount fails tipo_dcto <> 4 and is dropped. With Modo 2, the first
                // test is true for all rows and the second keeps only tipo_dcto 1. With Modo 0,
                // both tests pass for every row.
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTEDESC WHERE eliminado = 0 AND activo <> 0 "
                    + "AND (@Modo <> 1 OR tipo_dcto <> 4) AND (@Modo <> 2 OR tipo_dcto = 1) ORDER BY porc_dcto");
                Q.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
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
        /// Discounts a folio type can carry by default: the live, active ones, with porc_dcto for
        /// the "[n %] - name" text.
        /// </summary>
        public static DataTable GetDescuentosTipoFoliosCombo(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Only four columns are read, ordered by porc_dcto. GetDescuentosServFactCombo
                // reads the same rows and columns, ordered by desc_dcto instead.
                SqlCommand Q = new SqlCommand("SELECT id_dcto, desc_dcto, porc_dcto, tipo_dcto FROM HOTEDESC WHERE eliminado = 0 AND activo <> 0 ORDER BY porc_dcto");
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
        /// Discounts a billing service can be given: the live, active ones.
        /// </summary>
        public static DataTable GetDescuentosServFactCombo(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Uses the same filter as GetDescuentosTipoFoliosCombo, eliminado 0 and activo not
                // 0; only the order differs.
                SqlCommand Q = new SqlCommand("SELECT id_dcto, desc_dcto, porc_dcto, tipo_dcto FROM HOTEDESC WHERE eliminado = 0 AND activo <> 0 ORDER BY desc_dcto");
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
        /// The account of one discount per currency, deleted ones included.
        /// </summary>
        public static DataTable GetDescuentosMoneda(int IdDcto, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Each row links one currency to one account of the discount. The INNER JOIN
                // leaves out links whose currency is not in SICLAMON, and the rows are ordered by
                // currency code.
                SqlCommand Q = new SqlCommand("SELECT dm.id_dcto, dm.id_mone, m.cod_mone, m.desc_mone, dm.id_cuenta, dm.eliminado "
                    + "FROM HOTEDESC_MONE dm INNER JOIN SICLAMON m ON m.id_mone = dm.id_mone WHERE dm.id_dcto = @id_dcto ORDER BY m.cod_mone");
                Q.Parameters.Add("@id_dcto", SqlDbType.Int).Value = IdDcto;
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
        /// Creates (id_dcto 0) or edits a discount under permission 101003 and returns its id.
        /// </summary>
        public static int PutDescuentos(Descuento elemento, Identidad iden)
        {
            try
            {
                // This permission also guards the discount's currency accounts in
                // PutDescuentosMoneda.
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101003_DESCUENTOS);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        // An id of 0 inserts. An existing discount sent with eliminado true has
                        // its flag flipped. Any other save writes name, activo, password, type and
                        // percentage and sets eliminado back to 0.
                        SqlCommand Q = new SqlCommand(elemento.id_dcto == 0
                            ? "INSERT INTO HOTEDESC (desc_dcto, activo, password, tipo_dcto, porc_dcto, eliminado) VALUES (@desc_dcto, @activo, @password, @tipo_dcto, @porc_dcto, @eliminado)"
                            : elemento.eliminado
                            ? "UPDATE HOTEDESC SET eliminado = CASE WHEN eliminado = 0 THEN 1 ELSE 0 END WHERE id_dcto = @id_dcto"
                            : "UPDATE HOTEDESC SET desc_dcto = @desc_dcto, activo = @activo, password = @password, tipo_dcto = @tipo_dcto, porc_dcto = @porc_dcto, eliminado = 0 WHERE id_dcto = @id_dcto");
                        Q.Parameters.Add("@id_dcto", SqlDbType.Int).Value = elemento.id_dcto;
                        Q.Parameters.Add("@desc_dcto", SqlDbType.VarChar, 40).Value = elemento.desc_dcto;
                        Q.Parameters.Add("@activo", SqlDbType.Bit).Value = elemento.activo;
                        // The password column is declared varchar(31), so longer values are cut.
                        Q.Parameters.Add("@password", SqlDbType.VarChar, 31).Value = elemento.password;
                        // tipo_dcto goes in as smallint, the value that GetDescuentosCombo
                        // compares with 1 and 4. porc_dcto goes in as a float.
                        Q.Parameters.Add("@tipo_dcto", SqlDbType.SmallInt).Value = elemento.tipo_dcto;
                        Q.Parameters.Add("@porc_dcto", SqlDbType.Float).Value = elemento.porc_dcto;
                        Q.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();
                        // A new discount's id comes from IdInsertado inside the transaction;
                        // otherwise id_dcto is returned unchanged.
                        Id = elemento.id_dcto == 0 ? IdInsertado(Db, Transaccion) : elemento.id_dcto;

                        string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_dcto == 0 ? "Crear" : "Editar";
                        // The log text appends the percentage after the name, followed by a
                        // percent sign, using the default string form of porc_dcto.
                        External.PutSevenManLogSheet(Parametros.O101003_DESCUENTOS, Accion + " Descuentos [" + Id + " - " + elemento.desc_dcto + " - " + elemento.porc_dcto + "%]", Db, Transaccion, iden);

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
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Adds or changes the account of a discount in one currency (one row per discount and
        /// currency). Returns 1.
        /// </summary>
        public static int PutDescuentosMoneda(DescuentoMoneda elemento, Identidad iden)
        {
            try
            {
                // Uses the same permission as the discounts themselves.
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101003_DESCUENTOS);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        DataTable Datos = new DataTable();
                        // The cross join is filtered to one discount and one currency. It yields a
                        // single row when both exist and none otherwise, and it supplies the names
                        // for the log.
                        SqlCommand Q = new SqlCommand("SELECT d.desc_dcto, m.cod_mone FROM HOTEDESC d, SICLAMON m WHERE d.id_dcto = @id_dcto AND m.id_mone = @id_mone");
                        Q.Parameters.Add("@id_dcto", SqlDbType.Int).Value = elemento.id_dcto;
                        Q.Parameters.Add("@id_mone", SqlDbType.Int).Value = elemento.id_mone;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        SqlDataAdapter Da = new SqlDataAdapter();
                        Da.SelectCommand = Q;
                        Da.Fill(Datos);
                        // Rows[0] throws when the discount or the currency does not exist.
                        string desc_dcto = Datos.Rows[0]["desc_dcto"].ToString();
                        string cod_mone = Datos.Rows[0]["cod_mone"].ToString();

                        // The UPDATE changes an existing discount and currency pair, and the
                        // guarded INSERT adds a missing one, so there is never a second row per
                        // pair from this method. eliminado is stored as sent.
                        Q = new SqlCommand("UPDATE HOTEDESC_MONE SET id_cuenta = @id_cuenta, eliminado = @eliminado WHERE id_dcto = @id_dcto AND id_mone = @id_mone; "
                            + "INSERT INTO HOTEDESC_MONE (id_dcto, id_mone, id_cuenta, eliminado) SELECT @id_dcto, @id_mone, @id_cuenta, @eliminado "
                            + "WHERE NOT EXISTS (SELECT 1 FROM HOTEDESC_MONE WHERE id_dcto = @id_dcto AND id_mone = @id_mone)");
                        Q.Parameters.Add("@id_dcto", SqlDbType.Int).Value = elemento.id_dcto;
                        Q.Parameters.Add("@id_mone", SqlDbType.Int).Value = elemento.id_mone;
                        Q.Parameters.Add("@id_cuenta", SqlDbType.Int).Value = elemento.id_cuenta;
                        Q.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();

                        // eliminado true is logged as Eliminar / Recuperar even though the flag is
                        // written, not flipped; everything else is logged as Agregar / Editar.
                        string Accion = elemento.eliminado ? "Eliminar / Recuperar" : "Agregar / Editar";
                        External.PutSevenManLogSheet(Parametros.O101003_DESCUENTOS, Accion + " Monedas del Descuento [" + desc_dcto + " -> " + cod_mone + "]", Db, Transaccion, iden);

                        Transaccion.Commit();
                        Db.Close();
                        // 1 is set only after Commit, so it marks a stored change.
                        Id = 1;
                    }
                    catch
                    {
                        Transaccion.Rollback();
                        Db.Close();
                        throw;
                    }
                }
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region ServFact (Servicios de Facturación)
        /// <summary>
        /// Lists billing services from HOTECON0 ordered by cod_con0. The LEFT JOIN adds the
        /// production concept name, which is empty when id_con1 matches no concept.
        /// </summary>
        public static DataTable GetServFact(int Modo, ServFact elemento, string Elementos, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Uses the same comma-wrapped id test as the other lists, applied to s.id_con0,
                // and the same @Eliminado gate on s.eliminado.
                SqlCommand Q = new SqlCommand("SELECT s.*, ISNULL(c.desc_con1, '') AS desc_con1 FROM HOTECON0 s LEFT JOIN HOTECON1 c ON c.id_con1 = s.id_con1 "
                    + "WHERE (@Eliminado = 1 OR s.eliminado = 0) AND (@Modo <> 1 OR CHARINDEX(CONCAT(',', s.id_con0, ','), CONCAT(',', REPLACE(@Elementos, ' ', ''), ',')) > 0) ORDER BY s.cod_con0");
                Q.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                Q.Parameters.Add("@Elementos", SqlDbType.VarChar, 1000).Value = Elementos;
                Q.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = elemento.eliminado;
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
        /// The prices of one billing service (IdImpu is its id_con0) per currency, deleted ones
        /// included; id_pre0 is the key of the price's taxes.
        /// </summary>
        public static DataTable GetServFactMoneda(int IdImpu, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Returns one row per price in HOTEPRE0 for the service, joined to its currency
                // for code and name. A price whose id_mone is not in SICLAMON is left out by the
                // INNER JOIN.
                SqlCommand Q = new SqlCommand("SELECT p.id_pre0, p.id_con0, p.id_mone, m.cod_mone, m.desc_mone, p.precio, p.eliminado "
                    + "FROM HOTEPRE0 p INNER JOIN SICLAMON m ON m.id_mone = p.id_mone WHERE p.id_con0 = @id_con0 ORDER BY m.cod_mone");
                Q.Parameters.Add("@id_con0", SqlDbType.Int).Value = IdImpu;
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
        #endregion

        #region Centro de Costos
        public static DataTable GetCentroCostoCombo(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Returns live cost centres from SICLACTGT ordered by cto_gto, with every column.
                SqlCommand Q = new SqlCommand("SELECT * FROM SICLACTGT WHERE eliminado = 0 ORDER BY cto_gto");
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
        #endregion

        #region AgenteVentas
        /// <summary>
        /// Lists sales agents from HOTEVENTA ordered by Nombre, with the common Modo, Elementos and
        /// eliminado filtering; elemento supplies only eliminado.
        /// </summary>
        public static DataTable GetAgenteVentas(int Modo, AgenteVentas elemento, string Elementos, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Example: Modo 0 with eliminado true returns every agent, deleted ones included,
                // and Elementos is not read.
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTEVENTA WHERE (@Eliminado = 1 OR eliminado = 0) "
                    + "AND (@Modo <> 1 OR CHARINDEX(CONCAT(',', id_venta, ','), CONCAT(',', REPLACE(@Elementos, ' ', ''), ',')) > 0) ORDER BY Nombre");
                Q.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                Q.Parameters.Add("@Elementos", SqlDbType.VarChar, 1000).Value = Elementos;
                Q.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = elemento.eliminado;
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
        /// Creates (id_venta 0) or edits a sales agent under permission 101043 and returns its id.
        /// </summary>
        public static int PutAgenteVentas(AgenteVentas elemento, Identidad iden)
        {
            try
            {
                // Sales agents are checked against their own permission.
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101043_AGENTES_VENTAS);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        // An id of 0 inserts. An existing agent sent with eliminado true has its
                        // flag flipped. Any other save writes name and contact fields and restores
                        // the agent.
                        SqlCommand Q = new SqlCommand(elemento.id_venta == 0
                            ? "INSERT INTO HOTEVENTA (Nombre, telefono, celular, email, eliminado) VALUES (@Nombre, @telefono, @celular, @email, @eliminado)"
                            : elemento.eliminado
                            ? "UPDATE HOTEVENTA SET eliminado = CASE WHEN eliminado = 0 THEN 1 ELSE 0 END WHERE id_venta = @id_venta"
                            : "UPDATE HOTEVENTA SET Nombre = @Nombre, telefono = @telefono, celular = @celular, email = @email, eliminado = 0 WHERE id_venta = @id_venta");
                        Q.Parameters.Add("@id_venta", SqlDbType.Int).Value = elemento.id_venta;
                        // Nombre is varchar(60), telefono and celular are varchar(30), and email
                        // is varchar(100); longer values are cut to these sizes.
                        Q.Parameters.Add("@Nombre", SqlDbType.VarChar, 60).Value = elemento.Nombre;
                        Q.Parameters.Add("@telefono", SqlDbType.VarChar, 30).Value = elemento.telefono;
                        Q.Parameters.Add("@celular", SqlDbType.VarChar, 30).Value = elemento.celular;
                        Q.Parameters.Add("@email", SqlDbType.VarChar, 100).Value = elemento.email;
                        Q.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();
                        // The new id from IdInsertado is what the log shows for a created agent.
                        Id = elemento.id_venta == 0 ? IdInsertado(Db, Transaccion) : elemento.id_venta;

                        string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_venta == 0 ? "Crear" : "Editar";
                        // The log names the agent by id and Nombre, inside the same transaction as
                        // the change.
                        External.PutSevenManLogSheet(Parametros.O101043_AGENTES_VENTAS, Accion + " Agentes de Ventas [" + Id + " - " + elemento.Nombre + "]", Db, Transaccion, iden);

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
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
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
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Returns live sales agents ordered by name.
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTEVENTA WHERE eliminado = 0 ORDER BY Nombre");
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
        #endregion

        #region ServiciosSimplesAgencias
        /// <summary>
        /// Lists simple agency services from HOTECSIM ordered by cod_csim, with the linked
        /// production concept name, which is empty when none matches.
        /// </summary>
        public static DataTable GetServSimplesAgencias(int Modo, ServSimpleAgencias elemento, string Elementos, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand Q = new SqlCommand("SELECT s.*, ISNULL(c.desc_con1, '') AS desc_con1 FROM HOTECSIM s LEFT JOIN HOTECON1 c ON c.id_con1 = s.id_con1 "
                    + "WHERE (@Eliminado = 1 OR s.eliminado = 0) AND (@Modo <> 1 OR CHARINDEX(CONCAT(',', s.id_csim, ','), CONCAT(',', REPLACE(@Elementos, ' ', ''), ',')) > 0) ORDER BY s.cod_csim");
                Q.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                Q.Parameters.Add("@Elementos", SqlDbType.VarChar, 1000).Value = Elementos;
                Q.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = elemento.eliminado;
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
        /// Creates (id_csim 0) or edits a simple agency service under permission 101014 and returns
        /// its id. The code is unique: a taken one throws and nothing is written.
        /// </summary>
        public static int PutServSimplesAgencias(ServSimpleAgencias elemento, Identidad iden)
        {
            try
            {
                // Simple agency services are checked against their own permission.
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101014_SERV_SIMPLES_AGENCIAS);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        // An id of 0 inserts. An existing service sent with eliminado true has its
                        // flag flipped. Any other save writes every field and forces eliminado to
                        // 0.
                        SqlCommand Q = new SqlCommand(elemento.id_csim == 0
                            ? "INSERT INTO HOTECSIM (cod_csim, desc_csim, tipo_csim, id_con1, csim_dp, eliminado, Porcentual, Valor) "
                              + "VALUES (@cod_csim, @desc_csim, @tipo_csim, @id_con1, @csim_dp, @eliminado, @Porcentual, @Valor)"
                            : elemento.eliminado
                            ? "UPDATE HOTECSIM SET eliminado = CASE WHEN eliminado = 0 THEN 1 ELSE 0 END WHERE id_csim = @id_csim"
                            : "UPDATE HOTECSIM SET cod_csim = @cod_csim, desc_csim = @desc_csim, tipo_csim = @tipo_csim, id_con1 = @id_con1, csim_dp = @csim_dp, "
                              + "eliminado = 0, Porcentual = @Porcentual, Valor = @Valor WHERE id_csim = @id_csim");
                        Q.Parameters.Add("@id_csim", SqlDbType.Int).Value = elemento.id_csim;
                        // cod_csim is varchar(12), desc_csim is varchar(40) and tipo_csim is
                        // varchar(10); longer values are cut.
                        Q.Parameters.Add("@cod_csim", SqlDbType.VarChar, 12).Value = elemento.cod_csim;
                        Q.Parameters.Add("@desc_csim", SqlDbType.VarChar, 40).Value = elemento.desc_csim;
                        Q.Parameters.Add("@tipo_csim", SqlDbType.VarChar, 10).Value = elemento.tipo_csim;
                        Q.Parameters.Add("@id_con1", SqlDbType.Int).Value = elemento.id_con1;
                        // csim_dp decides which of the two simple-service combos lists this row:
                        // GetServiciosAgenciasCompDifPrecioCombo takes 1 and
                        // GetServiciosAgenciasServiciosSimplesCombo takes 0.
                        Q.Parameters.Add("@csim_dp", SqlDbType.Bit).Value = elemento.csim_dp;
                        Q.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        // Porcentual is a bit and Valor a float; both are stored as sent, with no
                        // check of one against the other.
                        Q.Parameters.Add("@Porcentual", SqlDbType.Bit).Value = elemento.Porcentual;
                        Q.Parameters.Add("@Valor", SqlDbType.Float).Value = elemento.Valor;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();
                        Id = elemento.id_csim == 0 ? IdInsertado(Db, Transaccion) : elemento.id_csim;

                        string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_csim == 0 ? "Crear" : "Editar";
                        // The log names the service by cod_csim and desc_csim, so a new row's id
                        // does not appear in the text.
                        External.PutSevenManLogSheet(Parametros.O101014_SERV_SIMPLES_AGENCIAS, Accion + " Servicios Simples de Agencias [" + elemento.cod_csim + " - " + elemento.desc_csim + "]", Db, Transaccion, iden);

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
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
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
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Returns live simple services ordered by description, whatever their csim_dp.
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTECSIM WHERE eliminado = 0 ORDER BY desc_csim");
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
        #endregion

        #region ServiciosAgencias
        /// <summary>
        /// Lists agency services from HOTECFAG ordered by cod_cfag. Two LEFT JOINs add the
        /// production concept name and the simple service name, each empty when its id matches
        /// nothing.
        /// </summary>
        public static DataTable GetServiciosAgencias(int Modo, ServicioAgencias elemento, string Elementos, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The id-list test runs on a.id_cfag, and the @Eliminado gate applies only to the
                // agency service, not to the joined rows.
                SqlCommand Q = new SqlCommand("SELECT a.*, ISNULL(c.desc_con1, '') AS desc_con1, ISNULL(s.desc_csim, '') AS desc_csim "
                    + "FROM HOTECFAG a LEFT JOIN HOTECON1 c ON c.id_con1 = a.id_con1 LEFT JOIN HOTECSIM s ON s.id_csim = a.id_csim "
                    + "WHERE (@Eliminado = 1 OR a.eliminado = 0) AND (@Modo <> 1 OR CHARINDEX(CONCAT(',', a.id_cfag, ','), CONCAT(',', REPLACE(@Elementos, ' ', ''), ',')) > 0) ORDER BY a.cod_cfag");
                Q.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                Q.Parameters.Add("@Elementos", SqlDbType.VarChar, 1000).Value = Elementos;
                Q.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = elemento.eliminado;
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
        /// Creates (id_cfag 0) or edits an agency service under permission 101015 and returns its
        /// id. The code is unique: a taken one throws and nothing is written.
        /// </summary>
        public static int PutServiciosAgencias(ServicioAgencias elemento, Identidad iden)
        {
            try
            {
                // This permission covers agency services, their taxes, their simple services and
                // the bulk tax generation further down.
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101015_SERVICIOS_AGENCIAS);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        // An id of 0 inserts. An existing service sent with eliminado true has its
                        // flag flipped. Any other save writes all fields and sets eliminado to 0.
                        SqlCommand Q = new SqlCommand(elemento.id_cfag == 0
                            ? "INSERT INTO HOTECFAG (cod_cfag, desc_cfag, tipo_cfag, id_uhab, id_ralo, cantidad, id_con1, fecha_fija, id_csim, eliminado) "
                              + "VALUES (@cod_cfag, @desc_cfag, @tipo_cfag, @id_uhab, @id_ralo, @cantidad, @id_con1, @fecha_fija, @id_csim, @eliminado)"
                            : elemento.eliminado
                            ? "UPDATE HOTECFAG SET eliminado = CASE WHEN eliminado = 0 THEN 1 ELSE 0 END WHERE id_cfag = @id_cfag"
                            : "UPDATE HOTECFAG SET cod_cfag = @cod_cfag, desc_cfag = @desc_cfag, tipo_cfag = @tipo_cfag, id_uhab = @id_uhab, id_ralo = @id_ralo, cantidad = @cantidad, "
                              + "id_con1 = @id_con1, fecha_fija = @fecha_fija, id_csim = @id_csim, eliminado = 0 WHERE id_cfag = @id_cfag");
                        Q.Parameters.Add("@id_cfag", SqlDbType.Int).Value = elemento.id_cfag;
                        Q.Parameters.Add("@cod_cfag", SqlDbType.VarChar, 12).Value = elemento.cod_cfag;
                        Q.Parameters.Add("@desc_cfag", SqlDbType.VarChar, 40).Value = elemento.desc_cfag;
                        Q.Parameters.Add("@tipo_cfag", SqlDbType.VarChar, 10).Value = elemento.tipo_cfag;
                        // id_uhab and id_ralo are sent as smallint.
                        // GetServiciosAgenciasNoUhabCombo later picks the services whose id_uhab
                        // is 0.
                        Q.Parameters.Add("@id_uhab", SqlDbType.SmallInt).Value = elemento.id_uhab;
                        Q.Parameters.Add("@id_ralo", SqlDbType.SmallInt).Value = elemento.id_ralo;
                        // cantidad is sent as a bit, so it stores only 0 or 1.
                        Q.Parameters.Add("@cantidad", SqlDbType.Bit).Value = elemento.cantidad;
                        Q.Parameters.Add("@id_con1", SqlDbType.Int).Value = elemento.id_con1;
                        Q.Parameters.Add("@fecha_fija", SqlDbType.DateTime).Value = elemento.fecha_fija;
                        Q.Parameters.Add("@id_csim", SqlDbType.Int).Value = elemento.id_csim;
                        Q.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();
                        // Only an insert calls IdInsertado; edits and flips return id_cfag
                        // unchanged.
                        Id = elemento.id_cfag == 0 ? IdInsertado(Db, Transaccion) : elemento.id_cfag;

                        string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_cfag == 0 ? "Crear" : "Editar";
                        // The log identifies the service by code and description, like the simple
                        // services.
                        External.PutSevenManLogSheet(Parametros.O101015_SERVICIOS_AGENCIAS, Accion + " Servicios de Agencias [" + elemento.cod_cfag + " - " + elemento.desc_cfag + "]", Db, Transaccion, iden);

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
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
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
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Returns live agency services ordered by code, with every column.
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTECFAG WHERE eliminado = 0 ORDER BY cod_cfag");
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
        /// Live agency services that are not tied to a room use (id_uhab 0).
        /// </summary>
        public static DataTable GetServiciosAgenciasNoUhabCombo(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // A NULL id_uhab fails the = 0 test, so such rows are not listed either.
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTECFAG WHERE eliminado = 0 AND id_uhab = 0 ORDER BY cod_cfag");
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
        /// Live simple services for price differences (csim_dp), the choices of an agency
        /// service's id_csim.
        /// </summary>
        public static DataTable GetServiciosAgenciasCompDifPrecioCombo(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTECSIM WHERE eliminado = 0 AND csim_dp = 1 ORDER BY desc_csim");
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
        /// Live simple services an agency service can be made of (not the price-difference ones).
        /// </summary>
        public static DataTable GetServiciosAgenciasServiciosSimplesCombo(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Together with GetServiciosAgenciasCompDifPrecioCombo, this splits the live
                // simple services by csim_dp: 0 here and 1 there.
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTECSIM WHERE eliminado = 0 AND csim_dp = 0 ORDER BY desc_csim");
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
        /// The taxes of one agency service, inactive ones included.
        /// </summary>
        public static DataTable GetServiciosAgenciasImpuestos(int id_cfag, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Links come from HOTECFAG_IMPU with their id_imag and are joined to SICLAIMP for
                // name and percentage. A link whose tax is missing from SICLAIMP is left out, and
                // the rows are ordered by tax name.
                SqlCommand Q = new SqlCommand("SELECT ai.id_imag, ai.id_cfag, ai.id_impu, i.desc_impu, i.porc_impu, ai.Activo "
                    + "FROM HOTECFAG_IMPU ai INNER JOIN SICLAIMP i ON i.id_impu = ai.id_impu WHERE ai.id_cfag = @id_cfag ORDER BY i.desc_impu");
                Q.Parameters.Add("@id_cfag", SqlDbType.Int).Value = id_cfag;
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
        /// Adds a tax to an agency service (id_imag 0; a tax already there is switched to Activo)
        /// or changes one by id_imag. Returns the id_imag.
        /// </summary>
        public static int PutServiciosAgenciasImpuestos(ServiciosAgenciasImpuesto elemento, Identidad iden)
        {
            try
            {
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101015_SERVICIOS_AGENCIAS);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        DataTable Datos = new DataTable();
                        // The cross join is filtered to one service and one tax. It yields one row
                        // when both exist, giving the service code and tax name for the log.
                        SqlCommand Q = new SqlCommand("SELECT a.cod_cfag, i.desc_impu FROM HOTECFAG a, SICLAIMP i WHERE a.id_cfag = @id_cfag AND i.id_impu = @id_impu");
                        Q.Parameters.Add("@id_cfag", SqlDbType.Int).Value = elemento.id_cfag;
                        Q.Parameters.Add("@id_impu", SqlDbType.Int).Value = elemento.id_impu;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        SqlDataAdapter Da = new SqlDataAdapter();
                        Da.SelectCommand = Q;
                        Da.Fill(Datos);
                        // Rows[0] throws when the service or the tax does not exist.
                        string cod_cfag = Datos.Rows[0]["cod_cfag"].ToString();
                        string desc_impu = Datos.Rows[0]["desc_impu"].ToString();

                        // Fill appends to whatever table it is given, so a fresh table keeps the
                        // Id row apart from the lookup row.
                        Datos = new DataTable();
                        // Both batches end in a SELECT that names its column Id. With id_imag 0,
                        // the pair (id_cfag, id_impu) is written and its id_imag read back by that
                        // pair. With a non-zero id_imag, that row gets the sent service, tax and
                        // Activo, and the same id_imag is echoed back without a check that a row
                        // changed.
                        Q = new SqlCommand(elemento.id_imag == 0
                            ? "UPDATE HOTECFAG_IMPU SET Activo = @Activo WHERE id_cfag = @id_cfag AND id_impu = @id_impu; "
                              + "INSERT INTO HOTECFAG_IMPU (id_cfag, id_impu, Activo) SELECT @id_cfag, @id_impu, @Activo "
                              + "WHERE NOT EXISTS (SELECT 1 FROM HOTECFAG_IMPU WHERE id_cfag = @id_cfag AND id_impu = @id_impu); "
                              + "SELECT id_imag AS Id FROM HOTECFAG_IMPU WHERE id_cfag = @id_cfag AND id_impu = @id_impu"
                            : "UPDATE HOTECFAG_IMPU SET id_cfag = @id_cfag, id_impu = @id_impu, Activo = @Activo WHERE id_imag = @id_imag; SELECT @id_imag AS Id");
                        // @id_imag is declared for both batches, but only the second one reads it.
                        Q.Parameters.Add("@id_imag", SqlDbType.Int).Value = elemento.id_imag;
                        Q.Parameters.Add("@id_cfag", SqlDbType.Int).Value = elemento.id_cfag;
                        Q.Parameters.Add("@id_impu", SqlDbType.Int).Value = elemento.id_impu;
                        Q.Parameters.Add("@Activo", SqlDbType.Bit).Value = elemento.Activo;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Da = new SqlDataAdapter();
                        Da.SelectCommand = Q;
                        Da.Fill(Datos);
                        // The Id column holds the id_imag from the batch's SELECT and is parsed
                        // from its string form into the int result.
                        Id = int.Parse(Datos.Rows[0]["Id"].ToString());

                        // Activo is written as sent, not flipped. A save with Activo false is
                        // logged as Desactivar.
                        string Accion = elemento.Activo ? "Agregar / Editar" : "Desactivar";
                        External.PutSevenManLogSheet(Parametros.O101015_SERVICIOS_AGENCIAS, Accion + " Impuestos del Servicio de Agencia [" + cod_cfag + " -> " + desc_impu + "]", Db, Transaccion, iden);

                        Transaccion.Commit();
                        Db.Close();
                    }
                    catch
                    {
                        // Rollback also undoes the UPDATE or INSERT that had already run when the
                        // parse or the log call threw.
                        Transaccion.Rollback();
                        Db.Close();
                        throw;
                    }
                }
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The simple services one agency service is made of, in their order, deleted ones
        /// included.
        /// </summary>
        public static DataTable GetServiciosAgenciaServiciosSimples(int id_cfag, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Joined to HOTECSIM for code and name, and ordered by orden and then by name, so
                // equal orden values are listed alphabetically.
                SqlCommand Q = new SqlCommand("SELECT acs.id_cfag, acs.id_csim, s.cod_csim, s.desc_csim, acs.orden, acs.eliminado "
                    + "FROM HOTECFAG_CSIM acs INNER JOIN HOTECSIM s ON s.id_csim = acs.id_csim WHERE acs.id_cfag = @id_cfag ORDER BY acs.orden, s.desc_csim");
                Q.Parameters.Add("@id_cfag", SqlDbType.Int).Value = id_cfag;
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
        /// Adds a simple service to an agency service or changes its order or eliminado (one row
        /// per pair). Returns 1.
        /// </summary>
        public static int PutServiciosAgenciaServiciosSimples(ServicioAgenciaServicioSimple elemento, Identidad iden)
        {
            try
            {
                // Uses the same permission as the agency services.
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101015_SERVICIOS_AGENCIAS);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        DataTable Datos = new DataTable();
                        // The cross join is filtered to one agency service and one simple service,
                        // yielding the two codes for the log.
                        SqlCommand Q = new SqlCommand("SELECT a.cod_cfag, s.cod_csim FROM HOTECFAG a, HOTECSIM s WHERE a.id_cfag = @id_cfag AND s.id_csim = @id_csim");
                        Q.Parameters.Add("@id_cfag", SqlDbType.Int).Value = elemento.id_cfag;
                        Q.Parameters.Add("@id_csim", SqlDbType.Int).Value = elemento.id_csim;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        SqlDataAdapter Da = new SqlDataAdapter();
                        Da.SelectCommand = Q;
                        Da.Fill(Datos);
                        // Rows[0] throws when either service does not exist.
                        string cod_cfag = Datos.Rows[0]["cod_cfag"].ToString();
                        string cod_csim = Datos.Rows[0]["cod_csim"].ToString();

                        // The UPDATE changes orden and eliminado of an existing pair, and the
                        // guarded INSERT adds a missing one. Each pair keeps a single row, and
                        // eliminado is written as sent.
                        Q = new SqlCommand("UPDATE HOTECFAG_CSIM SET orden = @orden, eliminado = @eliminado WHERE id_cfag = @id_cfag AND id_csim = @id_csim; "
                            + "INSERT INTO HOTECFAG_CSIM (id_cfag, id_csim, orden, eliminado) SELECT @id_cfag, @id_csim, @orden, @eliminado "
                            + "WHERE NOT EXISTS (SELECT 1 FROM HOTECFAG_CSIM WHERE id_cfag = @id_cfag AND id_csim = @id_csim)");
                        Q.Parameters.Add("@id_cfag", SqlDbType.Int).Value = elemento.id_cfag;
                        Q.Parameters.Add("@id_csim", SqlDbType.Int).Value = elemento.id_csim;
                        // orden is sent as smallint and is the first sort key of
                        // GetServiciosAgenciaServiciosSimples.
                        Q.Parameters.Add("@orden", SqlDbType.SmallInt).Value = elemento.orden;
                        Q.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();

                        // The log names the pair by the two codes read above.
                        string Accion = elemento.eliminado ? "Eliminar / Recuperar" : "Agregar / Editar";
                        External.PutSevenManLogSheet(Parametros.O101015_SERVICIOS_AGENCIAS, Accion + " Servicios Simples del Servicio de Agencia [" + cod_cfag + " -> " + cod_csim + "]", Db, Transaccion, iden);

                        Transaccion.Commit();
                        Db.Close();
                        Id = 1;
                    }
                    catch
                    {
                        Transaccion.Rollback();
                        Db.Close();
                        throw;
                    }
                }
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gives every live agency service of production concept id_con1 the taxes listed in
        /// Impuestos (comma-separated id_impu): missing ones are added, inactive ones switched
        /// back to Activo. Returns 1.
        /// </summary>
        public static int PutServiciosAgenciasGenerar(int id_con1, string Impuestos, Identidad iden)
        {
            try
            {
                // Uses the same permission as single edits of agency services.
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101015_SERVICIOS_AGENCIAS);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        // The UPDATE sets Activo 1 on existing links between a live service of
                        // concept id_con1 and a listed tax; links to unlisted taxes stay as they
                        // are. The INSERT pairs every such service with each listed tax in
                        // SICLAIMP and adds the missing pairs. Example: Impuestos "2,5", live
                        // services A and B, and A holding tax 2 inactive. A's tax 2 turns active,
                        // A gets 5, and B gets 2 and 5.
                        SqlCommand Q = new SqlCommand("UPDATE HOTECFAG_IMPU SET Activo = 1 "
                            + "WHERE id_cfag IN (SELECT a.id_cfag FROM HOTECFAG a WHERE a.id_con1 = @id_con1 AND a.eliminado = 0) "
                            + "AND CHARINDEX(CONCAT(',', id_impu, ','), CONCAT(',', REPLACE(@Impuestos, ' ', ''), ',')) > 0; "
                            + "INSERT INTO HOTECFAG_IMPU (id_cfag, id_impu, Activo) "
                            + "SELECT a.id_cfag, i.id_impu, 1 FROM HOTECFAG a INNER JOIN SICLAIMP i ON CHARINDEX(CONCAT(',', i.id_impu, ','), CONCAT(',', REPLACE(@Impuestos, ' ', ''), ',')) > 0 "
                            + "WHERE a.id_con1 = @id_con1 AND a.eliminado = 0 "
                            + "AND NOT EXISTS (SELECT 1 FROM HOTECFAG_IMPU ai WHERE ai.id_cfag = a.id_cfag AND ai.id_impu = i.id_impu)");
                        Q.Parameters.Add("@id_con1", SqlDbType.Int).Value = id_con1;
                        // Impuestos is matched with the same comma wrapping as Elementos, with
                        // spaces dropped and ids matched whole. Listed ids that are not in
                        // SICLAIMP are skipped by the INSERT's inner join.
                        Q.Parameters.Add("@Impuestos", SqlDbType.VarChar, 1000).Value = Impuestos;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();

                        // The log records the concept id and the tax list text as sent.
                        External.PutSevenManLogSheet(Parametros.O101015_SERVICIOS_AGENCIAS, "Generar Impuestos de los Servicios de Agencias [" + id_con1 + " -> " + Impuestos + "]", Db, Transaccion, iden);

                        Transaccion.Commit();
                        Db.Close();
                        // 1 is returned once committed, even when no service matched and nothing
                        // changed.
                        Id = 1;
                    }
                    catch
                    {
                        Transaccion.Rollback();
                        Db.Close();
                        throw;
                    }
                }
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Enlaces Prepagos
        /// <summary>
        /// Lists prepayment links from HOTEENDG ordered by cod_endg, with the currency code from
        /// SICLAMON, which is empty when id_mone matches no currency.
        /// </summary>
        public static DataTable GetEnlacesPrepagos(int Modo, EnlacePrepagos elemento, string Elementos, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand Q = new SqlCommand("SELECT e.*, ISNULL(m.cod_mone, '') AS cod_mone FROM HOTEENDG e LEFT JOIN SICLAMON m ON m.id_mone = e.id_mone "
                    + "WHERE (@Eliminado = 1 OR e.eliminado = 0) AND (@Modo <> 1 OR CHARINDEX(CONCAT(',', e.id_endg, ','), CONCAT(',', REPLACE(@Elementos, ' ', ''), ',')) > 0) ORDER BY e.cod_endg");
                Q.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
                Q.Parameters.Add("@Elementos", SqlDbType.VarChar, 1000).Value = Elementos;
                Q.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = elemento.eliminado;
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
        /// Creates (id_endg 0) or edits a prepayment link under permission 101016 and returns its
        /// id. The code is unique: a taken one throws and nothing is written.
        /// </summary>
        public static int PutEnlacesPrepagos(EnlacePrepagos elemento, Identidad iden)
        {
            try
            {
                // Prepayment links are checked against their own permission.
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101016_ENLACES_PREPAGOS);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        // An id of 0 inserts. An existing link sent with eliminado true has its
                        // flag flipped. Any other save writes code, currency, type, the four
                        // account ids and id_termid, and sets eliminado to 0.
                        SqlCommand Q = new SqlCommand(elemento.id_endg == 0
                            ? "INSERT INTO HOTEENDG (cod_endg, id_mone, tipo, id_cuenta, id_cuenta_ofic, id_cuenta_cc, id_cuenta_dev, id_termid, eliminado) "
                              + "VALUES (@cod_endg, @id_mone, @tipo, @id_cuenta, @id_cuenta_ofic, @id_cuenta_cc, @id_cuenta_dev, @id_termid, @eliminado)"
                            : elemento.eliminado
                            ? "UPDATE HOTEENDG SET eliminado = CASE WHEN eliminado = 0 THEN 1 ELSE 0 END WHERE id_endg = @id_endg"
                            : "UPDATE HOTEENDG SET cod_endg = @cod_endg, id_mone = @id_mone, tipo = @tipo, id_cuenta = @id_cuenta, id_cuenta_ofic = @id_cuenta_ofic, "
                              + "id_cuenta_cc = @id_cuenta_cc, id_cuenta_dev = @id_cuenta_dev, id_termid = @id_termid, eliminado = 0 WHERE id_endg = @id_endg");
                        Q.Parameters.Add("@id_endg", SqlDbType.Int).Value = elemento.id_endg;
                        // cod_endg is varchar(12) and tipo is varchar(10); longer values are cut.
                        Q.Parameters.Add("@cod_endg", SqlDbType.VarChar, 12).Value = elemento.cod_endg;
                        Q.Parameters.Add("@id_mone", SqlDbType.Int).Value = elemento.id_mone;
                        Q.Parameters.Add("@tipo", SqlDbType.VarChar, 10).Value = elemento.tipo;
                        Q.Parameters.Add("@id_cuenta", SqlDbType.Int).Value = elemento.id_cuenta;
                        Q.Parameters.Add("@id_cuenta_ofic", SqlDbType.Int).Value = elemento.id_cuenta_ofic;
                        Q.Parameters.Add("@id_cuenta_cc", SqlDbType.Int).Value = elemento.id_cuenta_cc;
                        Q.Parameters.Add("@id_cuenta_dev", SqlDbType.Int).Value = elemento.id_cuenta_dev;
                        Q.Parameters.Add("@id_termid", SqlDbType.Int).Value = elemento.id_termid;
                        Q.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();
                        // A new link's id comes from IdInsertado inside the transaction; otherwise
                        // id_endg is returned unchanged.
                        Id = elemento.id_endg == 0 ? IdInsertado(Db, Transaccion) : elemento.id_endg;

                        string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_endg == 0 ? "Crear" : "Editar";
                        // The log carries the id and the code. For an insert, that id is the one
                        // IdInsertado returned.
                        External.PutSevenManLogSheet(Parametros.O101016_ENLACES_PREPAGOS, Accion + " Enlaces de Prepagos [" + Id + " - " + elemento.cod_endg + "]", Db, Transaccion, iden);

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
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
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
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Returns live prepayment links ordered by code.
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTEENDG WHERE eliminado = 0 ORDER BY cod_endg");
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
        #endregion

        #region Configuracion Empresas
        /// <summary>
        /// The settings of company elemento.IdEmpresa, or of every company when it is 0.
        /// </summary>
        public static DataTable GetConfigEmpresas(ConfigEmpresa elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // IdEmpresa is sent as smallint, and elemento supplies nothing else. Rows are
                // ordered by the accounting code Empresa, then by IdEmpresa. For example,
                // IdEmpresa 3 with Eliminado false returns company 3 only if it is live.
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTEWEMP WHERE (@IdEmpresa = 0 OR IdEmpresa = @IdEmpresa) AND (@Eliminado = 1 OR eliminado = 0) ORDER BY Empresa, IdEmpresa");
                Q.Parameters.Add("@IdEmpresa", SqlDbType.SmallInt).Value = elemento.IdEmpresa;
                Q.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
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
        /// Report list of every company's settings with its accounting company's title, filtered
        /// only by the Eliminado flag.
        /// </summary>
        public static DataTable RepConfigEmpresas(ConfigEmpresa elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // The LEFT JOIN matches w.Empresa against SICLAEMP.empresa to add tit_emp, which
                // is empty when no accounting company has that code. elemento is not read.
                SqlCommand Q = new SqlCommand("SELECT w.*, ISNULL(e.tit_emp, '') AS tit_emp FROM HOTEWEMP w LEFT JOIN SICLAEMP e ON e.empresa = w.Empresa "
                    + "WHERE (@Eliminado = 1 OR w.eliminado = 0) ORDER BY w.Empresa, w.IdEmpresa");
                Q.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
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
        /// Creates (IdEmpresa 0) or edits a company's settings under permission 109017 and
        /// returns its id. DelConfigEmpresas deletes and restores.
        /// </summary>
        public static int PutConfigEmpresas(ConfigEmpresa elemento, Identidad iden)
        {
            try
            {
                // Company settings and their deletion share this permission.
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O109017_CONFIGURACION_EMPRESAS);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        // Neither statement mentions eliminado, so saving never deletes or
                        // restores; DelConfigEmpresas is the only method here that changes the
                        // flag. A save to an IdEmpresa with no row updates nothing and still
                        // returns that id.
                        SqlCommand Q = new SqlCommand(elemento.IdEmpresa == 0
                            ? "INSERT INTO HOTEWEMP (Empresa, CodEmpresa, Nombre_Hotel, Razon_Soc, Ced_Jud, Telefono, Email, Direccion, Logo, NFactura, PrefijoFactura, NRecibo, NNotas, PrefijoRecibo, SitioWeb) "
                              + "VALUES (@Empresa, @CodEmpresa, @Nombre_Hotel, @Razon_Soc, @Ced_Jud, @Telefono, @Email, @Direccion, @Logo, @NFactura, @PrefijoFactura, @NRecibo, @NNotas, @PrefijoRecibo, @SitioWeb)"
                            : "UPDATE HOTEWEMP SET Empresa = @Empresa, CodEmpresa = @CodEmpresa, Nombre_Hotel = @Nombre_Hotel, Razon_Soc = @Razon_Soc, Ced_Jud = @Ced_Jud, Telefono = @Telefono, "
                              + "Email = @Email, Direccion = @Direccion, Logo = @Logo, NFactura = @NFactura, PrefijoFactura = @PrefijoFactura, NRecibo = @NRecibo, NNotas = @NNotas, "
                              + "PrefijoRecibo = @PrefijoRecibo, SitioWeb = @SitioWeb WHERE IdEmpresa = @IdEmpresa");
                        Q.Parameters.Add("@IdEmpresa", SqlDbType.SmallInt).Value = elemento.IdEmpresa;
                        // Empresa is varchar(3), the code that RepConfigEmpresas matches against
                        // SICLAEMP.empresa. CodEmpresa is varchar(10).
                        Q.Parameters.Add("@Empresa", SqlDbType.VarChar, 3).Value = elemento.Empresa;
                        Q.Parameters.Add("@CodEmpresa", SqlDbType.VarChar, 10).Value = elemento.CodEmpresa;
                        Q.Parameters.Add("@Nombre_Hotel", SqlDbType.VarChar, 100).Value = elemento.Nombre_Hotel;
                        Q.Parameters.Add("@Razon_Soc", SqlDbType.VarChar, 100).Value = elemento.Razon_Soc;
                        Q.Parameters.Add("@Ced_Jud", SqlDbType.VarChar, 30).Value = elemento.Ced_Jud;
                        Q.Parameters.Add("@Telefono", SqlDbType.VarChar, 30).Value = elemento.Telefono;
                        Q.Parameters.Add("@Email", SqlDbType.VarChar, 100).Value = elemento.Email;
                        Q.Parameters.Add("@Direccion", SqlDbType.VarChar, 255).Value = elemento.Direccion;
                        Q.Parameters.Add("@Logo", SqlDbType.VarChar, 255).Value = elemento.Logo;
                        // NFactura, NRecibo and NNotas go in as int, and the two prefixes as
                        // varchar(10).
                        Q.Parameters.Add("@NFactura", SqlDbType.Int).Value = elemento.NFactura;
                        Q.Parameters.Add("@PrefijoFactura", SqlDbType.VarChar, 10).Value = elemento.PrefijoFactura;
                        Q.Parameters.Add("@NRecibo", SqlDbType.Int).Value = elemento.NRecibo;
                        Q.Parameters.Add("@NNotas", SqlDbType.Int).Value = elemento.NNotas;
                        Q.Parameters.Add("@PrefijoRecibo", SqlDbType.VarChar, 10).Value = elemento.PrefijoRecibo;
                        Q.Parameters.Add("@SitioWeb", SqlDbType.VarChar, 100).Value = elemento.SitioWeb;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();
                        // IdInsertado's int is returned as is. For an edit, the Int16 IdEmpresa
                        // widens to int.
                        Id = elemento.IdEmpresa == 0 ? IdInsertado(Db, Transaccion) : elemento.IdEmpresa;

                        // Because eliminado plays no part in this method, the action is only Crear
                        // or Editar.
                        string Accion = elemento.IdEmpresa == 0 ? "Crear" : "Editar";
                        External.PutSevenManLogSheet(Parametros.O109017_CONFIGURACION_EMPRESAS, Accion + " Configuración de Empresas [" + Id + " - " + elemento.Empresa + " - " + elemento.Nombre_Hotel + "]", Db, Transaccion, iden);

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
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes a live company's settings or restores a deleted one, under permission 109017.
        /// Returns 1; an unknown id throws before any change.
        /// </summary>
        public static int DelConfigEmpresas(Int16 IdEmpresa, Identidad iden)
        {
            try
            {
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O109017_CONFIGURACION_EMPRESAS);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        DataTable Datos = new DataTable();
                        // The row is read inside the transaction before the flip, so the log can
                        // name it by Empresa and Nombre_Hotel.
                        SqlCommand Q = new SqlCommand("SELECT Empresa, Nombre_Hotel FROM HOTEWEMP WHERE IdEmpresa = @IdEmpresa");
                        Q.Parameters.Add("@IdEmpresa", SqlDbType.SmallInt).Value = IdEmpresa;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        SqlDataAdapter Da = new SqlDataAdapter();
                        Da.SelectCommand = Q;
                        Da.Fill(Datos);
                        string Empresa = Datos.Rows[0]["Empresa"].ToString();
                        string Nombre_Hotel = Datos.Rows[0]["Nombre_Hotel"].ToString();

                        // The CASE reads the stored flag, so the same call deletes a live row and
                        // restores a deleted one.
                        Q = new SqlCommand("UPDATE HOTEWEMP SET eliminado = CASE WHEN eliminado = 0 THEN 1 ELSE 0 END WHERE IdEmpresa = @IdEmpresa");
                        Q.Parameters.Add("@IdEmpresa", SqlDbType.SmallInt).Value = IdEmpresa;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();

                        // The log always reads Eliminar / Recuperar, because the direction of the
                        // flip is not known to the code.
                        External.PutSevenManLogSheet(Parametros.O109017_CONFIGURACION_EMPRESAS, "Eliminar / Recuperar Configuración de Empresas [" + IdEmpresa + " - " + Empresa + " - " + Nombre_Hotel + "]", Db, Transaccion, iden);

                        Transaccion.Commit();
                        Db.Close();
                        // 1 is set only after Commit.
                        Id = 1;
                    }
                    catch
                    {
                        Transaccion.Rollback();
                        Db.Close();
                        throw;
                    }
                }
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Accounting companies: empresa is the value, tit_emp the title.
        /// </summary>
        public static DataTable GetAccEmpresasCombo(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Returns every accounting company in SICLAEMP, with no eliminado filter, ordered
                // by code.
                SqlCommand Q = new SqlCommand("SELECT empresa, tit_emp FROM SICLAEMP ORDER BY empresa");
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
        #endregion

        #region Tipo de Cobros
        /// <summary>
        /// Collection type elemento.id_tcob, or every one when it is 0.
        /// </summary>
        public static DataTable GetTipoCobros(TipoCobro elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // An id_tcob of 0 makes the first test true for every row. Eliminado works as in
                // the other lists, and rows are ordered by cod_tcob.
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTETCOB WHERE (@id_tcob = 0 OR id_tcob = @id_tcob) AND (@Eliminado = 1 OR eliminado = 0) ORDER BY cod_tcob");
                Q.Parameters.Add("@id_tcob", SqlDbType.Int).Value = elemento.id_tcob;
                Q.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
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
        /// Report list of collection types with their currency and payment form, filtered only by
        /// the Eliminado flag.
        /// </summary>
        public static DataTable RepTipoCobros(TipoCobro elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Two LEFT JOINs add the currency code and the payment form description, each
                // empty when unmatched. elemento is not read.
                SqlCommand Q = new SqlCommand("SELECT t.*, ISNULL(m.cod_mone, '') AS cod_mone, ISNULL(f.desc_fpag, '') AS desc_fpag "
                    + "FROM HOTETCOB t LEFT JOIN SICLAMON m ON m.id_mone = t.id_mone LEFT JOIN HOTEFPAG f ON f.id_fpag = t.id_fpag "
                    + "WHERE (@Eliminado = 1 OR t.eliminado = 0) ORDER BY t.cod_tcob");
                Q.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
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
        /// Creates (id_tcob 0) or edits a collection type under permission 101006 and returns its
        /// id. The code is unique: a taken one throws and nothing is written.
        /// </summary>
        public static int PutTipoCobros(TipoCobro elemento, Identidad iden)
        {
            try
            {
                // Collection types and their deletion share this permission.
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101006_TIPO_COBROS);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        // A save writes eliminado exactly as sent instead of flipping it: true on
                        // an existing type deletes it, and false keeps or restores it.
                        // DelTipoCobros is the flipping counterpart.
                        SqlCommand Q = new SqlCommand(elemento.id_tcob == 0
                            ? "INSERT INTO HOTETCOB (cod_tcob, desc_tcob, id_mone, id_fpag, detallado, val_tarj, comision, id_cuenta, id_cuenta_tip, id_termid, TipoCxc, eliminado) "
                              + "VALUES (@cod_tcob, @desc_tcob, @id_mone, @id_fpag, @detallado, @val_tarj, @comision, @id_cuenta, @id_cuenta_tip, @id_termid, @TipoCxc, @eliminado)"
                            : "UPDATE HOTETCOB SET cod_tcob = @cod_tcob, desc_tcob = @desc_tcob, id_mone = @id_mone, id_fpag = @id_fpag, detallado = @detallado, val_tarj = @val_tarj, "
                              + "comision = @comision, id_cuenta = @id_cuenta, id_cuenta_tip = @id_cuenta_tip, id_termid = @id_termid, TipoCxc = @TipoCxc, eliminado = @eliminado "
                              + "WHERE id_tcob = @id_tcob");
                        Q.Parameters.Add("@id_tcob", SqlDbType.Int).Value = elemento.id_tcob;
                        Q.Parameters.Add("@cod_tcob", SqlDbType.VarChar, 12).Value = elemento.cod_tcob;
                        Q.Parameters.Add("@desc_tcob", SqlDbType.VarChar, 40).Value = elemento.desc_tcob;
                        Q.Parameters.Add("@id_mone", SqlDbType.Int).Value = elemento.id_mone;
                        Q.Parameters.Add("@id_fpag", SqlDbType.Int).Value = elemento.id_fpag;
                        Q.Parameters.Add("@detallado", SqlDbType.Bit).Value = elemento.detallado;
                        // val_tarj is varchar(20) and comision is a float; a longer val_tarj is
                        // cut.
                        Q.Parameters.Add("@val_tarj", SqlDbType.VarChar, 20).Value = elemento.val_tarj;
                        Q.Parameters.Add("@comision", SqlDbType.Float).Value = elemento.comision;
                        Q.Parameters.Add("@id_cuenta", SqlDbType.Int).Value = elemento.id_cuenta;
                        Q.Parameters.Add("@id_cuenta_tip", SqlDbType.Int).Value = elemento.id_cuenta_tip;
                        Q.Parameters.Add("@id_termid", SqlDbType.Int).Value = elemento.id_termid;
                        Q.Parameters.Add("@TipoCxc", SqlDbType.Bit).Value = elemento.TipoCxc;
                        Q.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();
                        Id = elemento.id_tcob == 0 ? IdInsertado(Db, Transaccion) : elemento.id_tcob;

                        // Because eliminado is tested first, a save with eliminado true is logged
                        // as Eliminar / Recuperar even though it only sets the flag to 1.
                        string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_tcob == 0 ? "Crear" : "Editar";
                        // The log names the type by code and description rather than by id.
                        External.PutSevenManLogSheet(Parametros.O101006_TIPO_COBROS, Accion + " Tipos de Cobros [" + elemento.cod_tcob + " - " + elemento.desc_tcob + "]", Db, Transaccion, iden);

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
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes a live collection type or restores a deleted one, under permission 101006.
        /// Returns 1; an unknown id throws before any change.
        /// </summary>
        public static int DelTipoCobros(int id_tcob, Identidad iden)
        {
            try
            {
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101006_TIPO_COBROS);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        DataTable Datos = new DataTable();
                        // Reads the code and description for the log before the flip.
                        SqlCommand Q = new SqlCommand("SELECT cod_tcob, desc_tcob FROM HOTETCOB WHERE id_tcob = @id_tcob");
                        Q.Parameters.Add("@id_tcob", SqlDbType.Int).Value = id_tcob;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        SqlDataAdapter Da = new SqlDataAdapter();
                        Da.SelectCommand = Q;
                        Da.Fill(Datos);
                        string cod_tcob = Datos.Rows[0]["cod_tcob"].ToString();
                        string desc_tcob = Datos.Rows[0]["desc_tcob"].ToString();

                        // The CASE reads the stored value, so a live type becomes deleted and a
                        // deleted one becomes live.
                        Q = new SqlCommand("UPDATE HOTETCOB SET eliminado = CASE WHEN eliminado = 0 THEN 1 ELSE 0 END WHERE id_tcob = @id_tcob");
                        Q.Parameters.Add("@id_tcob", SqlDbType.Int).Value = id_tcob;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();

                        // The log entry shares the transaction, so a failure there undoes the
                        // flip.
                        External.PutSevenManLogSheet(Parametros.O101006_TIPO_COBROS, "Eliminar / Recuperar Tipos de Cobros [" + cod_tcob + " - " + desc_tcob + "]", Db, Transaccion, iden);

                        Transaccion.Commit();
                        Db.Close();
                        Id = 1;
                    }
                    catch
                    {
                        Transaccion.Rollback();
                        Db.Close();
                        throw;
                    }
                }
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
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
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Returns live collection types ordered by code.
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTETCOB WHERE eliminado = 0 ORDER BY cod_tcob");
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
        #endregion

        #region Forma de Pago
        public static DataTable GetFormaPagosCombo(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Returns live payment forms ordered by desc_fpag, the same column RepTipoCobros
                // shows for each type.
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTEFPAG WHERE eliminado = 0 ORDER BY desc_fpag");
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
        #endregion

        #region Tipos de Folios
        /// <summary>
        /// Folio type elemento.id_tipo, or every one when it is 0.
        /// </summary>
        public static DataTable GetTipoFolios(TipoFolio elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // An id_tipo of 0 returns every folio type. Eliminado filters as in the other
                // lists, and rows are ordered by cod_tipo.
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTETIPO WHERE (@id_tipo = 0 OR id_tipo = @id_tipo) AND (@Eliminado = 1 OR eliminado = 0) ORDER BY cod_tipo");
                Q.Parameters.Add("@id_tipo", SqlDbType.Int).Value = elemento.id_tipo;
                Q.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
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
        /// Report list of folio types with their currency and discount, filtered only by the
        /// Eliminado flag.
        /// </summary>
        public static DataTable RepTipoFolios(TipoFolio elemento, bool Eliminado, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // LEFT JOINs add the currency code and the default discount name, each empty when
                // unmatched. elemento is not read.
                SqlCommand Q = new SqlCommand("SELECT t.*, ISNULL(m.cod_mone, '') AS cod_mone, ISNULL(d.desc_dcto, '') AS desc_dcto "
                    + "FROM HOTETIPO t LEFT JOIN SICLAMON m ON m.id_mone = t.id_mone LEFT JOIN HOTEDESC d ON d.id_dcto = t.id_dcto "
                    + "WHERE (@Eliminado = 1 OR t.eliminado = 0) ORDER BY t.cod_tipo");
                Q.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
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
        /// Creates (id_tipo 0) or edits a folio type under permission 101004 and returns its id.
        /// The code is unique: a taken one throws and nothing is written.
        /// </summary>
        public static int PutTipoFolios(TipoFolio elemento, Identidad iden)
        {
            try
            {
                // Folio types, their taxes and their deletion share this permission.
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101004_TIPO_FOLIOS);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        // As in PutTipoCobros, a save writes eliminado as sent, so true deletes
                        // and false keeps or restores. DelTipoFolios is the method that flips.
                        SqlCommand Q = new SqlCommand(elemento.id_tipo == 0
                            ? "INSERT INTO HOTETIPO (cod_tipo, desc_tipo, cuenta_casa, limite_credito, numero_credito, inactiva_si_factura, id_mone, id_cuenta, id_dcto, eliminado) "
                              + "VALUES (@cod_tipo, @desc_tipo, @cuenta_casa, @limite_credito, @numero_credito, @inactiva_si_factura, @id_mone, @id_cuenta, @id_dcto, @eliminado)"
                            : "UPDATE HOTETIPO SET cod_tipo = @cod_tipo, desc_tipo = @desc_tipo, cuenta_casa = @cuenta_casa, limite_credito = @limite_credito, numero_credito = @numero_credito, "
                              + "inactiva_si_factura = @inactiva_si_factura, id_mone = @id_mone, id_cuenta = @id_cuenta, id_dcto = @id_dcto, eliminado = @eliminado "
                              + "WHERE id_tipo = @id_tipo");
                        Q.Parameters.Add("@id_tipo", SqlDbType.Int).Value = elemento.id_tipo;
                        // cod_tipo is a smallint, not text, and it appears as a number in the log.
                        Q.Parameters.Add("@cod_tipo", SqlDbType.SmallInt).Value = elemento.cod_tipo;
                        Q.Parameters.Add("@desc_tipo", SqlDbType.VarChar, 40).Value = elemento.desc_tipo;
                        Q.Parameters.Add("@cuenta_casa", SqlDbType.Bit).Value = elemento.cuenta_casa;
                        // limite_credito is sent as money and numero_credito as smallint.
                        Q.Parameters.Add("@limite_credito", SqlDbType.Money).Value = elemento.limite_credito;
                        Q.Parameters.Add("@numero_credito", SqlDbType.SmallInt).Value = elemento.numero_credito;
                        Q.Parameters.Add("@inactiva_si_factura", SqlDbType.Bit).Value = elemento.inactiva_si_factura;
                        Q.Parameters.Add("@id_mone", SqlDbType.Int).Value = elemento.id_mone;
                        Q.Parameters.Add("@id_cuenta", SqlDbType.Int).Value = elemento.id_cuenta;
                        Q.Parameters.Add("@id_dcto", SqlDbType.Int).Value = elemento.id_dcto;
                        Q.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();
                        // A new type's id comes from IdInsertado inside the transaction; otherwise
                        // id_tipo is returned unchanged.
                        Id = elemento.id_tipo == 0 ? IdInsertado(Db, Transaccion) : elemento.id_tipo;

                        string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_tipo == 0 ? "Crear" : "Editar";
                        // The log names the type by its numeric code and description.
                        External.PutSevenManLogSheet(Parametros.O101004_TIPO_FOLIOS, Accion + " Tipos de Folios [" + elemento.cod_tipo + " - " + elemento.desc_tipo + "]", Db, Transaccion, iden);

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
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes a live folio type or restores a deleted one, under permission 101004. Returns 1;
        /// an unknown id throws before any change.
        /// </summary>
        public static int DelTipoFolios(int id_tipo, Identidad iden)
        {
            try
            {
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101004_TIPO_FOLIOS);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        DataTable Datos = new DataTable();
                        // Reads the code and description so the log can name the type.
                        SqlCommand Q = new SqlCommand("SELECT cod_tipo, desc_tipo FROM HOTETIPO WHERE id_tipo = @id_tipo");
                        Q.Parameters.Add("@id_tipo", SqlDbType.Int).Value = id_tipo;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        SqlDataAdapter Da = new SqlDataAdapter();
                        Da.SelectCommand = Q;
                        Da.Fill(Datos);
                        string cod_tipo = Datos.Rows[0]["cod_tipo"].ToString();
                        string desc_tipo = Datos.Rows[0]["desc_tipo"].ToString();

                        // Flips the stored flag, so one call deletes the type and the next
                        // restores it.
                        Q = new SqlCommand("UPDATE HOTETIPO SET eliminado = CASE WHEN eliminado = 0 THEN 1 ELSE 0 END WHERE id_tipo = @id_tipo");
                        Q.Parameters.Add("@id_tipo", SqlDbType.Int).Value = id_tipo;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();

                        External.PutSevenManLogSheet(Parametros.O101004_TIPO_FOLIOS, "Eliminar / Recuperar Tipos de Folios [" + cod_tipo + " - " + desc_tipo + "]", Db, Transaccion, iden);

                        Transaccion.Commit();
                        Db.Close();
                        Id = 1;
                    }
                    catch
                    {
                        Transaccion.Rollback();
                        Db.Close();
                        throw;
                    }
                }
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Live folio types; the Front's hidden fields also read their id_mone.
        /// </summary>
        public static DataTable GetTipoFoliosCombo(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Returns live folio types ordered by code, with every column.
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTETIPO WHERE eliminado = 0 ORDER BY cod_tipo");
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
        /// The taxes of one folio type, deleted ones included.
        /// </summary>
        public static DataTable GetTipoFoliosImpuestos(int id_tipo, Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Joined to SICLAIMP for name and percentage. Links to taxes missing there are
                // left out, and the rows are ordered by tax name.
                SqlCommand Q = new SqlCommand("SELECT ti.id_tipo, ti.id_impu, i.desc_impu, i.porc_impu, ti.eliminado "
                    + "FROM HOTETIPO_IMPU ti INNER JOIN SICLAIMP i ON i.id_impu = ti.id_impu WHERE ti.id_tipo = @id_tipo ORDER BY i.desc_impu");
                Q.Parameters.Add("@id_tipo", SqlDbType.Int).Value = id_tipo;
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
        /// Adds a tax to a folio type or changes its eliminado (one row per pair), under permission
        /// 101004. Returns 1.
        /// </summary>
        public static int PutTipoFoliosImpuestos(TipoFolioImpuesto elemento, Identidad iden)
        {
            try
            {
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101004_TIPO_FOLIOS);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        DataTable Datos = new DataTable();
                        // The cross join is filtered to one folio type and one tax, giving the
                        // code and tax name for the log.
                        SqlCommand Q = new SqlCommand("SELECT t.cod_tipo, i.desc_impu FROM HOTETIPO t, SICLAIMP i WHERE t.id_tipo = @id_tipo AND i.id_impu = @id_impu");
                        Q.Parameters.Add("@id_tipo", SqlDbType.Int).Value = elemento.id_tipo;
                        Q.Parameters.Add("@id_impu", SqlDbType.Int).Value = elemento.id_impu;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        SqlDataAdapter Da = new SqlDataAdapter();
                        Da.SelectCommand = Q;
                        Da.Fill(Datos);
                        // Rows[0] throws when the folio type or the tax does not exist.
                        string cod_tipo = Datos.Rows[0]["cod_tipo"].ToString();
                        string desc_impu = Datos.Rows[0]["desc_impu"].ToString();

                        // The UPDATE handles an existing folio type and tax pair, and the guarded
                        // INSERT adds a missing one, with eliminado written as sent.
                        // DelTipoFoliosImpuestos flips the flag instead.
                        Q = new SqlCommand("UPDATE HOTETIPO_IMPU SET eliminado = @eliminado WHERE id_tipo = @id_tipo AND id_impu = @id_impu; "
                            + "INSERT INTO HOTETIPO_IMPU (id_tipo, id_impu, eliminado) SELECT @id_tipo, @id_impu, @eliminado "
                            + "WHERE NOT EXISTS (SELECT 1 FROM HOTETIPO_IMPU WHERE id_tipo = @id_tipo AND id_impu = @id_impu)");
                        Q.Parameters.Add("@id_tipo", SqlDbType.Int).Value = elemento.id_tipo;
                        Q.Parameters.Add("@id_impu", SqlDbType.Int).Value = elemento.id_impu;
                        Q.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();

                        // eliminado true is logged as Eliminar / Recuperar, and everything else as
                        // Agregar / Editar.
                        string Accion = elemento.eliminado ? "Eliminar / Recuperar" : "Agregar / Editar";
                        External.PutSevenManLogSheet(Parametros.O101004_TIPO_FOLIOS, Accion + " Impuestos del Tipo de Folio [" + cod_tipo + " -> " + desc_impu + "]", Db, Transaccion, iden);

                        Transaccion.Commit();
                        Db.Close();
                        Id = 1;
                    }
                    catch
                    {
                        Transaccion.Rollback();
                        Db.Close();
                        throw;
                    }
                }
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes a live tax of a folio type or restores a deleted one, under permission 101004.
        /// Returns 1; an unknown pair throws before any change.
        /// </summary>
        public static int DelTipoFoliosImpuestos(int id_tipo, int id_impu, Identidad iden)
        {
            try
            {
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O101004_TIPO_FOLIOS);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        DataTable Datos = new DataTable();
                        // The read goes through HOTETIPO_IMPU, so it finds a row only when the
                        // link itself exists, not just the folio type and the tax.
                        SqlCommand Q = new SqlCommand("SELECT t.cod_tipo, i.desc_impu FROM HOTETIPO_IMPU ti INNER JOIN HOTETIPO t ON t.id_tipo = ti.id_tipo "
                            + "INNER JOIN SICLAIMP i ON i.id_impu = ti.id_impu WHERE ti.id_tipo = @id_tipo AND ti.id_impu = @id_impu");
                        Q.Parameters.Add("@id_tipo", SqlDbType.Int).Value = id_tipo;
                        Q.Parameters.Add("@id_impu", SqlDbType.Int).Value = id_impu;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        SqlDataAdapter Da = new SqlDataAdapter();
                        Da.SelectCommand = Q;
                        Da.Fill(Datos);
                        string cod_tipo = Datos.Rows[0]["cod_tipo"].ToString();
                        string desc_impu = Datos.Rows[0]["desc_impu"].ToString();

                        // Flips the pair's stored flag, deleting a live link or restoring a
                        // deleted one.
                        Q = new SqlCommand("UPDATE HOTETIPO_IMPU SET eliminado = CASE WHEN eliminado = 0 THEN 1 ELSE 0 END WHERE id_tipo = @id_tipo AND id_impu = @id_impu");
                        Q.Parameters.Add("@id_tipo", SqlDbType.Int).Value = id_tipo;
                        Q.Parameters.Add("@id_impu", SqlDbType.Int).Value = id_impu;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();

                        External.PutSevenManLogSheet(Parametros.O101004_TIPO_FOLIOS, "Eliminar / Recuperar Impuestos del Tipo de Folio [" + cod_tipo + " -> " + desc_impu + "]", Db, Transaccion, iden);

                        Transaccion.Commit();
                        Db.Close();
                        Id = 1;
                    }
                    catch
                    {
                        Transaccion.Rollback();
                        Db.Close();
                        throw;
                    }
                }
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region CarteraVenta
        /// <summary>
        /// Returns live profiles from HOTECARDEX ordered by clave_cardex, with every column.
        /// </summary>
        public static DataTable GetCardexCombo(Identidad iden)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                SqlCommand Q = new SqlCommand("SELECT * FROM HOTECARDEX WHERE eliminado = 0 ORDER BY clave_cardex");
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
        /// Profiles: elemento.id_cardex alone, or every one when it is 0; Modo 1 keeps companies
        /// (es_empresa), Modo 2 clients, any other both. Each Fil_ flag of elemento2 turns its
        /// criterion on: text ones match a part of the field; Fil_fecha_nac_modo 0 is that day,
        /// 1 from it, 2 until it, any other between the two dates; the birthday one compares
        /// month and day between its two dates. One table.
        /// </summary>
        public static DataSet GetPerfiles(int Modo, Perfil elemento, PerfilFiltro elemento2, bool Eliminado, Identidad iden)
        {
            try
            {
                DataSet Datos = new DataSet();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // ComandoPerfiles builds the WHERE clause, the ORDER BY and all parameters behind
                // this SELECT, so the filters here match those of RepPerfiles.
                SqlCommand Q = ComandoPerfiles("SELECT p.* FROM HOTECARDEX p", Modo, elemento, elemento2, Eliminado);
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = Q;
                Q.Connection = Db;
                Db.Open();
                // Fill on a DataSet adds one table holding the single result set.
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
        /// The same profiles as GetPerfiles, for the report, with their currency code and discount.
        /// </summary>
        public static DataSet RepPerfiles(int Modo, Perfil elemento, PerfilFiltro elemento2, bool Eliminado, Identidad iden)
        {
            try
            {
                DataSet Datos = new DataSet();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                // Two LEFT JOINs add the currency code and the discount name, each empty when
                // unmatched. The p alias stays on HOTECARDEX so ComandoPerfiles can append its
                // conditions.
                SqlCommand Q = ComandoPerfiles("SELECT p.*, ISNULL(m.cod_mone, '') AS cod_mone, ISNULL(d.desc_dcto, '') AS desc_dcto FROM HOTECARDEX p "
                    + "LEFT JOIN SICLAMON m ON m.id_mone = p.id_mone LEFT JOIN HOTEDESC d ON d.id_dcto = p.id_dcto", Modo, elemento, elemento2, Eliminado);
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

        // The filters of GetPerfiles and RepPerfiles after their SELECT ... FROM HOTECARDEX p.
        private static SqlCommand ComandoPerfiles(string Seleccion, int Modo, Perfil elemento, PerfilFiltro f, bool Eliminado)
        {
            // Each filter is an OR whose first test is true when its Fil_ flag is 0, so a filter
            // that is switched off lets every row through. Text values are wrapped in %, and any %
            // or _ in a value acts as a LIKE wildcard. The CAST to DATE drops the time of day from
            // both sides of the date tests.
            SqlCommand Q = new SqlCommand(Seleccion
                + " WHERE (@id_cardex = 0 OR p.id_cardex = @id_cardex) AND (@Eliminado = 1 OR p.eliminado = 0)"
                + " AND (@Modo <> 1 OR p.es_empresa = 1) AND (@Modo <> 2 OR p.es_empresa = 0)"
                + " AND (@Fil_nombre = 0 OR p.nombre LIKE CONCAT('%', @vFil_nombre, '%'))"
                + " AND (@Fil_clave_cardex = 0 OR p.clave_cardex LIKE CONCAT('%', @vFil_clave_cardex, '%'))"
                + " AND (@Fil_dni_cif = 0 OR p.dni_cif LIKE CONCAT('%', @vFil_dni_cif, '%'))"
                + " AND (@Fil_provincia = 0 OR p.provincia LIKE CONCAT('%', @vFil_provincia, '%'))"
                + " AND (@Fil_ciudad = 0 OR p.ciudad LIKE CONCAT('%', @vFil_ciudad, '%'))"
                + " AND (@Fil_localidad = 0 OR p.localidad LIKE CONCAT('%', @vFil_localidad, '%'))"
                + " AND (@Fil_zip_code = 0 OR p.zip_code LIKE CONCAT('%', @vFil_zip_code, '%'))"
                + " AND (@Fil_id_naci = 0 OR p.id_naci = @vFil_id_naci)"
                + " AND (@Fil_fecha_nac = 0"
                + "   OR (@Fil_fecha_nac_modo = 0 AND CAST(p.fecha_nac AS DATE) = CAST(@vFil_fecha_nac AS DATE))"
                + "   OR (@Fil_fecha_nac_modo = 1 AND CAST(p.fecha_nac AS DATE) >= CAST(@vFil_fecha_nac AS DATE))"
                + "   OR (@Fil_fecha_nac_modo = 2 AND CAST(p.fecha_nac AS DATE) <= CAST(@vFil_fecha_nac AS DATE))"
                + "   OR (@Fil_fecha_nac_modo NOT IN (0, 1, 2) AND CAST(p.fecha_nac AS DATE) BETWEEN CAST(@vFil_fecha_nac AS DATE) AND CAST(@vFil_fecha_nac2 AS DATE)))"
                + " AND (@Fil_vip = 0 OR p.vip = @vFil_vip)"
                + " AND (@Fil_sexo = 0 OR p.sexo = @vFil_sexo)"
                + " AND (@Fil_cumpleanos = 0 OR MONTH(p.fecha_nac) * 100 + DAY(p.fecha_nac) BETWEEN MONTH(@vFil_cumpleanos) * 100 + DAY(@vFil_cumpleanos) AND MONTH(@vFil_cumpleanos2) * 100 + DAY(@vFil_cumpleanos2))"
                + " ORDER BY p.nombre, p.clave_cardex");
            Q.Parameters.Add("@id_cardex", SqlDbType.Int).Value = elemento.id_cardex;
            Q.Parameters.Add("@Eliminado", SqlDbType.Bit).Value = Eliminado;
            Q.Parameters.Add("@Modo", SqlDbType.Int).Value = Modo;
            Q.Parameters.Add("@Fil_nombre", SqlDbType.Bit).Value = f.Fil_nombre;
            // Each filter value is cut to its declared size; for example, vFil_nombre is cut to
            // 100 characters.
            Q.Parameters.Add("@vFil_nombre", SqlDbType.VarChar, 100).Value = f.vFil_nombre;
            Q.Parameters.Add("@Fil_clave_cardex", SqlDbType.Bit).Value = f.Fil_clave_cardex;
            Q.Parameters.Add("@vFil_clave_cardex", SqlDbType.VarChar, 20).Value = f.vFil_clave_cardex;
            Q.Parameters.Add("@Fil_dni_cif", SqlDbType.Bit).Value = f.Fil_dni_cif;
            Q.Parameters.Add("@vFil_dni_cif", SqlDbType.VarChar, 30).Value = f.vFil_dni_cif;
            Q.Parameters.Add("@Fil_provincia", SqlDbType.Bit).Value = f.Fil_provincia;
            Q.Parameters.Add("@vFil_provincia", SqlDbType.VarChar, 50).Value = f.vFil_provincia;
            Q.Parameters.Add("@Fil_ciudad", SqlDbType.Bit).Value = f.Fil_ciudad;
            Q.Parameters.Add("@vFil_ciudad", SqlDbType.VarChar, 50).Value = f.vFil_ciudad;
            Q.Parameters.Add("@Fil_localidad", SqlDbType.Bit).Value = f.Fil_localidad;
            Q.Parameters.Add("@vFil_localidad", SqlDbType.VarChar, 50).Value = f.vFil_localidad;
            Q.Parameters.Add("@Fil_zip_code", SqlDbType.Bit).Value = f.Fil_zip_code;
            Q.Parameters.Add("@vFil_zip_code", SqlDbType.VarChar, 15).Value = f.vFil_zip_code;
            Q.Parameters.Add("@Fil_id_naci", SqlDbType.Bit).Value = f.Fil_id_naci;
            Q.Parameters.Add("@vFil_id_naci", SqlDbType.Int).Value = f.vFil_id_naci;
            // Only modes outside 0, 1 and 2 read vFil_fecha_nac2. A profile with a NULL fecha_nac
            // fails every date and birthday test, so it drops out whenever one of those filters is
            // on.
            Q.Parameters.Add("@Fil_fecha_nac", SqlDbType.Bit).Value = f.Fil_fecha_nac;
            Q.Parameters.Add("@Fil_fecha_nac_modo", SqlDbType.Int).Value = f.Fil_fecha_nac_modo;
            Q.Parameters.Add("@vFil_fecha_nac", SqlDbType.DateTime).Value = f.vFil_fecha_nac;
            Q.Parameters.Add("@vFil_fecha_nac2", SqlDbType.DateTime).Value = f.vFil_fecha_nac2;
            Q.Parameters.Add("@Fil_vip", SqlDbType.Bit).Value = f.Fil_vip;
            Q.Parameters.Add("@vFil_vip", SqlDbType.Bit).Value = f.vFil_vip;
            Q.Parameters.Add("@Fil_sexo", SqlDbType.Bit).Value = f.Fil_sexo;
            Q.Parameters.Add("@vFil_sexo", SqlDbType.Bit).Value = f.vFil_sexo;
            // The birthday test turns month and day into one number, month times 100 plus day. For
            // example, 5 March is 305, so a range from 1 March to 30 April (301 to 430) keeps
            // anyone born on 5 March of any year.
            Q.Parameters.Add("@Fil_cumpleanos", SqlDbType.Bit).Value = f.Fil_cumpleanos;
            Q.Parameters.Add("@vFil_cumpleanos", SqlDbType.DateTime).Value = f.vFil_cumpleanos;
            Q.Parameters.Add("@vFil_cumpleanos2", SqlDbType.DateTime).Value = f.vFil_cumpleanos2;
            // The command is returned without a connection; the caller sets the connection and
            // opens it.
            return Q;
        }

        /// <summary>
        /// Creates (id_cardex 0) or edits a profile under permission 104002 and returns its id.
        /// </summary>
        public static int PutPerfiles(Perfil elemento, Identidad iden)
        {
            try
            {
                // Profiles are checked against their own permission.
                int Permiso = Seguridad.VerficarPermiso(iden.U, Parametros.O104002_PERFILES);
                int Id = -2147483647;
                if (Permiso == 1)
                {
                    SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAIN(iden.U));
                    Db.Open();
                    SqlTransaction Transaccion = Db.BeginTransaction();
                    try
                    {
                        // An id of 0 inserts. An existing profile sent with eliminado true has its
                        // flag flipped and the other fields ignored. Any other save writes all
                        // fields and sets eliminado to 0.
                        SqlCommand Q = new SqlCommand(elemento.id_cardex == 0
                            ? "INSERT INTO HOTECARDEX (es_empresa, id_mone, id_cuenta, id_dcto, clave_cardex, direccion, fecha_nac, precio_especial, empresa, dni_cif, vip, E_mail, "
                              + "localidad, ciudad, zip_code, provincia, observaciones, id_naci, id_idio, telefonos, fax, referencia, siglas, nombre_empresa, objeto_social, "
                              + "nombre_gerente, nombre, lugar_nacimiento, profesion, tipo_doc, sexo, venc_pas, tarj_cred, venc_tarj, eliminado) "
                              + "VALUES (@es_empresa, @id_mone, @id_cuenta, @id_dcto, @clave_cardex, @direccion, @fecha_nac, @precio_especial, @empresa, @dni_cif, @vip, @E_mail, "
                              + "@localidad, @ciudad, @zip_code, @provincia, @observaciones, @id_naci, @id_idio, @telefonos, @fax, @referencia, @siglas, @nombre_empresa, @objeto_social, "
                              + "@nombre_gerente, @nombre, @lugar_nacimiento, @profesion, @tipo_doc, @sexo, @venc_pas, @tarj_cred, @venc_tarj, @eliminado)"
                            : elemento.eliminado
                            ? "UPDATE HOTECARDEX SET eliminado = CASE WHEN eliminado = 0 THEN 1 ELSE 0 END WHERE id_cardex = @id_cardex"
                            : "UPDATE HOTECARDEX SET es_empresa = @es_empresa, id_mone = @id_mone, id_cuenta = @id_cuenta, id_dcto = @id_dcto, clave_cardex = @clave_cardex, "
                              + "direccion = @direccion, fecha_nac = @fecha_nac, precio_especial = @precio_especial, empresa = @empresa, dni_cif = @dni_cif, vip = @vip, E_mail = @E_mail, "
                              + "localidad = @localidad, ciudad = @ciudad, zip_code = @zip_code, provincia = @provincia, observaciones = @observaciones, id_naci = @id_naci, "
                              + "id_idio = @id_idio, telefonos = @telefonos, fax = @fax, referencia = @referencia, siglas = @siglas, nombre_empresa = @nombre_empresa, "
                              + "objeto_social = @objeto_social, nombre_gerente = @nombre_gerente, nombre = @nombre, lugar_nacimiento = @lugar_nacimiento, profesion = @profesion, "
                              + "tipo_doc = @tipo_doc, sexo = @sexo, venc_pas = @venc_pas, tarj_cred = @tarj_cred, venc_tarj = @venc_tarj, eliminado = 0 "
                              + "WHERE id_cardex = @id_cardex");
                        Q.Parameters.Add("@id_cardex", SqlDbType.Int).Value = elemento.id_cardex;
                        Q.Parameters.Add("@es_empresa", SqlDbType.Bit).Value = elemento.es_empresa;
                        Q.Parameters.Add("@id_mone", SqlDbType.Int).Value = elemento.id_mone;
                        Q.Parameters.Add("@id_cuenta", SqlDbType.Int).Value = elemento.id_cuenta;
                        Q.Parameters.Add("@id_dcto", SqlDbType.Int).Value = elemento.id_dcto;
                        Q.Parameters.Add("@clave_cardex", SqlDbType.VarChar, 20).Value = elemento.clave_cardex;
                        Q.Parameters.Add("@direccion", SqlDbType.VarChar, 255).Value = elemento.direccion;
                        // fecha_nac, venc_pas and venc_tarj go in as DateTime, and precio_especial
                        // as money.
                        Q.Parameters.Add("@fecha_nac", SqlDbType.DateTime).Value = elemento.fecha_nac;
                        Q.Parameters.Add("@precio_especial", SqlDbType.Money).Value = elemento.precio_especial;
                        Q.Parameters.Add("@empresa", SqlDbType.Bit).Value = elemento.empresa;
                        Q.Parameters.Add("@dni_cif", SqlDbType.VarChar, 30).Value = elemento.dni_cif;
                        Q.Parameters.Add("@vip", SqlDbType.Bit).Value = elemento.vip;
                        Q.Parameters.Add("@E_mail", SqlDbType.VarChar, 100).Value = elemento.E_mail;
                        Q.Parameters.Add("@localidad", SqlDbType.VarChar, 50).Value = elemento.localidad;
                        Q.Parameters.Add("@ciudad", SqlDbType.VarChar, 50).Value = elemento.ciudad;
                        Q.Parameters.Add("@zip_code", SqlDbType.VarChar, 15).Value = elemento.zip_code;
                        Q.Parameters.Add("@provincia", SqlDbType.VarChar, 50).Value = elemento.provincia;
                        Q.Parameters.Add("@observaciones", SqlDbType.VarChar, 1000).Value = elemento.observaciones;
                        Q.Parameters.Add("@id_naci", SqlDbType.Int).Value = elemento.id_naci;
                        Q.Parameters.Add("@id_idio", SqlDbType.Int).Value = elemento.id_idio;
                        Q.Parameters.Add("@telefonos", SqlDbType.VarChar, 60).Value = elemento.telefonos;
                        Q.Parameters.Add("@fax", SqlDbType.VarChar, 30).Value = elemento.fax;
                        Q.Parameters.Add("@referencia", SqlDbType.VarChar, 40).Value = elemento.referencia;
                        Q.Parameters.Add("@siglas", SqlDbType.VarChar, 20).Value = elemento.siglas;
                        Q.Parameters.Add("@nombre_empresa", SqlDbType.VarChar, 100).Value = elemento.nombre_empresa;
                        Q.Parameters.Add("@objeto_social", SqlDbType.VarChar, 100).Value = elemento.objeto_social;
                        Q.Parameters.Add("@nombre_gerente", SqlDbType.VarChar, 100).Value = elemento.nombre_gerente;
                        Q.Parameters.Add("@nombre", SqlDbType.VarChar, 100).Value = elemento.nombre;
                        Q.Parameters.Add("@lugar_nacimiento", SqlDbType.VarChar, 60).Value = elemento.lugar_nacimiento;
                        Q.Parameters.Add("@profesion", SqlDbType.VarChar, 60).Value = elemento.profesion;
                        // tipo_doc and sexo are bits, so each stores only 0 or 1. The sexo filter
                        // in ComandoPerfiles compares the same bit.
                        Q.Parameters.Add("@tipo_doc", SqlDbType.Bit).Value = elemento.tipo_doc;
                        Q.Parameters.Add("@sexo", SqlDbType.Bit).Value = elemento.sexo;
                        Q.Parameters.Add("@venc_pas", SqlDbType.DateTime).Value = elemento.venc_pas;
                        Q.Parameters.Add("@tarj_cred", SqlDbType.VarChar, 30).Value = elemento.tarj_cred;
                        Q.Parameters.Add("@venc_tarj", SqlDbType.DateTime).Value = elemento.venc_tarj;
                        Q.Parameters.Add("@eliminado", SqlDbType.Bit).Value = elemento.eliminado;
                        Q.Connection = Db;
                        Q.Transaction = Transaccion;
                        Q.ExecuteNonQuery();
                        // A new profile's id comes from IdInsertado inside the transaction;
                        // otherwise id_cardex is returned unchanged.
                        Id = elemento.id_cardex == 0 ? IdInsertado(Db, Transaccion) : elemento.id_cardex;

                        string Accion = elemento.eliminado ? "Eliminar / Recuperar" : elemento.id_cardex == 0 ? "Crear" : "Editar";
                        // The log names the profile by id, clave_cardex and nombre, and is written
                        // before Commit so it shares the change's fate.
                        External.PutSevenManLogSheet(Parametros.O104002_PERFILES, Accion + " Perfiles [" + Id + " - " + elemento.clave_cardex + " - " + elemento.nombre + "]", Db, Transaccion, iden);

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
                else if (Permiso == 0)
                {
                    Memoria.Error = "Usuario no autorizado para realizar la acción";
                }
                return Id;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
