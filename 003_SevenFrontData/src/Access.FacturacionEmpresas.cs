using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Objects;

namespace Seven.Front.Data
{
    public partial class Access
    {
        #region Facturacion de Empresas
        public static DataTable GetServSimplesAgenciasCombo(Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetServSimplesAgenciasComboNoDP(Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetServSimplesAgenciasXSA(int id_cfag, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetServiciosAgenciasCombo(Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetServiciosAgenciasComboAll(Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetServiciosAgenciasNoUhabCombo(Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetServiciosAgenciasCompDifPrecioCombo(Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetServiciosAgenciasServiciosSimplesCombo(Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetOFHabitacionesFoliosExtCombo(Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetOFHabiFoliosExt(string id_face, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetOFFacturaDetalle(int id_fact, bool folio_ext, OFFacturaDetFiltro elemento2, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }
        #endregion

        #region FacturacionEmpresas
        public static DataTable GetFacturaEmpresas(FacturaEmpresa elemento, FacturaEmpresaFiltro p1, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable RepFacturaEmpresas(FacturaEmpresa elemento, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static int PutFacturaEmpresas(FacturaEmpresa elemento, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetFAServiciosAgenciaCombo(int id_cont, DateTime FecIni, DateTime FecFin, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetFAServiciosAgenciaXFACombo(int id_cont, DateTime FecIni, DateTime FecFin, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetFAServiciosAgenciaPorcCombo(int id_cont, DateTime FecIni, DateTime FecFin, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static int FAValidar(int id_faca, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }
        #endregion

        #region Conceptos de Contable
        public static DataTable GetFAConceptos(int id_faca, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static int PutFAConceptos(FAConcepto elemento, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetFAConceptoPrecio(int id_facp, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static int PutFAConceptoPrecio(FAConceptoPrecio elemento, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetFAConceptosPorcentual(int id_facp, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static int PutFAConceptosPorcentual(FAConceptoPorcentual elemento, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetFAConceptosPorcentualPorc(int id_facs, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static int PutFAConceptosPorcentualPorc(FAConceptoPorcentualPorc elemento, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }
        #endregion

        #region Habitaciones de Contable
        public static DataTable GetFAHabitaciones(int modo, int id_faca, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static int PutFAHabitaciones(FAHabitacion elemento, int id_faca, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }
        #endregion

        #region No Alojados de Contable
        public static DataTable GetFANoAlojados(int id_faca, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static int PutFANoAlojados(FANoAlojado elemento, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetFANoAlojadosNombres(int id_fagh, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static int PutFANoAlojadosNombres(FANoAlojadoNombre elemento, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }
        #endregion

        #region Detalle de cargos de Contable
        public static DataSet GetFACargoDetalle(int id_lina, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }
        #endregion

        #region Cabecera de Contable
        public static float GetFACargosPrecio(int id_faca, int id_cfag, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static float GetFACargosCompPrecio(int id_faca, int id_cfag, string simples, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetFACargos(int id_faca, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static int PutFACargos(FACargo elemento, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetFATotales(int Modo, int id_faca, int id_dcto, int id_tcob, float entregado_usr, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static int FACerrar(FACerrar elemento, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }
        #endregion

        #region Profesionales Autorizados desde Rooming
        public static DataTable GetFAProfAutRooming(Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetFAProfAutRoomingDet(int id_room, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static int PutFAProfAut(int id_room, string elementos, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }
        #endregion

        #region EmisorNotas
        public static DataTable GetNotaFolio(int nro_folio, bool reload, bool credito, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetNotaServicios(int id_hfac, bool credito, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static int PutNotasEmitir(NotaEmitir elemento, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetNotaDetalles(int id_hfac, bool credito, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static int PutNotaDetalles(NotaDetalle elemento, bool credito, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static DataTable GetNotaCobros(int id_hfac, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static int PutNotaCobros(NotaCobro elemento, bool credito, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }

        public static int NOAnulacionAutomatica(int id_hfac, float tasa, Identidad iden)
        {
            throw new NotImplementedException("F6");
        }
        #endregion
    }
}
