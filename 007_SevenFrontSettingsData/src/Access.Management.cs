using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Settings.Objects;

namespace Seven.Front.Settings.Data
{
    public partial class Access
    {
        #region ConfigFront
        public static int PutConfigFront(ConfigFront elemento, ConfigFront original, Identidad iden)
        {
            throw new NotImplementedException("M");
        }

        public static int PutConfigFrontMH(ConfigFront elemento, ConfigFront original, Identidad iden)
        {
            throw new NotImplementedException("M");
        }
        #endregion

        #region Impresora
        public static string GetImpresora(int id_repo, Identidad iden)
        {
            throw new NotImplementedException("M");
        }

        public static DataTable GetPapeles(int id_repo, Identidad iden)
        {
            throw new NotImplementedException("M");
        }

        public static DataTable GetImpresoras(Identidad iden)
        {
            throw new NotImplementedException("M");
        }

        public static int PutImpresoras(Impresora elemento, Identidad iden)
        {
            throw new NotImplementedException("M");
        }
        #endregion
    }
}
