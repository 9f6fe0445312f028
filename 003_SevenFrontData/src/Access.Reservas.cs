using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Objects;

namespace Seven.Front.Data
{
    public partial class Access
    {
        #region Mensajes
        public static DataTable GetMensajes(int id_face, int id_mens, bool eliminado, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static DataTable RepMensajes(Mensaje elemento, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static int PutMensajes(Mensaje elemento, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }
        #endregion

        #region Grupos
        public static DataTable GetGrupos(Grupo elemento, GrupoFiltro elemento2, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static int PutGrupos(Grupo elemento, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }
        #endregion

        #region Reservas
        public static float GetReservasPrecio(int id_cont, int id_uhab, int id_ralo, DateTime fecha_ent, DateTime fecha_sal, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static DataTable GetReservas(Reserva elemento, ReservaFiltro p1, bool Eliminado, bool p3, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static DataTable RepReservas(Reserva elemento, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static int PutReservas(Reserva elemento, string motivo, DataTable detalle, bool forzar, bool visualiza_carp, bool visualiza_care, bool edita_carp, bool edita_care, bool actualiza_tari, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static int Reserva2Rooming(int id_rese, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static DataTable GetReservaDetalle(int id_rese, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static int PutReservaDetalle(ReservaDetalle elemento, bool forzar, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static DataTable GetReservaCargosDirectos(int id_lres, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static int PutReservaCargosDirectos(ReservaCargoDirecto elemento, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static DataTable GetReservaCargosAgencia(int id_lres, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static int PutReservaCargosAgencia(ReservaCargoAgencia elemento, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static DataTable GetReservaPlazos(int id_rese, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static int PutReservaPlazos(ReservaPlazo elemento, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static float GetReseRoomCargosPrecio(int id_cont, int id_serv, DateTime fecha_desde, DateTime fecha_hasta, bool agencia, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static int GenReseRoomPlazos(bool rese, int id_elem, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static int DuplicarReseRoom(bool Reserva, int id_elem, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }
        #endregion

        #region Disponibilidad de Cupos
        public static DataSet GetDisponibilidadCupos(int id_cont, DateTime FecIni, DateTime FecFin, bool Solicitadas, bool Confirmadas, bool ListaEsp, bool Release, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }
        #endregion

        #region Pre-asignación de Habitaciones
        public static DataTable GetPreasignacionHabitaciones(PreasignacionHabitacion elemento, PreasignacionHabitacionFiltro p1, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static int PutPreasignacionHabitaciones(PreasignacionHabitacion elemento, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }
        #endregion

        #region EmailSender
        public static string GetCorreoRese(int IdRese, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static string GetCorreoRoom(int IdRoom, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static int SendReservas(int id_rese, bool forzar, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static int SendRoomings(int id_room, bool forzar, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }
        #endregion

        #region ReseRoomDetalle
        public static DataTable GetReseRoomAsignacionHabi(DateTime fec_ent_ini, DateTime fec_ent_fin, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }

        public static int PutReseRoomAsignacionHabi(ReseRoomDetalle elemento, Identidad iden)
        {
            throw new NotImplementedException("F2");
        }
        #endregion
    }
}
