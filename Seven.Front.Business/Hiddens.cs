/*
 * Builds hidden input elements that carry lookup data for client script, one group of inputs per
 * row of a table. Most methods load that table through Logica with the caller's Identidad, while
 * NotaServicios and CuentaCasa take a table the caller has already loaded. Each input id combines
 * a fixed prefix with the row's key columns, so script can find a value by building its id. The
 * methods are independent, share no state and can be called in any order. Each one returns an
 * empty string for an empty table.
 */
using System;
using System.Data;
using System.Net;
using Seven.Front.Objects;

namespace Seven.Front.Business
{
    public class Hiddens
    {
        /// <summary>
        /// Html-encodes a value for a double-quoted attribute, after Convert.ToString has turned
        /// null and DBNull into an empty string. Values that skip this helper are written as their
        /// plain ToString text.
        /// </summary>
        private static string Attr(object valor)
        {
            return WebUtility.HtmlEncode(Convert.ToString(valor));
        }
        //----------------------------------------------------------Empresas X Tarifa
        public static string EmpresasXTarifa(int id_cont, Identidad iden)
        {
            // Writes four inputs per contract, all keyed by id_cont. For example, contract 12
            // gives HID_EmprXTari_12 holding the agency, plus HID_EmprXTari_12_directo, _id_mone
            // and _id_naci.
            DataTable Dt_Datos = Logica.GetOHEmpresasXTarifaHidden(id_cont, iden);
            string html = "";
            foreach (DataRow drHidd in Dt_Datos.Rows)
            {
                html += "<input type=\"hidden\" id=\"HID_EmprXTari_" + drHidd["id_cont"] + "\" value=\"" + Attr(drHidd["agencia"]) + "\" />";
                html += "<input type=\"hidden\" id=\"HID_EmprXTari_" + drHidd["id_cont"] + "_directo\" value=\"" + Attr(drHidd["directo"]) + "\" />";
                html += "<input type=\"hidden\" id=\"HID_EmprXTari_" + drHidd["id_cont"] + "_id_mone\" value=\"" + Attr(drHidd["id_mone"]) + "\" />";
                html += "<input type=\"hidden\" id=\"HID_EmprXTari_" + drHidd["id_cont"] + "_id_naci\" value=\"" + Attr(drHidd["id_naci"]) + "\" />";
            }
            return html;
        }

        //----------------------------------------------------------Usos de Habitacion
        public static string UsosHab(Identidad iden)
        {
            DataTable Dt_Datos = Logica.GetUsoHabitacionesCombo(iden);
            string html = "";
            foreach (DataRow drHidd in Dt_Datos.Rows)
            {
                // The first id is a reverse lookup from room type and the adult and child maximums
                // to the room use. For example, type 3 with 2 adults and 1 child gives
                // HID_UH_T3_A2_N1. The last two inputs go the other way, from the use id to its
                // capacities.
                html += "<input type=\"hidden\" id=\"HID_UH_T" + drHidd["id_thab"] + "_A" + drHidd["max_adultos"] + "_N" + drHidd["max_ninos"] + "\" value=\"" + drHidd["id_uhab"] + "\" />";
                html += "<input type=\"hidden\" id=\"HID_UH_T" + drHidd["id_thab"] + "_A" + drHidd["max_adultos"] + "_N" + drHidd["max_ninos"] + "_uso_hab\" value=\"" + Attr(drHidd["uso_hab"]) + "\" />";
                html += "<input type=\"hidden\" id=\"HID_UH_Adultos_" + drHidd["id_uhab"] + "\" value=\"" + drHidd["max_adultos"] + "\" />";
                html += "<input type=\"hidden\" id=\"HID_UH_Ninos_" + drHidd["id_uhab"] + "\" value=\"" + drHidd["max_ninos"] + "\" />";
            }
            return html;
        }

