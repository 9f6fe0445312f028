/*
 * Checks that catalog records created through the Settings-side Put methods, plus flights and
 * groups written through the Front's Logica, show up in the Front's HTMLSelects option lists and
 * Hiddens fields. It also checks that deleted or inactive records leave the plain lists while the
 * "All" variants keep them. Each test makes its records with a fresh Cod code. It gets their ids
 * from the Put return, or by looking the description up in a combo DataTable with Id. It then
 * asserts on substrings built with Opcion. Only the test's own records are searched for, so other
 * rows in the same tables do not change the outcome.
 */
using System;
using System.Data;
using Xunit;
using F = Seven.Front.Business;
using S = Seven.Front.Settings.Business;
using FO = Seven.Front.Objects;
using SO = Seven.Front.Settings.Objects;
using static SevenFront.Tests.Sesion;

namespace SevenFront.Tests
{
    /// <summary>
    /// The Front's catalog drop-downs, flights and rate look-ups, as a page shows them
    /// (HTMLSelects, Hiddens). The catalogs are made on the Settings side with fresh codes.
    /// </summary>
    public class CatalogosTests
    {
        /// <summary>
        /// Front-side identity passed to every F.Logica, HTMLSelects and Hiddens call; it is read
        /// from Sesion.Front on each access.
        /// </summary>
        static FO.Identidad Fr { get { return Sesion.Front; } }
        /// <summary>
        /// Settings-side identity passed to every S.Logica call that creates or changes a catalog
        /// record.
        /// </summary>
        static SO.Identidad St { get { return Sesion.Settings; } }

        /// <summary>
        /// Finds the row whose column col equals valor and parses its id column as an int, for Put
        /// methods whose return is not used. For example, Id(GetMercadosCombo, "desc_merc", "Merc
        /// X", "id_merc") gives the market's id. This relies on the description being unique, which
        /// the fresh code inside it provides.
        /// </summary>
        static int Id(DataTable dt, string col, object valor, string id)
        {
            return int.Parse(Fila(dt, col, valor)[id].ToString());
        }

        /// <summary>
        /// Opcion(12) gives &lt;option value="12" followed by a space. The closing quote keeps id
        /// 12 from matching 120 or 112. Tests append " &gt;" and the text, so an unselected option
        /// is expected with two spaces before '&gt;'. A selected one carries SELECTED there
        /// instead, as the ConcProdComboReverse check shows.
        /// </summary>
        static string Opcion(object id) { return "<option value=\"" + id + "\" "; }

        /// <summary>
        /// Returns the observaciones of the newest Log_Sheet row, the one with the highest id_log,
        /// for the given id_opc, or "" when there is none. Tests call it right after a write and
        /// check the message with StartsWith.
        /// </summary>
        static string UltimoLog(int opc)
        {
            // The log table is read from the database named by Configuracion.SEVEN_MAN_DB, through
            // the Front's GetInfo. opc is an int, so only digits are concatenated into the SQL.
            DataTable dt = F.Logica.GetInfo("SELECT TOP 1 observaciones FROM [" + Seven.Front.Data.Configuracion.SEVEN_MAN_DB + "].[dbo].[Log_Sheet] WHERE id_opc = " + opc + " ORDER BY id_log DESC", Fr);
            return dt.Rows.Count == 0 ? "" : dt.Rows[0][0].ToString();
        }

        /// <summary>
        /// Id 0 makes PutVuelos insert. The number is "V" plus a six-character Cod, and llegada
        /// decides which of the arrival or departure combos will list it. Place "MAD", hour "10:30"
        /// and day "LUN" are the values the flight tests later read back.
        /// </summary>
        static FO.Vuelo NuevoVuelo(bool llegada)
        {
            return new FO.Vuelo(0, "V" + Cod(6), llegada, "MAD", "10:30", "LUN", "MGA", false);
        }

        static int NuevaMoneda(float tasa)
        {
            string cod;
            // Draws three-character codes until Fila finds no currency with that cod_mone. The
            // list is read with eliminado set on the filter, so the check also covers currencies
            // that are no longer listed as active.
            do cod = Cod(3); while (Fila(S.Logica.GetMonedas(0, new SO.Moneda { eliminado = true }, "", St), "cod_mone", cod) != null);
            // Creates the currency with the given rate as its second numeric field and returns its
            // new id. The Monedas hidden later shows this rate, for example 36.5.
            return S.Logica.PutMonedas(new SO.Moneda(0, cod, "Moneda " + cod, tasa, 0f, 2, DateTime.Now, true, true, false, false), "", 0, 0, St);
        }

