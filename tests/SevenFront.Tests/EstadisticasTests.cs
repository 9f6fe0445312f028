using System;
using System.Data;
using System.Linq;
using Xunit;
using Seven.Front.Business;
using Seven.Front.Objects;
using Ajustes = Seven.Front.Settings.Business.Logica;
using AjustesObj = Seven.Front.Settings.Objects;

namespace SevenFront.Tests
{
    /// <summary>
    /// F8: daily analysis and forecasts, statistics and listings, on rooming lists (F3), external
    /// folios (F5) and Settings catalogs. Stays (F4), reservations (F2), contracts (S3), messages
    /// (F2) and the night audit's figures (F7) have no Put here yet: those listings are run and
    /// filtered only.
    /// </summary>
    static class FilasF8
    {
        public static System.Collections.Generic.IEnumerable<DataRow> Filas(this DataTable t) { return t.Rows.Cast<DataRow>(); }
    }

    public class EstadisticasTests
    {
        const int Rechazado = -2147483647;
        static readonly Random Azar = new Random();
        static Identidad Iden { get { return Sesion.Front; } }
        static string Unico(string p) { return p + Azar.Next(10000, 99999); }
        static double Num(object v) { return Convert.ToDouble(v); }
        static DataRow Dia(DataTable t, DateTime d, string col = "fecha") { return t.Filas().Single(r => Convert.ToDateTime(r[col]) == d); }

        // A room type with three rooms, its use, a regime and, on a date of its own far ahead, a
        // rooming list: A confirmed d..d+2 at 100 with two guests, B requested d+1..d+2 at 60,
        // C waiting list d..d+1.
        class Escenario { public int thab, ralo, room, a; public short uhab; public DateTime d; public string cod; }

        static Escenario Crear()
        {
            var s = Sesion.Settings;
            var e = new Escenario { cod = Unico("F8") };
            e.thab = Ajustes.PutTipoHabitaciones(new AjustesObj.TipoHabitacion(0, 0, e.cod, "Tipo " + e.cod, 2, 1, false, 1), s);
            for (int k = 1; k <= 3; k++)
                Ajustes.PutHabitaciones(new AjustesObj.Habitacion(0, e.thab, e.cod + k, true, "", false, 0), new AjustesObj.Habitacion(), s);
            e.uhab = (short)Ajustes.PutUsoHabitaciones(new AjustesObj.UsoHabitacion(0, e.thab, e.cod, "Uso " + e.cod, 2, 1, false), s);
            e.ralo = Ajustes.PutRegimenesAlojamiento(new AjustesObj.RegimenAlojamiento(0, e.cod, "Reg " + e.cod, false), s);
            e.d = new DateTime(2100 + Azar.Next(0, 700), Azar.Next(1, 13), 10);
            e.room = Logica.PutRooming(new Rooming(0, 0, 0, 0, 0, e.cod, 0, DateTime.Today, 0, 0, 0, false, false), null, false, true, false, Iden);
            e.a = Linea(e, 0, 2, 2, 100);
            Linea(e, 1, 2, 1, 60);
            Linea(e, 0, 1, 3, 80);
            Logica.PutRoomingHuespedes(new RoomingHuesped(0, e.a, "Ana " + e.cod, true, 0, 0, false), Iden);
            Logica.PutRoomingHuespedes(new RoomingHuesped(0, e.a, "Luis " + e.cod, true, 0, 0, false), Iden);
            return e;
        }

        static int Linea(Escenario e, int ent, int sal, short estado, double precio)
        {
            var l = new RoomingDetalle(0, e.room, e.d.AddDays(ent), e.d.AddDays(sal), e.uhab, (short)e.ralo, 0, precio, estado, 0, "", "", 0, 0, false);
            return Logica.PutRoomingDetalle(l, true, true, "", Iden);
        }

        static int FolioExterno(params double[] importes)
        {
            int id = Logica.PutFoliosExternos(new FolioExterno(0, 0, 0, 0, 0, 0, Unico("Titular "), DateTime.Today.AddYears(1), DateTime.Today, 1000, 0, 0, false, 0, true), Iden);
            foreach (double i in importes)
                Logica.PutOFFacturaCargos(new OFFacturaCargos(id, 1, 0, 0, 0, (float)Math.Abs(i), "", i > 0, 0, Iden.U, true), false, Iden);
            return id;
        }

