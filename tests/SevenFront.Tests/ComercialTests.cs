/*
 * Exercises the Settings back end's commercial catalogs end to end. Each test writes records
 * through a Logica Put with a Settings identity and reads them back through Logica Get and Rep
 * calls. It then checks how those records show up in HTMLSelects option lists and grid tables, and
 * in Hiddens inputs. The helpers at the top create the currencies and taxes that other records
 * need, and pull option text out of rendered HTML with a regex. They also test DataTable columns
 * by comparing string forms. Names and codes are built with Cod so each test can pick out its own
 * rows among rows already in the database. The last test repeats several writes with an identity
 * that lacks permission and checks that nothing was stored or logged.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using Seven.Front.Settings.Business;
using Seven.Front.Settings.Objects;
using static SevenFront.Tests.Sesion;

namespace SevenFront.Tests
{
    /// <summary>
    /// The Settings side's commercial catalogs through Logica, HTMLSelects and Hiddens.
    /// </summary>
    public class ComercialTests
    {
        /// <summary>
        /// Parses the first column of the first row as an int. It is used after an INSERT followed
        /// by SELECT LAST_INSERT_ID(), so that single value is the new key. It throws if the query
        /// returns no rows or a non-numeric value.
        /// </summary>
        static int Id(DataTable dt) { return int.Parse(dt.Rows[0][0].ToString()); }

        // Currencies and taxes through the lodging catalogs' Puts; the accounting catalogs have none: direct rows.
        static int Moneda(Identidad iden)
        {
            // Each call creates a new currency with id 0 and a fresh three-character code. Tests
            // that need a currency therefore get their own instead of sharing one. The returned
            // int is the id later matched against id_mone columns.
            return Logica.PutMonedas(new Moneda(0, Cod(3), "Moneda prueba", 1f, 0f, 2, DateTime.Now, false, true, false, false), "", 0, 0, iden);
        }

        static int Impuesto(Identidad iden, string desc)
        {
            // Only the description varies between calls. Callers pass distinct texts so each test
            // can tell its taxes apart, and the returned id is what later asserts match as
            // id_impu.
            return Logica.PutImpuestos(new Impuesto(0, desc, 13f, false, false, 1, false), iden);
        }

        // The text of the option whose value is valor in a select's HTML, or null.
        static string Opcion(string html, object valor)
        {
            // The value is escaped so characters such as '.' match literally. [^>]* lets other
            // attributes follow the value, such as selected. The required closing quote keeps
            // value 5 from matching value="50". Example: for <option value="5" selected> ABC
            // </option> with valor 5, the captured text is " ABC ", which is trimmed to "ABC".
            Match m = Regex.Match(html, "<option value=\"" + Regex.Escape(valor.ToString()) + "\"[^>]*>([^<]*)</option>");
            // A null result means no option carries that value, which the tests use with
            // Assert.Null to prove a record is left out of a list.
            return m.Success ? m.Groups[1].Value.Trim() : null;
        }

        static bool Tiene(DataTable dt, string col, object valor)
        {
            // Comparing ToString forms lets an int id match a column of any numeric type. For
            // example, id 7 equals a long column value 7, and a bool column compares as "True" or
            // "False".
            return dt.Rows.Cast<DataRow>().Any(r => r[col].ToString() == valor.ToString());
        }

        [Fact]
        public void Empresas_GuardarLeerComboOcultosYBorrarRecuperar()
        {
            var iden = Sesion.Settings;
            string nombre = "Empresa " + Cod(8);
            var e = new Empresa(0, nombre, true, false, false);
            // An id of 0 makes the Put insert, and the new key comes back as the result.
            int id = Logica.PutEmpresas(e, iden);
            Assert.True(id > 0);
            // The third Empresa argument is true, and the list returns "True" in directo. The
            // Hiddens check below expects value "1" for the same company.
            Assert.Equal("True", Fila(Logica.GetEmpresas(1, new Empresa(), id.ToString(), iden), "id_agen", id)["directo"].ToString());
            Assert.Equal(nombre, Opcion(HTMLSelects.EmpresasCombo("", 0, 200, iden), id));
            // This is a plain substring check, so the id attribute must come directly before the
            // value attribute in the rendered input.
            Assert.Contains("id=\"Hid_Directo" + id + "\" value=\"1\"", Hiddens.Empresas(iden));

            // The same object is reused with its key set, so this Put updates the existing row and
            // returns the same id instead of a new one.
            e.id_agen = id; e.eliminado = true;
            Assert.Equal(id, Logica.PutEmpresas(e, iden));
            Assert.False(Tiene(Logica.GetEmpresas(0, new Empresa(), "", iden), "id_agen", id));
            Assert.True(Tiene(Logica.GetEmpresas(0, new Empresa(0, "", false, false, true), "", iden), "id_agen", id));
            Assert.Null(Opcion(HTMLSelects.EmpresasCombo("", 0, 200, iden), id));
            e.agencia = nombre + " 2";
            Logica.PutEmpresas(e, iden);
            Assert.Equal(nombre, Fila(Logica.GetEmpresasCombo(iden), "id_agen", id)["agencia"]);
            e.eliminado = false;
            Logica.PutEmpresas(e, iden);
            Assert.Equal(nombre + " 2", Fila(Logica.GetEmpresasCombo(iden), "id_agen", id)["agencia"]);
        }

        [Fact]
        public void Mercados_GuardarEditarYLeerEnListaYCombo_ConSuHojaDeLog()
        {
            var iden = Sesion.Settings;
            string nombre = "Mercado " + Cod(8);
            // The market is created under a placeholder name and renamed in the next call. The Put
            // with an existing id must return that same id.
            int id = Logica.PutMercados(new Mercado(0, "x", false), iden);
            Assert.Equal(id, Logica.PutMercados(new Mercado(id, nombre, false), iden));
            Assert.Equal(nombre, Fila(Logica.GetMercados(1, new Mercado(), id.ToString(), iden), "id_merc", id)["desc_merc"]);
            Assert.Equal(nombre, Opcion(HTMLSelects.MercadosCombo("", 0, 200, iden), id));
            // The search text is the final name, which exists only after the edit. The first
            // matching log row is therefore the edit entry, not the creation entry.
            DataTable log = Logica.GetInfo("SELECT id_opc, observaciones FROM seven_man.Log_Sheet WHERE observaciones LIKE '%" + nombre + "%'", iden);
            Assert.Equal("101024", log.Rows[0]["id_opc"].ToString());
            Assert.StartsWith("Editar Mercados [" + id + " - " + nombre + "]", log.Rows[0]["observaciones"].ToString());
        }

        [Fact]
        public void AgentesVentas_GuardarYLeer()
        {
            var iden = Sesion.Settings;
            string nombre = "Agente " + Cod(8);
            // The fourth constructor argument, "8888", is what the list returns in the celular
            // column.
            int id = Logica.PutAgenteVentas(new AgenteVentas(0, nombre, "2222", "8888", "a@b.c", false), iden);
            Assert.Equal("8888", Fila(Logica.GetAgenteVentas(0, new AgenteVentas(), "", iden), "id_venta", id)["celular"]);
            Assert.True(Tiene(Logica.GetAgenteVentasCombo(iden), "Nombre", nombre));
        }

        [Fact]
        public void Perfiles_GuardarLeerUnoComboYBuscarPorFiltroYModo()
        {
            var iden = Sesion.Settings;
            string clave = Cod(10);
            var p = new Perfil(0, true, 0, 0, 0, clave, "Calle 1", new DateTime(1980, 5, 17), 12.5, true, "CIF" + clave, true, "p@q.r",
                "Centro", "San José", "1000", "SJ", "obs", 0, 0, "2222", "", "ref", "SG", "Empresa " + clave, "Turismo", "Gerente", "Nombre " + clave,
                "Cartago", "Hotelero", false, true, new DateTime(2030, 1, 1), "4111", new DateTime(2029, 12, 1), false);
            int id = Logica.PutPerfiles(p, iden);
            // This GetPerfiles overload returns a Perfil object rather than a table. The date and
            // the double are compared after that round trip.
            Perfil leido = Logica.GetPerfiles(id, false, iden);
            Assert.Equal(clave, leido.clave_cardex);
            Assert.Equal(new DateTime(1980, 5, 17), leido.fecha_nac);
            Assert.Equal(12.5, leido.precio_especial);
            Assert.True(Tiene(Logica.GetCardexCombo(iden), "id_cardex", id));

            var f = new PerfilFiltro(0, true, clave, false, "", false, "", false, "", false, "", false, "", false, "", false, 0,
                true, 3, new DateTime(1980, 1, 1), new DateTime(1980, 12, 31), false, false, false, false, true, new DateTime(2000, 5, 10), new DateTime(2000, 5, 20));
            Assert.Single(Logica.GetPerfiles(1, new Perfil(), f, false, iden).Tables[0].Rows);
            // The same filter finds one row in mode 1 and none in mode 2.
            Assert.Empty(Logica.GetPerfiles(2, new Perfil(), f, false, iden).Tables[0].Rows);
            // Ending the birthday range on 16 May leaves out the 17 May birthday, so the list
            // comes back empty.
            f.vFil_cumpleanos2 = new DateTime(2000, 5, 16);
            Assert.Empty(Logica.GetPerfiles(0, new Perfil(), f, false, iden).Tables[0].Rows);
            f.Fil_cumpleanos = false;
            // With the birthday filter switched off, the report finds the profile again through
            // its other filters and returns its id in id_cardex.
            Assert.Equal(id.ToString(), Logica.RepPerfiles(0, new Perfil(), f, false, iden).Tables[0].Rows[0]["id_cardex"].ToString());
        }

        [Fact]
        public void Descuentos_GuardarConMonedasYVerEnLosCombos()
        {
            var iden = Sesion.Settings;
            string nombre = "Dcto " + Cod(8);
            int id = Logica.PutDescuentos(new Descuento(0, nombre, true, "", 4, 10f, false), iden);
            int inactivo = Logica.PutDescuentos(new Descuento(0, nombre + "i", false, "", 1, 5f, false), iden);
            // Mode 1 takes a comma-joined id list. The stored 10f comes back as "10".
            Assert.Equal("10", Fila(Logica.GetDescuentos(1, new Descuento(), id + "," + inactivo, iden), "id_dcto", id)["porc_dcto"].ToString());
            // DescuentosTipoFolios prefixes each discount's text with its percentage, as in "[10
            // %] - " followed by the name.
            Assert.Equal("[10 %] - " + nombre, Opcion(HTMLSelects.DescuentosTipoFolios("", 0, "", iden, 200), id));
            Assert.Equal(nombre, Opcion(HTMLSelects.DescuentosCombo("", 0, 200, iden), id));
            Assert.True(Tiene(HTMLSelects.DescuentosServFactComboJQGrid("", 0, iden), "id_dcto", id));
            Assert.False(Tiene(Logica.GetDescuentosCombo(iden), "id_dcto", inactivo));
            // The DescuentosCombo overload whose first argument is 1 does not offer this discount.
            Assert.Null(Opcion(HTMLSelects.DescuentosCombo(1, "", 0, 200, iden), id));

            int mone = Moneda(iden);
            Assert.Equal(1, Logica.PutDescuentosMoneda(new DescuentoMoneda(id, mone, 77, false), iden));
            Assert.Equal(1, Logica.PutDescuentosMoneda(new DescuentoMoneda(id, mone, 78, true), iden));
            DataRow r = Fila(Logica.GetDescuentosMoneda(id, iden), "id_mone", mone);
            Assert.Equal("78", r["id_cuenta"].ToString());
            Assert.Equal("True", r["eliminado"].ToString());
        }

        [Fact]
        public void ConfigEmpresas_GuardarLeerCombosYBorrarRecuperar()
        {
            var iden = Sesion.Settings;
            string emp = Cod(3);
            // The accounting company table has no Put, so the row is inserted directly. The test
            // then reads it through two selects.
            Logica.GetInfo("INSERT INTO SICLAEMP (empresa, tit_emp) VALUES ('" + emp + "', 'Contable " + emp + "')", iden);
            // AccEmpresas shows the code and the title as "code - title", while MonedasEmpresa
            // shows only the title.
            Assert.Equal(emp + " - Contable " + emp, Opcion(HTMLSelects.AccEmpresas("", 0, "1", iden), emp));
            Assert.Equal("Contable " + emp, Opcion(HTMLSelects.MonedasEmpresa("", 0, "1", iden), emp));

            var c = new ConfigEmpresa(0, emp, "C" + emp, "Hotel " + emp, "Razón", "3-101", "2222", "h@h.h", "Dir", "logo.png", 10, "FA", 20, 30, "RE", "www");
            // IdEmpresa is a short, so the returned id is narrowed to compare with it.
            short id = (short)Logica.PutConfigEmpresas(c, iden);
            ConfigEmpresa leida = Logica.GetConfigEmpresas(id, false, iden);
            Assert.Equal("Hotel " + emp, leida.Nombre_Hotel);
            Assert.Equal(20, leida.NRecibo);
            Assert.Equal("www", leida.SitioWeb);
            // The report brings in tit_emp from the accounting row whose code the configuration
            // was saved with.
            Assert.Equal("Contable " + emp, Fila(Logica.RepConfigEmpresas(new ConfigEmpresa(), false, iden), "IdEmpresa", id)["tit_emp"]);

            Assert.Equal(1, Logica.DelConfigEmpresas(id, iden));
            Assert.Empty(Logica.GetConfigEmpresas(new ConfigEmpresa { IdEmpresa = id }, false, iden).Rows);
            Assert.Single(Logica.GetConfigEmpresas(new ConfigEmpresa { IdEmpresa = id }, true, iden).Rows);
            Assert.Equal(1, Logica.DelConfigEmpresas(id, iden));
            Assert.Equal(id, Logica.GetConfigEmpresas(id, false, iden).IdEmpresa);
        }

        [Fact]
        public void CentrosCostoFormasPagoYConceptosCargo_EnSusCombos()
        {
            var iden = Sesion.Settings;
            string cod = Cod(6);
            Logica.GetInfo("INSERT INTO SICLACTGT (cto_gto, tit_ctgt) VALUES (' " + cod + " ', 'Centro ');"
                + "INSERT INTO HOTEFPAG (desc_fpag) VALUES ('Forma " + cod + "')", iden);
            DataTable cc = HTMLSelects.CentroCostoComboJQGrid("", 0, iden);
            // The first row of the cost-center grid has an empty cto_gto.
            Assert.Equal("", cc.Rows[0]["cto_gto"]);
            Assert.True(Tiene(cc, "cto_gto", cod + " - Centro"));
            Assert.True(Tiene(HTMLSelects.FormaPagosComboJQGrid("", 0, iden), "desc_fpag", "Forma " + cod));
            // The list contains an option with value 0.
            Assert.NotNull(Opcion(HTMLSelects.CuentasFrontComboNinguno("", 0, iden, 200), 0));

            // The fifth argument is true only for the first concept. ConcCargoCombo lists that one
            // and leaves out the other, while MonedasServFactNoCargo lists the other.
            int cargo = Logica.PutServFact(new ServFact(0, 0, "C" + cod, "Cargo " + cod, true, false), iden);
            int noCargo = Logica.PutServFact(new ServFact(0, 0, "N" + cod, "Pago " + cod, false, false), iden);
            string html = HTMLSelects.ConcCargoCombo("", 0, iden);
            Assert.Equal("C" + cod + " - Cargo " + cod, Opcion(html, cargo));
            Assert.Null(Opcion(html, noCargo));
            Assert.NotNull(Opcion(HTMLSelects.MonedasServFactNoCargo("", 0, "", iden), noCargo));
        }

        [Fact]
        public void ConceptosYGruposProduccion_ConSusMonedasYCombos()
        {
            var iden = Sesion.Settings;
            string nombre = "Grupo " + Cod(8);
            int grupo = Logica.PutGruposProduccion(new GrupoProd(0, nombre, false), iden);
            DataTable g = HTMLSelects.GruposProdComboJQGrid("", 0, iden);
            // The group grid starts with a "Ninguno" row before the stored groups.
            Assert.Equal("Ninguno", g.Rows[0]["descrip_cagr"]);
            Assert.True(Tiene(g, "id_cagr", grupo));

            int con = Logica.PutConcProd(new ConProd(0, "Concepto " + nombre, false, true, grupo), iden);
            // The concept list returns the description of its linked group in descrip_cagr.
            Assert.Equal(nombre, Fila(Logica.GetConcProd(0, new ConProd(), "", iden), "id_con1", con)["descrip_cagr"]);
            Assert.Equal("Concepto " + nombre, Opcion(HTMLSelects.ConcProdCombo("", 0, iden), con));
            int mone = Moneda(iden);
            Assert.Equal(1, Logica.PutConcProdMoneda(new ConProdMoneda(mone, con, 11, 12, false), iden));
            Assert.Equal("12", Fila(Logica.GetConcProdMoneda(con, iden), "id_mone", mone)["id_cuenta"].ToString());

            // Saving the group again with eliminado true removes it from the group grid.
            Logica.PutGruposProduccion(new GrupoProd(grupo, nombre, true), iden);
            Assert.False(Tiene(HTMLSelects.GruposProdComboJQGrid("", 0, iden), "id_cagr", grupo));
        }

        [Fact]
        public void ServiciosFacturacion_MonedasImpuestosYDescuentos()
        {
            var iden = Sesion.Settings;
            string cod = Cod(10);
            int id = Logica.PutServFact(new ServFact(0, 0, cod, "Serv " + cod, false, false), iden);
            Assert.Equal("Serv " + cod, Fila(Logica.GetServFact(1, new ServFact(), id.ToString(), iden), "id_con0", id)["desc_con0"]);
            Assert.True(Tiene(HTMLSelects.ServFactComboJQGrid("", 0, iden), "id_con0", id));

            int mone = Moneda(iden);
            int pre0 = Logica.PutServFactMoneda(new ServFactMoneda(0, mone, id, 25, false), iden);
            // The second Put also passes id 0, but it uses the same currency and service, so it
            // updates that row and returns the same id. The price goes from 25 to 30.75.
            Assert.Equal(pre0, Logica.PutServFactMoneda(new ServFactMoneda(0, mone, id, 30.75, false), iden));
            // Converting to decimal compares 30.75 exactly, whatever numeric type the column
            // holds.
            Assert.Equal(30.75m, Convert.ToDecimal(Fila(Logica.GetServFactMoneda(id, iden), "id_pre0", pre0)["precio"]));
            Assert.True(Tiene(HTMLSelects.MonedasXServFacturacionComboJQGrid(id, "", 0, iden), "id_pre0", pre0));

            int impu = Impuesto(iden, "IVA " + cod);
            Assert.Equal(1, Logica.PutServFactMonedasImpuesto(new ServFactMoneImpuesto(impu, pre0, true, false), iden));
            Assert.Equal("True", Fila(Logica.GetServFactMonedasImpuesto(pre0, iden), "id_impu", impu)["incluido"].ToString());
            int dcto = Logica.PutDescuentos(new Descuento(0, "D" + cod, true, "", 1, 5f, false), iden);
            // The service–discount link takes an extra "es" argument and returns 1 when stored.
            Assert.Equal(1, Logica.PutServFactDescuento(new ServFactDescuento(id, dcto, false), "es", iden));
            Assert.Equal("D" + cod, Fila(Logica.GetServFactDescuento(id, iden), "id_dcto", dcto)["desc_dcto"]);

            // Saving the only currency of this service as deleted leaves the service's currency
            // combo with no rows at all.
            Logica.PutServFactMoneda(new ServFactMoneda(0, mone, id, 30, true), iden);
            Assert.Empty(Logica.GetMonedasXServFacturacionCombo(id, iden).Rows);
        }

        [Fact]
        public void ServiciosFacturacion_CodigoRepetidoFallaSinGrabar()
        {
            var iden = Sesion.Settings;
            string cod = Cod(10);
            Logica.PutServFact(new ServFact(0, 0, cod, "Uno", false, false), iden);
            // A second service with the same code throws.
            Assert.ThrowsAny<Exception>(() => Logica.PutServFact(new ServFact(0, 0, cod, "Dos", false, false), iden));
            // Exactly one row carries the code, even when deleted rows are included, so the failed
            // insert stored nothing.
            Assert.Single(Logica.GetServFact(0, new ServFact(0, 0, "", "", false, true), "", iden).Rows.Cast<DataRow>(), r => r["cod_con0"].ToString() == cod);
        }

        [Fact]
        public void ServiciosSimplesAgencias_GuardarYLeer()
        {
            var iden = Sesion.Settings;
            string cod = Cod(10);
            int id = Logica.PutServSimplesAgencias(new ServSimpleAgencias(0, cod, "Simple " + cod, "A", 0, false, false, true, 15f), iden);
            DataRow r = Fila(Logica.GetServSimplesAgencias(1, new ServSimpleAgencias(), id.ToString(), iden), "id_csim", id);
            // The stored 15f comes back as "15". The eighth constructor argument, true, comes back
            // in Porcentual.
            Assert.Equal("15", r["Valor"].ToString());
            Assert.Equal("True", r["Porcentual"].ToString());
            Assert.True(Tiene(Logica.GetServSimplesAgenciasCombo(iden), "id_csim", id));
        }

        [Fact]
        public void ServiciosAgencias_CombosImpuestosServiciosSimplesYGenerar()
        {
            var iden = Sesion.Settings;
            string cod = Cod(10);
            // Only this record passes true as the sixth argument. It appears in SADiferenciaPrecio
            // but not in the simple-services grid, and the other record does the reverse.
            int dp = Logica.PutServSimplesAgencias(new ServSimpleAgencias(0, cod + "P", "DifPrecio " + cod, "A", 0, true, false, false, 0f), iden);
            int simple = Logica.PutServSimplesAgencias(new ServSimpleAgencias(0, cod, "Simple " + cod, "A", 0, false, false, false, 0f), iden);
            Assert.Equal("DifPrecio " + cod, Opcion(HTMLSelects.SADiferenciaPrecio("", 0, iden), dp));
            Assert.Null(Opcion(HTMLSelects.SADiferenciaPrecio("", 0, iden), simple));
            // The option with value 0 has the text "[LblGENNone]".
            Assert.Equal("[LblGENNone]", Opcion(HTMLSelects.SADiferenciaPrecio("", 0, iden), 0));
            DataTable sim = HTMLSelects.SAServiciosSimplesJQGrid("", 0, iden);
            Assert.True(Tiene(sim, "id_csim", simple) && !Tiene(sim, "id_csim", dp));

            int con = Logica.PutConcProd(new ConProd(0, "Alojamiento " + cod, false, true, 0), iden);
            int id = Logica.PutServiciosAgencias(new ServicioAgencias(0, cod, "Agencia", "H", 0, 0, true, con, DateTime.Today, dp, false), iden);
            // This service passes 3 and 1 where the first passes zeros, and
            // ServiciosAgenciaNoUhabCombo leaves it out.
            int uhab = Logica.PutServiciosAgencias(new ServicioAgencias(0, cod + "U", "Con uso", "H", 3, 1, false, con, DateTime.Today, 0, false), iden);
            Assert.True(Tiene(HTMLSelects.ServiciosAgenciaComboJQGrid("", 0, iden), "cod_cfag", cod + " - Agencia"));
            Assert.Equal(cod + " - Agencia", Opcion(HTMLSelects.ServiciosAgenciaNoUhabCombo("", 0, iden), id));
            Assert.Null(Opcion(HTMLSelects.ServiciosAgenciaNoUhabCombo("", 0, iden), uhab));
            // The agency service list brings in desc_csim from the price-difference service linked
            // by dp.
            Assert.Equal("DifPrecio " + cod, Fila(Logica.GetServiciosAgencias(1, new ServicioAgencias(), id + "," + uhab, iden), "id_cfag", id)["desc_csim"]);

            Assert.Equal(1, Logica.PutServiciosAgenciaServiciosSimples(new ServicioAgenciaServicioSimple(simple, id, 2, false), iden));
            Assert.Equal("2", Fila(Logica.GetServiciosAgenciaServiciosSimples(id, iden), "id_csim", simple)["orden"].ToString());

            int iva = Impuesto(iden, "IVA " + cod), otro = Impuesto(iden, "Otro " + cod);
            int imag = Logica.PutServiciosAgenciasImpuestos(new ServiciosAgenciasImpuesto(0, id, iva, true), iden);
            // Passing the existing key updates that tax link and returns the same key instead of
            // inserting a second one.
            Assert.Equal(imag, Logica.PutServiciosAgenciasImpuestos(new ServiciosAgenciasImpuesto(imag, id, iva, false), iden));
            // Both services are tied to concept con. After this call, each has exactly two tax
            // rows and all are active, including iva, whose last Put passed false.
            Assert.Equal(1, Logica.PutServiciosAgenciasGenerar(con, iva + "," + otro, iden));
            DataTable imp = Logica.GetServiciosAgenciasImpuestos(id, iden);
            Assert.Equal(2, imp.Rows.Count);
            Assert.True(imp.Rows.Cast<DataRow>().All(r => r["Activo"].ToString() == "True"));
            Assert.Equal(2, Logica.GetServiciosAgenciasImpuestos(uhab, iden).Rows.Count);
        }

        [Fact]
        public void EnlacesPrepagos_GuardarYLeer()
        {
            var iden = Sesion.Settings;
            string cod = Cod(10);
            int mone = Moneda(iden);
            int id = Logica.PutEnlacesPrepagos(new EnlacePrepagos(0, cod, mone, "T", 1, 2, 3, 4, 5, false), iden);
            DataRow r = Fila(Logica.GetEnlacesPrepagos(1, new EnlacePrepagos(), id.ToString(), iden), "id_endg", id);
            // The fourth of the five numeric arguments comes back as id_cuenta_dev. A non-empty
            // cod_mone shows that the currency code is joined from the currency just created.
            Assert.Equal("4", r["id_cuenta_dev"].ToString());
            Assert.NotEqual("", r["cod_mone"].ToString());
            Assert.True(Tiene(Logica.GetEnlacesPrepagosCombo(iden), "cod_endg", cod));
        }

        [Fact]
        public void TiposCobro_GuardarLeerComboReporteYBorrarRecuperar()
        {
            var iden = Sesion.Settings;
            string cod = Cod(10);
            // The payment method is inserted directly, and its new key is read in the same batch
            // through Id.
            int fpag = Id(Logica.GetInfo("INSERT INTO HOTEFPAG (desc_fpag) VALUES ('Tarjeta " + cod + "'); SELECT LAST_INSERT_ID()", iden));
            int id = Logica.PutTipoCobros(new TipoCobro(0, cod, "Cobro " + cod, Moneda(iden), fpag, true, "VISA", 2.5f, 1, 2, 3, true, false), iden);
            TipoCobro t = Logica.GetTipoCobros(id, false, iden);
            Assert.Equal(fpag, t.id_fpag);
            Assert.Equal(2.5f, t.comision);
            Assert.Equal("Tarjeta " + cod, Fila(Logica.RepTipoCobros(new TipoCobro(), false, iden), "id_tcob", id)["desc_fpag"]);
            Assert.Equal(cod + " - Cobro " + cod, Opcion(HTMLSelects.TipoCobrosCombo("", 0, iden), id));

            // DelTipoCobros toggles like DelConfigEmpresas. The first call removes the type from
            // the combo and marks it deleted, and the second call restores it.
            Assert.Equal(1, Logica.DelTipoCobros(id, iden));
            Assert.Null(Opcion(HTMLSelects.TipoCobrosCombo("", 0, iden), id));
            Assert.True(Logica.GetTipoCobros(id, true, iden).eliminado);
            Assert.Equal(1, Logica.DelTipoCobros(id, iden));
            Assert.False(Logica.GetTipoCobros(id, false, iden).eliminado);
            // Even after the restore, a new charge type with the same code throws.
            Assert.ThrowsAny<Exception>(() => Logica.PutTipoCobros(new TipoCobro(0, cod, "Otro", 0, 0, false, "", 0f, 0, 0, 0, false, false), iden));
        }

        [Fact]
        public void TiposFolio_GuardarLeerComboYSusImpuestos()
        {
            var iden = Sesion.Settings;
            short cod;
            // Azar is locked because Random is not safe for concurrent use and xUnit may run test
            // classes in parallel. Next(1000, 32000) returns at most 31999, which fits a short.
            lock (Azar) cod = (short)Azar.Next(1000, 32000);
            int dcto = Logica.PutDescuentos(new Descuento(0, "Folio " + cod, true, "", 1, 3f, false), iden);
            int id = Logica.PutTipoFolios(new TipoFolio(0, cod, "Folio " + cod, true, 1500.5, 3, true, Moneda(iden), 9, dcto, false), iden);
            TipoFolio t = Logica.GetTipoFolios(id, false, iden);
            Assert.Equal(1500.5, t.limite_credito);
            Assert.Equal(dcto, t.id_dcto);
            // The report's desc_dcto is the linked discount's name, which was created with the
            // same text as the folio type.
            Assert.Equal("Folio " + cod, Fila(Logica.RepTipoFolios(new TipoFolio(), false, iden), "id_tipo", id)["desc_dcto"]);
            Assert.True(Tiene(Logica.GetTipoFoliosCombo(iden), "id_tipo", id));

            int impu = Impuesto(iden, "Folio " + cod);
            Assert.Equal(1, Logica.PutTipoFoliosImpuestos(new TipoFolioImpuesto(id, impu, false), iden));
            Assert.Equal(1, Logica.DelTipoFoliosImpuestos(id, impu, iden));
            Assert.Equal("True", Fila(Logica.GetTipoFoliosImpuestos(id, iden), "id_impu", impu)["eliminado"].ToString());

            // A deleted folio type leaves both the combo and the read that excludes deleted rows.
            Assert.Equal(1, Logica.DelTipoFolios(id, iden));
            Assert.False(Tiene(Logica.GetTipoFoliosCombo(iden), "id_tipo", id));
            Assert.Empty(Logica.GetTipoFolios(new TipoFolio { id_tipo = id }, false, iden).Rows);
        }

        [Fact]
        public void SinPermiso_LasEscriturasSeRechazanYNoGraban()
        {
            var iden = Sesion.Settings;
            var sin = Sesion.EntrarSettings("sinpermiso", "sinpermiso");
            string nombre = "Negado " + Cod(8);
            // The market and charge type are created with the full identity first, so the rejected
            // edit and delete below target rows that exist.
            int mercado = Logica.PutMercados(new Mercado(0, nombre, false), iden);
            int tcob = Logica.PutTipoCobros(new TipoCobro(0, Cod(10), nombre, 0, 0, false, "", 0f, 0, 0, 0, false, false), iden);

            // Each write by the identity without permission returns Rechazado instead of an id or
            // a row count.
            Assert.Equal(Rechazado, Logica.PutEmpresas(new Empresa(0, nombre, false, false, false), sin));
            Assert.Equal(Rechazado, Logica.PutMercados(new Mercado(mercado, nombre + "X", true), sin));
            Assert.Equal(Rechazado, Logica.PutPerfiles(new Perfil { clave_cardex = nombre }, sin));
            Assert.Equal(Rechazado, Logica.PutServFact(new ServFact(0, 0, Cod(10), nombre, false, false), sin));
            Assert.Equal(Rechazado, Logica.DelTipoCobros(tcob, sin));
            Assert.Equal(Rechazado, Logica.PutServiciosAgenciasGenerar(0, "", sin));
            Assert.Equal(Rechazado, Logica.DelConfigEmpresas(1, sin));

            // The checks use the full identity. No company with the name exists even among deleted
            // rows, the market keeps its name, and the charge type is not deleted.
            Assert.False(Tiene(Logica.GetEmpresas(0, new Empresa(0, "", false, false, true), "", iden), "agencia", nombre));
            Assert.Equal(nombre, Fila(Logica.GetMercados(0, new Mercado(), "", iden), "id_merc", mercado)["desc_merc"]);
            Assert.False(Tiene(Logica.GetServFact(0, new ServFact(0, 0, "", "", false, true), "", iden), "desc_con0", nombre));
            Assert.False(Logica.GetTipoCobros(tcob, false, iden).eliminado);
            // No log row filtered by sin.U mentions the name, so the rejected writes left no log
            // entry.
            Assert.Empty(Logica.GetInfo("SELECT id_log FROM seven_man.Log_Sheet WHERE id_oper = " + sin.U + " AND observaciones LIKE '%" + nombre + "%'", iden).Rows);
        }
    }
}