        // ---------------------------------------------------------------- flights
        [Fact]
        public void Vuelos_SeGuardanSeLeenYSalenEnElComboDeSuSentido()
        {
            // An arrival, so it must appear in VuelosEntradaCombo and not in VuelosSalidaCombo.
            FO.Vuelo v = NuevoVuelo(true);
            // PutVuelos returns the new id; it is cast to short to match id_vuel, which the edit
            // below needs to carry.
            short id = (short)F.Logica.PutVuelos(v, Fr);
            Assert.True(id > 0);
            // Creating a flight leaves a log row under id_opc 101009 whose text starts with "Crear
            // Vuelos [number]".
            Assert.StartsWith("Crear Vuelos [" + v.vuelo + "]", UltimoLog(101009));

            FO.Vuelo leido = F.Logica.GetVuelos(id, false, Fr);
            Assert.Equal(v.vuelo, leido.vuelo);
            Assert.True(leido.llegada);
            // The hour is compared after Trim, so trailing spaces in the stored value do not fail
            // the check.
            Assert.Equal("10:30", leido.hora.Trim());
            Assert.Equal("LUN", leido.dia_sem);
            // Arrival options read "number - place - hour", here "Vxxxxxx - MAD - 10:30".
            Assert.Contains(Opcion(id) + " >" + v.vuelo + " - MAD - 10:30", F.HTMLSelects.VuelosEntradaCombo("", 0, 180, Fr));
            Assert.DoesNotContain(Opcion(id), F.HTMLSelects.VuelosSalidaCombo("", 0, 180, Fr));
            // VuelosCombo lists flights of both directions.
            Assert.Contains(Opcion(id), F.HTMLSelects.VuelosCombo("", 0, 180, Fr));

            // Made a departure, it moves to the other combo.
            leido.id_vuel = id;
            // Changing llegada and lugar on the read-back object with its id set makes PutVuelos
            // update the flight and return the same id.
            leido.llegada = false;
            leido.lugar = "MIA";
            Assert.Equal(id, F.Logica.PutVuelos(leido, Fr));
            Assert.StartsWith("Editar Vuelos [" + v.vuelo + "]", UltimoLog(101009));
            // The option text now uses the new place MIA, and the flight has left the arrival
            // combo.
            Assert.Contains(Opcion(id) + " >" + v.vuelo + " - MIA - 10:30", F.HTMLSelects.VuelosSalidaCombo("", 0, 180, Fr));
            Assert.DoesNotContain(Opcion(id), F.HTMLSelects.VuelosEntradaCombo("", 0, 180, Fr));
        }

        [Fact]
        public void Vuelos_EliminadoSoloEnLasListasConEliminadosYSeRecupera()
        {
            FO.Vuelo v = NuevoVuelo(false);
            // The id must be stored on v so that the next PutVuelos updates this flight instead of
            // inserting another.
            v.id_vuel = (short)F.Logica.PutVuelos(v, Fr);
            // Saving with eliminado true counts as a delete and is logged as "Eliminar Vuelos".
            v.eliminado = true;
            F.Logica.PutVuelos(v, Fr);
            Assert.StartsWith("Eliminar Vuelos [" + v.vuelo + "]", UltimoLog(101009));

            Assert.DoesNotContain(Opcion(v.id_vuel), F.HTMLSelects.VuelosSalidaCombo("", 0, 180, Fr));
            Assert.DoesNotContain(Opcion(v.id_vuel), F.HTMLSelects.VuelosCombo("", 0, 180, Fr));
            // With the boolean false, GetVuelos and RepVuelos leave deleted flights out.
            Assert.Null(Fila(F.Logica.GetVuelos(new FO.Vuelo(), false, Fr), "id_vuel", v.id_vuel));
            Assert.Null(Fila(F.Logica.RepVuelos(new FO.Vuelo(), false, Fr), "id_vuel", v.id_vuel));
            // With true, the deleted flight is listed with eliminado set, and RepVuelos labels the
            // departure "Salida".
            Assert.True((bool)Fila(F.Logica.GetVuelos(new FO.Vuelo(), true, Fr), "id_vuel", v.id_vuel)["eliminado"]);
            Assert.Equal("Salida", Fila(F.Logica.RepVuelos(new FO.Vuelo(), true, Fr), "id_vuel", v.id_vuel)["tipo"]);
            // Reading a deleted flight by id without the include flag throws instead of returning
            // it.
            Assert.ThrowsAny<Exception>(() => F.Logica.GetVuelos(v.id_vuel, false, Fr));

            // Clearing eliminado and saving brings the flight back into the departure combo.
            v.eliminado = false;
            F.Logica.PutVuelos(v, Fr);
            Assert.Contains(Opcion(v.id_vuel), F.HTMLSelects.VuelosSalidaCombo("", 0, 180, Fr));
        }

