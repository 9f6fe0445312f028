/*
 * Signs in through the Front and Settings Seguridad classes side by side and checks that both give
 * the same answers. Configuration lives in static state: CargarConfiguracionManagement reads the
 * registry named by SEVEN_REGISTRY and is called before authenticating, and
 * EstablecerConfiguracion fills a MainCache entry keyed by operator id that later calls read.
 * Tests that change shared state (the variable, a cache entry, a password) put it back so later
 * tests still work.
 */
using System;
using Xunit;
using FrontNegocio = Seven.Front.Business;
using SettingsNegocio = Seven.Front.Settings.Business;

namespace SevenFront.Tests
{
    /// <summary>
    /// Signing in on both sides through the Business Seguridad, as the pages do.
    /// </summary>
    public class SeguridadTests
    {
        [Fact]
        public void CargarConfiguracionManagement_LeeElRegistroYFallaSinEl()
        {
            Sesion.CargarRegistro();
            // Once the registry is loaded, both layers return 1 and set the management database
            // name.
            Assert.Equal(1, FrontNegocio.Seguridad.CargarConfiguracionManagement());
            Assert.Equal(1, SettingsNegocio.Seguridad.CargarConfiguracionManagement());
            Assert.Equal("seven_man", Seven.Front.Data.Configuracion.SEVEN_MAN_DB);
            Assert.Equal("seven_man", Seven.Front.Settings.Data.Configuracion.SEVEN_MAN_DB);

            string registro = Environment.GetEnvironmentVariable("SEVEN_REGISTRY");
            // Points the variable at a file that does not exist, so loading returns -1.
            Environment.SetEnvironmentVariable("SEVEN_REGISTRY", registro + ".falta");
            try
            {
                Assert.Equal(-1, SettingsNegocio.Seguridad.CargarConfiguracionManagement());
            }
            finally
            {
                // Restores the variable and reloads, because every later test relies on this
                // shared configuration.
                Environment.SetEnvironmentVariable("SEVEN_REGISTRY", registro);
                SettingsNegocio.Seguridad.CargarConfiguracionManagement();
            }
        }

        [Fact]
        public void AutenticarUsuario_ClaveCorrectaDaElOperadorYErroneaMenosUno()
        {
            Sesion.CargarRegistro();
            FrontNegocio.Seguridad.CargarConfiguracionManagement();
            SettingsNegocio.Seguridad.CargarConfiguracionManagement();
            // The same credentials give the same operator id on both sides; a wrong password or an
            // unknown user gives -1.
            int id = FrontNegocio.Seguridad.AutenticarUsuario(Sesion.Usuario, Sesion.Password);
            Assert.True(id > 0);
            Assert.Equal(id, SettingsNegocio.Seguridad.AutenticarUsuario(Sesion.Usuario, Sesion.Password));
            Assert.Equal(-1, FrontNegocio.Seguridad.AutenticarUsuario(Sesion.Usuario, "otra"));
            Assert.Equal(-1, SettingsNegocio.Seguridad.AutenticarUsuario(Sesion.Usuario, "otra"));
            Assert.Equal(-1, FrontNegocio.Seguridad.AutenticarUsuario("nadie", "otra"));
            Assert.Equal(-1, SettingsNegocio.Seguridad.AutenticarUsuario("nadie", "otra"));
        }

        [Fact]
        public void AutorizarAccesoDatos_SoloLosJuegosDeDatosDelOperador()
        {
            int id = Sesion.Front.U;
            // The operator holds data set 1 only.
            Assert.True(FrontNegocio.Seguridad.AutorizarAccesoDatos(id, 1));
            Assert.False(FrontNegocio.Seguridad.AutorizarAccesoDatos(id, 2));
            Assert.True(SettingsNegocio.Seguridad.AutorizarAccesoDatos(Sesion.Settings.U, 1));
            Assert.False(SettingsNegocio.Seguridad.AutorizarAccesoDatos(Sesion.Settings.U, 2));
        }

        [Fact]
        public void AutorizarPermisoUsuario_ConcedeYRechazaPorOpcion()
        {
            var sin = Sesion.EntrarSettings("sinpermiso", "sinpermiso");
            // 101009 and 101022 are the options checked on each side; sinpermiso is refused both.
            Assert.True(FrontNegocio.Seguridad.AutorizarPermisoUsuario(Sesion.Front.U, 101009, 1));
            Assert.False(FrontNegocio.Seguridad.AutorizarPermisoUsuario(sin.U, 101009, 1));
            Assert.True(SettingsNegocio.Seguridad.AutorizarPermisoUsuario(Sesion.Settings.U, 101022, 1));
            Assert.False(SettingsNegocio.Seguridad.AutorizarPermisoUsuario(sin.U, 101022, 1));
            // Permission 1 only needs the data set to be configured.
            Assert.True(SettingsNegocio.Seguridad.AutorizarPermisoUsuario(sin.U, 1, 1));
        }

