using Seven.Front.Settings.Objects;

namespace Seven.Front.Settings.Data
{
    /// <summary>
    /// Where the two databases are: the management database's settings, which
    /// Seguridad.CargarConfiguracionManagement loads, and each user's hotel database, which
    /// Seguridad.EstablecerConfiguracion keeps in that user's Cache (on the data set's server).
    /// </summary>
    public class Configuracion
    {
        public static string DB_USER_MAN = "";
        public static string DB_PASS_MAN = "";
        public static string SEVEN_MAN_DB = "";
        public static string DBMS = "";

        public static string CONEXION_MAN()
        {
            return "Data Source=" + DBMS + ";Initial Catalog=" + SEVEN_MAN_DB + ";User ID=" + DB_USER_MAN + ";Password=" + DB_PASS_MAN;
        }

        public static string CONEXION_MAIN(int usuario)
        {
            Cache C = MainCache.GetCache(usuario);
            return "Data Source=" + C.ODBC_IPM + ";Initial Catalog=" + C.SEVEN_IPM_DB + ";User ID=" + C.DB_USER_IPM + ";Password=" + C.DB_PASS_IPM;
        }
    }
}
