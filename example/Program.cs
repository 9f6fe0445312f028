using System;
using System.IO;
using Seven.Front.Settings.Globals;
using FrontNegocio = Seven.Front.Business;
using SettingsNegocio = Seven.Front.Settings.Business;

// The README's example: plays the pages' caller against the database that database/start.sh
// started. It signs in on both sides as the seed operator and prints what a page would show.
class Program
{
    static void Main()
    {
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("SEVEN_REGISTRY")))
            Environment.SetEnvironmentVariable("SEVEN_REGISTRY", Path.Combine("database", ".data", "registry.json"));
        string usuario = "admin", ip = "127.0.0.1";
        int datos = 1;

        // Front side: the login page, then a page behind option 101009 (flights).
        FrontNegocio.Seguridad.CargarConfiguracionManagement();
        int id = FrontNegocio.Seguridad.AutenticarUsuario(usuario, "admin");
        Console.WriteLine("Front: operator " + usuario + " signed in as " + id + ", data set " + datos + ": " + FrontNegocio.Seguridad.AutorizarAccesoDatos(id, datos));
        Console.WriteLine("Front: permission 101009: " + FrontNegocio.Seguridad.VerificarSesion(Enigma.Encriptar(id.ToString()), Enigma.Encriptar(usuario), 101009, Enigma.Encriptar(datos.ToString()), Enigma.Encriptar(ip)));
        var front = new Seven.Front.Objects.Identidad(id, usuario, datos, ip);
        Console.WriteLine("Front: hotel date " + FrontNegocio.Logica.GetFechaHotelera(front).ToString("yyyy-MM-dd"));
        Console.WriteLine("Front: " + FrontNegocio.HTMLSelects.JuegosDatos());

        // Settings side: the same sign-in, then a page behind option 101022 (companies).
        SettingsNegocio.Seguridad.CargarConfiguracionManagement();
        id = SettingsNegocio.Seguridad.AutenticarUsuario(usuario, "admin");
        Console.WriteLine("Settings: operator " + usuario + " signed in as " + id + ", data set " + datos + ": " + SettingsNegocio.Seguridad.AutorizarAccesoDatos(id, datos));
        Console.WriteLine("Settings: permission 101022: " + SettingsNegocio.Seguridad.VerificarSesion(Enigma.Encriptar(id.ToString()), Enigma.Encriptar(usuario), 101022, Enigma.Encriptar(datos.ToString()), Enigma.Encriptar(ip)));
        var settings = new Seven.Front.Settings.Objects.Identidad(id, usuario, datos, ip);
        Console.WriteLine("Settings: hotel date " + SettingsNegocio.Logica.GetFechaHotelera(settings).ToString("yyyy-MM-dd"));
        Console.WriteLine("Settings: " + SettingsNegocio.HTMLSelects.EXT_SevenManIdiomas("", 2, 180));
    }
}
