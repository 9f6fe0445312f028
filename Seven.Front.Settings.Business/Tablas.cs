/*
 * Turns data tables into the HTML strings of two grids. LogSheet shows one page of the log entries
 * that Logica.GetLogSheet returns. Monedas builds an editable currency grid whose cells are input
 * controls and icons. Each method copies the source rows into a new DataTable of display columns,
 * HTML-encoding most text fields. It then gives that table, with header label keys, column widths
 * and flags, to a Maestro.MTabla and returns the string its Generar produces.
 */
using System;
using System.Data;
using System.Net;
using Seven.Front.Settings.Objects;

namespace Seven.Front.Settings.Business
{
    public class Tablas
    {
        /// <summary>
        /// Builds one page of the log between Inicio and Final for the given identity. Pagina goes
        /// both to the query and to the grid, so the rows fetched and the page the grid marks as
        /// current agree.
        /// </summary>
        static public string LogSheet(DateTime Inicio, DateTime Final, int Pagina, Identidad iden)
        {
            // Holds the Total read from the first returned row; the grid receives it as MaxPags.
            int CantReg = 0;

            DataTable pos_datos = Logica.GetLogSheet(Inicio, Final, Pagina, iden);

            // Only the first row's Total is read. With no rows, Rows[0] throws
            // IndexOutOfRangeException and the count falls back to 1, so MaxPags is 1 rather than
            // 0. A Total that is not an integer throws FormatException, and that exception is not
            // caught here.
            try
            {
                CantReg = int.Parse(pos_datos.Rows[0]["Total"].ToString());
            }
            catch (IndexOutOfRangeException)
            {
                CantReg = 1;
            }

            // PREPARANDO LA TABLA //
            DataTable tabla = new DataTable();

            // The three columns are paired by position with the label keys and the widths set
            // below: 20, 30 and 50.
            tabla.Columns.Add(new DataColumn("Marca"));
            tabla.Columns.Add(new DataColumn("desc_opc"));
            tabla.Columns.Add(new DataColumn("observaciones"));

            foreach (DataRow row in pos_datos.Rows)
            {
                DataRow fila = tabla.NewRow();
                // Marca is copied as it comes and padded with two non-breaking spaces. The two
                // text fields are HTML-encoded, and Convert.ToString turns a DBNull into an empty
                // string before encoding.
                fila["Marca"] = row["Marca"] + "&nbsp;&nbsp;";
                fila["desc_opc"] = WebUtility.HtmlEncode(Convert.ToString(row["desc_opc"]));
                fila["observaciones"] = WebUtility.HtmlEncode(Convert.ToString(row["observaciones"]));

                tabla.Rows.Add(fila);
            }

            //TERMINA LA PREPARACION DE LA TABLA //

            Maestro.MTabla this_Mtabla = new Maestro.MTabla();
            this_Mtabla.Datos = tabla;
            this_Mtabla.NombreCols = new string[] { "LblGENDate", "LblGENPermit", "LblGENObservations" };
            this_Mtabla.AnchoCols = new int[] { 20, 30, 50 };
            // The log grid is read-only: no edit, delete or print controls. Paging comes from the
            // caller's page and the Total count.
            this_Mtabla.Edita = false;
            this_Mtabla.Elimina = false;
            this_Mtabla.Pagina = Pagina;
            this_Mtabla.MaxPags = CantReg;
            this_Mtabla.Nombre = "log";
            this_Mtabla.MostrarPrimaria = true;
            this_Mtabla.Imprime = false;

            return this_Mtabla.Generar();
        }

