/*
 * Integration tests for management catalogs, the general, front and per-user configuration, menus,
 * printers and the log sheet, run against the database through both the Front and Settings
 * Business layers. The usings alias these as FrontNegocio/SettingsNegocio and
 * FrontObj/SettingsObj, and Sesion is imported statically for sessions, Unico, Azar and Rechazado.
 * Tests insert rows with unique suffixes so runs don't collide. Shared configuration is changed
 * inside try and restored in finally. Calls made by the sinpermiso operator are expected to give
 * Rechazado and leave the stored data unchanged. Insertar, UltimoLog and SeccionesDelMenuTactil
 * are shared helpers.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;
using FrontNegocio = Seven.Front.Business;
using SettingsNegocio = Seven.Front.Settings.Business;
using FrontObj = Seven.Front.Objects;
using SettingsObj = Seven.Front.Settings.Objects;
using static SevenFront.Tests.Sesion;

namespace SevenFront.Tests
{
    /// <summary>
    /// Area M: management catalogs, general/front/user configuration, menus and printers, through
    /// both sides' Business layer. Catalogs the project only reads (management currencies, papers,
    /// accounts) are put in with Logica.GetInfo.
    /// </summary>
    public class ManagementTests
    {
        /// <summary>Runs an INSERT on the hotel connection (which reaches seven_man too) and gives its id.</summary>
        static int Insertar(string sql)
        {
            // MySQL's LAST_INSERT_ID is kept per connection, so it is selected in the same call as
            // the INSERT. The first cell of the first row is then parsed into the id.
            return int.Parse(FrontNegocio.Logica.GetInfo(sql + "; SELECT LAST_INSERT_ID() AS id", Sesion.Front).Rows[0][0].ToString());
        }

        /// <summary>The touch menu of op != 0: each section its own anchor and its closed label, no button numbered -1.</summary>
        static void SeccionesDelMenuTactil(DataTable tactil)
        {
            // Rows with nivel "1" are the sections, and their descripcion holds the anchor markup.
            var secciones = tactil.Rows.Cast<DataRow>().Where(r => r["nivel"].ToString() == "1").Select(r => r["descripcion"].ToString()).ToList();
            Assert.True(secciones.Count > 1);
            // The text before "\"><table>" is each section's opening anchor. Keeping as many
            // distinct anchors as sections means no two sections share one.
            Assert.Equal(secciones.Count, secciones.Select(x => x.Substring(0, x.IndexOf("\"><table>"))).Distinct().Count());
            Assert.All(secciones, x => Assert.EndsWith("</td></tr></table></a></li>", x));
            Assert.DoesNotContain(tactil.Rows.Cast<DataRow>(), r => r["descripcion"].ToString().Contains("id=\"-1\""));
        }

        static DataRow UltimoLog(string texto)
        {
            // The filter is for today with the given text. With a unique text, the first row is
            // the entry written by the step just before.
            var b = new FrontObj.Bitacora(0, DateTime.Today, DateTime.Today, texto, 0, 0, 0, 0);
            return FrontNegocio.Logica.GetBitacora(b).Tables[0].Rows[0];
        }

        [Fact]
        public void MonedasDeGestion_ComboEtiquetaYUltimaTasaVigente()
        {
            // Three characters of a unique string give a currency code that is unlikely to exist
            // already.
            string cod = Unico("").Substring(0, 3);
            int id = Insertar("INSERT INTO seven_man.Monedas (cod_mone, desc_mone) VALUES ('" + cod + "', 'Moneda " + cod + "')");
            // There are three rates: 30.5 from ten days ago, 36.25 from yesterday and 99 dated
            // five days ahead. The latest one not in the future is 36.25, which both sides must
            // return.
            FrontNegocio.Logica.GetInfo("INSERT INTO seven_man.Tasas_Monedas VALUES (" + id + ", NOW() - INTERVAL 10 DAY, 30.5), (" + id + ", NOW() - INTERVAL 1 DAY, 36.25), (" + id + ", NOW() + INTERVAL 5 DAY, 99); SELECT 1", Sesion.Front);

            Assert.Equal(36.25f, FrontNegocio.Logica.GetTasaMoneda(id));
            Assert.Equal(36.25f, SettingsNegocio.Logica.GetTasaMoneda(id));
            // The label is built as "code - description".
            Assert.Equal(cod + " - Moneda " + cod, SettingsNegocio.Logica.GetMoneda(id));
            // The currency combo marks the new id as SELECTED.
            Assert.Contains("<option value=\"" + id + "\" SELECTED >", FrontNegocio.HTMLSelects.EXT_SevenManMoneda("", id));
            Assert.Contains(SettingsNegocio.Logica.GetComboSevenManMonedas().Rows.Cast<DataRow>(), r => r["cod_mone"].ToString() == cod);
        }

        [Fact]
        public void CatalogosDeEntrada_IdiomasJuegosDatosYEntidad()
        {
            // Both sides build the language select named cbIdioma with id 2 and width 180, and the
            // list must include en-US.
            foreach (string html in new[] { FrontNegocio.HTMLSelects.EXT_SevenManIdiomas("", 2, 180), SettingsNegocio.HTMLSelects.EXT_SevenManIdiomas("", 2, 180) })
            {
                Assert.StartsWith("<select name=\"cbIdioma\"", html);
                Assert.Contains("en-US - English", html);
            }
            Assert.Contains("Hoteles", FrontNegocio.HTMLSelects.JuegosDatos());
            Assert.Contains("cbJuegos", SettingsNegocio.HTMLSelects.JuegosDatos());
            Assert.Contains("Hotel Seven", SettingsNegocio.HTMLSelects.Datos(1));
            // Data set 99 holds no hotel, so the hotel from set 1 must not be listed.
            Assert.DoesNotContain("Hotel Seven", FrontNegocio.HTMLSelects.Datos(99));
            Assert.Equal("Grupo Seven", FrontNegocio.Logica.GetConfigEmpresa());
            Assert.Equal("Grupo Seven", SettingsNegocio.Logica.GetConfigEmpresa());
        }

        [Fact]
        public void OperadoresDelFront_ActivosTodosYLosDelJuegoDeDatos()
        {
            var f = Sesion.Front;
            string nombre = "inactivo" + Unico("");
            // The operator is inserted with activo 0, to tell the active-only lists apart from the
            // full ones.
            int id = Insertar("INSERT INTO seven_man.Operador (nombre, password, descripcion, activo) VALUES ('" + nombre + "', '', 'Baja', 0)");

            // OperadoresCombo leaves the inactive operator out, while OperadoresComboAll and
            // Operadores list it as "name - description".
            Assert.DoesNotContain("value=\"" + id + "\"", FrontNegocio.HTMLSelects.OperadoresCombo("", 0, 200, f));
            Assert.Contains(nombre + " - Baja", FrontNegocio.HTMLSelects.OperadoresComboAll("", 0, 200, f));
            Assert.Contains(nombre + " - Baja", FrontNegocio.HTMLSelects.Operadores("", 0, "Log", 200));
            // The front users list shows sinpermiso but not the new inactive operator.
            string usuarios = FrontNegocio.HTMLSelects.UsuariosFront("", 0, "Ini", f);
            Assert.Contains(">sinpermiso </option>", usuarios);
            Assert.DoesNotContain(nombre, usuarios);
            Assert.Equal("admin", FrontNegocio.Logica.GetNombreOperador(f).Rows[0]["nombre"]);
        }

        [Fact]
        public void ConfiguracionGeneral_CaptchaConPermisoYLecturas()
        {
            var f = Sesion.Front;
            var s = Sesion.Settings;
            try
            {
                // A successful save returns 1, and the new Captcha value can be read back both
                // through the Business layer and directly from WebConfig.
                Assert.Equal(1, FrontNegocio.Logica.PutConfiguracion(new FrontObj.Config(1, 0, true), f));
                Assert.True(FrontNegocio.Logica.GetConfiguracion(f).Captcha);
                Assert.Equal(true, FrontNegocio.Logica.GetInfo("SELECT Captcha FROM seven_man.WebConfig", f).Rows[0][0]);

                var sin = Sesion.EntrarSettings("sinpermiso", "sinpermiso");
                // The operator without permission gets Rechazado, and Captcha keeps the true value
                // saved above.
                Assert.Equal(Rechazado, SettingsNegocio.Logica.PutConfiguracion(new SettingsObj.Config(1, 0, false), sin));
                Assert.Equal(true, FrontNegocio.Logica.GetInfo("SELECT Captcha FROM seven_man.WebConfig", f).Rows[0][0]);
            }
            finally
            {
                // The reset is asserted inside finally, so a failed restore still fails the test.
                Assert.Equal(1, SettingsNegocio.Logica.PutConfiguracion(new SettingsObj.Config(1, 0, false), s));
            }
            Assert.False(SettingsNegocio.Logica.GetConfiguracion(s).Captcha);
            Assert.Equal("Hotel Seven", SettingsNegocio.Logica.GetConfiguracionDT(s).Rows[0]["NombreEmpresa"]);
            // The remaining checks are reads. GetInfoDS must return one table for each SELECT in
            // the batch: two here.
            Assert.Equal(15f, FrontNegocio.Logica.GetImpVentas(f));
            Assert.Equal(FrontNegocio.Logica.GetConfigFront(f).fecha_hotelera, SettingsNegocio.Logica.GetFechaHotelera(s));
            Assert.Equal(2, FrontNegocio.Logica.GetInfoDS("SELECT 1 AS a; SELECT 2 AS b", f).Tables.Count);
        }

        [Fact]
        public void ConfigFront_GuardaParametrosSinTocarFechasYMHMueveLaFecha()
        {
            var f = Sesion.Front;
            var s = Sesion.Settings;
            var original = SettingsNegocio.Logica.GetConfigFront(s);
            string u = Unico("");
            try
            {
                // The copy is fetched a second time so that original stays untouched for the
                // restore in finally.
                var nuevo = SettingsNegocio.Logica.GetConfigFront(s);
                nuevo.prefijo_fact = "F" + u.Substring(0, 4);
                nuevo.consec_fact = 77;
                nuevo.tarj_reg_1lin_room = true;
                nuevo.impresora_sys_fact = "Laser " + u;
                nuevo.cier_password = "clave";
                // The date moves 10 days. PutConfigFront must not store it (see the check below),
                // while PutConfigFrontMH must.
                nuevo.fecha_hotelera = original.fecha_hotelera.AddDays(10);
                Assert.Equal(1, SettingsNegocio.Logica.PutConfigFront(nuevo, s));

                var leido = FrontNegocio.Logica.GetConfigFront(f);
                Assert.Equal(nuevo.prefijo_fact, leido.prefijo_fact);
                Assert.Equal(77, leido.consec_fact);
                Assert.Equal("Laser " + u, leido.impresora_sys_fact);
                Assert.Equal("clave", leido.cier_password);
                Assert.Equal(original.fecha_hotelera, leido.fecha_hotelera);
                Assert.True(SettingsNegocio.Logica.GetConfigFront(s).tarj_reg_1lin_room);
                // The log records each changed field as "field: old -> new" and is found by the
                // unique printer name in the same entry.
                Assert.Contains("prefijo_fact: " + original.prefijo_fact + " -> " + nuevo.prefijo_fact, UltimoLog("Laser " + u)["observaciones"].ToString());

                // PutConfigFrontMH is the call that writes the hotel date, which the front side
                // then reads back.
                Assert.Equal(1, SettingsNegocio.Logica.PutConfigFrontMH(nuevo, s));
                Assert.Equal(nuevo.fecha_hotelera, FrontNegocio.Logica.GetFechaHotelera(f));

                var sin = Sesion.EntrarSettings("sinpermiso", "sinpermiso");
                nuevo.consec_fact = 88;
                // Both saves are refused for sinpermiso, so the counter stays 77 and the date
                // stays moved.
                Assert.Equal(Rechazado, SettingsNegocio.Logica.PutConfigFront(nuevo, sin));
                Assert.Equal(Rechazado, SettingsNegocio.Logica.PutConfigFrontMH(original, sin));
                Assert.Equal(77, FrontNegocio.Logica.GetConfigFront(f).consec_fact);
                Assert.Equal(nuevo.fecha_hotelera, FrontNegocio.Logica.GetFechaHotelera(f));
            }
            finally
            {
                // Both puts are needed to restore everything: the first for the parameters and the
                // second for the hotel date, which the final assertion checks.
                SettingsNegocio.Logica.PutConfigFront(original, s);
                SettingsNegocio.Logica.PutConfigFrontMH(original, s);
            }
            Assert.Equal(original.fecha_hotelera, FrontNegocio.Logica.GetFechaHotelera(f));
        }

        [Fact]
        public void ConfiguracionUsuario_GuardaYLeeEnAmbosLadosYRechazaSinPermiso()
        {
            var s = Sesion.Settings;
            string u = Unico("");
            var antes = SettingsNegocio.Logica.GetConfiguracionUsuario(s);
            try
            {
                // The constructor takes the five flags and then the general, cheque, invoice and
                // receipt printer names. A successful save returns the session's operator value.
                var cfg = new SettingsObj.ConfigUsuario(s.U, true, false, true, false, true, "Gen " + u, "Che " + u, "Fac " + u, "Rec " + u);
                Assert.Equal(s.U, SettingsNegocio.Logica.PutConfiguracionUsuario(cfg, s));
                var leido = FrontNegocio.Logica.GetConfiguracionUsuario(Sesion.Front);
                // The flags saved by the Settings side are read back through the Front side.
                Assert.True(leido.factura && leido.calcular_sobreventa_cupos && leido.permitir_doblepreasignacion);
                Assert.False(leido.alertar_sobreventa || leido.permitir_sobreventa);
                Assert.Equal("Fac " + u, leido.impresora_fact);
            }
            finally
            {
                // The user's earlier settings are put back even when an assertion above fails.
                SettingsNegocio.Logica.PutConfiguracionUsuario(antes, s);
            }

            // An operator who never saved gets the defaults, and may not save without 109007.
            var sin = Sesion.EntrarFront("sinpermiso", "sinpermiso");
            Assert.False(FrontNegocio.Logica.GetConfiguracionUsuario(sin).factura);
            var suyo = new FrontObj.ConfigUsuario(sin.U, true, true, true, true, true, "x", "x", "x", "x");
            Assert.Equal(Rechazado, FrontNegocio.Logica.PutConfiguracionUsuario(suyo, sin));
            Assert.Equal("", FrontNegocio.Logica.GetConfiguracionUsuario(sin).impresora);
        }

        [Fact]
        public void CuentasFront_ComboDelFront()
        {
            string u = Unico("");
            // The account goes into HOTCONTA in the hotel schema, with no seven_man prefix. Its
            // Cadena and Tit_Cta make up the option label.
            int id = Insertar("INSERT INTO HOTCONTA (Cadena, Tit_Cta) VALUES ('9.9." + u + "', 'Comisiones " + u + "')");
            // The combo is named cbCuentaComi and offers a value-0 option besides the accounts,
            // with the new account selected.
            string front = FrontNegocio.HTMLSelects.CuentasFrontComboNinguno("", id, Sesion.Front, 200);
            Assert.StartsWith("<select name=\"cbCuentaComi\"", front);
            Assert.Contains("<option value=\"0\"", front);
            Assert.Contains("<option value=\"" + id + "\" SELECTED >9.9." + u + " - Comisiones " + u, front);
        }

        [Fact]
        public void MenuFront_AccordionPorUsuarioYOpcionApagada()
        {
            var f = Sesion.Front;
            try
            {
                // Mode 0 builds the user's menu. Mode 1 renders a checkbox per option, and the
                // test expects cbAcco0 to be checked.
                string menu = FrontNegocio.Logica.GetAccordion(0, f.U, "es-NI", f);
                Assert.Contains("Vuelos.aspx", menu);
                Assert.Contains("Mis datos", menu);
                Assert.Contains("id=\"cbAcco0\" checked", FrontNegocio.Logica.GetAccordion(1, f.U, "es-NI", f));

                // Switched off: gone from his menu with its now empty section, unchecked in mode 1.
                Assert.Equal(1, FrontNegocio.Logica.PutAccordionUser(f.U, 101009, 0, 0, f));
                menu = FrontNegocio.Logica.GetAccordion(0, f.U, "es-NI", f);
                Assert.DoesNotContain("Vuelos", menu);
                Assert.DoesNotContain("Configuracion.png", menu);
                string modo1 = FrontNegocio.Logica.GetAccordion(1, f.U, "es-NI", f);
                Assert.Contains("Vuelos.aspx", modo1);
                Assert.Contains("id=\"cbAcco0\"  />", modo1);
            }
            finally
            {
                // Restores option 101009 as switched on, whether or not the test failed.
                FrontNegocio.Logica.PutAccordionUser(f.U, 101009, 1, 1, f);
            }
            // Level-3 rows are options. Asking for en-US gives English labels, and each row opens
            // its page through Pagina(...).
            DataTable tactil = FrontNegocio.MenuTactil.Get_Menu_JQ(0, f.U, "en-US", f);
            Assert.Contains(tactil.Rows.Cast<DataRow>(), r => r["nivel"].ToString() == "3" && r["descripcion"].ToString().Contains("Pagina('Vuelos.aspx')") && r["descripcion"].ToString().Contains("Flights"));
            SeccionesDelMenuTactil(FrontNegocio.MenuTactil.Get_Menu_JQ(1, f.U, "en-US", f));
        }

        [Fact]
        public void MenuSettings_IdiomaOrdenDelUsuarioYSinPermisos()
        {
            var s = Sesion.Settings;
            try
            {
                Assert.Contains("Currencies", SettingsNegocio.Logica.GetAccordion(0, s.U, "en-US", s));
                // With position 0 and switched on, option 101002 is expected to come before
                // 101001. The menu's first row is the section 101.
                Assert.Equal(1, SettingsNegocio.Logica.PutAccordionUser(s.U, 101002, 0, 1, s));
                var ids = SettingsNegocio.Logica.GetMenu(0, s.U, "es-NI", s).Rows.Cast<DataRow>().Select(r => (int)r["IdOpcion"]).ToList();
                Assert.Equal(101, ids[0]);
                Assert.True(ids.IndexOf(101002) < ids.IndexOf(101001));

                DataTable tactil = SettingsNegocio.MenuTactil.Get_Menu_JQ(0, s.U, "en-US", s);
                // The first touch-menu row is a level-1 section with an English label.
                Assert.Equal("1", tactil.Rows[0]["nivel"]);
                Assert.Contains("Settings", tactil.Rows[0]["descripcion"].ToString());
                Assert.Contains(tactil.Rows.Cast<DataRow>(), r => r["descripcion"].ToString().Contains("Pagina('Bitacora.aspx')"));
                SeccionesDelMenuTactil(SettingsNegocio.MenuTactil.Get_Menu_JQ(1, s.U, "en-US", s));
            }
            finally
            {
                // Puts option 101002 back at position 2 and switched on.
                SettingsNegocio.Logica.PutAccordionUser(s.U, 101002, 2, 1, s);
            }
            // An operator holding no option sees no section at all.
            var sin = Sesion.EntrarSettings("sinpermiso", "sinpermiso");
            // For an operator with no options, only a single row remains.
            Assert.Equal(1, SettingsNegocio.MenuTactil.Get_Menu_JQ(0, sin.U, "es-NI", sin).Rows.Count);
        }

        [Fact]
        public void Impresoras_PorReporteImpresoraDelUsuarioOSistemaYPapel()
        {
            var f = Sesion.Front;
            var s = Sesion.Settings;
            string u = Unico("");
            // The paper is 850 by 1100, and the length is checked through GetPapeles below.
            int papel = Insertar("INSERT INTO seven_man.Papeles (descripcion, ancho, largo) VALUES ('Papel " + u + "', 850, 1100)");
            // A random report id keeps this printer row apart from the rows of other runs.
            int repo = Azar.Next(100000, 999999999);
            var antes = SettingsNegocio.Logica.GetConfiguracionUsuario(s);
            // The user gets a general and an invoice printer but empty cheque and receipt
            // printers, so the tests below can see which source each kind of report takes its
            // printer from.
            SettingsNegocio.Logica.PutConfiguracionUsuario(new SettingsObj.ConfigUsuario(s.U, antes.factura, antes.alertar_sobreventa, antes.calcular_sobreventa_cupos,
                antes.permitir_sobreventa, antes.permitir_doblepreasignacion, "Gen " + u, "", "Fac " + u, ""), s);

            // Kind 3 is expected to resolve to the user's invoice printer.
            Assert.Equal(repo, SettingsNegocio.Logica.PutImpresoras(new SettingsObj.Impresora(repo, "Factura " + u, 3, papel, false), s));
            Assert.Equal("Fac " + u, FrontNegocio.Logica.GetImpresora(repo, f));
            Assert.Equal(1100, FrontNegocio.Logica.GetPapeles(repo, f).largo);
            DataRow fila = FrontNegocio.Logica.GetImpresoras(f).Rows.Cast<DataRow>().Single(r => (int)r["id_repo"] == repo);
            Assert.Equal("Papel " + u, fila["papel"]);
            Assert.Contains(SettingsNegocio.HTMLSelects.PapelesJQGrid().Rows.Cast<DataRow>(), r => r["descripcion"].ToString() == "Papel " + u);

            // Cheques: the operator has none, so the system's cheque printer.
            Assert.Equal(repo, FrontNegocio.Logica.PutImpresoras(new FrontObj.Impresora(repo, "Cheque " + u, 2, papel, false), f));
            Assert.Equal(FrontNegocio.Logica.GetConfigFront(f).impresora_sys_cheq, SettingsNegocio.Logica.GetImpresora(repo, s));
            DataRow log = UltimoLog("Cheque " + u);
            Assert.Equal("Parámetros generales - Edición", log["desc_opc"]);
            Assert.Equal("admin", log["operador"]);

            var sin = Sesion.EntrarSettings("sinpermiso", "sinpermiso");
            // The refused save leaves the description as the Front side stored it.
            Assert.Equal(Rechazado, SettingsNegocio.Logica.PutImpresoras(new SettingsObj.Impresora(repo, "Otra", 1, papel, true), sin));
            Assert.Equal("Cheque " + u, FrontNegocio.Logica.GetImpresoras(f).Rows.Cast<DataRow>().Single(r => (int)r["id_repo"] == repo)["descripcion"]);

            // Deleted: no printer and no paper.
            FrontNegocio.Logica.PutImpresoras(new FrontObj.Impresora(repo, "Cheque " + u, 2, papel, true), f);
            Assert.Equal("", SettingsNegocio.Logica.GetImpresora(repo, s));
            Assert.Throws<IndexOutOfRangeException>(() => SettingsNegocio.Logica.GetPapeles(repo, s));
            // This restore isn't in a finally, so a failed assertion above leaves the user's
            // printer settings changed.
            SettingsNegocio.Logica.PutConfiguracionUsuario(antes, s);
        }

        [Fact]
        public void LogSheet_PaginaDelOperadorPorFechasYBitacoraConFiltros()
        {
            var f = Sesion.Front;
            var s = Sesion.Settings;
            string u = Unico("");
            int repo = Azar.Next(100000, 999999999);
            // Saving a printer writes a log entry today with a unique text.
            FrontNegocio.Logica.PutImpresoras(new FrontObj.Impresora(repo, "Log " + u, 1, 0, false), f);

            DataTable pagina = SettingsNegocio.Logica.GetLogSheet(DateTime.Today, DateTime.Today, 1, s);
            Assert.Contains("Log " + u, pagina.Rows[0]["observaciones"].ToString());
            int hoy = FrontNegocio.Logica.GetBitacora(new FrontObj.Bitacora(s.U, DateTime.Today, DateTime.Today, "", 0, 0, 0, 0)).Tables[0].Rows.Count;
            // Pages hold 20 entries, and the Total column is a page count: 41 entries give (41 +
            // 19) / 20 = 3.
            Assert.Equal((hoy + 19) / 20, int.Parse(pagina.Rows[0]["Total"].ToString()));
            Assert.Equal(Math.Min(hoy, 20), pagina.Rows.Count);
            // For the three days before today, the test expects the log sheet to be empty.
            Assert.Empty(FrontNegocio.Logica.GetLogSheet(DateTime.Today.AddDays(-3), DateTime.Today.AddDays(-1), 1, f).Rows);
            Assert.Contains("Log " + u, FrontNegocio.Tablas.LogSheet(DateTime.Today, DateTime.Today, 1, f));
            Assert.Contains("Log " + u, SettingsNegocio.Tablas.LogSheet(DateTime.Today, DateTime.Today, 1, s));

            // Counts today's log entries with the unique text, filtered by operator, module,
            // application and option.
            Func<int, int, int, int, int> cuantos = (oper, modulo, app, opc) => SettingsNegocio.Logica.GetBitacora(
                new SettingsObj.Bitacora(oper, DateTime.Today, DateTime.Today, "Log " + u, modulo, app, 1, opc)).Tables[0].Rows.Count;
            // Only the full matching filter finds the entry. Changing the application, the option
            // or the operator gives 0.
            Assert.Equal(1, cuantos(s.U, 1, 2, 101037));
            Assert.Equal(0, cuantos(0, 0, 1, 0));
            Assert.Equal(0, cuantos(0, 0, 0, 101009));
            Assert.Equal(0, cuantos(Sesion.EntrarSettings("sinpermiso", "sinpermiso").U, 0, 0, 0));

            // The module, application and option lists render their labels with a trailing space.
            // Option list 1 holds front options such as Vuelos but not Monedas.
            Assert.Contains(">Front Office </option>", SettingsNegocio.HTMLSelects.Modulos("", 0, "", 200));
            Assert.Contains(">Seven Front Settings </option>", FrontNegocio.HTMLSelects.Aplicaciones(1));
            Assert.DoesNotContain("Monedas", SettingsNegocio.HTMLSelects.Opciones(1));
            Assert.Contains(">Vuelos </option>", SettingsNegocio.HTMLSelects.Opciones(1));
            Assert.Contains("seven_hotel (Hotel Seven) - 127.0.0.1", FrontNegocio.HTMLSelects.DatosLog(1));
        }

        [Fact]
        public void Tools_ImpresorasInstaladasYSusPapeles()
        {
            string archivo = Path.GetTempFileName();
            string antes = Environment.GetEnvironmentVariable("SEVEN_PRINTERS");
            // Each line is a printer name, a paper, a number, a width and a height, separated by
            // tabs. A line with only a name is a printer without papers. The name holds angle
            // brackets, to check the encoding.
            File.WriteAllLines(archivo, new[] { "PDF <1>\tCarta\t1\t850\t1100", "PDF <1>\tA4\t9\t827\t1169", "Ticket" });
            // SEVEN_PRINTERS points both Tools classes at this file, and its old value is saved
            // first so it can be put back.
            Environment.SetEnvironmentVariable("SEVEN_PRINTERS", archivo);
            try
            {
                string combo = Seven.Front.Printing.Tools.ImpresorasCombo();
                // The combo starts with an empty option and lists each printer once, with its name
                // encoded.
                Assert.Contains("<option value=\"\"></option><option value=\"PDF &lt;1&gt;\">PDF &lt;1&gt;</option><option value=\"Ticket\">Ticket</option></select>", combo);
                Assert.Contains("width: 130px", Seven.Front.Settings.Printing.Tools.ImpresorasCombo());
                foreach (DataTable dt in new[] { Seven.Front.Printing.Tools.DebugImpresoras(), Seven.Front.Settings.Printing.Tools.DebugImpresoras() })
                {
                    // Each printer starts with a "---" row followed by its papers: the first
                    // printer gives ---, Carta and A4, while Ticket gives only ---.
                    Assert.Equal(new[] { "---", "Carta", "A4", "---" }, dt.Rows.Cast<DataRow>().Select(r => r["PaperName"].ToString()));
                    Assert.Equal("827", dt.Rows[2]["Width"]);
                    Assert.Equal("Ticket", dt.Rows[3]["Impresora"]);
                }
            }
            finally
            {
                // Setting the variable back to its old value, null included, and deleting the file
                // leave no printer list for later tests.
                Environment.SetEnvironmentVariable("SEVEN_PRINTERS", antes);
                File.Delete(archivo);
            }
        }
    }
}