        [Fact]
        public void Vuelos_SinPermisoSeRechazaYNoSeEscribeNada()
        {
            // A Front session for a user without permission on this write.
            FO.Identidad sin = Sesion.EntrarFront("sinpermiso", "sinpermiso");
            FO.Vuelo v = NuevoVuelo(true);
            // The refusal comes back as the Rechazado value, not as an exception.
            Assert.Equal(Rechazado, F.Logica.PutVuelos(v, sin));
            // Searching with deleted flights included still finds nothing, which shows no row was
            // written.
            Assert.Null(Fila(F.Logica.GetVuelos(new FO.Vuelo(), true, Fr), "vuelo", v.vuelo));
        }

        // ---------------------------------------------------------------- lodging catalogs
        [Fact]
        public void ManHab_LosCatalogosDeAlojamientoSalenEnSusCombosYHiddensSinLosInactivos()
        {
            // One seven-character code c names every catalog record in this test, so each option
            // text can be predicted exactly.
            string c = Cod(7);
            int naci = S.Logica.PutNacionalidades(new SO.Nacionalidad(0, c, "Nac " + c, false), St);
            int thab = S.Logica.PutTipoHabitaciones(new SO.TipoHabitacion(0, 0, c, "Tipo " + c, 2, 1, false, 5), St);
            int uhab = S.Logica.PutUsoHabitaciones(new SO.UsoHabitacion(0, thab, c, "Uso " + c, 2, 1, false), St);
            // The room's number is c and its floor is the first two characters of c; PisosCombo is
            // expected to offer that floor.
            int habi = S.Logica.PutHabitaciones(new SO.Habitacion(0, thab, c, true, c.Substring(0, 2), false, 0), new SO.Habitacion(), St);
            int caha = S.Logica.PutCaracteristicas(new SO.Caracteristica(0, "Car " + c, false), St);
            int rango = S.Logica.PutRangoHabi(new SO.RangoHabi(0, c, "Rango " + c, false), St);
            // Two availability groups, whose fourth argument differs: the one made with false must
            // not appear in the combo.
            S.Logica.PutGruposDisponibilidades(new SO.GrupoDisponibilidad(0, "Disp " + c, 1, true), St);
            S.Logica.PutGruposDisponibilidades(new SO.GrupoDisponibilidad(0, "Inactivo " + c, 1, false), St);
            // The Put return is not used; the active group's id is looked up by its description.
            int disp = Id(F.Logica.GetGruposDisponibilidadesCombo(Fr), "desc_disp", "Disp " + c, "id_disp");

            // Nationalities, room types, uses and ranges show "code - description", while rooms,
            // features and groups show one text only.
            Assert.Contains(Opcion(naci) + " >" + c + " - Nac " + c + " <", F.HTMLSelects.NacionalidadesCombo("", 0, 180, Fr));
            Assert.Contains(Opcion(thab) + " >" + c + " - Tipo " + c + " <", F.HTMLSelects.TipoHabitacionesCombo("", 0, 180, Fr));
            Assert.Contains(Opcion(uhab) + " >" + c + " - Uso " + c + " <", F.HTMLSelects.UsoHabitacionesCombo("", 0, 180, Fr));
            Assert.Contains(Opcion(habi) + " >" + c + " <", F.HTMLSelects.HabitacionesCombo("", 0, 180, Fr));
            Assert.Contains(Opcion(caha) + " >Car " + c + " <", F.HTMLSelects.CaracteristicasCombo("", 0, 180, Fr));
            Assert.Contains(Opcion(rango) + " >" + c + " - Rango " + c + " <", F.HTMLSelects.RangoHabitacionesCombo("", 0, 180, Fr));
            Assert.Contains(Opcion(disp) + " >Disp " + c + " <", F.HTMLSelects.GruposDisponibilidades("", 0, 180, Fr));
            Assert.DoesNotContain("Inactivo " + c, F.HTMLSelects.GruposDisponibilidades("", 0, 180, Fr));
            // Floor options use the floor string as both value and text.
            Assert.Contains(Opcion(c.Substring(0, 2)) + " >" + c.Substring(0, 2) + " <", F.HTMLSelects.PisosCombo("", 0, 180, Fr));
            // The hidden id carries the room type and the 2 and 1 given to the UsoHabitacion, as
            // _A2_N1, and its value is the use id.
            Assert.Contains("id=\"HID_UH_T" + thab + "_A2_N1\" value=\"" + uhab + "\"", F.Hiddens.UsosHab(Fr));
            // Each room has a hidden field holding its room type id.
            Assert.Contains("id=\"HID_habi_id_thab_" + habi + "\" value=\"" + thab + "\"", F.Hiddens.Habitaciones(Fr));
        }

