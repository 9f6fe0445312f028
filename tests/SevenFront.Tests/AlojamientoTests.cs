/*
 * Checks the Settings-side lodging catalogs against a live database. These are currencies, taxes,
 * nationalities and languages, board regimes, room types, uses and rooms, room features,
 * availability groups, room ranges and maids. Each test creates rows through a Logica Put and
 * reads them back through the Logica Gets, the HTMLSelects combos and the Tablas renderer. It also
 * reads the Log_Sheet entries that some Puts leave behind. Cod, Fila and Rechazado come in through
 * the static import of Sesion, and every call runs under the shared Settings identity S. Most
 * catalogs delete softly: a Put with eliminado set hides the row, and for several catalogs the
 * same call again brings it back.
 */
using System;
using System.Data;
using Xunit;
using Seven.Front.Settings.Business;
using Seven.Front.Settings.Objects;
using Configuracion = Seven.Front.Settings.Data.Configuracion;
using static SevenFront.Tests.Sesion;

namespace SevenFront.Tests
{
    /// <summary>
    /// The lodging catalogs of the Settings side, through Logica, HTMLSelects and Tablas.
    /// Every test makes its own rows with fresh codes.
    /// </summary>
    public class AlojamientoTests
    {
        /// <summary>
        /// A property rather than a field, so every use reads Sesion.Settings as it currently
        /// stands.
        /// </summary>
        static Identidad S { get { return Sesion.Settings; } }

        /// <summary>
        /// Returns the observaciones of the newest Log_Sheet row for option opc, or "" when that
        /// option has never been logged. The tests call it right after the Put under test, so the
        /// newest row is the one that Put wrote.
        /// </summary>
        static string UltimoLog(int opc)
        {
            // The database name comes from Configuracion.SEVEN_MAN_DB. TOP 1 with ORDER BY id_log
            // DESC picks the last entry written for the option.
            DataTable dt = Logica.GetInfo("SELECT TOP 1 observaciones FROM [" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Log_Sheet] WHERE id_opc = " + opc + " ORDER BY id_log DESC", S);
            return dt.Rows.Count == 0 ? "" : dt.Rows[0][0].ToString();
        }

        static Moneda NuevaMoneda()
        {
            // The filter has eliminado = true, which also returns deleted currencies (see the
            // check in Monedas_EliminarYRecuperarConElMismoIcono). A new code is therefore checked
            // against deleted rows too.
            DataTable todas = Logica.GetMonedas(0, new Moneda { eliminado = true }, "", S);
            string cod;
            // Draws 3-character codes until Fila finds no row with that cod_mone, so the insert
            // cannot clash with any existing currency.
            do cod = Cod(3); while (Fila(todas, "cod_mone", cod) != null);
            // Starts at rate 36.5, which is the old value the rate-change log check in the first
            // test expects to see.
            return new Moneda(0, cod, "Moneda " + cod, 36.5f, 1f, 2, DateTime.Now, true, true, false, false);
        }

        static int NuevoTipo()
        {
            string cod = Cod(8);
            // Returns the id of the new room type, which room and use helpers then attach to.
            return Logica.PutTipoHabitaciones(new TipoHabitacion(0, 0, cod, "Tipo " + cod, 2, 1, false, 5), S);
        }

        static int NuevaHabitacion(int id_thab, out string numero)
        {
            numero = Cod(8);
            // The second argument is the room's previous state. An insert passes an empty
            // Habitacion, while updates in the tests pass the row read back before the change. The
            // fresh number goes out through numero because later log checks match on it.
            return Logica.PutHabitaciones(new Habitacion(0, id_thab, numero, true, "", false, 0), new Habitacion(), S);
        }

