/*
 * Renders settings as hidden HTML inputs for client scripts to read: one set from the closing
 * configuration that Logica returns, and one input for each company row.
 */
using System;
using System.Data;
using Seven.Front.Settings.Objects;

namespace Seven.Front.Settings.Business
{
    public class Hiddens
    {
        public static string ConfigCierre(Identidad iden)
        {
            ConfigCierre cc = Logica.GetConfigCierre(1, true, iden);

            // Booleans are written as 1 or 0, and the other values are inserted as their string
            // form.
            return "<input type=\"hidden\" id=\"Hid_dias_cierre\" value=\"" + cc.dias_cierre + "\" />" +
                "<input type=\"hidden\" id=\"Hid_asto_automatico\" value=\"" + (cc.asto_automatico ? 1 : 0) + "\" />" +
                "<input type=\"hidden\" id=\"Hid_integra_asiento\" value=\"" + (cc.integra_asiento ? 1 : 0) + "\" />" +
                "<input type=\"hidden\" id=\"Hid_prt_name\" value=\"" + cc.prt_name + "\" />";
        }

        public static string Empresas(Identidad iden)
        {
            DataTable dt = Logica.GetEmpresasCombo(iden);

            string html = "";

            foreach (DataRow Dr in dt.Rows)
                html += "<input type=\"hidden\" id=\"Hid_Directo" + Dr["id_agen"] + "\" value=\"" + (Dr["directo"].ToString().Equals("True") ? "1" : "0") + "\" />";

            return html;
        }
    }
}
