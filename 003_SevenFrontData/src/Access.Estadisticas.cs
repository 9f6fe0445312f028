using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Objects;

namespace Seven.Front.Data
{
    public partial class Access
    {
        #region Análisis Diario Hotelero
        public static DataSet GetPronosticoGeneral(DateTime FecIni, DateTime FecFin, int RespetarCupos, int Row, int Release, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataSet GetPronosticoRegimen(DateTime FecIni, DateTime FecFin, int Modo, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataSet GetPronosticoIngresos(DateTime FecIni, DateTime FecFin, int id_mone, float tasa, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataSet GetPronosticoTarifas(int id_cont, DateTime FecIni, DateTime FecFin, bool Release, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }
        #endregion

        #region Pronostico de Tipo de Habitacion y Global
        public static DataSet GetPronosticoTipoHabitacion(int id_disp, bool contrato, bool cupos, bool release, int id_cont, bool solicitadas, bool confirmadas, bool lista_esp, bool ocupacion, DateTime FecIni, DateTime FecFin, int real, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }
        #endregion

        #region Estadísticas de Composiciones
        public static DataTable GetEstadisticasComposiciones(EstadisticaComposicion elemento, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static int PutEstadisticasComposiciones(EstadisticaComposicion elemento, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataSet EstadisticasComposicionesWrapper(DateTime FecIni, DateTime FecFin, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }
        #endregion

        #region Front Diario
        public static DataTable GetFrontDaily(int Modo, int Ano, int Moneda, int IdJuegoDatos, DateTime FechaPronost, int id_oper, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }
        #endregion

        #region Estadísticas Categorias
        public static DataTable GetEstadisticasCategorias(EstadisticaCategoria elemento, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static int PutEstadisticasCategorias(EstadisticaCategoria elemento, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataTable GetEstadisticasCategoriaRalo(int id_list, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataTable GetEstadisticasCategoriaMone(int id_list, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataTable GetEstadisticasCategoriaUhab(int id_list, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataTable GetEstadisticasCategoriaCont(int id_list, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataTable GetEstadisticasCategoriaNaci(int id_list, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataTable GetEstadisticasCategoriaMerc(int id_list, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataTable GetEstadisticasCategoriaAgen(int id_list, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataTable GetEstadisticasCategoriaPais(int id_list, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataSet EstadisticasCategoriasWrapper(int id_list, DateTime FecIni, DateTime FecFin, bool det_fechas, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }
        #endregion

        #region Detalle Tipo Habitación (Analisis Diario)
        public static DataTable GetDetalleTipoHabitacion(int id_thab, DateTime fecha, int modo, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }
        #endregion

        #region Cargos Automáticos
        public static DataTable GetListadoCargosAutomaticos(DateTime fecha_desde, DateTime fecha_hasta, int id_con0, int id_cfag, int id_mone, int orden, bool sinreserva, int id_con1, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }
        #endregion

        #region Listados de Saldos de Cuentas de Habitaciones
        public static DataTable GetSaldosPick(int FilFechas, int FilServ, int FilHabi, int FilMone, DateTime FecIni, DateTime FecFin, int ServIni, int ServFin, int HabIni, int HabFin, int id_mone, int Resumido, int FilFE, int FEIni, int FEFin, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataTable GetSaldosPickEtiquetas(float ImporteMin, int SoloTariDir, int IncluirTarjCred, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }
        #endregion

        #region Listado de Ocupacion
        public static DataSet GetListOcupHabi(int IncluirTodasHab, int Orden, int AgrupadoPisos, int InclPrecioMonAloj, ListOcupFiltro elemento2, int id_zeje, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataSet GetListOcupClie(int Orden, int InclPrecioMonAloj, ListOcupFiltro elemento2, int id_zeje, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataSet GetListOcupNac(int Totalizar, int Orden, ListOcupFiltro elemento2, int id_zeje, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataSet GetListOcupReg(int Tipo, int Totalizado, int InclPrecioMonAloj, ListOcupFiltro elemento2, int id_zeje, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }
        #endregion

        #region Listado de Llegadas y Salidas
        public static DataSet GetLLSLlegadas(LLSLlegada elemento, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataSet GetLLSSalidas(LLSSalida elemento, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataTable GetLLSSalidasEtiq(DateTime fecha_ent, DateTime fecha_sal, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }
        #endregion

        #region Estadisticas de Explotacion
        public static DataSet GetEstadisticasExplotacion(DateTime fecha_desde, DateTime fecha_hasta, int orden, int id_mone, float tasa, ESEXFiltro elemento, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }
        #endregion

        #region Listado de Facturas de Agencias
        public static DataTable GetConfigLFAUsuario(int id_report, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataSet GetLFA(bool cierre, string config, LFAFiltro elemento2, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataSet GetLFAG(bool cierre, string config, LFAGFiltro elemento2, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }

        public static DataSet GetLFAT(bool cierre, string config, bool incluir_cc, LFATFiltro elemento2, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }
        #endregion

        #region Transacciones Diarias
        public static DataSet GetTransaccionesDiarias(int modo, DateTime fec_ini, DateTime fec_fin, TransaccionesDiariasFiltro elemento2, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }
        #endregion

        #region Histórico de Mensajes
        public static DataSet GetHistoricoMensajes(int id_face, bool historicos, bool eliminados, MensajeFiltro elemento2, Identidad iden)
        {
            throw new NotImplementedException("F8");
        }
        #endregion
    }
}
