using System;
using System.Data; //Para los DataTable.
using System.Net;
using System.Text;

namespace Maestro
{
    /// <summary>
    /// Clase que se encarga de desplegar los datos ya paginados en forma de tabla en el sitio.
    /// </summary>
    public class MTabla
    {
        #region Propiedades.

        public MTabla()
        {}

        /// <summary>
        /// Datos a desplegar.
        /// </summary>
        private DataTable _Datos = new DataTable();
        public DataTable Datos
        {
            get { return _Datos; }
            set { _Datos = value; }
        }

        /// <summary>
        /// Columna primaria de los registros, debe existir para poder cargar un registro en caso de que se de clic editar.
        /// </summary>
        private int _IDXPrimaria;
        /// <summary>
        /// A zero-based position in Datos.Columns. It is read by number both as fila[IDXPrimaria]
        /// and through the column counter j.
        /// </summary>
        public int IDXPrimaria
        {
            get { return _IDXPrimaria; }
            set { _IDXPrimaria = value; }
        }

        /// <summary>
        /// Boleano que indica si puedo mostrar o no la primaria, por si es un registro que no tengo para que desplegar.
        /// Por ejemplo las opciones de las atecedentes.
        /// </summary>
        private bool _MostrarPrimaria;
        /// <summary>
        /// When false, the primary-key cell is left out of the output, but its value is still
        /// captured for the action links.
        /// </summary>
        public bool MostrarPrimaria
        {
            get { return _MostrarPrimaria; }
            set { _MostrarPrimaria = value; }
        }

        /// <summary>
        /// Nombre de las columnas que se desplegarán en la tabla. Con este valor también se limita la cantidad de columnas
        /// a mostrar.
        /// </summary>
        private string[] _NombreCols = { "" };
        /// <summary>
        /// Only the first min(NombreCols.Length, AnchoCols.Length) entries are used as header
        /// columns. The defaults give one column with an empty title and width 0.
        /// </summary>
        public string[] NombreCols
        {
            get { return _NombreCols; }
            set { _NombreCols = value; }
        }

        /// <summary>
        /// Arreglo con el ancho inicializado.
        /// </summary>
        private int[] _AnchoCols = new int[1];
        public int[] AnchoCols
        {
            get { return _AnchoCols; }
            set { _AnchoCols = value; }
        }

        //Botones extra.
        private string[] _BotonesExtra = { "" };
        public string[] BotonesExtra
        {
            get { return _BotonesExtra; }
            set { _BotonesExtra = value; }
        }

        /// <summary>
        /// Boleano que me indica si se mostraran las observaciones.
        /// </summary>
        private bool _Observa;
        public bool Observa
        {
            get { return _Observa; }
            set { _Observa = value; }
        }

        /// <summary>
        /// Indica si se selecciona el botón para editar.
        /// </summary>
        private bool _Edita = true;
        public bool Edita
        {
            get { return _Edita; }
            set { _Edita = value; }
        }

        /// <summary>
        /// Indica si se selecciona el botón para eliminar.
        /// </summary>
        private bool _Elimina = true;
        public bool Elimina
        {
            get { return _Elimina; }
            set { _Elimina = value; }
        }

        /// <summary>
        /// Indica si se muestra la columna de casillas para marcar los registros.
        /// </summary>
        private bool _Imprime = true;
        public bool Imprime
        {
            get { return _Imprime; }
            set { _Imprime = value; }
        }

        /// <summary>
        /// Liga del botón para mostrar las observaciones.
        /// </summary>
        private string _ObservaLink = "";
        public string ObservaLink
        {
            get { return _ObservaLink; }
            set { _ObservaLink = value; }
        }
        
        /// <summary>
        /// Liga del botón para editar.
        /// </summary>
        private string _EditaLink = "";
        public string EditaLink
        {
            get { return _EditaLink; }
            set { _EditaLink = value; }
        }

