using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Objects;

namespace Seven.Front.Data
{
    public partial class Access
    {
        #region Impresoras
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