        /// <summary>
        /// datos must hold, per currency, every column read below: id_mone, empresa, con0_da,
        /// con0_pt, TieneReg, cod_mone, desc_mone, tasa, comision, decimales, convertible,
        /// facturable, refer_mone and eliminado. A missing column makes the DataRow indexer throw
        /// ArgumentException.
        /// </summary>
        static public string Monedas(DataTable datos)
        {
            DataTable tabla = new DataTable();

            tabla.Columns.Add(new DataColumn("id_mone"));
            tabla.Columns.Add(new DataColumn("cod_mone"));
            tabla.Columns.Add(new DataColumn("desc_mone"));
            tabla.Columns.Add(new DataColumn("tasa"));
            tabla.Columns.Add(new DataColumn("comision"));
            tabla.Columns.Add(new DataColumn("decimales"));
            tabla.Columns.Add(new DataColumn("convertible"));
            tabla.Columns.Add(new DataColumn("facturable"));
            tabla.Columns.Add(new DataColumn("refer_mone"));
            tabla.Columns.Add(new DataColumn("Save"));
            tabla.Columns.Add(new DataColumn("Delete"));

            DataRow fila;
            // contar is the row's position in the grid, starting at 0. It is the suffix of every
            // control id in the row and the argument of UpdateMoneyData and Editar, so ids such as
            // Tasa0 and Tasa1 stay apart row by row.
            int contar = 0;

            foreach (DataRow row in datos.Rows)
            {
                fila = tabla.NewRow();
                fila["id_mone"] = row["id_mone"];
                // The code cell also carries the row's hidden fields: id, trimmed empresa,
                // con0_da, con0_pt and TieneReg. Its text box is read-only for existing
                // currencies; only the blank row at the end lets a code be typed.
                fila["cod_mone"] = "<input type=\"hidden\" id=\"IdMone" + contar + "\" value=\"" + WebUtility.HtmlEncode(Convert.ToString(row["id_mone"])) + "\" /><input type=\"hidden\" id=\"Empresa" + contar + "\" value=\"" + WebUtility.HtmlEncode(row["empresa"].ToString().Trim()) + "\" /><input type=\"hidden\" id=\"DepAdel" + contar + "\" value=\"" + WebUtility.HtmlEncode(Convert.ToString(row["con0_da"])) + "\" /><input type=\"hidden\" id=\"PagoTarj" + contar + "\" value=\"" + WebUtility.HtmlEncode(Convert.ToString(row["con0_pt"])) + "\" /><input type=\"hidden\" id=\"TieneReg" + contar + "\" value=\"" + WebUtility.HtmlEncode(Convert.ToString(row["TieneReg"])) + "\" /><input type=\"text\" id=\"CodMone" + contar + "\" value=\"" + WebUtility.HtmlEncode(Convert.ToString(row["cod_mone"])) + "\" style=\"width: 40px;\" onclick=\"UpdateMoneyData(" + contar + ");\" readonly=\"readonly\" />";
                fila["desc_mone"] = "<input type=\"text\" id=\"DescMone" + contar + "\" value=\"" + WebUtility.HtmlEncode(Convert.ToString(row["desc_mone"])) + "\" onclick=\"UpdateMoneyData(" + contar + ");\" />";
                fila["tasa"] = "<input type=\"text\" id=\"Tasa" + contar + "\" value=\"" + WebUtility.HtmlEncode(Convert.ToString(row["tasa"])) + "\" style=\"width: 80px;\" onclick=\"UpdateMoneyData(" + contar + ");\" />";
                fila["comision"] = "<input type=\"text\" id=\"Comision" + contar + "\" value=\"" + WebUtility.HtmlEncode(Convert.ToString(row["comision"])) + "\" style=\"width: 80px;\" onclick=\"UpdateMoneyData(" + contar + ");\" />";

                fila["decimales"] = "<select id=\"cbDecimales" + contar + "\" onclick=\"UpdateMoneyData(" + contar + ");\" >";
                // Builds options 0 to 10 inclusive, eleven in all; the one equal to the stored
                // decimales is marked selected. int.Parse runs on every pass, so a non-integer or
                // DBNull value throws FormatException, and a stored 12 leaves no option marked.
                for (int i = 0; i <= 10; i++)
                {
                    string Selected = "";
                    if (int.Parse(row["decimales"].ToString()) == i)
                        Selected = "selected";

                    fila["decimales"] += "<option value=\"" + i + "\" " + Selected + ">" + i + "</option>";
                }
                fila["decimales"] += "</select>";

                string Checked = "";
                // bool.Parse accepts only True or False text, which a bit value gives through
                // ToString. The empty text of a DBNull throws FormatException, and the same holds
                // for the two flags below and for eliminado.
                if (bool.Parse(row["convertible"].ToString()))
                    Checked = "checked";

                fila["convertible"] = "<input type=\"checkbox\" value=\"1\" id=\"cbConvertible" + contar + "\" " + Checked + " onclick=\"UpdateMoneyData(" + contar + ");\" />";
                
                Checked = "";
                if (bool.Parse(row["facturable"].ToString()))
                    Checked = "checked";

                fila["facturable"] = "<input type=\"checkbox\" value=\"1\" id=\"cbFacturable" + contar + "\" " + Checked + " onclick=\"UpdateMoneyData(" + contar + ");\" />";

                Checked = "";
                if (bool.Parse(row["refer_mone"].ToString()))
                    Checked = "checked";

                fila["refer_mone"] = "<input type=\"checkbox\" value=\"1\" id=\"cbReferMone" + contar + "\" " + Checked + " onclick=\"UpdateMoneyData(" + contar + ");\" />";

                // A deleted currency gets an empty save cell and the restore icon. A live one gets
                // save, calling Editar(n, 0), and delete, calling Editar(n, 1). Restore and delete
                // both pass 1 as the second argument.
                if (bool.Parse(row["eliminado"].ToString()))
                {
                    fila["Save"] = "";
                    fila["Delete"] = "<img src=\"img/recuperar24.png\" onclick=\"Editar(" + contar + ", 1);\" style=\"cursor: pointer;\" />";
                }
                else
                {
                    fila["Save"] = "<img src=\"img/disk24.png\" onclick=\"Editar(" + contar + ", 0);\" style=\"cursor: pointer;\" />";
                    fila["Delete"] = "<img src=\"img/cross24.png\" onclick=\"Editar(" + contar + ", 1);\" style=\"cursor: pointer;\" />";
                }

                tabla.Rows.Add(fila);
                contar++;
            }

            // After the loop contar equals the number of currencies, so the blank row for a new
            // one takes the next index. With three currencies it is row 3: IdMone3, CodMone3 and
            // so on. Its hidden fields hold 0, it has no TieneReg field, and its one action is the
            // plus icon calling Editar(3, 0).
            fila = tabla.NewRow();
            fila["id_mone"] = 0;
            fila["cod_mone"] = "<input type=\"hidden\" id=\"IdMone" + contar + "\" value=\"0\" /><input type=\"hidden\" id=\"Empresa" + contar + "\" value=\"0\" /><input type=\"hidden\" id=\"DepAdel" + contar + "\" value=\"0\" /><input type=\"hidden\" id=\"PagoTarj" + contar + "\" value=\"0\" /><input type=\"text\" id=\"CodMone" + contar + "\" value=\"\" style=\"width: 40px;\" onclick=\"UpdateMoneyData(" + contar + ");\" />";
            fila["desc_mone"] = "<input type=\"text\" id=\"DescMone" + contar + "\" value=\"\" onclick=\"UpdateMoneyData(" + contar + ");\" />";
            fila["tasa"] = "<input type=\"text\" id=\"Tasa" + contar + "\" value=\"\" style=\"width: 80px;\" onclick=\"UpdateMoneyData(" + contar + ");\" />";
            fila["comision"] = "<input type=\"text\" id=\"Comision" + contar + "\" value=\"\" style=\"width: 80px;\" onclick=\"UpdateMoneyData(" + contar + ");\" />";
            fila["decimales"] = "<select id=\"cbDecimales" + contar + "\" onclick=\"UpdateMoneyData(" + contar + ");\" >";
            for (int i = 0; i <= 10; i++)
            {
                fila["decimales"] += "<option value=\"" + i + "\" >" + i + "</option>";
            }
            fila["decimales"] += "</select>";
            fila["convertible"] = "<input type=\"checkbox\" value=\"1\" id=\"cbConvertible" + contar + "\" onclick=\"UpdateMoneyData(" + contar + ");\" />";
            fila["facturable"] = "<input type=\"checkbox\" value=\"1\" id=\"cbFacturable" + contar + "\"  onclick=\"UpdateMoneyData(" + contar + ");\" />";
            fila["refer_mone"] = "<input type=\"checkbox\" value=\"1\" id=\"cbReferMone" + contar + "\" onclick=\"UpdateMoneyData(" + contar + ");\" />";
            fila["Save"] = "<img src=\"img/plus24.png\" onclick=\"Editar(" + contar + ", 0);\" style=\"cursor: pointer;\" />";
            fila["Delete"] = "";

            tabla.Rows.Add(fila);

            Maestro.MTabla this_Mtabla = new Maestro.MTabla();

            this_Mtabla.Datos = tabla;
            // Ten label keys and ten widths are set for eleven columns, and with MostrarPrimaria
            // false they match in count the ten columns after id_mone. The two empty keys fall on
            // the Save and Delete icon columns.
            this_Mtabla.NombreCols = new string[] { "LblGENCode", "LblGENDescription", "LblGENRate", "LblGENCommission", "LblGENDecimals", "LblGENConvertible", "LblGENFacturable", "LblGENReference", "", "" };
            this_Mtabla.AnchoCols = new int[] { 1, 57, 10, 10, 10, 1, 1, 1, 1, 1 };
            this_Mtabla.Edita = false;
            this_Mtabla.Elimina = false;
            // The whole currency list goes out as one unpaged grid with printing enabled.
            this_Mtabla.Paginacion = false;
            this_Mtabla.Nombre = "mone";
            this_Mtabla.MostrarPrimaria = false;
            this_Mtabla.Imprime = true;

            return this_Mtabla.Generar();
        }
    }
}