        [Fact]
        public void Habitaciones_LaEliminadaSoloEnAllSuPisoSeVaYReverseInvierteElOrden()
        {
            string c = Cod(6), piso;
            // Draws floor codes until one is not yet offered by PisosCombo, so the later check
            // that the floor has gone is meaningful.
            do piso = Cod(2); while (F.HTMLSelects.PisosCombo("", 0, 180, Fr).Contains(Opcion(piso)));
            int thab = S.Logica.PutTipoHabitaciones(new SO.TipoHabitacion(0, 0, c, "Tipo " + c, 2, 1, false, 5), St);
            SO.Habitacion a = new SO.Habitacion(0, thab, "A" + c, true, piso, false, 0);
            a.id_habi = S.Logica.PutHabitaciones(a, new SO.Habitacion(), St);
            // Room B has an empty floor, so only room A adds this floor to the list.
            int b = S.Logica.PutHabitaciones(new SO.Habitacion(0, thab, "B" + c, true, "", false, 0), new SO.Habitacion(), St);

            string normal = F.HTMLSelects.HabitacionesCombo("", 0, 180, Fr), inverso = F.HTMLSelects.HabitacionesComboReverse("", 0, 180, Fr);
            // Both numbers end in c, so "A" sorts before "B": the normal list puts A first and the
            // Reverse list puts B first.
            Assert.True(normal.IndexOf(Opcion(a.id_habi)) < normal.IndexOf(Opcion(b)));
            Assert.True(inverso.IndexOf(Opcion(b)) < inverso.IndexOf(Opcion(a.id_habi)));
            Assert.Contains(Opcion(piso), F.HTMLSelects.PisosCombo("", 0, 180, Fr));

            a.eliminado = true;
            // The update passes the room in both Habitacion positions, where the inserts passed an
            // empty Habitacion second.
            S.Logica.PutHabitaciones(a, a, St);
            Assert.DoesNotContain(Opcion(a.id_habi), F.HTMLSelects.HabitacionesCombo("", 0, 180, Fr));
            Assert.DoesNotContain(Opcion(a.id_habi), F.HTMLSelects.HabitacionesComboReverse("", 0, 180, Fr));
            // The deleted room is kept only by the All variants, and ReverseAll keeps the reversed
            // order.
            Assert.Contains(Opcion(a.id_habi), F.HTMLSelects.HabitacionesComboAll("", 0, 180, Fr));
            string todasInv = F.HTMLSelects.HabitacionesComboReverseAll("", 0, 180, Fr);
            Assert.True(todasInv.IndexOf(Opcion(b)) < todasInv.IndexOf(Opcion(a.id_habi)));
            // The floor disappears once its only room is deleted.
            Assert.DoesNotContain(Opcion(piso), F.HTMLSelects.PisosCombo("", 0, 180, Fr));
            // Room B's empty floor does not produce an option with an empty value and blank text
            // in PisosComboNinguno.
            Assert.DoesNotContain(Opcion("") + " > </option>", F.HTMLSelects.PisosComboNinguno("", 0, 180, Fr));

            // Re-saving the type with its seventh argument true removes it from the plain combo
            // but not from TipoHabitacionesComboAll.
            S.Logica.PutTipoHabitaciones(new SO.TipoHabitacion(thab, 0, c, "Tipo " + c, 2, 1, true, 5), St);
            Assert.DoesNotContain(Opcion(thab), F.HTMLSelects.TipoHabitacionesCombo("", 0, 180, Fr));
            Assert.Contains(Opcion(thab), F.HTMLSelects.TipoHabitacionesComboAll("", 0, 180, Fr));
        }