        [Fact]
        public void Monedas_GuardaConSuEmpresaSeVeEnListaYComboYElCambioDeTasaQuedaEnLaBitacora()
        {
            Moneda m = NuevaMoneda();
            // Returns the new id. The company and the two trailing numbers come back in the list
            // as empresa, con0_da and con0_pt.
            int id = Logica.PutMonedas(m, "E01", 11, 12, S);
            Assert.True(id > 0);

            DataTable lista = Logica.GetMonedas(0, new Moneda(), "", S);
            DataRow r = Fila(lista, "id_mone", id);
            Assert.Equal("E01", r["empresa"].ToString().Trim());
            Assert.Equal("11", r["con0_da"].ToString());
            Assert.Equal("12", r["con0_pt"].ToString());
            Assert.Equal("1", r["TieneReg"].ToString());
            // Tablas.Monedas turns the same DataTable into HTML, where each currency appears as an
            // option value of its code.
            Assert.Contains("value=\"" + m.cod_mone + "\"", Tablas.Monedas(lista));
            Assert.Contains(m.desc_mone, HTMLSelects.MonedasCombo("", 0, 180, S));

            // Setting id_mone makes the next Put an update, and the update returns the same id
            // instead of a new one.
            m.id_mone = id;
            m.tasa = 37.25f;
            Assert.Equal(id, Logica.PutMonedas(m, "E02", 11, 12, S));
            // Mode 1 with the id as text returns just that currency.
            r = Logica.GetMonedas(1, new Moneda(), id.ToString(), S).Rows[0];
            Assert.Equal(37.25, double.Parse(r["tasa"].ToString()));
            Assert.Equal("E02", r["empresa"].ToString().Trim());
            // Option 101005 logs the rate change as old -> new. Replacing commas lets the check
            // pass whatever decimal separator the server culture writes, for example "36,5 ->
            // 37,25".
            Assert.Contains("36.5 -> 37.25", UltimoLog(101005).Replace(",", "."));
            Assert.Contains("Editar Monedas [" + id + " - " + m.cod_mone, UltimoLog(101035));

            // The rate's option alone does not let an operator without 101035 save the currency.
            Identidad sin = Sesion.EntrarSettings("sinpermiso", "sinpermiso");
            // Acceso_Opc holds the options granted to each operator. The grant is written straight
            // to the table through the privileged identity S.
            string acceso = "[" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Acceso_Opc]";
            // Grants only option 101005 to the operator with no rights. The finally block removes
            // it again, because SinPermiso_SeRechazaYNoSeEscribeNada needs that operator to have
            // no options at all.
            Logica.GetInfo("INSERT INTO " + acceso + " (id_oper, id_opc) VALUES (" + sin.U + ", 101005)", S);
            try
            {
                m.tasa = 38f;
                Assert.Equal(Rechazado, Logica.PutMonedas(m, "E02", 11, 12, sin));
            }
            finally { Logica.GetInfo("DELETE FROM " + acceso + " WHERE id_oper = " + sin.U + " AND id_opc = 101005", S); }
            // The rate is still 37.25, so the refused call wrote nothing.
            Assert.Equal(37.25, double.Parse(Logica.GetMonedas(1, new Moneda(), id.ToString(), S).Rows[0]["tasa"].ToString()));
        }

        [Fact]
        public void Monedas_EliminarYRecuperarConElMismoIcono()
        {
            Moneda m = NuevaMoneda();
            // The new id is stored back on the object, so the next two Puts act on this same row.
            m.id_mone = Logica.PutMonedas(m, "E01", 0, 0, S);
            m.eliminado = true;
            // The company is passed as "", yet the deleted row keeps E01, so a delete does not
            // overwrite the company.
            Logica.PutMonedas(m, "", 0, 0, S);
            Assert.Null(Fila(Logica.GetMonedas(0, new Moneda(), "", S), "id_mone", m.id_mone));
            Assert.DoesNotContain(m.desc_mone, HTMLSelects.MonedasCombo("", 0, 180, S));
            // Only the eliminado = true filter still finds the row, and it reports it as deleted.
            DataRow r = Fila(Logica.GetMonedas(0, new Moneda { eliminado = true }, "", S), "id_mone", m.id_mone);
            Assert.True((bool)r["eliminado"]);
            Assert.Equal("E01", r["empresa"].ToString().Trim());

            // The same Put with eliminado still true restores the row: the one action toggles
            // between deleted and live.
            Logica.PutMonedas(m, "", 0, 0, S);
            Assert.NotNull(Fila(Logica.GetMonedas(0, new Moneda(), "", S), "id_mone", m.id_mone));
        }

