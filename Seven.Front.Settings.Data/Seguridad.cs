/*
 * Signs an operator in against the management database and prepares the per-operator Cache that
 * the data layer reads. CargarConfiguracionManagement runs first, because it fills
 * Configuracion.SEVEN_MAN_DB, which the other queries put into their SQL. AutenticarUsuario then
 * turns a name and password into id_oper, and AutorizarAccesoDatos checks that operator's right to
 * a data set and records the id in the Cache. EstablecerConfiguracion copies the chosen data set's
 * server, database and credentials into the Cache and reads the session time from that database.
 * PassED is the character transform shared by stored passwords, registry values and password
 * changes.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Microsoft.Win32;
using Seven.Front.Settings.Objects;
using Seven.Front.Settings.Globals;

namespace Seven.Front.Settings.Data
{
    /// <summary>
    /// The Settings twin of Seven.Front.Data.Seguridad: the same sign-in against the management
    /// database, filling the Settings Cache (the hotel database stands on the management server).
    /// </summary>
    public class Seguridad
    {
        /// <summary>
        /// Returns true for every terminal and IP; neither argument is read.
        /// </summary>
        public static Boolean AutorizarTerminal(string Terminal, string IP)
        {
            return true;
        }

        public static int AutenticarUsuario(string Usuario, string Pass)
        {
            try
            {
                DataTable Resultados = new DataTable();
                SqlConnection Conexion = new SqlConnection(Configuracion.CONEXION_MAN());
                // Only the name is matched in SQL; the password is compared in C# below.
                SqlCommand Comando = new SqlCommand(@"SELECT * FROM [" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Operador] WHERE nombre = @Usuario");
                Comando.Parameters.Add("@Usuario", System.Data.SqlDbType.VarChar, 30).Value = Usuario;
                SqlDataAdapter DataAdapter = new SqlDataAdapter();
                DataAdapter.SelectCommand = Comando;
                Comando.Connection = Conexion;
                Conexion.Open();
                DataAdapter.Fill(Resultados);
                Conexion.Close();

                // The stored password is compared with PassED of the typed one, both with trailing
                // spaces trimmed so column padding does not matter. The comparison is ordinal and
                // case-sensitive. An unknown name or a mismatch gives -1, and with duplicate names
                // only the first row returned counts.
                if (Resultados.Rows.Count > 0 && Resultados.Rows[0]["password"].ToString().TrimEnd(' ').Equals(PassED(Pass).TrimEnd(' ')))
                    return int.Parse(Resultados.Rows[0]["id_oper"].ToString());
                else
                    return -1;
            }
            catch
            {
                throw;
            }
        }

        public static Boolean AutorizarAccesoDatos(int Usuario, int Datos)
        {
            try
            {
                
                // The Cache is fetched before the query but only receives IdUsuario when access is
                // granted.
                Cache C = MainCache.GetCache(Usuario);
                DataTable Resultados = new DataTable();
                SqlConnection Conexion = new SqlConnection(Configuracion.CONEXION_MAN());
                SqlCommand Comando = new SqlCommand(@"SELECT COUNT(*) AS Total FROM [" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Acceso] WHERE id_datos = @IdDatos AND id_oper = @IdUsuario"); 
                Comando.Parameters.Add("@IdUsuario", System.Data.SqlDbType.Int).Value = Usuario;
                Comando.Parameters.Add("@IdDatos", System.Data.SqlDbType.Int).Value = Datos;
                SqlDataAdapter DataAdapter = new SqlDataAdapter();
                DataAdapter.SelectCommand = Comando;
                Comando.Connection = Conexion;
                Conexion.Open();
                DataAdapter.Fill(Resultados);
                Conexion.Close();

                // COUNT(*) returns exactly one row, so Rows[0] exists; any count above 0 grants
                // access.
                if (int.Parse(Resultados.Rows[0]["Total"].ToString()) > 0)
                {
                    C.IdUsuario = Usuario;
                    return true;
                }
                else
                    return false;
            }
            catch
            {
                throw;
            }
        }

        public static void CargarConfiguracionManagement()
        {
            try
            {
                // Reads the 32-bit registry view, so on 64-bit Windows the values come from the
                // WOW6432Node side of HKLM.
                RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                RegistryKey subKeyVal;

                String subKey = @"Software\NorviRa\SevenSuite\SqlServer";
                subKeyVal = key.OpenSubKey(subKey);
                // All four values, including the database and server names, go through PassED
                // before use.
                Configuracion.DB_USER_MAN = PassED(subKeyVal.GetValue("login").ToString());
                Configuracion.DB_PASS_MAN = PassED(subKeyVal.GetValue("password").ToString());
                Configuracion.SEVEN_MAN_DB = PassED(subKeyVal.GetValue("database").ToString());
                Configuracion.DBMS = PassED(subKeyVal.GetValue("servidor").ToString());

                // CargarConfiguracionWebMan opens CONEXION_MAN, so it comes after the four
                // settings are filled.
                CargarConfiguracionWebMan();
            }
            catch (Exception)
            {
                // Any failure above, including one inside CargarConfiguracionWebMan, reruns the
                // same reads through OpenRemoteBaseKey; an exception here is not caught and
                // reaches the caller.
                RegistryKey key = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, "");
                RegistryKey subKeyVal;

                String subKey = @"Software\NorviRa\SevenSuite\SqlServer";
                subKeyVal = key.OpenSubKey(subKey);
                Configuracion.DB_USER_MAN = PassED(subKeyVal.GetValue("login").ToString());
                Configuracion.DB_PASS_MAN = PassED(subKeyVal.GetValue("password").ToString());
                Configuracion.SEVEN_MAN_DB = PassED(subKeyVal.GetValue("database").ToString());
                Configuracion.DBMS = PassED(subKeyVal.GetValue("servidor").ToString());

                CargarConfiguracionWebMan();
            }
        }

        public static Boolean CargarConfiguracionWebMan()
        {
            DataTable Resultados = new DataTable();
            SqlConnection Conexion = new SqlConnection(Configuracion.CONEXION_MAN());
            // The table name has no database prefix, so WebConfig is looked up in the connection's
            // default database, and only the row with id 1 is read.
            SqlCommand Comando = new SqlCommand(@"SELECT Captcha FROM WebConfig WHERE IdConfigWeb = " + 1);
            SqlDataAdapter DataAdapter = new SqlDataAdapter();
            DataAdapter.SelectCommand = Comando;
            Comando.Connection = Conexion;
            Conexion.Open();
            DataAdapter.Fill(Resultados);
            Conexion.Close();

            // Any text other than True, including an empty one from NULL, turns CAPTCHA off; a bit
            // column's ToString gives True or False.
            if (Resultados.Rows[0]["Captcha"].ToString().Equals("True"))
                Memoria.CAPTCHA = true;
            else
                Memoria.CAPTCHA = false;

            return true;
        }

        public static int EstablecerConfiguracion(int IdUsuario, int IdDatos)
        {
            int Resultado = -1;
            Cache C = MainCache.GetCache(IdUsuario);

            DataTable Resultados = new DataTable();
            SqlConnection Conexion = new SqlConnection(Configuracion.CONEXION_MAN());
            SqlCommand Comando = new SqlCommand(@"SELECT * FROM [" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Datos] WHERE id_datos = @IdDatos");
            Comando.Parameters.Add("@IdDatos", System.Data.SqlDbType.Int).Value = IdDatos;
            SqlDataAdapter DataAdapter = new SqlDataAdapter();
            DataAdapter.SelectCommand = Comando;
            Comando.Connection = Conexion;
            Conexion.Open();
            DataAdapter.Fill(Resultados);
            Conexion.Close();

            // Rows[0] throws for an unknown id_datos before the try below, so that case reaches
            // the caller as an exception rather than -2.
            C.ODBC_IPM = Resultados.Rows[0]["servidor"].ToString().TrimEnd(' ');
            C.SEVEN_IPM_DB = Resultados.Rows[0]["base_datos"].ToString().TrimEnd(' ');
            C.DB_USER_IPM = Resultados.Rows[0]["login"].ToString().TrimEnd(' ');
            // Only the password goes through PassED; the server, database and login are stored as
            // read.
            C.DB_PASS_IPM = PassED(Resultados.Rows[0]["password"].ToString().TrimEnd(' '));
            C.IdDatosIPM = IdDatos;

            try
            {
                Resultados = new DataTable();
                // This second read uses CONEXION_MAIN for the operator and runs only after the
                // Cache holds the chosen data set's server and credentials. A failure to open or
                // read returns -2, while the Cache fields set above stay in place.
                Conexion = new SqlConnection(Configuracion.CONEXION_MAIN(IdUsuario));
                Comando = new SqlCommand(@"SELECT TOP 1 tiempo_sesion FROM HOTESWCO");
                DataAdapter = new SqlDataAdapter();
                DataAdapter.SelectCommand = Comando;
                Comando.Connection = Conexion;
                Conexion.Open();
                DataAdapter.Fill(Resultados);
                Conexion.Close();

                try
                {
                    // A missing row, a NULL, or a non-numeric tiempo_sesion falls back to 60.
                    C.tiempo_sesion = int.Parse(Resultados.Rows[0]["tiempo_sesion"].ToString());
                }
                catch (Exception)
                {
                    C.tiempo_sesion = 60;
                }
                

                // 1 means both reads succeeded; -2 means the data set's own database could not be
                // read.
                Resultado = 1;
            }
            catch (Exception)
            {
                Resultado = -2;
            }

            return Resultado;
        }

        public static int VerficarPermiso(int IdUsuario, int Permiso)
        {
            try
            {
                DataTable Resultados = new DataTable();
                SqlConnection Conexion = new SqlConnection(Configuracion.CONEXION_MAN());
                SqlCommand Comando = new SqlCommand(@"SELECT COUNT(*) AS Total FROM [" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Acceso_Opc] WHERE id_opc = @Permiso AND id_oper = @IdUsuario");
                Comando.Parameters.Add("@IdUsuario", System.Data.SqlDbType.Int).Value = IdUsuario;
                Comando.Parameters.Add("@Permiso", System.Data.SqlDbType.Int).Value = Permiso;
                SqlDataAdapter DataAdapter = new SqlDataAdapter();
                DataAdapter.SelectCommand = Comando;
                Comando.Connection = Conexion;
                Conexion.Open();
                DataAdapter.Fill(Resultados);
                Conexion.Close();

                // Returns 1 or 0 rather than a bool; any positive count of matching Acceso_Opc
                // rows grants the option.
                if (int.Parse(Resultados.Rows[0]["Total"].ToString()) > 0)
                    return 1;
                else
                    return 0;
            }
            catch
            {
                throw;
            }
        }

        public static void BorrarConfiguracion()
        {

        }

        /// <summary>
        /// XORs each character's code with 127, so applying it twice returns the input: code 65
        /// becomes 62, and 62 becomes 65 again. Codes above 127 also change but stay reversible,
        /// and a null Pass throws at Length.
        /// </summary>
        public static string PassED(string Pass)
        {
            string salida = "";

            for (int i = 0; i < Pass.Length; i++)
            {
                salida += ((char)(Pass.Substring(i, 1)[0] ^ 127)).ToString();
            }
                

            return salida;
        }

        public static int CambiarPassUsuario(string Usuario, string Pass, Identidad iden)
        {
            try
            {
                SqlConnection Conexion = new SqlConnection(Configuracion.CONEXION_MAN());
                // Both the name and the password of operator iden.U are overwritten, so the caller
                // must pass the current name to keep it. The password is stored in the PassED form
                // that AutenticarUsuario compares against.
                SqlCommand Comando = new SqlCommand(@"UPDATE [" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Operador] SET nombre = @Usuario, password = @Pass WHERE id_oper = @IdUsuario");
                Comando.Parameters.Add("@Usuario", System.Data.SqlDbType.VarChar, 30).Value = Usuario;
                Comando.Parameters.Add("@Pass", System.Data.SqlDbType.VarChar, 31).Value = PassED(Pass);
                Comando.Parameters.Add("@IdUsuario", System.Data.SqlDbType.Int).Value = iden.U;
                Comando.Connection = Conexion;
                Conexion.Open();
                Comando.ExecuteNonQuery();
                Conexion.Close();

                // Returns 1 whenever the statement runs, even if no row has that id.
                return 1;
            }
            catch
            {
                throw;
            }
        }
    }
}