        //----------------------------------------------------------Usos de Habitacion x TipoHab
        public static string UsosHabXTipoHab(Identidad iden)
        {
            DataTable Dt_Datos = Logica.GetOHUsosHabXTipoHabHidden(iden);
            string html = "";
            foreach (DataRow drHidd in Dt_Datos.Rows)
            {
                // The first two inputs map a use id to its room type id and its encoded type name.
                // The third repeats the type-plus-capacity key pattern, but under the UhabXThab
                // prefix.
                html += "<input type=\"hidden\" id=\"HID_UhabXThab_" + drHidd["id_uhab"] + "\" value=\"" + drHidd["id_thab"] + "\" />";
                html += "<input type=\"hidden\" id=\"HID_UhabXThab_" + drHidd["id_uhab"] + "_tipo_hab\" value=\"" + Attr(drHidd["tipo_hab"]) + "\" />";
                html += "<input type=\"hidden\" id=\"HID_UhabXThab_" + drHidd["id_thab"] + "_A" + drHidd["max_adultos"] + "_N" + drHidd["max_ninos"] + "\" value=\"" + drHidd["id_uhab"] + "\" />";
            }
            return html;
        }

        //----------------------------------------------------------ORIGEN
        public static string Origenes(Identidad iden)
        {
            DataTable Dt_Datos = Logica.GetOrigenes(iden);
            string html = "";
            foreach (DataRow drHidd in Dt_Datos.Rows)
            {
                // The origin id follows the prefix with no separator, so origin 4 gives
                // HID_Desc_Origen4.
                html += "<input type=\"hidden\" id=\"HID_Desc_Origen" + drHidd["id_origen"] + "\" value=\"" + Attr(drHidd["Desc_Origen"]) + "\" />";
            }
            return html;
        }


        //----------------------------------------------------------Habitaciones
        public static string OHHabitaciones(int Modo, Identidad iden)
        {
            // Modo both filters the query and goes into every id. For example, mode 2 and room 7
            // give HID_habi2_habi_val7, so sets built with different modes can share one page
            // without clashing ids.
            DataTable Dt_Datos = Logica.GetOHHabitacionesCombo(Modo, iden);
            string html = "";
            foreach (DataRow drHidd in Dt_Datos.Rows)
            {
                html += "<input type=\"hidden\" id=\"HID_habi" + Modo + "_habi_val" + drHidd["id_habi"] + "\" value=\"" + Attr(drHidd["habi_val"]) + "\" />";
                html += "<input type=\"hidden\" id=\"HID_habi" + Modo + "_habitacion" + drHidd["id_habi"] + "\" value=\"" + Attr(drHidd["habitacion"]) + "\" />";
            }
            return html;
        }

        //----------------------------------------------------------Habitaciones
        public static string Habitaciones(Identidad iden)
        {
            DataTable Dt_Datos = Logica.GetHabitacionesCombo(iden);
            string html = "";
            foreach (DataRow drHidd in Dt_Datos.Rows)
            {
                // Maps each room id to its room type id.
                html += "<input type=\"hidden\" id=\"HID_habi_id_thab_" + drHidd["id_habi"] + "\" value=\"" + drHidd["id_thab"] + "\" />";
            }
            return html;
        }

        //----------------------------------------------------------Tipo Cobro
        public static string TipoCobros(int Modo, int id_mone, Identidad iden)
        {
            // Modo and id_mone filter the query. Each charge type id then gets four inputs:
            // payment form, currency, account and receivable type.
            DataTable Dt_Datos = Logica.GetTipoCobrosCombo(Modo, id_mone, iden);
            string html = "";
            foreach (DataRow drHidd in Dt_Datos.Rows)
            {
                html += "<input type=\"hidden\" id=\"HID_TC_id_fpag_" + drHidd["id_tcob"] + "\" value=\"" + drHidd["id_fpag"] + "\" />";
                html += "<input type=\"hidden\" id=\"HID_TC_id_mone_" + drHidd["id_tcob"] + "\" value=\"" + drHidd["id_mone"] + "\" />";
                html += "<input type=\"hidden\" id=\"HID_TC_id_cuenta_" + drHidd["id_tcob"] + "\" value=\"" + Attr(drHidd["id_cuenta"]) + "\" />";
                html += "<input type=\"hidden\" id=\"HID_TC_TipoCxc_" + drHidd["id_tcob"] + "\" value=\"" + Attr(drHidd["TipoCxc"]) + "\" />";
            }
            return html;
        }

