/*
 * Integration tests that save, search, price, assign and mail hotel reservations through the
 * Front's Logica, checking the results it reads back. Helpers build the data each test needs: room
 * types and rooms, contracts with priced periods, and room lines in the page's table shape. Most
 * checks compare what a Put returns with what the matching Get or report then reads back. Dates
 * are offsets from today, and names mix in values from Cod, so a search by name finds only rows
 * made by that test. Most asserts also rely on the Front session's operator being "admin" with
 * full permissions.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;
using Seven.Front.Business;
using Seven.Front.Objects;
using SL = Seven.Front.Settings.Business.Logica;
using SO = Seven.Front.Settings.Objects;
using static SevenFront.Tests.Sesion;

namespace SevenFront.Tests
{
    /// <summary>
    /// Reservations through the Front's Logica; the catalogs through the Settings side's, fresh per test.
    /// </summary>
    public class ReservasTests
    {
        /// <summary>
        /// Every Front call in these tests goes through this identity unless a test passes another
        /// Identidad to Guardar.
        /// </summary>
        static Identidad F { get { return Sesion.Front; } }
        /// <summary>
        /// Identity for the Settings-side writes that create rooms, contracts, currencies and
        /// services.
        /// </summary>
        static SO.Identidad S { get { return Sesion.Settings; } }

        /// <summary>
        /// All stay dates are today plus an offset, so the tests never book into the past whatever
        /// day they run.
        /// </summary>
        static DateTime Dia(int dias) { return DateTime.Today.AddDays(dias); }

        /// <summary>
        /// Values go through ToString, so numbers compare as text and a DBNull cell becomes an
        /// empty string.
        /// </summary>
        static string[] Col(DataTable t, string c) { return t.Rows.Cast<DataRow>().Select(r => r[c].ToString()).ToArray(); }

        // A room type with n rooms and a use of it.
        static (short uhab, int thab, int[] habis) Tipo(int n)
        {
            // One Cod value names both the type and its use description, which ties the two
            // together when read back.
            string cod = Cod(6);
            int thab = SL.PutTipoHabitaciones(new SO.TipoHabitacion(0, 0, cod, "Tipo " + cod, 2, 1, false, 0), S);
            // Creates n rooms of the new type; with n = 0 the type has no physical rooms, which
            // the price and quota tests use when only the contract's quota matters.
            int[] habis = Enumerable.Range(0, n).Select(i => SL.PutHabitaciones(new SO.Habitacion(0, thab, Cod(7), true, "", false, 0), new SO.Habitacion(), S)).ToArray();
            // Returns the use id as short because id_uhab on lines and in the Logica price calls
            // is used at that width.
            return ((short)SL.PutUsoHabitaciones(new SO.UsoHabitacion(0, thab, Cod(6), "Doble " + cod, 2, 0, false), S), thab, habis);
        }

        // A contract of a new season with one period, where the use has 'cupo' rooms at 'precio'.
        static (int cont, int peri) Contrato(short uhab, DateTime desde, DateTime hasta, double precio, int cupo, float porc_ini = 0, int plazoini = 0, int mone = 0)
        {
            // A new season per contract keeps each test's period from overlapping another test's
            // period in the same season.
            int temp = SL.PutTemporadas(new SO.Temporada(0, "Temporada " + Cod(5), false), S);
            int peri = SL.PutPeriodos(new SO.Periodo(0, temp, desde, hasta, 0, plazoini, porc_ini), S);
            int cont = SL.PutContratos(new SO.Contrato(0, Cod(10), "Contrato", 0, 0, 0, 0, temp, mone, 0, false, 0, 0, 0, 0, 0, "", false, 0, false), S);
            // Column names are those PutContratoPreciosDirecto reads: Id holds the period, then
            // the quota and the nightly price for that period.
            DataTable det = new DataTable();
            det.Columns.Add("Id"); det.Columns.Add("cant_hab"); det.Columns.Add("precio_hab");
            det.Rows.Add(peri, cupo, precio);
            // Prices the use only for this one period; nights outside desde..hasta have no price,
            // which the price tests rely on.
            SL.PutContratoPreciosDirecto(new SO.ContratoPrecioDirecto(0, cont, uhab), det, S);
            return (cont, peri);
        }

        // Room lines as the page sends them: (id_uhab, cant_habi, precio_hab) three at a time.
        static DataTable Lineas(params int[] v)
        {
            // Column order matters because Rows.Add fills cells by position; new lines carry
            // id_lres, id_ralo and id_habi at 0 and eliminado false.
            DataTable dt = new DataTable();
            foreach (string c in new[] { "id_lres", "id_uhab", "id_ralo", "cant_habi", "precio_hab", "id_habi", "eliminado" })
                dt.Columns.Add(c);
            // v must hold whole triples; a length not divisible by 3 reads past the end and
            // throws. Lineas() with no values gives a reservation without lines.
            for (int i = 0; i < v.Length; i += 3)
                dt.Rows.Add(0, v[i], 0, v[i + 1], v[i + 2], 0, false);
            return dt;
        }

        /// <summary>
        /// Estado defaults to 2, the state these tests save as a firm booking; tests pass 1 and 3
        /// for the other states they check.
        /// </summary>
        static Reserva Nueva(string nombre, int cont, DateTime ent, DateTime sal, short estado = 2)
        {
            // email is empty here, so mailing such a reservation has no address; the mail test
            // sets one explicitly.
            return new Reserva { nombre = nombre, nomb_reserv = "Agencia", id_cont = cont, id_estado = estado, fecha_ent = ent, fecha_sal = sal,
                                 fecha_reserv = DateTime.Today, referencia = "REF", email = "" };
        }

        /// <summary>
        /// forzar defaults to true so most tests save regardless of room availability; the
        /// overbooking test passes false to see the availability check.
        /// </summary>
        static int Guardar(Reserva r, DataTable lineas, bool forzar = true, bool tarifa = false, Identidad iden = null)
        {
            // The motive string is empty for new reservations; the cancel test calls PutReservas
            // directly to pass one.
            return Logica.PutReservas(r, "", lineas, forzar, true, true, true, true, tarifa, iden ?? F);
        }

        static DataTable Buscar(ReservaFiltro f, bool reporte = false, bool eliminados = false)
        {
            // An empty Reserva means only the filter restricts the search; reporte switches to the
            // line-level report and eliminados includes deleted rows.
            return Logica.GetReservas(new Reserva(), f, eliminados, reporte, F);
        }

        /// <summary>
        /// Name filtering matches a part of the name, so one Cod value finds both "X A" and "X B"
        /// in the search test.
        /// </summary>
        static ReservaFiltro PorNombre(string nombre) { return new ReservaFiltro { Fil_nombre = true, vFil_nombre = nombre }; }

        /// <summary>
        /// Single throws when zero or several reservations match, so each use also asserts that the
        /// filter is exact.
        /// </summary>
        static int Unica(ReservaFiltro f) { return (int)Buscar(f).Rows.Cast<DataRow>().Single()["id_rese"]; }

        /// <summary>
        /// Takes the first detail row, so it is only used on reservations saved with one room line.
        /// </summary>
        static int Linea(int id_rese) { return (int)Logica.GetReservaDetalle(id_rese, F).Rows[0]["id_lres"]; }

        static string UltimoLog()
        {
            // Reads the newest log entry for option 1010 from the Log_Sheet table of the database
            // named by SEVEN_MAN_DB; Rows[0] throws if nothing was logged.
            return Logica.GetInfo("SELECT TOP 1 observaciones FROM [" + Seven.Front.Data.Configuracion.SEVEN_MAN_DB + "].[dbo].[Log_Sheet] WHERE id_opc = 1010 ORDER BY id_log DESC", F).Rows[0][0].ToString();
        }

        [Fact]
        public void Reserva_SeGuardaConNumeroYSusLineasYSeLeeEntera()
        {
            string nombre = "Huesped " + Cod(8);
            // Lines use id_uhab 0 with 2 rooms at 80 and 1 at 50; with forzar true they save
            // without a room type.
            int id = Guardar(Nueva(nombre, 0, Dia(30), Dia(33)), Lineas(0, 2, 80, 0, 1, 50));
            Reserva r = Logica.GetReservas(id, false, F);
            Assert.Equal(nombre, r.nombre);
            Assert.Equal(2, r.id_estado);
            Assert.Equal("admin", r.operador);
            // 1900-01-01 is what a reservation that was never cancelled reads back as its cancel
            // date.
            Assert.Equal(new DateTime(1900, 1, 1), r.fecha_anulada);
            Assert.StartsWith("Crear Reserva [" + r.nro_reserva + "]", UltimoLog());
            // Detail rows come back in the order the lines were sent, 2 rooms then 1.
            Assert.Equal(new[] { "2", "1" }, Col(Logica.GetReservaDetalle(id, F), "cant_habi"));

            // A second save right after the first must get the next number; another save between
            // them would make this fail.
            int otra = Guardar(Nueva(nombre, 0, Dia(30), Dia(33)), Lineas());
            Assert.Equal(r.nro_reserva + 1, Logica.GetReservas(otra, false, F).nro_reserva);
        }

        [Fact]
        public void SinPermiso_NadaSeGuarda()
        {
            // This user is expected to lack the rights for every call below, so each returns the
            // Rechazado value from Sesion.
            Identidad sin = Sesion.EntrarFront("sinpermiso", "sinpermiso");
            string nombre = "Nadie " + Cod(8);
            Assert.Equal(Rechazado, Guardar(Nueva(nombre, 0, Dia(10), Dia(12)), Lineas(0, 1, 10), true, false, sin));
            Assert.Equal(Rechazado, Logica.PutMensajes(new Mensaje(0, 1, nombre, "x", "", DateTime.Now, false), sin));
            Assert.Equal(Rechazado, Logica.PutPreasignacionHabitaciones(new PreasignacionHabitacion(0, 1, Dia(1), Dia(2), nombre, false), sin));
            Assert.Equal(Rechazado, Logica.PutReseRoomAsignacionHabi(new ReseRoomDetalle(1, 1, 1), sin));
            // The refused save must leave no reservation behind, not just return the refusal.
            Assert.Empty(Buscar(PorNombre(nombre)).Rows);
        }

        [Fact]
        public void Busqueda_FiltraPorNombreFechasEstadoYElReportePorLinea()
        {
            string nombre = Cod(8);
            // Reservation A arrives on day 40 with two lines; B arrives on day 45 with state 1 and
            // one line.
            int a = Guardar(Nueva(nombre + " A", 0, Dia(40), Dia(42)), Lineas(0, 1, 10, 0, 1, 20));
            int b = Guardar(Nueva(nombre + " B", 0, Dia(45), Dia(47), 1), Lineas(0, 1, 10));

            ReservaFiltro f = PorNombre(nombre);
            Assert.Equal(2, Buscar(f).Rows.Count);
            // Mode 3 with days 39 and 40 is a range on arrival date; only A, arriving on day 40,
            // falls inside it.
            f.Fil_fecha_ent = true; f.Fil_fecha_ent_modo = 3; f.vFil_fecha_ent = Dia(39); f.vFil_fecha_ent2 = Dia(40);
            Assert.Equal(a, Unica(f));
            // The report gives one row per room line, so A alone yields 2 rows where the plain
            // search gave 1.
            Assert.Equal(2, Buscar(f, true).Rows.Count);

            // solicitadas with Fil_estado keeps only the state-1 reservation, which is B.
            f = new ReservaFiltro { Fil_nombre = true, vFil_nombre = nombre, Fil_estado = true, solicitadas = true };
            Assert.Equal(b, Unica(f));
            // Day 46 lies within B's stay (45 to 47) and outside A's (40 to 42).
            f = new ReservaFiltro { Fil_nombre = true, vFil_nombre = nombre, Fil_estancia = true, vFil_estancia = Dia(46) };
            Assert.Equal(b, Unica(f));
        }

        [Fact]
        public void Anular_GuardaQuienCuandoYMotivo_YEliminadaSoloConEliminados()
        {
            string nombre = Cod(8);
            int id = Guardar(Nueva(nombre, 0, Dia(20), Dia(21)), Lineas(0, 1, 10));
            Reserva r = Logica.GetReservas(id, false, F);
            // State 4 cancels; lines are passed as null so the existing lines are left as they
            // are.
            r.id_estado = 4;
            Assert.Equal(id, Logica.PutReservas(r, "Cliente cancela", null, false, true, true, true, true, false, F));
            r = Logica.GetReservas(id, false, F);
            Assert.Equal(DateTime.Today, r.fecha_anulada.Date);
            // The cancel records the operator of the identity that made the call.
            Assert.Equal(F.U, r.oper_anulada);
            // The motive passed to PutReservas goes into the cancel log text after the reservation
            // number.
            Assert.Contains("Anular Reserva [" + r.nro_reserva + "] Motivo: Cliente cancela", UltimoLog());
            Assert.Equal("Anulada", Logica.RepReservas(r, false, F).Select("id_rese = " + id)[0]["estado"]);

            // Deleting is a separate save with eliminado set; it hides the row from normal
            // searches but keeps it for searches with eliminados.
            r.eliminado = true;
            Logica.PutReservas(r, "", null, false, true, true, true, true, false, F);
            ReservaFiltro f = PorNombre(nombre);
            Assert.Empty(Buscar(f).Rows);
            Assert.Single(Buscar(f, false, true).Rows);
        }

        [Fact]
        public void Sobreventa_SinHabitacionesLibresDaMenosUnoSalvoForzadaOEnEspera()
        {
            // One room of the type, so any two overlapping stays on it compete for that room.
            var (uhab, thab, habis) = Tipo(1);
            // Without forcing, the first stay on nights 50 to 52 finds the room free.
            Assert.True(Guardar(Nueva(Cod(8), 0, Dia(50), Dia(53)), Lineas(uhab, 1, 10), false) > 0);

            string nombre = Cod(8);
            // Arriving on day 52 overlaps the first stay's night 52, so the unforced save returns
            // -1 and, as the next line checks, saves nothing.
            Assert.Equal(-1, Guardar(Nueva(nombre, 0, Dia(52), Dia(54)), Lineas(uhab, 1, 10), false));
            Assert.Empty(Buscar(PorNombre(nombre)).Rows);
            // Arriving on day 53, the first stay's departure day, does not overlap, so the room is
            // free again.
            Assert.True(Guardar(Nueva(nombre, 0, Dia(53), Dia(54)), Lineas(uhab, 1, 10), false) > 0);
            // State 3 is accepted on the overlapping dates even without forcing.
            Assert.True(Guardar(Nueva(nombre, 0, Dia(52), Dia(54), 3), Lineas(uhab, 1, 10), false) > 0);
            // Forcing saves the same overlapping stay that was refused before.
            int forzada = Guardar(Nueva(nombre, 0, Dia(52), Dia(54)), Lineas(uhab, 1, 10), true);
            Assert.True(forzada > 0);
            // Adding a line to the forced reservation without forcing is checked again and
            // refused, leaving its single line.
            Assert.Equal(-1, Logica.PutReservaDetalle(new ReservaDetalle(0, uhab, forzada, 0, 1, 10, 0, false), false, F));
            Assert.Single(Logica.GetReservaDetalle(forzada, F).Rows);
        }

        [Fact]
        public void Precio_PromedioDeLasNochesSegunElPeriodo_YActualizaLaTarifa()
        {
            // The type needs no rooms because price depends only on the contract period.
            var (uhab, thab, habis) = Tipo(0);
            // The period covers days 60 and 61 at 100 with a quota of 5.
            var (cont, peri) = Contrato(uhab, Dia(60), Dia(61), 100, 5);
            // Nights 60 and 61 at 100, night 62 without a price.
            Assert.Equal(200f / 3, Logica.GetReservasPrecio(cont, uhab, 0, Dia(60), Dia(63), F), 3);
            // A range whose start and end are the same day prices that single night, day 61, at
            // 100.
            Assert.Equal(100f, Logica.GetReservasPrecio(cont, uhab, 0, Dia(61), Dia(61), F));

            // With tarifa true the sent price of 1 is replaced: nights 60 and 61 both cost 100, so
            // their average, 100, is stored.
            int id = Guardar(Nueva(Cod(8), cont, Dia(60), Dia(62)), Lineas(uhab, 1, 1), true, true);
            Assert.Equal(100m, (decimal)Logica.GetReservaDetalle(id, F).Rows[0]["precio_hab"]);
        }

        [Fact]
        public void CargosYPlazos_SeGuardanYLosPlazosSeGeneranDelPeriodo()
        {
            var (uhab, thab, habis) = Tipo(0);
            // Period days 70 to 80 at 100, with 10 percent due on booking (porc_ini 10, plazoini
            // 1).
            var (cont, peri) = Contrato(uhab, Dia(70), Dia(80), 100, 5, 10, 1);
            // Adds a second payment rule to the period: 50 percent due 7 days before arrival.
            SL.PutPeriodoPlazos(new SO.PeriodoPlazo(0, peri, false, 7, 50), S);
            int id = Guardar(Nueva(Cod(8), cont, Dia(72), Dia(74)), Lineas(uhab, 2, 100));
            int lres = Linea(id);

            // Expected import 40 is 2 x 10 over the two days 72 and 73.
            int reau = Logica.PutReservaCargosDirectos(new ReservaCargoDirecto(0, lres, 0, Dia(72), Dia(73), 2, 10, 0, false), F);
            Assert.Equal(40m, (decimal)Logica.GetReservaCargosDirectos(lres, F).Rows[0]["importe"]);
            Logica.PutReservaCargosAgencia(new ReservaCargoAgencia(0, lres, 0, Dia(72), Dia(72), 1, 60, 0, false), F);
            // The agency charge of 1 x 60 on the single day 72 gives 60.
            Assert.Equal(60m, (decimal)Logica.GetReservaCargosAgencia(lres, F).Rows[0]["importe"]);
            // Saving the same id with the deleted flag removes the direct charge from the list.
            Logica.PutReservaCargosDirectos(new ReservaCargoDirecto(reau, lres, 0, Dia(72), Dia(73), 2, 10, 0, true), F);
            Assert.Empty(Logica.GetReservaCargosDirectos(lres, F).Rows);

            // A hand-made payment on day 5; the generation below leaves exactly two payments, so
            // this one does not survive it.
            Assert.True(Logica.PutReservaPlazos(new ReservaPlazo(0, id, Dia(5), 1, false), F) > 0);
            // Total 2 rooms x 100 x 2 nights + 60 = 460: 10% on booking, 50% 7 days before arrival.
            Assert.Equal(2, Logica.GenReseRoomPlazos(true, id, F));
            DataTable plazos = Logica.GetReservaPlazos(id, F);
            // 10 percent falls due today, the booking date; 50 percent on day 65, which is arrival
            // day 72 minus 7.
            Assert.Equal(new[] { DateTime.Today, Dia(65) }, plazos.Rows.Cast<DataRow>().Select(p => (DateTime)p["fecha_plazo"]));
            // 10 percent of 460 is 46 and 50 percent is 230.
            Assert.Equal(new[] { 46m, 230m }, plazos.Rows.Cast<DataRow>().Select(p => (decimal)p["importe"]));
            // The rooming list made from it has one line per room and the same total.
            Assert.Equal(2, Logica.GenReseRoomPlazos(false, Logica.Reserva2Rooming(id, F), F));
        }

        [Fact]
        public void PrecioCargos_ConceptoEnLaMonedaDelContratoYServicioDeAgenciaPorPeriodo()
        {
            var (uhab, thab, habis) = Tipo(0);
            // A new currency, so the service price set in it below applies only to contracts in
            // that currency.
            int mone = SL.PutMonedas(new SO.Moneda(0, Cod(3), "Moneda", 1, 0, 2, DateTime.Today, true, true, false, false), "", 0, 0, S);
            int con0 = SL.PutServFact(new SO.ServFact(0, 0, Cod(10), "Cena", true, false), S);
            // Prices the Cena service at 12 in the new currency only.
            SL.PutServFactMoneda(new SO.ServFactMoneda(0, mone, con0, 12, false), S);
            var (cont, peri) = Contrato(uhab, Dia(160), Dia(161), 100, 1, 0, 0, mone);
            Assert.Equal(12f, Logica.GetReseRoomCargosPrecio(cont, con0, Dia(160), Dia(160), false, F));
            // A contract in the default currency, 0, finds no price for the service and gives 0.
            Assert.Equal(0f, Logica.GetReseRoomCargosPrecio(Contrato(uhab, Dia(160), Dia(161), 100, 1).cont, con0, Dia(160), Dia(160), false, F));

            int cfag = SL.PutServiciosAgencias(new SO.ServicioAgencias(0, Cod(10), "Traslado", "H", 0, 0, true, 0, DateTime.Today, 0, false), S);
            DataTable det = new DataTable();
            det.Columns.Add("Id"); det.Columns.Add("precio");
            det.Rows.Add(peri, 30);
            // Gives the agency service a price of 30 for the contract's period, read from det with
            // Id as the period.
            SL.PutContratoPreciosEmpresa(new SO.ContratoPrecioEmpresa(0, cont, cfag, false, 1, false), det, S);
            // Days 160 and 161 at 30, day 162 without a price.
            Assert.Equal(20f, Logica.GetReseRoomCargosPrecio(cont, cfag, Dia(160), Dia(162), true, F));
        }

        [Fact]
        public void DuplicarLinea_CopiaLineaYCargosSinHabitacion()
        {
            var (uhab, thab, habis) = Tipo(1);
            // One line of one room at 75 on the type that has one room.
            int id = Guardar(Nueva(Cod(8), 0, Dia(90), Dia(91)), Lineas(uhab, 1, 75));
            int lres = Linea(id);
            // Assigns the type's only room to the line; 1 means the assignment was saved.
            Assert.Equal(1, Logica.PutReseRoomAsignacionHabi(new ReseRoomDetalle(1, lres, habis[0]), F));
            Logica.PutReservaCargosDirectos(new ReservaCargoDirecto(0, lres, 0, Dia(90), Dia(90), 1, 5, 0, false), F);

            int nueva = Logica.DuplicarReseRoom(true, lres, F);
            DataRow copia = Logica.GetReservaDetalle(id, F).Select("id_lres = " + nueva)[0];
            // The stored price reads back with four decimals, so the copy is compared as text.
            Assert.Equal("75.0000", copia["precio_hab"].ToString());
            // The copy does not take the room, which stays with the original line.
            Assert.Equal(0, (int)copia["id_habi"]);
            Assert.Single(Logica.GetReservaCargosDirectos(nueva, F).Rows);
        }

        [Fact]
        public void Reserva2Rooming_UnaLineaPorHabitacionYLaReservaPasaARooming()
        {
            string nombre = Cod(8);
            // Two rooms at 30, plus a payment of 60, so the rooming has something to carry over
            // besides lines.
            int id = Guardar(Nueva(nombre, 0, Dia(100), Dia(102)), Lineas(0, 2, 30));
            Logica.PutReservaPlazos(new ReservaPlazo(0, id, Dia(50), 60, false), F);

            int room = Logica.Reserva2Rooming(id, F);
            // State 6 marks the reservation as turned into a rooming.
            Assert.Equal(6, Logica.GetReservas(id, false, F).id_estado);
            Assert.Equal(room, (int)Buscar(PorNombre(nombre)).Rows[0]["id_room"]);
            string correo = Logica.GetCorreoRoom(room, F);
            // The rooming mail has 3 table rows for its 2 rooms; the count after the duplicate
            // below shows each rooming line adds one.
            Assert.Equal(3, correo.Split("<tr>").Length - 1);
            Assert.Contains(nombre, correo);
            // A reservation already turned into a rooming cannot be turned again.
            Assert.Equal(-1, Logica.Reserva2Rooming(id, F));

            // Rooming lines list as tipo 0, found here by the guest name copied from the
            // reservation.
            int rool = (int)Logica.GetReseRoomAsignacionHabi(Dia(100), Dia(100), F).Select("tipo = 0 AND nombre = '" + nombre + "'")[0]["id_elem"];
            // Duplicating a rooming line creates a new one with a higher id.
            Assert.True(Logica.DuplicarReseRoom(false, rool, F) > rool);
            Assert.Equal(4, Logica.GetCorreoRoom(room, F).Split("<tr>").Length - 1);
            // The reservation was saved with an empty email, and as in the mail test a send
            // without an address gives 0.
            Assert.Equal(0, Logica.SendRoomings(room, false, F));
        }

        [Fact]
        public void Asignacion_ListaLasLlegadasYNoDaUnaHabitacionOcupada()
        {
            var (uhab, thab, habis) = Tipo(1);
            // A stays days 110 to 112 and B arrives on day 112, so both need the one room on night
            // 112.
            int a = Guardar(Nueva(Cod(8), 0, Dia(110), Dia(113)), Lineas(uhab, 1, 10));
            int b = Guardar(Nueva(Cod(8), 0, Dia(112), Dia(114)), Lineas(uhab, 1, 10));
            int la = Linea(a), lb = Linea(b);

            Assert.Equal(1, Logica.PutReseRoomAsignacionHabi(new ReseRoomDetalle(1, la, habis[0]), F));
            // The room already given to A's line is refused for B because their stays share night
            // 112.
            Assert.Equal(-1, Logica.PutReseRoomAsignacionHabi(new ReseRoomDetalle(1, lb, habis[0]), F));
            // Arrivals for day 110 list reservation lines as tipo 1; B arrives on day 112 so it is
            // absent.
            DataTable llegadas = Logica.GetReseRoomAsignacionHabi(Dia(110), Dia(110), F);
            Assert.Equal(habis[0], (int)llegadas.Select("tipo = 1 AND id_elem = " + la)[0]["id_habi"]);
            Assert.StartsWith("RE ", llegadas.Select("tipo = 1 AND id_elem = " + la)[0]["numero"].ToString());
            Assert.Empty(llegadas.Select("tipo = 1 AND id_elem = " + lb));
            // Assigning room 0 clears A's room, after which B can take it.
            Assert.Equal(1, Logica.PutReseRoomAsignacionHabi(new ReseRoomDetalle(1, la, 0), F));
            Assert.Equal(1, Logica.PutReseRoomAsignacionHabi(new ReseRoomDetalle(1, lb, habis[0]), F));
        }

        [Fact]
        public void Preasignacion_SeGuardaFiltraYNoSeSolapa()
        {
            var (uhab, thab, habis) = Tipo(1);
            string nombre = "Pre " + Cod(8);
            // Pre-assigns the new room for days 120 to 123 with the name as its text.
            int id = Logica.PutPreasignacionHabitaciones(new PreasignacionHabitacion(0, habis[0], Dia(120), Dia(123), nombre, false), F);
            PreasignacionHabitacion p = Logica.GetPreasignacionHabitaciones(id, false, F);
            Assert.Equal(nombre, p.nombre);
            Assert.Equal(Dia(123), p.fecha_sal);

            // The name is used as the observations filter so only this test's rows count.
            var f = new PreasignacionHabitacionFiltro { Fil_id_thab = true, vFil_id_thab = thab, Fil_observaciones = true, vFil_observaciones = nombre };
            Func<bool, int> cuantas = eliminados => Logica.GetPreasignacionHabitaciones(new PreasignacionHabitacion(), f, eliminados, F).Rows.Count;
            Assert.Equal(1, cuantas(false));
            // Starting on day 123, the first stay's last day, does not overlap it.
            Assert.True(Logica.PutPreasignacionHabitaciones(new PreasignacionHabitacion(0, habis[0], Dia(123), Dia(125), nombre, false), F) > 0);

            // Over nights already kept, only for an operator whose settings allow it.
            ConfigUsuario antes = Logica.GetConfiguracionUsuario(F), cfg = Logica.GetConfiguracionUsuario(F);
            try
            {
                // False first: the overlapping save is refused; then true: the same save is
                // accepted.
                foreach (bool doble in new[] { false, true })
                {
                    cfg.permitir_doblepreasignacion = doble;
                    Logica.PutConfiguracionUsuario(cfg, F);
                    Assert.Equal(doble, Logica.PutPreasignacionHabitaciones(new PreasignacionHabitacion(0, habis[0], Dia(122), Dia(124), nombre, false), F) > 0);
                }
            }
            finally { Logica.PutConfiguracionUsuario(antes, F); }

            // Deletes the first pre-assignment; two remain live, three with deleted rows included.
            Logica.PutPreasignacionHabitaciones(new PreasignacionHabitacion(id, habis[0], Dia(120), Dia(123), nombre, true), F);
            Assert.Equal(2, cuantas(false));
            Assert.Equal(3, cuantas(true));

            // The floor is the room's grupo, as the floors combo lists it.
            string piso = Cod(2);
            // The fifth argument is the room's grupo, here set to the floor code searched below.
            int conPiso = SL.PutHabitaciones(new SO.Habitacion(0, thab, Cod(7), true, piso, false, 0), new SO.Habitacion(), S);
            Logica.PutPreasignacionHabitaciones(new PreasignacionHabitacion(0, conPiso, Dia(120), Dia(121), nombre, false), F);
            f = new PreasignacionHabitacionFiltro { Fil_piso = true, vFil_piso = piso, Fil_observaciones = true, vFil_observaciones = nombre };
            Assert.Equal(conPiso, (int)Logica.GetPreasignacionHabitaciones(new PreasignacionHabitacion(), f, false, F).Rows.Cast<DataRow>().Single()["id_habi"]);
            // The floors combo lists the new grupo as an option value.
            Assert.Contains("value=\"" + piso + "\"", HTMLSelects.PisosCombo("", 0, 100, F));
        }

        [Fact]
        public void Grupos_SeGuardanListanYEliminan()
        {
            string nombre = "Grupo " + Cod(8);
            int id = Logica.PutGrupos(new Grupo(0, nombre, false), F);
            // Every query passes the new group's id, so results cover only this group.
            Func<GrupoFiltro, bool, DataTable> grupos = (f, eliminados) => Logica.GetGrupos(new Grupo(id, "", false), f, eliminados, F);
            Assert.Equal(nombre, grupos(new GrupoFiltro(), false).Rows[0]["desc_grup"]);
            // This filter, with its last criterion on and the value -5, excludes the group.
            Assert.Empty(grupos(new GrupoFiltro(false, 0, false, 0, true, -5), false).Rows);
            Logica.PutGrupos(new Grupo(id, nombre, true), F);
            Assert.Empty(grupos(new GrupoFiltro(), false).Rows);
            Assert.Single(grupos(new GrupoFiltro(), true).Rows);
        }

        [Fact]
        public void Mensajes_DeUnaEstanciaConQuienLosEscribioEditoYElimino()
        {
            // A random stay id keeps the message counts below free of other tests' messages.
            int face = Azar.Next(1000000, 2000000);
            int id = Logica.PutMensajes(new Mensaje(0, face, "Recepcion", "Llamar a casa", "Juan", new DateTime(2030, 3, 5, 17, 4, 9), false), F);
            Logica.PutMensajes(new Mensaje(0, face, "Bar", "Cuenta", "", new DateTime(2030, 3, 6), false), F);
            Assert.Equal(2, Logica.GetMensajes(face, 0, false, F).Rows.Count);

            // Editing passes DateTime.Now, but the stored time stays at 17:04:09 as the next
            // checks show.
            Logica.PutMensajes(new Mensaje(id, face, "Recepcion", "Llamar a casa hoy", "Juan", DateTime.Now, false), F);
            DataRow m = Logica.GetMensajes(face, id, false, F).Rows[0];
            Assert.Equal("Llamar a casa hoy", m["texto"]);
            Assert.Equal("admin", m["operador_mod"]);
            Assert.EndsWith(" 17:04:09", m["fecha_hora"].ToString());

            // Deleting only needs the id and flag; the empty texts are not checked afterwards.
            Logica.PutMensajes(new Mensaje(id, face, "", "", "", DateTime.Now, true), F);
            Assert.Single(Logica.GetMensajes(face, 0, false, F).Rows);
            // The report with deleted rows records who deleted the message.
            Assert.Equal("admin", Logica.RepMensajes(new Mensaje { id_face = face }, true, F).Select("id_mens = " + id)[0]["operador_eli"]);
        }

        [Fact]
        public void Correo_SeEnviaUnaVezSalvoForzadoYSinDireccionNoSeEnvia()
        {
            string carpeta = Path.Combine(Path.GetTempPath(), "seven_mail_" + Cod(6));
            // With this variable set, sends write .eml files into the folder, which the asserts
            // then count.
            Environment.SetEnvironmentVariable("SEVEN_MAIL_DIR", carpeta);
            try
            {
                string nombre = Cod(8);
                Reserva r = Nueva(nombre, 0, Dia(130), Dia(131));
                r.email = "cliente@example.com";
                int id = Guardar(r, Lineas(0, 1, 99));
                Assert.Contains(nombre, Logica.GetCorreoRese(id, F));

                // The first send returns 1 and writes one file addressed to the reservation's
                // email.
                Assert.Equal(1, Logica.SendReservas(id, false, F));
                string eml = File.ReadAllText(Directory.GetFiles(carpeta, "*.eml").Single());
                Assert.Contains("cliente@example.com", eml);
                // A second send of the same reservation is refused unless forced.
                Assert.Equal(-1, Logica.SendReservas(id, false, F));
                Assert.Equal(1, Logica.SendReservas(id, true, F));
                Assert.Equal(2, Directory.GetFiles(carpeta, "*.eml").Length);
                // A reservation with an empty email gives 0 and writes no file.
                Assert.Equal(0, Logica.SendReservas(Guardar(Nueva(nombre, 0, Dia(130), Dia(131)), Lineas()), false, F));
            }
            finally
            {
                // Clearing the variable and the folder keeps later tests from writing mail files
                // here.
                Environment.SetEnvironmentVariable("SEVEN_MAIL_DIR", null);
                if (Directory.Exists(carpeta)) Directory.Delete(carpeta, true);
            }
        }

        [Fact]
        public void Cupos_PorDiaSegunEstadosYRelease()
        {
            var (uhab, thab, habis) = Tipo(0);
            // Quota of 5 rooms a night for days 140 to 150.
            var (cont, peri) = Contrato(uhab, Dia(140), Dia(150), 100, 5);
            // Two rooms on nights 141 and 142, in state 2.
            Guardar(Nueva(Cod(8), cont, Dia(141), Dia(143)), Lineas(uhab, 2, 100));
            // One room on night 141 only, in state 1.
            Guardar(Nueva(Cod(8), cont, Dia(141), Dia(142), 1), Lineas(uhab, 1, 100));

            DataSet ds = Logica.GetDisponibilidadCupos(cont, Dia(141), Dia(143), true, true, false, false, F);
            Assert.Equal(uhab.ToString(), ds.Tables[0].Rows[0]["id_uhab"].ToString());
            // Night 141 counts 2 + 1 = 3, night 142 only the 2 of the first booking, night 143
            // none; available is 5 minus these.
            Assert.Equal(new[] { "3", "2", "0" }, Col(ds.Tables[1], "ocupadas"));
            Assert.Equal(new[] { "2", "3", "5" }, Col(ds.Tables[1], "disponibles"));
            // With the first flag false, night 141 counts only the 2 rooms in state 2; the state-1
            // room drops out.
            ds = Logica.GetDisponibilidadCupos(cont, Dia(141), Dia(141), false, true, false, false, F);
            Assert.Equal("2", ds.Tables[1].Rows[0]["ocupadas"].ToString());

            // A release of 142 on the period.
            SL.PutContratoRelease(new SO.ContratoRelease(0, cont, peri, 142), S);
            ds = Logica.GetDisponibilidadCupos(cont, Dia(141), Dia(142), true, true, false, true, F);
            // With the last flag on, night 141, which is 141 days away and so inside a release of
            // 142, shows 0, while night 142 keeps its 3.
            Assert.Equal(new[] { "0", "3" }, Col(ds.Tables[1], "disponibles"));
        }
    }
}
