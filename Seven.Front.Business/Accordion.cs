/*
 * Turns a flat, ordered menu table into accordion HTML. A row whose Padre is 0 opens a section
 * made of an h3 header and a div. Every other row adds a link table to the section that is
 * currently open, so each parent must come before its children in the input. In mode 1, each child
 * also gets a checkbox, an order selector and a hidden id, prefilled from the user's saved
 * options.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Net;


namespace Seven.Front.Business
{
    public class Accordion
    {
        /// <summary>
        /// Datos needs Padre, Icono, Descripcion and Direccion columns, and in mode 1 also
        /// IdOpcion. DatosUsr is read only when Modo is 1. If int.Parse cannot read a value, it
        /// throws FormatException. For an empty Datos the result is just "&lt;/div&gt;".
        /// </summary>
        public static String Generar(int Modo, DataTable Datos, DataTable DatosUsr)
        {
            string Acordeon = "";
            bool Primer = true;
            int Contador = 0;

            // Set once the first section is open, so every later parent row first closes the
            // previous div.
            bool Hizo1 = false;
            foreach (DataRow Fila in Datos.Rows)
            {
                if (int.Parse(Fila["Padre"].ToString()) == 0)
                {
                    if (Hizo1)
                    {
                        Acordeon += "<br /><br /></div>";
                    }
                    Acordeon += "<h3>\n" +
                                    "<table>\n" +
                                        "<tr>\n" + 
                                            "<td>\n" +
                                                    "<img style=\"width: 16px; height: 16px;\" src=\"img/" + Fila["Icono"] + "\" />\n" +
                                            "</td>\n" +
                                            "<td>\n" +
                                                "&nbsp;<a href=\"#\"><span style=\"font-size: 8pt;\">" + WebUtility.HtmlEncode(Fila["Descripcion"].ToString()) + "</span></a>\n" +
                                            "</td>\n" +
                                     "</tr>\n" +
                                     "</table>\n" +
                                 "</h3>\n";
                    if (Primer)
                    {
                        Acordeon += "<div class=\"SevenMenuAccordionPrimer\">\n";
                    }
                    else
                    {
                        Acordeon += "<div>\n";
                    }
                    Hizo1 = true; 
                }
                else
                {
                    // Each child offers its address twice: as the inline link and as an export
                    // icon that opens it in a new window. The $HAYOPCIONES$ token is appended
                    // literally after each child table.
                    Acordeon += "<table>\n" + 
                                     "<tr>\n" + 
                                         "<td>\n" + 
                                              "<img style=\"width: 16px; height: 16px;\" src=\"img/" + Fila["Icono"] + "\" />\n" + 
                                         "</td>\n" + 
                                         "<td>\n" + 
                                             "<a href=\"" + Fila["Direccion"] + "\"><span style=\"font-size: 8pt;\">&nbsp;" + WebUtility.HtmlEncode(Fila["Descripcion"].ToString()) + "</a>&nbsp;</span>\n" + 
                                         "</td>\n" + 
                                         "<td>\n" +
                                            "<a href=\"#\" onclick=\"window.open('"+Fila["Direccion"]+"', '_blank');\"><img src=\"img/application-export.png\" /></a>\n"+
                                         "</td>\n" + 
                                     "</tr>\n" +
                                "</table>\n" +
                                "$HAYOPCIONES$";
                    
                    // The saved state comes from scanning all of DatosUsr for the same IdOpcion,
                    // and when several rows match, the last one sets the order. With no match, the
                    // checkbox stays unchecked and orden stays 0.
                    if (Modo == 1)
                    {
                        int idOpcion = int.Parse(Fila["IdOpcion"].ToString());

                        int orden = 0;
                        string isChecked = "";
                        foreach (DataRow dr in DatosUsr.Rows)
                        {
                            if (idOpcion == int.Parse(dr["IdOpcion"].ToString()))
                            {
                                isChecked = "checked";
                                orden = int.Parse(dr["Orden"].ToString());
                            }
                        }

                        // Contador pairs cbAcco, selAcco and hidAcco by index in one form post. It
                        // advances only for mode-1 child rows, so they get 0, 1, 2 in order
                        // regardless of the parents between them. Clicking the select also checks
                        // its box.
                        Acordeon += "<table>\n" +
                                     "<tr>\n" +
                                    "<td>\n<input type=\"checkbox\" name=\"cbAcco" + Contador + "\" id=\"cbAcco" + Contador + "\" "+ isChecked +" />\n</td>\n" +
                                    "<td>\n<select name=\"selAcco" + Contador + "\" onclick=\"$('#cbAcco" + Contador + "').prop('checked', true);\">";

                        // Lists orders 0 through 100, which is 101 options. Saved order 5
                        // preselects "5", and an unsaved option shows 0.
                        for (int i = 0; i <= 100; i++)
                        {
                            String selected = "";
                            if (i == orden)
                            {
                                selected = "selected";
                            }
                            Acordeon += "<option value=\"" + i + "\" "+selected+">" + i + "</option>";
                        }

                        Acordeon += "</select></td>\n" +
                                    "<td>\n<input type=\"hidden\" name=\"hidAcco" + Contador + "\" value=\"" + Fila["IdOpcion"] + "\" /></td>\n" +
                                    "</tr>\n" +
                                    "</table>\n";
                        Contador += 1;
                    }
                }
            }
            return Acordeon + "</div>";
        }
    }
}
