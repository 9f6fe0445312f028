/*
 * These xUnit tests drive the Settings business layer (Logica) and its HTML renderers (Print,
 * HTMLSelects, Hiddens) against a live database, using the session identities and helpers imported
 * from Sesion. Each test writes rows under names made unique by Unico and then reads them back
 * through combos, grids, printed trees or computed values. Most Put calls return an affected-row
 * count of 1, so the helpers find new ids by looking the unique name up after the write. Some rows
 * are inserted with raw SQL through GetInfo. Shared rows are restored in finally blocks or deleted
 * at the end of the test.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;
using Seven.Front.Settings.Objects;
using Seven.Front.Settings.Printing;
using Logica = Seven.Front.Settings.Business.Logica;
using HTMLSelects = Seven.Front.Settings.Business.HTMLSelects;
using Hiddens = Seven.Front.Settings.Business.Hiddens;
using static SevenFront.Tests.Sesion;

namespace SevenFront.Tests
{
    /// <summary>
    /// The Settings side's statistics expressions and compositions, their computation over
    /// dates and printed trees, external statistical values, card terminals, night-audit processes
    /// and the closing configuration.
    /// </summary>
    public class EstadisticasSettingsTests
    {
        /// <summary>
        /// Builds a new expression (id 0) with the given name, category and external-value id;
        /// every other flag is false and every list string is empty, so nothing filters the
        /// category.
        /// </summary>
        private static Expresion Simple(string nombre, short ktegoria, int id_noex)
        {
            return new Expresion(0, nombre, ktegoria, id_noex, false, false, "", false, false, "", false, false, "", false, false, "", false, false, "", false);
        }

        private static int IdExpresion(string nombre, Identidad iden)
        {
            // Single throws if the name is absent or appears twice, so callers must pass
            // Unico-generated names.
            return Logica.GetExpresionesCombo(iden).Rows.Cast<DataRow>().Where(r => r["nombre_expr"].ToString() == nombre).Select(r => Convert.ToInt32(r["id_expre"])).Single();
        }

        private static int IdValorExterno(string desc, Identidad iden)
        {
            // Reads the mode-0 list with a default filter and picks the row by exact description;
            // Single fails on a missing or repeated description.
            return Logica.GetValoresEstadisticosExternos(0, new ValorEstadisticoExterno(), "", iden).Rows.Cast<DataRow>().Where(r => r["desc_noex"].ToString() == desc).Select(r => Convert.ToInt32(r["id_noex"])).Single();
        }

        private static int NuevoValorExterno(float valor, Identidad iden)
        {
            // The third constructor argument is stored as tipo_fijo, and the value is returned
            // unchanged by the calculations in the composition tests.
            string desc = Unico("Valor");
            Assert.Equal(1, Logica.PutValoresEstadisticosExternos(new ValorEstadisticoExterno(0, desc, true, valor, false), iden));
            return IdValorExterno(desc, iden);
        }

        private static int NuevaExpresion(Expresion e, Identidad iden)
        {
            // The write only returns a count, so the id is recovered by the unique name.
            Assert.Equal(1, Logica.PutExpresiones(e, iden));
            return IdExpresion(e.nombre_expr, iden);
        }

        [Fact]
        public void Expresion_SimpleConListas_SeLeeEnComboListasYArbol()
        {
            var iden = Sesion.Settings;
            // Only the first eight characters are kept, so each code is that prefix plus at most
            // one letter; Unico must return at least eight characters or Substring throws.
            string cod = Unico("R").Substring(0, 8);
            int r1 = Logica.PutRegimenesAlojamiento(new RegimenAlojamiento(0, cod + "A", "Regimen " + cod, false), iden);
            int r2 = Logica.PutRegimenesAlojamiento(new RegimenAlojamiento(0, cod + "B", "Regimen " + cod, false), iden);
            int n1 = Logica.PutNacionalidades(new Nacionalidad(0, cod + "N", "Nacion " + cod, false), iden);
            string nombre = Unico("Ocupadas ");
            var e = Simple(nombre, 3, 0);
            // The list string mixes comma-space and bare comma separators and includes 999999; the
            // assertion below expects only the two new regimes back, so that id yields no row.
            e.usaralo = true; e.sralo = r1 + ", " + r2 + ",999999";
            // nacinot is set together with usanaci, which is why a 1 shows up among the tree
            // flags.
            e.usanaci = true; e.nacinot = true; e.snaci = n1.ToString();
            int id = NuevaExpresion(e, iden);

            Assert.Equal(new[] { cod + "A", cod + "B" }, Logica.GetExpresionesRalo(id, iden).Rows.Cast<DataRow>().Select(r => r["cod_ralo"].ToString()).ToArray());
            Assert.Equal(cod + "N", Logica.GetExpresionesNaci(id, iden).Rows[0]["nacionalidad"]);
            Assert.Empty(Logica.GetExpresionesMone(id, iden).Rows.Cast<DataRow>());
            // The expected markup keeps the renderer's two spaces before the closing bracket, so
            // any change to the option format breaks this match.
            Assert.Contains("<option value=\"" + id + "\"  >" + nombre, HTMLSelects.Expresiones("", 0, "1", iden));
            // Flags reach the page's script as 0 / 1: ktegoria, id_noex, uhab, cont, naci, ralo, mone.
            Assert.Contains("SetExpresionData(" + id + ", '" + nombre + "', 3, 0, 0, 0, 0, 0, 1, 1, 1, 0, 0, 0);", Print.GetExpresionesTree(iden));

            // Saving it again replaces the lists.
            e.id_expre = id; e.sralo = r2.ToString();
            // Saving with the id set updates the same expression; the single row expected next
            // shows that the regime list is replaced rather than appended to.
            Assert.Equal(1, Logica.PutExpresiones(e, iden));
            Assert.Equal(r2, Convert.ToInt32(Logica.GetExpresionesRalo(id, iden).Rows.Cast<DataRow>().Single()["id_ralo"]));
        }

        [Fact]
        public void Composicion_DeExpresionCompuesta_SeCalculaYSeDibujaEnLosArboles()
        {
            var iden = Sesion.Settings;
            // Each operand is a simple expression fed by a fixed external value: a reads 30 and b
            // reads 4.
            int a = NuevaExpresion(Simple(Unico("Ingresos "), 0, NuevoValorExterno(30, iden)), iden);
            int b = NuevaExpresion(Simple(Unico("Noches "), 0, NuevoValorExterno(4, iden)), iden);
            string nombre = Unico("Promedio ");
            // Operator 3 combines a and b; the tree below draws it with the "division" class.
            Assert.Equal(1, Logica.PutExpresionesCompuestas(new ExpresionCompuesta(0, nombre, 3, a, b, false), iden));
            int c = IdExpresion(nombre, iden);
            string codigo = Unico("C");
            Assert.Equal(1, Logica.PutComposiciones(new Composicion(0, codigo, "Tarifa media " + codigo, c, 7, 8, false), iden));

            // 30 / 4 = 7.5, and the three-day range does not change it because both operands are
            // fixed values.
            Assert.Equal(7.5f, Logica.GetCalculoComp(codigo, DateTime.Today.AddDays(-3), DateTime.Today, iden));

            string arbol = Print.GetComposicionesTree(iden);
            // In the composition tree, the compound expression is nested in a list under the
            // composition's label, after six non-breaking spaces.
            Assert.Contains("', " + c + ", '" + codigo + "', 7, 8);\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Tarifa media " + codigo + "</span><ul><li><span class=\"division\" onclick=\"SetExpresionCompuestaData(" + c + ", '" + nombre + "', 3, " + a + ", " + b + ");", arbol);
            // Each operand leaf carries its own id and name.
            string expresiones = Print.GetExpresionesTree(iden);
            Assert.Contains("SetExpresionCompuestaData(" + c + ", '" + nombre + "', 3, " + a + ", " + b + ");", expresiones);
            // b's name is read back from the combo because Unico generated it.
            Assert.Contains("SetExpresionData(" + b + ", '" + Logica.GetExpresionesCombo(iden).Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["id_expre"]) == b)["nombre_expr"] + "', 0, ", expresiones);

            // Changing the operator to "-" is read back as the sign.
            Assert.Equal(1, Logica.PutExpresionesCompuestas(new ExpresionCompuesta(c, nombre, 1, a, b, false), iden));
            // With operator 1 the result is 30 - 4 = 26, drawn with the "resta" class.
            Assert.Equal(26f, Logica.GetCalculoComp(codigo, DateTime.Today, DateTime.Today, iden));
            Assert.Contains("<span class=\"resta\" onclick=\"SetExpresionCompuestaData(" + c + ", '" + nombre + "', 1, ", Print.GetComposicionesTree(iden));
        }

        [Fact]
        public void CalculoComp_SumaLaCategoriaEnLasFechasConSusListasYNegaciones()
        {
            var iden = Sesion.Settings;
            string cod = Unico("R").Substring(0, 8);
            int r1 = Logica.PutRegimenesAlojamiento(new RegimenAlojamiento(0, cod, "Regimen " + cod, false), iden);
            // A random category and an early year make it unlikely that the sums below include
            // rows written by other runs.
            short k = (short)Azar.Next(100, 250);
            int anio = Azar.Next(1900, 1990);
            // What the night audit writes: category k, on three dates, for regime r1 and others.
            foreach (var fila in new[] { "01-01', " + k + ", " + r1 + ", 10", "01-02', " + k + ", " + r1 + ", 5", "01-02', " + k + ", 0, 7",
                                         "01-03', " + k + ", " + r1 + ", 100", "01-02', " + (k + 1) + ", " + r1 + ", 1000" })
                Logica.GetInfo("INSERT INTO ESTADIAR (fecha, ktegoria, id_ralo, valor) VALUES ('" + anio + "-" + fila + ")", iden);

            var con = Simple(Unico("Con "), k, 0); con.usaralo = true; con.sralo = r1.ToString();
            var sin = Simple(Unico("Sin "), k, 0); sin.usaralo = true; sin.ralonot = true; sin.sralo = r1.ToString();
            var todas = Simple(Unico("Todas "), k, 0);
            // fin at 23:00 on January 2 takes in both January 2 rows but not the January 3 row of
            // 100.
            DateTime ini = new DateTime(anio, 1, 1), fin = new DateTime(anio, 1, 2, 23, 0, 0);
            // Traced: con keeps r1 only, 10 + 5 = 15; sin negates r1, leaving regime 0's 7; todas
            // sums 10 + 5 + 7 = 22; the 1000 belongs to category k + 1 and never counts.
            foreach (var caso in new[] { Tuple.Create(con, 15f), Tuple.Create(sin, 7f), Tuple.Create(todas, 22f) })
            {
                string codigo = Unico("K");
                // Each case gets its own composition code, so the three calculations read separate
                // rows.
                Assert.Equal(1, Logica.PutComposiciones(new Composicion(0, codigo, codigo, NuevaExpresion(caso.Item1, iden), 0, 0, false), iden));
                Assert.Equal(caso.Item2, Logica.GetCalculoComp(codigo, ini, fin, iden));
            }
        }

        [Fact]
        public void Composicion_CodigoDuplicadoSeRechazaYEliminarRecuperarLaQuitaYLaDevuelve()
        {
            var iden = Sesion.Settings;
            int e = NuevaExpresion(Simple(Unico("Fija "), 0, NuevoValorExterno(12, iden)), iden);
            string codigo = Unico("D");
            Assert.Equal(1, Logica.PutComposiciones(new Composicion(0, codigo, "Primera", e, 0, 0, false), iden));
            // A second composition with the same code must throw, whatever its description.
            Assert.ThrowsAny<Exception>(() => Logica.PutComposiciones(new Composicion(0, codigo, "Segunda", e, 0, 0, false), iden));
            int id = Logica.GetComposicionesEstadisticas(iden).Rows.Cast<DataRow>().Where(r => r["codigo"].ToString() == codigo).Select(r => Convert.ToInt32(r["id_compo"])).Single();

            // Writing with the deleted flag hides the composition from the list, and the
            // calculation for its code then returns 0.
            Assert.Equal(1, Logica.PutComposiciones(new Composicion(id, codigo, "Primera", e, 0, 0, true), iden));
            Assert.DoesNotContain(Logica.GetComposicionesEstadisticas(iden).Rows.Cast<DataRow>(), r => r["codigo"].ToString() == codigo);
            Assert.Equal(0f, Logica.GetCalculoComp(codigo, DateTime.Today, DateTime.Today, iden));

            // Repeating the identical call with the flag set brings the composition back, as the
            // value 12 read next shows.
            Assert.Equal(1, Logica.PutComposiciones(new Composicion(id, codigo, "Primera", e, 0, 0, true), iden));
            Assert.Equal(12f, Logica.GetCalculoComp(codigo, DateTime.Today, DateTime.Today, iden));

            // A deleted expression leaves the combo and the tree.
            string nombre = Logica.GetExpresionesCombo(iden).Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["id_expre"]) == e)["nombre_expr"].ToString();
            // Deletion needs the id and the flag; the name is passed only because the constructor
            // takes one.
            var borrar = Simple(nombre, 0, 0); borrar.id_expre = e; borrar.eliminado = true;
            Assert.Equal(1, Logica.PutExpresiones(borrar, iden));
            Assert.DoesNotContain(Logica.GetExpresionesCombo(iden).Rows.Cast<DataRow>(), r => Convert.ToInt32(r["id_expre"]) == e);
            Assert.DoesNotContain("SetExpresionData(" + e + ", ", Print.GetExpresionesTree(iden));
        }

        [Fact]
        public void ValoresEstadisticosExternos_ListaModoComboYEliminar()
        {
            var iden = Sesion.Settings;
            int id = NuevoValorExterno(2.5f, iden);
            // Mode 1 filters by the id string and returns the row's generated description.
            string desc = Logica.GetValoresEstadisticosExternos(1, new ValorEstadisticoExterno(), id.ToString(), iden).Rows.Cast<DataRow>().Single()["desc_noex"].ToString();
            Assert.Contains(">" + desc, HTMLSelects.ValoresEstadisticosExternos("", 0, "1", iden));

            Assert.Equal(1, Logica.PutValoresEstadisticosExternos(new ValorEstadisticoExterno(id, desc, false, 9, false), iden));
            DataRow fila = Logica.GetValoresEstadisticosExternos(1, new ValorEstadisticoExterno(), id.ToString(), iden).Rows[0];
            // tipo_fijo comes back as a boolean, so its string form is "False" after the update.
            Assert.Equal("False", fila["tipo_fijo"].ToString());
            Assert.Equal(9.0, Convert.ToDouble(fila["valor_fijo"]));

            // After deletion, the default filter hides the row, a filter with eliminado set shows
            // it again, and the select no longer offers it.
            Assert.Equal(1, Logica.PutValoresEstadisticosExternos(new ValorEstadisticoExterno(id, desc, false, 9, true), iden));
            Assert.Empty(Logica.GetValoresEstadisticosExternos(1, new ValorEstadisticoExterno(), id.ToString(), iden).Rows.Cast<DataRow>());
            Assert.Equal("True", Logica.GetValoresEstadisticosExternos(1, new ValorEstadisticoExterno { eliminado = true }, id.ToString(), iden).Rows[0]["eliminado"].ToString());
            Assert.DoesNotContain(">" + desc, HTMLSelects.ValoresEstadisticosExternos("", 0, "1", iden));
        }

        [Fact]
        public void TerminalesTC_ComboConTerminalYProveedor()
        {
            var iden = Sesion.Settings;
            string cod = Unico("P").Substring(0, 8);
            // Provider and terminal are written with raw SQL; the terminal takes the new
            // provider's id_prov by selecting on its code.
            Logica.GetInfo("INSERT INTO HOTEPROV (cod_prov, desc_prov) VALUES ('" + cod + "', 'Banco " + cod + "')", iden);
            Logica.GetInfo("INSERT INTO HOTETERM (termid, desc_termid, id_prov) SELECT 'T" + cod + "', 'Recepcion', id_prov FROM HOTEPROV WHERE cod_prov = '" + cod + "'", iden);
            // The option text joins terminal description, terminal id, provider description and
            // provider code with " - ".
            Assert.Contains(">Recepcion - T" + cod + " - Banco " + cod + " - " + cod, HTMLSelects.TerminalesTC("", 0, iden));
        }

        [Fact]
        public void ConfigAuditoria_GuardarLeerInformesListadoYBorrar()
        {
            var iden = Sesion.Settings;
            string codigo = Unico("Z");
            var p = new ConfigAuditoria(0, true, "Folios abiertos", 5, false, true, true, codigo, true, 2, 3, "cfg=1", "run.exe");
            // Unlike the other Put methods, this one returns the row id, which is positive for a
            // new process.
            int id = Logica.PutConfigAuditoria(p, iden);
            Assert.True(id > 0);
            // This second process has reporte false, so the report list must leave it out.
            int otro = Logica.PutConfigAuditoria(new ConfigAuditoria(0, true, "Cerrar dia", 6, true, true, false, Unico("Z"), false, 0, 0, "", ""), iden);

            ConfigAuditoria leido = Logica.GetConfigAuditoria(id, false, iden);
            // The twelve fields are compared as one array, in constructor order, against what was
            // written.
            Assert.Equal(new object[] { true, "Folios abiertos", 5, false, true, true, codigo, true, 2, 3, "cfg=1", "run.exe" },
                new object[] { leido.activa, leido.desc_opc, leido.orden_ejec, leido.sistema, leido.obligatoria, leido.reporte, leido.codigo_opc, leido.imprime, leido.copias, leido.config_form, leido.configuracion, leido.command_line });
            var todos = Logica.GetConfigAuditoria(new ConfigAuditoria(), false, iden).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["id_zcfg"])).ToList();
            Assert.Contains(id, todos); Assert.Contains(otro, todos);

            // The report list holds the report processes only; the open-folio listing edits its configuration.
            Assert.Equal(1, Logica.PutListadosFoliosAbiertos(id, "abiertos=todos", iden));
            var informes = Logica.RepConfigAuditoria(new ConfigAuditoria(), false, iden).Rows.Cast<DataRow>();
            Assert.Equal("abiertos=todos", informes.Single(r => Convert.ToInt32(r["id_zcfg"]) == id)["configuracion"]);
            Assert.DoesNotContain(informes, r => Convert.ToInt32(r["id_zcfg"]) == otro);

            p.id_zcfg = id; p.desc_opc = "Folios abiertos 2";
            // An update returns the same id instead of a count.
            Assert.Equal(id, Logica.PutConfigAuditoria(p, iden));
            Assert.Equal("Folios abiertos 2", Logica.GetConfigAuditoria(id, false, iden).desc_opc);

            Assert.Equal(1, Logica.DelConfigAuditoria(id, iden));
            Assert.Empty(Logica.GetConfigAuditoria(new ConfigAuditoria { id_zcfg = id }, false, iden).Rows.Cast<DataRow>());
            // Reads the newest log entry for that option id; it must describe the deletion with
            // the process id and code.
            DataTable log = Logica.GetInfo("SELECT observaciones FROM [seven_man].[dbo].[Log_Sheet] WHERE id_opc = 106004 ORDER BY id_log DESC", iden);
            Assert.StartsWith("Borrar Proceso de Auditoría Nocturna [" + id + " - " + codigo + "]", log.Rows[0][0].ToString());
            // Cleanup of the second process; its result is not checked.
            Logica.DelConfigAuditoria(otro, iden);
        }

        [Fact]
        public void ConfigCierre_GuardarSeLeeEnHiddensYReiniciarQuitaCerrando()
        {
            var iden = Sesion.Settings;
            // Snapshot of the shared closing row 1, written back in finally so other tests see the
            // earlier settings.
            ConfigCierre antes = Logica.GetConfigCierre(1, true, iden);
            try
            {
                Assert.Equal(1, Logica.PutConfigCierre(new ConfigCierre(1, 45, true, false, "Impresora Cierre"), iden));
                // The hidden fields render the booleans as 1 and 0 and the day count and printer
                // name as text.
                Assert.Equal("<input type=\"hidden\" id=\"Hid_dias_cierre\" value=\"45\" /><input type=\"hidden\" id=\"Hid_asto_automatico\" value=\"1\" />" +
                    "<input type=\"hidden\" id=\"Hid_integra_asiento\" value=\"0\" /><input type=\"hidden\" id=\"Hid_prt_name\" value=\"Impresora Cierre\" />", Hiddens.ConfigCierre(iden));

                // cerrando is set directly so that the reset has something to clear.
                Logica.GetInfo("UPDATE HOTETABL SET cerrando = 1 WHERE id_tabl = 1", iden);
                Assert.Equal(1, Logica.ResetConfigAuditoria(iden));
                Assert.Equal("False", Logica.GetInfo("SELECT cerrando FROM HOTETABL WHERE id_tabl = 1", iden).Rows[0][0].ToString());
            }
            finally
            {
                // id_tabl is set to 1 so the restoring Put targets the same row.
                antes.id_tabl = 1;
                Logica.PutConfigCierre(antes, iden);
            }
        }

        [Fact]
        public void SinPermiso_TodasLasEscriturasSeRechazanYNadaSeEscribe()
        {
            var iden = Sesion.Settings;
            // A second session for a user without write permission; every write through it must
            // return Rechazado.
            var sin = Sesion.EntrarSettings("sinpermiso", "sinpermiso");
            string nombre = Unico("Rechazada ");
            string codigo = Unico("N");
            // This process is created with the permitted session so the rejected delete and
            // listing writes have a real target.
            int proceso = Logica.PutConfigAuditoria(new ConfigAuditoria(0, true, "Proceso", 1, false, false, false, Unico("Z"), false, 0, 0, "", ""), iden);

            Assert.Equal(Rechazado, Logica.PutExpresiones(Simple(nombre, 1, 0), sin));
            // Operand ids 1 and 2 only fill the constructor; the call must be rejected before they
            // matter.
            Assert.Equal(Rechazado, Logica.PutExpresionesCompuestas(new ExpresionCompuesta(0, nombre, 0, 1, 2, false), sin));
            Assert.Equal(Rechazado, Logica.PutComposiciones(new Composicion(0, codigo, nombre, 1, 0, 0, false), sin));
            Assert.Equal(Rechazado, Logica.PutValoresEstadisticosExternos(new ValorEstadisticoExterno(0, nombre, true, 1, false), sin));
            Assert.Equal(Rechazado, Logica.PutConfigAuditoria(new ConfigAuditoria(0, true, nombre, 1, false, false, false, codigo, false, 0, 0, "", ""), sin));
            Assert.Equal(Rechazado, Logica.DelConfigAuditoria(proceso, sin));
            Assert.Equal(Rechazado, Logica.PutListadosFoliosAbiertos(proceso, "x", sin));
            Assert.Equal(Rechazado, Logica.PutConfigCierre(new ConfigCierre(1, 1, false, false, nombre), sin));
            Assert.Equal(Rechazado, Logica.ResetConfigAuditoria(sin));

            Assert.DoesNotContain(Logica.GetExpresionesCombo(iden).Rows.Cast<DataRow>(), r => r["nombre_expr"].ToString() == nombre);
            Assert.DoesNotContain(Logica.GetComposicionesEstadisticas(iden).Rows.Cast<DataRow>(), r => r["codigo"].ToString() == codigo);
            // The filter includes deleted values, so a rejected write that left a deleted row
            // would still be caught.
            Assert.DoesNotContain(Logica.GetValoresEstadisticosExternos(0, new ValorEstadisticoExterno { eliminado = true }, "", iden).Rows.Cast<DataRow>(), r => r["desc_noex"].ToString() == nombre);
            Assert.DoesNotContain(Logica.GetConfigAuditoria(new ConfigAuditoria(), false, iden).Rows.Cast<DataRow>(), r => r["desc_opc"].ToString() == nombre);
            // configuracion stays empty, so the rejected listing write left no "x".
            Assert.Equal("", Logica.GetConfigAuditoria(proceso, false, iden).configuracion);
            Assert.NotEqual(nombre, Logica.GetConfigCierre(1, true, iden).prt_name);
            // Removes the process created for this test.
            Logica.DelConfigAuditoria(proceso, iden);
        }
    }
}
