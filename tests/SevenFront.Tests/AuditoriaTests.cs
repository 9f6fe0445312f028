/*
 * Drives the front-office audit area end to end against a live database. Fixtures such as room
 * types, rooms, currencies, regimes, maids and audit steps are created through the Settings Logica
 * under identity S. The front-office operations under test then run through the Front Logica under
 * identity F. Check-ins come from Estancia, and Salir checks them out at the end of each test so
 * later queries do not see the rooms still occupied. The night-audit tests move the hotel date
 * forward and restore it in a finally block through Restaurar. Hoy, Unico, Azar, Fila and
 * Rechazado come in through the static import of Sesion.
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
    /// Room status, discrepancies, maids' distribution, pre-audit, night audit and its history,
    /// reservations that do not match. Data comes from the Settings and Front Puts; no Put writes a
    /// check-out, so Salir marks it through Logica.GetInfo. The closing tests put the hotel date back.
    /// </summary>
    public class AuditoriaTests
    {
        /// <summary>
        /// Each read takes the current Sesion.Front and Sesion.Settings identities.
        /// </summary>
        static Identidad F { get { return Sesion.Front; } }
        static AjustesObj.Identidad S { get { return Sesion.Settings; } }
        /// <summary>
        /// Returns the new reservation id. Every call passes the same fixed flags and no extra
        /// data.
        /// </summary>
        static int Reserva(Reserva r) { return Logica.PutReservas(r, "", null, true, true, true, true, true, false, F); }
        /// <summary>
        /// Joins the stay ids into one IN list, so at least one id is needed for the SQL to be
        /// valid.
        /// </summary>
        static void Salir(params int[] e) { Logica.GetInfo("UPDATE HOTEFACE SET check_out = 1 WHERE id_face IN (" + string.Join(",", e) + "); SELECT 1", F); }

        static string UltimoLog(int opc)
        {
            // Returns the observaciones of the newest Log_Sheet entry for the option, or "" if
            // there is none.
            DataTable dt = Logica.GetInfo("SELECT TOP 1 observaciones FROM seven_man.Log_Sheet WHERE id_opc = " + opc + " ORDER BY id_log DESC", F);
            return dt.Rows.Count == 0 ? "" : dt.Rows[0][0].ToString();
        }

        /// <summary>
        /// Creates a room type with a unique code and returns its id.
        /// </summary>
        static int NuevoTipo() { string c = Unico("T"); return Ajustes.PutTipoHabitaciones(new AjustesObj.TipoHabitacion(0, 0, c, "Tipo " + c, 2, 1, false, 1), S); }

        static int NuevaHabitacion(int id_thab = 0)
        {
            // An id_thab of 0 makes a new type for the room. Room numbers come from Unico("H"), so
            // rooms never share a number.
            return Ajustes.PutHabitaciones(new AjustesObj.Habitacion(0, id_thab == 0 ? NuevoTipo() : id_thab, Unico("H"), true, "9", false, 0), new AjustesObj.Habitacion(), S);
        }

        static int Moneda()
        {
            string cod;
            // Takes the first three characters of a unique value and retries until no currency in
            // the full combo has that code.
            do cod = Unico("").Substring(0, 3); while (Fila(Logica.GetMonedasComboAll(F), "cod_mone", cod) != null);
            // Returns the new currency id.
            return Ajustes.PutMonedas(new AjustesObj.Moneda(0, cod, "Moneda " + cod, 1f, 0f, 2, DateTime.Now, true, true, false, false), "", 0, 0, S);
        }

        // A check-in with one adult guest, "Huésped <id_habi>", in the house.
        static int Estancia(int id_habi, double precio, DateTime ent, DateTime sal, int id_ralo = 0)
        {
            DataTable n = new DataTable();
            // The guest table needs columns nombre and adulto. The single row gives the guest name
            // that the status checks expect.
            n.Columns.Add("nombre"); n.Columns.Add("adulto"); n.Rows.Add("Huésped " + id_habi, "True");
            int id = Logica.PutOHCheckIn(new OHCheckIn { id_habi = id_habi, id_ralo = id_ralo, fecha_ent = ent, fecha_sal = sal, precio = precio }, 0, false, n, F);
            // Fails the test at once if the check-in was refused.
            Assert.True(id > 0);
            return id;
        }

        static void Restaurar(DateTime fecha)
        {
            var c = Ajustes.GetConfigFront(S);
            // Sets the hotel date back and the last closing to the day before it.
            c.fecha_hotelera = fecha; c.fecha_ult_cierre = fecha.AddDays(-1);
            // PutConfigFrontMH must report one row written, or the restore fails loudly.
            Assert.Equal(1, Ajustes.PutConfigFrontMH(c, S));
        }

        [Fact]
        public void EstadoHabitaciones_SuciaOcupadaYLimpiarTodas()
        {
            int habi = NuevaHabitacion();
            // Marks the room dirty and returns 1. Option 107003 logs it as "Sucia".
            Assert.Equal(1, Logica.PutEstadoHabitaciones(habi, true, F));
            Assert.Contains("Estado de Habitación [" + habi + ": Sucia]", UltimoLog(107003));
            DataRow r = Fila(Logica.GetEstadoHabitaciones(2, 2, true, F), "id_habi", habi);
            // A free, dirty room has estado 2, "Libre sucia".
            Assert.Equal("2", r["estado"].ToString());
            Assert.Equal("Libre sucia", r["desc_estado"]);

            // Checking a guest in changes the status: the free filter drops the room, and the
            // occupied filter shows estado 4 with the guest name.
            int e = Estancia(habi, 50, Hoy, Hoy.AddDays(2));
            Assert.Null(Fila(Logica.GetEstadoHabitaciones(2, 0, false, F), "id_habi", habi));
            r = Fila(Logica.GetEstadoHabitaciones(1, 2, false, F), "id_habi", habi);
            Assert.Equal("4", r["estado"].ToString());
            Assert.Equal("Huésped " + habi, r["huesped"]);

            // Cleans every room, so at least this one is affected.
            Assert.True(Logica.EstadoHabitacionesClean(F) >= 1);
            Assert.Null(Fila(Logica.GetEstadoHabitaciones(0, 2, false, F), "id_habi", habi));
            // After cleaning, the occupied room reports estado 3.
            Assert.Equal("3", Fila(Logica.GetEstadoHabitaciones(1, 1, false, F), "id_habi", habi)["estado"].ToString());
            // Checks the guest out so later tests do not find this room occupied.
            Salir(e);
        }

        [Fact]
        public void Discrepancias_ComparaLoVistoConRecepcionYSeBorran()
        {
            int habi = NuevaHabitacion();
            int e = Estancia(habi, 50, Hoy, Hoy.AddDays(1));
            // Reports the room as seen in state 0 while reception has it occupied (estado_front
            // 1), so discrepancia is 1.
            Assert.Equal(1, Logica.PutDiscrepancias(new Discrepancia(F.U, habi, 0, true), F));
            DataRow r = Fila(Logica.GetDiscrepancias(F.U, F), "id_habi", habi);
            Assert.Equal("1", r["estado_front"].ToString());
            Assert.Equal("1", r["discrepancia"].ToString());

            // Reporting state 1 matches reception, so discrepancia drops to 0.
            Logica.PutDiscrepancias(new Discrepancia(F.U, habi, 1, true), F);
            // Operator 0 returns the rows of every operator, while an operator id with no rows
            // returns none.
            Assert.Equal("0", Fila(Logica.GetDiscrepancias(0, F), "id_habi", habi)["discrepancia"].ToString());
            Assert.Null(Fila(Logica.GetDiscrepancias(F.U + 1000, F), "id_habi", habi));

            // Deletes the discrepancies of all operators, which is why the table must be empty
            // afterwards.
            Assert.True(Logica.DelDiscrepancias(F) >= 1);
            Assert.Empty(Logica.GetDiscrepancias(0, F).Rows);
            Salir(e);
        }

        [Fact]
        public void DistribucionCamareras_AsignarRangoVerDetalleReporteYQuitar()
        {
            string nombre = Unico("Camarera ");
            Assert.Equal(1, Ajustes.PutCamareras(new AjustesObj.Camarera(0, nombre, false), S));
            // PutCamareras returns 1, so the maid id is read back by name.
            short cama = short.Parse(Fila(Ajustes.GetCamareras(0, new AjustesObj.Camarera(), "", S), "nombre_cama", nombre)["id_cama"].ToString());
            string cod = Unico("R");
            int rango = Ajustes.PutRangoHabi(new AjustesObj.RangoHabi(0, cod, "Ala " + cod, false), S);
            int habi = NuevaHabitacion();
            // Mode 0 puts the new room into the range before the range is assigned to the maid.
            Ajustes.PutRangoHabiDet(0, rango, habi.ToString(), S);

            // Assigns the range to the maid and returns the id of that assignment.
            int raca = Logica.PutDistribucionCamarerasDetalle(new DistribucionCamarera(0, cama, rango, false), F);
            Assert.True(raca > 0);
            Assert.Equal("1", Fila(Logica.GetDistribucionCamarerasDetalle(cama, F), "id_raca", raca)["habitaciones"].ToString());
            DataRow r = Fila(Logica.GetDistribucionCamareras(1, F), "id_cama", cama);
            // Mode 1 lists maids with assignments, showing their range codes and a room count of
            // 1.
            Assert.Equal(cod, r["rangos"]);
            Assert.Equal("1", r["habitaciones"].ToString());
            Assert.Equal(nombre, Fila(Logica.RepDistribucionCamareras(F), "id_habi", habi)["nombre_cama"]);

            // The delete returns the assignment id. The maid then drops out of mode 1 but still
            // shows in mode 0 with 0 rooms.
            Assert.Equal(raca, Logica.PutDistribucionCamarerasDetalle(new DistribucionCamarera(raca, cama, rango, true), F));
            Assert.Empty(Logica.GetDistribucionCamarerasDetalle(cama, F).Rows);
            Assert.Null(Fila(Logica.GetDistribucionCamareras(1, F), "id_cama", cama));
            Assert.Equal("0", Fila(Logica.GetDistribucionCamareras(0, F), "id_cama", cama)["habitaciones"].ToString());
            Assert.Null(Fila(Logica.RepDistribucionCamareras(F), "id_habi", habi));
        }

        [Fact]
        public void Preauditoria_SeccionesPedidasYSuHistoria()
        {
            // One second earlier than now, so the timestamp check below is not lost to clock
            // rounding.
            DateTime antes = DateTime.Now.AddSeconds(-1);
            int h1 = NuevaHabitacion(), h2 = NuevaHabitacion();
            // One stay ends today, and the other started today and runs three nights.
            int sale = Estancia(h1, 70, Hoy.AddDays(-2), Hoy), sigue = Estancia(h2, 60, Hoy, Hoy.AddDays(3));
            // Blocks the room of the leaving stay for today only.
            Assert.True(Logica.PutBloqueoHabitaciones(new BloqueoHabitacion(0, h1, Hoy, Hoy, "Pintura", false), F) > 0);

            DataSet ds = Logica.PreauditoriaNocturna(new Preauditoria(false, true, true, true, false, false, 1, F.U), F);
            // The pre-audit answers with seven tables.
            Assert.Equal(7, ds.Tables.Count);
            // Table 1 lists both stays, while table 2 lists only the one ending today.
            Assert.NotNull(Fila(ds.Tables[1], "id_face", sale));
            Assert.NotNull(Fila(ds.Tables[1], "id_face", sigue));
            Assert.NotNull(Fila(ds.Tables[2], "id_face", sale));
            Assert.Null(Fila(ds.Tables[2], "id_face", sigue));
            // Finds the leaving stay's room number in table 1, then checks that table 3 marks that
            // room as occupied.
            Assert.Equal("1", Fila(ds.Tables[3], "habitacion", Fila(ds.Tables[1], "id_face", sale)["habitacion"])["ocupada"].ToString());
            Assert.Empty(ds.Tables[0].Rows);
            Assert.Empty(ds.Tables[5].Rows);
            // Table 6 holds the record of this run. Its n_pror equals the number of rows in table
            // 2.
            DataRow corrida = ds.Tables[6].Rows[0];
            Assert.Equal(ds.Tables[2].Rows.Count.ToString(), corrida["n_pror"].ToString());

            Assert.True(Logica.GetCIERUltimaPreauditoria(F) >= antes);
            DataTable hist = Logica.PreauditoriaNocturnaHist(false, Hoy, F).Tables[0];
            // The run is recorded under the operator name admin.
            Assert.Equal("admin", Fila(hist, "id_zpre", corrida["id_zpre"])["operador"]);
            // From a date 400 days back, the false form does not return today's run, and the true
            // form does.
            Assert.Null(Fila(Logica.PreauditoriaNocturnaHist(false, Hoy.AddDays(-400), F).Tables[0], "id_zpre", corrida["id_zpre"]));
            Assert.NotNull(Fila(Logica.PreauditoriaNocturnaHist(true, Hoy.AddDays(-400), F).Tables[0], "id_zpre", corrida["id_zpre"]));
            Salir(sale, sigue);
        }

        [Fact]
        public void AuditoriaNocturna_CargaDescuentaCuentaRegistraYAvanzaLaFecha()
        {
            // Captures the hotel date before closing. Every expected date is worked out from it.
            DateTime D = Hoy;
            string cod = Unico("A");
            // The id of this billing item is passed to the audit as the discount item. Its code
            // later marks the discount charge.
            int abono = Ajustes.PutServFact(new AjustesObj.ServFact(0, 0, cod, "Descuento", false, false), S);
            Assert.Contains(cod + " - Descuento", HTMLSelects.AbonosCombo("", 0, 100, F));
            int ralo = Ajustes.PutRegimenesAlojamiento(new AjustesObj.RegimenAlojamiento(0, cod, "Régimen " + cod, false), S);
            int ha = NuevaHabitacion(), hb = NuevaHabitacion();
            // Stay a runs three nights at 100 from D. Stay b started the day before at 80 and ends
            // the day after. Both use the new regime.
            int a = Estancia(ha, 100, D, D.AddDays(3), ralo), b = Estancia(hb, 80, D.AddDays(-1), D.AddDays(1), ralo);
            Assert.True(Logica.PutOHCargosAutomaticos(new OHCargoAutomatico(0, 0, 0, D, D.AddDays(1), 2, 0, 5, false), 1, a, false, 0, F) > 0);
            // A reservation in state 2 arriving on D. After the audit it is expected in state 8.
            int rese = Reserva(new Reserva { nombre = "No llega", id_estado = 2, fecha_ent = D, fecha_sal = D.AddDays(2), fecha_reserv = D });
            string proc = Unico("P");
            // Places the new audit step after all existing ones: one more than the highest
            // orden_ejec, or 901 when there are none.
            int orden = 1 + Ajustes.GetConfigAuditoria(new AjustesObj.ConfigAuditoria(), false, S).Rows.Cast<DataRow>().Select(r => (int)r["orden_ejec"]).DefaultIfEmpty(900).Max();
            // Registers an audit step whose report configuration is "cols=3".
            Ajustes.PutConfigAuditoria(new AjustesObj.ConfigAuditoria(0, true, proc, orden, false, false, true, proc, true, 1, 0, "cols=3", ""), S);
            string desc = Unico("Ocupación ");
            Assert.Equal(1, Ajustes.PutValoresEstadisticosExternos(new AjustesObj.ValorEstadisticoExterno(0, desc, false, 0, false), S));
            // The new external statistic is found by its description to get its id, then given the
            // value 42.
            int noex = int.Parse(Fila(Logica.GetCIEREstadisticasManuales(F), "desc_noex", desc)["id_noex"].ToString());
            Assert.Equal(1, Logica.PutCIEREstadisticasManuales(noex, 42, F));
            Assert.Equal("42", Fila(Logica.GetCIEREstadisticasManuales(F), "id_noex", noex)["valor_fijo"].ToString());
            Assert.Equal("cols=3", Logica.GetCIERConfiguracionReporte(orden, F));
            Assert.NotNull(Fila(Logica.GetCIEROpcionesCierre(F), "desc_opc", proc));
            Assert.NotNull(Fila(Logica.GetCIERDescuentoHabitaciones(F), "id_face", a));
            // Reports the number of days between today's date and the hotel date.
            Assert.Equal((DateTime.Today - D).Days, Logica.GetCIERVerificarSeguidos(F));
            try
            {
                // Closes one day for room ha with the discount item and 10. It returns the next
                // hotel date, D+1, which the config now holds.
                Assert.Equal(D.AddDays(1), Logica.CIERAuditoriaNocturna(new Cierre(F.U, 1, false, ha.ToString(), abono, 0, 10, false), 1, "", F));
                Assert.Equal(D.AddDays(1), Hoy);
                Assert.Contains("Auditoría Nocturna [", UltimoLog(107001));
                // Casts to int so the state compares as a number.
                Assert.Equal(8, (int)Logica.GetReservas(rese, false, F).id_estado);

                // The run stored for D carries the step's configuration and its reports.
                int zeje = Logica.GetZejePorFechaHotelera(D, F);
                Assert.NotNull(Fila(Logica.GetHCIERAuditoriasAnteriores(D, F), "id_zeje", zeje));
                Assert.Equal("cols=3", Fila(Logica.GetHCIERAuditoriasAnterioresDet(zeje, F), "orden_ejec", orden)["configuracion"]);
                DataSet rep = Logica.GetHCIERReportes(zeje, orden, 0, F);
                Assert.Equal(proc, rep.Tables[0].Rows[0]["desc_opc"].ToString().TrimEnd());
                // Keeps table 1 rows for stay a's room, whose number is taken from table 2, sorted
                // by amount.
                var cargos = rep.Tables[1].Rows.Cast<DataRow>().Where(r => r["habitacion"].ToString() == Fila(rep.Tables[2], "id_face", a)["habitacion"].ToString()).OrderBy(r => (decimal)r["importe"]).ToArray();
                // The 100 is the night at stay a's price. The -10 carries the discount code, as
                // the next check shows.
                Assert.Equal(new[] { "-10.0000", "10.0000", "100.0000" }, cargos.Select(r => r["importe"].ToString()));
                Assert.Equal(cod, cargos[0]["cod_con0"]);
                Assert.NotNull(Fila(rep.Tables[2], "id_face", b));
                // Reads table 3's value for the new regime and the given category.
                Func<int, string> cifra = k => rep.Tables[3].Rows.Cast<DataRow>().Single(r => r["cod_ralo"].ToString() == cod && r["ktegoria"].ToString() == k.ToString())["valor"].ToString();
                Assert.Equal("2.0000", cifra(1));
                Assert.Equal("2.0000", cifra(2));
                // 180 is the two stays' prices on the regime, 100 + 80.
                Assert.Equal("180.0000", cifra(4));
                Assert.Equal("1.0000", cifra(5));
                // The third argument 2 leaves table 1 empty.
                Assert.Empty(Logica.GetHCIERReportes(zeje, orden, 2, F).Tables[1].Rows);
            }
            finally
            {
                // Runs whether or not the checks passed: restores the hotel date, then checks both
                // stays out.
                Restaurar(D);
                Salir(a, b);
            }
        }

        [Fact]
        public void AuditoriaNocturna_SeguidosDebugYContrasena()
        {
            DateTime D = Hoy;
            AjustesObj.ConfigFront conf;
            try
            {
                // The second argument 2 closes two days in a row. The call returns D+2, and runs
                // exist for both D and D+1.
                Assert.Equal(D.AddDays(2), Logica.CIERAuditoriaNocturna(new Cierre(F.U, 1, false, "", 0, 0, 0, false), 2, "", F));
                Assert.Equal(D.AddDays(2), Hoy);
                Assert.True(Logica.GetZejePorFechaHotelera(D, F) > 0 && Logica.GetZejePorFechaHotelera(D.AddDays(1), F) > 0);

                int zeje = Logica.GetZejePorFechaHotelera(D.AddDays(2), F);
                // With the Cierre's last argument true, the call reports D+3, but the hotel date
                // stays at D+2 and the run for D+2 is not replaced.
                Assert.Equal(D.AddDays(3), Logica.CIERAuditoriaNocturna(new Cierre(F.U, 1, false, "", 0, 0, 0, true), 1, "", F));
                Assert.Equal(D.AddDays(2), Hoy);
                Assert.Equal(zeje, Logica.GetZejePorFechaHotelera(D.AddDays(2), F));

                conf = Ajustes.GetConfigFront(S);
                conf.cier_password = "clave";
                Ajustes.PutConfigFront(conf, S);
                // Once a closing password is set, a wrong one returns DateTime.MinValue and leaves
                // the date alone. The right one advances it.
                Assert.Equal(DateTime.MinValue, Logica.CIERAuditoriaNocturna(new Cierre(F.U, 1, false, "", 0, 0, 0, false), 1, "otra", F));
                Assert.Equal(D.AddDays(2), Hoy);
                Assert.Equal(D.AddDays(3), Logica.CIERAuditoriaNocturna(new Cierre(F.U, 1, false, "", 0, 0, 0, false), 1, "clave", F));
            }
            finally
            {
                // Clears the password before restoring the date, so other tests can close without
                // one.
                conf = Ajustes.GetConfigFront(S);
                conf.cier_password = "";
                Ajustes.PutConfigFront(conf, S);
                Restaurar(D);
            }
        }

        [Fact]
        public void SinPermiso_NadaSeEscribe()
        {
            var sin = Sesion.EntrarFront("sinpermiso", "sinpermiso");
            DateTime D = Hoy;
            int habi = NuevaHabitacion();
            // The refused closing returns DateTime.MinValue and leaves the hotel date unchanged.
            Assert.Equal(DateTime.MinValue, Logica.CIERAuditoriaNocturna(new Cierre(sin.U, 1, false, "", 0, 0, 0, false), 1, "", sin));
            Assert.Equal(D, Hoy);
            // The other writes of this area refuse through the same FoliosBD.Escribir branch.
            Assert.Equal(Rechazado, Logica.PutEstadoHabitaciones(habi, true, sin));
            // The room is still in state 1, so the refused call did not mark it dirty.
            Assert.Equal("1", Fila(Logica.GetEstadoHabitaciones(0, 0, false, F), "id_habi", habi)["estado"].ToString());
        }

        [Fact]
        public void ReservasIncorrectas_HabitacionesYMonedasQueNoCuadran()
        {
            // A random year from 2300 to 2899, so other data is unlikely to share these dates.
            DateTime ent = new DateTime(Azar.Next(2300, 2900), 3, 10);
            int t1 = NuevoTipo(), t2 = NuevoTipo();
            // The use belongs to type t1. The room bien is of type t1 and the room mal is of type
            // t2.
            int uso = Ajustes.PutUsoHabitaciones(new AjustesObj.UsoHabitacion(0, t1, Unico("U"), "Uso", 2, 0, false), S);
            int bien = NuevaHabitacion(t1), mal = NuevaHabitacion(t2);
            int mone = Moneda(), otra = Moneda();
            // The contract is in currency mone, while the profile below uses otra. That produces
            // the currency mismatch.
            int cont = Ajustes.PutContratos(new AjustesObj.Contrato(0, Unico("C"), "Contrato", 0, 0, 0, 0, 0, mone, 0f, false, 0, 0, 0, 0, 0, "", false, 0, false), S);
            int perfil = Ajustes.PutPerfiles(new AjustesObj.Perfil(0, true, otra, 0, 0, Unico("K"), "", ent, 0, true, "", false, "", "", "", "", "", "", 0, 0, "", "", "", "", "Empresa", "", "", "Empresa", "", "", false, false, ent, "", ent, false), S);
            int rese = Reserva(new Reserva { nombre = "Grupo", id_estado = 1, id_cont = cont, id_cardex = perfil, fecha_ent = ent, fecha_sal = ent.AddDays(4), fecha_reserv = ent });
            // Adds a reservation line with the use and room h. A room of 0 leaves the line without
            // a room.
            Func<int, int> linea = h => Logica.PutReservaDetalle(new ReservaDetalle(0, (short)uso, rese, 0, 1, 0, h, false), true, F);
            int lsin = linea(0), lbien = linea(bien), lmal = linea(mal);

            var filtro = new ReseHabiIncoFiltro(false, true, ent, ent, false, ent, ent);
            DataSet ds = Logica.AUDReservasHabitacionesIncorrectas(filtro, F);
            // The reservation's flagged lines are the roomless one and the wrong-type one, in that
            // order. The matching line is not flagged.
            Assert.Equal(new[] { lsin, lmal }, ds.Tables[0].Rows.Cast<DataRow>().Where(r => r["id_rese"].ToString() == rese.ToString()).Select(r => int.Parse(r["id_lres"].ToString())).ToArray());
            Assert.Equal("Tipo de habitación distinto", Fila(ds.Tables[0], "id_lres", lmal)["motivo"]);
            Assert.Equal("Moneda distinta de la del perfil", Fila(ds.Tables[1], "id_rese", rese)["motivo"]);

            // no_incl_sin_hab drops the roomless line.
            filtro.no_incl_sin_hab = true;
            Assert.Null(Fila(Logica.AUDReservasHabitacionesIncorrectas(filtro, F).Tables[0], "id_lres", lsin));
            // Moving the arrival filter a day later drops the reservation from both tables.
            filtro.vFil_fecha_ent = filtro.vFil_fecha_ent2 = ent.AddDays(1);
            ds = Logica.AUDReservasHabitacionesIncorrectas(filtro, F);
            Assert.Null(Fila(ds.Tables[0], "id_rese", rese));
            Assert.Null(Fila(ds.Tables[1], "id_rese", rese));
            // The same dates with the fifth argument true also leave the reservation out.
            Assert.Null(Fila(Logica.AUDReservasHabitacionesIncorrectas(new ReseHabiIncoFiltro(false, true, ent, ent, true, ent, ent), F).Tables[0], "id_rese", rese));
        }
    }
}