        /// <summary>
        /// Liga del botón para eliminar.
        /// </summary>
        private string _EliminaLink = "";
        public string EliminaLink
        {
            get { return _EliminaLink; }
            set { _EliminaLink = value; }
        }

        /// <summary>
        /// La consulta que se realizó, sin estar paginada.
        /// </summary>
        private string _Consulta = "";
        public string Consulta
        {
            get { return _Consulta; }
            set { _Consulta = value; }
        }

        /// <summary>
        /// Página para poder retornarla a la página.
        /// </summary>
        private int _Pagina = 1;
        public int Pagina
        {
            get { return _Pagina; }
            set { _Pagina = value; }
        }

        /// <summary>
        /// Máxima cantidad de páginas para poder retornar ese valor.
        /// </summary>
        private int _MaxPags = 1;
        public int MaxPags
        {
            get { return _MaxPags; }
            set { _MaxPags = value; }
        }

        private string _Nombre = "";
        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }

        private bool _Paginacion = true;
        public bool Paginacion
        {
            get { return _Paginacion; }
            set { _Paginacion = value; }
        }

        /// <summary>
        /// Estilos que se le aplicaran a las celdas del tipo TD de la tabla.
        /// </summary>
        private string _EstiloCSSCeldasTD = "";
        public string EstiloCSSCeldasTD
        {
            get { return _EstiloCSSCeldasTD; }
            set { _EstiloCSSCeldasTD = value; }
        }

        /// <summary>
        /// Boleano que indica si se desplegará el encabezado de la tabla.
        /// </summary>
        private bool _MostrarEncabezado = true;
        public bool MostrarEncabezado
        {
            get { return _MostrarEncabezado; }
            set { _MostrarEncabezado = value; }
        }

        /// <summary>
        /// Boleano que indica si se desplegará la etiqueta table, si esto es false, entonces únicamente se dibujarán
        /// los registros en forma de filas.
        /// </summary>
        private bool _EtiquetasTable = true;
        public bool EtiquetasTable
        {
            get { return _EtiquetasTable; }
            set { _EtiquetasTable = value; }
        }

        /// <summary>
        /// Cadena que será agregada a pagina; por ejemplo [pagina2].
        /// El objeto de esto es poder actualizar más de una tabla en la misma página ya sea de manera AJAX o con clic.
        /// </summary>
        private string _PaginacionNombreExtra = "";
        public string PaginacionNombreExtra
        {
            get { return _PaginacionNombreExtra; }
            set { _PaginacionNombreExtra = value; }
        }

        /// <summary>
        /// Imagen de previsualización en forma de lupa.
        /// </summary>
        private string _VerImagen = "img/magnifier.png";
        public string VerImagen
        {
            get { return _VerImagen; }
            set { _VerImagen = value; }
        }

        /// <summary>
        /// Imagen del editar en forma de lápiz.
        /// </summary>
        private string _EditarImagen = "img/pencil24.png";
        public string EditarImagen
        {
            get { return _EditarImagen; }
            set { _EditarImagen = value; }
        }

        /// <summary>
        /// La imagen del eliminar en forma de cruz.
        /// </summary>
        private string _EliminarImagen = "img/cross24.png";
        public string EliminarImagen
        {
            get { return _EliminarImagen; }
            set { _EliminarImagen = value; }
        }

        #endregion

        #region Métodos.