        [Fact]
        public void Monedas_CodigoRepetidoNoSeGuardaYNoTocaLaExistente()
        {
            Moneda m = NuevaMoneda();
            int id = Logica.PutMonedas(m, "E01", 1, 2, S);
            // Id 0 with the code of the currency just saved makes an insert with a duplicate
            // cod_mone.
            Moneda otra = new Moneda(0, m.cod_mone, "Otra", 2f, 0f, 2, DateTime.Now, false, false, false, false);
            // Any exception type is accepted. The test only requires that the duplicate is not
            // saved.
            Assert.ThrowsAny<Exception>(() => Logica.PutMonedas(otra, "E09", 9, 9, S));
            // The original row keeps its description and company, so the failed insert did not
            // fall through to an update of it.
            DataRow r = Logica.GetMonedas(1, new Moneda(), id.ToString(), S).Rows[0];
            Assert.Equal(m.desc_mone, r["desc_mone"].ToString());
            Assert.Equal("E01", r["empresa"].ToString().Trim());
        }

        [Fact]
        public void SinPermiso_SeRechazaYNoSeEscribeNada()
        {
            // Logs in as an operator with no options granted.
            Identidad sin = Sesion.EntrarSettings("sinpermiso", "sinpermiso");
            Moneda m = NuevaMoneda();
            string cod = Cod(8);
            // Each catalog Put returns the Rechazado sentinel for this operator.
            Assert.Equal(Rechazado, Logica.PutMonedas(m, "E01", 0, 0, sin));
            Assert.Equal(Rechazado, Logica.PutNacionalidades(new Nacionalidad(0, cod, "N", false), sin));
            Assert.Equal(Rechazado, Logica.PutImpuestos(new Impuesto(0, cod, 5f, false, false, 1, false), sin));
            Assert.Equal(Rechazado, Logica.PutTipoHabitaciones(new TipoHabitacion(0, 0, cod, "T", 1, 0, false, 0), sin));
            Assert.Equal(Rechazado, Logica.PutRegimenesAlojamiento(new RegimenAlojamiento(0, cod, "R", false), sin));
            Assert.Equal(Rechazado, Logica.PutGruposDisponibilidades(new GrupoDisponibilidad(0, cod, 1, true), sin));
            Assert.Equal(Rechazado, Logica.PutCamareras(new Camarera(0, cod, false), sin));
            // The lookups run under S and include deleted rows, so any write by the refused Puts
            // would have been found.
            Assert.Null(Fila(Logica.GetMonedas(0, new Moneda { eliminado = true }, "", S), "cod_mone", m.cod_mone));
            Assert.Null(Fila(Logica.GetNacionalidades(0, new Nacionalidad { eliminado = true }, "", S), "nacionalidad", cod));
            Assert.Null(Fila(Logica.GetImpuestos(0, new Impuesto { eliminado = true }, "", S), "desc_impu", cod));
            Assert.Null(Fila(Logica.GetTipoHabitaciones(0, new TipoHabitacion { eliminado = true }, "", S), "tipo_hab", cod));
            // The bool argument true makes this overload include deleted regimes.
            Assert.Null(Fila(Logica.GetRegimenesAlojamiento(new RegimenAlojamiento(), true, S), "cod_ralo", cod));
            Assert.Null(Fila(Logica.GetGruposDisponibilidades(0, new GrupoDisponibilidad(), "", S), "desc_disp", cod));
            Assert.Null(Fila(Logica.GetCamareras(0, new Camarera { eliminado = true }, "", S), "nombre_cama", cod));
        }

