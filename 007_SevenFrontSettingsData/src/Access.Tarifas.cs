using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Settings.Objects;

namespace Seven.Front.Settings.Data
{
    public partial class Access
    {
        #region Plantillas de Precios
        public static int DuplicarPlantilla(int id_plnt_ori, string cod_plnt_dest, string desc_cont_dest, Identidad iden)
        {
            throw new NotImplementedException("S3");
        }
        #endregion

        #region Generar
        public static int PutPlantillasGenerar(int id_plnt, Identidad iden)
        {
            throw new NotImplementedException("S3");
        }
        #endregion

        #region Generar Precios
        public static int PutPlantillasGenerarPrecios(int id_plnt, bool Modo, int id_thab, float PrecAdultos, float PrecNinos, int id_cfag, float PrecCfag, int id_peri_ini, int id_peri_fin, int id_ttem, Identidad iden)
        {
            throw new NotImplementedException("S3");
        }
        #endregion

        #region Actualizar Precios
        public static int PutPlantillasActualizar(int id_plnt, int id_cont, Identidad iden)
        {
            throw new NotImplementedException("S3");
        }
        #endregion

        #region Fecha Hotelera
        public static DataTable GetPeriodosFecHotelCombo(bool Modo, int id_temp, Identidad iden)
        {
            throw new NotImplementedException("S3");
        }
        #endregion

        public static int PutPlantillaPreciosDirectoDet(int id_ponh, int id_peri, int cant_hab, double precio_hab, SqlConnection conn, SqlTransaction tran, Identidad iden)
        {
            throw new NotImplementedException("S3");
        }
    }
}
