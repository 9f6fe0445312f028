/*
 * Integration tests for external folios: charges and corrections, payments, closing into the
 * history, client and house accounts, corrections of closed payments, advance deposits, transfers,
 * the cashier count, prepayments and currency exchange. The folios are external, so each test
 * opens one of its own without a check-in and reads the result back as the folio's total, as
 * history tables or as printed line details. The helpers wrap the long constructors: a charge
 * yields a line, the line yields the open invoice id, and payments and the close work on that
 * invoice. Each test builds its data with unique names and codes.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;
using Seven.Front.Business;
using Seven.Front.Objects;
using Seven.Front.Printing;
using Ajustes = Seven.Front.Settings.Business.Logica;
using AjustesObj = Seven.Front.Settings.Objects;
using static SevenFront.Tests.Sesion;

namespace SevenFront.Tests
{
    /// <summary>
    /// Folios (on external folios, whose stays need no check-in), cashier, exchanges, deposits,
    /// corrections, client and house accounts, prepayments.
    /// </summary>
    public class FoliosTests
    {
        static Identidad Iden { get { return Sesion.Front; } }
        /// <summary>
        /// Opens a folio with a credit limit of 1000 and a term of one year; id_tipo lets the
        /// house-account test give it a house folio type.
        /// </summary>
        static int NuevoFolioExterno(string nombre, int id_tipo = 0) { return Logica.PutFoliosExternos(new FolioExterno(0, 0, 0, 0, 0, id_tipo, nombre, DateTime.Today.AddYears(1), DateTime.Today, 1000, 0, 0, false, 0, true), Iden); }
        /// <summary>
        /// The cargo flag and corrige together make a correction: false plus the id of the line to
        /// correct, with motivo as its reason.
        /// </summary>
        static int Cargo(int id_tarj, double importe, bool cargo = true, int corrige = 0, string motivo = "") { return Logica.PutOFFacturaCargos(new OFFacturaCargos(id_tarj, 1, 0, 0, 0, (float)importe, motivo, cargo, corrige, Iden.U, true), false, Iden); }
        /// <summary>
        /// Reads the folio's list row by id, where total is its current balance.
        /// </summary>
        static DataRow Folio(int id_tarj) { return Logica.GetFoliosExternos(new FolioExterno { id_tarj = id_tarj }, new FolioExternoFiltro(), false, Iden).Rows[0]; }
        static double Num(object v) { return double.Parse(v.ToString()); }
        static double Saldo(int id_tarj) { return Num(Folio(id_tarj)["total"]); }
        /// <summary>
        /// The true flag asks for open lines, which is where a line's id_fact and id_mone are read
        /// from.
        /// </summary>
        static DataRow Linea(int id_line) { return Logica.GetOFCargoDetalle(id_line, true, Iden).Tables[0].Rows[0]; }
        static int IdFact(int id_line) { return (int)Num(Linea(id_line)["id_fact"]); }
        /// <summary>
        /// Single throws unless exactly one row exists, so each use also asserts that count.
        /// </summary>
        static DataRow Una(DataTable t) { return t.Rows.Cast<DataRow>().Single(); }
        /// <summary>
        /// The amount is passed both as the applied figure and as the paid figure; an id_fcob with
        /// eliminado true deletes that payment, and incluir_dega brings in assigned prepayments.
        /// </summary>
        static int Cobro(int id_fact, double aplicado, int id_fcob = 0, bool eliminado = false, bool incluir_dega = false) { return Logica.PutOFFacturaCobros(new OFFacturaCobro(id_fcob, 0, 0, id_fact, "", 0, 0, aplicado, 0, 0, aplicado, 0, 1, eliminado), incluir_dega, Iden); }
        /// <summary>
        /// The factura flag chooses an invoice number or a receipt number for the closed folio.
        /// </summary>
        static int Cerrar(int id_fact, bool factura, bool incluir_dega = false) { return Logica.PutOFCierreFactura(new OFCierreFactura(id_fact, incluir_dega, true, factura, Iden.U), Iden); }

        static int NuevoPrepago(string nombre, double importe, int id_mone = 0)
        {
            var p = new Prepago(0, id_mone, 1, nombre, importe, "", "DOC1", DateTime.Today, DateTime.Today, DateTime.Today.AddMonths(6), 0, 0, 0, "", Iden.U, 1, 1, 1, 0, 0, "", DateTime.Today, false, "");
            return Logica.PutPrepagos(p, importe, 0, 0, Iden);
        }

        static int NuevaMoneda(double tasa, float comision)
        {
            // Draws random three-character codes until one is not yet in the currency list, so
            // repeated runs do not collide on cod_mone.
            string cod; do cod = Unico("").Substring(0, 3); while (Logica.GetMonedasComboAll(Iden).Select("cod_mone = '" + cod + "'").Length > 0);
            return Ajustes.PutMonedas(new AjustesObj.Moneda(0, cod, "Moneda " + cod, (float)tasa, comision, 2, DateTime.Now, true, true, false, false), "", 0, 0, Sesion.Settings);
        }

        [Fact]
        public void FoliosExternos_GuardarLeerFiltrarYEliminar()
        {
            string nombre = Unico("Titular ");
            int id = NuevoFolioExterno(nombre);
            FolioExterno f = Logica.GetFoliosExternos(id, false, Iden);
            Assert.Equal(nombre, f.nombre_titular);
            Assert.Equal(1000, f.limite_cred);
            Assert.True(f.credito);

            var porNombre = new FolioExternoFiltro(false, 0, true, nombre, false, 0, false, 0, DateTime.Now, DateTime.Now);
            Assert.Single(Logica.RepFoliosExternos(new FolioExterno(), porNombre, false, Iden).Rows);

            f.eliminado = true;
            Assert.Equal(id, Logica.PutFoliosExternos(f, Iden));
            Assert.Empty(Logica.GetFoliosExternos(new FolioExterno(), porNombre, false, Iden).Rows);
            Assert.Single(Logica.GetFoliosExternos(new FolioExterno(), porNombre, true, Iden).Rows);
        }

        [Fact]
        public void Cargos_CargoYCorreccionConSuDetalleImpreso()
        {
            int id = NuevoFolioExterno(Unico("Cargos "));
            int linea = Cargo(id, 100);
            Assert.Equal(100, Saldo(id));

            // The printed detail reports the amount, its origin and the user who made the charge.
            string s = Print.OFCargoDetalle(linea, true, Iden);
            Assert.Contains("Importe: " + string.Format("{0:N2}", 100f), s);
            Assert.Contains("Origen: Manual", s);
            Assert.Contains("Usuario: admin", s);

            // The correction cancels the 100, bringing the folio total back to 0.
            int correccion = Cargo(id, 100, false, linea, "Mal cargado");
            Assert.Equal(0, Saldo(id));
            s = Print.OFCargoDetalle(correccion, true, Iden);
            Assert.Contains("CORRECCION", s);
            Assert.Contains("Motivo: Mal cargado", s);
            // An open line is not found as a closed one.
            Assert.Empty(Logica.GetOFCargoDetalle(linea, false, Iden).Tables[0].Rows);
        }

        [Fact]
        public void Cobros_GuardarListarEliminarUnoYBorrarTodos()
        {
            int id_fact = IdFact(Cargo(NuevoFolioExterno(Unico("Cobros ")), 80));
            Cobro(id_fact, 50);
            // Both payments stay pending on the open invoice, so the list with false is empty.
            int segundo = Cobro(id_fact, 30);
            Assert.Equal(2, Logica.GetOFFacturaCobros(id_fact, true, Iden).Rows.Count);
            Assert.Empty(Logica.GetOFFacturaCobros(id_fact, false, Iden).Rows);

            // Passing the second payment's id with eliminado true removes only that one, leaving
            // the 50.
            Cobro(id_fact, 30, segundo, true);
            DataTable t = Logica.GetOFFacturaCobros(id_fact, true, Iden);
            Assert.Equal(50, Num(Una(t)["aplicado"]));

            // The result is 2 even though one payment was already removed.
            Assert.Equal(2, Logica.DelOFFacturaCobros(id_fact, Iden));
            Assert.Empty(Logica.GetOFFacturaCobros(id_fact, true, Iden).Rows);
        }

        [Fact]
        public void Cierre_FacturaYRecibo_PasanLineasYCobrosAlHistorico()
        {
            int id = NuevoFolioExterno(Unico("Cierre "));
            int id_fact = IdFact(Cargo(id, 150));
            Cobro(id_fact, 150);
            // Closing as an invoice clears the balance and moves the pending payments to the
            // history, whose tables are the header, the lines and the payments.
            int nro = Cerrar(id_fact, true);
            Assert.Equal(0, Saldo(id));
            Assert.Empty(Logica.GetOFFacturaCobros(id_fact, true, Iden).Rows);

            DataSet h = Logica.GetHistoricoFolios(nro, false, Iden);
            DataRow cab = h.Tables[0].Rows[0];
            Assert.Equal(150, Num(cab["total"]));
            Assert.True(int.Parse(cab["nro_factura"].ToString()) > 0);
            Assert.Single(h.Tables[1].Rows);
            Assert.Single(h.Tables[2].Rows);

            Cargo(id, 20);
            // The new charge is closed through the same id_fact, so the test relies on the folio
            // keeping that open-invoice id after the first close; as a receipt it gets a receipt
            // number and nro_factura 0.
            int nro2 = Cerrar(id_fact, false);
            DataRow cab2 = Logica.GetHistoricoFolios(nro2, false, Iden).Tables[0].Rows[0];
            Assert.True(nro2 > nro);
            Assert.Equal("0", cab2["nro_factura"].ToString());
            Assert.True(int.Parse(cab2["nro_recibo"].ToString()) > 0);
            Assert.Equal(20, Num(cab2["total"]));
        }

        [Fact]
        public void CuentaClientes_PerfilDelFolioYListadoPorNumeroDeFactura()
        {
            int id_fact = IdFact(Cargo(NuevoFolioExterno(Unico("Clientes ")), 70));
            Cobro(id_fact, 70);
            int nro = Cerrar(id_fact, true);
            // Attaches a client profile to the closed folio, which the header then shows as
            // id_cardex.
            Assert.Equal(1, Logica.PutHistoricoFoliosCardex(nro, 4321, Iden));
            DataRow cab = Logica.GetHistoricoFolios(nro, true, Iden).Tables[0].Rows[0];
            Assert.Equal("4321", cab["id_cardex"].ToString());

            int fact = int.Parse(cab["nro_factura"].ToString());
            // Filters by the current user and by an invoice-number range from fact to fact, so
            // only this folio matches.
            var filtro = new HistoricoFoliosFiltro(false, "", false, "", true, Iden.U, true, fact, fact, false, 0, 0, false, 0);
            DataSet rep = Logica.RepHistoricoFolios(1, DateTime.Today.AddDays(-5), DateTime.Today.AddDays(5), "", filtro, 0, 0, false, Iden);
            Assert.Equal(nro.ToString(), Una(rep.Tables[0])["nro_folio"].ToString());
            Assert.Equal(70, Num(rep.Tables[1].Rows[0]["importe"]));
            // Payments mode: one row per payment; receipts' filter leaves the invoice out.
            Assert.Single(Logica.RepHistoricoFolios(2, DateTime.Today.AddDays(-5), DateTime.Today.AddDays(5), "", filtro, 0, 0, true, Iden).Tables[0].Rows);
            // Adding a receipt-number filter excludes the folio, because it was closed as an
            // invoice.
            filtro.Fil_nro_recibo = true; filtro.vFil_nro_recibo = fact; filtro.vFil_nro_recibo2 = fact;
            Assert.Empty(Logica.RepHistoricoFolios(1, DateTime.Today.AddDays(-5), DateTime.Today.AddDays(5), "", filtro, 0, 0, false, Iden).Tables[0].Rows);
        }

        [Fact]
        public void Correcciones_CargarEditarRecargarYAplicar()
        {
            int id_fact = IdFact(Cargo(NuevoFolioExterno(Unico("Correccion ")), 100));
            Cobro(id_fact, 100);
            int nro = Cerrar(id_fact, false);

            // Loading with false copies the folio's closed payment into a single editable
            // correction row.
            DataRow c = Una(Logica.GetCorreccionesFolios(nro, false, Iden));
            int id_hfac = int.Parse(c["id_hfac"].ToString());
            // Edits that row down to 60, keeping its ids so the change replaces it instead of
            // adding a row.
            var edit = new CorreccionFolio(int.Parse(c["id_corr"].ToString()), int.Parse(c["id_hfco"].ToString()), 0, 0, id_hfac, "", 60, 0, 0, 60, 0, 1, false);
            Logica.PutCorreccionesFolios(edit, Iden);
            Assert.Equal(60, Num(Logica.GetCorreccionesFolios(nro, false, Iden).Rows[0]["aplicado"]));
            // Reloading drops the edits.
            Assert.Equal(100, Num(Logica.GetCorreccionesFolios(nro, true, Iden).Rows[0]["aplicado"]));

            // The reload created new correction rows, so the fresh id_corr is needed before the
            // edit is saved again.
            c = Logica.GetCorreccionesFolios(nro, false, Iden).Rows[0];
            edit.id_corr = int.Parse(c["id_corr"].ToString());
            Logica.PutCorreccionesFolios(edit, Iden);
            // A second correction row of 40 with zero ids; the two rows together make up the
            // original 100.
            Logica.PutCorreccionesFolios(new CorreccionFolio(0, 0, 0, 0, id_hfac, "", 40, 0, 0, 40, 0, 1, false), Iden);
            // Applying returns the number of rows written, replaces the folio's payments with 60
            // and 40 and stores the reason.
            Assert.Equal(2, Logica.ApplyCorreccionesFolios(id_hfac, "Dos formas de pago", Iden));

            DataSet h = Logica.GetHistoricoFolios(nro, false, Iden);
            Assert.Equal("Dos formas de pago", h.Tables[0].Rows[0]["motivo"].ToString());
            Assert.Equal(new[] { 60.0, 40.0 }, h.Tables[2].Rows.Cast<DataRow>().Select(r => Num(r["aplicado"])).ToArray());
            // Nothing loaded: applying changes nothing.
            Assert.Equal(0, Logica.ApplyCorreccionesFolios(id_hfac, "otra", Iden));
            Assert.Equal(2, Logica.GetHistoricoFolios(nro, false, Iden).Tables[2].Rows.Count);
        }

        [Fact]
        public void DepositoAdelantado_ConTarjetaSuHistoricoYAnulacion()
        {
            int id = NuevoFolioExterno(Unico("Deposito "));
            var dep = new OFDepositoAdelantado(id, 1, 0, 0, 0, "4111-XXXX", new DateTime(2027, 3, 31), 50, 50, 0, false, "", true, Iden.U);
            // The deposit leaves the folio 50 in credit, so its total is -50.
            int numero = Logica.PutOFDepositoAdelantado(dep, Iden);
            Assert.Equal(-50, Saldo(id));

            // Filters the deposit history by the number returned from the save.
            var filtro = new HISTDAFiltro(true, numero, false, "", false, 0, false, 0, true, 0, DateTime.Today, DateTime.Today);
            DataSet hist = Logica.GetHistoricoDepositosAdelantados(filtro, true, Iden);
            DataRow d = Una(hist.Tables[0]);
            Assert.Equal("False", d["anulado"].ToString());
            Assert.Equal(50, Num(hist.Tables[1].Rows[0]["importe"]));
            // The deposit also creates a folio line, whose printed detail shows the card fields.
            int linea = int.Parse(d["id_line"].ToString());
            string s = Print.OFCargoDetalle(linea, true, Iden);
            Assert.Contains("Tarj. Crédito: 4111-XXXX", s);
            Assert.Contains("Fecha Vencimiento: 03/27", s);

            // Cancellation reuses the same object, marked as a cancellation and pointed at the
            // deposit's line; it returns the same number and brings the balance back to 0.
            dep.anulacion = true; dep.id_line = linea; dep.motivo = "Devuelto";
            Assert.Equal(numero, Logica.PutOFDepositoAdelantado(dep, Iden));
            Assert.Equal(0, Saldo(id));
            Assert.Equal("True", Logica.GetHistoricoDepositosAdelantados(filtro, false, Iden).Tables[0].Rows[0]["anulado"].ToString());
            // A second cancellation of the same deposit returns 0.
            Assert.Equal(0, Logica.PutOFDepositoAdelantado(dep, Iden));
        }

        [Fact]
        public void Traslado_DeCargosElegidosYPorServicio()
        {
            int a = NuevoFolioExterno(Unico("Origen ")), b = NuevoFolioExterno(Unico("Destino "));
            int l1 = Cargo(a, 10), l2 = Cargo(a, 25);
            int fa = IdFact(l1);
            // The selected-charges list names only the 25 line, so the 10 stays on the origin
            // folio.
            var t = new OFTraslado(a, true, b, true, fa, 1, "Cuenta de la empresa", l2.ToString(), Iden.U, false, DateTime.Today, DateTime.Today, false, 0);
            Assert.Equal(1, Logica.PutOFTraslado(t, false, Iden));
            Assert.Equal(10, Saldo(a));
            Assert.Equal(25, Saldo(b));
            // The moved line's printed detail carries the origin folio's number.
            Assert.Contains("TCF TCI:" + Folio(a)["num_tarj"], Print.OFCargoDetalle(l2, true, Iden));

            // Without a list, the service filter picks the lines: none has service 999999.
            t.cargos = ""; t.conc_fil = true; t.id_pre0 = 999999;
            Assert.Equal(0, Logica.PutOFTraslado(t, false, Iden));
            t.conc_fil = false;
            // With the filter off and no list, the remaining line of 10 moves, leaving the origin
            // at 0 and the destination at 35.
            Assert.Equal(1, Logica.PutOFTraslado(t, false, Iden));
            Assert.Equal(0, Saldo(a));
            Assert.Equal(35, Saldo(b));
        }

        [Fact]
        public void DescuentoDeCierre_QuedaEnElFolioExterno()
        {
            int id = NuevoFolioExterno(Unico("Descuento "));
            // Stores the closing discount on the external folio, which then reads back as id_dcto.
            Assert.Equal(1, Logica.PutOFHabFECIERDescuento(id, 7, true, Iden));
            Assert.Equal(7, Logica.GetFoliosExternos(id, false, Iden).id_dcto);
        }

        [Fact]
        public void LiquidacionCajero_ConteoYDiferenciaConLoRegistrado()
        {
            int mone = NuevaMoneda(1, 0);
            // Counted cash in the new currency: three of 100 make 300.
            Logica.PutOFLiquidacionCajero(new OFLiquidacionCajero(0, Iden.U, mone, 100, 3, false), Iden);
            int veinte = Logica.PutOFLiquidacionCajero(new OFLiquidacionCajero(0, Iden.U, mone, 20, 5, false), Iden);
            int cinco = Logica.PutOFLiquidacionCajero(new OFLiquidacionCajero(0, Iden.U, mone, 5, 1, false), Iden);
            // Deleting the count of five by its id leaves two rows, 300 and 100, in that order,
            // the second being the count of twenty.
            Logica.PutOFLiquidacionCajero(new OFLiquidacionCajero(cinco, Iden.U, mone, 5, 1, true), Iden);
            DataTable conteo = Logica.GetOFLiquidacionCajero(mone, Iden);
            Assert.Equal(new[] { 300.0, 100.0 }, conteo.Rows.Cast<DataRow>().Select(r => Num(r["total"])).ToArray());
            Assert.Equal(veinte.ToString(), conteo.Rows[1]["id_lica"].ToString());

            // An advance deposit of 350 in the same currency is what the report treats as
            // registered.
            var dep = new OFDepositoAdelantado(NuevoFolioExterno(Unico("Caja ")), 1, 0, mone, 0, "", DateTime.Today, 350, 350, mone, false, "", true, Iden.U);
            Logica.PutOFDepositoAdelantado(dep, Iden);
            DataSet rep = Logica.RepOFLiquidacionCajero(mone, Iden);
            Assert.Single(rep.Tables[1].Rows);
            DataRow r0 = rep.Tables[2].Rows[0];
            // Counted 300 + 100 = 400, registered 350, difference 400 − 350 = 50.
            Assert.Equal(400, (double)r0["contado"]);
            Assert.Equal(350, (double)r0["registrado"]);
            Assert.Equal(50, (double)r0["diferencia"]);
        }

        [Fact]
        public void Prepagos_GuardarBuscarAsignarEIncluirAlCerrar()
        {
            int id = NuevoFolioExterno(Unico("Prepagado "));
            int linea = Cargo(id, 200);
            // The prepayment uses the charge's own currency so that it can be applied when the
            // folio closes.
            int mone = (int)Num(Linea(linea)["id_mone"]);
            string nombre = Unico("Depositante ");
            int id_dega = NuevoPrepago(nombre, 200, mone);
            Prepago p = Logica.GetPrepagos(id_dega, false, Iden);
            Assert.Equal(nombre, p.nombre_depo);
            Assert.Equal("admin", p.oper_nombre);
            Assert.True(p.nro_dega > 0);
            var filtro = new PrepagoFiltro(false, 0, true, nombre, false, 0, false, "", false, 0, DateTime.Now, DateTime.Now, false, 0, DateTime.Now, DateTime.Now, false, false, false, 0, true, false, false, 0);
            Assert.Single(Logica.RepPrepagos(new Prepago(), filtro, false, Iden).Rows);

            // The first argument 4 selects the kind of holder, here external folios; the list
            // shows the assignment as "FE " plus the folio id.
            Assert.Equal(1, Logica.AddPrepagosAsignados(4, id, id_dega, Iden));
            Assert.Equal("FE " + id, Una(Logica.GetPrepagosAsignados(4, id, Iden))["asignado"].ToString());
            // Once assigned, the prepayment no longer shows in the mode 1 list.
            Assert.Empty(Logica.GetPrepagos(1, new Prepago(), filtro, false, Iden).Rows);

            // Closing with incluir_dega applies the prepayment as the folio's only payment, for
            // the full 200, and records the closed folio on the assignment.
            int nro = Cerrar(IdFact(linea), true, true);
            DataRow pago = Una(Logica.GetHistoricoFolios(nro, false, Iden).Tables[2]);
            Assert.Equal(id_dega.ToString(), pago["id_dega"].ToString());
            Assert.Equal(200, Num(pago["aplicado"]));
            Assert.NotEqual("0", Logica.GetPrepagosAsignados(4, id, Iden).Rows[0]["id_hfac"].ToString());
            // Applied: it can no longer be unassigned.
            Assert.Equal(0, Logica.DelPrepagosAsignados(4, id_dega, Iden));
        }

        [Fact]
        public void Prepagos_DesasignarQuitaSuCobroYAnularLoOculta()
        {
            int id_dega = NuevoPrepago(Unico("Anulable "), 80);
            int id = NuevoFolioExterno(Unico("Sin prepago "));
            Logica.AddPrepagosAsignados(4, id, id_dega, Iden);
            int id_fact = IdFact(Cargo(id, 80));
            // A zero payment with incluir_dega lists the assigned prepayment as a second payment
            // next to it.
            Cobro(id_fact, 0, 0, false, true);
            Assert.Equal(2, Logica.GetOFFacturaCobros(id_fact, true, Iden).Rows.Count);
            // Unassigning before the close succeeds and removes the prepayment's payment line.
            Assert.Equal(1, Logica.DelPrepagosAsignados(4, id_dega, Iden));
            Assert.Single(Logica.GetOFFacturaCobros(id_fact, true, Iden).Rows);

            Prepago p = Logica.GetPrepagos(id_dega, false, Iden);
            // The last argument 1 cancels the prepayment, which hides it from the default read
            // that then finds no row, and 2 restores it.
            Logica.PutPrepagos(p, 80, 0, 1, Iden);
            Assert.Throws<IndexOutOfRangeException>(() => Logica.GetPrepagos(id_dega, false, Iden));
            Assert.True(Logica.GetPrepagos(id_dega, true, Iden).eliminado);
            Logica.PutPrepagos(p, 80, 0, 2, Iden);
            Assert.False(Logica.GetPrepagos(id_dega, false, Iden).eliminado);
        }

        [Fact]
        public void Prepagos_FragmentarEnVariosYNoSiSuperanElImporte()
        {
            int id_dega = NuevoPrepago(Unico("Fragmentos "), 100);
            Logica.PutPrepagosFragmentar(new PrepagoFragmentar(0, id_dega, 30, false), Iden);
            Logica.PutPrepagosFragmentar(new PrepagoFragmentar(0, id_dega, 20, false), Iden);
            // 100 minus fragments of 30 and 20 leaves 50.
            Assert.Equal(50, Num(Logica.GetPrepagosFragmentar(id_dega, Iden).Rows[0]["resto"]));
            // Running creates the two fragments and reduces the original to the 50 left.
            Assert.Equal(2, Logica.RunPrepagosFragmentar(id_dega, Iden));
            Assert.Equal(50, Logica.GetPrepagos(id_dega, false, Iden).importe);
            Assert.Empty(Logica.GetPrepagosFragmentar(id_dega, Iden).Rows);

            Logica.PutPrepagosFragmentar(new PrepagoFragmentar(0, id_dega, 60, false), Iden);
            // A fragment of 60 exceeds the remaining 50, so running does nothing and the amount
            // stays.
            Assert.Equal(0, Logica.RunPrepagosFragmentar(id_dega, Iden));
            Assert.Equal(50, Logica.GetPrepagos(id_dega, false, Iden).importe);
        }

        [Fact]
        public void CanjeDivisas_VistaPreviaCanjeEHistorico_YMonedaDelPrepago()
        {
            // The first currency has a rate of 36.6 and a 2 % commission, the second a rate of 40
            // with none.
            int usd = NuevaMoneda(36.6, 2), eur = NuevaMoneda(40, 0);
            DataRow v = Logica.GetOFCanjeDivisas(usd, eur, 100, Iden).Rows[0];
            // 100 × 36.6 / 40 = 91.5, less 2 % gives 89.67; the commission shown is 2 % of 100.
            Assert.Equal(89.67, Num(v["importe_des"]), 2);
            Assert.Equal(2, Num(v["importe_comision"]), 2);

            string huesped = Unico("Huesped ");
            int id_cdiv = Logica.PutOFCanjeDivisa(new OFCanjeDivisa(0, "101", huesped, "P123", usd, eur, 100, 2, Iden.U), Iden);
            Assert.True(id_cdiv > 0);
            var filtro = new HISTCDFiltro(false, 0, true, huesped, false, 0, true, usd, 0, true, 0, DateTime.Today, DateTime.Today);
            DataSet h = Logica.GetHistoricoCanjesDivisas(filtro, true, Iden);
            Assert.Equal(89.67, Num(Una(h.Tables[0])["importe_des"]), 2);
            Assert.Single(h.Tables[1].Rows);
            // Setting the second currency of the filter to the source currency matches no
            // exchange.
            filtro.vFil_id_mone2 = usd;
            Assert.Empty(Logica.GetHistoricoCanjesDivisas(filtro, false, Iden).Tables[0].Rows);

            // Paying 120 against 100 leaves 20 in change, and 100 at 36.6 gives 3660 in the base
            // currency.
            DataRow m = Logica.GetPrepagosMoneInfo(usd, 100, 120, Iden).Rows[0];
            Assert.Equal(20, Num(m["vuelto"]));
            Assert.Equal(3660, Num(m["importe_base"]));
        }

        [Fact]
        public void CajaGeneral_CuentaCasaDetalleCargoYLiquidacion()
        {
            // Draws random folio-type codes from 30001 upward until one is unused, so the new
            // house type cannot clash with an existing code.
            short cod; do cod = (short)Azar.Next(30001, 32767); while (Ajustes.GetTipoFolios(new AjustesObj.TipoFolio(), true, Sesion.Settings).Select("cod_tipo = " + cod).Length > 0);
            // The true flag marks the type as a house type, so only the folio of this type appears
            // in the house-account search.
            int tipo = Ajustes.PutTipoFolios(new AjustesObj.TipoFolio(0, cod, Unico("Casa "), true, 0, 0, false, 0, 0, 0, false), Sesion.Settings);
            string nombre = Unico("Gerencia ");
            int id = NuevoFolioExterno(nombre, tipo);
            NuevoFolioExterno(Unico("No casa "));
            var filtro = new CuentaCasaFiltro(false, 0, true, nombre, false, 0, false, 0, DateTime.Now, DateTime.Now, false, 0, DateTime.Now, DateTime.Now);
            DataTable cuentas = Logica.GetCuentaCasa(filtro, Iden);
            Assert.Equal(id.ToString(), Una(cuentas)["id_tarj"].ToString());
            Assert.Contains("value=\"" + id + "\"", HTMLSelects.CuentaCasaCombo("", 200, Logica.GetCuentaCasaCombo(Iden)));

            // The true argument posts the charge as a house-account charge, whose total then shows
            // in the hidden fields formatted with two decimals.
            Logica.PutOFFacturaCargos(new OFFacturaCargos(id, 1, 0, 0, 0, 45, "", true, 0, Iden.U, true), true, Iden);
            Assert.Contains("id=\"HID_ccd_total" + id + "\" value=\"" + string.Format("{0:N2}", 45f) + "\"", Hiddens.CuentaCasaDetalle(id, Iden));
            Assert.Single(Logica.RepCuentaCasa(id, DateTime.Today, DateTime.Today, 0, Iden).Rows);
            // A credit limit above seven digits checks that the hidden field keeps its cents.
            int grande = Logica.PutFoliosExternos(new FolioExterno(0, 0, 0, 0, 0, tipo, Unico("Gerencia "), DateTime.Today.AddYears(1), DateTime.Today, 1234567.89, 0, 0, false, 0, true), Iden);
            Assert.Contains("id=\"HID_ccd_limite_cred" + grande + "\" value=\"" + string.Format("{0:N2}", 1234567.89m) + "\"", Hiddens.CuentaCasaDetalle(grande, Iden));

            // Liquidating totals the account's 45 and moves it from the last argument 0 of
            // RepCuentaCasa to the view with 1.
            DataTable liq = Logica.CuentaCasaLiquidacion(id.ToString(), DateTime.Today, Iden);
            Assert.Equal(45, Num(Una(liq)["total"]));
            Assert.Empty(Logica.RepCuentaCasa(id, DateTime.Today, DateTime.Today, 0, Iden).Rows);
            Assert.Single(Logica.RepCuentaCasa(id, DateTime.Today, DateTime.Today, 1, Iden).Rows);
        }

        [Fact]
        public void SinPermiso_NadaSeEscribe_YConPermisoQuedaEnLaHojaDeRegistro()
        {
            // The other writes of this area refuse through the same FoliosBD.Escribir branch.
            var sin = Sesion.EntrarFront("sinpermiso", "sinpermiso");
            string nombre = Unico("Rechazado ");
            var f = new FolioExterno(0, 0, 0, 0, 0, 0, nombre, DateTime.Today, DateTime.Today, 0, 0, 0, false, 0, false);
            // A write by an identity without permission returns the shared Rechazado value, and a
            // search that includes deleted rows finds nothing under the name.
            Assert.Equal(Rechazado, Logica.PutFoliosExternos(f, sin));
            var porNombre = new FolioExternoFiltro(false, 0, true, nombre, false, 0, false, 0, DateTime.Now, DateTime.Now);
            Assert.Empty(Logica.GetFoliosExternos(new FolioExterno(), porNombre, true, Iden).Rows);
            string permitido = Unico("Registrado ");
            NuevoFolioExterno(permitido);
            // Reads the newest log entry for this option, which must be the creation of the folio
            // just saved by the permitted user.
            DataTable log = Logica.GetInfo("SELECT observaciones FROM seven_man.Log_Sheet WHERE id_opc = 105008 ORDER BY id_log DESC LIMIT 1", Iden);
            Assert.StartsWith("Crear Folios Externos [", log.Rows[0]["observaciones"].ToString());
            Assert.Contains(permitido, log.Rows[0]["observaciones"].ToString());
        }
    }
}