        [Fact]
        public void Impuestos_YSuCuentaEnCadaMoneda()
        {
            string desc = "IVA " + Cod(6);
            int id = Logica.PutImpuestos(new Impuesto(0, desc, 15f, false, true, 1, false), S);
            Assert.Equal("15", Fila(Logica.GetImpuestos(0, new Impuesto(), "", S), "id_impu", id)["porc_impu"].ToString());
            // ImpuestosComboJQGrid returns a DataTable rather than HTML, so Fila can search it.
            Assert.NotNull(Fila(HTMLSelects.ImpuestosComboJQGrid("", 0, S), "desc_impu", desc));

            Moneda m = NuevaMoneda();
            m.id_mone = Logica.PutMonedas(m, "E01", 0, 0, S);
            // Both calls link the same tax and currency, first with account 501 and then with 502.
            Assert.Equal(1, Logica.PutImpuestosMoneda(new ImpuestoMoneda(id, m.id_mone, 501, false), S));
            Assert.Equal(1, Logica.PutImpuestosMoneda(new ImpuestoMoneda(id, m.id_mone, 502, false), S));
            // A single row holding 502 shows that the second Put replaced the link instead of
            // adding another.
            DataTable dt = Logica.GetImpuestosMoneda(id, S);
            Assert.Single(dt.Rows);
            Assert.Equal(m.cod_mone, dt.Rows[0]["cod_mone"].ToString().Trim());
            Assert.Equal("502", dt.Rows[0]["id_cuenta"].ToString());

            // The same tax and currency with eliminado true removes the link.
            Logica.PutImpuestosMoneda(new ImpuestoMoneda(id, m.id_mone, 502, true), S);
            Assert.Empty(Logica.GetImpuestosMoneda(id, S).Rows);
        }

        [Fact]
        public void Nacionalidades_ConSusIdiomasYElComboDeIdiomas()
        {
            string cod = Cod(8);
            int id = Logica.PutNacionalidades(new Nacionalidad(0, cod, "Nac " + cod, false), S);
            Assert.Contains("Nac " + cod, HTMLSelects.NacionalidadesCombo("", 0, 180, S));
            // Looks up the es-NI row in the language combo to take its IdLang.
            DataRow es = Fila(HTMLSelects.IdiomasComboJQGrid(S), "Codigo", "es-NI");

            int naid = Logica.PutNacionalidadesIdiomas(new NacionalidadIdioma(0, id, int.Parse(es["IdLang"].ToString()), false), S);
            NacionalidadIdioma ni = Logica.GetNacionalidadesIdiomas(naid, S);
            Assert.Equal(id, ni.id_naci);
            // This expects es-NI to have IdLang 2 in the language table.
            Assert.Equal(2, ni.id_lang);
            // The report joins each language back to its Codigo.
            Assert.Equal("es-NI", Logica.RepNacionalidadesIdiomas(new NacionalidadIdioma { id_naci = id }, S).Rows[0]["Codigo"]);

            ni.eliminado = true;
            Logica.PutNacionalidadesIdiomas(ni, S);
            // The filter overload hides deleted links unless eliminado = true is in the filter.
            Assert.Empty(Logica.GetNacionalidadesIdiomas(new NacionalidadIdioma { id_naci = id }, S).Rows);
            Assert.Single(Logica.GetNacionalidadesIdiomas(new NacionalidadIdioma { id_naci = id, eliminado = true }, S).Rows);
            // Reading by id still returns the link, now marked as deleted.
            Assert.True(Logica.GetNacionalidadesIdiomas(naid, S).eliminado);
        }

        [Fact]
        public void Regimenes_ConSusConceptosYPrecios_EliminarYRecuperar()
        {
            string cod = Cod(8);
            int id = Logica.PutRegimenesAlojamiento(new RegimenAlojamiento(0, cod, "Todo incluido", false), S);
            // With false, GetRegimenesAlojamiento by id returns only a live regime as an object.
            Assert.Equal(cod, Logica.GetRegimenesAlojamiento(id, false, S).cod_ralo);
            Assert.Contains(cod, HTMLSelects.RegAlojCombo("", 0, S));

            int rali = Logica.PutRegAlojConceptos(new RegAlojConcepto(0, id, 7, 1, true), S);
            // The concept row reports PPax as True, as set by the concept's last constructor
            // argument.
            Assert.Equal("True", Fila(Logica.GetRegAlojConceptos(id, S), "id_rali", rali)["PPax"].ToString());
            int rald = Logica.PutRegAlojPrecios(new RegAlojPrecio(0, rali, 3, 25.5f), S);
            // 25.5 is exact in float, so it comes back as exactly 25.5 in decimal.
            Assert.Equal(25.5m, (decimal)Fila(Logica.GetRegAlojPrecios(rali, S), "id_rald", rald)["precio"]);
            // The regime report lists the concept id, here 7.
            Assert.Equal("7", Logica.RepRegimenesAlojamiento(new RegimenAlojamiento { id_ralo = id }, false, S).Rows[0]["id_con0"].ToString());
            // Deleting the concept also deletes its prices, which the next two checks confirm.
            Logica.DelRegAlojConceptos(rali, S);
            Assert.Empty(Logica.GetRegAlojConceptos(id, S).Rows);
            Assert.Empty(Logica.GetRegAlojPrecios(rali, S).Rows);

            // Returns 1 and deletes the regime softly.
            Assert.Equal(1, Logica.DelRegimenesAlojamiento(id, S));
            Assert.DoesNotContain(cod, HTMLSelects.RegAlojCombo("", 0, S));
            // With false, a deleted regime is not found and the call throws.
            Assert.ThrowsAny<Exception>(() => Logica.GetRegimenesAlojamiento(id, false, S));
            Assert.True(Logica.GetRegimenesAlojamiento(id, true, S).eliminado);
            // A second DelRegimenesAlojamiento on a deleted regime restores it.
            Logica.DelRegimenesAlojamiento(id, S);
            Assert.False(Logica.GetRegimenesAlojamiento(id, false, S).eliminado);
        }

