using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Objects;

namespace Seven.Front.Data
{
    public partial class Access
    {
        #region Perfiles
        public static DataTable GetCardexCombo(Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static DataTable GetCardexEmpresasCombo(Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static DataTable GetCardexClientesCombo(Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static DataTable GetPerfiles(int p0, Perfil elemento, PerfilFiltro p2, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static DataSet RepPerfiles(int Modo, Perfil elemento, PerfilFiltro elemento2, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static int PutPerfiles(Perfil elemento, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }
        #endregion

        #region Busqueda de clientes
        public static DataTable GetBusquedaClientes(BusquedaClientesFiltro elemento2, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }
        #endregion

        #region Rooming
        public static float GetRoomingPrecio(int id_cont, int id_uhab, int id_ralo, DateTime fecha_ent, DateTime fecha_sal, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static DataTable GetRooming(Rooming elemento, RoomingFiltro p1, bool Eliminado, bool p3, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static DataTable RepRooming(Rooming elemento, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static int PutRooming(Rooming elemento, DataTable detalle, bool forzar, bool forzar_release, bool actualiza_tari, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static int PutRoomingEstado(int id_room, int id_estado, string motivo, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static DataTable GetRoomingDetalle(int id_room, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static int PutRoomingDetalle(RoomingDetalle elemento, bool forzar, bool forzar_release, string motivo, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static DataTable GetRoomingHuespedes(int id_rool, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static int PutRoomingHuespedes(RoomingHuesped elemento, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static DataTable GetRoomingCargosDirectos(int id_rool, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static int PutRoomingCargosDirectos(RoomingCargoDirecto elemento, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static DataTable GetRoomingCargosAgencia(int id_rool, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static int PutRoomingCargosAgencia(RoomingCargoAgencia elemento, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static DataTable GetRoomingPlazos(int id_room, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static int PutRoomingPlazos(RoomingPlazo elemento, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }
        #endregion

        #region Historicos
        public static DataSet GetPlazosPrepagosRep(int Modo, DateTime FecIni, DateTime FecFin, int id_agen, int id_merc, int id_cont, bool incl_pend, bool incl_pend_hist, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static DataSet GetHISTHabiReseRoom(int Modo, int id_elem, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static DataSet GetHISTPrepagos(int Modo, HISTPrepago elemento, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static DataSet GetHISTReseRoom(int Modo, HISTReseRoom elemento, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static int RecuperarReserva(int id_elem, bool tipo, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static DataSet GetHISTHabitaciones(int Modo, HISTHabitacion elemento, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static DataTable GetHISTFoliosExternos(int Modo, HISTFolioExterno elemento, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static DataSet GetHISTClientes(int Modo, HISTCliente elemento, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static DataSet GetHISTRepitentes(int Modo, HISTRepitente elemento, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static DataSet GetHISTCHATCF(int Modo, HISTCHATCF elemento, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }

        public static DataSet GetHISTModificaciones(int Modo, HISTModificacion elemento, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }
        #endregion

        #region Registros sin Perfiles
        public static DataSet RegistrosSinPerfiles(RegSinPerfFiltro elemento2, Identidad iden)
        {
            throw new NotImplementedException("F3");
        }
        #endregion
    }
}
