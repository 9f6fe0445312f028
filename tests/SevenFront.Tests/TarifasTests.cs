/*
 * Tests the Settings business layer's rate setup (season types, seasons, periods, contracts,
 * templates and their prices) against the shared database, signed in as the seed operator through
 * Sesion.Settings. Each test creates its own rows, with codes from Unico and ids from Numero, so
 * repeated runs on the same database do not collide on codes. NuevaTemporada builds the usual
 * fixture: a season with one past period and one current one. Contracts and templates hang on that
 * season, and their prices go in as Detalles tables keyed by period id. Results are read back
 * through Get, Rep and combo-HTML calls, mostly with V.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;
using Seven.Front.Settings.Business;
using Seven.Front.Settings.Globals;
using Seven.Front.Settings.Objects;
using static SevenFront.Tests.Sesion;

namespace SevenFront.Tests
{
    /// <summary>
    /// Season types, seasons, periods and terms, contracts and their prices, price templates,
    /// price generation and rate adjustment, through the Settings Business layer.
    /// </summary>
    public class TarifasTests
    {
        /// <summary>
        /// Column lists for Detalles: Emp is the per-period price of a service, and Dir is the room
        /// count and room price of a room use.
        /// </summary>
        const string Emp = "Id,precio", Dir = "Id,cant_hab,precio_hab";

        /// <summary>
        /// A random id from 100000 to 899999, used for agency, currency and room-type ids that the
        /// filters must find only in this test's rows.
        /// </summary>
        static int Numero() { return 100000 + Azar.Next(800000); }
        /// <summary>
        /// Only the first flag is set, so only the code filter applies. The flags and values that
        /// follow come in pairs, as porEmpresa shows by switching on the fifth argument with its
        /// value.
        /// </summary>
        static ContratoFiltro PorCodigo(string c) { return new ContratoFiltro(true, c, false, "", false, 0, false, 0, false, 0, false, 0, false, 0, false, 0); }
        static PlantillaFiltro PorCodigoPlnt(string c) { return new PlantillaFiltro(true, c, false, "", false, 0, false, 0); }
        /// <summary>
        /// eliminados is passed through, so the list can also include deleted contracts; tests use
        /// that to prove nothing was written.
        /// </summary>
        static DataTable Contratos(string c, bool eliminados) { return Logica.GetContratos(new Contrato(), PorCodigo(c), true, eliminados, Sesion.Settings); }
        static DataTable Plantillas(string c, bool eliminados) { return Logica.GetPlantillas(new Plantilla(), PorCodigoPlnt(c), true, eliminados, Sesion.Settings); }

        /// <summary>A season with a past period and a current one of season type id_ttem.</summary>
        static int NuevaTemporada(Identidad iden, out int pasado, out int actual, int id_ttem = 0)
        {
            // Hoy queries the hotel date on every read, so it is taken once here and both periods
            // are measured from the same day.
            DateTime hoy = Hoy;
            int id_temp = Logica.PutTemporadas(new Temporada(0, Unico("T"), false), iden);
            // The past period runs from 40 to 20 days ago, so it never covers today. Its season
            // type is 0.
            pasado = Logica.PutPeriodos(new Periodo(0, id_temp, hoy.AddDays(-40), hoy.AddDays(-20), 0, 1, 30), iden);
            // The current period runs from 5 days ago to 30 days ahead and carries id_ttem. Its
            // last argument, 30, reads back as porc_ini "30.0000".
            actual = Logica.PutPeriodos(new Periodo(0, id_temp, hoy.AddDays(-5), hoy.AddDays(30), id_ttem, 1, 30), iden);
            return id_temp;
        }

        /// <summary>
        /// The defaults give currency 1, fixed rate 0 (not fixed), no template and agency 1. The
        /// literal 3 in the constructor reads back as max_dias.
        /// </summary>
        static int NuevoContrato(Identidad iden, string codigo, int id_temp, int id_mone = 1, float tasa = 0, int id_plnt = 0, int id_agen = 1)
        {
            return Logica.PutContratos(new Contrato(0, codigo, "Contrato " + codigo, 1, id_agen, 1, 0, id_temp, id_mone, tasa, false, 1, 0, 3, 0, 0, "", false, id_plnt, false), iden);
        }

        static short NuevoUso(Identidad iden, int id_thab = 1, short adultos = 2, short ninos = 0)
        {
            // The new use gets a unique code. Its id is narrowed to short because the price types
            // take it as short.
            return (short)Logica.PutUsoHabitaciones(new UsoHabitacion(0, id_thab, Unico("U"), "Uso", adultos, ninos, false), iden);
        }

        static int NuevoServicio(Identidad iden)
        {
            // A fresh agency service with a unique code, so each test's price headers are keyed by
            // their own service id.
            return Logica.PutServiciosAgencias(new ServicioAgencias(0, Unico("S"), "Servicio", "H", 0, 0, false, 0, DateTime.Today, 0, false), iden);
        }

        /// <summary>The Detalles table a price page sends: "Id,precio" or "Id,cant_hab,precio_hab".</summary>
        static DataTable Detalles(string columnas, params object[] valores)
        {
            // Columns are added untyped, so every value is stored as text, as a page would post
            // it.
            DataTable dt = new DataTable();
            string[] cols = columnas.Split(',');
            foreach (string c in cols) dt.Columns.Add(c);
            // The values are split into rows of as many items as there are columns. For example,
            // Dir with (actual, 8, "66", pasado, 1, "10") gives two rows, one per period.
            for (int i = 0; i < valores.Length; i += cols.Length) dt.Rows.Add(valores.Skip(i).Take(cols.Length).ToArray());
            return dt;
        }

        /// <summary>Column col of the row whose column clave holds valor (the first row without clave).</summary>
        static string V(DataTable dt, string col, string clave = null, object valor = null)
        {
            // If no row matches, Fila returns null and the indexer throws, which fails the test at
            // this point.
            return (clave == null ? dt.Rows[0] : Fila(dt, clave, valor))[col].ToString();
        }

        [Fact]
        public void TipoTemporadas_GuardarEditarEliminarYRecuperar()
        {
            var iden = Sesion.Settings;
            string desc = Unico("TT");
            // PutTipoTemporadas returns 1 rather than the new id, so the id is looked up by the
            // unique description.
            Assert.Equal(1, Logica.PutTipoTemporadas(new TipoTemporada(0, desc, false), iden));
            int id = int.Parse(V(Logica.GetTipoTemporadas(0, new TipoTemporada(), iden), "id_ttem", "descripcion", desc));
            // The combo markup must contain an option whose value is the new id.
            Assert.Contains("value=\"" + id + "\"", HTMLSelects.TipoTemporadasCombo("", 0, 100, iden));
            Logica.PutTipoTemporadas(new TipoTemporada(id, desc + "X", false), iden);
            Assert.Equal(desc + "X", V(Logica.GetTipoTemporadas(id, new TipoTemporada(), iden), "descripcion"));

            // Saving with the eliminado flag set hides the row from the normal Get and from the
            // combo.
            Logica.PutTipoTemporadas(new TipoTemporada(id, desc + "X", true), iden);
            Assert.Empty(Logica.GetTipoTemporadas(id, new TipoTemporada(), iden).Rows);
            Assert.DoesNotContain("value=\"" + id + "\"", HTMLSelects.TipoTemporadasCombo("", 0, 100, iden));
            // A filter object whose eliminado flag is set reaches the hidden row, which reads
            // "True".
            Assert.Equal("True", V(Logica.GetTipoTemporadas(id, new TipoTemporada(0, "", true), iden), "eliminado"));
            // Saving the same flagged object a second time brings the row back, so the flag works
            // as a toggle.
            Logica.PutTipoTemporadas(new TipoTemporada(id, desc + "X", true), iden);
            Assert.Single(Logica.GetTipoTemporadas(id, new TipoTemporada(), iden).Rows);
        }

        [Fact]
        public void Temporadas_GuardarListarYEliminarRecuperar()
        {
            var iden = Sesion.Settings;
            string desc = Unico("T");
            // PutTemporadas returns the new id on insert, and the same id when editing.
            int id = Logica.PutTemporadas(new Temporada(0, desc, false), iden);
            Assert.Equal(desc, Logica.GetTemporadas(id, false, iden).desc_temp);
            Assert.Equal(id, Logica.PutTemporadas(new Temporada(id, desc + "E", false), iden));
            Assert.Contains(desc + "E", HTMLSelects.TemporadasCombo("", 0, 100, iden));

            // The first delete hides the season from the list and the combo, but both Get with the
            // deleted flag and RepTemporadas still find it.
            Assert.Equal(1, Logica.DelTemporadas(id, iden));
            Assert.Null(Fila(Logica.GetTemporadas(new Temporada(), false, iden), "id_temp", id));
            Assert.True(Logica.GetTemporadas(id, true, iden).eliminado);
            Assert.NotNull(Fila(Logica.RepTemporadas(new Temporada(), true, iden), "id_temp", id));
            Assert.DoesNotContain(desc + "E", HTMLSelects.TemporadasCombo("", 0, 100, iden));
            // A second delete recovers the season, so eliminado reads false again.
            Logica.DelTemporadas(id, iden);
            Assert.False(Logica.GetTemporadas(id, false, iden).eliminado);
        }

        [Fact]
        public void Periodos_ActivosCombosSolapesYPlazos()
        {
            var iden = Sesion.Settings;
            int pasado, actual;
            int id_temp = NuevaTemporada(iden, out pasado, out actual);
            // Without the active flag, both periods are listed. With it, only the current one is
            // listed, since the past period ended 20 days ago.
            Assert.Equal(2, Logica.GetPeriodos(id_temp, false, iden).Rows.Count);
            DataTable activos = Logica.GetPeriodos(id_temp, true, iden);
            Assert.Equal(actual.ToString(), V(activos, "id_peri"));
            Assert.Single(activos.Rows);
            Assert.Equal("30.0000", V(activos, "porc_ini"));

            DateTime hoy = Hoy;
            string inicios = HTMLSelects.PeriodosFecHotelComboOptions(true, id_temp, "", 0, 100, iden);
            // Start-date options list only active periods. The option text is the cleaned start
            // date, after exactly two spaces.
            Assert.Contains("value=\"" + actual + "\"  >" + CrazyGenie.DateHourCleaner(hoy.AddDays(-5).ToString()), inicios);
            Assert.DoesNotContain("value=\"" + pasado + "\"", inicios);
            Assert.Contains(CrazyGenie.DateHourCleaner(hoy.AddDays(30).ToString()), HTMLSelects.PeriodosFecHotelComboOptions(false, id_temp, "", 0, 100, iden));
            // Only the presence of this option text is checked, not which option is selected.
            Assert.Contains("Antes de la llegada", HTMLSelects.PeriodosPlazoIni("", 0, "1", iden));

            // A period may not overlap another of its season, nor end before it starts.
            Assert.ThrowsAny<Exception>(() => Logica.PutPeriodos(new Periodo(0, id_temp, hoy.AddDays(29), hoy.AddDays(40), 0, 0, 0), iden));
            // The first rejected period starts inside the current one, which ends 30 days ahead.
            // This one ends before it starts.
            Assert.ThrowsAny<Exception>(() => Logica.PutPeriodos(new Periodo(0, id_temp, hoy.AddDays(50), hoy.AddDays(45), 0, 0, 0), iden));
            // Editing the current period to end 35 days ahead passes, because a period is not
            // compared with itself. The edit returns the same id.
            Assert.Equal(actual, Logica.PutPeriodos(new Periodo(actual, id_temp, hoy.AddDays(-5), hoy.AddDays(35), 0, 2, 50), iden));

            // PutPeriodoPlazos returns 1, not an id, so the new term's id is read back from the
            // list.
            Assert.Equal(1, Logica.PutPeriodoPlazos(new PeriodoPlazo(0, actual, false, 7, 50), iden));
            int id_plazo = int.Parse(V(Logica.GetPeriodoPlazos(actual, iden), "id_plazo"));
            Logica.PutPeriodoPlazos(new PeriodoPlazo(id_plazo, actual, true, 15, 100), iden);
            Assert.Equal("15", V(Logica.GetPeriodoPlazos(actual, iden), "dias"));
            Assert.Equal(1, Logica.DelPeriodoPlazos(id_plazo, iden));
            Assert.Empty(Logica.GetPeriodoPlazos(actual, iden).Rows);

            // With the past period deleted, one period is left in the season.
            Assert.Equal(1, Logica.DelPeriodos(pasado, iden));
            Assert.Single(Logica.GetPeriodos(id_temp, false, iden).Rows);
        }

        [Fact]
        public void Contratos_GuardarFiltrarCodigoRepetidoYEliminarRecuperar()
        {
            var iden = Sesion.Settings;
            int pasado, actual;
            int id_temp = NuevaTemporada(iden, out pasado, out actual);
            string codigo = Unico("C");
            int id_agen = Numero();
            // A random agency id lets the agency filter below match this contract alone.
            int id = NuevoContrato(iden, codigo, id_temp, 1, 0, 0, id_agen);
            Contrato c = Logica.GetContratos(id, false, true, iden);
            Assert.Equal(codigo, c.contrato);
            Assert.Equal((short)3, c.max_dias);
            // Combo entries read "code - description", and the description is "Contrato " plus the
            // code.
            Assert.Contains(codigo + " - Contrato " + codigo, HTMLSelects.ContratosCombo("", 0, iden));

            Assert.Single(Contratos(codigo, false).Rows);
            // The agency filter is switched on with a different agency, so it must find nothing.
            // It is then set to the real agency.
            var porEmpresa = new ContratoFiltro(false, "", false, "", true, id_agen + 1, false, 0, false, 0, false, 0, false, 0, false, 0);
            Assert.Empty(Logica.GetContratos(new Contrato(), porEmpresa, true, false, iden).Rows);
            porEmpresa.vFil_Empresa = id_agen;
            Assert.Equal(id.ToString(), V(Logica.RepContratos(new Contrato(), porEmpresa, false, iden), "id_cont"));

            c.desc_cont = "Editado";
            // Saving the loaded object edits it in place and returns the same id.
            Assert.Equal(id, Logica.PutContratos(c, iden));
            Assert.Equal("Editado", Logica.GetContratos(id, true, true, iden).desc_cont);
            // The contract list joins the season, so desc_temp matches the season's own
            // description.
            Assert.Equal(Logica.GetTemporadas(id_temp, false, iden).desc_temp, V(Logica.GetContratos(new Contrato(), PorCodigo(codigo), false, false, iden), "desc_temp"));

            // A code in use is refused, and nothing is written.
            Assert.ThrowsAny<Exception>(() => NuevoContrato(iden, codigo, id_temp));
            // Even counting deleted contracts, only one carries the code, so the refused insert
            // left no row.
            Assert.Single(Contratos(codigo, true).Rows);

            // As with seasons, the first delete hides the contract and the second recovers it.
            Assert.Equal(1, Logica.DelContratos(id, iden));
            Assert.Empty(Contratos(codigo, false).Rows);
            Assert.DoesNotContain(codigo, HTMLSelects.ContratosCombo("", 0, iden));
            Assert.True(Logica.GetContratos(id, false, true, iden).eliminado);
            Logica.DelContratos(id, iden);
            Assert.False(Logica.GetContratos(id, false, false, iden).eliminado);

            // Creating a contract writes a log row whose observation starts with the action and
            // the code in brackets. That row records the option id checked below.
            DataTable log = Logica.GetInfo("SELECT id_opc FROM seven_man.Log_Sheet WHERE observaciones LIKE 'Crear Contratos [" + codigo + "]%'", iden);
            Assert.Equal("101025", V(log, "id_opc"));
        }

        [Fact]
        public void ContratoPrecios_EmpresaDirectosCuposReleaseEImpuestos()
        {
            var iden = Sesion.Settings;
            int pasado, actual;
            int id_temp = NuevaTemporada(iden, out pasado, out actual);
            int id_cont = NuevoContrato(iden, Unico("C"), id_temp);
            int id_cfag = NuevoServicio(iden);

            // The header ties a service to the contract, and the details carry one price for the
            // current period only.
            int id_ccon = Logica.PutContratoPreciosEmpresa(new ContratoPrecioEmpresa(0, id_cont, id_cfag, true, 1, false), Detalles(Emp, actual, "120.5"), iden);
            Assert.Equal(id_cfag.ToString(), V(Logica.GetContratoPreciosEmpresa(id_cont, iden), "id_cfag"));
            DataTable det = Logica.GetContratoPreciosAgenciaDet(id_ccon, id_temp, false, iden);
            // Without the active flag, every period comes back. A period with no saved price reads
            // 0.0000, as the past period shows.
            Assert.Equal("120.5000", V(det, "precio", "Id", actual));
            Assert.Equal("0.0000", V(det, "precio", "Id", pasado));
            Assert.Single(Logica.GetContratoPreciosAgenciaDet(id_ccon, id_temp, true, iden).Rows);
            // Saving the same service again keeps one header and replaces the price.
            Assert.Equal(id_ccon, Logica.PutContratoPreciosEmpresa(new ContratoPrecioEmpresa(0, id_cont, id_cfag, true, 1, false), Detalles(Emp, actual, "99"), iden));
            Assert.Equal("99.0000", V(Logica.GetContratoPreciosAgenciaDet(id_ccon, id_temp, true, iden), "precio"));
            Assert.Equal(1, Logica.DelContratoPreciosEmpresa(id_ccon, iden));
            Assert.Empty(Logica.GetContratoPreciosEmpresa(id_cont, iden).Rows);

            short id_uhab = NuevoUso(iden);
            // A direct price for a room use: 5 rooms at 80 in the current period.
            int id_conh = Logica.PutContratoPreciosDirecto(new ContratoPrecioDirecto(0, id_cont, id_uhab), Detalles(Dir, actual, 5, "80"), iden);
            Assert.Equal(id_uhab.ToString(), V(Logica.GetContratoPreciosDirecto(id_cont, iden), "id_uhab"));
            det = Logica.GetContratoPreciosDirectoDet(id_conh, id_temp, true, iden);
            Assert.Equal("5", V(det, "cant_hab"));
            Assert.Equal("80.0000", V(det, "precio_hab"));

            // A quota on the direct price, running from today for three days. It is removed by its
            // id_cual, read back from the list.
            Assert.Equal(1, Logica.PutContratoCupos(new ContratoCupo(0, id_conh, actual, "Cupo compartido", id_cont, id_conh, Hoy, Hoy.AddDays(3), 2), iden));
            DataTable cupos = Logica.GetContratoCupos(id_conh, iden);
            Assert.Equal("Cupo compartido", V(cupos, "descripcion"));
            Assert.Equal(1, Logica.DelContratoCupos(int.Parse(V(cupos, "id_cual")), iden));
            Assert.Empty(Logica.GetContratoCupos(id_conh, iden).Rows);

            Assert.Equal(1, Logica.DelContratoPreciosDirecto(id_conh, iden));
            Assert.Empty(Logica.GetContratoPreciosDirecto(id_cont, iden).Rows);

            // Release days per period. As with prices, periods with none read 0, and deleting the
            // current one's resets it to 0.
            Assert.Equal(1, Logica.PutContratoRelease(new ContratoRelease(0, id_cont, actual, 7), iden));
            DataTable rel = Logica.GetContratoRelease(id_cont, false, iden);
            Assert.Equal("7", V(rel, "release", "Id", actual));
            Assert.Equal("0", V(rel, "release", "Id", pasado));
            Assert.Single(Logica.GetContratoRelease(id_cont, true, iden).Rows);
            Assert.Equal(1, Logica.DelContratoRelease(id_cont, actual, iden));
            Assert.Equal("0", V(Logica.GetContratoRelease(id_cont, false, iden), "release", "Id", actual));

            // A new tax is linked to the contract with incluido set, and unlinked by the contract
            // and tax pair.
            int id_impu = Logica.PutImpuestos(new Impuesto(0, Unico("I"), 10, false, false, 1, false), iden);
            Assert.Equal(1, Logica.PutContratoImpuestos(new ContratoImpuesto(id_cont, id_impu, true), iden));
            Assert.Equal("True", V(Logica.GetContratoImpuestos(id_cont, iden), "incluido"));
            Assert.Equal(1, Logica.DelContratoImpuestos(id_cont, id_impu, iden));
            Assert.Empty(Logica.GetContratoImpuestos(id_cont, iden).Rows);
        }

        [Fact]
        public void DuplicarContrato_CopiaPreciosYRechazaCodigoEnUso()
        {
            var iden = Sesion.Settings;
            int pasado, actual;
            int id_temp = NuevaTemporada(iden, out pasado, out actual);
            int id_cont = NuevoContrato(iden, Unico("C"), id_temp);
            // The source contract carries a direct price of 70 and a release of 3 in the current
            // period, so the copy can be checked for both.
            Logica.PutContratoPreciosDirecto(new ContratoPrecioDirecto(0, id_cont, NuevoUso(iden)), Detalles(Dir, actual, 4, "70"), iden);
            Logica.PutContratoRelease(new ContratoRelease(0, id_cont, actual, 3), iden);

            string copia = Unico("D");
            int nuevo = Logica.DuplicarContrato(id_cont, copia, "Copia", iden);
            Assert.NotEqual(id_cont, nuevo);
            Assert.Equal(copia, Logica.GetContratos(nuevo, false, false, iden).contrato);
            int id_conh = int.Parse(V(Logica.GetContratoPreciosDirecto(nuevo, iden), "id_conh"));
            Assert.Equal("70.0000", V(Logica.GetContratoPreciosDirectoDet(id_conh, id_temp, true, iden), "precio_hab"));
            Assert.Equal("3", V(Logica.GetContratoRelease(nuevo, true, iden), "release"));
            // Reusing the copy's code throws.
            Assert.ThrowsAny<Exception>(() => Logica.DuplicarContrato(id_cont, copia, "Otra", iden));
        }

        [Fact]
        public void TarifasGenerar_EncabezadosPorUsoDeHabitacion()
        {
            var iden = Sesion.Settings;
            int pasado, actual;
            int id_cont = NuevoContrato(iden, Unico("C"), NuevaTemporada(iden, out pasado, out actual));
            short id_uhab = NuevoUso(iden);
            // Generating twice still leaves a single header for the new room use, so a second run
            // adds no duplicate.
            Assert.Equal(1, Logica.PutTarifasGenerar(id_cont, iden));
            Assert.Equal(1, Logica.PutTarifasGenerar(id_cont, iden));
            Assert.Single(Logica.GetContratoPreciosDirecto(id_cont, iden).Rows.Cast<DataRow>(), r => r["id_uhab"].ToString() == id_uhab.ToString());
        }

        [Fact]
        public void ContratoTasas_CambiarLaTasaAjustaLosPreciosDeLosContratosATasaFija()
        {
            var iden = Sesion.Settings;
            int pasado, actual;
            int id_temp = NuevaTemporada(iden, out pasado, out actual);
            int id_mone = Numero();
            // Both contracts use the same random currency: one at a fixed rate of 2, the other not
            // fixed (rate 0). Both get a price of 100.
            int fijo = NuevoContrato(iden, Unico("C"), id_temp, id_mone, 2);
            int libre = NuevoContrato(iden, Unico("C"), id_temp, id_mone, 0);
            short id_uhab = NuevoUso(iden);
            int conhFijo = Logica.PutContratoPreciosDirecto(new ContratoPrecioDirecto(0, fijo, id_uhab), Detalles(Dir, actual, 1, "100"), iden);
            int conhLibre = Logica.PutContratoPreciosDirecto(new ContratoPrecioDirecto(0, libre, id_uhab), Detalles(Dir, actual, 1, "100"), iden);

            DataTable tasas = Logica.GetContratoTasas(iden);
            // The rate list has one row per currency, keyed by Id. Its tasa shows the fixed
            // contract's 2.
            DataRow fila = Fila(tasas, "Id", id_mone);
            Assert.Equal("2", fila["tasa"].ToString());
            fila["tasa"] = "3";
            // Every other row is dropped, so only this currency's change is sent.
            foreach (DataRow r in tasas.Rows.Cast<DataRow>().Where(r => r != fila).ToList()) tasas.Rows.Remove(r);

            // An operator without the option's permission gets the rejection code back.
            Assert.Equal(Rechazado, Logica.PutContratoTasas(tasas, Sesion.EntrarSettings("sinpermiso", "sinpermiso")));
            Assert.Equal(1, Logica.PutContratoTasas(tasas, iden));
            Assert.Equal(3f, Logica.GetContratos(fijo, false, false, iden).tasa_fija);
            // The fixed-rate contract's price scales by new rate over old rate: 100 × 3 / 2 = 150.
            // The contract with no fixed rate keeps 100.
            Assert.Equal("150.0000", V(Logica.GetContratoPreciosDirectoDet(conhFijo, id_temp, true, iden), "precio_hab"));
            Assert.Equal("100.0000", V(Logica.GetContratoPreciosDirectoDet(conhLibre, id_temp, true, iden), "precio_hab"));
            // After the change, the list shows the new rate as tasa_old.
            Assert.Equal("3", V(Logica.GetContratoTasas(iden), "tasa_old", "Id", id_mone));
        }

        [Fact]
        public void Plantillas_GuardarFiltrarCodigoRepetidoYEliminarRecuperar()
        {
            var iden = Sesion.Settings;
            string codigo = Unico("P");
            int id_mone = Numero();
            // The template uses a random currency, so the currency filter below finds it alone.
            int id = Logica.PutPlantillas(new Plantilla(0, 1, id_mone, codigo, "Plantilla", true, false), iden);
            Plantilla p = Logica.GetPlantillas(id, false, true, iden);
            Assert.Equal(codigo, p.cod_plnt);
            Assert.True(p.directo);
            Assert.Contains(codigo + " - Plantilla", HTMLSelects.PlantillasCombo(1, "", 0, iden));
            var porMoneda = new PlantillaFiltro(false, "", false, "", true, id_mone, false, 0);
            Assert.Single(Logica.GetPlantillas(new Plantilla(), porMoneda, true, false, iden).Rows);

            // A second template with a code already in use throws. Saving with the existing id
            // edits it instead.
            Assert.ThrowsAny<Exception>(() => Logica.PutPlantillas(new Plantilla(0, 1, id_mone, codigo, "Otra", false, false), iden));
            Assert.Equal(id, Logica.PutPlantillas(new Plantilla(id, 1, id_mone, codigo, "Editada", false, false), iden));
            Assert.Equal("Editada", Logica.GetPlantillas(id, true, true, iden).desc_plnt);

            // Template deletes toggle like contract deletes: the first hides the template from the
            // filter and combo, the second recovers it.
            Assert.Equal(1, Logica.DelPlantillas(id, iden));
            Assert.Empty(Logica.GetPlantillas(new Plantilla(), porMoneda, true, false, iden).Rows);
            Assert.DoesNotContain(codigo, HTMLSelects.PlantillasCombo(1, "", 0, iden));
            Logica.DelPlantillas(id, iden);
            Assert.False(Logica.GetPlantillas(id, false, false, iden).eliminado);
        }

        [Fact]
        public void PlantillaPrecios_EmpresaDirectosYDuplicar()
        {
            var iden = Sesion.Settings;
            int pasado, actual;
            int id_temp = NuevaTemporada(iden, out pasado, out actual);
            int id_plnt = Logica.PutPlantillas(new Plantilla(0, id_temp, 1, Unico("P"), "Plantilla", false, false), iden);
            short id_uhab = NuevoUso(iden);

            // A service price of 55 for the current period on a new template.
            int id_pcon = Logica.PutPlantillaPreciosEmpresa(new PlantillaPrecioEmpresa(0, id_plnt, NuevoServicio(iden), false, 1, true), Detalles(Emp, actual, "55"), iden);
            Assert.Equal("55.0000", V(Logica.GetPlantillaPreciosAgenciaDet(id_pcon, id_temp, false, iden), "precio", "Id", actual));
            // The first save gives 6 rooms at 65 for the current period only.
            int id_ponh = Logica.PutPlantillaPreciosDirecto(new PlantillaPrecioDirecto(0, id_plnt, id_uhab), Detalles(Dir, actual, 6, "65"), iden);
            // A second save changes the period's row and adds the other period's.
            Logica.PutPlantillaPreciosDirecto(new PlantillaPrecioDirecto(id_ponh, id_plnt, id_uhab), Detalles(Dir, actual, 8, "66", pasado, 1, "10"), iden);
            // Without the active flag, both periods come back: 8 rooms at 66 in the current
            // period, and the newly added 10 in the past one.
            DataTable det = Logica.GetPlantillaPreciosDirectoDet(id_ponh, id_temp, false, iden);
            Assert.Equal("8", V(det, "cant_hab", "Id", actual));
            Assert.Equal("66.0000", V(det, "precio_hab", "Id", actual));
            Assert.Equal("10.0000", V(det, "precio_hab", "Id", pasado));

            string copia = Unico("Q");
            // The copy carries both the service price and the direct price to new headers, whose
            // ids are read from the copy's lists.
            int nueva = Logica.DuplicarPlantilla(id_plnt, copia, "Copia", iden);
            Assert.Equal(copia, Logica.GetPlantillas(nueva, false, false, iden).cod_plnt);
            int pconCopia = int.Parse(V(Logica.GetPlantillaPreciosEmpresa(nueva, iden), "id_pcon"));
            Assert.Equal("55.0000", V(Logica.GetPlantillaPreciosAgenciaDet(pconCopia, id_temp, true, iden), "precio"));
            int ponhCopia = int.Parse(V(Logica.GetPlantillaPreciosDirecto(nueva, iden), "id_ponh"));
            Assert.Equal("66.0000", V(Logica.GetPlantillaPreciosDirectoDet(ponhCopia, id_temp, true, iden), "precio_hab"));
            Assert.ThrowsAny<Exception>(() => Logica.DuplicarPlantilla(id_plnt, copia, "Otra", iden));

            // Deleting each header by its id empties both of the source template's price lists.
            Assert.Equal(1, Logica.DelPlantillaPreciosDirecto(id_ponh, iden));
            Assert.Equal(1, Logica.DelPlantillaPreciosEmpresa(id_pcon, iden));
            Assert.Empty(Logica.GetPlantillaPreciosDirecto(id_plnt, iden).Rows);
            Assert.Empty(Logica.GetPlantillaPreciosEmpresa(id_plnt, iden).Rows);
        }

        [Fact]
        public void Plantillas_GenerarPreciosYActualizarContratos()
        {
            var iden = Sesion.Settings;
            string tipo = Unico("TT");
            // A season type of its own, so the generation below can be limited to this test's
            // current period.
            Logica.PutTipoTemporadas(new TipoTemporada(0, tipo, false), iden);
            int id_ttem = int.Parse(V(Logica.GetTipoTemporadas(0, new TipoTemporada(), iden), "id_ttem", "descripcion", tipo));
            int pasado, actual;
            int id_temp = NuevaTemporada(iden, out pasado, out actual, id_ttem);
            int id_plnt = Logica.PutPlantillas(new Plantilla(0, id_temp, 1, Unico("P"), "Plantilla", true, false), iden);
            int id_thab = Numero();
            // A use of two adults and one child on a random room type, so generating for that room
            // type prices only this use.
            short doble = NuevoUso(iden, id_thab, 2, 1);

            // Generation creates the template's direct-price headers, one per room use. The header
            // for this use is then found by its id_uhab.
            Assert.Equal(1, Logica.PutPlantillasGenerar(id_plnt, iden));
            int id_ponh = int.Parse(V(Logica.GetPlantillaPreciosDirecto(id_plnt, iden), "id_ponh", "id_uhab", doble));

            // The room type's uses: 2 adults x 40 + 1 child x 15, only in the periods of the season type.
            Assert.Equal(1, Logica.PutPlantillasGenerarPrecios(id_plnt, true, id_thab, 40, 15, 0, 0, pasado, actual, id_ttem, iden));
            // Limited to the season type, the current period gets 2 × 40 + 15 = 95, and the past
            // period, of type 0, stays at 0.
            DataTable det = Logica.GetPlantillaPreciosDirectoDet(id_ponh, id_temp, false, iden);
            Assert.Equal("95.0000", V(det, "precio_hab", "Id", actual));
            Assert.Equal("0.0000", V(det, "precio_hab", "Id", pasado));
            // With season type 0 the limit is lifted, so the past period gets 2 × 50 + 15 = 115.
            Assert.Equal(1, Logica.PutPlantillasGenerarPrecios(id_plnt, true, id_thab, 50, 15, 0, 0, pasado, actual, 0, iden));
            Assert.Equal("115.0000", V(Logica.GetPlantillaPreciosDirectoDet(id_ponh, id_temp, false, iden), "precio_hab", "Id", pasado));

            int id_cfag = NuevoServicio(iden);
            // Given a service and an amount instead, generation writes a service price of 33 for
            // the current period.
            Assert.Equal(1, Logica.PutPlantillasGenerarPrecios(id_plnt, false, 0, 0, 0, id_cfag, 33, actual, actual, 0, iden));
            int id_pcon = int.Parse(V(Logica.GetPlantillaPreciosEmpresa(id_plnt, iden), "id_pcon", "id_cfag", id_cfag));
            Assert.Equal("33.0000", V(Logica.GetPlantillaPreciosAgenciaDet(id_pcon, id_temp, true, iden), "precio"));

            // With contract 0 the template's prices go into the contracts made on it.
            int id_cont = NuevoContrato(iden, Unico("C"), id_temp, 1, 0, id_plnt);
            int otro = NuevoContrato(iden, Unico("C"), id_temp);
            // With contract 0, only contracts made on the template receive its prices. Both the
            // service price of 33 and the direct price of 115 are copied over.
            Assert.Equal(1, Logica.PutPlantillasActualizar(id_plnt, 0, iden));
            Assert.Empty(Logica.GetContratoPreciosEmpresa(otro, iden).Rows);
            int id_ccon = int.Parse(V(Logica.GetContratoPreciosEmpresa(id_cont, iden), "id_ccon"));
            Assert.Equal("33.0000", V(Logica.GetContratoPreciosAgenciaDet(id_ccon, id_temp, true, iden), "precio"));
            int id_conh = int.Parse(V(Logica.GetContratoPreciosDirecto(id_cont, iden), "id_conh", "id_uhab", doble));
            Assert.Equal("115.0000", V(Logica.GetContratoPreciosDirectoDet(id_conh, id_temp, true, iden), "precio_hab"));
            // Naming a contract updates that contract even though it was not made on the template.
            Assert.Equal(1, Logica.PutPlantillasActualizar(id_plnt, otro, iden));
            Assert.Single(Logica.GetContratoPreciosEmpresa(otro, iden).Rows);
        }

        [Fact]
        public void SinPermiso_SeRechazaYNoSeEscribe()
        {
            var iden = Sesion.Settings;
            // The "sinpermiso" operator signs in fine but lacks the options. Each write returns
            // the rejection code, and the seed operator's reads confirm that nothing was written.
            var sin = Sesion.EntrarSettings("sinpermiso", "sinpermiso");
            string desc = Unico("T");
            Assert.Equal(Rechazado, Logica.PutTemporadas(new Temporada(0, desc, false), sin));
            Assert.Null(Fila(Logica.GetTemporadas(new Temporada(), true, iden), "desc_temp", desc));

            string codigo = Unico("C");
            // Season 0 is enough here, because the rejection comes back before the contract's
            // content is used.
            Assert.Equal(Rechazado, NuevoContrato(sin, codigo, 0));
            Assert.Equal(Rechazado, Logica.PutPlantillas(new Plantilla(0, 0, 1, codigo, "X", false, false), sin));
            Assert.Empty(Contratos(codigo, true).Rows);
            Assert.Empty(Plantillas(codigo, true).Rows);

            // The template is made by the seed operator, so only the actions that follow are done
            // without permission.
            int id_plnt = Logica.PutPlantillas(new Plantilla(0, 0, 1, Unico("P"), "X", false, false), iden);
            string copia = Unico("Q");
            Assert.Equal(Rechazado, Logica.DuplicarPlantilla(id_plnt, copia, "Copia", sin));
            Assert.Empty(Plantillas(copia, true).Rows);
            // The rejected generation adds no service price, and the rejected update returns the
            // same code.
            Assert.Equal(Rechazado, Logica.PutPlantillasGenerarPrecios(id_plnt, false, 0, 0, 0, NuevoServicio(iden), 10, 0, 0, 0, sin));
            Assert.Empty(Logica.GetPlantillaPreciosEmpresa(id_plnt, iden).Rows);
            Assert.Equal(Rechazado, Logica.PutPlantillasActualizar(id_plnt, 0, sin));
        }
    }
}
