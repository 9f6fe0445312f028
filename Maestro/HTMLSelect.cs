using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Data; //Para los DataTable.

namespace Maestro
{
    public class HTMLSelect
    {
        /// <summary>
        /// Función que genera el select.
        /// </summary>
        /// <param name="datos">Debe tener el primer campo del ID y de ahí los demás serán los que se mostrarán.</param>
        /// <param name="idxPrimaria">El índice de la primaria para obtener la clave.</param>
        /// <param name="mostrarPrimaria">Indica si también se deberá de mostrar la primaria.</param>
        /// <param name="Nombre">Nombre del control.</param>
        /// <param name="sellink">Optional: Liga a ejecutar.</param>
        /// <param name="IdElegir">Optional. Identificador a marcar con el SELECTED.</param>
        /// <param name="ancho">Optional. Ancho del DropDownList. Por el default el ancho es de 130.</param>
        /// <returns></returns>
        public static string Generar(DataTable datos, int idxPrimaria, bool mostrarPrimaria, string Nombre, string sellink,
            long IdElegir, int ancho = 130)
        {
            StringBuilder resultado = new StringBuilder();

            resultado.Append("<select name=\"" + Nombre + "\" id=\"" + Nombre + "\" onchange=\"" + 
                sellink + "\" style=\"width: " + ancho + "px;\">");

            foreach (DataRow fila in datos.Rows)
            {
                string selected = "";
                if (fila[idxPrimaria].ToString().Equals(IdElegir.ToString()))
                    selected = "SELECTED";
                
                resultado.Append("<option value=\"" + WebUtility.HtmlEncode(fila[idxPrimaria].ToString()) + "\" " + selected + " >");

                for (int i = 0; i < fila.ItemArray.Length; i++)
                {
                    if (i == idxPrimaria)
                    {
                        if (mostrarPrimaria)
                        resultado.Append(WebUtility.HtmlEncode(fila[i].ToString()) + " - ");
                    }
                    else
                        resultado.Append(WebUtility.HtmlEncode(fila[i].ToString()) + " - ");
                }

                //Remover el último guión de la cadena.
                resultado = new StringBuilder(resultado.ToString().Remove(resultado.Length - 2));

                resultado.Append("</option>");
            }

            return resultado.Append("</select>").ToString();
        }

        public static string Generar2(DataTable datos, int idxPrimaria, bool mostrarPrimaria, string Nombre, string sellink,
                    long IdElegir, int ancho)
        {
            string resultado = "";

            resultado += "<select name=\"" + Nombre + "\" id=\"" + Nombre + "\" onchange=\"" +
                sellink + "\" style=\"width: " + ancho + "px;\">";

            foreach (DataRow fila in datos.Rows)
            {
                string selected = "";
                if (fila[idxPrimaria].ToString().Equals(IdElegir.ToString()))
                    selected = "SELECTED";

                resultado += "<option value=\"" + WebUtility.HtmlEncode(fila[idxPrimaria].ToString()) + "\" " + selected + " >";

                for (int i = 0; i < fila.ItemArray.Length; i++)
                {
                    if (i == idxPrimaria)
                    {
                        if (mostrarPrimaria)
                            resultado += (WebUtility.HtmlEncode(fila[i].ToString()) + " - ");
                    }
                    else
                        resultado += (WebUtility.HtmlEncode(fila[i].ToString()) + " - ");
                }

                //Remover el último guión de la cadena.
                resultado = resultado.Remove(resultado.Length - 2);
                resultado += "</option>";
            }
            return resultado += "</select>";
        }

        /// <summary>
        /// Función que genera las opciones de un select.
        /// </summary>
        /// <param name="datos">Debe tener el primer campo del ID y de ahí los demás serán los que se mostrarán.</param>
        /// <param name="idxPrimaria">El índice de la primaria para obtener la clave.</param>
        /// <param name="mostrarPrimaria">Indica si también se deberá de mostrar la primaria.</param>
        /// <param name="Nombre">Nombre del control.</param>
        /// <param name="sellink">Optional: Liga a ejecutar.</param>
        /// <param name="IdElegir">Optional. Identificador a marcar con el SELECTED.</param>
        /// <param name="ancho">Optional. Ancho del DropDownList. Por el default el ancho es de 130.</param>
        /// <returns></returns>
        public static string GenerarOptions(DataTable datos, int idxPrimaria, bool mostrarPrimaria, string Nombre, string sellink, 
            long IdElegir, int ancho = 130)
        {
            string resultado = "";

            foreach (DataRow fila in datos.Rows)
            {
                string selected = "";
                if (fila[idxPrimaria].ToString().Equals(IdElegir.ToString()))
                    selected = "SELECTED";

                resultado += "<option value=\"" + WebUtility.HtmlEncode(fila[idxPrimaria].ToString()) + "\" " + selected + " >";

                for (int i = 0; i < fila.ItemArray.Length; i++)
                {
                    if (i == idxPrimaria)
                    {
                        if (mostrarPrimaria)
                            resultado += (WebUtility.HtmlEncode(fila[i].ToString()) + " - ");
                    }
                    else
                        resultado += (WebUtility.HtmlEncode(fila[i].ToString()) + " - ");
                }

                //Remover el último guión de la cadena.
                resultado = resultado.Remove(resultado.Length - 2);
                resultado += "</option>";
            }
            return resultado ?? "";
        }

    }
}
