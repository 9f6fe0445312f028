/*
 * Exercises the Front's check-in and in-house operations. Catalogs, contracts and currencies are
 * created through the Settings Logica (SL), while reservations, roomings, groups, stays and folios
 * go through the Front Logica. The results are read back through Get methods, HTMLSelects and
 * Hiddens markup, reports and Print. Helpers build a fresh room, a three-night stay at 80, a guest
 * table, a one-line reservation, a rooming list and a billed service price, and each test chains
 * them so it works on rooms of its own. Writes that are refused return negative codes: -1 when the
 * target room is occupied and -2 when it is blocked.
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
    /// Check-in and the hotel operation, as the pages call them. Data comes from the other areas'
    /// Put methods (catalogs and contracts through the Settings side, reservations and groups the Front's).
    /// </summary>
    public class CheckInTests
    {
        /// <summary>
        /// Front-side identity used by every Front call in these tests; it is read from
        /// Sesion.Front on each access.
        /// </summary>
        static Identidad F { get { return Sesion.Front; } }

        /// <summary>
        /// Ids of a room, its type and its use, and the room's number, as filled in by NuevaHab.
        /// </summary>
        class Hab { public int id_habi, id_thab, id_uhab; public string numero; }

        /// <summary>
        /// Creates a room type only when id_thab is 0, then always a new use (2 and 1) and a room
        /// numbered Cod(8) on the given floor. Passing an existing type puts several rooms under
        /// one type. The availability tests need this so that filtering by that type returns
        /// exactly their rooms, for example the four rows checked there.
        /// </summary>
        static Hab NuevaHab(int id_thab = 0, string piso = "")
        {
            SO.Identidad s = Sesion.Settings;
            Hab h = new Hab { id_thab = id_thab, numero = Cod(8) };
            if (h.id_thab == 0)
                h.id_thab = SL.PutTipoHabitaciones(new SO.TipoHabitacion(0, 0, Cod(8), "Tipo", 2, 1, false, 5), s);
            h.id_uhab = SL.PutUsoHabitaciones(new SO.UsoHabitacion(0, h.id_thab, Cod(8), "Doble", 2, 1, false), s);
            h.id_habi = SL.PutHabitaciones(new SO.Habitacion(0, h.id_thab, h.numero, true, piso, false, 0), new SO.Habitacion(), s);
            return h;
        }

        /// <summary>
        /// A new stay in room h from Hoy to Hoy+3 (three nights) at 80; the guest and folio tests
        /// read back that price and that departure date.
        /// </summary>
        static OHCheckIn Estancia(Hab h)
        {
            return new OHCheckIn { id_habi = h.id_habi, id_uhab = h.id_uhab, fecha_ent = Hoy, fecha_sal = Hoy.AddDays(3), precio = 80 };
        }

        /// <summary>
        /// Every column is a string column. Each guest row gets id_facn "0" and adulto "True".
        /// </summary>
        static DataTable Huespedes(params string[] nombres)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("id_facn"); dt.Columns.Add("nombre"); dt.Columns.Add("adulto");
            foreach (string n in nombres) dt.Rows.Add("0", n, "True");
            return dt;
        }

        static int CheckIn(Hab h, string nombre, OHCheckIn e = null)
        {
            // Mode 0 and false are used for new stays; tests use mode 1 to edit and true to
            // cancel. Returns the stay id, or -1 or -2 when the room cannot be used.
            return Logica.PutOHCheckIn(e ?? Estancia(h), 0, false, Huespedes(nombre), F);
        }

        // A reservation with one room line (room h assigned, at 95), saved as the reservation page does.
        static int Reserva(Hab h, short estado, DateTime ent, string nombre, out int nro)
        {
            // Returns the new reservation id; the series of flags is passed the same way for every
            // reservation these tests make.
            int id = Logica.PutReservas(new Reserva { id_estado = estado, fecha_ent = ent, fecha_sal = ent.AddDays(2), fecha_reserv = DateTime.Now, nombre = nombre },
                                        "", null, true, true, true, true, true, false, F);
            // The room line carries price 95; check-in from the reservation later takes that
            // price.
            Logica.PutReservaDetalle(new ReservaDetalle(0, (short)h.id_uhab, id, 0, 1, 95, h.id_habi, false), true, F);
            // nro_reserva is assigned on save, so it is read back; it appears in texts such as "RE
            // nro".
            nro = Logica.GetReservas(id, false, F).nro_reserva;
            return id;
        }

        // A rooming list (of group id_grup) with one line per room, each with its guest; returns the lines.
        static int[] Rooming(int id_grup, int estado, DateTime ent, Hab[] habs, string[] huespedes)
        {
            DataTable det = new DataTable();
            // Columns are added untyped, so each row holds whatever values the loop below passes.
            foreach (string c in new[] { "fecha_ent", "fecha_sal", "id_uhab", "id_habi", "precio", "id_estado" }) det.Columns.Add(c);
            // One line per room, two nights from ent at 70, all with the same estado.
            foreach (Hab h in habs) det.Rows.Add(ent, ent.AddDays(2), h.id_uhab, h.id_habi, 70, estado);
            // Returns the rooming id that the lines are then looked up under.
            int room = Logica.PutRooming(new Rooming(0, 0, id_grup, 0, 0, Cod(8), 0, Hoy, 0, 0, 0, false, false), det, true, true, false, F);
            int[] lineas = new int[habs.Length];
            for (int i = 0; i < habs.Length; i++)
            {
                // The line id is found by room, so each room may appear only once in habs.
                lineas[i] = int.Parse(Fila(Logica.GetRoomingDetalle(room, F), "id_habi", habs[i].id_habi)["id_rool"].ToString());
                // One guest per line, taken from huespedes at the same index; the array must be at
                // least as long as habs.
                Logica.PutRoomingHuespedes(new RoomingHuesped(0, lineas[i], huespedes[i], true, 0, 0, false), F);
            }
            return lineas;
        }

        static int Servicio()
        {
            SO.Identidad s = Sesion.Settings;
            // Currency codes must not clash with any existing one, so the full list is read once
            // and codes are drawn until one is free.
            DataTable monedas = SL.GetMonedas(0, new SO.Moneda { eliminado = true }, "", s);
            string cod;
            do cod = Cod(3); while (Fila(monedas, "cod_mone", cod) != null);
            int mone = SL.PutMonedas(new SO.Moneda(0, cod, "Moneda " + cod, 1f, 0f, 2, DateTime.Now, true, true, false, false), "", 0, 0, s);
            int con0 = SL.PutServFact(new SO.ServFact(0, 0, Cod(10), "Desayuno", true, false), s);
            // Returns the id of a price of 10 for the "Desayuno" service in a new rate-1 currency;
            // the folio tests use it as pre0.
            return SL.PutServFactMoneda(new SO.ServFactMoneda(0, mone, con0, 10, false), s);
        }

        [Fact]
        public void CheckIn_DirectoGuardaEstanciaHuespedYFolioYSeVeEnLaCasa()
        {
            Hab h = NuevaHab();
            string nombre = "Ana " + Cod(6);
            OHCheckIn e = Estancia(h);
            // vip is set so the filter check below can exclude this stay; origin 4 is the one
            // Hiddens.Origenes labels "Internet".
            e.vip = true;
            e.id_origen = 4;
            int id = CheckIn(h, nombre, e);

            // Mode 1 reads an active stay; the guest's name becomes lider.
            OHCheckIn c = Logica.GetOHCheckIn(id, 1, F);
            Assert.Equal(80, c.precio);
            Assert.True(c.vip);
            Assert.Equal(nombre, c.lider);
            Assert.Equal("admin", c.operador);
            // A direct check-in has no origin reference; one made from a reservation gets "RE
            // nro".
            Assert.Equal("", c.origen_reg);
            // Check-in creates the first folio with orden_fact 1.
            Assert.Equal("1", Logica.GetOHFacturas(id, false, F).Rows[0]["orden_fact"].ToString());
            Assert.Equal(1, Logica.GetOHHuespedes(id, 1, F).Rows.Count);
            c.observaciones = "Editada";
            // Editing with mode 1 and null guests returns the same id and keeps the guests.
            Assert.Equal(id, Logica.PutOHCheckIn(c, 1, false, null, F));
            Assert.Equal("Editada", Logica.GetOHCheckIn(id, 1, F).observaciones);

            OHCheckInFiltro fil = new OHCheckInFiltro { Fil_nombre = true, vFil_nombre = nombre };
            Assert.NotNull(Fila(Logica.GetOHCheckInFiltro(fil, F), "id_face", id));
            // Fil_vip switches on the vip filter while vFil_vip stays false, so this vip stay
            // drops out of the result.
            fil.Fil_vip = true;
            Assert.Null(Fila(Logica.GetOHCheckInFiltro(fil, F), "id_face", id));

            // Mode 1 lists occupied rooms as "number - guest"; mode 2 does not include this room.
            Assert.Contains(h.numero + " - " + nombre, HTMLSelects.OHHabitacionesCombo(1, "", 0, 100, F));
            Assert.DoesNotContain(h.numero, HTMLSelects.OHHabitacionesCombo(2, "", 0, 100, F));
            // The hidden field maps the room id to the id of the stay in it.
            Assert.Contains("id=\"HID_habi1_habi_val" + h.id_habi + "\" value=\"" + id + "\"", Hiddens.OHHabitaciones(1, F));
            Assert.Contains(">Internet <", HTMLSelects.OHOrigenesFilCombo("", 0, 100, F));
            // The creation of the check-in is logged today with the room number in brackets.
            Assert.Contains(Logica.GetLogSheet(DateTime.Today, DateTime.Today, 1, F).Rows.Cast<DataRow>(),
                            r => r["observaciones"].ToString().StartsWith("Crear Check-In Habitación [" + h.numero + "]"));
        }

        [Fact]
        public void CheckIn_HabitacionOcupadaOBloqueadaSeRechazaYAnularLaLibera()
        {
            Hab h = NuevaHab();
            int id = CheckIn(h, "Uno");
            // A second stay in an occupied room is refused with -1.
            Assert.Equal(-1, CheckIn(h, "Dos"));

            // Mode 1 with true cancels the stay and returns its id.
            Assert.Equal(id, Logica.PutOHCheckIn(new OHCheckIn { id_face = id }, 1, true, null, F));
            // A cancelled stay cannot be read in mode 1 but can in mode 0, and the room accepts a
            // new check-in.
            Assert.ThrowsAny<Exception>(() => Logica.GetOHCheckIn(id, 1, F));
            Assert.Equal(h.id_habi, Logica.GetOHCheckIn(id, 0, F).id_habi);
            Assert.True(CheckIn(h, "Dos") > 0);

            Hab b = NuevaHab();
            // A block on Hoy+2 only falls inside the stay Hoy..Hoy+3, so check-in is refused with
            // -2.
            Assert.True(Logica.PutBloqueoHabitaciones(new BloqueoHabitacion(0, b.id_habi, Hoy.AddDays(2), Hoy.AddDays(2), "", false), F) > 0);
            Assert.Equal(-2, CheckIn(b, "Tres"));
        }

        [Fact]
        public void CheckIn_DesdeReservaLaCumpleYAlAnularVuelveAEsperar()
        {
            Hab h = NuevaHab();
            string nombre = "Res " + Cod(6);
            // A reservation in estado 2 arriving today, whose one room line is room h at 95.
            int nro, id_rese = Reserva(h, 2, Hoy, nombre, out nro);
            OHCheckInFiltroResRL fil = new OHCheckInFiltroResRL { Fil_Nombre = true, vFil_Nombre = nombre };
            Assert.NotNull(Fila(Logica.GetOHCheckInReservasRL(true, fil, true, false, F), "id", id_rese));
            // The same search with the last argument true does not return this reservation.
            Assert.Null(Fila(Logica.GetOHCheckInReservasRL(true, fil, true, true, F), "id", id_rese));

            // OHBeginCheckIn gives the room line still to check in, with the room, dates and price
            // to copy into the stay.
            DataRow b = Logica.OHBeginCheckIn(true, id_rese, F).Rows[0];
            Assert.Equal("1", b["pendientes"].ToString());
            OHCheckIn e = new OHCheckIn { id_rese = id_rese, id_habi = int.Parse(b["id_habi"].ToString()), id_uhab = int.Parse(b["id_uhab"].ToString()),
                                          fecha_ent = DateTime.Parse(b["fecha_ent"].ToString()), fecha_sal = DateTime.Parse(b["fecha_sal"].ToString()),
                                          precio = double.Parse(b["precio"].ToString()) };
            int id = CheckIn(h, nombre, e);
            OHCheckIn c = Logica.GetOHCheckIn(id, 1, F);
            Assert.Equal(nro, c.nro_reserva);
            Assert.Equal("RE " + nro, c.origen_reg);
            // Price 95 comes from the reservation line, not the helper's 80; origen_reg becomes
            // "RE " plus the reservation number.
            Assert.Equal(95, c.precio);
            // With the third argument false, the reservation is no longer listed once its room is
            // in house.
            Assert.Null(Fila(Logica.GetOHCheckInReservasRL(true, fil, false, false, F), "id", id_rese));

            Logica.PutOHCheckIn(new OHCheckIn { id_face = id }, 1, true, null, F);
            // Cancelling the stay makes the reservation pending again.
            Assert.NotNull(Fila(Logica.GetOHCheckInReservasRL(true, fil, true, false, F), "id", id_rese));
        }

        [Fact]
        public void CheckIn_BloqueDeUnGrupoDesdeRoomingEInmediato()
        {
            Hab h1 = NuevaHab(), h2 = NuevaHab();
            int grup = Logica.PutGrupos(new Grupo(0, "Grupo " + Cod(6), false), F);
            string g1 = "Gue " + Cod(6), g2 = "Gue " + Cod(6);
            // A rooming list for the group, with rooms h1 and h2, estado 2, from today, and one
            // guest per line.
            int[] l = Rooming(grup, 2, Hoy, new[] { h1, h2 }, new[] { g1, g2 });
            int l1 = l[0], l2 = l[1];
            Assert.Equal(2, Logica.GetOHGrupCheckIns(grup, F).Rows.Count);
            // OHResRLFilCombos with 7 and false lists the rooming guests by name.
            Assert.Contains(">" + g2 + " <", HTMLSelects.OHResRLFilCombos(7, false, F));
            // Filtering by guest g2 and by the group leaves only line l2.
            DataTable pend = Logica.GetOHCheckInReservasRL(false, new OHCheckInFiltroResRL { Fil_Nombre = true, vFil_Nombre = g2, Fil_Grupo = true, vFil_Grupo = grup }, false, false, F);
            Assert.Equal(l2.ToString(), pend.Rows.Cast<DataRow>().Single()["id"].ToString());

            // With false, OHBeginCheckIn works on a rooming line. It gives the guest, the rooming
            // id and the rooming number the stay needs.
            DataRow b = Logica.OHBeginCheckIn(false, l1, F).Rows[0];
            Assert.Equal(g1, b["nombre"].ToString());
            int room = int.Parse(b["id_room"].ToString()), nro = int.Parse(b["nro_rooming"].ToString());
            // Rooming guests are shown as "name (RL nro)".
            Assert.Contains(g1 + " (RL " + nro + ")", HTMLSelects.OHRoomingHuespedesComboOptions(F));
            // Setting id_room and id_grup ties the stay to the rooming and group.
            OHCheckIn e = new OHCheckIn { id_room = room, id_grup = grup, id_habi = h1.id_habi, id_uhab = h1.id_uhab, fecha_ent = Hoy, fecha_sal = Hoy.AddDays(2), precio = 70 };
            int id = CheckIn(h1, g1, e);

            // For the listed lines, l1 now carries its stay id, while l2 reports ok "0".
            DataTable r = Logica.GetOHCheckInRLInme(l1.ToString(), l2.ToString(), F);
            Assert.Equal(id.ToString(), Fila(r, "id_rool", l1)["id_face"].ToString());
            Assert.Equal("0", Fila(r, "id_rool", l2)["ok"].ToString());
            // The checked-in line leaves the group's pending list; the group now appears among
            // groups with rooms.
            Assert.Null(Fila(Logica.GetOHGrupCheckIns(grup, F), "id_rool", l1));
            Assert.Equal(nro, Logica.GetOHCheckIn(id, 1, F).nro_rooming);
            Assert.NotNull(Fila(Logica.GetOHGruposHabiCombo(F), "id_grup", grup));
        }

        [Fact]
        public void Huespedes_SeAgreganEditanYBorranYSusTarjetasDeRegistro()
        {
            Hab h = NuevaHab();
            int id = CheckIn(h, "Primero");
            // Mode 0 adds a guest and returns its id; mode 1 with that id edits the same guest.
            int facn = Logica.PutOHHuespedes(new OHHuesped { id_face = id, nombre = "Nino", adulto = false }, 0, F);
            Assert.Equal(facn, Logica.PutOHHuespedes(new OHHuesped { id_facn = facn, id_face = id, nombre = "Nina", dni_cif = "X1" }, 1, F));
            int primero = int.Parse(Fila(Logica.GetOHHuespedes(id, 1, F), "nombre", "Primero")["id_facn"].ToString());
            // A guest is deleted by saving it with eliminado true.
            Logica.PutOHHuespedes(new OHHuesped { id_facn = primero, id_face = id, eliminado = true }, 1, F);

            DataTable vivos = Logica.GetOHHuespedes(id, 1, F);
            // Mode 1 lists only guests not deleted, here the edited "Nina". Its departure date is
            // the stay's Hoy+3.
            Assert.Single(vivos.Rows);
            Assert.Equal(Hoy.AddDays(3), DateTime.Parse(vivos.Rows[0]["fecha_sal"].ToString()));
            // Mode 0 also lists the deleted guest, so two rows.
            Assert.Equal(2, Logica.GetOHHuespedes(id, 0, F).Rows.Count);

            // Mode 1 takes a string of stay ids; table 0 has the room and table 1 the company
            // data. Mode 0 works from a single guest id instead.
            DataSet t = Logica.RepTarjetasRegistro(1, id.ToString(), 0, F);
            Assert.Equal(h.numero, t.Tables[0].Rows[0]["habitacion"].ToString());
            Assert.Equal("Hotel Seven", t.Tables[1].Rows[0]["NombreEmpresa"].ToString());
            Assert.Equal("X1", Logica.RepTarjetasRegistro(0, "", facn, F).Tables[0].Rows[0]["dni_cif"].ToString());
        }

        [Fact]
        public void Adosadas_SeVenDesdeLaPrincipalYEnSusCombos()
        {
            Hab h1 = NuevaHab(), h2 = NuevaHab();
            int id1 = CheckIn(h1, "Padre");
            OHCheckIn e = Estancia(h2);
            // adosada_a links stay 2 to stay 1.
            e.adosada_a = id1;
            int id2 = CheckIn(h2, "Hijo", e);

            Assert.Equal(h2.numero, Fila(Logica.GetOHAdosadas(id1, F), "id_face", id2)["habitacion"].ToString());
            // The combo for stay 2 offers the main stay's room and not its own.
            string combo = HTMLSelects.OHAdosadaCombo(id2, "", 0, 100, F);
            Assert.Contains(h1.numero, combo);
            Assert.DoesNotContain(h2.numero, combo);
            Assert.Contains(h1.numero, HTMLSelects.OHAdosadasFilCombo("", 0, 100, F));
            DataTable fil = Logica.GetOHCheckInFiltro(new OHCheckInFiltro { Fil_adosada_a = true, vFil_adosada_a = id1 }, F);
            // Filtering by adosada_a id1 returns only the attached stay.
            Assert.Single(fil.Rows);
        }

        [Fact]
        public void Operacion_CombosOcultosYPreciosConImpuestosDeLaTarifa()
        {
            Hab h = NuevaHab();
            string cod = Cod(8);
            SO.Identidad s = Sesion.Settings;
            int agen = SL.PutEmpresas(new SO.Empresa(0, "Agencia " + cod, false, false, false), s);
            int temp = SL.PutTemporadas(new SO.Temporada(0, "Temporada " + cod, false), s);
            // The period runs from Hoy-5 to Hoy+1, and the prices table gives it 1 room at 100 for
            // this room's use.
            int peri = SL.PutPeriodos(new SO.Periodo(0, temp, Hoy.AddDays(-5), Hoy.AddDays(1), 0, 0, 0), s);
            int cont = SL.PutContratos(new SO.Contrato(0, cod, "Contrato " + cod, 4, agen, 0, 0, temp, 3, 0, false, 0, 0, 0, 0, 0, "", false, 0, false), s);
            DataTable precios = new DataTable();
            foreach (string c in new[] { "Id", "cant_hab", "precio_hab" }) precios.Columns.Add(c);
            precios.Rows.Add(peri, 1, 100);
            SL.PutContratoPreciosDirecto(new SO.ContratoPrecioDirecto(0, cont, (short)h.id_uhab), precios, s);
            // A 15% tax linked to the contract.
            int impu = SL.PutImpuestos(new SO.Impuesto(0, "IVA " + cod, 15f, false, false, 1, false), s);
            SL.PutContratoImpuestos(new SO.ContratoImpuesto(cont, impu, false), s);
            int con1 = SL.PutConcProd(new SO.ConProd(0, "Prod " + cod, false, true, 0), s);

            Assert.Contains("id=\"HID_EmprXTari_" + cont + "\" value=\"Agencia " + cod + "\"", Hiddens.EmpresasXTarifa(cont, F));
            Assert.Contains("id=\"HID_UhabXThab_" + h.id_uhab + "\" value=\"" + h.id_thab + "\"", Hiddens.UsosHabXTipoHab(F));
            Assert.Contains("id=\"HID_Desc_Origen4\" value=\"Internet\"", Hiddens.Origenes(F));
            Assert.Contains("value=\"" + h.id_uhab + "\"", HTMLSelects.OHUsosHabXHabCombo(h.id_habi, "", 0, 100, F));
            Assert.Equal(h.id_habi, Logica.GetOHIdHabiXHabitacion(h.numero, F));
            Assert.Contains(">Prod " + cod + " <", HTMLSelects.ConcProdCombo("", 0, F));
            // The selected id is marked SELECTED in place of the second space.
            Assert.Contains("value=\"" + con1 + "\" SELECTED > - Prod " + cod + " <", HTMLSelects.ConcProdComboReverse("", con1, F));

            // With stay id 0, the contract price plus tax is used: 100 × 1.15 = 115.
            Assert.Equal(115f, Logica.GetOHPrecioImpuestos(0, cont, h.id_uhab, F), 2);
            OHCheckIn e = Estancia(h);
            e.id_cont = cont;
            int id = CheckIn(h, "Tarifa", e);
            // The agency contract gives the stay FacturaAgencia 1.
            Assert.Equal(1, Logica.GetOHCheckIn(id, 1, F).FacturaAgencia);
            // With a stay id, the stay's own price is used: 80 × 1.15 = 92.
            Assert.Equal(92f, Logica.GetOHPrecioImpuestos(id, cont, 0, F), 2);
            // One row per night of the three-night stay; the second row carries the contract's
            // 100.
            DataTable p = Logica.GetOHPrecios(id, 0, Hoy.AddDays(3), cont, F);
            Assert.Equal(3, p.Rows.Count);
            Assert.Equal(100m, decimal.Parse(p.Rows[1]["precio"].ToString()));
        }

        [Fact]
        public void CambioHabitacion_MueveLaEstanciaYSaleEnElReporteDeIntercambios()
        {
            Hab h1 = NuevaHab(), h2 = NuevaHab(), h3 = NuevaHab();
            int id = CheckIn(h1, "Cambia");
            CheckIn(h3, "Ocupa");
            // Moving to a room that has a stay is refused with -1; a free room returns 1.
            Assert.Equal(-1, Logica.PutOHCambioHabitacion(id, h3.id_habi, h3.id_uhab, 90, "No", F));
            Assert.Equal(1, Logica.PutOHCambioHabitacion(id, h2.id_habi, h2.id_uhab, 90, "Ruido", F));

            OHCheckIn c = Logica.GetOHCheckIn(id, 1, F);
            // The stay moves to h2 and takes the new price of 90.
            Assert.Equal(h2.id_habi, c.id_habi);
            Assert.Equal(90, c.precio);
            // The change shows in RepCheckInter with its destination room and motive when the
            // boolean is true, and not when it is false.
            DataSet rep = Logica.RepCheckInter(0, true, F);
            DataRow r = Fila(rep.Tables[0], "id_face", id);
            Assert.Equal(h2.numero, r["habitacion_des"].ToString());
            Assert.Equal("Ruido", r["motivo"].ToString());
            Assert.Null(Fila(Logica.RepCheckInter(0, false, F).Tables[0], "id_face", id));
        }

        [Fact]
        public void Folios_CargosAutomaticosYRedireccionDeCargos()
        {
            Hab h = NuevaHab();
            int id = CheckIn(h, "Folios");
            int pre0 = Servicio();
            // The check-in's only folio is the one with orden 1.
            int fact1 = int.Parse(Logica.GetOHFacturas(id, false, F).Rows[0]["id_fact"].ToString());

            // Asking for folio 2 creates it, so the stay now has two folios.
            int linc = Logica.PutOHCargosAutomaticos(new OHCargoAutomatico(0, 0, 0, Hoy, Hoy.AddDays(2), 2, pre0, 10, false), 2, id, false, 0, F);
            DataTable folios = Logica.GetOHFacturas(id, false, F);
            Assert.Equal(2, folios.Rows.Count);
            int fact2 = int.Parse(Fila(folios, "orden_fact", 2)["id_fact"].ToString());
            // The charge's amount reads 20, from the 2 and the 10 given to it.
            Assert.Equal(20m, decimal.Parse(Fila(Logica.GetOHCargosAutomaticos(0, fact2, F), "id_linc", linc)["importe"].ToString()));
            // Mode 1 finds the charge when asked about folio 1; mode 0 finds it only on folio 2,
            // where it was placed.
            Assert.NotNull(Fila(Logica.GetOHCargosAutomaticos(1, fact1, F), "id_linc", linc));
            Assert.Null(Fila(Logica.GetOHCargosAutomaticos(0, fact1, F), "id_linc", linc));
            // Saving with the last flag true removes the charge from folio 2.
            Logica.PutOHCargosAutomaticos(new OHCargoAutomatico(linc, linc, fact2, Hoy, Hoy, 1, pre0, 10, true), 2, id, false, 0, F);
            Assert.Equal(0, Logica.GetOHCargosAutomaticos(0, fact2, F).Rows.Count);

            int redi = Logica.PutOHRedirCargos(new OHRedirCargo(id, pre0, fact2, false), F);
            Assert.Equal("2", Fila(Logica.GetOHRedirCargos(id, F), "id_redi", redi)["orden_fact"].ToString());
            // A second redirection of the same service for the stay reuses the same id and moves
            // it to folio 1.
            Assert.Equal(redi, Logica.PutOHRedirCargos(new OHRedirCargo(id, pre0, fact1, false), F));
            Assert.Equal("1", Logica.GetOHRedirCargos(id, F).Rows[0]["orden_fact"].ToString());
            // Both folios of the stay are offered in the grid combo.
            Assert.Equal(2, HTMLSelects.OHFacturasComboJQGrid(id, "", 0, 100, F).Rows.Count);
            // Saving with true deletes the redirection.
            Logica.PutOHRedirCargos(new OHRedirCargo(id, pre0, fact1, true), F);
            Assert.Equal(0, Logica.GetOHRedirCargos(id, F).Rows.Count);
        }

        [Fact]
        public void Facturas_SeAgreganConSuPerfilSeBorranYElFolioExternoTomaPerfil()
        {
            Hab h = NuevaHab();
            int id = CheckIn(h, "Factura");
            DateTime f = new DateTime(2030, 1, 1);
            // A profile whose name, "Perfil "+id, is what the new folio must show.
            int cardex = Logica.PutPerfiles(new Perfil(0, false, 0, 0, 0, Cod(8), "", f, 0, false, "", false, "", "", "", "", "", "", 0, 0, "", "", "", "", "", "", "",
                                                      "Perfil " + id, "", "", false, true, f, "", f, false), F);
            // The new folio is second after the check-in's, shows the profile name and gets a
            // positive nro_cheque.
            int fact = Logica.PutOHFacturas(new OHFactura(0, 0, cardex, id, 0, 0, 1, "E01", 0, true, false), F);
            DataRow r = Fila(Logica.GetOHFacturas(id, false, F), "id_fact", fact);
            Assert.Equal("2", r["orden_fact"].ToString());
            Assert.Equal("Perfil " + id, r["perfil"].ToString());
            Assert.True(int.Parse(r["nro_cheque"].ToString()) > 0);

            // Saving with the last flag true deletes the folio and returns its id.
            Assert.Equal(fact, Logica.PutOHFacturas(new OHFactura(fact, 0, cardex, id, 0, 2, 1, "E01", 0, true, true), F));
            Assert.Null(Fila(Logica.GetOHFacturas(id, false, F), "id_fact", fact));

            int tarj = Logica.PutFoliosExternos(new FolioExterno(0, 0, 0, 0, 0, 0, "Externo " + id, Hoy.AddYears(1), Hoy, 1000, 0, 0, false, 0, true), F);
            // PutFEPerfil returns 1 and stores the profile on the external folio, checked directly
            // in HOTETARJ.
            Assert.Equal(1, Logica.PutFEPerfil(tarj, cardex, F));
            Assert.Equal(cardex.ToString(), Logica.GetInfo("SELECT id_cardex FROM HOTETARJ WHERE id_tarj = " + tarj, F).Rows[0][0].ToString());
        }

        [Fact]
        public void NoShows_ReservasYRoomingsQueNoLlegaron()
        {
            Hab h = NuevaHab();
            // Three reservations on one room: estado 2 from yesterday, estado 8 from yesterday and
            // estado 2 from today.
            int nro, tarde = Reserva(h, 2, Hoy.AddDays(-1), "Tarde", out nro);
            int marcada = Reserva(h, 8, Hoy.AddDays(-1), "Marcada", out nro);
            int hoy = Reserva(h, 2, Hoy, "Hoy", out nro);
            // A rooming line without a group (0), estado 8, from yesterday.
            int linea = Rooming(0, 8, Hoy.AddDays(-1), new[] { h }, new[] { "Linea" })[0];

            // For the range Hoy-2..Hoy, both of yesterday's reservations are listed and today's is
            // not; rooming lines come in table 1.
            DataSet ds = Logica.RepNoShows(Hoy.AddDays(-2), Hoy, F);
            Assert.NotNull(Fila(ds.Tables[0], "id_rese", tarde));
            Assert.NotNull(Fila(ds.Tables[0], "id_rese", marcada));
            Assert.Null(Fila(ds.Tables[0], "id_rese", hoy));
            Assert.Equal("Linea", Fila(ds.Tables[1], "id_rool", linea)["nombre"].ToString());
        }

        [Fact]
        public void Disponibilidad_EstadosDetalleYCambioDeHabitacionDeUnaReserva()
        {
            // All four rooms share one type, so filtering by that type covers exactly them.
            Hab ocupada = NuevaHab(), reservada = NuevaHab(ocupada.id_thab), bloqueada = NuevaHab(ocupada.id_thab), libre = NuevaHab(ocupada.id_thab);
            CheckIn(ocupada, "Dentro");
            int nro, id_rese = Reserva(reservada, 2, Hoy, "Viene " + Cod(4), out nro);
            Logica.PutBloqueoHabitaciones(new BloqueoHabitacion(0, bloqueada.id_habi, Hoy, Hoy.AddDays(5), "Obras", false), F);

            DataSet ds = Logica.GetDisponibilidadHabitaciones(Hoy, Hoy.AddDays(1), ocupada.id_thab, false, true, F);
            // Table 0 has all four rooms, and table 1 has a state per booked room: 6 for the stay,
            // 2 for the reservation and 4 for the block. The free room has no row there.
            Assert.Equal(4, ds.Tables[0].Rows.Count);
            Assert.Equal("6", Fila(ds.Tables[1], "id_habi", ocupada.id_habi)["estado"].ToString());
            Assert.Equal("2", Fila(ds.Tables[1], "id_habi", reservada.id_habi)["estado"].ToString());
            Assert.Equal("4", Fila(ds.Tables[1], "id_habi", bloqueada.id_habi)["estado"].ToString());
            Assert.Null(Fila(ds.Tables[1], "id_habi", libre.id_habi));
            // With the fourth argument true, a single row comes back.
            DataTable combo = Logica.GetDisponibilidadHabitaciones(Hoy, Hoy.AddDays(1), ocupada.id_thab, true, true, F).Tables[0];
            Assert.Single(combo.Rows);

            // The detail for the reserved room names the reservation, offers CambiarHabi with its
            // number and room, and lists the free room.
            string s = Print.DisponibilidadHabitacionesDetalle(reservada.id_habi, Hoy, 2, F);
            Assert.Contains("RE " + nro, s);
            Assert.Contains("CambiarHabi(1, " + nro + ", " + reservada.id_habi + ")", s);
            Assert.Contains("value=\"" + libre.id_habi + "\"", s);
            Assert.DoesNotContain("CambiarHabi", Print.DisponibilidadHabitacionesDetalle(ocupada.id_habi, Hoy, 6, F));

            // Moving the reservation onto the occupied room is refused with -1; onto the free room
            // it returns 1.
            Assert.Equal(-1, Logica.PutDHCambioHabitacion(1, nro, reservada.id_habi, ocupada.id_habi, F));
            Assert.Equal(1, Logica.PutDHCambioHabitacion(1, nro, reservada.id_habi, libre.id_habi, F));
            ds = Logica.GetDisponibilidadHabitaciones(Hoy, Hoy.AddDays(1), ocupada.id_thab, false, false, F);
            // After the move, the free room shows state 2 and the old room no longer appears.
            Assert.Equal("2", Fila(ds.Tables[1], "id_habi", libre.id_habi)["estado"].ToString());
            Assert.Null(Fila(ds.Tables[1], "id_habi", reservada.id_habi));
        }

        [Fact]
        public void Bloqueo_SeGuardaFiltraSolapaYSeBorra()
        {
            string piso = Cod(2), obs = "Pintura " + Cod(6);
            Hab h = NuevaHab(0, piso);
            // A block from Hoy+1 to Hoy+3 on a room with its own floor code, with a unique
            // observation to filter on.
            int id = Logica.PutBloqueoHabitaciones(new BloqueoHabitacion(0, h.id_habi, Hoy.AddDays(1), Hoy.AddDays(3), obs, false), F);
            BloqueoHabitacion b = Logica.GetBloqueoHabitaciones(id, false, F);
            Assert.Equal(h.id_habi, b.id_habi);

            BloqueoHabitacionFiltro fil = new BloqueoHabitacionFiltro { Fil_piso = true, vFil_piso = piso, Fil_observaciones = true, vFil_observaciones = obs,
                                                                      Fil_fecha_desde = true, Fil_fecha_desde_modo = 1, vFil_fecha_desde = Hoy };
            Assert.Single(Logica.GetBloqueoHabitaciones(new BloqueoHabitacion(), fil, false, F).Rows);
            // The room is not offered for Hoy+3, which is inside the block, but is offered for
            // Hoy+4..Hoy+6.
            Assert.Null(Fila(Logica.GetBloqueoHabitacionesHabis(h.id_thab, piso, Hoy.AddDays(3), Hoy.AddDays(3), F), "id_habi", h.id_habi));
            Assert.NotNull(Fila(Logica.GetBloqueoHabitacionesHabis(0, piso, Hoy.AddDays(4), Hoy.AddDays(6), F), "id_habi", h.id_habi));
            // A new block from Hoy+3 to Hoy+4 overlaps at Hoy+3 and is refused with -2.
            Assert.Equal(-2, Logica.PutBloqueoHabitaciones(new BloqueoHabitacion(0, h.id_habi, Hoy.AddDays(3), Hoy.AddDays(4), "", false), F));
            // Extending the same block to Hoy+4 is accepted because it keeps its own id.
            Assert.Equal(id, Logica.PutBloqueoHabitaciones(new BloqueoHabitacion(id, h.id_habi, Hoy.AddDays(1), Hoy.AddDays(4), obs, false), F));

            Logica.PutBloqueoHabitaciones(new BloqueoHabitacion(id, h.id_habi, Hoy.AddDays(1), Hoy.AddDays(4), obs, true), F);
            Assert.Empty(Logica.GetBloqueoHabitaciones(new BloqueoHabitacion(), fil, false, F).Rows);
            // The deleted block is returned only with the include flag true.
            Assert.Single(Logica.GetBloqueoHabitaciones(new BloqueoHabitacion(), fil, true, F).Rows);
        }

        [Fact]
        public void CheckInHabiFiltro_LibresYAsignadas()
        {
            Hab ocupada = NuevaHab(), asignada = NuevaHab(ocupada.id_thab), libre = NuevaHab(ocupada.id_thab);
            CheckIn(ocupada, "Dentro");
            int nro;
            // A reservation in estado 1 that assigns room "asignada".
            Reserva(asignada, 1, Hoy, "Asignada", out nro);
            OHCheckInHabiFiltro fil = new OHCheckInHabiFiltro { Fil_id_thab = true, vFil_id_thab = ocupada.id_thab, fecha_ent = Hoy, fecha_sal = Hoy.AddDays(1), check_in = true };
            DataTable dt = Logica.GetOHCheckInHabiFiltro(1, fil, F);
            // With check-in dates, the occupied room is left out, so only the assigned and free
            // rooms remain; the assigned one shows "RE nro".
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("RE " + nro, Fila(dt, "id_habi", asignada.id_habi)["asignada"].ToString());

            // With the filter on and vFil_asignadas_a left at 0, the first row is the free room.
            // With the reservation number, it is the room assigned to it.
            fil.Fil_asignadas_a = true;
            Assert.Equal(libre.id_habi.ToString(), Logica.GetOHCheckInHabiFiltro(1, fil, F).Rows[0]["id_habi"].ToString());
            fil.vFil_asignadas_a = nro;
            Assert.Equal(asignada.id_habi.ToString(), Logica.GetOHCheckInHabiFiltro(1, fil, F).Rows[0]["id_habi"].ToString());
            // Mode 0 returns nothing for this filter.
            Assert.Empty(Logica.GetOHCheckInHabiFiltro(0, fil, F).Rows);
        }

        [Fact]
        public void SinPermiso_NoHaceCheckIn()
        {
            // The other writes of this area refuse through the same FoliosBD.Escribir branch.
            Identidad sin = Sesion.EntrarFront("sinpermiso", "sinpermiso");
            Hab h = NuevaHab();
            Assert.Equal(Rechazado, Logica.PutOHCheckIn(Estancia(h), 0, false, Huespedes("Nadie"), sin));
            // The refused check-in left no stay, so the room's habi_val is "0".
            Assert.Equal("0", Fila(Logica.GetOHHabitacionesCombo(0, F), "id_habi", h.id_habi)["habi_val"].ToString());
        }
    }
}
