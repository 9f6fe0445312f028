/*
 * Wraps the data layer's security operations for the business tier: login, session checks from
 * encrypted cookie values, permission and data-access checks, configuration loading and password
 * changes. A session check decrypts the cookie values with Enigma and stores the user's IP and
 * name in that user's MainCache entry. It then calls AutorizarPermisoUsuario, which consults
 * VerficarPermiso and EstablecerConfiguracion in AccesDatos.Seguridad. Only VerificarSesion and
 * CargarConfiguracionManagement turn failures into false or -1; elsewhere exceptions reach the
 * caller.
 */
using System;
using Seven.Front.Objects;
using Seven.Front.Data;
using Seven.Front.Settings.Globals;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Reflection;
using AccesDatos = Seven.Front.Data;

namespace Seven.Front.Business
{
    public class Seguridad
    {
        public static DateTime TiempoSesion(Identidad iden)
        {
            Cache Cache = MainCache.GetCache(iden.U);           
            DateTime dt = DateTime.Now;
            // The session length has a floor of 15 minutes. A cached tiempo_sesion of 10 gives now
            // plus 15 minutes, and one of 30 gives now plus 30.
            return dt.AddMinutes(Cache.tiempo_sesion < 15 ? 15 : Cache.tiempo_sesion);
        }
        public static int AutenticarUsuario(string Usuario, string Pass)
        {
            return AccesDatos.Seguridad.AutenticarUsuario(Usuario, Pass);
        }
        public static bool VerificarSesion(string CK_Usuario, string CK_Nombre, int Permiso, string CK_Datos, string CK_IP)
        {
            try
            {
                // Any decryption or parse failure lands in the catch and is reported as an invalid
                // session rather than as an exception.
                int usr = Int32.Parse(Enigma.Desencriptar(CK_Usuario));
                int dat = Int32.Parse(Enigma.Desencriptar(CK_Datos));
                // The cache entry is updated before authorization, so the IP and name are written
                // even when the permission check then fails.
                Cache Cache = MainCache.GetCache(usr);
                Cache.IdUsuario = usr;
                Cache.UsrIP = Enigma.Desencriptar(CK_IP);
                Cache.Nombre = Enigma.Desencriptar(CK_Nombre);
                return AutorizarPermisoUsuario(usr, Permiso, dat);
            }
            catch
            {
                return false;
            }            
        }
        public static bool AutorizarPermisoUsuario(int Usuario, int Permiso, int Datos)
        {
            // Permission 1 skips VerficarPermiso and only needs EstablecerConfiguracion to return
            // exactly 1. Any other permission needs both calls to return 1, with the permission
            // checked first so no configuration is set for a user lacking it.
            if (Permiso == 1)
            {
                if (AccesDatos.Seguridad.EstablecerConfiguracion(Usuario, Datos) == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (AccesDatos.Seguridad.VerficarPermiso(Usuario, Permiso) == 1)
                {
                    if (AccesDatos.Seguridad.EstablecerConfiguracion(Usuario, Datos) == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }            
        }
        public static bool AutorizarAccesoDatos(int Usuario, int Datos)
        {
            return AccesDatos.Seguridad.AutorizarAccesoDatos(Usuario, Datos);
        }
        public static bool AutorizarTerminal(string Terminal, string IP)
        {
            return AccesDatos.Seguridad.AutorizarTerminal(Terminal,IP);
        }
        public static string PassED(string Pass)
        {
            return AccesDatos.Seguridad.PassED(Pass);
        }
        public static int CargarConfiguracionManagement()
        {
            try
            {
                AccesDatos.Seguridad.CargarConfiguracionManagement();
                return 1;
            }
            catch (Exception ex)
            {
                // The failure is recorded three ways: the message goes to Memoria.Error, a trace
                // entry goes through LogGenie with priority 16, and a database record is built
                // below.
                Memoria.Error = ex.Message;
                string _MethodName = MethodBase.GetCurrentMethod().Name;
                string Mensaje = string.Format(MssgTrace.Trace_Message_Error, _MethodName, ex);
                LogGenie.ErrorLogSave(ex.Message, 16, Mensaje, TraceEventType.Error);

                // A failure while writing the database record is swallowed, so the caller still
                // receives -1 rather than the logging exception.
                try
                {
                    Excepcion Error = new Excepcion();
                    Error.EventID = 0;
                    Error.Priority = 16;
                    Error.Severity = TraceEventType.Error;
                    Error.Title = ex.Message;
                    Error.Timestamp = DateTime.Now;
                    Error.MachineName = System.Environment.MachineName;
                    Error.AppDomainName = System.Environment.UserDomainName;
                    Error.ProcessID = string.Empty;
                    Error.ProcessName = System.Environment.CommandLine;
                    Error.ThreadName = string.Empty;
                    Error.Message = ex.ToString();
                    Logica _Validador = new Logica();
                    _Validador.DataBaseLogError(Error);
                }
                catch { }

                return -1;
            }

        }
        public static int EstablecerConfiguracion(int IdUsuario, int IdDatos)
        {
            return AccesDatos.Seguridad.EstablecerConfiguracion(IdUsuario,IdDatos);
        }
        public static void BorrarConfiguracion()
        {
            AccesDatos.Seguridad.BorrarConfiguracion();
        }
        public static int ObtenerCookieIdUsuario(string CK_Usuario)
        {
            // Unlike VerificarSesion, a bad or unreadable cookie value throws here instead of
            // returning a result.
            return Int32.Parse(Enigma.Desencriptar(CK_Usuario));
        }
        public static int CambiarPassword(string Usuario, string Password, Identidad iden)
        {
            // The bare throw passes any exception on to the caller with its original stack trace.
            try
            {
                return AccesDatos.Seguridad.CambiarPassUsuario(Usuario, Password, iden);
            }
            catch
            {
                throw;
            }
        }
        public static int VerficarPermiso(int IdUsuario, int Permiso)
        {
            // As in CambiarPassword, exceptions from the data layer are rethrown unchanged.
            try
            {
                return AccesDatos.Seguridad.VerficarPermiso(IdUsuario, Permiso);
            }
            catch
            {
                throw;
            }
        }
    }
}