        //----------------------------------------------------------Monedas
        public static string Monedas(Identidad iden)
        {
            DataTable Dt_Datos = Logica.GetMonedasCombo(iden);
            string html = "";
            foreach (DataRow drHidd in Dt_Datos.Rows)
            {
                // tasa and comision are written as the column value's default text, not in a fixed
                // N2 or N8 format like the amounts elsewhere here.
                html += "<input type=\"hidden\" id=\"HID_MO_cod_mone_" + drHidd["id_mone"] + "\" value=\"" + Attr(drHidd["cod_mone"]) + "\" />";
                html += "<input type=\"hidden\" id=\"HID_MO_tasa_" + drHidd["id_mone"] + "\" value=\"" + drHidd["tasa"] + "\" />";
                html += "<input type=\"hidden\" id=\"HID_MO_comision_" + drHidd["id_mone"] + "\" value=\"" + drHidd["comision"] + "\" />";
            }
            return html;
        }

        //----------------------------------------------------------Servicios Facturación
        public static string ServiciosFacturacion(Identidad iden)
        {
            DataTable Dt_Mone = Logica.GetMonedasCombo(iden);
            string html = "";
            // Issues one GetServFactXMonedaCombo query for each currency row, so the number of
            // queries grows with the number of currencies.
            foreach (DataRow drMo in Dt_Mone.Rows)
            {
                // int.Parse throws if id_mone is empty or not numeric.
                int id_mone = int.Parse(drMo["id_mone"].ToString());

                DataTable Dt_Datos = Logica.GetServFactXMonedaCombo(id_mone, iden);
                foreach (DataRow drHidd in Dt_Datos.Rows)
                {
                    // The id joins currency and id_pre0, for example currency 2 and item 15 gives
                    // HID_SF_M2_P015_PR. The price goes through N2 formatting in the current
                    // culture, so thousands and decimal separators follow the server locale.
                    html += "<input type=\"hidden\" id=\"HID_SF_M" + id_mone + "_P0" + drHidd["id_pre0"] + "_PR\" value=\"" + String.Format("{0:N2}", decimal.Parse(drHidd["precio"].ToString())) + "\" />";
                }
            }
            return html;
        }


        //------------------------------------------------------------Tipo Folio
        public static string TipoFolios(Identidad iden)
        {
            DataTable Dt_Datos = Logica.GetTipoFoliosCombo(iden);
            string html = "";
            foreach (DataRow drHidd in Dt_Datos.Rows)
            {
                // Maps each folio type id to its currency id.
                html += "<input type=\"hidden\" id=\"HID_TFE_id_mone_" + drHidd["id_tipo"] + "\" value=\"" + drHidd["id_mone"] + "\" />";
            }
            return html;
        }

        //------------------------------------------------------------Tarifas x Moneda
        public static string TarifasXMoneda(Identidad iden)
        {
            // For each contract, writes the contract name, currency code and currency id, then the
            // rate. decimal.Parse reads the rate text in the current culture, so it throws on text
            // that does not match that culture's format.
            DataTable Dt_Datos = Logica.GetTarifasXMoneda(iden);
            string html = "";
            foreach (DataRow drHidd in Dt_Datos.Rows)
            {
                html += "<input type=\"hidden\" id=\"HID_TariXMone_" + drHidd["id_cont"] + "\" value=\"" + Attr(drHidd["contrato"]) + "\" />";
                html += "<input type=\"hidden\" id=\"HID_TariXMone_" + drHidd["id_cont"] + "_cod_mone\" value=\"" + Attr(drHidd["cod_mone"]) + "\" />";
                html += "<input type=\"hidden\" id=\"HID_TariXMone_" + drHidd["id_cont"] + "_id_mone\" value=\"" + drHidd["id_mone"] + "\" />";
                // Rates are shown with eight decimals.
                html += "<input type=\"hidden\" id=\"HID_TariXMone_" + drHidd["id_cont"] + "_tasa\" value=\"" + String.Format("{0:N8}", decimal.Parse(drHidd["tasa"].ToString())) + "\" />";
            }
            return html;
        }


        //----------------------------------------------------------Serv x Agencia
        public static string ServAgen(Identidad iden)
        {
            DataTable Dt_Datos = Logica.GetServiciosAgenciasComboAll(iden);
            string html = "";
            foreach (DataRow drHidd in Dt_Datos.Rows)
            {
                // Maps each agency service configuration id to its encoded type.
                html += "<input type=\"hidden\" id=\"HID_SA_tipo_cfag_" + drHidd["id_cfag"] + "\" value=\"" + Attr(drHidd["tipo_cfag"]) + "\" />";
            }
            return html;
        }