        [Fact]
        public void MonedasYRegimenes_LosCombosExistentesMuestranCodigoYDescripcion()
        {
            int mone = NuevaMoneda(36.5f);
            // The currency code is read back from the combo, because NuevaMoneda returns only the
            // id.
            DataRow m = Fila(F.Logica.GetMonedasCombo(Fr), "id_mone", mone);
            string cod = m["cod_mone"].ToString();
            Assert.Contains(Opcion(mone) + " >" + cod + " - Moneda " + cod + " <", F.HTMLSelects.MonedasCombo("", 0, 180, Fr));
            // The Monedas hidden field holds the rate exactly as given, 36.5.
            Assert.Contains("id=\"HID_MO_tasa_" + mone + "\" value=\"36.5\"", F.Hiddens.Monedas(Fr));

            string r = Cod(8);
            int ralo = S.Logica.PutRegimenesAlojamiento(new SO.RegimenAlojamiento(0, r, "Reg " + r, false), St);
            Assert.Contains(Opcion(ralo) + " >" + r + " - Reg " + r + " <", F.HTMLSelects.RegimenesAlojamientoCombo("", 0, 180, Fr));
            // Saving the regime with its last flag true removes it from the plain combo; the All
            // combo still shows it with its code and description.
            S.Logica.PutRegimenesAlojamiento(new SO.RegimenAlojamiento(ralo, r, "Reg " + r, true), St);
            Assert.DoesNotContain(Opcion(ralo), F.HTMLSelects.RegimenesAlojamientoCombo("", 0, 180, Fr));
            Assert.Contains(Opcion(ralo) + " >" + r + " - Reg " + r + " <", F.HTMLSelects.RegimenesAlojamientoComboAll("", 0, 180, Fr));
        }

        [Fact]
        public void DynamicCombo_DaLasOpcionesDeLaConsultaDeSuDefinicion()
        {
            string c = Cod(7);
            int naci = S.Logica.PutNacionalidades(new SO.Nacionalidad(0, c, "Nac " + c, false), St);
            // Definition 1 yields nationality options in "code - description" form, ending in
            // </option>.
            Assert.Contains(Opcion(naci) + " >" + c + " - Nac " + c + " </option>", F.HTMLSelects.DynamicCombo(1, Fr));
            // An id with no definition gives an empty string rather than an exception.
            Assert.Equal("", F.HTMLSelects.DynamicCombo(987654, Fr));
        }

