using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Settings.Objects;

namespace Seven.Front.Settings.Data
{
    public partial class Access
    {
        #region Estadistico
        public static DataTable GetTerminalesTC(Identidad iden)
        {
            throw new NotImplementedException("S4");
        }
        #endregion

        #region Queries
        public static DataTable GetExpresionesEstadisticas(Identidad iden)
        {
            throw new NotImplementedException("S4");
        }

        public static DataTable GetExpresionesNoOperEstadisticas(Identidad iden)
        {
            throw new NotImplementedException("S4");
        }

        public static DataTable GetComposicionesEstadisticas(Identidad iden)
        {
            throw new NotImplementedException("S4");
        }

        public static DataTable GetExpresionesCombo(Identidad iden)
        {
            throw new NotImplementedException("S4");
        }

        public static DataTable GetExpresionesRalo(int id_expre, Identidad iden)
        {
            throw new NotImplementedException("S4");
        }

        public static DataTable GetExpresionesMone(int id_expre, Identidad iden)
        {
            throw new NotImplementedException("S4");
        }

        public static DataTable GetExpresionesUhab(int id_expre, Identidad iden)
        {
            throw new NotImplementedException("S4");
        }

        public static DataTable GetExpresionesCont(int id_expre, Identidad iden)
        {
            throw new NotImplementedException("S4");
        }

        public static DataTable GetExpresionesNaci(int id_expre, Identidad iden)
        {
            throw new NotImplementedException("S4");
        }
        #endregion

        #region Configuracion Cierre
        public static int ResetConfigAuditoria(Identidad iden)
        {
            throw new NotImplementedException("S4");
        }

        public static DataTable GetConfigCierre(ConfigCierre elemento, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("S4");
        }

        public static int PutConfigCierre(ConfigCierre elemento, Identidad iden)
        {
            throw new NotImplementedException("S4");
        }
        #endregion

        #region Config Auditoria
        public static DataTable GetConfigAuditoria(ConfigAuditoria elemento, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("S4");
        }

        public static DataTable RepConfigAuditoria(ConfigAuditoria elemento, bool Eliminado, Identidad iden)
        {
            throw new NotImplementedException("S4");
        }
        #endregion
    }
}