        [Fact]
        public void AnalisisDiario_GeneralRegimenEIngresosDeLasLineasDeRooming()
        {
            var e = Crear();
            DataTable g = Logica.GetPronosticoGeneral(e.d, e.d.AddDays(2), 0, 0, 0, Iden).Tables[0];
            DataRow d0 = Dia(g, e.d), d1 = Dia(g, e.d.AddDays(1)), d2 = Dia(g, e.d.AddDays(2));
            Assert.Equal(new double[] { 1, 1, 2, 1, 0 }, new[] { "rooming", "lista_espera", "personas", "llegadas", "reservadas" }.Select(c => Num(d0[c])));
            Assert.Equal(2, Num(d1["rooming"]));
            Assert.Equal(2, Num(d2["salidas"]));
            Assert.Equal(Num(d1["total"]) - 2, Num(d1["disponibles"]));

            DataTable r = Logica.GetPronosticoRegimen(e.d, e.d.AddDays(2), 1, Iden).Tables[0];
            Assert.Equal(3, Num(r.Filas().Single(x => x["cod_ralo"].ToString() == e.cod)["habitaciones"]));

            // Lodging at the given rate (100 + 60 at 2 = 80); charges posted today on the folios, in
            // the folio's currency (HOTETABL's, id 1) at its own rate.
            DataTable i = Logica.GetPronosticoIngresos(e.d, e.d.AddDays(1), 0, 2, Iden).Tables[0];
            Assert.Equal(new[] { 50.0, 80.0 }, i.Filas().Select(x => Num(x["alojamiento"])));
            Assert.Equal(40, Num(Dia(i, e.d.AddDays(1))["precio_medio"]));
            Func<double> hoy = () => Num(Logica.GetPronosticoIngresos(DateTime.Today, DateTime.Today, 1, 0, Iden).Tables[0].Rows[0]["cargos"]);
            double antes = hoy();
            FolioExterno(40);
            Assert.Equal(antes + 40, hoy(), 2);
        }

        [Fact]
        public void PronosticoTipoHabitacion_EstadosGrupoYDetalle()
        {
            var e = Crear();
            int disp = Ajustes.PutGruposDisponibilidades(new AjustesObj.GrupoDisponibilidad(0, e.cod, 1, true), Sesion.Settings);
            Ajustes.PutGruposDisponibilidadesTipoHabi(disp, e.thab.ToString(), Sesion.Settings);
            DataSet ds = Logica.GetPronosticoTipoHabitacion(disp, false, false, false, 0, true, true, true, true, e.d, e.d.AddDays(1), 1, Iden);
            Assert.All(ds.Tables[0].Filas(), x => Assert.Equal(e.thab, Convert.ToInt32(x["id_thab"])));
            DataRow d0 = Dia(ds.Tables[0], e.d), d1 = Dia(ds.Tables[0], e.d.AddDays(1));
            Assert.Equal(new double[] { 3, 0, 1, 1, 2 }, new[] { "total", "solicitadas", "confirmadas", "lista_esp", "disponibles" }.Select(c => Num(d0[c])));
            Assert.Equal(new double[] { 1, 1, 1 }, new[] { "solicitadas", "confirmadas", "disponibles" }.Select(c => Num(d1[c])));
            Assert.Equal(1, Num(Dia(ds.Tables[1], e.d.AddDays(1))["disponibles"]));
            // Requested rooms not asked for take no rooms.
            d1 = Dia(Logica.GetPronosticoTipoHabitacion(disp, false, false, false, 0, false, true, true, true, e.d, e.d.AddDays(1), 1, Iden).Tables[0], e.d.AddDays(1));
            Assert.Equal(new double[] { 0, 2 }, new[] { "solicitadas", "disponibles" }.Select(c => Num(d1[c])));
            // Another contract's units only.
            d0 = Dia(Logica.GetPronosticoTipoHabitacion(disp, true, false, false, -5, true, true, true, true, e.d, e.d, 1, Iden).Tables[0], e.d);
            Assert.Equal(3, Num(d0["disponibles"]));

            Assert.Equal(2, Logica.GetDetalleTipoHabitacion(e.thab, e.d, 0, Iden).Rows.Count);
            DataRow a = Logica.GetDetalleTipoHabitacion(e.thab, e.d, 3, Iden).Filas().Single();
            Assert.Equal("Ana " + e.cod, a["nombre"]);
            Assert.Equal("3", Logica.GetDetalleTipoHabitacion(e.thab, e.d, 4, Iden).Filas().Single()["id_estado"].ToString());
            Assert.Empty(Logica.GetDetalleTipoHabitacion(e.thab, e.d, 1, Iden).Rows);
        }

