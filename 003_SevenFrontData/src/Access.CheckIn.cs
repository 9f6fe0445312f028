using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Objects;

namespace Seven.Front.Data
{
    public partial class Access
    {
        #region OperacionHotel y CheckIn
        public static DataTable GetConcProdCombo(Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetConcProdComboReverse(Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static float GetOHPrecioImpuestos(int id_face, int id_cont, int id_uhab, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetOHEmpresasXTarifaHidden(int id_cont, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetOHUsosHabXTipoHabHidden(Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetOHUsosHabXHabCombo(int id_habi, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetOHAdosadaCombo(int id_face, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetOHHabitacionesCombo(int Modo, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetOrigenes(Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static int GetOHIdHabiXHabitacion(string habitacion, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetOHRoomingHuespedes(Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetOHHuespedes(int id_face, int ModoEdicion, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static int PutOHHuespedes(OHHuesped elemento, int ModoEdicion, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetOHAdosadas(int id_face, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetOHCheckIn(OHCheckIn elemento, int ModoEdicion, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static int PutOHCheckIn(OHCheckIn elemento, int ModoEdicion, bool Anulando, DataTable Huespedes, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable OHBeginCheckIn(bool ReservaRL, int Id, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetOHPrecios(int id_face, float precio, DateTime fecha_sal, int id_cont, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetOHCheckInReservasRL(bool ReservaRL, OHCheckInFiltroResRL elemento2, bool Confirmadas, bool VIP, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetOHResRLFilCombos(int Modo, bool ReservaRL, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetOHGruposHabiCombo(Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetOHCheckInHabiFiltro(int Modo, OHCheckInHabiFiltro elemento2, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetOHHabiSeparadasCombo(Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetOHOperadoresFil(Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetOHCheckInFiltro(OHCheckInFiltro elemento2, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetOHOrigenesFilCombo(Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetOHAdosadasFilCombo(Identidad iden)
        {
            throw new NotImplementedException("F4");
        }
        #endregion

        #region Facturas
        public static DataTable GetOHFacturas(int id_face, bool folio_ext, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static int PutOHFacturas(OHFactura elemento, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static int PutFEPerfil(int id_tarj, int id_cardex, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }
        #endregion

        #region CargosAutomaticos
        public static DataTable GetOHCargosAutomaticos(int Modo, int id_fact, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static int PutOHCargosAutomaticos(OHCargoAutomatico elemento, int orden_fact, int id_face, bool folio_ext, int id_mone, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }
        #endregion

        #region Transferencia o Redirección de Cargos
        public static DataTable GetOHFacturasCombo(int id_face, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetOHRedirCargos(int id_face, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static int PutOHRedirCargos(OHRedirCargo elemento, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }
        #endregion

        #region Cambio de habitacion
        public static int PutOHCambioHabitacion(int id_face, int id_habi, int id_uhab, float precio, string motivo, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }
        #endregion

        #region Bloque de Check-Ins
        public static DataTable GetOHGrupCheckIns(int id_grup, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }
        #endregion

        #region Check-In desde Reservas RL
        public static DataTable GetOHCheckInRLInme(string ElementosOK, string ElementosMAL, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }
        #endregion

        #region Disponibilidad Habitaciones
        public static DataSet GetDisponibilidadHabitacionesDetalle(int id_habi, DateTime fecha, int estado, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataSet GetDisponibilidadHabitaciones(DateTime FecIni, DateTime FecFin, int id_thab, bool combo, bool orden, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static int PutDHCambioHabitacion(int reserva, int numero, int id_habi_ori, int id_habi_des, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }
        #endregion

        #region Bloqueo de Habitaciones
        public static DataTable GetBloqueoHabitaciones(BloqueoHabitacion elemento, BloqueoHabitacionFiltro p1, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static DataTable GetBloqueoHabitacionesHabis(int id_thab, string piso, DateTime fecha_desde, DateTime fecha_hasta, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }

        public static int PutBloqueoHabitaciones(BloqueoHabitacion elemento, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }
        #endregion

        #region No Shows
        public static DataSet RepNoShows(DateTime fec_ini, DateTime fec_fin, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }
        #endregion

        #region TarjetasRegistro
        public static DataSet RepTarjetasRegistro(int modo, string elementos, int id_facn, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }
        #endregion

        #region CheckIntercambio
        public static DataSet RepCheckInter(int id_zeje, bool zantes, Identidad iden)
        {
            throw new NotImplementedException("F4");
        }
        #endregion
    }
}