        [Fact]
        public void UsosDeHabitacion_ConSuTipo()
        {
            int thab = NuevoTipo();
            string cod = Cod(8);
            // Creates a use tied to the new room type thab.
            int id = Logica.PutUsoHabitaciones(new UsoHabitacion(0, thab, cod, "Uso doble", 2, 1, false), S);
            DataRow r = Fila(Logica.GetUsoHabitaciones(0, new UsoHabitacion(), "", S), "id_uhab", id);
            Assert.Equal(thab.ToString(), r["id_thab"].ToString());
            // The jqGrid combo shows each use as "code - description".
            Assert.NotNull(Fila(HTMLSelects.UsoHabitacionesComboJQGrid("", 0, S), "uso_hab", cod + " - Uso doble"));

            // Saves the same use, with its id cast to short and eliminado true. This deletes it,
            // so it drops out of the combo but stays under the eliminado filter.
            Logica.PutUsoHabitaciones(new UsoHabitacion((short)id, thab, cod, "Uso doble", 2, 1, true), S);
            Assert.Null(Fila(HTMLSelects.UsoHabitacionesComboJQGrid("", 0, S), "id_uhab", id));
            Assert.NotNull(Fila(Logica.GetUsoHabitaciones(0, new UsoHabitacion { eliminado = true }, "", S), "id_uhab", id));
        }

        [Fact]
        public void TiposDeHabitacion_ElCambioDeCodigoVaPorSuOpcion()
        {
            int id = NuevoTipo();
            int otro = NuevoTipo();
            DataTable uno = Logica.GetTipoHabitaciones(1, new TipoHabitacion(), id.ToString(), S);
            Assert.Single(uno.Rows);
            // Mode 1 accepts a comma-separated list of ids, here two of them.
            Assert.Equal(2, Logica.GetTipoHabitaciones(1, new TipoHabitacion(), id + ", " + otro, S).Rows.Count);
            Assert.Contains("value=\"" + id + "\"", HTMLSelects.TipoHabitacionesCombo("", 0, S));

            string nuevo = Cod(8);
            // Reuses the existing id with a new code, so the Put updates and returns that id.
            TipoHabitacion t = new TipoHabitacion(id, 0, nuevo, "Suite", 3, 2, false, 1);
            Assert.Equal(id, Logica.PutTipoHabitaciones(t, S));
            Assert.Equal(nuevo, Logica.GetTipoHabitaciones(1, new TipoHabitacion(), id.ToString(), S).Rows[0]["tipo_hab"]);
            // Option 101041 logs the old code -> the new code. The old code is taken from the row
            // read before the change.
            Assert.Contains(uno.Rows[0]["tipo_hab"] + " -> " + nuevo, UltimoLog(101041));
        }

