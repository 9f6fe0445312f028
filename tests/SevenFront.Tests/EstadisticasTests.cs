/*
 * Tests that build hotel data through the Business and Settings Put methods and then check the
 * figures that Logica's forecasts, statistics and listings read back. Tipo makes a room type with
 * three rooms, a use and a regime that share one code. Crear and Alojar build on Tipo to make two
 * fixed scenarios: a future rooming list with a reservation, and two in-house stays with charges.
 * The assertions trace their expected numbers from these scenarios. The small readers (Dia, N, V,
 * Nums, Textos) turn DataTable cells into doubles or strings so that arrays can be compared. Most
 * tests pick out their own rows by the scenario's code, date, folio or id, so rows left by other
 * tests do not change the counts.
 */
using System;
using System.Data;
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
    /// Daily analysis and forecasts, statistics and listings, on data made through the other
    /// areas' Put methods: rooming lists, reservations and messages, stays, folios,
    /// contracts, Settings catalogs. ESTADIAR is written by the night audit.
    /// </summary>
    static class TablaFilas
    {
        /// <summary>
        /// DataTable.Rows is a non-generic collection, so Cast gives the typed sequence that the
        /// LINQ queries below need.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<DataRow> Filas(this DataTable t) { return t.Rows.Cast<DataRow>(); }
    }

    public class EstadisticasTests
    {
        /// <summary>
        /// The Front session identity passed to the Logica calls, except in the permission test,
        /// which uses its own session.
        /// </summary>
        static Identidad Iden { get { return Sesion.Front; } }
        static double Num(object v) { return Convert.ToDouble(v); }
        /// <summary>
        /// Single both finds the day's row and asserts that exactly one row has that date. It
        /// throws if the day is missing or repeated, and the comparison includes the time part.
        /// </summary>
        static DataRow Dia(DataTable t, DateTime d) { return t.Filas().Single(r => Convert.ToDateTime(r["fecha"]) == d); }
        /// <summary>
        /// One column read down every row, in the table's own order, so assertions on it also check
        /// the row order.
        /// </summary>
        static double[] Nums(DataTable t, string col) { return t.Filas().Select(r => Num(r[col])).ToArray(); }
        static string[] Textos(DataTable t, string col) { return t.Filas().Select(r => r[col].ToString()).ToArray(); }
        // The columns of a row, numbers as double.
        static object[] V(DataRow r, params string[] cols) { return cols.Select(c => r[c] is string ? r[c] : Num(r[c])).ToArray(); }
        /// <summary>
        /// Like V but every column is numeric, for comparison with double arrays.
        /// </summary>
        static double[] N(DataRow r, params string[] cols) { return cols.Select(c => Num(r[c])).ToArray(); }
        /// <summary>
        /// Builds an untyped table for the Put methods that take row lists.
        /// </summary>
        static DataTable Tabla(string columnas, params object[][] filas)
        {
            // Columns added by name alone are of type string, so the int and bool values in the
            // rows are stored as their text.
            var t = new DataTable();
            // The names are split on commas without trimming, so the column list must have no
            // spaces.
            foreach (string c in columnas.Split(','))
                t.Columns.Add(c);
            foreach (object[] f in filas)
                t.Rows.Add(f);
            return t;
        }

        /// <summary>
        /// The ids one scenario creates, each filled from the Put call that makes it. d is the base
        /// date that all offsets count from, and cod is the code shared by the scenario's Settings
        /// rows and names. a and b hold the first line or stay that later assertions single out.
        /// </summary>
        class Escenario { public int thab, ralo, room, a, b, naci, agen, cont, mone; public short uhab; public int[] habi; public DateTime d; public string cod; }

        // A room type with three rooms cod1..cod3, its use (2 adults) and a regime, all of code cod.
        static Escenario Tipo(DateTime d)
        {
            var s = Sesion.Settings;
            // Substring throws if Unico gives fewer than seven characters. The seven characters
            // become the code of the type, the use and the regime, and the prefix of the room
            // names.
            var e = new Escenario { cod = Unico("F8").Substring(0, 7), d = d };
            e.thab = SL.PutTipoHabitaciones(new SO.TipoHabitacion(0, 0, e.cod, "Tipo " + e.cod, 2, 1, false, 1), s);
            // The rooms are named cod1, cod2 and cod3, with their ids in that order, so habi[0] is
            // room cod1.
            e.habi = new[] { 1, 2, 3 }.Select(k => SL.PutHabitaciones(new SO.Habitacion(0, e.thab, e.cod + k, true, "", false, 0), new SO.Habitacion(), s)).ToArray();
            // Kept as short because RoomingDetalle and the reservation line take the use in that
            // form.
            e.uhab = (short)SL.PutUsoHabitaciones(new SO.UsoHabitacion(0, e.thab, e.cod, "Uso " + e.cod, 2, 1, false), s);
            e.ralo = SL.PutRegimenesAlojamiento(new SO.RegimenAlojamiento(0, e.cod, "Reg " + e.cod, false), s);
            return e;
        }

        // On a date d of its own far ahead, a rooming list: A confirmed d..d+2 at 100 with two
        // guests, B requested d+1..d+2 at 60, C waiting list d..d+1; reservation R confirmed d..d+1,
        // one room at 70.
        static Escenario Crear()
        {
            // Years 2100..2799, any month, day 10. This keeps d+3 inside the same month, which the
            // monthly FrontDaily figures depend on.
            var e = Tipo(new DateTime(2100 + Azar.Next(0, 700), Azar.Next(1, 13), 10));
            // The rooming has no contract, so A, B and C below count as direct business.
            e.room = Rooming(e, 0);
            e.a = Linea(e, 0, 2, 2, 100);
            Linea(e, 1, 2, 1, 60);
            // C has state 3, the waiting list, which the forecasts show apart from the rooms that
            // are taken.
            Linea(e, 0, 1, 3, 80);
            Logica.PutRoomingHuespedes(new RoomingHuesped(0, e.a, "Ana " + e.cod, true, 0, 0, false), Iden);
            Logica.PutRoomingHuespedes(new RoomingHuesped(0, e.a, "Luis " + e.cod, true, 0, 0, false), Iden);
            // R has no contract, state 2 (confirmed), arrives on d and leaves on d+1, with one
            // room at the fixed line price of 70.
            Reservar(e, 0, 0, 1, 2, 1);
            return e;
        }

        static int Rooming(Escenario e, int cont)
        {
            // Creates a rooming header under the scenario's code, with the given contract, and
            // returns its id for the detail lines.
            return Logica.PutRooming(new Rooming(0, 0, 0, cont, 0, e.cod, 0, DateTime.Today, 0, 0, 0, false, false), null, false, true, false, Iden);
        }

        static int Linea(Escenario e, int ent, int sal, short estado, double precio, int room = 0)
        {
            // A room of 0 means the scenario's own rooming. Arrival and departure are day offsets
            // from e.d, and every line uses the scenario's use and regime.
            var l = new RoomingDetalle(0, room == 0 ? e.room : room, e.d.AddDays(ent), e.d.AddDays(sal), e.uhab, (short)e.ralo, 0, precio, estado, 0, "", "", 0, 0, false);
            return Logica.PutRoomingDetalle(l, true, true, "", Iden);
        }

        static int Reservar(Escenario e, int cont, int ent, int sal, short estado, int habitaciones)
        {
            var r = new Reserva { nombre = "Res " + e.cod, id_cont = cont, id_estado = estado, fecha_ent = e.d.AddDays(ent), fecha_sal = e.d.AddDays(sal), fecha_reserv = DateTime.Today };
            // A single reservation line, always at 70 per room, whatever the scenario.
            DataTable l = Tabla("id_lres,id_uhab,id_ralo,cant_habi,precio_hab,id_habi,eliminado", new object[] { 0, e.uhab, e.ralo, habitaciones, 70, 0, false });
            return Logica.PutReservas(r, "", l, true, true, true, true, true, false, Iden);
        }

        static int Contrato(Escenario e, int agen, int temp)
        {
            // The temp argument puts the contract under a season, which the rates test needs to
            // give it periods; 0 leaves it without one.
            return SL.PutContratos(new SO.Contrato(0, e.cod, "Cont " + e.cod, 0, agen, 0, 0, temp, 0, 0, false, 0, 0, 0, 0, 0, "", false, 0, false), Sesion.Settings);
        }

        // In house on the hotel date d, under the regime and in a currency at rate 2, with reference
        // cod: stay A (room 1) d..d+2 at 100 on a company's contract, an adult and a child of a new
        // nationality, 100 charged and 30 paid; B (room 2) d-1..d+1 at 50, one adult, 10 charged.
        static Escenario Alojar()
        {
            var s = Sesion.Settings;
            var e = Tipo(Hoy);
            e.naci = SL.PutNacionalidades(new SO.Nacionalidad(0, e.cod, "Nac " + e.cod, false), s);
            e.agen = SL.PutEmpresas(new SO.Empresa(0, "Emp " + e.cod, false, false, false), s);
            e.cont = Contrato(e, e.agen, 0);
            // Creates a currency with a fresh Cod(3) on each try. The loop stops once an id above
            // zero comes back. Failures on the first nine tries are swallowed by the catch filter,
            // and the tenth failure propagates and fails the test.
            for (int k = 0; e.mone <= 0 && k < 10; k++)
                try { e.mone = SL.PutMonedas(new SO.Moneda(0, Cod(3), "Moneda", 2, 0, 2, DateTime.Today, true, true, false, false), "", 0, 0, s); }
                catch when (k < 9) { }
            // Stay A is in room cod1 from d to d+2, at 100, on the company contract, with Ana as
            // adult and Nino as child. Stay B is in room cod2 from d-1 to d+1, at 50, with no
            // contract and one adult.
            e.a = Estancia(e, 0, 0, 2, 100, e.cont, "Ana", "Nino");
            e.b = Estancia(e, 1, -1, 1, 50, 0, "Luis");
            // A negative amount is posted as a payment, so A's folio ends with 100 charged and 30
            // paid (balance 70), and B's with 10.
            Cargos(e.a, false, 100, -30);
            Cargos(e.b, false, 10);
            return e;
        }

        static int Estancia(Escenario e, int habi, int ent, int sal, double precio, int cont, params string[] huespedes)
        {
            // Only the guest named Nino is a child. Every guest of the scenario gets the same new
            // nationality, which the nationality listing relies on.
            DataTable t = Tabla("nombre,adulto,id_naci", huespedes.Select(n => new object[] { n + " " + e.cod, n != "Nino", e.naci }).ToArray());
            var c0 = new OHCheckIn { id_habi = e.habi[habi], id_uhab = e.uhab, id_ralo = e.ralo, id_mone = e.mone, id_cont = cont, fecha_ent = e.d.AddDays(ent),
                                     fecha_sal = e.d.AddDays(sal), precio = precio, referencia = e.cod };
            // The returned stay id is also the folio id that Cargos posts to and that the listings
            // report as id_face.
            return Logica.PutOHCheckIn(c0, 0, false, t, Iden);
        }

        static void Cargos(int id, bool externo, params double[] importes)
        {
            // The sign decides the side of the posting: a positive amount is a charge, a negative
            // one a payment. Only the absolute value, cast to float, is stored.
            foreach (double i in importes)
                Logica.PutOFFacturaCargos(new OFFacturaCargos(id, 1, 0, 0, 0, (float)Math.Abs(i), "", i > 0, 0, Iden.U, externo), false, Iden);
        }

        static int FolioExterno(params double[] importes)
        {
            // An external folio for a new holder, valid for one year from today. Its charges and
            // payments are posted with externo set, and its id is returned for the balance and
            // transaction listings.
            int id = Logica.PutFoliosExternos(new FolioExterno(0, 0, 0, 0, 0, 0, Unico("Titular "), DateTime.Today.AddYears(1), DateTime.Today, 1000, 0, 0, false, 0, true), Iden);
            Cargos(id, true, importes);
            return id;
        }

        [Fact]
        public void AnalisisDiario_GeneralRegimenEIngresosDeRoomingYReservas()
        {
            var e = Crear();
            // On d, A and R are the confirmed arrivals (B starts on d+1), and C is the waiting
            // list. The four persons are A's two guests plus R's use of 2 adults.
            DataTable g = Logica.GetPronosticoGeneral(e.d, e.d.AddDays(2), 0, 0, 0, Iden).Tables[0];
            DataRow d0 = Dia(g, e.d);
            Assert.Equal(new double[] { 1, 1, 1, 4, 2 }, N(d0, "reservadas", "rooming", "lista_espera", "personas", "llegadas"));
            // On d+1, R has left (C's departure is not counted), and A and B are the two rooming
            // rooms in house.
            Assert.Equal(new double[] { 0, 2, 1 }, N(Dia(g, e.d.AddDays(1)), "reservadas", "rooming", "salidas"));
            Assert.Equal(2, Num(Dia(g, e.d.AddDays(2))["salidas"]));
            // Only A and R take rooms on d, so two fewer rooms are available; C's waiting-list
            // line takes none.
            Assert.Equal(Num(d0["total"]) - 2, Num(d0["disponibles"]));
            // Summed over the range for this scenario's regime, whose row is found by its code.
            Assert.Equal(new double[] { 4, 6 }, N(Fila(Logica.GetPronosticoRegimen(e.d, e.d.AddDays(2), 1, Iden).Tables[0], "cod_ralo", e.cod), "habitaciones", "personas"));

            // Lodging at the given rate ((100 + 70) / 2, (100 + 60) / 2); charges posted today on the
            // folios, in the folio's currency (HOTETABL's, id 1) at its own rate.
            DataTable i = Logica.GetPronosticoIngresos(e.d, e.d.AddDays(1), 0, 2, Iden).Tables[0];
            // The assertion also expects precio_medio at half of alojamiento on each day of this
            // data.
            Assert.Equal(new[] { 85.0, 80 }, Nums(i, "alojamiento"));
            Assert.Equal(new[] { 42.5, 40 }, Nums(i, "precio_medio"));
            // Today's charges are read before and after the new folio, so charges posted by other
            // tests do not change the difference. Equal with precision 2 allows float rounding.
            Func<double> hoy = () => Num(Logica.GetPronosticoIngresos(DateTime.Today, DateTime.Today, 1, 0, Iden).Tables[0].Rows[0]["cargos"]);
            double antes = hoy();
            FolioExterno(40);
            Assert.Equal(antes + 40, hoy(), 2);
        }

        [Fact]
        public void PronosticoTipoHabitacion_EstadosGrupoYDetalle()
        {
            var e = Crear();
            // An availability group containing only this scenario's room type, so every row of the
            // forecast must carry that type.
            int disp = SL.PutGruposDisponibilidades(new SO.GrupoDisponibilidad(0, e.cod, 1, true), Sesion.Settings);
            SL.PutGruposDisponibilidadesTipoHabi(disp, e.thab.ToString(), Sesion.Settings);
            DataSet ds = Logica.GetPronosticoTipoHabitacion(disp, false, false, false, 0, true, true, true, true, e.d, e.d.AddDays(1), 1, Iden);
            Assert.All(ds.Tables[0].Filas(), x => Assert.Equal(e.thab, Convert.ToInt32(x["id_thab"])));
            // On d there are 3 rooms: A and R are confirmed and C is waiting, which leaves 3 - 2 =
            // 1 available. B's request starts on d+1.
            Assert.Equal(new double[] { 3, 0, 2, 1, 1 }, N(Dia(ds.Tables[0], e.d), "total", "solicitadas", "confirmadas", "lista_esp", "disponibles"));
            // On d+1, B is requested and A is confirmed, which leaves 3 - 1 - 1 = 1.
            Assert.Equal(new double[] { 1, 1, 1 }, N(Dia(ds.Tables[0], e.d.AddDays(1)), "solicitadas", "confirmadas", "disponibles"));
            Assert.Equal(1, Num(Dia(ds.Tables[1], e.d.AddDays(1))["disponibles"]));
            // Requested rooms not asked for take no rooms.
            DataRow d1 = Dia(Logica.GetPronosticoTipoHabitacion(disp, false, false, false, 0, false, true, true, true, e.d, e.d.AddDays(1), 1, Iden).Tables[0], e.d.AddDays(1));
            Assert.Equal(new double[] { 0, 2 }, N(d1, "solicitadas", "disponibles"));

            // Filter 0 gives all three lines on d: A, C and R.
            Assert.Equal(3, Logica.GetDetalleTipoHabitacion(e.thab, e.d, 0, Iden).Rows.Count);
            // Filter 3 lists the two confirmed ones, R first, then A.
            Assert.Equal(new[] { "Res " + e.cod, "Ana " + e.cod }, Textos(Logica.GetDetalleTipoHabitacion(e.thab, e.d, 3, Iden), "nombre"));
            // Filter 4 gives the waiting line, whose state is 3; filter 1 gives nothing on d,
            // because B only arrives on d+1.
            Assert.Equal("3", Logica.GetDetalleTipoHabitacion(e.thab, e.d, 4, Iden).Filas().Single()["id_estado"].ToString());
            Assert.Empty(Logica.GetDetalleTipoHabitacion(e.thab, e.d, 1, Iden).Rows);
        }

        [Fact]
        public void FrontDaily_PronosticoDesdeLaFechaDadaPorMesYPorDia()
        {
            var e = Crear();
            // Forecast from 1 January: every month is a row, and none of the scenario's nights
            // falls before that date.
            DataTable m = Logica.GetFrontDaily(1, e.d.Year, 0, 1, new DateTime(e.d.Year, 1, 1), 0, Iden);
            Assert.Equal(12, m.Rows.Count);
            // Month of d: A's two nights at 100, R's night at 70 and B's at 60 give 4 rooms and
            // 330.
            Assert.Equal(new double[] { 4, 330, 1 }, N(Fila(m, "mes", e.d.Month), "ocupadas", "ingresos", "pronostico"));
            // Before the forecast date the figures are the real ones (no stays there).
            Assert.Equal(new double[] { 2, 160 }, N(Fila(Logica.GetFrontDaily(1, e.d.Year, 0, 1, e.d.AddDays(1), 0, Iden), "mes", e.d.Month), "ocupadas", "ingresos"));
            // Mode 0 gives one row per day of the year.
            Assert.Equal(DateTime.IsLeapYear(e.d.Year) ? 366 : 365, Logica.GetFrontDaily(0, e.d.Year, 0, 1, e.d, 0, Iden).Rows.Count);
        }

        [Fact]
        public void PronosticoTarifas_CupoQueVendenReservasYRoomingYSuRelease()
        {
            var s = Sesion.Settings;
            // Ten days ahead of the hotel date, so the release of 11 days below reaches only the
            // first night.
            var e = Tipo(Hoy.AddDays(10));
            int temp = SL.PutTemporadas(new SO.Temporada(0, "Temp " + e.cod, false), s);
            int peri = SL.PutPeriodos(new SO.Periodo(0, temp, e.d, e.d.AddDays(2), 0, 0, 0), s);
            int cont = Contrato(e, 0, temp);
            // The contract sells up to 5 rooms of the use at 100 in the period d..d+2.
            SL.PutContratoPreciosDirecto(new SO.ContratoPrecioDirecto(0, cont, e.uhab), Tabla("Id,cant_hab,precio_hab", new object[] { peri, 5, 100 }), s);
            // Sold: 2 rooms confirmed d..d+2, 1 requested d+1..d+3, a rooming line d+2..d+3; not the waiting list.
            Reservar(e, cont, 0, 2, 2, 2);
            // State 1 is the requested reservation, d+1..d+3.
            Reservar(e, cont, 1, 3, 1, 1);
            // The waiting-list reservation, which must not count as sold.
            Reservar(e, cont, 0, 1, 3, 1);
            // The rooming line goes on a new rooming under the contract, so it uses the contract's
            // allotment.
            Linea(e, 2, 3, 2, 100, Rooming(e, cont));

            Func<bool, DataTable> tarifas = release => Logica.GetPronosticoTarifas(cont, e.d, e.d.AddDays(2), release, Iden).Tables[0];
            DataTable t = tarifas(false);
            // Nights sold: on d the 2 confirmed rooms; on d+1 those 2 plus the request; on d+2 the
            // request plus the rooming line.
            Assert.Equal(new double[] { 2, 3, 2 }, Nums(t, "vendidas"));
            // Available is the allotment of 5 less the rooms sold: 3, 2, 3.
            Assert.Equal(new double[] { 3, 2, 3 }, Nums(t, "disponibles"));
            Assert.All(t.Filas(), r => Assert.Equal(new object[] { 5.0, 100.0, e.cod }, V(r, "cupo", "precio_hab", "uso_hab")));
            // Released: the nights less than 11 days after the hotel date.
            SL.PutContratoRelease(new SO.ContratoRelease(0, cont, peri, 11), s);
            // d is 10 days ahead and is released to 0. d+1 (11 days) and d+2 (12 days) keep their
            // availability.
            Assert.Equal(new double[] { 0, 2, 3 }, Nums(tarifas(true), "disponibles"));

            // The room type's forecast of this contract: its units and what is left of its allotment.
            DataTable th = Logica.GetPronosticoTipoHabitacion(0, true, true, true, cont, true, true, true, true, e.d, e.d.AddDays(1), 1, Iden).Tables[0];
            // Day d then d+1, four columns each: on d, 2 confirmed rooms and 1 waiting with no
            // allotment left; on d+1, 1 requested and 2 confirmed, with 5 - 3 = 2 rooms of
            // allotment left.
            Assert.Equal(new double[] { 0, 2, 1, 0, 1, 2, 0, 2 },
                         th.Filas().Where(r => Convert.ToInt32(r["id_thab"]) == e.thab).SelectMany(r => N(r, "solicitadas", "confirmadas", "lista_esp", "cupos")));
        }

        [Fact]
        public void Composiciones_GuardarLeerEliminarYValores()
        {
            var s = Sesion.Settings;
            string titulo = Unico("Resumen ");
            // Id 0 creates a new composition, and its new id comes back.
            int id = Logica.PutEstadisticasComposiciones(new EstadisticaComposicion(0, titulo, "[OCC]", true, false, false), Iden);
            Assert.True(id > 0);
            EstadisticaComposicion c = Logica.GetEstadisticasComposiciones(id, false, Iden);
            Assert.Equal(new object[] { titulo, "[OCC]", true, false }, new object[] { c.titulo, c.report, c.cierre, c.bmulti });
            // Creating a composition writes one log sheet entry for the day, naming its title.
            Assert.Single(Logica.GetLogSheet(DateTime.Today, DateTime.Today, 1, Iden).Filas(),
                          r => r["observaciones"].ToString().Contains("Crear Estadísticas de Composiciones [" + titulo + "]"));

            c.id_clist = id; c.eliminado = true;
            // Saving with the existing id and eliminado set updates the row in place and returns
            // the same id.
            Assert.Equal(id, Logica.PutEstadisticasComposiciones(c, Iden));
            // A search without deleted rows no longer finds it, while a read by id that includes
            // deleted rows still returns it, marked as deleted.
            Assert.Empty(Logica.GetEstadisticasComposiciones(new EstadisticaComposicion { id_clist = id }, false, Iden).Rows);
            Assert.True(Logica.GetEstadisticasComposiciones(id, true, Iden).eliminado);

            // A composition over a fixed external value is worth that value on any dates.
            string desc = Unico("Valor");
            SL.PutValoresEstadisticosExternos(new SO.ValorEstadisticoExterno(0, desc, true, 12.5f, false), s);
            // The new value's id is found by its unique description, because the Put result is not
            // used here.
            int noex = (int)Fila(SL.GetValoresEstadisticosExternos(0, new SO.ValorEstadisticoExterno(), "", s), "desc_noex", desc)["id_noex"];
            SL.PutExpresiones(new SO.Expresion(0, desc, 1, noex, false, false, "", false, false, "", false, false, "", false, false, "", false, false, "", false), s);
            // The expression's id is likewise found by name in the combo listing.
            int expr = Convert.ToInt32(Fila(SL.GetExpresionesCombo(s), "nombre_expr", desc)["id_expre"]);
            string codigo = Unico("C");
            SL.PutComposiciones(new SO.Composicion(0, codigo, "Comp " + codigo, expr, 0, 0, false), s);
            // Every composition is valued over the last seven days; this test's row is picked by
            // its code.
            DataTable v = Logica.EstadisticasComposicionesWrapper(DateTime.Today.AddDays(-7), DateTime.Today, Iden).Tables[0];
            Assert.Equal(12.5, Num(Fila(v, "codigo", codigo)["valor"]));
        }

        [Fact]
        public void Estadisticas_SinPermisoNoSeGuardan()
        {
            // A session of a user without the permission. Both Puts must refuse with Rechazado,
            // and the reads below, which include deleted rows, must not find the title.
            var sin = Sesion.EntrarFront("sinpermiso", "sinpermiso");
            string titulo = Unico("Nadie ");
            Assert.Equal(Rechazado, Logica.PutEstadisticasComposiciones(new EstadisticaComposicion(0, titulo, "", false, false, false), sin));
            Assert.Equal(Rechazado, Logica.PutEstadisticasCategorias(new EstadisticaCategoria { titulo = titulo }, sin));
            Assert.DoesNotContain(titulo, Textos(Logica.GetEstadisticasComposiciones(new EstadisticaComposicion(), true, Iden), "titulo"));
            Assert.DoesNotContain(titulo, Textos(Logica.GetEstadisticasCategorias(new EstadisticaCategoria(), true, Iden), "titulo"));
        }

        [Fact]
        public void Categorias_GuardarConListasLeerYAgrupar()
        {
            var s = Sesion.Settings;
            string cod = Unico("K");
            int ralo = SL.PutRegimenesAlojamiento(new SO.RegimenAlojamiento(0, cod, "Reg " + cod, false), s);
            // The regime list holds the new regime plus a second id. Country filtering is on with
            // an empty list, and the orders give regime first and currency second.
            var e = new EstadisticaCategoria { titulo = Unico("Noches "), tipo = 3, usaralo = true, ralonot = true, sralo = ralo + ",999999999", usapais = true, spais = "",
                                               orden_ralo = 1, orden_mone = 2, cierre = true };
            int id = Logica.PutEstadisticasCategorias(e, Iden);
            EstadisticaCategoria l = Logica.GetEstadisticasCategorias(id, false, Iden);
            // sralo reads back empty. The selection lives in the category's regime list checked
            // next, not in this field.
            Assert.Equal(new object[] { e.titulo, 3, true, true, false, true, (short)1, (short)2, true, false, "" },
                         new object[] { l.titulo, l.tipo, l.usaralo, l.ralonot, l.usamone, l.usapais, l.orden_ralo, l.orden_mone, l.cierre, l.bmulti, l.sralo });
            DataTable lista = Logica.GetEstadisticasCategoriaRalo(id, Iden);
            // Only the new regime is marked as selected, and the other regimes are still listed
            // unmarked.
            Assert.Equal(new[] { ralo.ToString() }, lista.Filas().Where(r => r["seleccionado"].ToString() == "1").Select(r => r["id_ralo"].ToString()));
            Assert.True(lista.Rows.Count > 1);
            Assert.DoesNotContain("1", Textos(Logica.GetEstadisticasCategoriaPais(id, Iden), "seleccionado"));

            // The sum of ESTADIAR (which the night audit writes) by date, regime and currency.
            DataSet w = Logica.EstadisticasCategoriasWrapper(id, DateTime.Today, DateTime.Today, true, Iden);
            // The column order of the sum table is part of the contract with its readers.
            Assert.Equal(new[] { "fecha", "id_ralo", "cod_ralo", "desc_ralo", "id_mone", "cod_mone", "desc_mone", "valor" }, w.Tables[0].Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(e.titulo, w.Tables[1].Rows[0]["titulo"]);

            // Deleting the category with an empty regime list also clears its selection.
            e.id_list = id; e.eliminado = true; e.sralo = "";
            Assert.Equal(id, Logica.PutEstadisticasCategorias(e, Iden));
            Assert.Empty(Logica.GetEstadisticasCategorias(new EstadisticaCategoria { id_list = id }, false, Iden).Rows);
            Assert.DoesNotContain("1", Textos(Logica.GetEstadisticasCategoriaRalo(id, Iden), "seleccionado"));
        }

        [Fact]
        public void CargosAutomaticos_NochesDentroDelPeriodoYFiltros()
        {
            var e = Crear();
            // Random charge codes, 900000..999998, so this test's listing rows are found by them
            // alone.
            int con0 = Azar.Next(900000, 999999), cfag = Azar.Next(900000, 999999);
            // Charge periods count both end dates. The direct charge is 2 units at 12.5 from d to
            // d+1, and the agency charge is 1 unit at 10 over the same nights.
            Logica.PutRoomingCargosDirectos(new RoomingCargoDirecto(0, e.a, con0, e.d, e.d.AddDays(1), 2, 12.5f, 0, false), Iden);
            Logica.PutRoomingCargosAgencia(new RoomingCargoAgencia(0, e.a, cfag, e.d, e.d.AddDays(1), 1, 10f, 0, false), Iden);
            // From d+1, only that night falls in the period: 1 night × 2 × 12.5 = 25.
            DataRow c = Logica.GetListadoCargosAutomaticos(e.d.AddDays(1), e.d.AddDays(5), con0, 0, 0, 0, false, 0, Iden).Filas().Single();
            Assert.Equal(new double[] { 1, 25 }, N(c, "noches", "importe"));
            // From d, both nights fall in the period: 2 × 1 × 10 = 20.
            Assert.Equal(20, Num(Logica.GetListadoCargosAutomaticos(e.d, e.d.AddDays(5), 0, cfag, 0, 0, false, 0, Iden).Filas().Single()["importe"]));
            // With the seventh argument true, the listing returns nothing for this charge.
            Assert.Empty(Logica.GetListadoCargosAutomaticos(e.d, e.d.AddDays(5), con0, 0, 0, 0, true, 0, Iden).Rows);
            // From d+2 the period has ended, so there is nothing to list.
            Assert.Empty(Logica.GetListadoCargosAutomaticos(e.d.AddDays(2), e.d.AddDays(5), con0, 0, 0, 0, false, 0, Iden).Rows);
        }

        [Fact]
        public void Llegadas_ReservasYRoomingDelDiaConSusHuespedesYFiltros()
        {
            var e = Crear();
            // Arrivals on d only: B arrives on d+1 and C is on the waiting list, so neither
            // appears. Modo picks the rooming lines (2), the reservations (1) or both (0).
            var f = new LLSLlegada { fecha_ent = e.d, fecha_sal = e.d, incl_clie_no_hab = true, Modo = 2 };
            // A's row is named after its first guest and counts its 2 guests.
            Assert.Equal(new object[] { "Ana " + e.cod, e.cod, 2.0 }, V(Logica.GetLLSLlegadas(f, Iden).Tables[0].Filas().Single(), "nombre", "uso_hab", "personas"));
            f.Modo = 1;
            Assert.Equal(new object[] { "Res " + e.cod, 2.0 }, V(Logica.GetLLSLlegadas(f, Iden).Tables[0].Filas().Single(), "nombre", "personas"));
            f.Modo = 0; f.todos_nombres = true;
            // With every name listed, the reservation comes first, then both of A's guests.
            Assert.Equal(new[] { "Res", "Ana", "Luis" }.Select(n => n + " " + e.cod), Textos(Logica.GetLLSLlegadas(f, Iden).Tables[0], "nombre"));
            f.incl_clie_no_hab = false;
            // None of these arrivals has a room assigned, so with incl_clie_no_hab off there are
            // no rows.
            Assert.Empty(Logica.GetLLSLlegadas(f, Iden).Tables[0].Rows);
        }

        [Fact]
        public void SaldosDeCuentas_FoliosExternosDetalleResumenYFiltros()
        {
            // Charges of 100 and 30 and a payment of 20: 130 charged, 20 paid, balance 110.
            int id = FolioExterno(100, 30, -20);
            int num = Logica.GetFoliosExternos(id, false, Iden).num_tarj;
            // The folio number range is limited to this folio's own number; the remaining filters
            // stay fixed.
            Func<int, int, int, DataTable> saldos = (resumido, filServ, filFE) =>
                Logica.GetSaldosPick(0, filServ, 1, 0, DateTime.Today, DateTime.Today, 1, int.MaxValue, -1, -1, 0, resumido, filFE, num, num, Iden);
            Assert.Equal(new double[] { 130, 20, 110 }, N(saldos(1, 0, 1).Filas().Single(), "cargos", "abonos", "saldo"));
            // The detailed listing has one line per posting, three in all.
            Assert.Equal(3, saldos(0, 0, 1).Rows.Count);
            // Turning on the service filter, or turning off the external folio filter, drops the
            // folio.
            Assert.Empty(saldos(0, 1, 1).Rows);
            Assert.Empty(saldos(0, 0, 0).Rows);
        }

        [Fact]
        public void FoliosAbiertos_ExternosConSaldoYConfiguracion()
        {
            int id = FolioExterno(100, 30, -20);
            // The folio id range is limited to this folio. Operator 4 with 110 keeps its balance
            // of 110, and operator 1 with the same value drops it.
            var f = new LFATFiltro { Fil_id_tarj = true, vFil_id_tarj = id, vFil_id_tarj2 = id, Fil_saldo = true, Fil_saldo_op = 4, vFil_saldo = 110 };
            Assert.Equal(110, Num(Logica.GetLFAT(false, "", false, f, Iden).Tables[0].Filas().Single()["saldo"]));
            f.Fil_saldo_op = 1;
            Assert.Empty(Logica.GetLFAT(false, "", false, f, Iden).Tables[0].Rows);
            f.Fil_saldo = false;
            // A column list limits the result to those columns, in that order.
            Assert.Equal(new[] { "num_tarj", "saldo" }, Logica.GetLFAT(false, "num_tarj, saldo", false, f, Iden).Tables[0].Columns.Cast<DataColumn>().Select(c => c.ColumnName));

            // The user's configuration is the closing report's (Settings).
            var s = Sesion.Settings;
            // A closing report of the audit configuration, under a new code of at most eight
            // characters.
            int rep = SL.PutConfigAuditoria(new SO.ConfigAuditoria(0, true, "Folios abiertos", 5, false, false, true, Unico("LFA").Substring(0, 8), true, 1, 0, "", ""), s);
            SL.PutListadosFoliosAbiertos(rep, "habitacion,saldo", s);
            // The user's open-folio configuration returns the column list saved for that report.
            Assert.Equal("habitacion,saldo", Logica.GetConfigLFAUsuario(rep, Iden));
        }

        [Fact]
        public void FoliosAbiertos_DeEstanciasPorFiltrosYPorEmpresa()
        {
            var e = Alojar();
            // Only A is on the contract: 100 charged, 30 paid, balance 70 in the stay's currency.
            DataRow a = Logica.GetLFA(false, "", new LFAFiltro { Fil_id_cont = true, vFil_id_cont = e.cont }, Iden).Tables[0].Filas().Single();
            Assert.Equal(new object[] { e.cod + "1", "Ana " + e.cod, 100.0, 30.0, 70.0 }, V(a, "habitacion", "nombre", "cargos", "abonos", "saldo"));
            // The balance of all the stay's folios, in the base currency.
            var f = new LFAFiltro { Fil_id_habi = true, vFil_id_habi = e.habi[0], vFil_id_habi2 = e.habi[1], Fil_saldo = true, Fil_saldo_modo = 1, vFil_saldo = 20 };
            Assert.Equal(e.b, Convert.ToInt32(Logica.GetLFA(false, "", f, Iden).Tables[0].Filas().Single()["id_face"]));

            DataSet g = Logica.GetLFAG(false, "habitacion,saldo", new LFAGFiltro { Fil_id_agen = true, vFil_id_agen = e.agen }, Iden);
            // Grouped by company: A's single folio with its totals.
            Assert.Equal(new object[] { "Emp " + e.cod, 1.0, 100.0, 30.0, 70.0 }, V(g.Tables[0].Filas().Single(), "agencia", "folios", "cargos", "abonos", "saldo"));
            // The second table holds the requested columns, room and balance, with the balance as
            // a decimal.
            Assert.Equal(new object[] { e.cod + "1", 70m }, g.Tables[1].Filas().Single().ItemArray);
        }

        [Fact]
        public void TransaccionesDiarias_LineasDelDiaPorImporteYTotales()
        {
            // A charge of 77.7 and a payment of 11.1. The listing gives payments as negative
            // amounts.
            int id = FolioExterno(77.7, -11.1);
            string num = Logica.GetFoliosExternos(id, false, Iden).num_tarj.ToString();
            var f = new TransaccionesDiariasFiltro { Fil_id_operador = true, vFil_id_operador = Iden.U };
            // This user's transactions of the day, narrowed to this folio's lines, in listing
            // order.
            Func<double[]> mias = () => Logica.GetTransaccionesDiarias(0, DateTime.Today, DateTime.Today, f, Iden).Tables[0].Filas()
                .Where(r => r["tipo"].ToString() == "FE" && r["numero"].ToString() == num).Select(r => Num(r["importe"])).ToArray();
            Assert.Equal(new[] { 77.7, -11.1 }, mias());
            // Importe filter 1 keeps only the payment.
            f.Fil_importes = true; f.vFil_importes = 1;
            Assert.Equal(new[] { -11.1 }, mias());
            // Mode 2 groups by operator, and its second table holds the totals.
            DataSet porOperador = Logica.GetTransaccionesDiarias(2, DateTime.Today, DateTime.Today, new TransaccionesDiariasFiltro(), Iden);
            Assert.Contains("admin", Textos(porOperador.Tables[0], "operador"));
            Assert.NotEmpty(porOperador.Tables[1].Rows);
        }

        [Fact]
        public void Ocupacion_PorHabitacionHuespedNacionalidadYRegimen()
        {
            var e = Alojar();
            // The scenario's regime filter keeps only its stays and rooms.
            var f = new ListOcupFiltro { Fil_id_ralo = true, vFil_id_ralo = e.ralo };
            DataSet h = Logica.GetListOcupHabi(0, 0, 0, 1, f, 0, Iden);
            Assert.Equal(new[] { e.cod + "1", e.cod + "2" }, Textos(h.Tables[0], "habitacion"));
            // A's row joins its guests' names and shows its price of 100. The totals are 2
            // occupied rooms, 0 free, adults Ana and Luis, and child Nino.
            Assert.Equal(new object[] { "Ana " + e.cod + ", Nino " + e.cod, 1.0, 1.0, 100.0 }, V(h.Tables[0].Rows[0], "nombre", "adultos", "ninos", "precio"));
            Assert.Equal(new double[] { 2, 0, 2, 1 }, N(h.Tables[1].Rows[0], "ocupadas", "libres", "adultos", "ninos"));
            // The first argument set to 1 also lists free rooms; room cod3 has no stay, so its
            // id_face is 0.
            Assert.Equal(0, Num(Fila(Logica.GetListOcupHabi(1, 0, 0, 0, f, 0, Iden).Tables[0], "habitacion", e.cod + "3")["id_face"]));

            DataSet c = Logica.GetListOcupClie(1, 0, f, 0, Iden);
            Assert.Equal(new[] { "Ana", "Nino", "Luis" }.Select(n => n + " " + e.cod), Textos(c.Tables[0], "nombre"));
            // 3 guests in 2 rooms: 2 adults and 1 child.
            Assert.Equal(new double[] { 3, 2, 1, 2 }, N(c.Tables[1].Rows[0], "huespedes", "adultos", "ninos", "habitaciones"));

            // Every guest has the scenario's nationality, so one row covers both rooms.
            Assert.Equal(new object[] { "Nac " + e.cod, 2.0, 3.0, 2.0, 1.0 }, V(Logica.GetListOcupNac(1, 0, f, 0, Iden).Tables[0].Filas().Single(), "desc_nac", "habitaciones", "huespedes", "adultos", "ninos"));
            // By regime: in house, and arriving on the hotel date (A only).
            Assert.Equal(new object[] { e.cod, 2.0, 2.0, 1.0 }, V(Logica.GetListOcupReg(0, 1, 0, f, 0, Iden).Tables[0].Filas().Single(), "cod_ralo", "habitaciones", "adultos", "ninos"));
            Assert.Equal(new[] { 100.0 }, Nums(Logica.GetListOcupReg(1, 0, 1, f, 0, Iden).Tables[0], "precio"));
            // The stays take their rooms in the room type's forecast.
            DataRow p = Fila(Logica.GetPronosticoTipoHabitacion(0, false, false, false, 0, true, true, true, true, e.d, e.d, 1, Iden).Tables[0], "id_thab", e.thab);
            // The room type's three rooms on d: A and B occupy two, which leaves one available.
            Assert.Equal(new double[] { 3, 2, 1 }, N(p, "total", "ocupadas", "disponibles"));
        }

        [Fact]
        public void Salidas_ConSaldoEnMonedaBaseYEtiquetasDeHuespedesYDeSaldos()
        {
            var e = Alojar();
            // Departures from d to d+2, by the scenario's reference. B leaves on d+1, before A.
            var s = new LLSSalida { fecha_ent = e.d, fecha_sal = e.d.AddDays(2), referencia = e.cod };
            DataTable t = Logica.GetLLSSalidas(s, Iden).Tables[0];
            Assert.Equal(new[] { e.cod + "2", e.cod + "1" }, Textos(t, "habitacion"));
            // Persons 1 and 2 (Nino is not counted), then balances in the base currency at rate 2:
            // B's 10 becomes 20 and A's 70 becomes 140.
            Assert.Equal(new[] { 1.0, 2, 20, 140 }, Nums(t, "personas").Concat(Nums(t, "saldo")));
            s.id_cont = e.cont;
            Assert.Equal(e.a, Convert.ToInt32(Logica.GetLLSSalidas(s, Iden).Tables[0].Filas().Single()["id_face"]));
            // Guest labels for departures from d+1 to d+2, narrowed to this scenario's names:
            // Luis, then A's guests.
            Assert.Equal(new[] { "Luis", "Ana", "Nino" }.Select(n => n + " " + e.cod),
                         Textos(Logica.GetLLSSalidasEtiq(e.d.AddDays(1), e.d.AddDays(2), Iden), "nombre").Where(n => n.EndsWith(e.cod)));

            // Balance labels from a minimum, or of direct rates only (A's company is not direct).
            Func<float, int, string[]> etiquetas = (min, directas) => Logica.GetSaldosPickEtiquetas(min, directas, 1, Iden).Filas()
                .Where(r => r["habitacion"].ToString().StartsWith(e.cod)).Select(r => r["habitacion"] + " " + Num(r["saldo"])).ToArray();
            // Only A's 140 reaches a minimum of 100. With directas set to 1 and a minimum of 15,
            // only B, which has no contract, remains.
            Assert.Equal(new[] { e.cod + "1 140" }, etiquetas(100, 0));
            Assert.Equal(new[] { e.cod + "2 20" }, etiquetas(15, 1));
        }

        [Fact]
        public void Explotacion_NochesPersonasLlegadasEIngresosPorContrato()
        {
            // From the hotel date: B's last night and A's two; only A arrives. Income in the base
            // currency (the stays' at rate 2).
            var e = Alojar();
            // Nights d and d+1, limited to the scenario's room type. The rows are grouped by
            // contract code, and B without a contract has an empty code.
            DataSet x = Logica.GetEstadisticasExplotacion(e.d, e.d.AddDays(1), 2, 0, 0, new ESEXFiltro { Fil_id_thab = true, vFil_id_thab = e.thab }, Iden);
            Assert.Equal(new[] { "", e.cod }, Textos(x.Tables[0], "codigo"));
            // Per row (B, then A): nights 1 and 2; persons 1 and 2 × 2 = 4; arrivals 0 and 1;
            // income 50 × 2 = 100 and 100 × 2 × 2 = 400; average 100 and 200 per night; and each
            // row's share of the 3 nights, 33.33 and 66.67.
            Assert.Equal(new double[] { 1, 2, 1, 4, 0, 1, 100, 400, 100, 200, 33.33, 66.67 },
                         new[] { "noches", "personas", "llegadas", "ingresos", "precio_medio", "porc" }.SelectMany(k => Nums(x.Tables[0], k)));
            // Totals: 3 nights, 5 persons, 1 arrival, 500 of income, and 500 / 3 = 166.67 per
            // night.
            Assert.Equal(new double[] { 3, 5, 1, 500, 166.67 }, N(x.Tables[1].Rows[0], "noches", "personas", "llegadas", "ingresos", "precio_medio"));
        }

        [Fact]
        public void HistoricoMensajes_DeLasEstanciasConSusOperadoresYLasAnuladas()
        {
            var e = Alojar();
            Logica.PutMensajes(new Mensaje(0, e.a, "Recepcion", "Llamar " + e.cod, "Ana", new DateTime(2030, 3, 5, 17, 4, 9), false), Iden);
            // The second message on A is cancelled right away by saving it again under its id with
            // the cancelled flag.
            int m = Logica.PutMensajes(new Mensaje(0, e.a, "Bar", "Cuenta " + e.cod, "", new DateTime(2030, 3, 6), false), Iden);
            Logica.PutMensajes(new Mensaje(m, e.a, "", "", "", DateTime.Now, true), Iden);
            Logica.PutMensajes(new Mensaje(0, e.b, "Bar", "Taxi " + e.cod, "", new DateTime(2030, 3, 7), false), Iden);

            // For A's stay, excluding cancelled messages, only the first one remains, with its
            // room, guest and operator.
            DataRow a = Logica.GetHistoricoMensajes(e.a, false, false, new MensajeFiltro(), Iden).Tables[0].Filas().Single();
            Assert.Equal(new object[] { e.cod + "1", "Ana " + e.cod, "Llamar " + e.cod, "admin" }, V(a, "habitacion", "huesped", "texto", "operador"));
            var f = new MensajeFiltro { Fil_texto = true, vFil_texto = e.cod };
            // All stays' messages containing the scenario's code, with cancelled ones included.
            // The argument switches to historic messages.
            Func<bool, DataTable> todos = historicos => Logica.GetHistoricoMensajes(0, historicos, true, f, Iden).Tables[0];
            // The messages are ordered by their dates, newest first, and the cancelled one shows
            // the operator who cancelled it.
            Assert.Equal(new[] { "Taxi", "Cuenta", "Llamar" }.Select(t => t + " " + e.cod), Textos(todos(false), "texto"));
            Assert.Equal("admin", Fila(todos(false), "id_mens", m)["operador_eli"]);
            // A cancelled stay's messages are historic only.
            Logica.PutOHCheckIn(new OHCheckIn { id_face = e.b }, 1, true, null, Iden);
            Assert.Equal(new[] { "Cuenta", "Llamar" }.Select(t => t + " " + e.cod), Textos(todos(false), "texto"));
            // Three messages are still found with historic set.
            Assert.Equal(3, todos(true).Rows.Count);
        }
    }
}
