/*
 * Checks sessions and permissions and passes most security calls through to Data.Seguridad.
 * VerificarSesion reads the operator, data set, name and IP from the CK_ values through
 * Globals.Enigma.Desencriptar and stores the operator, name and IP in that operator's cache entry.
 * It then asks AutorizarPermisoUsuario, which calls Data.Seguridad.EstablecerConfiguracion for the
 * operator and data set once the permission passes. TiempoSesion reads the same cache entry.
 * CargarConfiguracionManagement logs a failure and reports it as -1 instead of throwing.
 */
using System;
using Seven.Front.Settings.Objects;

namespace Seven.Front.Settings.Business
{
    public class Seguridad
    {
        static public DateTime TiempoSesion(Identidad iden)
        {
            Cache historial = MainCache.GetCache(iden.U);
            DateTime rst = DateTime.Now;

            // tiempo_sesion is taken as minutes with a floor of 15: a value of 5 gives now plus 15
            // minutes, and 30 gives now plus 30.
            return rst.AddMinutes((historial.tiempo_sesion < 15) ? 15 : historial.tiempo_sesion);
        }

        static public int AutenticarUsuario(string Usuario, string Pass)
        {
            return Data.Seguridad.AutenticarUsuario(Usuario, Pass);
        }
        static public bool VerificarSesion(string CK_Usuario, string CK_Nombre, int Permiso, string CK_Datos, string CK_IP)
        {
            try
            {
                // Any exception here, such as a value that fails in Desencriptar or in int.Parse,
                // lands in the catch and denies the session.
                int Usuario = int.Parse(Globals.Enigma.Desencriptar(CK_Usuario));
                int Datos = int.Parse(Globals.Enigma.Desencriptar(CK_Datos));

                // The cache entry is updated before the permission check, so it keeps these values
                // even when authorization then fails.
                Cache historial = MainCache.GetCache(Usuario);
                historial.IdUsuario = Usuario;
                historial.UsrIP = Globals.Enigma.Desencriptar(CK_IP);
                historial.Nombre = Globals.Enigma.Desencriptar(CK_Nombre);

                return AutorizarPermisoUsuario(Usuario, Permiso, Datos);
            }
            catch
            {
                return false;
            }
        }
        static public bool AutorizarPermisoUsuario(int Usuario, int Permiso, int Datos)
        {
            // Permiso 1 skips VerficarPermiso; any other permission needs VerficarPermiso to
            // return 1. Either way, access is granted only when EstablecerConfiguracion also
            // returns 1, and it is called only after the permission passes.
            if (Permiso == 1)
            {
                if (Data.Seguridad.EstablecerConfiguracion(Usuario, Datos) == 1)
                    return true;

                return false;
            }
            if (Data.Seguridad.VerficarPermiso(Usuario, Permiso) == 1)
            {
                if (Data.Seguridad.EstablecerConfiguracion(Usuario, Datos) == 1)
                    return true;

                return false;
            }
            return false;
        }
        static public bool AutorizarAccesoDatos(int Usuario, int Datos)
        {
            return Data.Seguridad.AutorizarAccesoDatos(Usuario, Datos);
        }

        static public bool AutorizarTerminal(string Terminal, string IP)
        {
            return Data.Seguridad.AutorizarTerminal(Terminal, IP);
        }

        static public string PassED(string Pass)
        {
            return Data.Seguridad.PassED(Pass);
        }

        static public int CargarConfiguracionManagement()
        {
            try
            {
                // Returns 1 only when the data call completes without throwing.
                Data.Seguridad.CargarConfiguracionManagement();
                return 1;
            }
            catch (Exception err)
            {
                // The message is kept in Globals.Memoria.Error and written to the trace log with
                // priority 16 before the database log is tried.
                Globals.Memoria.Error = err.Message;
                string MethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                string mensaje = String.Format(Globals.MssgTrace.Trace_Message_Error, MethodName, err);
                Globals.LogGenie.ErrorLogSave(err.Message, 16, mensaje, System.Diagnostics.TraceEventType.Error);

                // Inserando las excepciones a la BD
                try
                {
                    Globals.Excepcion exc = new Globals.Excepcion()
                    {
                        EventID = 0,
                        Priority = 16,
                        Severity = System.Diagnostics.TraceEventType.Error,
                        Title = err.Message,
                        Timestamp = DateTime.Now,
                        MachineName = Environment.MachineName,
                        AppDomainName = Environment.UserDomainName,
                        ProcessID = string.Empty,
                        ProcessName = Environment.CommandLine,
                        ThreadName = string.Empty,
                        Message = err.ToString()
                    };

                    // A failure while writing the exception to the database is swallowed, so the
                    // method still returns -1 rather than throwing.
                    Logica lg = new Logica();
                    lg.DataBaseLogError(exc);
                }
                catch { }

                return -1;
            }
        }
        static public int EstablecerConfiguracion(int IdUsuario, int IdDatos)
        {
            return Data.Seguridad.EstablecerConfiguracion(IdUsuario, IdDatos);
        }
        static public void BorrarConfiguracion()
        {
            Data.Seguridad.BorrarConfiguracion();
        }

        static public int ObtenerCookieIdUsuario(string CK_Usuario)
        {
            // Unlike VerificarSesion, a value that fails to decrypt or parse throws here instead
            // of giving a default.
            return int.Parse(Globals.Enigma.Desencriptar(CK_Usuario));
        }

        static public int CambiarPassword(string Usuario, string Password, Identidad iden)
        {
            int resultado;

            try
            {
                // Exceptions from the data call reach the caller unchanged, and resultado is
                // whatever Data.Seguridad.CambiarPassUsuario returns.
                resultado = Data.Seguridad.CambiarPassUsuario(Usuario, Password, iden);
            }
            catch
            {
                throw;
            }

            return resultado;
        }
    }
}
