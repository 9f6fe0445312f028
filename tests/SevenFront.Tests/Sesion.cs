using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;
using FrontNegocio = Seven.Front.Business;
using SettingsNegocio = Seven.Front.Settings.Business;

// The tests share one MariaDB, started by database/start.sh, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SevenFront.Tests
{
    /// <summary>
    /// Signs in on both sides as the seed operator, as a page does: the management settings
    /// from the registry stand-in, the password, the data set, and the session cookies.
    /// Also the pieces every area's tests use (with `using static SevenFront.Tests.Sesion;`).
    /// </summary>
    public static class Sesion
    {
        public const string Usuario = "admin";
        public const string Password = "admin";
        public const int Datos = 1;
        public const string IP = "127.0.0.1";

        /// <summary>What a data-layer write returns when the operator lacks the option's permission.</summary>
        public const int Rechazado = -2147483647;

        public static readonly Random Azar = new Random();

        /// <summary>n random characters: a letter, then letters and digits that do not look alike.</summary>
        public static string Cod(int n)
        {
            const string letras = "ABCDEFGHJKLMNPQRSTUVWXYZ", signos = letras + "23456789";
            lock (Azar)
                return new string(Enumerable.Range(0, n).Select(i => i == 0 ? letras[Azar.Next(letras.Length)] : signos[Azar.Next(signos.Length)]).ToArray());
        }

        /// <summary>prefijo and eight hexadecimal capitals of a new Guid.</summary>
        public static string Unico(string prefijo)
        {
            return prefijo + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
        }

        /// <summary>The hotel date (the Front's), without its time.</summary>
        public static DateTime Hoy { get { return FrontNegocio.Logica.GetFechaHotelera(Front).Date; } }

        /// <summary>The first row whose column col reads valor (trailing blanks of CHAR columns aside), or null.</summary>
        public static DataRow Fila(DataTable dt, string col, object valor)
        {
            return dt.Rows.Cast<DataRow>().FirstOrDefault(r => r[col].ToString().TrimEnd() == valor.ToString());
        }

        public static readonly string Raiz = BuscarRaiz();
        private static readonly object Lock = new object();
        private static Seven.Front.Objects.Identidad _front;
        private static Seven.Front.Settings.Objects.Identidad _settings;

        private static string BuscarRaiz()
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "SevenFront.sln")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public static void CargarRegistro()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("SEVEN_REGISTRY")))
                Environment.SetEnvironmentVariable("SEVEN_REGISTRY", Path.Combine(Raiz, "database", ".data", "registry.json"));
        }

        /// <summary>The Front side's identity of the seed operator, signed in.</summary>
        public static Seven.Front.Objects.Identidad Front
        {
            get
            {
                lock (Lock)
                {
                    if (_front == null)
                        _front = EntrarFront(Usuario, Password);
                    return _front;
                }
            }
        }

        /// <summary>The Settings side's identity of the seed operator, signed in.</summary>
        public static Seven.Front.Settings.Objects.Identidad Settings
        {
            get
            {
                lock (Lock)
                {
                    if (_settings == null)
                        _settings = EntrarSettings(Usuario, Password);
                    return _settings;
                }
            }
        }

        public static Seven.Front.Objects.Identidad EntrarFront(string usuario, string password)
        {
            CargarRegistro();
            Assert.Equal(1, FrontNegocio.Seguridad.CargarConfiguracionManagement());
            int id = FrontNegocio.Seguridad.AutenticarUsuario(usuario, password);
            Assert.True(id > 0, "sign-in refused for " + usuario);
            Assert.True(FrontNegocio.Seguridad.AutorizarAccesoDatos(id, Datos));
            Assert.True(FrontNegocio.Seguridad.VerificarSesion(Cifrar(id), Cifrar(usuario), 1, Cifrar(Datos), Cifrar(IP)));
            return new Seven.Front.Objects.Identidad(id, usuario, Datos, IP);
        }

        public static Seven.Front.Settings.Objects.Identidad EntrarSettings(string usuario, string password)
        {
            CargarRegistro();
            Assert.Equal(1, SettingsNegocio.Seguridad.CargarConfiguracionManagement());
            int id = SettingsNegocio.Seguridad.AutenticarUsuario(usuario, password);
            Assert.True(id > 0, "sign-in refused for " + usuario);
            Assert.True(SettingsNegocio.Seguridad.AutorizarAccesoDatos(id, Datos));
            Assert.True(SettingsNegocio.Seguridad.VerificarSesion(Cifrar(id), Cifrar(usuario), 1, Cifrar(Datos), Cifrar(IP)));
            return new Seven.Front.Settings.Objects.Identidad(id, usuario, Datos, IP);
        }

        public static string Cifrar(object valor)
        {
            return Seven.Front.Settings.Globals.Enigma.Encriptar(valor.ToString());
        }
    }
}
