using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Settings.Objects;

namespace Seven.Front.Settings.Data
{
    public partial class Access
    {
        #region Nacionalidad
        public static DataTable GetNacionalidades(int Modo, Nacionalidad elemento, string Elementos, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static DataTable GetNacionalidadesCombo(Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static int PutNacionalidades(Nacionalidad elemento, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }
        #endregion

        #region UsoHabitacion
        public static DataTable GetRegAlojCombo(Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static DataTable GetUsoHabitaciones(int Modo, UsoHabitacion elemento, string Elementos, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static int PutUsoHabitaciones(UsoHabitacion elemento, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static DataTable GetUsoHabitacionesCombo(Identidad iden)
        {
            throw new NotImplementedException("S1");
        }
        #endregion

        #region Impuesto
        public static DataTable GetImpuestos(int Modo, Impuesto elemento, string Elementos, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static DataTable GetImpuestosCombo(Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static DataTable GetImpuestosMoneda(int IdImpu, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static int PutImpuestos(Impuesto elemento, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static int PutImpuestosMoneda(ImpuestoMoneda elemento, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }
        #endregion

        #region TipoHabitacion
        public static int PutTipoHabitaciones(TipoHabitacion elemento, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static DataTable GetTipoHabitacionesCombo(Identidad iden)
        {
            throw new NotImplementedException("S1");
        }
        #endregion

        #region Caracteristica
        public static DataTable GetCaracteristicas(int Modo, Caracteristica elemento, string Elementos, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static int PutCaracteristicas(Caracteristica elemento, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static DataTable GetCaracteristicasCombo(Identidad iden)
        {
            throw new NotImplementedException("S1");
        }
        #endregion

        #region GrupoDisponibilidad
        public static DataTable GetGruposDisponibilidades(int Modo, GrupoDisponibilidad elemento, string Elementos, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static DataTable GetGruposDisponibilidadesTipoHabi(int IdDisp, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static int PutGruposDisponibilidades(GrupoDisponibilidad elemento, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static int PutGruposDisponibilidadesTipoHabi(int IdDisp, string Elementos, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static DataTable GetGruposDisponibilidadesCombo(Identidad iden)
        {
            throw new NotImplementedException("S1");
        }
        #endregion

        #region RangoHabi
        public static DataTable GetRangoHabiCombo(Identidad iden)
        {
            throw new NotImplementedException("S1");
        }
        #endregion

        #region RegimenAlojamiento
        public static DataTable GetRegimenesAlojamiento(RegimenAlojamiento elemento, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static DataTable RepRegimenesAlojamiento(RegimenAlojamiento elemento, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static int PutRegimenesAlojamiento(RegimenAlojamiento elemento, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static int DelRegimenesAlojamiento(int id_ralo, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static DataTable GetRegimenesAlojamientoCombo(Identidad iden)
        {
            throw new NotImplementedException("S1");
        }
        #endregion

        #region RegimenAlojamientoConceptos
        public static DataTable GetRegAlojConceptos(int id_ralo, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static int PutRegAlojConceptos(RegAlojConcepto elemento, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static int DelRegAlojConceptos(int id_rali, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }
        #endregion

        #region RegimenAlojamientoPrecios
        public static DataTable GetRegAlojPrecios(int id_rali, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static int PutRegAlojPrecios(RegAlojPrecio elemento, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static int DelRegAlojPrecios(int id_rald, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }
        #endregion

        #region NacionalidadIdioma
        public static DataTable GetNacionalidadesIdiomas(NacionalidadIdioma elemento, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static DataTable RepNacionalidadesIdiomas(NacionalidadIdioma elemento, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }

        public static int PutNacionalidadesIdiomas(NacionalidadIdioma elemento, Identidad iden)
        {
            throw new NotImplementedException("S1");
        }
        #endregion

        #region Idioma
        public static DataTable GetIdiomasCombo(Identidad iden)
        {
            throw new NotImplementedException("S1");
        }
        #endregion
    }
}