        [Fact]
        public void FrontDaily_PronosticoDesdeLaFechaDadaPorMesYPorDia()
        {
            var e = Crear();
            DataTable m = Logica.GetFrontDaily(1, e.d.Year, 0, 1, new DateTime(e.d.Year, 1, 1), 0, Iden);
            Assert.Equal(12, m.Rows.Count);
            DataRow mes = m.Filas().Single(x => Convert.ToInt32(x["mes"]) == e.d.Month);
            Assert.Equal(new double[] { 3, 260, 1 }, new[] { "ocupadas", "ingresos", "pronostico" }.Select(c => Num(mes[c])));
            // Before the forecast date the figures are the real ones (no stays there).
            mes = Logica.GetFrontDaily(1, e.d.Year, 0, 1, e.d.AddDays(1), 0, Iden).Filas().Single(x => Convert.ToInt32(x["mes"]) == e.d.Month);
            Assert.Equal(new double[] { 2, 160 }, new[] { "ocupadas", "ingresos" }.Select(c => Num(mes[c])));
            DataTable dias = Logica.GetFrontDaily(0, e.d.Year, 0, 1, e.d, 0, Iden);
            Assert.Equal(DateTime.IsLeapYear(e.d.Year) ? 366 : 365, dias.Rows.Count);
        }

        [Fact]
        public void PronosticoTarifas_CorreYFiltraPorContrato()
        {
            // Contracts and their allotments are S3's: with none for this id the forecast is empty.
            DataTable t = Logica.GetPronosticoTarifas(-7, DateTime.Today, DateTime.Today.AddDays(3), true, Iden).Tables[0];
            Assert.Empty(t.Rows);
            Assert.True(t.Columns.Contains("disponibles"));
        }

        [Fact]
        public void Composiciones_GuardarLeerEliminarYValores()
        {
            var s = Sesion.Settings;
            string titulo = Unico("Resumen ");
            int id = Logica.PutEstadisticasComposiciones(new EstadisticaComposicion(0, titulo, "[OCC]", true, false, false), Iden);
            Assert.True(id > 0);
            EstadisticaComposicion c = Logica.GetEstadisticasComposiciones(id, false, Iden);
            Assert.Equal(new object[] { titulo, "[OCC]", true, false }, new object[] { c.titulo, c.report, c.cierre, c.bmulti });
            Assert.Single(Logica.GetLogSheet(DateTime.Today, DateTime.Today, 1, Iden).Filas()
                .Where(r => r["observaciones"].ToString().Contains("Crear Estadísticas de Composiciones [" + titulo + "]")));

            c.id_clist = id; c.eliminado = true;
            Assert.Equal(id, Logica.PutEstadisticasComposiciones(c, Iden));
            Assert.Empty(Logica.GetEstadisticasComposiciones(new EstadisticaComposicion { id_clist = id }, false, Iden).Rows);
            Assert.True(Logica.GetEstadisticasComposiciones(id, true, Iden).eliminado);

            // A composition over a fixed external value (S4) is worth that value on any dates.
            string desc = Unico("Valor");
            Ajustes.PutValoresEstadisticosExternos(new AjustesObj.ValorEstadisticoExterno(0, desc, true, 12.5f, false), s);
            int noex = (int)Ajustes.GetValoresEstadisticosExternos(0, new AjustesObj.ValorEstadisticoExterno(), "", s).Filas().Single(r => r["desc_noex"].ToString() == desc)["id_noex"];
            Ajustes.PutExpresiones(new AjustesObj.Expresion(0, desc, 1, noex, false, false, "", false, false, "", false, false, "", false, false, "", false, false, "", false), s);
            int expr = Convert.ToInt32(Ajustes.GetExpresionesCombo(s).Filas().Single(r => r["nombre_expr"].ToString() == desc)["id_expre"]);
            string codigo = Unico("C");
            Ajustes.PutComposiciones(new AjustesObj.Composicion(0, codigo, "Comp " + codigo, expr, 0, 0, false), s);
            DataTable v = Logica.EstadisticasComposicionesWrapper(DateTime.Today.AddDays(-7), DateTime.Today, Iden).Tables[0];
            Assert.Equal(12.5, Num(v.Filas().Single(r => r["codigo"].ToString() == codigo)["valor"]));
        }

