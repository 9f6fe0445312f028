/*
 * Integration tests for company invoices and the screens around them, run against a live session.
 * Catalogs, contracts, stays, rooming lists and closed folios are built through their own Put
 * methods; the test then reads them back through combos, hidden fields, printed details and report
 * queries. The small static helpers at the top build one unique invoice, agency service, charge or
 * check-in each, so the tests do not depend on one another's data. The charge, total and close
 * tests depend on calling order: validate, charge, correct, total, close, and then confirm that
 * the closed invoice refuses further writes.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;
using Seven.Front.Business;
using Seven.Front.Objects;
using Seven.Front.Printing;
using SO = Seven.Front.Settings.Objects;
using SL = Seven.Front.Settings.Business.Logica;
using static SevenFront.Tests.Sesion;

namespace SevenFront.Tests
{
    /// <summary>
    /// Company invoices (concepts, prices, rooms, non-lodged guests, charges, totals, close), the
    /// agency service combos, authorized professionals of rooming lists and the notes issuer. The
    /// catalogs, contracts, stays, rooming lists and closed folios come from their owners' Put methods.
    /// </summary>
    public class FacturacionEmpresasTests
    {
        /// <summary>
        /// Every call in this class writes through the front-office identity, so permission checks
        /// and the user recorded in the log follow that session.
        /// </summary>
        static Identidad F { get { return Sesion.Front; } }
        /// <summary>
        /// Parses through ToString so the same helper accepts numeric cells and the formatted
        /// strings that several queries return.
        /// </summary>
        static double Num(object v) { return double.Parse(v.ToString()); }

        /// <summary>
        /// Creates an invoice that runs from today to three days later with the given reference; a
        /// nonzero id_cont links it to a contract so that its concepts can price from that
        /// contract.
        /// </summary>
        static int Factura(string referencia, int id_cont = 0)
        {
            return Logica.PutFacturaEmpresas(new FacturaEmpresa(0, 0, 0, 0, 0, id_cont, Hoy, Hoy.AddDays(3), "obs", referencia, Hoy, 0, 1, Hoy, false, false), F);
        }

        /// <summary>
        /// Only the reference filter is switched on (the flag before r), so a unique reference
        /// matches at most one invoice.
        /// </summary>
        static FacturaEmpresaFiltro PorReferencia(string r) { return new FacturaEmpresaFiltro(false, 0, false, 0, true, r, false, 0, Hoy, Hoy, false, 0, Hoy, Hoy); }

        /// <summary>
        /// Codes come from Unico, so each call yields a distinct agency service; passing eliminado
        /// saves it already deleted.
        /// </summary>
        static int ServicioAgencia(string cod, bool eliminado = false)
        {
            return SL.PutServiciosAgencias(new SO.ServicioAgencias(0, cod, "Servicio " + cod, "H", 0, 0, false, 0, DateTime.Today, 0, eliminado), Sesion.Settings);
        }

        /// <summary>
        /// The zero third argument means the charge corrects no line and the true flag marks it as
        /// a charge; the correction in Cargos_CorreccionDetalleTotalesYCierre passes a line id and
        /// false instead.
        /// </summary>
        static int Cargo(int id_faca, int id_cfag, double importe)
        {
            return Logica.PutFACargos(new FACargo(id_faca, id_cfag, 0, "", importe, "", true, F.U), F);
        }

        /// <summary>
        /// Builds a fresh room type, use and room so the check-in never collides with an occupied
        /// room; the returned id is later matched against the id_face column of the invoice's
        /// stays.
        /// </summary>
        static int CheckIn(string huesped)
        {
            SO.Identidad s = Sesion.Settings;
            int thab = SL.PutTipoHabitaciones(new SO.TipoHabitacion(0, 0, Unico("T"), "Tipo", 2, 1, false, 5), s);
            int uhab = SL.PutUsoHabitaciones(new SO.UsoHabitacion(0, thab, Unico("U"), "Doble", 2, 1, false), s);
            int habi = SL.PutHabitaciones(new SO.Habitacion(0, thab, Unico("H"), true, "", false, 0), new SO.Habitacion(), s);
            DataTable h = new DataTable();
            // The guest table passes every cell as a string: id_facn "0" for a new guest and the
            // adult flag as the text "True".
            h.Columns.Add("id_facn"); h.Columns.Add("nombre"); h.Columns.Add("adulto");
            h.Rows.Add("0", huesped, "True");
            return Logica.PutOHCheckIn(new OHCheckIn { id_habi = habi, id_uhab = uhab, fecha_ent = Hoy, fecha_sal = Hoy.AddDays(2), precio = 80 }, 0, false, h, F);
        }

        [Fact]
        public void Servicios_CombosDeAgenciaYSimplesDeLaRegion()
        {
            SO.Identidad s = Sesion.Settings;
            string simple = Unico("SIM"), dp = Unico("DP");
            // The first simple service has its difference-of-price flag off and a value of 40; the
            // second, saved below, has that flag on, which decides which of the two combos each
            // one appears in.
            int id_csim = SL.PutServSimplesAgencias(new SO.ServSimpleAgencias(0, simple, "Simple " + simple, "X", 0, false, false, true, 40), s);
            SL.PutServSimplesAgencias(new SO.ServSimpleAgencias(0, dp, "Dif " + dp, "X", 0, true, false, false, 0), s);
            string cod = Unico("SA"), borrado = Unico("SB");
            int id_cfag = ServicioAgencia(cod);
            int id_borrado = ServicioAgencia(borrado);
            // Saving again with the id and eliminado true deletes the second service, so it must
            // vanish from the "ninguno" combo yet stay in the all-services combo and the hidden
            // fields.
            SL.PutServiciosAgencias(new SO.ServicioAgencias(id_borrado, borrado, "x", "H", 0, 0, false, 0, DateTime.Today, 0, true), s);
            // Links the simple service to the live agency service, which is what
            // GetServSimplesAgenciasXSA returns as its single row.
            SL.PutServiciosAgenciaServiciosSimples(new SO.ServicioAgenciaServicioSimple(id_csim, id_cfag, 1, false), s);

            Assert.Contains(cod + " - Servicio " + cod, HTMLSelects.ServiciosAgenciaCombo("", 0, F));
            Assert.Contains(cod, HTMLSelects.ServiciosAgenciaNoUhabCombo("", 0, F));
            Assert.DoesNotContain(borrado, HTMLSelects.ServiciosAgenciaComboNinguno("", 0, F));
            Assert.Contains(borrado, HTMLSelects.ServiciosAgenciaComboAll("", 0, F));
            Assert.Contains("HID_SA_tipo_cfag_" + id_borrado + "\"", Hiddens.ServAgen(F));

            // NoDP lists only simple services without the difference flag, while
            // SADiferenciaPrecio lists only those with it, so each service shows up in exactly one
            // of the two.
            Assert.Contains("Simple " + simple, HTMLSelects.ServiciosSimplesNoDP("", 0, F));
            Assert.DoesNotContain("Dif " + dp, HTMLSelects.ServiciosSimplesNoDP("", 0, F));
            Assert.Contains("Dif " + dp, HTMLSelects.SADiferenciaPrecio("", 0, F));
            Assert.DoesNotContain("Simple " + simple, HTMLSelects.SADiferenciaPrecio("", 0, F));
            Assert.NotNull(Fila(HTMLSelects.SAServiciosSimplesJQGrid("", 0, F), "id_csim", id_csim));
            Assert.NotNull(Fila(Logica.GetServSimplesAgenciasCombo(F), "id_csim", id_csim));
            Assert.Equal(id_csim, (int)Num(Logica.GetServSimplesAgenciasXSA(id_cfag, F).Rows.Cast<DataRow>().Single()["id_csim"]));
        }

        [Fact]
        public void Facturas_GuardaBuscaListaModificaYElimina()
        {
            string referencia = Unico("REF");
            int id = Factura(referencia);
            Assert.True(id > 0);

            // The number read back as nro_cheque is assigned when the invoice is saved, since
            // Factura passes zero for it.
            FacturaEmpresa fa = Logica.GetFacturaEmpresas(id, false, F);
            Assert.Equal(Hoy.AddDays(3), fa.fecha_hasta);
            Assert.True(fa.nro_cheque > 0);
            Assert.Equal(0, fa.Prepagado);
            Assert.Single(Logica.GetFacturaEmpresas(new FacturaEmpresa(), PorReferencia(referencia), false, F).Rows);
            Assert.NotNull(Fila(Logica.RepFacturaEmpresas(new FacturaEmpresa(), false, F), "id_faca", id));

            FacturaEmpresaFiltro porFecha = PorReferencia(referencia);
            // The invoice ends three days from today, so a departure filter set two days from
            // today is expected to exclude it.
            porFecha.Fil_fecha_sal = true; porFecha.Fil_fecha_sal_modo = 0; porFecha.vFil_fecha_sal = Hoy.AddDays(2);
            Assert.Empty(Logica.GetFacturaEmpresas(new FacturaEmpresa(), porFecha, false, F).Rows);

            fa.id_faca = id; fa.observaciones = "cambiada";
            Assert.Equal(id, Logica.PutFacturaEmpresas(fa, F));
            Assert.Equal("cambiada", Logica.GetFacturaEmpresas(id, false, F).observaciones);
            // Deletion is a flag on the record: after it the invoice is hidden by default and only
            // found when the include-deleted argument is true.
            fa.eliminado = true;
            Logica.PutFacturaEmpresas(fa, F);
            Assert.Empty(Logica.GetFacturaEmpresas(new FacturaEmpresa(), PorReferencia(referencia), false, F).Rows);
            Assert.Single(Logica.GetFacturaEmpresas(new FacturaEmpresa(), PorReferencia(referencia), true, F).Rows);

            // The deletion is logged with the invoice id and its reference, which is why the row
            // is located by that prefix.
            Assert.Contains(Logica.GetLogSheet(DateTime.Today, DateTime.Today, 1, F).Rows.Cast<DataRow>(),
                r => r["observaciones"].ToString().StartsWith("Eliminar Factura de Empresa [" + id + ": " + referencia));
        }

        [Fact]
        public void Facturas_SinPermisoNoSeEscribe()
        {
            // The other writes of this area refuse through the same FoliosBD.Escribir branch.
            var sin = Sesion.EntrarFront("sinpermiso", "sinpermiso");
            string referencia = Unico("NO");
            // A write by an identity without permission returns the shared Rechazado value, and a
            // search that includes deleted rows confirms nothing was stored.
            Assert.Equal(Rechazado, Logica.PutFacturaEmpresas(new FacturaEmpresa(0, 0, 0, 0, 0, 0, Hoy, Hoy, "", referencia, Hoy, 0, 1, Hoy, false, false), sin));
            Assert.Empty(Logica.GetFacturaEmpresas(new FacturaEmpresa(), PorReferencia(referencia), true, F).Rows);
        }

        [Fact]
        public void Conceptos_PreciosDelContratoPorcentualesYPrecioDeLosCargos()
        {
            SO.Identidad s = Sesion.Settings;
            int id_temp = SL.PutTemporadas(new SO.Temporada(0, Unico("T"), false), s);
            // The period runs from five days before today to thirty days after, which covers the
            // invoice dates used below but not the range starting forty days ahead.
            int actual = SL.PutPeriodos(new SO.Periodo(0, id_temp, Hoy.AddDays(-5), Hoy.AddDays(30), 0, 1, 30), s);
            int id_cont = SL.PutContratos(new SO.Contrato(0, Unico("C"), "Contrato", 1, 1, 1, 0, id_temp, 1, 0, false, 1, 0, 3, 0, 0, "", false, 0, false), s);
            string alo = Unico("AL"), sup = Unico("SU");
            int cfag = ServicioAgencia(alo), cfag2 = ServicioAgencia(sup);
            DataTable det = new DataTable(); det.Columns.Add("Id"); det.Columns.Add("precio");
            det.Rows.Add(actual, "100");
            // The detail table gives the agency service a price of 100 for that period; the same
            // table is reused with price 0 for the second service.
            int ccon = SL.PutContratoPreciosEmpresa(new SO.ContratoPrecioEmpresa(0, id_cont, cfag, true, 1, false), det, s);
            det.Rows[0]["precio"] = "0";
            int ccon2 = SL.PutContratoPreciosEmpresa(new SO.ContratoPrecioEmpresa(0, id_cont, cfag2, true, 1, false), det, s);

            // A service priced at 0 is left out of the normal concept combo and appears only in
            // the percentage combo, which is what these two checks expect.
            Assert.NotNull(Fila(HTMLSelects.FAServiciosAgenciaComboJQGrid(id_cont, Hoy, Hoy.AddDays(3), F), "id_ccon", ccon));
            Assert.Null(Fila(HTMLSelects.FAServiciosAgenciaComboJQGrid(id_cont, Hoy, Hoy.AddDays(3), F), "id_ccon", ccon2));
            Assert.NotNull(Fila(HTMLSelects.FAServiciosAgenciaPorcComboJQGrid(id_cont, Hoy, Hoy.AddDays(3), F), "id_ccon", ccon2));
            // Dates outside every period of the contract's season leave the concept combo empty.
            Assert.Empty(HTMLSelects.FAServiciosAgenciaComboJQGrid(id_cont, Hoy.AddDays(40), Hoy.AddDays(41), F).Rows);

            int faca = Factura(Unico("CON"), id_cont);
            // The concept covers today to three days ahead for 2 pax, so it gets one price row at
            // 100 whose end date fecha_2 is the concept's end.
            int facp = Logica.PutFAConceptos(new FAConcepto(0, faca, ccon, Hoy, Hoy.AddDays(3), 2, false), F);
            DataRow precio = Logica.GetFAConceptoPrecio(facp, F).Rows.Cast<DataRow>().Single();
            Assert.Equal(100, Num(precio["precio"]));
            Assert.Equal(Hoy.AddDays(3), DateTime.Parse(precio["fecha_2"].ToString()));
            // 100 per night over 3 nights for 2 pax gives 600.
            Assert.Equal(600f, Logica.GetFACargosPrecio(faca, cfag, F));

            // The last night at 130: 2 nights at 100 and 1 at 130, for 2 pax.
            Logica.PutFAConceptoPrecio(new FAConceptoPrecio((int)Num(precio["id_fapp"]), facp, Hoy, Hoy.AddDays(1), 100, false), F);
            Logica.PutFAConceptoPrecio(new FAConceptoPrecio(0, facp, Hoy.AddDays(2), Hoy.AddDays(2), 130, false), F);
            // (2 × 100 + 130) × 2 pax = 660.
            Assert.Equal(660f, Logica.GetFACargosPrecio(faca, cfag, F));

            // 50 % of the first night's price, once.
            int facs = Logica.PutFAConceptosPorcentual(new FAConceptoPorcentual(0, facp, ccon2, 1, false), F);
            Logica.PutFAConceptosPorcentualPorc(new FAConceptoPorcentualPorc(0, facs, Hoy, Hoy, 50, false), F);
            // The percentage concept applies 50 % to the one night of today, priced at 100, with
            // quantity 1, giving 50.
            Assert.Equal(50f, Logica.GetFACargosPrecio(faca, cfag2, F));
            Assert.Equal(sup, Logica.GetFAConceptosPorcentual(facp, F).Rows[0]["cod_cfag"].ToString());
            string xfa = HTMLSelects.FAServiciosAgenciaXFAComboOptions(faca, Hoy, Hoy, F);
            Assert.Contains(alo, xfa);
            Assert.Contains(sup, xfa);

            // A simple service worth 40 % of the agency service.
            int csim = SL.PutServSimplesAgencias(new SO.ServSimpleAgencias(0, Unico("S"), "Parte", "X", 0, false, false, true, 40), s);
            SL.PutServiciosAgenciaServiciosSimples(new SO.ServicioAgenciaServicioSimple(csim, cfag, 1, false), s);
            // 40 % of the agency service's 660 gives 264 for the simple component.
            Assert.Equal(264f, Logica.GetFACargosCompPrecio(faca, cfag, csim.ToString(), F));

            // Deleting the concept also removes what it priced, so the service's charge price
            // falls back to 0.
            Logica.PutFAConceptos(new FAConcepto(facp, faca, ccon, Hoy, Hoy.AddDays(3), 2, true), F);
            Assert.Empty(Logica.GetFAConceptos(faca, F).Rows);
            Assert.Equal(0f, Logica.GetFACargosPrecio(faca, cfag, F));
        }

        [Fact]
        public void Cargos_CorreccionDetalleTotalesYCierre()
        {
            string cod = Unico("CG");
            int cfag = ServicioAgencia(cod);
            int faca = Factura(Unico("CAR"));
            // With no charges the invoice does not validate yet and the result is 0; after a
            // charge it is 1, after the close it is -1.
            Assert.Equal(0, Logica.FAValidar(faca, F));

            int lina = Cargo(faca, cfag, 150);
            string detalle = Print.FACargoDetalle(lina, F);
            Assert.Contains("Concepto: " + cod, detalle);
            Assert.Contains("Importe: 150.00", detalle);
            Assert.Contains("Origen: Manual", detalle);
            Assert.DoesNotContain("CORRECCION", detalle);

            // A correction names the corrected line and carries the false flag; its amount is
            // taken from that line, which is why the list shows -150.00 although 0 is passed.
            FACargo correccion = new FACargo(faca, 0, lina, "", 0, "Error", false, F.U);
            int corr = Logica.PutFACargos(correccion, F);
            Assert.Contains("CORRECCION", Print.FACargoDetalle(corr, F));
            // Correcting the same line a second time is refused with -1, and so is correcting the
            // correction itself.
            Assert.Equal(-1, Logica.PutFACargos(correccion, F));
            correccion.id_lina = corr;
            Assert.Equal(-1, Logica.PutFACargos(correccion, F));
            DataTable cargos = Logica.GetFACargos(faca, F);
            Assert.Equal("-150.00", Fila(cargos, "id_lina", corr)["importe"]);

            Cargo(faca, cfag, 200);
            // Charges now total 200 (150, minus 150, plus 200); with 250 delivered, 200 is due and
            // 50 is returned.
            DataRow t = Logica.GetFATotales(1, faca, 0, 0, 250, F).Rows[0];
            Assert.Equal(200, Num(t["APagar"]));
            Assert.Equal(50, Num(t["Devolucion"]));
            Assert.Equal(200, Num(Logica.GetFATotales(0, faca, 0, 0, 0, F).Rows[0]["Entregado"]));

            Assert.Equal(1, Logica.FAValidar(faca, F));
            // Closing with 250 delivered and 50 change returns the folio number, which the
            // folio-number filter below then maps back to this invoice.
            int nro = Logica.FACerrar(new FACerrar(faca, 0, 0, 250, 50, 0, "", DateTime.MinValue, F.U), F);
            Assert.True(nro > 0);
            FacturaEmpresaFiltro porFolio = new FacturaEmpresaFiltro(true, nro, false, 0, false, "", false, 0, Hoy, Hoy, false, 0, Hoy, Hoy);
            Assert.Equal(faca, (int)Num(Logica.GetFacturaEmpresas(new FacturaEmpresa(), porFolio, false, F).Rows[0]["id_faca"]));
            DataRow folio = Logica.GetNotaFolio(nro, false, true, F).Rows[0];
            Assert.Equal(200, Num(folio["total"]));
            Assert.Equal(-1, Logica.FAValidar(faca, F));
            // A closed invoice refuses new charges with -1 and shows no pending charges in its
            // totals.
            Assert.Equal(-1, Cargo(faca, cfag, 10));
            Assert.Equal(0, Num(Logica.GetFATotales(1, faca, 0, 0, 0, F).Rows[0]["Cargos"]));

            // A charge of more than seven digits keeps its cents, in the list and in its detail.
            int grande = Factura(Unico("CAR"));
            // An amount above seven digits checks that both the list and the printed detail format
            // it with two decimals and group separators.
            lina = Cargo(grande, cfag, 1234567.89);
            Assert.Equal(string.Format("{0:N2}", 1234567.89m), Fila(Logica.GetFACargos(grande, F), "id_lina", lina)["importe"]);
            Assert.Contains("Importe: " + string.Format("{0:N2}", 1234567.89m), Print.FACargoDetalle(lina, F));
        }

        [Fact]
        public void Habitaciones_EstanciasDeLaFacturaYNoAlojados()
        {
            string huesped = Unico("Huesped ");
            // The check-in returns the stay that the invoice screens list as id_face.
            int face = CheckIn(huesped);
            int faca = Factura(Unico("HAB"));
            // Before assignment the stay shows in the mode 0 list of stays that can be added.
            Assert.NotNull(Fila(Logica.GetFAHabitaciones(0, faca, F), "id_face", face));
            Assert.Contains(huesped, HTMLSelects.OFHabitacionesFoliosExtComboOptions("", 0, 100, F));
            Assert.Contains(huesped, Logica.GetOFHabiFoliosExt(face + ",0", F).Rows.Cast<DataRow>().Single()["nombre"].ToString());

            // Assigning the stay moves it into the invoice's own grid and out of the list of stays
            // that can be added.
            Logica.PutFAHabitaciones(new FAHabitacion(face, "", "", 1, "", false), faca, F);
            Assert.Equal(huesped, Fila(HTMLSelects.FAHabitacionesComboJQGrid(faca, F), "id_face", face)["nombre"]);
            Assert.Null(Fila(Logica.GetFAHabitaciones(0, faca, F), "id_face", face));
            Cargo(faca, ServicioAgencia(Unico("HB")), 10);
            // With a stay assigned, the charge makes validation return -2; once the stay is
            // removed with the eliminado flag it returns 1.
            Assert.Equal(-2, Logica.FAValidar(faca, F));
            Logica.PutFAHabitaciones(new FAHabitacion(face, "", "", 1, "", true), faca, F);
            Assert.Empty(Logica.GetFAHabitaciones(1, faca, F).Rows);
            Assert.Equal(1, Logica.FAValidar(faca, F));

            int fagh = Logica.PutFANoAlojados(new FANoAlojado(0, faca, Hoy, Hoy.AddDays(1), 0, false), F);
            int ana = Logica.PutFANoAlojadosNombres(new FANoAlojadoNombre(0, fagh, "Ana", false), F);
            Logica.PutFANoAlojadosNombres(new FANoAlojadoNombre(0, fagh, "Luis", false), F);
            // pax counts the names saved under the non-lodged entry, here 2.
            Assert.Equal(2, Num(Logica.GetFANoAlojados(faca, F).Rows[0]["pax"]));
            // Saving a name with its id and eliminado true removes only that name, so Luis is the
            // one left.
            Logica.PutFANoAlojadosNombres(new FANoAlojadoNombre(ana, fagh, "Ana", true), F);
            Assert.Equal("Luis", Logica.GetFANoAlojadosNombres(fagh, F).Rows.Cast<DataRow>().Single()["nombre"]);
        }

        [Fact]
        public void Profesionales_AutorizadosDeUnRooming()
        {
            DataTable det = new DataTable();
            foreach (string c in new[] { "fecha_ent", "fecha_sal", "id_uhab", "id_habi", "precio", "id_estado" }) det.Columns.Add(c);
            det.Rows.Add(Hoy.AddDays(60), Hoy.AddDays(62), 0, 0, 70, 1);
            // The rooming list has a single detail line sixty days ahead; its id_rool is read back
            // so that guests can be attached to it.
            int room = Logica.PutRooming(new Rooming(0, 0, 0, 0, 0, Unico("R"), 0, Hoy, 0, 0, 0, false, false), det, true, true, false, F);
            int rool = (int)Num(Logica.GetRoomingDetalle(room, F).Rows[0]["id_rool"]);
            int ana = Logica.PutRoomingHuespedes(new RoomingHuesped(0, rool, "Ana", true, 0, 0, false), F);
            int luis = Logica.PutRoomingHuespedes(new RoomingHuesped(0, rool, "Luis", true, 0, 0, false), F);
            Assert.Equal(2, Num(Fila(Logica.GetFAProfAutRooming(F), "id_room", room)["huespedes"]));

            // The list holds one real guest and one id that matches no guest, and the result of 1
            // shows that only the guests found are authorized.
            Assert.Equal(1, Logica.PutFAProfAut(room, ana + ",999999999", F));
            DataTable d = Logica.GetFAProfAutRoomingDet(room, F);
            Assert.Equal(1, Num(Fila(d, "id_roon", ana)["autorizado"]));
            Assert.Equal(0, Num(Fila(d, "id_roon", luis)["autorizado"]));
            // An empty list authorizes no one, so it returns 0 and the rooming's authorized count
            // drops to 0.
            Assert.Equal(0, Logica.PutFAProfAut(room, "", F));
            Assert.Equal(0, Num(Fila(Logica.GetFAProfAutRooming(F), "id_room", room)["autorizados"]));
        }

        [Fact]
        public void Notas_CreditoParcialEmisionYAnulacionAutomatica()
        {
            SO.Identidad s = Sesion.Settings;
            // The currency code is cut to three characters before saving.
            string cm = Unico("N").Substring(0, 3);
            int mone = SL.PutMonedas(new SO.Moneda(0, cm, "Moneda " + cm, 1f, 0f, 2, DateTime.Now, true, true, false, false), "", 0, 0, s);
            int con0 = SL.PutServFact(new SO.ServFact(0, 0, Unico("B"), "Bar", true, false), s);
            int pre0 = SL.PutServFactMoneda(new SO.ServFactMoneda(0, mone, con0, 10, false), s);
            int tarj = Logica.PutFoliosExternos(new FolioExterno(0, 0, 0, 0, 0, 0, Unico("Tit"), DateTime.Today.AddYears(1), DateTime.Today, 1000, 0, 0, false, 0, true), F);
            // A charge of 100 on the bar service, whose price row pre0 is set up just above; the
            // open invoice id is then read from the charge detail.
            int line = Logica.PutOFFacturaCargos(new OFFacturaCargos(tarj, 1, 0, pre0, 0, 100f, "", true, 0, F.U, true), false, F);
            int fact = (int)Num(Logica.GetOFCargoDetalle(line, true, F).Tables[0].Rows[0]["id_fact"]);

            DataTable lineas = Logica.GetOFFacturaDetalle(fact, true, new OFFacturaDetFiltro(true, 0, DateTime.Now, DateTime.Now, false, 0), F);
            Assert.Equal("100.00", Fila(lineas, "id_line", line)["importe"]);
            // The test expects this filter, starting nine days back, to find no line.
            Assert.Empty(Logica.GetOFFacturaDetalle(fact, true, new OFFacturaDetFiltro(true, 0, DateTime.Now.AddDays(-9), DateTime.Now, false, 0), F).Rows);
            // With false as the second argument the query returns no row for this invoice, whose
            // line is still open.
            Assert.Empty(Logica.GetOFFacturaDetalle(fact, false, new OFFacturaDetFiltro(), F).Rows);

            // The close returns the folio number, and the note screens work on that folio's
            // id_hfac.
            int nro = Logica.PutOFCierreFactura(new OFCierreFactura(fact, false, true, true, F.U), F);
            int hfac = (int)Num(Logica.GetNotaFolio(nro, true, true, F).Rows[0]["id_hfac"]);
            DataTable serv = Logica.GetNotaServicios(hfac, true, F);
            Assert.Equal(100, Num(Fila(serv, "id_pre0", pre0)["precio"]));
            Assert.Contains("HID_NOS_precio" + pre0 + "\"", Hiddens.NotaServicios(serv));

            // Issuing with nothing loaded is refused with -1.
            Assert.Equal(-1, Logica.PutNotasEmitir(new NotaEmitir(hfac, 0, "", DateTime.MinValue, 0, "", true, 0, 1, F.U), F));
            // A credit line of 120 on a service billed at 100 is refused, while 30 is accepted.
            Assert.Equal(-1, Logica.PutNotaDetalles(new NotaDetalle(0, hfac, pre0, 120, 1, 1, false), true, F));
            Logica.PutNotaDetalles(new NotaDetalle(0, hfac, pre0, 30, 1, 1, false), true, F);
            Assert.Single(Logica.GetNotaDetalles(hfac, true, F).Rows);
            Logica.PutNotaCobros(new NotaCobro(0, hfac, 0, 0, "", 30, 1, 0, 30, false, DateTime.MinValue), true, F);
            Assert.Single(Logica.GetNotaCobros(hfac, F).Rows);
            // 30 is already loaded, so 71 more would reach 101, above the 100 billed, and is
            // refused.
            Assert.Equal(-1, Logica.PutNotaDetalles(new NotaDetalle(0, hfac, pre0, 71, 1, 1, false), true, F));

            // Issuing consumes the loaded detail and payment; the folio then shows 30 in credit
            // notes and a balance of 70, and the service's remaining price becomes 70.
            Assert.True(Logica.PutNotasEmitir(new NotaEmitir(hfac, 0, "", DateTime.MinValue, 0, "Descuento", true, 0, 1, F.U), F) > 0);
            Assert.Empty(Logica.GetNotaDetalles(hfac, true, F).Rows);
            Assert.Empty(Logica.GetNotaCobros(hfac, F).Rows);
            DataRow folio = Logica.GetNotaFolio(nro, false, true, F).Rows[0];
            Assert.Equal(30, Num(folio["notas_credito"]));
            Assert.Equal(70, Num(folio["saldo"]));
            Assert.Equal(70, Num(Fila(Logica.GetNotaServicios(hfac, true, F), "id_pre0", pre0)["precio"]));

            // Automatic cancellation clears the balance to 0 even with a detail of 5 loaded; a
            // second call, with nothing left to cancel, returns -1.
            Logica.PutNotaDetalles(new NotaDetalle(0, hfac, pre0, 5, 1, 1, false), true, F);
            Assert.True(Logica.NOAnulacionAutomatica(hfac, 1, F) > 0);
            Assert.Equal(0, Num(Logica.GetNotaFolio(nro, false, true, F).Rows[0]["saldo"]));
            Assert.Empty(Logica.GetNotaDetalles(hfac, true, F).Rows);
            Assert.Equal(-1, Logica.NOAnulacionAutomatica(hfac, 1, F));
        }
    }
}