        /// <summary>
        /// Escapa una cadena para usarse dentro de una literal de JavaScript en un atributo.
        /// </summary>
        private static string CadenaJS(string valor)
        {
            StringBuilder sb = new StringBuilder();
            // A null value is treated as an empty string.
            foreach (char c in valor ?? "")
            {
                if (c == '\\' || c == '\'' || c == '"' || c < ' ' || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Función cuya función es generar los datos de la tabla.
        /// </summary>
        /// <returns></returns>
        public string Generar()
        {
            string resultado = "";

            // When false, only rows are produced, so the caller can append them to an existing
            // table.
            if (EtiquetasTable)
                resultado += "<table style=\"border-spacing: 0px; border-collapse: collapse;\" width=\"100%\">\n";

            //Conseguir el número máximo de aquellas columnas inicializadas.
            int numeroCols = 0;
            // Taking the shorter length keeps the index in range for both NombreCols and
            // AnchoCols.
            if (NombreCols.Length <= AnchoCols.Length)
                numeroCols = NombreCols.Length;
            else
                numeroCols = AnchoCols.Length;

            //Crear el encabezado de la tabla.
            if (MostrarEncabezado)
            {
                resultado += "<tr>\n";

                if (Imprime)
                    resultado += "<th class=\"ui-state-default\"><input type=\"checkbox\" name=\"ch\" onclick=\"marcarElementos(document.getElementsByName('" + Nombre + "'))\" /></th>";

                for (int i = 0; i < numeroCols; i++)
                {
                    // AnchoCols values are percentages. NombreCols values are inserted as raw
                    // HTML.
                    resultado += "<th class=\"ui-state-default\" width=\"" + AnchoCols[i] + "%\">" + NombreCols[i] + "</th>\n";
                }

                if (Observa)
                    resultado += "<th class=\"ui-state-default\"></th>";

                if (Edita)
                    resultado += "<th class=\"ui-state-default\"></th>";

                if (Elimina)
                    resultado += "<th class=\"ui-state-default\"></th>";
            }
            resultado += "</tr>\n";

            int j = 0;
            int iterador = 0;
            string primaria = "";
            string styleInline = "";

            //Si la cadena estiloCSSCeldasTD no está vacía, entonces agrega a la cadena style inlineCSS.
            if (!string.IsNullOrEmpty(EstiloCSSCeldasTD))
                styleInline = "style=\"" + EstiloCSSCeldasTD + "\"";

            // An empty Datos produces no data rows, but the header and the pager are still
            // written.
            foreach (DataRow fila in Datos.Rows)
            {
                //Poner el tr de apertura.
                resultado += "<tr>\n";

                //Agregar la columna del checkbox.
                if (Imprime)
                    resultado += "<td class=\"ui-widget-content\" " + styleInline + "><input type=\"checkbox\" name=\"" + Nombre + "\" /><input type=\"hidden\" id=\"ch" + Nombre + iterador + "\" name=\"ch" + Nombre + iterador + "\" value=\"" + WebUtility.HtmlEncode(fila[IDXPrimaria].ToString()) + "\"/></td>\n";

                // j tracks the column position so the cell at IDXPrimaria can be recognised. It is
                // reset after each row.
                foreach (DataColumn currentCol in Datos.Columns)
                {
                    //Guardar la primaria, aún si no se despliega en la tabla, debido a que para poder editar o eliminar
                    //la primaria es requerida.

                    if (j == IDXPrimaria)
                        primaria = fila[currentCol].ToString();
                    //Desplegar la primaria si en la variable MostrarPrimaria pasada como parámetro, es verdadera.
                    if (j != IDXPrimaria || MostrarPrimaria)
                        resultado += "<td class=\"ui-widget-content\" " + styleInline + ">" + fila[currentCol].ToString().Replace("$ITERADOR", iterador.ToString()) + "</td>\n";
                    // $ITERADOR in cell content becomes the row's zero-based index, letting cells
                    // refer to per-row ids such as ch{Nombre}{iterador}.
                    j++;
                }

                // $PRIMARIA is replaced with the JavaScript-escaped key, which is only correct if
                // the link template places $PRIMARIA inside a quoted string. The same rule applies
                // to EditaLink and EliminaLink.
                if (Observa)
                    resultado += "<td class=\"ui-widget-content\" " + styleInline + ">\n<a href=\"#\" onclick=\"" + ObservaLink.Replace("$PRIMARIA", CadenaJS(primaria)).Replace("$ITERADOR", iterador.ToString()) + "\">\n<img src=\"" + VerImagen + "\" alt=\"Editar\" />\n</a>\n</td>\n";

                if (Edita)
                    resultado += "<td class=\"ui-widget-content\" " + styleInline + ">\n<a href=\"#\" onclick=\"" + EditaLink.Replace("$PRIMARIA", CadenaJS(primaria)).Replace("$ITERADOR", iterador.ToString()) + "\">\n<img src=\"" + EditarImagen + "\" alt=\"Editar\" />\n</a>\n</td>\n";

                if (Elimina)
                {
                    resultado += "<td class=\"ui-widget-content\" " + styleInline + ">\n<a href=\"#\" onclick=\"" + EliminaLink.Replace("$PRIMARIA", CadenaJS(primaria)).Replace("$ITERADOR", iterador.ToString()) + "\">\n<img src=\"" + EliminarImagen + "\" alt=\"Eliminar\" />\n</a>\n</td>\n";
                    resultado += "</tr>\n";
                }

                //Reiniciar el iterador de columnas.
                j = 0;
                // Counts only the rows on this page, starting again at 0 on every call.
                iterador++;
            }
            resultado += "</tr>";
            if (EtiquetasTable)
                resultado += "</table>\n";

            //Si la consulta se llegó a hacer vacía*.
            if (string.IsNullOrEmpty(Consulta))
                Consulta = " ";

            //Si el MaxPags es 0, entonces hacer que la página sea 1 debido a que me obligará a hacer una excepción al no haber datos.
            if (MaxPags == 0)
                MaxPags = 1;

            //Obtener si tiene página anterior.
            int paginaAnterior = 1;
            // Clamped so the previous-page link on page 1 stays on page 1.
            if (Pagina > 1)
                paginaAnterior = Pagina - 1;

            //Obtener si tiene página siguiente.
            int paginaSiguiente = MaxPags;
            // Clamped so the next-page link on the last page stays there. With Pagina 3 and
            // MaxPags 3 it points to 3; with Pagina 1 it points to 2.
            if (Pagina < MaxPags)
                paginaSiguiente = Pagina + 1;

            // Escaped once and reused in all five pager handlers.
            string consultaJS = CadenaJS(Consulta);

            // Calls pagina{PaginacionNombreExtra}(page, consulta), which lets several tables on
            // one page each have their own pager function.
            if (Paginacion)
                resultado += "<table width=\"100%\" class=\"ui-state-default\" align=\"center\" style=\"text-decoration: none; border-spacing: 0px; white-space: nowrap; font-size: 11pt;\"><tr><td width=\"50%\"></td><td><a href=\"#\" onclick=\"pagina" + PaginacionNombreExtra + "(1, '" + consultaJS + "');\"><img src=\"img/arrow-stop-180.png\" alt=\"\" /></a></td><td><a href=\"#\" onclick=\"pagina" + PaginacionNombreExtra + "(" + paginaAnterior + ", '" + consultaJS + "');\"><img src=\"img/arrow-180.png\" alt=\"\" /></a></td><td>Página <input type=\"textbox\" style=\"width: 40px; text-align: center;\" onkeypress=\"paginaEnter(event, this.value, '" + consultaJS + "', " + MaxPags + ");\" value=\"" + Pagina + "\" /> /&nbsp;&nbsp;" + MaxPags + "</td><td><a href=\"#\" onclick=\"pagina" + PaginacionNombreExtra + "(" + paginaSiguiente + ", '" + consultaJS + "');\"><img src=\"img/arrow2.png\" alt=\"\" /></a></td><td><a href=\"#\" onclick=\"pagina" + PaginacionNombreExtra + "(" + MaxPags + ", '" + consultaJS + "');\"><img src=\"img/arrow-stop.png\" alt=\"\" /></a></td><td width=\"50%\"></td></tr></table>";

            return resultado;
        }
        #endregion
    }
}
