/*
 * Builds small HTML fragments, with lines joined by "<br />", that describe one charge or one
 * room's availability detail for display in a page. Each static method asks Logica for a DataSet
 * and reads fixed table indexes and column names from it, so the order of tables returned by
 * Logica is part of the contract. The methods share no state and call one another nowhere. Most
 * text columns are HTML-encoded before concatenation. Dates and numbers are parsed from their
 * string form and formatted with the current culture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Seven.Front.Business;
using System.Data;
using Seven.Front.Objects;

namespace Seven.Front.Printing
{
    /// <summary>
    /// Holds only static methods; nothing is kept between calls.
    /// </summary>
    public class Print
    {
        /// <summary>
        /// Detail of one charge. Table 0 row 0 gives the header and is required. Table 2 adds an
        /// optional transfer line, table 1 adds call data, and tables 3/5 and 4/6 add up to two
        /// point-of-sale blocks. A parse failure outside the try blocks throws to the caller.
        /// </summary>
        public static string OFCargoDetalle(int id_line, bool folio, Identidad iden)
        {
            string s = "";
            DataSet ds = Logica.GetOFCargoDetalle(id_line, folio, iden);
            // DateTime.Parse on the column text throws FormatException if the value is DBNull,
            // because ToString() then gives an empty string; "d" prints the culture's short date.
            s += "Fecha: " + string.Format("{0:d}", DateTime.Parse(ds.Tables[0].Rows[0]["fecha_cargo"].ToString())) + "<br />";
            s += "Hora: " + string.Format("{0:HH:mm:ss}", DateTime.Parse(ds.Tables[0].Rows[0]["fecha_cargo"].ToString())) + "<br />";
            // The catch-all hides a missing or empty table 2 or a bad value. Text already appended
            // inside the block stays, so an error in the date parse leaves a partial line.
            try
            {
                // A non-empty room identifies the transfer by room; otherwise folio_ext identifies
                // it.
                if (!string.IsNullOrEmpty(ds.Tables[2].Rows[0]["habitacion"].ToString()))
                {
                    s += "TCF Hab:" + WebUtility.HtmlEncode(ds.Tables[2].Rows[0]["habitacion"].ToString());
                    s += " Chk:" + WebUtility.HtmlEncode(ds.Tables[2].Rows[0]["cheque_o"].ToString());
                    s += " (" + string.Format("{0:d}", DateTime.Parse(ds.Tables[2].Rows[0]["fecha_oper"].ToString()));
                    s += " Op:" + WebUtility.HtmlEncode(ds.Tables[2].Rows[0]["operador"].ToString()) + ")<br />";
                }
                else
                {
                    s += "TCF TCI:" + WebUtility.HtmlEncode(ds.Tables[2].Rows[0]["folio_ext"].ToString());
                    s += " Chk:" + WebUtility.HtmlEncode(ds.Tables[2].Rows[0]["cheque_o"].ToString());
                    s += " (" + string.Format("{0:d}", DateTime.Parse(ds.Tables[2].Rows[0]["fecha_oper"].ToString()));
                    s += " Op:" + WebUtility.HtmlEncode(ds.Tables[2].Rows[0]["operador"].ToString()) + ")<br />";
                }
            }
            catch { }
            s += "Concepto: " + WebUtility.HtmlEncode(ds.Tables[0].Rows[0]["cod_con0"].ToString().Trim()) + " " + WebUtility.HtmlEncode(ds.Tables[0].Rows[0]["desc_con0"].ToString().Trim()) + "<br />";
            // double.Parse uses the current culture, so the decimal separator in the stored text
            // must match the server culture.
            s += "Importe: " + string.Format("{0:N2}", double.Parse(ds.Tables[0].Rows[0]["importe"].ToString())) + "<br />";
            // N4 keeps four decimals, so a rate of 1.5 prints as 1.5000 in an invariant-like
            // culture.
            s += "Tasa:    " + string.Format("{0:N4}", double.Parse(ds.Tables[0].Rows[0]["tasa"].ToString())) + "<br />";
            // A non-zero corrige_a marks the charge as a correction; the same test is repeated
            // below to pick the card block and the reason line.
            s += int.Parse(ds.Tables[0].Rows[0]["corrige_a"].ToString()) != 0 ? "<span style=\"color: maroon;\"><b>CORRECCION !</b></span><br />" : "";
            // The discount uses double's default ToString rather than N2, so 12.5 prints as
            // "12.5".
            s += double.Parse(ds.Tables[0].Rows[0]["descuento"].ToString()) != 0 ? "Imp. Descontado: " + double.Parse(ds.Tables[0].Rows[0]["descuento"].ToString()) + "<br />" : "";
            // bool.Parse accepts only "True"/"False" text, which is what a DataRow bit value gives
            // through ToString().
            s += "Origen: " + (bool.Parse(ds.Tables[0].Rows[0]["manual"].ToString()) ? "Manual" : "Automático") + "<br />";
            s += "Usuario: " + WebUtility.HtmlEncode(ds.Tables[0].Rows[0]["operador"].ToString()) + "<br />";
            s += "Terminal: " + WebUtility.HtmlEncode(ds.Tables[0].Rows[0]["nterminal"].ToString()) + "<br />";
            // For a card deposit that is not a correction, motivo holds the card text, then 'ÿ',
            // then a date written as year-month-day. The three dash-separated parts are passed to
            // the DateTime constructor as year, month and day, and only MM/yy is printed. A motivo
            // without 'ÿ' or with fewer than three parts throws here.
            if (bool.Parse(ds.Tables[0].Rows[0]["DepAdelTarj"].ToString()) && int.Parse(ds.Tables[0].Rows[0]["corrige_a"].ToString()) == 0)
            {
                s += "Tarj. Crédito: " + WebUtility.HtmlEncode(ds.Tables[0].Rows[0]["motivo"].ToString().Split('ÿ')[0]) + "<br />";
                s += "Fecha Vencimiento: " + string.Format("{0:MM/yy}", new DateTime(
                    int.Parse(ds.Tables[0].Rows[0]["motivo"].ToString().Split('ÿ')[1].Split('-')[0]),
                    int.Parse(ds.Tables[0].Rows[0]["motivo"].ToString().Split('ÿ')[1].Split('-')[1]),
                    int.Parse(ds.Tables[0].Rows[0]["motivo"].ToString().Split('ÿ')[1].Split('-')[2]))) + "<br />";
            }
            // For corrections the same motivo column holds the reason, printed whole.
            s += int.Parse(ds.Tables[0].Rows[0]["corrige_a"].ToString()) != 0 ? "Motivo: " + WebUtility.HtmlEncode(ds.Tables[0].Rows[0]["motivo"].ToString()) : "";
            // Only the first call row is shown even if table 1 has more.
            if (ds.Tables[1].Rows.Count > 0)
            {
                s += "Extensión: " + WebUtility.HtmlEncode(ds.Tables[1].Rows[0]["cod_exte"].ToString()) + "<br />";
                s += "Número: " + WebUtility.HtmlEncode(ds.Tables[1].Rows[0]["digitos"].ToString()) + "<br />";
                s += "Area: " + WebUtility.HtmlEncode(ds.Tables[1].Rows[0]["desc_area"].ToString()) + "<br />";
                s += "Duración: " + WebUtility.HtmlEncode(ds.Tables[1].Rows[0]["duracion"].ToString());
                // The unit is pulses when pulso is true; otherwise med_tiempo "9" or "1" means
                // minutes and any other value means seconds.
                s += bool.Parse(ds.Tables[1].Rows[0]["pulso"].ToString()) ? " puls." : ds.Tables[1].Rows[0]["med_tiempo"].ToString().Equals("9") || ds.Tables[1].Rows[0]["med_tiempo"].ToString().Equals("1") ? " min." : " seg.";
                // tiempo is split by integer division into minutes and seconds. For example, 125
                // gives "( 2:5 )", because seconds are not zero-padded. Nothing is added when the
                // call is measured in pulses.
                s += bool.Parse(ds.Tables[1].Rows[0]["pulso"].ToString()) ? "" : " ( " + (int.Parse(ds.Tables[1].Rows[0]["tiempo"].ToString())) / 60 + ":" + int.Parse(ds.Tables[1].Rows[0]["tiempo"].ToString()) % 60 + " )";
                s += !string.IsNullOrEmpty(ds.Tables[1].Rows[0]["consec_compro"].ToString()) ? "<br />No. Recibo: " + WebUtility.HtmlEncode(ds.Tables[1].Rows[0]["consec_compro"].ToString()) : "";
            }
            // Point-of-sale block: the header comes from table 3 row 0 and its article lines from
            // table 5. The catch-all drops the block when either table is absent.
            try
            {
                if (ds.Tables[3].Rows.Count > 0)
                {
                    s += "------------------------------------------<br />";
                    s += "Pto. Venta: " + WebUtility.HtmlEncode(ds.Tables[3].Rows[0]["cod_pvta"].ToString()) + "  Factura: " + WebUtility.HtmlEncode(ds.Tables[3].Rows[0]["nro_cheque"].ToString()) + "<br />";
                    s += "------------------------------------------<br />";
                    // The notes section and its separator appear only when the trimmed note is
                    // non-empty.
                    if (ds.Tables[3].Rows[0]["nota"].ToString().Trim().Length > 0)
                    {
                        s += "Notas: <br />";
                        s += WebUtility.HtmlEncode(ds.Tables[3].Rows[0]["nota"].ToString().Trim()) + "<br />";
                        s += "------------------------------------------<br />";
                    }
                    // Each article row prints its quantity and description.
                    foreach (DataRow row in ds.Tables[5].Rows)
                    {
                        s += WebUtility.HtmlEncode(row["cantidad"].ToString()) + "  " + WebUtility.HtmlEncode(row["desc_arti"].ToString()) + "<br />";
                    }
                    s += "------------------------------------------<br />";
                }
            }
            catch { }
            // Same layout as above, with the header from table 4 and articles from table 6.
            try
            {
                if (ds.Tables[4].Rows.Count > 0)
                {
                    s += "------------------------------------------<br />";
                    s += "Pto. Venta: " + WebUtility.HtmlEncode(ds.Tables[4].Rows[0]["cod_pvta"].ToString()) + "  Factura: " + WebUtility.HtmlEncode(ds.Tables[4].Rows[0]["nro_cheque"].ToString()) + "<br />";
                    s += "------------------------------------------<br />";
                    if (ds.Tables[4].Rows[0]["nota"].ToString().Trim().Length > 0)
                    {
                        s += "Notas: <br />";
                        s += WebUtility.HtmlEncode(ds.Tables[4].Rows[0]["nota"].ToString().Trim()) + "<br />";
                        s += "------------------------------------------<br />";
                    }
                    foreach (DataRow row in ds.Tables[6].Rows)
                    {
                        s += WebUtility.HtmlEncode(row["cantidad"].ToString()) + "  " + WebUtility.HtmlEncode(row["desc_arti"].ToString()) + "<br />";
                    }
                    s += "------------------------------------------<br />";
                }
            }
            catch { }
            return s;
        }
        /// <summary>
        /// Shorter charge detail that reads only table 0 row 0 and uses the cod_cfag/desc_cfag
        /// concept columns. It has no rate, transfer, card, call or point-of-sale sections. It
        /// throws if the row is missing or a value does not parse.
        /// </summary>
        public static string FACargoDetalle(int id_lina, Identidad iden)
        {
            string s = "";
            DataSet ds = Logica.GetFACargoDetalle(id_lina, iden);
            s += "Fecha: " + string.Format("{0:d}", DateTime.Parse(ds.Tables[0].Rows[0]["fecha_cargo"].ToString())) + "<br />";
            s += "Hora: " + string.Format("{0:HH:mm:ss}", DateTime.Parse(ds.Tables[0].Rows[0]["fecha_cargo"].ToString())) + "<br />";
            s += "Concepto: " + WebUtility.HtmlEncode(ds.Tables[0].Rows[0]["cod_cfag"].ToString().Trim()) + " " + WebUtility.HtmlEncode(ds.Tables[0].Rows[0]["desc_cfag"].ToString().Trim()) + "<br />";
            s += "Importe: " + string.Format("{0:N2}", double.Parse(ds.Tables[0].Rows[0]["importe"].ToString())) + "<br />";
            s += int.Parse(ds.Tables[0].Rows[0]["corrige_a"].ToString()) != 0 ? "<span style=\"color: maroon;\"><b>CORRECCION !</b></span><br />" : "";
            s += "Origen: " + (bool.Parse(ds.Tables[0].Rows[0]["manual"].ToString()) ? "Manual" : "Automático") + "<br />";
            s += "Usuario: " + WebUtility.HtmlEncode(ds.Tables[0].Rows[0]["operador"].ToString()) + "<br />";
            s += "Terminal: " + WebUtility.HtmlEncode(ds.Tables[0].Rows[0]["nterminal"].ToString()) + "<br />";

            return s;
        }
        /// <summary>
        /// Lists every descripcion from table 0. When estado &gt; 0, it also reads table 1 row 0
        /// for the room header, date range, document link, tariff, board and remarks, and offers a
        /// room-change form unless estado is 6.
        /// </summary>
        public static string DisponibilidadHabitacionesDetalle(int id_habi, DateTime fecha, int estado, Identidad iden)
        {
            string s = "";
            DataSet ds = Logica.GetDisponibilidadHabitacionesDetalle(id_habi, fecha, estado, iden);
            // With estado <= 0, table 1 is never touched, so it may be absent.
            if (estado > 0)
            {
                s += "<b>Habitación: <span style=\"color: purple;\">" + WebUtility.HtmlEncode(ds.Tables[1].Rows[0]["habitacion"].ToString()) +
                    "</span> - Fecha: <span style=\"color: purple;\">" + string.Format("{0:d}", fecha) + "</span></b><br /><br />";
            }
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                s += WebUtility.HtmlEncode(row["descripcion"].ToString()) + "<br />";
            }
            if (estado > 0)
            {
                s += "Fechas: " + string.Format("{0:d}", DateTime.Parse(ds.Tables[1].Rows[0]["fec_ini"].ToString())) + " al " +
                    string.Format("{0:d}", DateTime.Parse(ds.Tables[1].Rows[0]["fec_fin"].ToString())) + "<br />";
                // A number containing "RE" links to Reservas.aspx, any other to RoomingList.aspx.
                // The n parameter is the number with "RE" and "RL" removed and trimmed,
                // URI-escaped, then HTML-encoded because it sits inside an attribute. For example,
                // "RE 123" opens Reservas.aspx?n=123.
                s += string.IsNullOrEmpty(ds.Tables[1].Rows[0]["numero"].ToString()) ? "" : "<span style=\"font-weight: bold; color: blue; cursor: pointer; cursor: hand;\" " +
                    "onclick=\"window.open('" +
                    (ds.Tables[1].Rows[0]["numero"].ToString().Contains("RE") ? "Reservas" : "RoomingList") +
                    ".aspx?n=" + WebUtility.HtmlEncode(Uri.EscapeDataString((ds.Tables[1].Rows[0]["numero"].ToString().Replace("RE", "").Replace("RL", "")).Trim())) +
                    "', '_blank');\" >" + WebUtility.HtmlEncode(ds.Tables[1].Rows[0]["numero"].ToString()) + "</span><br />";
                s += string.IsNullOrEmpty(ds.Tables[1].Rows[0]["tarifa"].ToString()) ? "" : "Tarifa: " + WebUtility.HtmlEncode(ds.Tables[1].Rows[0]["tarifa"].ToString()) + "<br />";
                s += string.IsNullOrEmpty(ds.Tables[1].Rows[0]["regimen"].ToString()) ? "" : "Régimen: " + WebUtility.HtmlEncode(ds.Tables[1].Rows[0]["regimen"].ToString()) + "<br />";
                s += string.IsNullOrEmpty(ds.Tables[1].Rows[0]["observaciones"].ToString()) ? "" : "Observaciones:<br />" + WebUtility.HtmlEncode(ds.Tables[1].Rows[0]["observaciones"].ToString()) + "<br />";

                // The room-change form is built only for reservation or rooming-list numbers.
                if (ds.Tables[1].Rows[0]["numero"].ToString().Contains("RE") || ds.Tables[1].Rows[0]["numero"].ToString().Contains("RL"))
                {
                    if (estado != 6)
                    {
                        #region Cambios de Habitacion
                        string numero = ds.Tables[1].Rows[0]["numero"].ToString().Replace("RE", "").Replace("RL", "").Trim();
                        // The document type sent to the client is 1 for a reservation and 0 for a
                        // rooming list.
                        int tipo_doc = ds.Tables[1].Rows[0]["numero"].ToString().Contains("RE") ? 1 : 0;
                        // Availability is requested from fec_ini up to the day before fec_fin,
                        // covering the nights from the first date up to but excluding the last.
                        DataSet dsDatos = Logica.GetDisponibilidadHabitaciones(DateTime.Parse(ds.Tables[1].Rows[0]["fec_ini"].ToString()), DateTime.Parse(ds.Tables[1].Rows[0]["fec_fin"].ToString()).AddDays(-1), 0, true, true, iden);
                        s += "<br />\n";
                        s += "<fieldset style=\"width: 90%;\">\n";
                        s += "<legend><b>CambiosHabitacion</b></legend>\n";
                        s += "<table style=\"width: 90%;\">\n";
                        s += "<tr>\n";
                        s += "<td style=\"width: 40%;\"></td>\n";
                        s += "<td style=\"white-space: nowrap;\">LblFDKCHAHabDest:</td>\n";
                        s += "<td>\n";
                        // Drop-down of rooms from the first table of the availability result, each
                        // option valued by id_habi.
                        s += "<select id=\"cbCambioHabiDH\" style=\"width: 100px;\">\n";
                        foreach (DataRow row in dsDatos.Tables[0].Rows)
                        {
                            s += "<option value=\"" + WebUtility.HtmlEncode(row["id_habi"].ToString()) + "\">" + WebUtility.HtmlEncode(row["habitacion"].ToString()) + "</option>\n";
                        }
                        s += "</select>\n";
                        s += "</td>\n";
                        s += "<td>\n";
                        // Calls client-side CambiarHabi with the document type, the document
                        // number and the current room id. numero is written without quotes, so it
                        // must be numeric for the JavaScript to be valid.
                        s += "<button onclick=\"CambiarHabi(" + tipo_doc + ", " + numero + ", " + id_habi.ToString() + ");\">" +
                                "<table><tr>" +
                                "<td><img src=\"img/Seven/FDK/HistCambHab.png\" alt=\"\" /></td>" +
                                "<td>LblGENCambiar</td>" +
                                "</tr></table>" +
                            "</button>";
                        s += "</td>\n";
                        s += "<td style=\"width: 40%;\"></td>\n";
                        s += "</tr>\n";
                        s += "</table>\n";
                        s += "</fieldset>\n";

                        #endregion 
                    }
                }
            }
            // The result is empty when estado <= 0 and table 0 has no rows.
            return s;
        }
    }
}