        [Fact]
        public void Estadisticas_SinPermisoNoSeGuardan()
        {
            var sin = Sesion.EntrarFront("sinpermiso", "sinpermiso");
            string titulo = Unico("Nadie ");
            Assert.Equal(Rechazado, Logica.PutEstadisticasComposiciones(new EstadisticaComposicion(0, titulo, "", false, false, false), sin));
            Assert.Equal(Rechazado, Logica.PutEstadisticasCategorias(new EstadisticaCategoria { titulo = titulo }, sin));
            Assert.DoesNotContain(titulo, Logica.GetEstadisticasComposiciones(new EstadisticaComposicion(), true, Iden).Filas().Select(r => r["titulo"].ToString()));
            Assert.DoesNotContain(titulo, Logica.GetEstadisticasCategorias(new EstadisticaCategoria(), true, Iden).Filas().Select(r => r["titulo"].ToString()));
        }

        [Fact]
        public void Categorias_GuardarConListasLeerYAgrupar()
        {
            var s = Sesion.Settings;
            string cod = Unico("K");
            int ralo = Ajustes.PutRegimenesAlojamiento(new AjustesObj.RegimenAlojamiento(0, cod, "Reg " + cod, false), s);
            var e = new EstadisticaCategoria { titulo = Unico("Noches "), tipo = 3, usaralo = true, ralonot = true, sralo = ralo + ",999999999", usapais = true, spais = "",
                                               orden_ralo = 1, orden_mone = 2, cierre = true };
            int id = Logica.PutEstadisticasCategorias(e, Iden);
            EstadisticaCategoria l = Logica.GetEstadisticasCategorias(id, false, Iden);
            Assert.Equal(new object[] { e.titulo, 3, true, true, false, true, (short)1, (short)2, true, false, "" },
                         new object[] { l.titulo, l.tipo, l.usaralo, l.ralonot, l.usamone, l.usapais, l.orden_ralo, l.orden_mone, l.cierre, l.bmulti, l.sralo });
            DataTable lista = Logica.GetEstadisticasCategoriaRalo(id, Iden);
            Assert.Equal(ralo.ToString(), lista.Filas().Single(r => r["seleccionado"].ToString() == "1")["id_ralo"].ToString());
            Assert.True(lista.Rows.Count > 1);
            Assert.Empty(Logica.GetEstadisticasCategoriaPais(id, Iden).Filas().Where(r => r["seleccionado"].ToString() == "1"));

            // ESTADIAR (F7) has no Put here: an empty sum by date, regime, currency.
            DataSet w = Logica.EstadisticasCategoriasWrapper(id, DateTime.Today, DateTime.Today, true, Iden);
            Assert.Equal(new[] { "fecha", "id_ralo", "cod_ralo", "desc_ralo", "id_mone", "cod_mone", "desc_mone", "valor" }, w.Tables[0].Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(e.titulo, w.Tables[1].Rows[0]["titulo"]);

            e.id_list = id; e.eliminado = true; e.sralo = "";
            Assert.Equal(id, Logica.PutEstadisticasCategorias(e, Iden));
            Assert.Empty(Logica.GetEstadisticasCategorias(new EstadisticaCategoria { id_list = id }, false, Iden).Rows);
            Assert.Empty(Logica.GetEstadisticasCategoriaRalo(id, Iden).Filas().Where(r => r["seleccionado"].ToString() == "1"));
        }

        [Fact]
        public void CargosAutomaticos_NochesDentroDelPeriodoYFiltros()
        {
            var e = Crear();
            int con0 = Azar.Next(900000, 999999), cfag = Azar.Next(900000, 999999);
            Logica.PutRoomingCargosDirectos(new RoomingCargoDirecto(0, e.a, con0, e.d, e.d.AddDays(1), 2, 12.5f, 0, false), Iden);
            Logica.PutRoomingCargosAgencia(new RoomingCargoAgencia(0, e.a, cfag, e.d, e.d.AddDays(1), 1, 10f, 0, false), Iden);
            DataRow c = Logica.GetListadoCargosAutomaticos(e.d.AddDays(1), e.d.AddDays(5), con0, 0, 0, 0, false, 0, Iden).Filas().Single();
            Assert.Equal(new double[] { 1, 25 }, new[] { "noches", "importe" }.Select(x => Num(c[x])));
            Assert.Equal(20, Num(Logica.GetListadoCargosAutomaticos(e.d, e.d.AddDays(5), 0, cfag, 0, 0, false, 0, Iden).Filas().Single()["importe"]));
            Assert.Empty(Logica.GetListadoCargosAutomaticos(e.d, e.d.AddDays(5), con0, 0, 0, 0, true, 0, Iden).Rows);
            Assert.Empty(Logica.GetListadoCargosAutomaticos(e.d.AddDays(2), e.d.AddDays(5), con0, 0, 0, 0, false, 0, Iden).Rows);
        }

        [Fact]
        public void Llegadas_LineasDelDiaConSusHuespedesYFiltros()
        {
            var e = Crear();
            var f = new LLSLlegada { fecha_ent = e.d, fecha_sal = e.d, incl_clie_no_hab = true };
            DataRow a = Logica.GetLLSLlegadas(f, Iden).Tables[0].Filas().Single();
            Assert.Equal(new object[] { "Ana " + e.cod, e.cod, 2.0 }, new object[] { a["nombre"], a["uso_hab"], Num(a["personas"]) });
            f.todos_nombres = true;
            Assert.Equal(2, Logica.GetLLSLlegadas(f, Iden).Tables[0].Rows.Count);
            f.Modo = 1;
            Assert.Empty(Logica.GetLLSLlegadas(f, Iden).Tables[0].Rows);
            f.Modo = 0; f.incl_clie_no_hab = false;
            Assert.Empty(Logica.GetLLSLlegadas(f, Iden).Tables[0].Rows);
        }

        [Fact]
        public void SaldosDeCuentas_FoliosExternosDetalleResumenYFiltros()
        {
            int id = FolioExterno(100, 30, -20);
            int num = Logica.GetFoliosExternos(id, false, Iden).num_tarj;
            Func<int, int, int, DataTable> saldos = (resumido, filServ, filFE) =>
                Logica.GetSaldosPick(0, filServ, 1, 0, DateTime.Today, DateTime.Today, 1, int.MaxValue, -1, -1, 0, resumido, filFE, num, num, Iden);
            DataRow r = saldos(1, 0, 1).Filas().Single();
            Assert.Equal(new double[] { 130, 20, 110 }, new[] { "cargos", "abonos", "saldo" }.Select(c => Num(r[c])));
            Assert.Equal(3, saldos(0, 0, 1).Rows.Count);
            Assert.Empty(saldos(0, 1, 1).Rows);
            Assert.Empty(saldos(0, 0, 0).Rows);
            Assert.DoesNotContain(Logica.GetSaldosPickEtiquetas(0, 0, 1, Iden).Filas(), x => Num(x["saldo"]) < 0);
        }

        [Fact]
        public void FoliosAbiertos_ExternosConSaldoConfiguracionYListadosDeEstancias()
        {
            int id = FolioExterno(100, 30, -20);
            var f = new LFATFiltro { Fil_id_tarj = true, vFil_id_tarj = id, vFil_id_tarj2 = id, Fil_saldo = true, Fil_saldo_op = 4, vFil_saldo = 110 };
            DataRow r = Logica.GetLFAT(false, "", false, f, Iden).Tables[0].Filas().Single();
            Assert.Equal(110, Num(r["saldo"]));
            f.Fil_saldo_op = 1;
            Assert.Empty(Logica.GetLFAT(false, "", false, f, Iden).Tables[0].Rows);
            f.Fil_saldo = false;
            Assert.Equal(new[] { "num_tarj", "saldo" }, Logica.GetLFAT(false, "num_tarj, saldo", false, f, Iden).Tables[0].Columns.Cast<DataColumn>().Select(c => c.ColumnName));

            // The user's configuration is the closing report's (Settings).
            var s = Sesion.Settings;
            int rep = Ajustes.PutConfigAuditoria(new AjustesObj.ConfigAuditoria(0, true, "Folios abiertos", 5, false, false, true, Unico("LFA"), true, 1, 0, "", ""), s);
            Ajustes.PutListadosFoliosAbiertos(rep, "habitacion,saldo", s);
            Assert.Equal("habitacion,saldo", Logica.GetConfigLFAUsuario(rep, Iden));

            // Stays (F4): run and filter only.
            Assert.Empty(Logica.GetLFA(true, "habitacion,saldo", new LFAFiltro { Fil_id_cont = true, vFil_id_cont = -1 }, Iden).Tables[0].Rows);
            DataSet g = Logica.GetLFAG(true, "", new LFAGFiltro { Fil_id_agen = true, vFil_id_agen = -1 }, Iden);
            Assert.Equal(2, g.Tables.Count);
            Assert.Empty(g.Tables[1].Rows);
        }

        [Fact]
        public void TransaccionesDiarias_LineasDelDiaPorImporteYTotales()
        {
            int id = FolioExterno(77.7, -11.1);
            string num = Logica.GetFoliosExternos(id, false, Iden).num_tarj.ToString();
            var f = new TransaccionesDiariasFiltro { Fil_id_operador = true, vFil_id_operador = Iden.U };
            Func<DataTable> mias = () => Logica.GetTransaccionesDiarias(0, DateTime.Today, DateTime.Today, f, Iden).Tables[0];
            Assert.Equal(new[] { 77.7, -11.1 }, mias().Filas().Where(r => r["tipo"].ToString() == "FE" && r["numero"].ToString() == num).Select(r => Num(r["importe"])));
            f.Fil_importes = true; f.vFil_importes = 1;
            Assert.Equal(new[] { -11.1 }, mias().Filas().Where(r => r["tipo"].ToString() == "FE" && r["numero"].ToString() == num).Select(r => Num(r["importe"])));
            DataSet porOperador = Logica.GetTransaccionesDiarias(2, DateTime.Today, DateTime.Today, new TransaccionesDiariasFiltro(), Iden);
            Assert.Contains(porOperador.Tables[0].Filas(), r => r["operador"].ToString() == "admin");
            Assert.NotEmpty(porOperador.Tables[1].Rows);
        }

        [Fact]
        public void ListadosDeEstancias_CorrenYFiltran()
        {
            var i = Iden;
            var lo = new ListOcupFiltro { Fil_id_cont = true, vFil_id_cont = -1 };
            DataSet h = Logica.GetListOcupHabi(1, 0, 1, 0, lo, 0, i);
            Assert.DoesNotContain(h.Tables[0].Filas(), r => Convert.ToInt32(r["id_face"]) != 0);
            Assert.False(h.Tables[0].Columns.Contains("precio"));
            Assert.Equal(h.Tables[0].Rows.Count, Convert.ToInt32(h.Tables[1].Rows[0]["libres"]));
            Assert.Empty(Logica.GetListOcupClie(0, 1, lo, 0, i).Tables[0].Rows);
            Assert.Empty(Logica.GetListOcupNac(1, 1, new ListOcupFiltro { Fil_nombre = true, vFil_nombre = Unico("nadie") }, 0, i).Tables[0].Rows);
            Assert.Empty(Logica.GetListOcupReg(2, 0, 1, lo, 0, i).Tables[0].Rows);
            Assert.Empty(Logica.GetLLSSalidas(new LLSSalida { fecha_ent = DateTime.Today, fecha_sal = DateTime.Today, id_cont = -1 }, i).Tables[0].Rows);
            Assert.NotNull(Logica.GetLLSSalidasEtiq(DateTime.Today, DateTime.Today, i));
            Assert.Empty(Logica.GetEstadisticasExplotacion(DateTime.Today, DateTime.Today, 2, 0, 1, new ESEXFiltro { Fil_id_cont = true, vFil_id_cont = -1 }, i).Tables[0].Rows);
            Assert.Empty(Logica.GetHistoricoMensajes(-1, true, true, new MensajeFiltro(), i).Tables[0].Rows);
        }
    }
}
