namespace Maestro
{
    public class MPaginacion
    {
        /// <summary>
        /// Función que se encarga de obtener el total de páginas que
        /// se generarán de acuerdo a los registros proporcionados.
        /// </summary>
        /// <param name="total">Cantidad de registros.</param>
        /// <param name="filasxpags">Registros a mostrar por página.</param>
        /// <returns></returns>
        public static int ObtenerPaginas(int total, int filasxpags)
        {
            // filasxpags must not be 0, or the integer division throws. Integer division drops any
            // partial page.
            int paginas = total / filasxpags;

            // A remainder adds one more page: 25 rows at 10 per page gives 2 + 1 = 3. 0 rows gives
            // 0 pages.
            if (total % filasxpags != 0)
                paginas++;

            return paginas;
        }
    }
}