        // ---------------------------------------------------------------- commercial catalogs
        [Fact]
        public void EmpresasMercadosAgentesYDescuentos_SalenEnSusCombosYLosEliminadosSoloEnAll()
        {
            string c = Cod(8);
            // Empresas, mercados and agents are looked up by description because their Put returns
            // are not used.
            S.Logica.PutEmpresas(new SO.Empresa(0, "Emp " + c, false, false, false), St);
            int agen = Id(F.Logica.GetEmpresasCombo(Fr), "agencia", "Emp " + c, "id_agen");
            Assert.Contains(Opcion(agen) + " >Emp " + c + " <", F.HTMLSelects.EmpresasCombo("", 0, 180, Fr));
            S.Logica.PutMercados(new SO.Mercado(0, "Merc " + c, false), St);
            int merc = Id(F.Logica.GetMercadosCombo(Fr), "desc_merc", "Merc " + c, "id_merc");
            Assert.Contains(Opcion(merc) + " >Merc " + c + " <", F.HTMLSelects.MercadosCombo("", 0, 180, Fr));
            S.Logica.PutAgenteVentas(new SO.AgenteVentas(0, "Agente " + c, "", "", "", false), St);
            int venta = Id(F.Logica.GetAgenteVentasCombo(Fr), "Nombre", "Agente " + c, "id_venta");
            Assert.Contains(Opcion(venta) + " >Agente " + c + " <", F.HTMLSelects.AgenteVentasCombo("", 0, 180, Fr));

            // Re-saving with each record's deleted flag true, using the found ids, turns the
            // insert into an update.
            S.Logica.PutEmpresas(new SO.Empresa(agen, "Emp " + c, false, false, true), St);
            S.Logica.PutMercados(new SO.Mercado(merc, "Merc " + c, true), St);
            Assert.DoesNotContain(Opcion(agen), F.HTMLSelects.EmpresasCombo("", 0, 180, Fr));
            Assert.Contains(Opcion(agen), F.HTMLSelects.EmpresasComboAll("", 0, 180, Fr));
            Assert.DoesNotContain(Opcion(merc), F.HTMLSelects.MercadosCombo("", 0, 180, Fr));
            Assert.Contains(Opcion(merc), F.HTMLSelects.MercadosComboAll("", 0, 180, Fr));

            // Modo 2 keeps tipo_dcto 1 only, Modo 1 leaves out tipo_dcto 4.
            S.Logica.PutDescuentos(new SO.Descuento(0, "D1 " + c, true, "", 1, 5f, false), St);
            S.Logica.PutDescuentos(new SO.Descuento(0, "D4 " + c, true, "", 4, 10f, false), St);
            // Modo 0 applies neither filter, so the type-4 discount is listed.
            Assert.Contains(">D4 " + c + " <", F.HTMLSelects.DescuentosCombo(0, "", 0, 180, Fr));
            Assert.DoesNotContain(">D4 " + c + " <", F.HTMLSelects.DescuentosCombo(1, "", 0, 180, Fr));
            Assert.Contains(">D1 " + c + " <", F.HTMLSelects.DescuentosCombo(2, "", 0, 180, Fr));
        }

        [Fact]
        public void ServFact_ComboXMonedaConSuPrecioYReverseInvierteElOrden()
        {
            string c = Cod(8);
            int mone = NuevaMoneda(1f);
            // Two billing services whose codes differ only in the A or B prefix, which fixes their
            // relative order in both lists.
            S.Logica.PutServFact(new SO.ServFact(0, 0, "A" + c, "Serv A", true, false), St);
            S.Logica.PutServFact(new SO.ServFact(0, 0, "B" + c, "Serv B", true, false), St);
            int a = Id(F.Logica.GetServFactCombo(Fr), "cod_con0", "A" + c, "id_con0");
            int b = Id(F.Logica.GetServFactCombo(Fr), "cod_con0", "B" + c, "id_con0");
            string normal = F.HTMLSelects.ServFact("", 0, 180, Fr), inverso = F.HTMLSelects.ServFactReverse("", 0, 180, Fr);
            Assert.Contains(Opcion(a) + " >A" + c + " - Serv A <", normal);
            Assert.True(normal.IndexOf(Opcion(a)) < normal.IndexOf(Opcion(b)));
            Assert.True(inverso.IndexOf(Opcion(b)) < inverso.IndexOf(Opcion(a)));

            // Gives service a a price of 12 in the new currency; service b gets none.
            S.Logica.PutServFactMoneda(new SO.ServFactMoneda(0, mone, a, 12, false), St);
            // The row's id_pre0 is the price id. The per-currency options use it as their value,
            // unlike ServFact, which uses id_con0.
            DataRow p = Fila(F.Logica.GetServFactXMonedaCombo(mone, Fr), "id_con0", a);
            // Service b has no price in this currency, so it is missing from the per-currency
            // list.
            Assert.Null(Fila(F.Logica.GetServFactXMonedaCombo(mone, Fr), "id_con0", b));
            Assert.Contains(Opcion(p["id_pre0"]) + " >A" + c + " - Serv A <", F.HTMLSelects.ServFactXMonedaOptions(mone, "", 0, 180, Fr));
            // The expected value uses the same {0:N2} format as the page, so it matches under the
            // culture the tests run in.
            Assert.Contains("id=\"HID_SF_M" + mone + "_P0" + p["id_pre0"] + "_PR\" value=\"" + String.Format("{0:N2}", 12f) + "\"", F.Hiddens.ServiciosFacturacion(Fr));
        }

