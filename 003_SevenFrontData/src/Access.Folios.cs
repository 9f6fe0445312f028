using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Objects;

namespace Seven.Front.Data
{
    public partial class Access
    {
        #region FacturaServisios
        public static int PutOFCanjeDivisa(OFCanjeDivisa elemento, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static DataTable GetOFCanjeDivisas(int id_mone_ori, int id_mone_des, float importe, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static int PutOFTraslado(OFTraslado elemento, bool cuenta_casa, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static DataSet GetOFCargoDetalle(int id_line, bool folio, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static int PutOFFacturaCargos(OFFacturaCargos elemento, bool cuenta_casa, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static int PutOFHabFECIERDescuento(int id_face, int id_dcto, bool folio_ext, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static DataTable GetOFFacturaCobros(int id_fact, bool folio_ext, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static int PutOFFacturaCobros(OFFacturaCobro elemento, bool incluir_dega, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static int DelOFFacturaCobros(int id_fact, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static int PutOFCierreFactura(OFCierreFactura elemento, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static int PutOFDepositoAdelantado(OFDepositoAdelantado elemento, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static DataTable GetOFLiquidacionCajero(int id_mone, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static DataSet RepOFLiquidacionCajero(int id_mone, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static int PutOFLiquidacionCajero(OFLiquidacionCajero elemento, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }
        #endregion

        #region FoliosExternos
        public static DataTable GetFoliosExternos(FolioExterno elemento, FolioExternoFiltro p1, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static DataTable RepFoliosExternos(FolioExterno elemento, FolioExternoFiltro elemento2, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static int PutFoliosExternos(FolioExterno elemento, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }
        #endregion

        #region Prepagos
        public static DataTable GetPrepagosAsignados(int modo, int id_elem, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static int AddPrepagosAsignados(int modo, int id_elem, int id_dega, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static int DelPrepagosAsignados(int modo, int id_dega, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static DataTable GetPrepagos(int p0, Prepago elemento, PrepagoFiltro p2, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static DataTable RepPrepagos(Prepago elemento, PrepagoFiltro elemento2, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static DataTable GetPrepagosMoneInfo(int id_mone_dega, float importe, float entregado, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static int PutPrepagos(Prepago elemento, double entregado, float comision, int ElimModo, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static DataTable GetPrepagosFragmentar(int id_dega, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static int PutPrepagosFragmentar(PrepagoFragmentar elemento, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static int RunPrepagosFragmentar(int id_dega, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }
        #endregion

        #region Correcciones por folio
        public static DataTable GetCorreccionesFolios(int nro_folio, bool reload, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static int PutCorreccionesFolios(CorreccionFolio elemento, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static int ApplyCorreccionesFolios(int id_hfac, string motivo, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }
        #endregion

        #region Cuenta a Clientes
        public static DataSet AccEmpresas(Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static DataSet GetHistoricoFolios(int nro_folio, bool empresa, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static int PutHistoricoFoliosCardex(int nro_folio, int id_cardex, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static DataSet RepHistoricoFolios(int modo, DateTime fec_ini, DateTime fec_fin, string empresa, HistoricoFoliosFiltro elemento2, int id_mone, float tasa, bool agrup_mone, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }
        #endregion

        #region Caja General
        public static DataTable GetCuentaCasa(CuentaCasaFiltro elemento2, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static DataTable GetCuentaCasaCombo(Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static DataTable GetCuentaCasaDetalle(int id_tarj, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static DataTable CuentaCasaLiquidacion(string elementos, DateTime fecha, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }

        public static DataTable RepCuentaCasa(int id_tarj, DateTime fec_ini, DateTime fec_fin, int incluir, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }
        #endregion

        #region Histórico de Depositos Adelantados
        public static DataSet GetHistoricoDepositosAdelantados(HISTDAFiltro elemento, bool reporte, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }
        #endregion

        #region Histórico de Cambios de Divisas
        public static DataSet GetHistoricoCanjesDivisas(HISTCDFiltro elemento, bool reporte, Identidad iden)
        {
            throw new NotImplementedException("F5");
        }
        #endregion
    }
}