        [Fact]
        public void Habitaciones_NumeracionYTipoConSusOpciones()
        {
            int tipo1 = NuevoTipo(), tipo2 = NuevoTipo();
            string numero;
            int id = NuevaHabitacion(tipo1, out numero);
            // The room as stored. It is also the previous state handed to the update below.
            Habitacion original = Logica.GetHabitacion(id, S);
            Assert.True(original.limpia);
            Assert.Equal(numero, original.habitacion);
            Assert.NotNull(Fila(Logica.GetHabitaciones(0, new Habitacion(), "", S), "id_habi", id));

            string otro = Cod(8);
            Habitacion cambio = new Habitacion(id, tipo2, otro, true, "A", false, 0);
            // Changes number and type in one Put. The previous state lets it log each change under
            // its own option.
            Assert.Equal(id, Logica.PutHabitaciones(cambio, original, S));
            Habitacion leida = Logica.GetHabitacion(id, S);
            Assert.Equal(otro, leida.habitacion);
            Assert.Equal(tipo2, leida.id_thab);
            // The number change goes to option 101039 as old -> new.
            Assert.Contains(numero + " -> " + otro, UltimoLog(101039));
            // Option 101040 logs an entry that starts with the id and the new number.
            Assert.Contains("[" + id + " - " + otro + ":", UltimoLog(101040));

            // Deletes with the last read row as the previous state. The following identical call
            // restores the room.
            cambio.eliminado = true;
            Logica.PutHabitaciones(cambio, leida, S);
            Assert.Null(Fila(Logica.GetHabitaciones(0, new Habitacion(), "", S), "id_habi", id));
            Logica.PutHabitaciones(cambio, leida, S);
            Assert.False(Logica.GetHabitacion(id, S).eliminado);
        }

        [Fact]
        public void Caracteristicas_YLasDeUnaHabitacion()
        {
            string desc = "Vista " + Cod(6);
            int id = Logica.PutCaracteristicas(new Caracteristica(0, desc, false), S);
            Assert.NotNull(Fila(Logica.GetCaracteristicasCombo(S), "desc_c_hab", desc));
            Assert.NotNull(Fila(Logica.GetCaracteristicas(1, new Caracteristica(), id.ToString(), S), "id_caha", id));

            string numero;
            int habi = NuevaHabitacion(NuevoTipo(), out numero);
            // Returns 1 for the link between the room and the feature.
            Assert.Equal(1, Logica.PutHabitacionesCaracteristicas(new HabitacionCaract(habi, id, false), S));
            Assert.Equal(desc, Logica.GetHabitacionesCaracteristicas(habi, S).Rows[0]["desc_c_hab"]);
            // Option 101011 logs the link as room number -> feature description.
            Assert.Contains(numero + " -> " + desc, UltimoLog(101011));
            // Passing the same pair with eliminado true unlinks it.
            Logica.PutHabitacionesCaracteristicas(new HabitacionCaract(habi, id, true), S);
            Assert.Empty(Logica.GetHabitacionesCaracteristicas(habi, S).Rows);

            // Deleting the feature itself removes it from the combo.
            Logica.PutCaracteristicas(new Caracteristica(id, desc, true), S);
            Assert.Null(Fila(Logica.GetCaracteristicasCombo(S), "id_caha", id));
        }

        [Fact]
        public void GruposDeDisponibilidad_YSusTipos()
        {
            string desc = "Grupo " + Cod(6);
            // The last argument is activo, here true.
            int id = Logica.PutGruposDisponibilidades(new GrupoDisponibilidad(0, desc, 1, true), S);
            Assert.NotNull(Fila(Logica.GetGruposDisponibilidadesCombo(S), "desc_disp", desc));
            int t1 = NuevoTipo(), t2 = NuevoTipo();
            // Takes the room types as a comma-separated string and returns 1.
            Assert.Equal(1, Logica.PutGruposDisponibilidadesTipoHabi(id, t1 + "," + t2, S));
            Assert.Equal(2, Logica.GetGruposDisponibilidadesTipoHabi(id, S).Rows.Count);
            // Sending only t2 leaves only t2, so each Put replaces the group's whole type list.
            Logica.PutGruposDisponibilidadesTipoHabi(id, t2.ToString(), S);
            DataTable tipos = Logica.GetGruposDisponibilidadesTipoHabi(id, S);
            Assert.Single(tipos.Rows);
            Assert.Equal(t2.ToString(), tipos.Rows[0]["id_thab"].ToString());

            // activo false hides the group from the combo and from the activo = true filter. The
            // default filter still lists it.
            Logica.PutGruposDisponibilidades(new GrupoDisponibilidad(id, desc, 1, false), S);
            Assert.Null(Fila(Logica.GetGruposDisponibilidadesCombo(S), "id_disp", id));
            Assert.Null(Fila(Logica.GetGruposDisponibilidades(0, new GrupoDisponibilidad { activo = true }, "", S), "id_disp", id));
            Assert.NotNull(Fila(Logica.GetGruposDisponibilidades(0, new GrupoDisponibilidad(), "", S), "id_disp", id));
        }