        [Fact]
        public void CobrosFoliosYEnlaces_SeFiltranPorMoneda()
        {
            string c = Cod(8);
            int m1 = NuevaMoneda(1f), m2 = NuevaMoneda(2f);
            // The charge type belongs to currency m1.
            S.Logica.PutTipoCobros(new SO.TipoCobro(0, "T" + c, "Cobro " + c, m1, 3, false, "", 0f, 0, 0, 0, true, false), St);
            int tcob = Id(F.Logica.GetTipoCobrosCombo(0, 0, Fr), "cod_tcob", "T" + c, "id_tcob");
            // With first argument 1 the list is filtered by currency, so the type shows for m1 and
            // not for m2. With 0 it shows for any currency.
            Assert.Contains(Opcion(tcob) + " >Cobro " + c + " <", F.HTMLSelects.TipoCobrosCombo(1, m1, "", 0, 180, Fr));
            Assert.DoesNotContain(Opcion(tcob), F.HTMLSelects.TipoCobrosCombo(1, m2, "", 0, 180, Fr));
            Assert.Contains(Opcion(tcob), F.HTMLSelects.TipoCobrosCombo(0, m2, "", 0, 180, Fr));
            // The TipoCobros hidden field for this type holds the text "True".
            Assert.Contains("id=\"HID_TC_TipoCxc_" + tcob + "\" value=\"True\"", F.Hiddens.TipoCobros(1, m1, Fr));

            S.Logica.PutEnlacesPrepagos(new SO.EnlacePrepagos(0, "E" + c, m1, "", 0, 0, 0, 0, 0, false), St);
            int endg = Id(F.Logica.GetEnlacesPrepagosComboAll(Fr), "cod_endg", "E" + c, "id_endg");
            // Prepaid links are listed only for their own currency, m1.
            Assert.Contains(Opcion(endg) + " >E" + c + " <", F.HTMLSelects.EnlacesPrepagosCombo(m1, "", 0, 180, Fr));
            Assert.DoesNotContain(Opcion(endg), F.HTMLSelects.EnlacesPrepagosCombo(m2, "", 0, 180, Fr));

            // A numeric folio code from Azar between 1000 and 30000, which fits in a short.
            short cod = (short)Azar.Next(1000, 30000);
            S.Logica.PutTipoFolios(new SO.TipoFolio(0, cod, "Folio " + c, false, 0, 0, false, m2, 0, 0, false), St);
            int tipo = Id(F.Logica.GetTipoFoliosCombo(Fr), "desc_tipo", "Folio " + c, "id_tipo");
            // External folio type options read "numeric code - description".
            Assert.Contains(Opcion(tipo) + " >" + cod + " - Folio " + c + " <", F.HTMLSelects.TipoFoliosExternosCombo("", 0, 180, Fr));
            // The hidden field ties the folio type to its currency, m2.
            Assert.Contains("id=\"HID_TFE_id_mone_" + tipo + "\" value=\"" + m2 + "\"", F.Hiddens.TipoFolios(Fr));
        }

        // ---------------------------------------------------------------- contracts
        [Fact]
        public void Tarifas_ComboBusquedaDeRoomingYTasaPorMoneda()
        {
            string c = Cod(6);
            int mone = NuevaMoneda(36.5f);
            S.Logica.PutEmpresas(new SO.Empresa(0, "Agencia " + c, false, false, false), St);
            // The second argument differs between the two companies; only the contract of the
            // first ("Agencia") appears in ContratosAgenciaCombo.
            S.Logica.PutEmpresas(new SO.Empresa(0, "Directa " + c, true, false, false), St);
            int agencia = Id(F.Logica.GetEmpresasCombo(Fr), "agencia", "Agencia " + c, "id_agen");
            int directa = Id(F.Logica.GetEmpresasCombo(Fr), "agencia", "Directa " + c, "id_agen");
            int ca = S.Logica.PutContratos(new SO.Contrato(0, "A" + c, "Tour " + c, 0, agencia, 0, 0, 0, mone, 0f, false, 0, 0, 0, 0, 0, "", false, 0, false), St);
            // Contract cd has its own 40 in the field where ca has 0; both use the currency whose
            // rate is 36.5.
            int cd = S.Logica.PutContratos(new SO.Contrato(0, "D" + c, "Web " + c, 0, directa, 0, 0, 0, mone, 40f, false, 0, 0, 0, 0, 0, "", false, 0, false), St);

            Assert.Contains(Opcion(ca) + " >A" + c + " - Tour " + c + " <", F.HTMLSelects.ContratosCombo("", 0, 180, Fr));
            Assert.Contains(Opcion(ca), F.HTMLSelects.ContratosAgenciaCombo("", 0, 180, Fr));
            Assert.DoesNotContain(Opcion(cd), F.HTMLSelects.ContratosAgenciaCombo("", 0, 180, Fr));
            // Both contract codes contain c ("A"+c, "D"+c), so searching by c alone returns
            // exactly these two.
            DataTable todas = F.Logica.FindTarifas(c, "", false, Fr);
            Assert.Equal(2, todas.Rows.Count);
            // The rooming search with true finds the agency contract by description; the direct
            // one's "Web" description gives no rows.
            DataTable rooming = F.Logica.FindTarifas("", "Tour " + c, true, Fr);
            Assert.Single(rooming.Rows);
            Assert.Equal(ca.ToString(), rooming.Rows[0]["id_cont"].ToString());
            Assert.Empty(F.Logica.FindTarifas("", "Web " + c, true, Fr).Rows);

            string hid = F.Hiddens.TarifasXMoneda(Fr);
            Assert.Contains("id=\"HID_TariXMone_" + ca + "_id_mone\" value=\"" + mone + "\"", hid);
            // ca, with 0 in its own field, reports the currency rate 36.5, while cd reports its
            // own 40. Both use {0:N8}.
            Assert.Contains("id=\"HID_TariXMone_" + ca + "_tasa\" value=\"" + String.Format("{0:N8}", 36.5f) + "\"", hid);
            Assert.Contains("id=\"HID_TariXMone_" + cd + "_tasa\" value=\"" + String.Format("{0:N8}", 40f) + "\"", hid);
        }

