using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Objects;

namespace Seven.Front.Data
{
    public partial class Access
    {
        #region Vuelos
        public static DataTable GetVuelosEntradaCombo(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetVuelosSalidaCombo(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }
        #endregion

        #region Comboboxes de ManHab
        public static DataTable GetNacionalidadesCombo(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetHabitacionesCombo(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetHabitacionesComboReverse(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetHabitacionesComboAll(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetHabitacionesComboReverseAll(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetTipoHabitacionesCombo(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetTipoHabitacionesComboAll(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetUsoHabitacionesCombo(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetUsoHabitacionesComboAll(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetGruposCombo(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetRangoHabiCombo(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetCaracteristicasCombo(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }
        #endregion

        #region Comboboxes de TarMan
        public static DataTable GetServFactCombo(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetServFactComboReverse(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetServFactComboAll(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetServFactComboReverseAll(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetServFactXMonedaCombo(int id_mone, Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetTipoCobrosCombo(int Modo, int id_mone, Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetTipoFoliosCombo(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetEnlacesPrepagosCombo(int id_mone, Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetEnlacesPrepagosComboAll(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }
        #endregion

        #region Empresas, Mercados y Grupos de Disponibilidades
        public static DataTable GetEmpresasCombo(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetEmpresasComboAll(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetMercadosCombo(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetMercadosComboAll(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetGruposDisponibilidadesCombo(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }
        #endregion

        #region Folios Externos en Combobox
        public static DataTable GetFoliosExternosCombo(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetFoliosExternosComboReverse(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetFoliosExternosNoCCCombo(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetFoliosExternosNoCCComboReverse(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetFoliosExternosComboAll(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetFoliosExternosComboReverseAll(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetFoliosExternosNoCCComboAll(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }

        public static DataTable GetFoliosExternosNoCCComboReverseAll(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }
        #endregion

        #region Pisos Combo
        public static DataTable GetPisosCombo(Identidad iden)
        {
            throw new NotImplementedException("F1");
        }
        #endregion

        #region DynamicComboboxes
        public static DataTable GetDynamicCombobox(int id_combo, Identidad iden)
        {
            throw new NotImplementedException("F1");
        }
        #endregion
    }
}
