/*
 * Builds parameterized reads against the management database and runs most of them through
 * Consultar, which opens a new connection per call, fills a DataTable and closes it. Every table
 * name goes through Tabla, so each query addresses the database named by
 * Configuracion.SEVEN_MAN_DB, and that setting must be loaded before any call. GetBitacora fills a
 * DataSet the same way but with its own connection. PutSevenManLogSheet instead writes on the
 * connection and transaction its caller owns, and reads the operator's Cache for the note's suffix
 * and the data-set id.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Settings.Objects;

namespace Seven.Front.Settings.Data
{
    /// <summary>
    /// Reads and writes of the management database: currencies, languages, data sets, operators,
    /// menus' applications and options, papers and the log sheet.
    /// </summary>
    public class External
    {
        /// <summary>
        /// Writes one log-sheet row for option opc inside the caller's connection and transaction,
        /// so it commits or rolls back with the change it tells of.
        /// </summary>
        public static void PutSevenManLogSheet(int opc, string text, SqlConnection conn, SqlTransaction tran, Identidad iden)
        {
            try
            {
                // The operator's Cache supplies the name and IP appended to the note and the
                // data-set id stored in id_datos.
                Cache myCache = MainCache.GetCache(iden.U);
                // The terminal column takes the lowest id_terminal in Terminales, not the caller's
                // terminal; with an empty Terminales table the scalar subquery yields NULL.
                SqlCommand cmd = new SqlCommand("INSERT INTO " + Tabla("Log_Sheet") + " " +
                                                " (Marca, id_terminal, observaciones, id_oper, id_datos, id_opc) VALUES " +
                                                " (@Fecha, (SELECT TOP 1 id_terminal FROM " + Tabla("Terminales") + " ORDER BY id_terminal ASC), " +
                                                " @Anotacion, @IdUsuario, @IdDatos, @Opcion)");
                // DateTime.Now is the application server's local clock, while the readers below
                // compare against dates or GETDATE() on the database server.
                cmd.Parameters.Add("@Fecha", SqlDbType.DateTime).Value = DateTime.Now;
                // The 255 size covers the suffix too: SqlClient truncates longer values, so a text
                // near 255 characters loses the bracketed name and IP.
                cmd.Parameters.Add("@Anotacion", SqlDbType.VarChar, 255).Value = text + " [" + myCache.Nombre + " @ " + myCache.UsrIP + "]";
                cmd.Parameters.Add("@IdUsuario", SqlDbType.Int).Value = iden.U;
                cmd.Parameters.Add("@IdDatos", SqlDbType.Int).Value = myCache.IdDatosIPM;
                cmd.Parameters.Add("@Opcion", SqlDbType.Int).Value = opc;
                // Both connection and transaction must be set, because SqlClient rejects a command
                // on a connection with a pending transaction unless the command is enlisted in it.
                cmd.Connection = conn;
                cmd.Transaction = tran;
                // No Close here: the caller opened conn and decides when to commit and close it.
                cmd.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs one read on the management database, a connection per call.
        /// </summary>
        private static DataTable Consultar(SqlCommand cmd)
        {
            try
            {
                DataTable Datos = new DataTable();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAN());
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = cmd;
                // The adapter runs the command on the command's own connection, so attaching Db
                // here is what points the fill at the management database.
                cmd.Connection = Db;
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
        /// Builds a three-part name by concatenation: with SEVEN_MAN_DB set to D, Tabla("Monedas")
        /// gives [D].[dbo].[Monedas]; every caller in this class passes a literal.
        /// </summary>
        private static string Tabla(string nombre)
        {
            return "[" + Configuracion.SEVEN_MAN_DB + "].[dbo].[" + nombre + "]";
        }

        public static DataTable GetSevenManMonedas()
        {
            return Consultar(new SqlCommand("SELECT id_mone, cod_mone, desc_mone FROM " + Tabla("Monedas") + " ORDER BY cod_mone"));
        }

        public static DataTable GetSevenManMonedasXID(int IdMoneda)
        {
            // An unknown id gives an empty table rather than an error.
            SqlCommand cmd = new SqlCommand("SELECT id_mone, cod_mone, desc_mone FROM " + Tabla("Monedas") + " WHERE id_mone = @IdMoneda");
            cmd.Parameters.Add("@IdMoneda", SqlDbType.Int).Value = IdMoneda;
            return Consultar(cmd);
        }

        /// <summary>
        /// The latest rate dated up to now; a currency without one makes Rows[0] throw.
        /// </summary>
        public static float GetSevenManTasaMonedas(int IdMoneda)
        {
            // Rates dated after the database server's current time are skipped, and TOP 1 with
            // fecha DESC picks the most recent remaining one.
            SqlCommand cmd = new SqlCommand("SELECT TOP 1 tasa FROM " + Tabla("Tasas_Monedas") + " WHERE id_mone = @IdMoneda AND fecha <= GETDATE() ORDER BY fecha DESC");
            cmd.Parameters.Add("@IdMoneda", SqlDbType.Int).Value = IdMoneda;
            // ToString and float.Parse both use the current culture, so the round trip matches; a
            // NULL tasa becomes an empty string and float.Parse throws FormatException.
            return float.Parse(Consultar(cmd).Rows[0]["tasa"].ToString());
        }

        /// <summary>
        /// The calling operator's log rows from Inicio's day to Final's day, newest first, one page
        /// of 20 (Pagina from 1); every row carries the page count in Total.
        /// </summary>
        public static DataTable GetSevenManLogSheet(DateTime Inicio, DateTime Final, int Pagina, Identidad iden)
        {
            // Total is a page count, not a row count: 41 matching rows give CEILING(41 / 20.0) =
            // 3. It uses the same operator and date filter as the outer query, and when nothing
            // matches no row carries it.
            SqlCommand cmd = new SqlCommand("SELECT l.Marca, o.desc_opc, l.observaciones, " +
                                            " (SELECT CAST(CEILING(COUNT(*) / 20.0) AS INT) FROM " + Tabla("Log_Sheet") + " WHERE id_oper = @IdUsuario AND Marca >= @Inicio AND Marca < @Final) AS Total " +
                                            " FROM " + Tabla("Log_Sheet") + " l LEFT JOIN " + Tabla("Opciones") + " o ON o.id_opc = l.id_opc " +
                                            " WHERE l.id_oper = @IdUsuario AND l.Marca >= @Inicio AND l.Marca < @Final " +
                                            " ORDER BY l.Marca DESC, l.id_log DESC OFFSET @Desde ROWS FETCH NEXT 20 ROWS ONLY");
            cmd.Parameters.Add("@IdUsuario", SqlDbType.Int).Value = iden.U;
            cmd.Parameters.Add("@Inicio", SqlDbType.DateTime).Value = Inicio.Date;
            // Moving Final to the next midnight and comparing with < includes the whole last day:
            // Inicio at 15:00 on day 3 and Final at 09:00 on day 5 select from 00:00 of day 3 up
            // to before 00:00 of day 6.
            cmd.Parameters.Add("@Final", SqlDbType.DateTime).Value = Final.Date.AddDays(1);
            // Pagina 1 skips 0 rows and Pagina 3 skips 40; Pagina 0 or below gives a negative
            // OFFSET, which SQL Server rejects with an error.
            cmd.Parameters.Add("@Desde", SqlDbType.Int).Value = (Pagina - 1) * 20;
            return Consultar(cmd);
        }

        public static DataTable GetSevenManIdiomas()
        {
            return Consultar(new SqlCommand("SELECT id_idio, codigo, descripcion FROM " + Tabla("Idiomas") + " ORDER BY id_idio"));
        }

        public static DataTable GetSevenManDatos(int IdJuego)
        {
            // Filters by id_juego, unlike GetDatos, which filters by id_modulo.
            SqlCommand cmd = new SqlCommand("SELECT id_datos, descripcion FROM " + Tabla("Datos") + " WHERE id_juego = @IdJuego ORDER BY descripcion");
            cmd.Parameters.Add("@IdJuego", SqlDbType.Int).Value = IdJuego;
            return Consultar(cmd);
        }

        public static DataTable GetSevenManJuegosDatos()
        {
            return Consultar(new SqlCommand("SELECT id_juego, descripcion FROM " + Tabla("Juegos") + " ORDER BY descripcion"));
        }

        public static string GetSevenManNombreEntidad()
        {
            // Rows[0] throws IndexOutOfRangeException when Entidad is empty; with several rows the
            // lowest id_entidad wins.
            return Consultar(new SqlCommand("SELECT TOP 1 nombre FROM " + Tabla("Entidad") + " ORDER BY id_entidad")).Rows[0]["nombre"].ToString();
        }

        public static DataTable GetOperadores()
        {
            return Consultar(new SqlCommand("SELECT id_oper, nombre, descripcion FROM " + Tabla("Operador") + " ORDER BY nombre"));
        }

        public static DataTable GetModulos()
        {
            return Consultar(new SqlCommand("SELECT id_modulo, desc_modulo FROM " + Tabla("Modulos") + " ORDER BY desc_modulo"));
        }

        /// <summary>
        /// id_modulo 0 ([Todos] in the select) gives every application; so do GetDatos and GetOpciones.
        /// </summary>
        public static DataTable GetAplicaciones(int id_modulo)
        {
            SqlCommand cmd = new SqlCommand("SELECT id_app, desc_app FROM " + Tabla("Aplicaciones") + " WHERE @IdModulo = 0 OR id_modulo = @IdModulo ORDER BY desc_app");
            cmd.Parameters.Add("@IdModulo", SqlDbType.Int).Value = id_modulo;
            return Consultar(cmd);
        }

        public static DataTable GetDatos(int id_modulo)
        {
            // Returns each data set's server and database name, ordered by base_datos.
            SqlCommand cmd = new SqlCommand("SELECT id_datos, base_datos, descripcion, servidor FROM " + Tabla("Datos") + " WHERE @IdModulo = 0 OR id_modulo = @IdModulo ORDER BY base_datos");
            cmd.Parameters.Add("@IdModulo", SqlDbType.Int).Value = id_modulo;
            return Consultar(cmd);
        }

        public static DataTable GetOpciones(int id_app)
        {
            // Filters on the application, not the module; 0 returns the options of every
            // application.
            SqlCommand cmd = new SqlCommand("SELECT id_opc, desc_opc FROM " + Tabla("Opciones") + " WHERE @IdApp = 0 OR id_app = @IdApp ORDER BY desc_opc");
            cmd.Parameters.Add("@IdApp", SqlDbType.Int).Value = id_app;
            return Consultar(cmd);
        }

        /// <summary>
        /// Log rows from fec_ini's day to fec_fin's day, newest first; each id left at 0 does not
        /// filter, and filtro is looked for inside the observations.
        /// </summary>
        public static DataSet GetBitacora(Bitacora elemento)
        {
            try
            {
                DataSet ds = new DataSet();
                SqlConnection Db = new SqlConnection(Configuracion.CONEXION_MAN());
                // Every join is LEFT, so rows whose operator, terminal, data set or option is
                // missing still appear with NULL names. However, the @IdApp and @IdModulo tests
                // read o.id_app and a.id_modulo, so a nonzero value drops rows whose option or
                // application did not join.
                SqlCommand cmd = new SqlCommand("SELECT l.Marca, op.nombre AS operador, t.nombre AS terminal, d.base_datos, o.desc_opc, l.observaciones " +
                                                " FROM " + Tabla("Log_Sheet") + " l " +
                                                " LEFT JOIN " + Tabla("Operador") + " op ON op.id_oper = l.id_oper " +
                                                " LEFT JOIN " + Tabla("Terminales") + " t ON t.id_terminal = l.id_terminal " +
                                                " LEFT JOIN " + Tabla("Datos") + " d ON d.id_datos = l.id_datos " +
                                                " LEFT JOIN " + Tabla("Opciones") + " o ON o.id_opc = l.id_opc " +
                                                " LEFT JOIN " + Tabla("Aplicaciones") + " a ON a.id_app = o.id_app " +
                                                " WHERE l.Marca >= @Inicio AND l.Marca < @Final AND l.observaciones LIKE @Filtro " +
                                                " AND (@IdOper = 0 OR l.id_oper = @IdOper) AND (@IdDatos = 0 OR l.id_datos = @IdDatos) " +
                                                " AND (@IdOpc = 0 OR l.id_opc = @IdOpc) AND (@IdApp = 0 OR o.id_app = @IdApp) " +
                                                " AND (@IdModulo = 0 OR a.id_modulo = @IdModulo) " +
                                                " ORDER BY l.Marca DESC, l.id_log DESC");
                cmd.Parameters.Add("@Inicio", SqlDbType.DateTime).Value = elemento.fec_ini.Date;
                cmd.Parameters.Add("@Final", SqlDbType.DateTime).Value = elemento.fec_fin.Date.AddDays(1);
                // The filter is wrapped in % for a contains match, and a null or empty filtro
                // gives %%, which matches any non-NULL text. Rows with NULL observaciones fail
                // LIKE even then, and % or _ typed in filtro act as wildcards. Size 257 leaves
                // room for the two % around 255 characters.
                cmd.Parameters.Add("@Filtro", SqlDbType.VarChar, 257).Value = "%" + elemento.filtro + "%";
                cmd.Parameters.Add("@IdOper", SqlDbType.Int).Value = elemento.id_oper;
                cmd.Parameters.Add("@IdDatos", SqlDbType.Int).Value = elemento.id_datos;
                cmd.Parameters.Add("@IdOpc", SqlDbType.Int).Value = elemento.id_opc;
                cmd.Parameters.Add("@IdApp", SqlDbType.Int).Value = elemento.id_app;
                cmd.Parameters.Add("@IdModulo", SqlDbType.Int).Value = elemento.id_modulo;
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = cmd;
                cmd.Connection = Db;
                Db.Open();
                // Fill on a DataSet adds one table, named Table by default, holding every matching
                // row unpaged.
                Da.Fill(ds);
                Db.Close();
                return ds;
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetManPapeles()
        {
            // ancho and largo come back as stored, with no unit conversion.
            return Consultar(new SqlCommand("SELECT id_papel, descripcion, ancho, largo FROM " + Tabla("Papeles") + " ORDER BY descripcion"));
        }
    }
}
