/*
 * Drives the Front Business layer's profile, rooming-list, history and client-search calls against
 * a live database, much as the pages call them. Each test saves through Logica with a signed-in
 * identity from Sesion, then reads back through grids, reports, combos and the operator's log
 * sheet. Tests make their own keys with Unico, and where rooms or dates could clash with other
 * runs they pick random room numbers or far-off dates. Refused saves return Rechazado and leave
 * nothing behind, which is checked by searching afterwards with the permitted session.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;
using Seven.Front.Business;
using Seven.Front.Objects;
using Ajustes = Seven.Front.Settings.Business.Logica;
using AjustesObj = Seven.Front.Settings.Objects;
using static SevenFront.Tests.Sesion;

namespace SevenFront.Tests
{
    /// <summary>
    /// Guest and company profiles, rooming lists, client search, registrations without a
    /// profile and the histories, through the Front's Business layer as the pages call it.
    /// </summary>
    public class RoomingTests
    {
        /// <summary>
        /// Builds an unsaved profile (id 0) with fixed filler fields. empresa is passed in two
        /// positions, and the name goes into one of two name slots depending on empresa while the
        /// other stays empty, so a person's name reads back as nombre.
        /// </summary>
        private static Perfil NuevoPerfil(string clave, string nombre, bool empresa, DateTime nacimiento)
        {
            // The same fixed date fills both date fields near the end, so saved profiles do not
            // depend on today.
            DateTime f = new DateTime(2030, 1, 1);
            return new Perfil(0, empresa, 0, 0, 0, clave, "Calle 1", nacimiento, 0, empresa, "P" + clave, false, "a@b.c", "Loc", "Ciudad",
                              "1000", "Prov", "obs", 0, 0, "555", "", "", "", empresa ? nombre : "", "", "", empresa ? "" : nombre, "", "", false, true, f, "", f, false);
        }

        /// <summary>
        /// A rooming with only a reference and today's date set; its zero id is saved as a new
        /// rooming, as the positive returns in the tests show.
        /// </summary>
        private static Rooming NuevoRooming(string referencia)
        {
            return new Rooming(0, 0, 0, 0, 0, referencia, 0, DateTime.Today, 0, 0, 0, false, false);
        }

        /// <summary>
        /// Each row must give its values in column order: arrival, departure, room id, price. Lines
        /// with room id 0 and the same dates save together, as the state test shows.
        /// </summary>
        private static DataTable Lineas(params object[][] filas)
        {
            DataTable t = new DataTable();
            t.Columns.Add("fecha_ent", typeof(DateTime)); t.Columns.Add("fecha_sal", typeof(DateTime));
            t.Columns.Add("id_habi", typeof(int)); t.Columns.Add("precio", typeof(double));
            foreach (object[] f in filas)
                t.Rows.Add(f);
            return t;
        }

        /// <summary>
        /// Reads a profile's key so it can be compared with the key a rooming shows for its
        /// Id_Cardex2 profile.
        /// </summary>
        private static string Perfil2Clave(int id)
        {
            return Logica.GetPerfiles(id, true, Sesion.Front).clave_cardex;
        }

        // The signed-in operator's log-sheet rows of today (newest page) that tell of texto.
        private static DataRow[] Log(string texto)
        {
            // Matching is by substring, so callers put a unique key inside texto to find only the
            // entries of their own run.
            return Logica.GetLogSheet(DateTime.Today, DateTime.Today, 1, Sesion.Front).Rows.Cast<DataRow>()
                .Where(r => r["observaciones"].ToString().Contains(texto)).ToArray();
        }

        [Fact]
        public void Perfiles_GuardaYLeeElPerfilEnLaFichaLaListaYLosCombos()
        {
            var iden = Sesion.Front;
            string clave = Unico("C");
            // PutPerfiles returns the new id, positive on success.
            int id = Logica.PutPerfiles(NuevoPerfil(clave, "Ana Huesped", false, new DateTime(1980, 5, 17)), iden);
            Assert.True(id > 0);

            Perfil p = Logica.GetPerfiles(id, false, iden);
            Assert.Equal(clave, p.clave_cardex);
            Assert.Equal("Ana Huesped", p.nombre);
            Assert.Equal(new DateTime(1980, 5, 17), p.fecha_nac);
            Assert.False(p.es_empresa);

            // Filtering on the exact key must give exactly one row in both the grid query and the
            // report.
            PerfilFiltro f = new PerfilFiltro { Fil_clave_cardex = true, vFil_clave_cardex = clave };
            Assert.Single(Logica.GetPerfiles(0, new Perfil(), f, false, iden).Rows);
            Assert.Single(Logica.RepPerfiles(0, new Perfil(), f, false, iden).Tables[0].Rows);
            // The combo HTML lists a person in the general and client combos but not in the
            // companies combo, because es_empresa is false.
            Assert.Contains(clave, HTMLSelects.CardexCombo("", 0, 100, iden));
            Assert.Contains(clave, HTMLSelects.CardexClientesCombo("", 0, 100, iden));
            Assert.DoesNotContain(clave, HTMLSelects.CardexEmpresasCombo("", 0, 100, iden));

            // Creating a profile writes exactly one log entry, "Crear Perfiles [key]", under the
            // Perfiles option.
            Assert.Equal("Perfiles", Log("Crear Perfiles [" + clave + "]").Single()["desc_opc"]);
        }

        [Fact]
        public void Perfiles_SinPermisoNoSeGuarda()
        {
            // The sinpermiso operator is signed in but lacks the option needed to save profiles.
            var sin = Sesion.EntrarFront("sinpermiso", "sinpermiso");
            string clave = Unico("N");
            Assert.Equal(Rechazado, Logica.PutPerfiles(NuevoPerfil(clave, "Nadie", false, new DateTime(1990, 1, 1)), sin));
            PerfilFiltro f = new PerfilFiltro { Fil_clave_cardex = true, vFil_clave_cardex = clave };
            // The search uses a fourth argument of true, which includes deleted profiles (see the
            // next test), so an empty result means nothing at all was written.
            Assert.Empty(Logica.GetPerfiles(0, new Perfil(), f, true, Sesion.Front).Rows);
        }

        [Fact]
        public void Perfiles_ModoEliminadosYCumpleanosQueCruzanElAno()
        {
            var iden = Sesion.Front;
            string nombre = Unico("Familia");
            // Both profiles share a unique family name, so the name filter returns exactly these
            // two; their birthdays are 30 Dec and 1 Jun.
            int cliente = Logica.PutPerfiles(NuevoPerfil(Unico("K"), nombre, false, new DateTime(1970, 12, 30)), iden);
            int empresa = Logica.PutPerfiles(NuevoPerfil(Unico("E"), nombre, true, new DateTime(1970, 6, 1)), iden);
            PerfilFiltro f = new PerfilFiltro { Fil_nombre = true, vFil_nombre = nombre };

            // With 0 as the first argument the list has both profiles; with 2 it has only the
            // company.
            Assert.Equal(2, Logica.GetPerfiles(0, new Perfil(), f, false, iden).Rows.Count);
            Assert.Equal(empresa, Convert.ToInt32(Logica.GetPerfiles(2, new Perfil(), f, false, iden).Rows.Cast<DataRow>().Single()["id_cardex"]));

            // 20 Dec - 5 Jan takes the 30 Dec birthday and not the 1 Jun one.
            f.Fil_cumpleanos = true;
            // The filter years 2000–2001 differ from the 1970 birthdays, and the range wraps from
            // December into January, yet the 30 Dec birthday still matches.
            f.vFil_cumpleanos = new DateTime(2000, 12, 20);
            f.vFil_cumpleanos2 = new DateTime(2001, 1, 5);
            Assert.Equal(cliente, Convert.ToInt32(Logica.GetPerfiles(0, new Perfil(), f, false, iden).Rows.Cast<DataRow>().Single()["id_cardex"]));
            f.Fil_cumpleanos = false;

            // id_cardex is set explicitly, so PutPerfiles updates this profile and returns the
            // same id.
            Perfil p = Logica.GetPerfiles(cliente, false, iden);
            p.id_cardex = cliente;
            p.eliminado = true;
            Assert.Equal(cliente, Logica.PutPerfiles(p, iden));
            // Once marked deleted, the profile drops out of the plain list, leaving one row. It
            // still shows with the fourth argument true, and reading it by id throws.
            Assert.Single(Logica.GetPerfiles(0, new Perfil(), f, false, iden).Rows);
            Assert.Equal(2, Logica.GetPerfiles(0, new Perfil(), f, true, iden).Rows.Count);
            Assert.Throws<IndexOutOfRangeException>(() => Logica.GetPerfiles(cliente, false, iden));
        }

        [Fact]
        public void Rooming_GuardaLaListaConSusLineasYLaLee()
        {
            var iden = Sesion.Front;
            // A company profile, linked to the rooming through Id_Cardex2.
            int perfil = Logica.PutPerfiles(NuevoPerfil(Unico("R"), "Agencia Uno", true, new DateTime(1990, 1, 1)), iden);
            Rooming r = NuevoRooming(Unico("ref"));
            r.Id_Cardex2 = perfil;
            DateTime ent = DateTime.Today.AddDays(30);
            // Two lines share the same arrival: 3 nights at 80 and 2 nights at 60, with no room
            // assigned. The third argument, false here, is the forzar flag that the occupied-room
            // test turns on.
            int id = Logica.PutRooming(r, Lineas(new object[] { ent, ent.AddDays(3), 0, 80.0 }, new object[] { ent, ent.AddDays(2), 0, 60.0 }), false, true, false, iden);
            Assert.True(id > 0);
            // A second rooming with a null line table still saves; it is used only to check
            // numbering.
            int otro = Logica.PutRooming(NuevoRooming(Unico("ref")), null, false, true, false, iden);

            Rooming leido = Logica.GetRooming(id, false, iden);
            // The rooming shows its linked profile by key and the operator name of the admin
            // session that saved it.
            Assert.Equal(Perfil2Clave(perfil), leido.Perfil);
            Assert.Equal("admin", leido.operador);
            // nro_rooming is consecutive: the next rooming saved gets one more, provided no other
            // rooming is saved between the two calls.
            Assert.Equal(leido.nro_rooming + 1, Logica.GetRooming(otro, false, iden).nro_rooming);

            DataTable det = Logica.GetRoomingDetalle(id, iden);
            Assert.Equal(2, det.Rows.Count);
            // New lines start in state 1.
            Assert.All(det.Rows.Cast<DataRow>(), d => Assert.Equal("1", d["id_estado"].ToString()));
            // Prices are stored per line as given, not multiplied by nights: 80 + 60 = 140.
            Assert.Equal(140.0, det.Rows.Cast<DataRow>().Sum(d => Convert.ToDouble(d["precio"])));

            DataTable lista = Logica.GetRooming(new Rooming { id_room = id }, new RoomingFiltro(), false, false, iden);
            // The list row sums up the rooming: cant_hab counts its 2 lines, and fecha_sal is the
            // latest departure, ent + 3.
            Assert.Equal("2", lista.Rows[0]["cant_hab"].ToString());
            Assert.Equal(ent.AddDays(3), Convert.ToDateTime(lista.Rows[0]["fecha_sal"]));
            // The report has one row per line.
            Assert.Equal(2, Logica.RepRooming(new Rooming { id_room = id }, false, iden).Rows.Count);
            // The entry is logged under the Operativo option and carries the rooming number, not
            // its id.
            Assert.Equal("Operativo", Log("Crear Rooming [" + leido.nro_rooming + "]").Single()["desc_opc"]);
        }

        [Fact]
        public void Rooming_SinPermisoNoGuardaNadie()
        {
            var sin = Sesion.EntrarFront("sinpermiso", "sinpermiso");
            string referencia = Unico("sin");
            // Even an empty line table is refused without permission.
            Assert.Equal(Rechazado, Logica.PutRooming(NuevoRooming(referencia), Lineas(), false, true, false, sin));
            // State changes and installments are refused as well.
            Assert.Equal(Rechazado, Logica.PutRoomingEstado(1, 4, "x", sin));
            Assert.Equal(Rechazado, Logica.PutRoomingPlazos(new RoomingPlazo(0, 1, DateTime.Today, 10, false), sin));
            RoomingFiltro f = new RoomingFiltro { Fil_referencia = true, vFil_referencia = referencia };
            Assert.Empty(Logica.GetRooming(new Rooming(), f, true, false, Sesion.Front).Rows);
        }

        [Fact]
        public void Rooming_HabitacionOcupadaPideForzar()
        {
            var iden = Sesion.Front;
            // A random room number in a wide range, so other runs are unlikely to hold it on these
            // dates.
            int habi = Azar.Next(500000, 900000);
            DateTime ent = DateTime.Today.AddDays(40);
            Assert.True(Logica.PutRooming(NuevoRooming(Unico("a")), Lineas(new object[] { ent, ent.AddDays(3), habi, 50.0 }), false, true, false, iden) > 0);

            string referencia = Unico("b");
            // ent+2..ent+4 shares night ent+2 with the first booking (ent..ent+3), so PutRooming
            // returns -1 and saves nothing, not even the rooming itself.
            Assert.Equal(-1, Logica.PutRooming(NuevoRooming(referencia), Lineas(new object[] { ent.AddDays(2), ent.AddDays(4), habi, 50.0 }), false, true, false, iden));
            RoomingFiltro f = new RoomingFiltro { Fil_referencia = true, vFil_referencia = referencia };
            Assert.Empty(Logica.GetRooming(new Rooming(), f, true, false, iden).Rows);

            // The night of departure is free, and forzar saves over a taken room.
            Assert.True(Logica.PutRooming(NuevoRooming(Unico("c")), Lineas(new object[] { ent.AddDays(3), ent.AddDays(5), habi, 50.0 }), false, true, false, iden) > 0);
            // The same overlapping line is saved once forzar is true.
            int id = Logica.PutRooming(NuevoRooming(referencia), Lineas(new object[] { ent.AddDays(2), ent.AddDays(4), habi, 50.0 }), true, true, false, iden);
            Assert.True(id > 0);

            // A cancelled line frees its room.
            DataTable det = Logica.GetRoomingDetalle(id, iden);
            // Rewrites the forced line, found by its id_rool, in state 4, the state saved here
            // with the reason "cancelada".
            RoomingDetalle d = new RoomingDetalle(Convert.ToInt32(det.Rows[0]["id_rool"]), id, ent.AddDays(2), ent.AddDays(4), 0, 0, habi, 50, 4, 0, "", "", 0, 0, false);
            // An update returns the line's own id.
            Assert.Equal(d.id_rool, Logica.PutRoomingDetalle(d, false, true, "cancelada", iden));
            // A zero id makes the next call insert a new line on this rooming, in state 2.
            d.id_rool = 0;
            d.id_estado = 2;
            d.fecha_ent = ent.AddDays(5);
            d.fecha_sal = ent.AddDays(6);
            // ent+5..ent+6 fits because rooming c departs on ent+5.
            Assert.True(Logica.PutRoomingDetalle(d, false, true, "", iden) > 0);
            d.id_rool = 0;
            d.fecha_ent = ent.AddDays(4);
            // ent+4..ent+6 shares night ent+4 with rooming c (ent+3..ent+5), so the insert returns
            // -1.
            Assert.Equal(-1, Logica.PutRoomingDetalle(d, false, true, "", iden));
        }

        [Fact]
        public void Rooming_SobreventaDelTipoPideForzar()
        {
            var iden = Sesion.Front;
            var s = Sesion.Settings;
            string cod = Unico("T");
            // A new room type, created through the Settings side, with one room and one use, so it
            // can take only one line per night.
            int thab = Ajustes.PutTipoHabitaciones(new AjustesObj.TipoHabitacion(0, 0, cod, "Tipo " + cod, 2, 1, false, 5), s);
            Ajustes.PutHabitaciones(new AjustesObj.Habitacion(0, thab, cod, true, "", false, 0), new AjustesObj.Habitacion(), s);
            short uhab = (short)Ajustes.PutUsoHabitaciones(new AjustesObj.UsoHabitacion(0, thab, cod, "Uso " + cod, 2, 1, false), s);
            DateTime ent = DateTime.Today.AddDays(45);
            DataTable l = Lineas(new object[] { ent, ent.AddDays(2), 0, 1.0 });
            // The use id goes in an extra id_uhab column of type short, which is why the value
            // above is cast.
            l.Columns.Add("id_uhab", typeof(short));
            l.Rows[0]["id_uhab"] = uhab;

            // ent..ent+2 takes the single room for nights ent and ent+1.
            Assert.True(Logica.PutRooming(NuevoRooming(Unico("s")), l, false, true, false, iden) > 0);
            l.Rows[0]["fecha_ent"] = ent.AddDays(1);
            // ent+1..ent+2 would need a second room of the type on night ent+1, so the save
            // returns -1.
            Assert.Equal(-1, Logica.PutRooming(NuevoRooming(Unico("s")), l, false, true, false, iden));
            l.Rows[0]["fecha_ent"] = ent.AddDays(2);
            l.Rows[0]["fecha_sal"] = ent.AddDays(3);
            // ent+2..ent+3 starts on the first line's departure day and fits.
            Assert.True(Logica.PutRooming(NuevoRooming(Unico("s")), l, false, true, false, iden) > 0);
            l.Rows[0]["fecha_ent"] = ent;
            // ent..ent+3 overlaps both saved lines and is saved only with forzar.
            Assert.True(Logica.PutRooming(NuevoRooming(Unico("s")), l, true, true, false, iden) > 0);
        }

        [Fact]
        public void Rooming_EstadoCambiaLasLineasMenosLasDeCheckIn()
        {
            var iden = Sesion.Front;
            DateTime ent = DateTime.Today.AddDays(50);
            int id = Logica.PutRooming(NuevoRooming(Unico("e")), Lineas(new object[] { ent, ent.AddDays(1), 0, 1.0 }, new object[] { ent, ent.AddDays(1), 0, 1.0 }), false, true, false, iden);
            DataTable det = Logica.GetRoomingDetalle(id, iden);
            // Updates the second line to state 5, the check-in state that this test's name says is
            // spared.
            RoomingDetalle d = new RoomingDetalle(Convert.ToInt32(det.Rows[1]["id_rool"]), id, ent, ent.AddDays(1), 0, 0, 0, 1, 5, 0, "", "", 0, 77, false);
            Logica.PutRoomingDetalle(d, false, true, "", iden);

            string motivo = Unico("confirmada por fax ");
            // Returns the number of lines changed: 1, because the line in state 5 keeps its state.
            Assert.Equal(1, Logica.PutRoomingEstado(id, 2, motivo, iden));
            det = Logica.GetRoomingDetalle(id, iden);
            Assert.Equal("2", det.Rows[0]["id_estado"].ToString());
            Assert.Equal("5", det.Rows[1]["id_estado"].ToString());
            // The reason is logged once.
            Assert.Single(Log(motivo));

            // confirmadas finds the rooming now in state 2, and anuladas alone does not. Adding
            // checkin with the fifth argument true finds it again.
            RoomingFiltro f = new RoomingFiltro { Fil_estado = true, confirmadas = true };
            Assert.Single(Logica.GetRooming(new Rooming { id_room = id }, f, false, false, iden).Rows);
            f.confirmadas = false;
            f.anuladas = true;
            Assert.Empty(Logica.GetRooming(new Rooming { id_room = id }, f, false, false, iden).Rows);
            f.checkin = true;
            Assert.Single(Logica.GetRooming(new Rooming { id_room = id }, f, false, true, iden).Rows);
        }

        [Fact]
        public void Rooming_HuespedesCargosYPlazos()
        {
            var iden = Sesion.Front;
            DateTime ent = DateTime.Today.AddDays(60);
            int id = Logica.PutRooming(NuevoRooming(Unico("h")), Lineas(new object[] { ent, ent.AddDays(2), 0, 1.0 }), false, true, false, iden);
            int rool = Convert.ToInt32(Logica.GetRoomingDetalle(id, iden).Rows[0]["id_rool"]);
            string nombre = Unico("Pedro ");

            // Two guests on the one line; the line's huespedes column counts them.
            int h = Logica.PutRoomingHuespedes(new RoomingHuesped(0, rool, nombre, true, 0, 0, false), iden);
            Logica.PutRoomingHuespedes(new RoomingHuesped(0, rool, "Nino", false, 0, 0, false), iden);
            Assert.Equal(2, Logica.GetRoomingHuespedes(rool, iden).Rows.Count);
            Assert.Equal("2", Logica.GetRoomingDetalle(id, iden).Rows[0]["huespedes"].ToString());
            RoomingFiltro f = new RoomingFiltro { Fil_nombre = true, vFil_nombre = nombre };
            // A guest's name finds its rooming through the list filter.
            Assert.Equal(id, Convert.ToInt32(Logica.GetRooming(new Rooming(), f, false, false, iden).Rows.Cast<DataRow>().Single()["id_room"]));
            // Saving the same guest with the last flag true deletes it and returns its id; after
            // that the name search finds nothing.
            Assert.Equal(h, Logica.PutRoomingHuespedes(new RoomingHuesped(h, rool, nombre, true, 0, 0, true), iden));
            Assert.Single(Logica.GetRoomingHuespedes(rool, iden).Rows);
            Assert.Empty(Logica.GetRooming(new Rooming(), f, false, false, iden).Rows);

            // The expected 50.0 is 2 × 12.5 doubled, just as 60.0 below is 3 × 10 doubled; both
            // charges run from ent to ent+1.
            int cd = Logica.PutRoomingCargosDirectos(new RoomingCargoDirecto(0, rool, 3, ent, ent.AddDays(1), 2, 12.5f, 0, false), iden);
            DataTable cargos = Logica.GetRoomingCargosDirectos(rool, iden);
            Assert.Equal(50.0, Convert.ToDouble(cargos.Rows.Cast<DataRow>().Single()["importe"]));
            // Saving again with the last flag true deletes the charge.
            Logica.PutRoomingCargosDirectos(new RoomingCargoDirecto(cd, rool, 3, ent, ent.AddDays(1), 2, 12.5f, 0, true), iden);
            Assert.Empty(Logica.GetRoomingCargosDirectos(rool, iden).Rows);

            Logica.PutRoomingCargosAgencia(new RoomingCargoAgencia(0, rool, 4, ent, ent.AddDays(1), 3, 10f, 0, false), iden);
            Assert.Equal(60.0, Convert.ToDouble(Logica.GetRoomingCargosAgencia(rool, iden).Rows.Cast<DataRow>().Single()["importe"]));

            // Installments due at ent-10 (100) and ent-20 (50) come back in due-date order, not
            // insertion order, so 50 comes first.
            int p = Logica.PutRoomingPlazos(new RoomingPlazo(0, id, ent.AddDays(-10), 100f, false), iden);
            Logica.PutRoomingPlazos(new RoomingPlazo(0, id, ent.AddDays(-20), 50f, false), iden);
            DataTable plazos = Logica.GetRoomingPlazos(id, iden);
            Assert.Equal(new[] { 50.0, 100.0 }, plazos.Rows.Cast<DataRow>().Select(x => Convert.ToDouble(x["importe"])).ToArray());
            // Deleting returns the installment's id.
            Assert.Equal(p, Logica.PutRoomingPlazos(new RoomingPlazo(p, id, ent.AddDays(-10), 100f, true), iden));
            Assert.Single(Logica.GetRoomingPlazos(id, iden).Rows);
        }

        [Fact]
        public void Historicos_RoomingAnuladoSaleEnElHistoricoYSeRecupera()
        {
            var iden = Sesion.Front;
            DateTime ent = DateTime.Today.AddDays(70);
            // Two lines, with one guest on the first, so the history must show both lines and the
            // guest.
            int id = Logica.PutRooming(NuevoRooming(Unico("hist")), Lineas(new object[] { ent, ent.AddDays(2), 0, 1.0 }, new object[] { ent, ent.AddDays(2), 0, 1.0 }), false, true, false, iden);
            int rool = Convert.ToInt32(Logica.GetRoomingDetalle(id, iden).Rows[0]["id_rool"]);
            Logica.PutRoomingHuespedes(new RoomingHuesped(0, rool, "Luis", true, 0, 0, false), iden);
            int nro = Logica.GetRooming(id, false, iden).nro_rooming;
            // A number range of a single value selects only this rooming.
            HISTReseRoom f = new HISTReseRoom { Fil_nro_rooming = true, vFil_nro_rooming = nro, vFil_nro_rooming2 = nro };

            // Nothing appears in the history while the rooming is active.
            Assert.Empty(Logica.GetHISTReseRoom(1, f, iden).Tables[0].Rows);
            // Cancelling (state 4) returns 2, one per line changed.
            Assert.Equal(2, Logica.PutRoomingEstado(id, 4, "cliente cancela", iden));
            DataTable hist = Logica.GetHISTReseRoom(1, f, iden).Tables[0];
            Assert.Equal(2, hist.Rows.Count);
            Assert.All(hist.Rows.Cast<DataRow>(), r => Assert.Equal("4", r["id_estado"].ToString()));
            // Fil_check_in alone hides the cancelled lines and adding Fil_anulada brings them
            // back; with 0 as the first argument none show.
            f.Fil_check_in = true;
            Assert.Empty(Logica.GetHISTReseRoom(1, f, iden).Tables[0].Rows);
            f.Fil_anulada = true;
            Assert.Equal(2, Logica.GetHISTReseRoom(1, f, iden).Tables[0].Rows.Count);
            Assert.Empty(Logica.GetHISTReseRoom(0, f, iden).Tables[0].Rows);

            // Table 0 holds the lines and table 1 the guests.
            DataSet habis = Logica.GetHISTHabiReseRoom(1, id, iden);
            Assert.Equal(2, habis.Tables[0].Rows.Count);
            Assert.Equal("Luis", habis.Tables[1].Rows.Cast<DataRow>().Single()["nombre"]);

            var sin = Sesion.EntrarFront("sinpermiso", "sinpermiso");
            // A refused recovery leaves both lines in the history.
            Assert.Equal(Rechazado, Logica.RecuperarReserva(id, false, sin));
            Assert.Equal(2, Logica.GetHISTReseRoom(1, f, iden).Tables[0].Rows.Count);
            // Recovery returns 2 for the lines it restores, takes them out of the history and sets
            // them to state 2.
            Assert.Equal(2, Logica.RecuperarReserva(id, false, iden));
            Assert.Empty(Logica.GetHISTReseRoom(1, f, iden).Tables[0].Rows);
            Assert.All(Logica.GetRoomingDetalle(id, iden).Rows.Cast<DataRow>(), r => Assert.Equal("2", r["id_estado"].ToString()));
            // A second recovery finds nothing cancelled and returns 0.
            Assert.Equal(0, Logica.RecuperarReserva(id, false, iden));
            Assert.Single(Log("Recuperar Rooming [" + nro + "]"));
        }

        [Fact]
        public void Historicos_PlazosDePrepagosPendientesEHistoricos()
        {
            var iden = Sesion.Front;
            // Arrival is 400–700 days ahead at random, so other runs' installments rarely fall in
            // the same query window.
            DateTime ent = DateTime.Today.AddDays(400 + Azar.Next(0, 300));
            int id = Logica.PutRooming(NuevoRooming(Unico("plz")), Lineas(new object[] { ent, ent.AddDays(2), 0, 1.0 }), false, true, false, iden);
            Logica.PutRoomingPlazos(new RoomingPlazo(0, id, ent.AddDays(-30), 100f, false), iden);
            Logica.PutRoomingPlazos(new RoomingPlazo(0, id, ent.AddDays(-60), 50f, false), iden);
            // Runs the report with first argument 2 over ent-40..ent-20, keeping only this
            // rooming's rows by id_elem; pend and hist go in as the seventh and eighth arguments.
            Func<bool, bool, DataRow[]> plazos = (pend, hist) => Logica.GetPlazosPrepagosRep(2, ent.AddDays(-40), ent.AddDays(-20), 0, 0, 0, pend, hist, iden)
                .Tables[0].Rows.Cast<DataRow>().Where(r => Convert.ToInt32(r["id_elem"]) == id).ToArray();

            // Only the ent-30 installment of 100 falls in the window, and pendiente is 150, the
            // sum of both open installments.
            DataRow uno = plazos(false, false).Single();
            Assert.Equal("RL", uno["tipo"]);
            Assert.Equal(100.0, Convert.ToDouble(uno["importe"]));
            Assert.Equal(150.0, Convert.ToDouble(uno["pendiente"]));
            // With pend true the ent-60 installment, which lies outside the window, is added too.
            Assert.Equal(2, plazos(true, false).Length);
            // With first argument 1, no rooming-list (RL) rows come out.
            Assert.DoesNotContain(Logica.GetPlazosPrepagosRep(1, ent.AddDays(-40), ent.AddDays(-20), 0, 0, 0, true, true, iden).Tables[0].Rows.Cast<DataRow>(),
                r => r["tipo"].ToString() == "RL");

            // After cancellation the installments leave the pending report and show only with hist
            // true.
            Logica.PutRoomingEstado(id, 4, "", iden);
            Assert.Empty(plazos(false, false));
            Assert.Single(plazos(false, true));
        }

        [Fact]
        public void RegistrosSinPerfiles_HuespedesDeRoomingSinPerfil()
        {
            var iden = Sesion.Front;
            // Arrival is 800–1100 days ahead at random, to keep other runs' guests off these
            // dates.
            DateTime ent = DateTime.Today.AddDays(800 + Azar.Next(0, 300));
            int perfil = Logica.PutPerfiles(NuevoPerfil(Unico("S"), "Con Perfil", false, new DateTime(1980, 1, 1)), iden);
            int id = Logica.PutRooming(NuevoRooming(Unico("sp")), Lineas(new object[] { ent, ent.AddDays(2), 0, 1.0 }), false, true, false, iden);
            int rool = Convert.ToInt32(Logica.GetRoomingDetalle(id, iden).Rows[0]["id_rool"]);
            // This guest has no profile (0); the next guest has one.
            int sinPerfil = Logica.PutRoomingHuespedes(new RoomingHuesped(0, rool, "Sin Perfil", true, 0, 0, false), iden);
            Logica.PutRoomingHuespedes(new RoomingHuesped(0, rool, "Con Perfil", true, 0, perfil, false), iden);

            // The result has three tables. Table 1 holds this rooming's guests without a profile,
            // and Single shows that the guest with a profile is left out.
            DataSet ds = Logica.RegistrosSinPerfiles(new RegSinPerfFiltro(true, ent, ent, false, DateTime.Now, DateTime.Now), iden);
            Assert.Equal(3, ds.Tables.Count);
            Assert.Equal(sinPerfil, Convert.ToInt32(ds.Tables[1].Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["id_room"]) == id)["id_roon"]));
            // ent+1 lies inside the ent..ent+2 stay but is not its arrival, and the rooming is not
            // found.
            ds = Logica.RegistrosSinPerfiles(new RegSinPerfFiltro(true, ent.AddDays(1), ent.AddDays(1), false, DateTime.Now, DateTime.Now), iden);
            Assert.DoesNotContain(ds.Tables[1].Rows.Cast<DataRow>(), r => Convert.ToInt32(r["id_room"]) == id);
        }

        [Fact]
        public void Historicos_EstanciasFoliosYPrepagosCorrenSobreSusTablas()
        {
            // Stays, folios and prepayments are written by the check-in and the folios: the queries run on their tables
            // and a name no one has finds nothing.
            var iden = Sesion.Front;
            string nadie = Unico("Nadie");
            DateTime hoy = DateTime.Today;
            // nadie is unique, so each query must come back empty.
            Assert.Empty(Logica.GetBusquedaClientes(new BusquedaClientesFiltro(true, nadie, true, false, 0, false, 0), iden).Rows);
            DataSet h = Logica.GetHISTHabitaciones(0, new HISTHabitacion { Fil_nombre_reserv = true, vFil_nombre_reserv = nadie, Fil_check_in_anul = true, Fil_salidas_hotelera = true, detallar_estancias = true }, iden);
            // The stays history returns two tables even when empty.
            Assert.Equal(2, h.Tables.Count);
            Assert.Empty(h.Tables[0].Rows);
            Assert.Empty(Logica.GetHISTClientes(0, new HISTCliente { Fil_nombre = true, vFil_nombre = nadie, Fil_ckin_anulado = true }, iden).Tables[0].Rows);
            // Only the shape is checked here: the repeaters history has an estancias column.
            Assert.True(Logica.GetHISTRepitentes(0, new HISTRepitente { Fil_perfil = true, Fil_pasaporte = true }, iden).Tables[0].Columns.Contains("estancias"));
            Assert.Empty(Logica.GetHISTModificaciones(0, new HISTModificacion { Fil_nombre = true, vFil_nombre = nadie }, iden).Tables[0].Rows);
            DataSet p = Logica.GetHISTPrepagos(0, new HISTPrepago { Fil_Nombre_Depo = true, vFil_Nombre_Depo = nadie, Fil_fecha_activos = true, vFil_fecha_activos = hoy }, iden);
            Assert.Equal(2, p.Tables.Count);
            Assert.Empty(p.Tables[0].Rows);
            Assert.Empty(Logica.GetHISTFoliosExternos(0, new HISTFolioExterno(false, 0, 0, true, nadie), iden).Rows);
            // A range fifty years back finds nothing in table 1.
            Assert.Empty(Logica.GetHISTCHATCF(1, new HISTCHATCF(hoy.AddYears(-50), hoy.AddYears(-49), true, 1, 10, false, 0), iden).Tables[1].Rows);
            // An id that no rooming has gives empty results, and 0 are recovered.
            Assert.Empty(Logica.GetHISTHabiReseRoom(0, -1, iden).Tables[0].Rows);
            Assert.Equal(0, Logica.RecuperarReserva(-1, true, iden));
        }
    }
}
