using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Objects;

namespace Seven.Front.Data
{
    public partial class Access
    {
        #region Configuración de la Auditoria
        public static DataTable GetConfigAuditoria(ConfigAuditoria elemento, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("F7");
        }
        #endregion

        #region Estado de las Habitaciones
        public static DataTable GetEstadoHabitaciones(int Modo, int FilEstado, bool Agrup, Identidad iden)
        {
            throw new NotImplementedException("F7");
        }

        public static int PutEstadoHabitaciones(int id_habi, bool sucia, Identidad iden)
        {
            throw new NotImplementedException("F7");
        }

        public static int EstadoHabitacionesClean(Identidad iden)
        {
            throw new NotImplementedException("F7");
        }
        #endregion

        #region Discrepancias
        public static DataTable GetDiscrepancias(int id_oper, Identidad iden)
        {
            throw new NotImplementedException("F7");
        }

        public static int PutDiscrepancias(Discrepancia elemento, Identidad iden)
        {
            throw new NotImplementedException("F7");
        }

        public static int DelDiscrepancias(Identidad iden)
        {
            throw new NotImplementedException("F7");
        }
        #endregion

        #region Distribucion de Camareras
        public static DataTable GetDistribucionCamareras(int Modo, Identidad iden)
        {
            throw new NotImplementedException("F7");
        }

        public static DataTable RepDistribucionCamareras(Identidad iden)
        {
            throw new NotImplementedException("F7");
        }

        public static DataTable GetDistribucionCamarerasDetalle(int id_cama, Identidad iden)
        {
            throw new NotImplementedException("F7");
        }

        public static int PutDistribucionCamarerasDetalle(DistribucionCamarera elemento, Identidad iden)
        {
            throw new NotImplementedException("F7");
        }
        #endregion

        #region Preauditoria Nocturna
        public static DataSet PreauditoriaNocturna(Preauditoria elemento, Identidad iden)
        {
            throw new NotImplementedException("F7");
        }

        public static DataSet PreauditoriaNocturnaHist(bool todo, DateTime fecha, Identidad iden)
        {
            throw new NotImplementedException("F7");
        }
        #endregion

        #region Cierre
        public static DateTime CIERAuditoriaNocturna(Cierre elemento, int s, string p, Identidad iden)
        {
            throw new NotImplementedException("F7");
        }

        public static DataTable GetCIEREstadisticasManuales(Identidad iden)
        {
            throw new NotImplementedException("F7");
        }

        public static int PutCIEREstadisticasManuales(int id_noex, float valor_fijo, Identidad iden)
        {
            throw new NotImplementedException("F7");
        }

        public static DataTable GetCIEROpcionesCierre(Identidad iden)
        {
            throw new NotImplementedException("F7");
        }

        public static DateTime GetCIERUltimaPreauditoria(Identidad iden)
        {
            throw new NotImplementedException("F7");
        }

        public static DataTable GetCIERDescuentoHabitaciones(Identidad iden)
        {
            throw new NotImplementedException("F7");
        }

        public static DataTable GetCIERAbonosCombo(Identidad iden)
        {
            throw new NotImplementedException("F7");
        }

        public static int GetCIERVerificarSeguidos(Identidad iden)
        {
            throw new NotImplementedException("F7");
        }

        public static DataTable GetHCIERAuditoriasAnteriores(DateTime fecha, Identidad iden)
        {
            throw new NotImplementedException("F7");
        }

        public static DataSet GetHCIERReportes(int id_zeje, int orden, int id_list, Identidad iden)
        {
            throw new NotImplementedException("F7");
        }

        public static string GetCIERConfiguracionReporte(int orden, Identidad iden)
        {
            throw new NotImplementedException("F7");
        }

        public static int GetZejePorFechaHotelera(DateTime fecha_hotelera, Identidad iden)
        {
            throw new NotImplementedException("F7");
        }

        public static DataTable GetHCIERAuditoriasAnterioresDet(int id_zeje, Identidad iden)
        {
            throw new NotImplementedException("F7");
        }
        #endregion

        #region Reservas, Habitaciones y Monedas Incorrectas
        public static DataSet AUDReservasHabitacionesIncorrectas(ReseHabiIncoFiltro elemento2, Identidad iden)
        {
            throw new NotImplementedException("F7");
        }
        #endregion
    }
}
