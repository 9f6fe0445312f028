/*
 * Builds the HTML of an accordion menu from a table of menu options, reading its rows in order. A
 * row whose Padre is 0 opens a new section with a header and a div, closing the section before it
 * first. Every other row becomes a link entry inside the section opened most recently, so rows
 * must arrive grouped, with each parent ahead of its children. When Modo is 1, each child also
 * gets a checkbox, an order dropdown and a hidden id, filled from the user's rows and numbered by
 * a shared counter.
 */
using System.Data;

namespace Seven.Front.Settings.Business
{
    public class Accordion
    {
        public static string Generar(int Modo, DataTable Datos, DataTable DatosUsr)
        {
            string html = "";
            // Only the first section's div gets the SevenMenuAccordionPrimer class; the flag is
            // cleared once that div is written.
            bool activo = true;
            // Tracks whether a section div is open, so the next header closes it before opening
            // its own.
            bool hayDatos = false;
            // Suffix for the Modo 1 control names: the first child gets cbAcco0, selAcco0 and
            // hidAcco0, the next cbAcco1 and so on; it only advances in Modo 1.
            int si = 0;

            foreach (DataRow Dr in Datos.Rows)

                if (int.Parse(Dr["Padre"].ToString()) == 0)
                {
                    if (hayDatos)
                        html += "<br /><br /></div>";

                    html += "<h3>\n" +
                            "<table>\n" +
                            "<tr>\n" +
                            "<td>\n" +
                            "<img style=\"width: 16px; height: 16px;\" src=\"img/" + Dr["Icono"] + "\" />\n" +
                            "</td>\n" +
                            "<td>\n" +
                            "&nbsp;<a href=\"#\"><span style=\"font-size: 8pt;\">" + Dr["Descripcion"] + "</span></a>\n" +
                            "</td>\n" +
                            "</tr>\n" +
                            "</table>\n" +
                            "</h3>\n";
                    if (activo)
                    {
                        html += "<div class=\"SevenMenuAccordionPrimer\">\n"; ;
                        activo = false;
                    }
                    else
                        html += "<div>\n";
                    hayDatos = true;
                }
                else
                {
                    // Each child entry ends with the literal $HAYOPCIONES$ marker, which this
                    // method leaves in the output unchanged.
                    html += "<table>\n" +
                            "<tr>\n" +
                            "<td>\n" +
                            "<img style=\"width: 16px; height: 16px;\" src=\"img/" + Dr["Icono"] + "\" />\n" +
                            "</td>\n" +
                            "<td>\n" +
                            "<a href=\"" + Dr["Direccion"] + "\"><span style=\"font-size: 8pt;\">&nbsp;" + Dr["Descripcion"] + "</a>&nbsp;</span>\n" +
                            "</td>\n" +
                            "<td>\n" +
                            "<a href=\"#\" onclick=\"window.open('" + Dr["Direccion"] + "', '_blank');\"><img src=\"img/application-export.png\" /></a>\n" +
                            "</td>\n" +
                            "</tr>\n" +
                            "</table>\n" +
                            "$HAYOPCIONES$";

                    if (Modo == 1)
                    {
                        int IdOpcion = int.Parse(Dr["IdOpcion"].ToString());
                        int orden = 0;
                        string check = "";

                        // Scans every user row, so if several share this IdOpcion the last one's
                        // Orden wins; with no match the box stays unchecked and orden stays 0.
                        foreach (DataRow FilaUsr in DatosUsr.Rows)
                        {
                            if (IdOpcion == int.Parse(FilaUsr["IdOpcion"].ToString()))
                            {
                                check = "checked";
                                orden = int.Parse(FilaUsr["Orden"].ToString());
                            }
                        }

                        // Clicking the dropdown ticks the checkbox with the same suffix through
                        // jQuery.
                        html += "<table>\n" +
                                "<tr>\n" +
                                "<td>\n" +
                                "<input type=\"checkbox\" name=\"cbAcco" + si + "\" id=\"cbAcco" + si + "\" " + check + " />\n" +
                                "</td>\n" +
                                "<td>\n" +
                                "<select name=\"selAcco" + si + "\" onclick=\"$('#cbAcco" + si + "').prop('checked', true);\">";

                        // Offers orders 0 to 100 inclusive and preselects the stored order; a
                        // stored order outside that range leaves no option marked.
                        for (int z = 0; z <= 100; z++)
                        {
                            string selected = "";

                            if (z == orden)
                                selected = "selected";

                            html += "<option value=\"" + z + "\" " + selected + ">" + z + "</option>";
                        }
                        html += "</select></td>\n" +
                            "<td>\n" +
                            "<input type=\"hidden\" name=\"hidAcco" + si + "\" value=\"" + Dr["IdOpcion"] + "\" /></td>\n" +
                            "</tr>\n" +
                            "</table>\n";
                        si++;
                    }
                }

            // Closes the last open section; with no rows at all the result is just </div>.
            return html + "</div>";
        }
    }
}