        [Fact]
        public void RangosDeHabitaciones_YSuDetalle()
        {
            string cod = Cod(8);
            int id = Logica.PutRangoHabi(new RangoHabi(0, cod, "Ala norte", false), S);
            Assert.NotNull(Fila(Logica.GetRangoHabi(new RangoHabi(), false, S), "id_rango", id));
            Assert.NotNull(Fila(Logica.GetRangoHabiCombo(S), "codigo_rango", cod));

            string numero;
            int habi = NuevaHabitacion(NuevoTipo(), out numero);
            // Mode 1 lists the rooms that are not in the range, so the new room appears there.
            Assert.NotNull(Fila(Logica.GetRangoHabiDet(1, id, S), "id_habi", habi));
            // Mode 0 adds the listed rooms to the range.
            Assert.Equal(1, Logica.PutRangoHabiDet(0, id, habi.ToString(), S));
            // After the add, mode 0 lists the room as a member and mode 1 no longer offers it.
            Assert.NotNull(Fila(Logica.GetRangoHabiDet(0, id, S), "id_habi", habi));
            Assert.Null(Fila(Logica.GetRangoHabiDet(1, id, S), "id_habi", habi));
            // With one room in the range, the report's habitaciones column equals that room's
            // number.
            Assert.Equal(numero, Fila(Logica.RepRangoHabi(new RangoHabi(), false, S), "id_rango", id)["habitaciones"]);
            // Mode 1 removes the room again, leaving the range empty.
            Logica.PutRangoHabiDet(1, id, habi.ToString(), S);
            Assert.Empty(Logica.GetRangoHabiDet(0, id, S).Rows);

            // Deletes softly: the false list hides the range, and the true list still has it.
            Assert.Equal(1, Logica.DelRangoHabi(id, S));
            Assert.Null(Fila(Logica.GetRangoHabi(new RangoHabi(), false, S), "id_rango", id));
            Assert.NotNull(Fila(Logica.GetRangoHabi(new RangoHabi(), true, S), "id_rango", id));
            // A second DelRangoHabi restores the range, so it shows in the combo again.
            Logica.DelRangoHabi(id, S);
            Assert.NotNull(Fila(Logica.GetRangoHabiCombo(S), "id_rango", id));
        }

        [Fact]
        public void Camareras_CrearEliminarYRecuperar()
        {
            string nombre = "Camarera " + Cod(6);
            // Returns 1 rather than the new id, so the id is read back by name.
            Assert.Equal(1, Logica.PutCamareras(new Camarera(0, nombre, false), S));
            DataRow r = Fila(Logica.GetCamareras(0, new Camarera(), "", S), "nombre_cama", nombre);
            short id = short.Parse(r["id_cama"].ToString());
            Assert.NotNull(Fila(Logica.GetCamarerasCombo(S), "id_cama", id));

            // Deletes the maid. The identical call after the checks restores her.
            Logica.PutCamareras(new Camarera(id, nombre, true), S);
            Assert.Null(Fila(Logica.GetCamareras(0, new Camarera(), "", S), "id_cama", id));
            Assert.Null(Fila(Logica.GetCamarerasCombo(S), "id_cama", id));
            Logica.PutCamareras(new Camarera(id, nombre, true), S);
            // Mode 1 with the id as text finds the restored maid.
            Assert.NotNull(Fila(Logica.GetCamareras(1, new Camarera(), id.ToString(), S), "id_cama", id));
        }
    }
}
