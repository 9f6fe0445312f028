using System;
using System.Data;
using System.Data.SqlClient;
using Seven.Front.Settings.Globals;
using Seven.Front.Settings.Objects;

namespace Seven.Front.Settings.Data
{
    /// <summary>
    /// Reads and writes of the management database: currencies, languages, data sets, operators,
    /// menus' applications and options, papers and the log sheet.
    /// </summary>
    public class External
    {
        /// <summary>
        /// Writes one log-sheet row for option opc inside the caller's connection and transaction,
        /// so it commits or rolls back with the change it tells of.
        /// </summary>
        public static void PutSevenManLogSheet(int opc, string text, SqlConnection conn, SqlTransaction tran, Identidad iden)
        {
            try
            {
                Cache myCache = MainCache.GetCache(iden.U);
                SqlCommand cmd = new SqlCommand("INSERT INTO [" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Log_Sheet] " +
                                                " (Marca, id_terminal, observaciones, id_oper, id_datos, id_opc) VALUES " +
                                                " (@Fecha, (SELECT TOP 1 id_terminal FROM [" + Configuracion.SEVEN_MAN_DB + "].[dbo].[Terminales] ORDER BY id_terminal ASC), " +
                                                " @Anotacion, @IdUsuario, @IdDatos, @Opcion)");
                cmd.Parameters.Add("@Fecha", SqlDbType.DateTime).Value = DateTime.Now;
                cmd.Parameters.Add("@Anotacion", SqlDbType.VarChar, 255).Value = text + " [" + myCache.Nombre + " @ " + myCache.UsrIP + "]";
                cmd.Parameters.Add("@IdUsuario", SqlDbType.Int).Value = iden.U;
                cmd.Parameters.Add("@IdDatos", SqlDbType.Int).Value = myCache.IdDatosIPM;
                cmd.Parameters.Add("@Opcion", SqlDbType.Int).Value = opc;
                cmd.Connection = conn;
                cmd.Transaction = tran;
                cmd.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
        }

        public static DataTable GetSevenManMonedas()
        {
            throw new NotImplementedException("M");
        }

        public static DataTable GetSevenManMonedasXID(int IdMoneda)
        {
            throw new NotImplementedException("M");
        }

        public static float GetSevenManTasaMonedas(int IdMoneda)
        {
            throw new NotImplementedException("M");
        }

        public static DataTable GetSevenManLogSheet(DateTime Inicio, DateTime Final, int Pagina, Identidad iden)
        {
            throw new NotImplementedException("M");
        }

        public static DataTable GetSevenManIdiomas()
        {
            throw new NotImplementedException("M");
        }

        public static DataTable GetSevenManDatos(int IdJuego)
        {
            throw new NotImplementedException("M");
        }

        public static DataTable GetSevenManJuegosDatos()
        {
            throw new NotImplementedException("M");
        }

        public static string GetSevenManNombreEntidad()
        {
            throw new NotImplementedException("M");
        }

        public static DataTable GetOperadores()
        {
            throw new NotImplementedException("M");
        }

        public static DataTable GetModulos()
        {
            throw new NotImplementedException("M");
        }

        public static DataTable GetAplicaciones(int id_modulo)
        {
            throw new NotImplementedException("M");
        }

        public static DataTable GetDatos(int id_modulo)
        {
            throw new NotImplementedException("M");
        }

        public static DataTable GetOpciones(int id_app)
        {
            throw new NotImplementedException("M");
        }

        public static DataSet GetBitacora(Bitacora elemento)
        {
            throw new NotImplementedException("M");
        }

        public static DataTable GetManPapeles()
        {
            throw new NotImplementedException("M");
        }
    }
}
