using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Settings.Objects;

namespace Seven.Front.Settings.Data
{
    public partial class Access
    {
        #region ConceptoCargo
        public static DataTable GetConcCargoCombo(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }
        #endregion

        #region ConceptoProduccion
        public static DataTable GetConcProd(int Modo, ConProd elemento, string Elementos, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetConcProdMoneda(int IdCon1, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int PutConcProd(ConProd elemento, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int PutConcProdMoneda(ConProdMoneda elemento, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetConcProdCombo(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetCuentasFront(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }
        #endregion

        #region GrupoProduccion
        public static DataTable GetGruposProduccion(int Modo, GrupoProd elemento, string Elementos, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int PutGruposProduccion(GrupoProd elemento, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetGruposProduccionCombo(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }
        #endregion

        #region Empresa
        public static DataTable GetEmpresas(int Modo, Empresa elemento, string Elementos, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int PutEmpresas(Empresa elemento, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetEmpresasCombo(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }
        #endregion

        #region Mercado
        public static DataTable GetMercados(int Modo, Mercado elemento, string Elementos, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int PutMercados(Mercado elemento, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetMercadosCombo(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }
        #endregion

        #region Descuento
        public static DataTable GetDescuentos(int Modo, Descuento elemento, string Elementos, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetDescuentosCombo(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetDescuentosCombo(int Modo, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetDescuentosTipoFoliosCombo(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetDescuentosServFactCombo(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetDescuentosMoneda(int IdDcto, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int PutDescuentos(Descuento elemento, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int PutDescuentosMoneda(DescuentoMoneda elemento, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }
        #endregion

        #region ServFact (Servicios de Facturación)
        public static DataTable GetServFact(int Modo, ServFact elemento, string Elementos, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetServFactMoneda(int IdImpu, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }
        #endregion

        #region Centro de Costos
        public static DataTable GetCentroCostoCombo(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }
        #endregion

        #region AgenteVentas
        public static DataTable GetAgenteVentas(int Modo, AgenteVentas elemento, string Elementos, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int PutAgenteVentas(AgenteVentas elemento, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetAgenteVentasCombo(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }
        #endregion

        #region ServiciosSimplesAgencias
        public static DataTable GetServSimplesAgencias(int Modo, ServSimpleAgencias elemento, string Elementos, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int PutServSimplesAgencias(ServSimpleAgencias elemento, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetServSimplesAgenciasCombo(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }
        #endregion

        #region ServiciosAgencias
        public static DataTable GetServiciosAgencias(int Modo, ServicioAgencias elemento, string Elementos, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int PutServiciosAgencias(ServicioAgencias elemento, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetServiciosAgenciasCombo(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetServiciosAgenciasNoUhabCombo(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetServiciosAgenciasCompDifPrecioCombo(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetServiciosAgenciasServiciosSimplesCombo(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetServiciosAgenciasImpuestos(int id_cfag, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int PutServiciosAgenciasImpuestos(ServiciosAgenciasImpuesto elemento, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetServiciosAgenciaServiciosSimples(int id_cfag, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int PutServiciosAgenciaServiciosSimples(ServicioAgenciaServicioSimple elemento, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int PutServiciosAgenciasGenerar(int id_con1, string Impuestos, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }
        #endregion

        #region Enlaces Prepagos
        public static DataTable GetEnlacesPrepagos(int Modo, EnlacePrepagos elemento, string Elementos, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int PutEnlacesPrepagos(EnlacePrepagos elemento, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetEnlacesPrepagosCombo(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }
        #endregion

        #region Configuracion Empresas
        public static DataTable GetConfigEmpresas(ConfigEmpresa elemento, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable RepConfigEmpresas(ConfigEmpresa elemento, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int PutConfigEmpresas(ConfigEmpresa elemento, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int DelConfigEmpresas(Int16 IdEmpresa, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetAccEmpresasCombo(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }
        #endregion

        #region Tipo de Cobros
        public static DataTable GetTipoCobros(TipoCobro elemento, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable RepTipoCobros(TipoCobro elemento, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int PutTipoCobros(TipoCobro elemento, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int DelTipoCobros(int id_tcob, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetTipoCobrosCombo(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }
        #endregion

        #region Forma de Pago
        public static DataTable GetFormaPagosCombo(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }
        #endregion

        #region Tipos de Folios
        public static DataTable GetTipoFolios(TipoFolio elemento, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable RepTipoFolios(TipoFolio elemento, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int PutTipoFolios(TipoFolio elemento, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int DelTipoFolios(int id_tipo, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetTipoFoliosCombo(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataTable GetTipoFoliosImpuestos(int id_tipo, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int PutTipoFoliosImpuestos(TipoFolioImpuesto elemento, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int DelTipoFoliosImpuestos(int id_tipo, int id_impu, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }
        #endregion

        #region CarteraVenta
        public static DataTable GetCardexCombo(Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataSet GetPerfiles(int Modo, Perfil elemento, PerfilFiltro elemento2, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static DataSet RepPerfiles(int Modo, Perfil elemento, PerfilFiltro elemento2, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }

        public static int PutPerfiles(Perfil elemento, Identidad iden)
        {
            throw new NotImplementedException("S2");
        }
        #endregion
    }
}
