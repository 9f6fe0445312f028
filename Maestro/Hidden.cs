using System.Data; //Para los DataTable.
using System.Net;

namespace Maestro
{
    /// <summary>
    /// Builds the manual-entry text box and description block for the hidden field named by
    /// NomElemento.
    /// </summary>
    public class Hidden
    {
        /// <summary>
        /// Arma una tabla con un textbox de entrada de valor manual y la descripción correspondiente.
        /// </summary>
        /// <param name="ID">Código en el catálogo.</param>
        /// <param name="Desc">Descripción del dato en el catálogo cuyo ID es "ID".</param>
        /// <param name="IdManual">Valor ingresado por el usuario.</param>
        /// <param name="NomElemento">Nombre del elemento para el cual será generado el campo hidden. Esto para asignarle el id shidden y el nombre al txtIDMan.</param>
        /// <returns></returns>
        public static string Generar(int ID, string Desc, string Nombre, string IdManual, string NomElemento)
        {
            // NomElemento is inserted unencoded into ids and the onblur function name
            // verDesc{NomElemento}Man. It must therefore be usable inside a JavaScript identifier.
            // Only IdManual is HTML-encoded.
            string ret = "<table><tr><td><input type=\"text\" id=\"txtIdMan" + NomElemento + "\" name=\"txtIdMan" + NomElemento + "\" value=\"" + WebUtility.HtmlEncode(IdManual) + "\" onblur=\"verDesc" + NomElemento + "Man()\" /><br /></td></tr><tr><td><div id=\"Desc" + NomElemento + "Man\">";

            //Generar la descripción en un sola función.
            ret += GenerarDesc(ID, Desc, Nombre);

            // The id Desc{NomElemento}Man on the div lets client code replace just this inner part
            // with fresh GenerarDesc output.
            ret += "</div></td></tr></table>";

            return ret;
        }

        /// <summary>
        /// Arma la descripción del nombre, para poder utilizarse para dibujar también por AJAX.
        /// </summary>
        /// <param name="ID">Identificador del nombre.</param>
        /// <param name="Desc">Descripción del nombre.</param>
        /// <returns></returns>
        public static string GenerarDesc(int ID, string Desc, string Nombre)
        {
            string ret;

            // The hidden input named Nombre carries the numeric ID, so the form posts the ID while
            // the user sees only Desc.
            ret = "<input type=\"hidden\" name=\"" + WebUtility.HtmlEncode(Nombre) + "\" id=\"" + WebUtility.HtmlEncode(Nombre) + "\" value=\"" + ID + "\" /><b><i>" + WebUtility.HtmlEncode(Desc) + "</b></i>";

            return ret;
        }
    }
}