        //----------------------------------------------------------Conf Servicios Nota
        public static string NotaServicios(DataTable dt)
        {
            // Works on the caller's table, which needs id_pre0 and precio columns. The price is
            // written as encoded text with no N2 formatting.
            string html = "";
            foreach (DataRow drHidd in dt.Rows)
            {
                html += "<input type=\"hidden\" id=\"HID_NOS_precio" + drHidd["id_pre0"] + "\" value=\"" + Attr(drHidd["precio"]) + "\" />";
            }
            return html;
        }

        //------------------------------------Cuenta Casa
        public static string CuentaCasa(DataTable dt)
        {
            // Works on the caller's table and maps each card id to its encoded card text.
            string html = "";
            foreach (DataRow drHidd in dt.Rows)
            {
                html += "<input type=\"hidden\" id=\"HID_cc_num_tarj" + drHidd["id_tarj"] + "\" value=\"" + Attr(drHidd["tarjeta"]) + "\" />";
            }
            return html;
        }

        //------------------------------------Cuenta Casa Detalle
        public static string CuentaCasaDetalle(int id_tarj, Identidad iden)
        {
            // Writes nine inputs per card, all keyed by id_tarj. The display text is shortened
            // first, and the amounts and the flag are normalized.
            DataTable Dt_Datos = Logica.GetCuentaCasaDetalle(id_tarj, iden);
            string html = "";
            foreach (DataRow drHidd in Dt_Datos.Rows)
            {
                // Cuts the holder name to its first 21 characters. A 30-character name keeps 21,
                // and shorter names stay whole.
                string nombre_titular = drHidd["nombre_titular"].ToString().Length > 21 ? drHidd["nombre_titular"].ToString().Substring(0, 21) : drHidd["nombre_titular"].ToString();
                // Joins code and description with " - ". For example, "VIP - Cliente preferente"
                // has 24 characters and becomes "VIP - Cliente prefere".
                string tipo = (drHidd["cod_tipo"] + " - " + drHidd["desc_tipo"]);
                tipo = tipo.Length > 21 ? tipo.Substring(0, 21) : tipo;

                html += "<input type=\"hidden\" id=\"HID_ccd_nombre_titular" + drHidd["id_tarj"] + "\" value=\"" + Attr(nombre_titular) + "\" />";
                html += "<input type=\"hidden\" id=\"HID_ccd_tipo" + drHidd["id_tarj"] + "\" value=\"" + Attr(tipo) + "\" />";
                html += "<input type=\"hidden\" id=\"HID_ccd_fecha_vencim" + drHidd["id_tarj"] + "\" value=\"" + Attr(drHidd["fecha_vencim"]) + "\" />";
                html += "<input type=\"hidden\" id=\"HID_ccd_fecha_emision" + drHidd["id_tarj"] + "\" value=\"" + Attr(drHidd["fecha_emision"]) + "\" />";
                html += "<input type=\"hidden\" id=\"HID_ccd_id_mone" + drHidd["id_tarj"] + "\" value=\"" + Attr(drHidd["id_mone"]) + "\" />";
                html += "<input type=\"hidden\" id=\"HID_ccd_cod_mone" + drHidd["id_tarj"] + "\" value=\"" + Attr(drHidd["cod_mone"]) + "\" />";
                // Limit and total go through decimal.Parse and N2 formatting. For example, 1500
                // becomes "1,500.00" under en-US, and an empty or non-numeric value throws.
                html += "<input type=\"hidden\" id=\"HID_ccd_limite_cred" + drHidd["id_tarj"] + "\" value=\"" + String.Format("{0:N2}", decimal.Parse(drHidd["limite_cred"].ToString())) + "\" />";
                // Reduces the credit flag to "1" for true and "0" for false. bool.Parse accepts
                // "True" or "False" in any letter case and throws on anything else, including the
                // empty text of a DBNull.
                html += "<input type=\"hidden\" id=\"HID_ccd_credito" + drHidd["id_tarj"] + "\" value=\"" + (bool.Parse(drHidd["credito"].ToString()) ? "1" : "0") + "\" />";
                html += "<input type=\"hidden\" id=\"HID_ccd_total" + drHidd["id_tarj"] + "\" value=\"" + String.Format("{0:N2}", decimal.Parse(drHidd["total"].ToString())) + "\" />";
            }
            return html;
        }


    }
}