        // ---------------------------------------------------------------- groups, external folios
        [Fact]
        public void Grupos_SalenEnSuComboMientrasNoSeEliminan()
        {
            string d = "Grupo " + Cod(8);
            // Groups are written through the Front's PutGrupos, which returns the new id.
            int id = F.Logica.PutGrupos(new FO.Grupo(0, d, false), Fr);
            Assert.Contains(Opcion(id) + " >" + d + " <", F.HTMLSelects.GruposCombo("", 0, 180, Fr));
            // Re-saving with the id and true removes the group from GroupsCombo.
            F.Logica.PutGrupos(new FO.Grupo(id, d, true), Fr);
            Assert.DoesNotContain(Opcion(id), F.HTMLSelects.GruposCombo("", 0, 180, Fr));
        }

        [Fact]
        public void FoliosExternos_NoCCDejaFueraLaCuentaCasaYAllLosEliminados()
        {
            string c = Cod(8);
            int mone = NuevaMoneda(1f);
            short cod = (short)Azar.Next(1000, 30000);
            // Unlike the folio type in the charges test, this one is created with its fourth
            // argument true. Folios of this type are expected to be left out of the NoCC lists.
            S.Logica.PutTipoFolios(new SO.TipoFolio(0, cod, "CC " + c, true, 0, 0, false, mone, 0, 0, false), St);
            int tipoCC = Id(F.Logica.GetTipoFoliosCombo(Fr), "desc_tipo", "CC " + c, "id_tipo");
            // The holder name "Casa "+c is the only handle on this folio; its id is found through
            // ComboAll by nombre_titular.
            F.Logica.PutFoliosExternos(new FO.FolioExterno(0, 0, 0, 0, 0, tipoCC, "Casa " + c, DateTime.Today.AddYears(1), DateTime.Today, 0, 0, 0, false, 0, false), Fr);
            int tarj = Id(F.Logica.GetFoliosExternosComboAll(Fr), "nombre_titular", "Casa " + c, "id_tarj");

            // FoliosExternosCombo and its Reverse take no width argument, unlike most combos here.
            Assert.Contains(Opcion(tarj), F.HTMLSelects.FoliosExternosCombo("", 0, Fr));
            Assert.Contains(Opcion(tarj), F.HTMLSelects.FoliosExternosComboReverse("", 0, Fr));
            Assert.DoesNotContain(Opcion(tarj), F.HTMLSelects.FoliosExternosNoCCCombo("", 0, Fr));
            Assert.DoesNotContain(Opcion(tarj), F.HTMLSelects.FoliosExternosNoCCComboAll("", 0, Fr));
            // The All list is checked by its " - Casa c" text instead of by id.
            Assert.Contains(" - Casa " + c + " <", F.HTMLSelects.FoliosExternosComboAll("", 0, 180, Fr));
        }
    }
}