        [Fact]
        public void EstablecerConfiguracion_LlenaLaCacheYAlcanzaLaBaseDelHotel()
        {
            var front = Sesion.Front;
            var settings = Sesion.Settings;
            // Returns 1 and fills each side's cache for the operator id with the hotel database
            // name.
            Assert.Equal(1, SettingsNegocio.Seguridad.EstablecerConfiguracion(settings.U, 1));
            Assert.Equal("seven_hotel", Seven.Front.Objects.MainCache.GetCache(front.U).SEVEN_MAIN_DB);
            Assert.Equal("seven_hotel", Seven.Front.Settings.Objects.MainCache.GetCache(settings.U).SEVEN_IPM_DB);
            // The ODBC string starts with the host address, and both sides build the same string.
            Assert.StartsWith("127.0.0.1", SettingsNegocio.Logica.GetSevenIPMODBC(settings));
            Assert.Equal(FrontNegocio.Logica.GetSevenIPMODBC(front), SettingsNegocio.Logica.GetSevenIPMODBC(settings));
            // GetInfo runs the SQL text as given against the hotel database.
            Assert.Equal("Hotel Seven", FrontNegocio.Logica.GetInfo("SELECT NombreEmpresa FROM HOTEWCON", front).Rows[0][0]);
            Assert.Equal("Hotel Seven", SettingsNegocio.Logica.GetInfo("SELECT NombreEmpresa FROM HOTEWCON", settings).Rows[0][0]);
            // A data set that does not exist throws rather than returning an error code.
            Assert.Throws<IndexOutOfRangeException>(() => SettingsNegocio.Seguridad.EstablecerConfiguracion(settings.U, 99));
        }

        [Fact]
        public void VerificarSesion_CookiesCifradasConEnigma()
        {
            int id = Sesion.Front.U;
            // Each cookie value (user id, name, data set and IP) is encrypted with Sesion.Cifrar.
            string usuario = Sesion.Cifrar(id), nombre = Sesion.Cifrar("admin"), datos = Sesion.Cifrar(1), ip = Sesion.Cifrar("127.0.0.1");
            Assert.True(FrontNegocio.Seguridad.VerificarSesion(usuario, nombre, 101009, datos, ip));
            Assert.True(SettingsNegocio.Seguridad.VerificarSesion(Sesion.Cifrar(Sesion.Settings.U), nombre, 101022, datos, ip));
            // A successful check stores the IP in the user's cache.
            Assert.Equal("127.0.0.1", Seven.Front.Objects.MainCache.GetCache(id).UsrIP);
            Assert.False(FrontNegocio.Seguridad.VerificarSesion("no es una cookie", nombre, 101009, datos, ip));
            // A data set the user does not hold fails even with a valid user cookie.
            Assert.False(SettingsNegocio.Seguridad.VerificarSesion(usuario, nombre, 101022, Sesion.Cifrar(2), ip));
            // Decrypts the user cookie back to the operator id.
            Assert.Equal(id, SettingsNegocio.Seguridad.ObtenerCookieIdUsuario(usuario));
        }

        [Fact]
        public void TiempoSesion_ElDeLaBaseYNuncaMenosDeQuinceMinutos()
        {
            var front = Sesion.Front;
            var settings = Sesion.Settings;
            DateTime antes = DateTime.Now;
            // Returns an expiry time of now plus the 60 minutes set in the database, so it must
            // fall between the times taken before and after the call.
            Assert.InRange(FrontNegocio.Seguridad.TiempoSesion(front), antes.AddMinutes(60), DateTime.Now.AddMinutes(60));
            Assert.InRange(SettingsNegocio.Seguridad.TiempoSesion(settings), antes.AddMinutes(60), DateTime.Now.AddMinutes(60));
            // A cache entry for an id that no operator has, set to 5 minutes, shows that any time
            // below 15 minutes is raised to 15.
            var cache = Seven.Front.Settings.Objects.MainCache.GetCache(-5);
            cache.tiempo_sesion = 5;
            antes = DateTime.Now;
            Assert.InRange(SettingsNegocio.Seguridad.TiempoSesion(new Seven.Front.Settings.Objects.Identidad(-5, "", 1, "")), antes.AddMinutes(15), DateTime.Now.AddMinutes(15));
        }

        [Fact]
        public void CambiarPassword_LuegoEntraConLaNueva()
        {
            var front = Sesion.EntrarFront("sinpermiso", "sinpermiso");
            var settings = Sesion.EntrarSettings("sinpermiso", "sinpermiso");
            try
            {
                // The change is made through an identity built for the same operator id.
                Assert.Equal(1, FrontNegocio.Seguridad.CambiarPassword("sinpermiso", "nueva1", new Seven.Front.Objects.Identidad(front.U, "sinpermiso", 1, "")));
                Assert.Equal(-1, FrontNegocio.Seguridad.AutenticarUsuario("sinpermiso", "sinpermiso"));
                Assert.Equal(front.U, FrontNegocio.Seguridad.AutenticarUsuario("sinpermiso", "nueva1"));
                Assert.Equal(1, SettingsNegocio.Seguridad.CambiarPassword("sinpermiso", "nueva2", settings));
                Assert.Equal(settings.U, SettingsNegocio.Seguridad.AutenticarUsuario("sinpermiso", "nueva2"));
            }
            finally
            {
                // Sets the password back through the Settings side, so other tests can still sign
                // in as sinpermiso.
                SettingsNegocio.Seguridad.CambiarPassword("sinpermiso", "sinpermiso", settings);
            }
        }
    }
}
