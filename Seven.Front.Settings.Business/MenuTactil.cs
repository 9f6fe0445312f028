/*
 * Turns the menu rows from Logica.GetMenu into an ordered table of HTML fragments, one fragment
 * per row, each tagged with a nivel. A row with Padre 0 opens a top-level block made of a link
 * item (nivel 1) and an opening div holding an empty SubMenu table (nivel 2). Any other row
 * becomes a button (nivel 3) placed in the most recent block. A "</div>" row (nivel 2) closes each
 * block before the next one opens and once more at the end, so GetMenu must return each parent
 * before its children. op only decides where block numbering starts: at 1 when op is 0, otherwise
 * at 0.
 */
using System;
using System.Data;
using System.Net;
using Seven.Front.Settings.Objects;

namespace Seven.Front.Settings.Business
{
    public class MenuTactil
    {
        public static DataTable Get_Menu_JQ(int op, int user, string LangCode, Identidad iden)
        {
            DataTable dt_result = Logica.GetMenu(op, user, LangCode, iden);

            DataTable this_data = new DataTable();
            this_data.Columns.Add(new DataColumn("descripcion"));
            this_data.Columns.Add(new DataColumn("nivel"));

            DataRow this_rowd = this_data.NewRow();

            // menus is the number the next top-level block will get, and menuparent the block the
            // last child joined. Trace with op 0 and rows A (Padre 0), b, c, D (Padre 0), e: li
            // #M1, div M1, buttons b and c with id 1, </div>, li #M2, div M2, button e with id 2,
            // then the final </div>.
            int menus = 1;
            int menuparent = 1;

            foreach (DataRow row in dt_result.Rows)
            {
                if (op == 0)
                {
                    if (Convert.ToInt32(row["Padre"]) == 0)
                    {
                        // From the second parent on, the previous block's div is closed before the
                        // new block opens.
                        if (this_data.Rows.Count != 0)
                        {
                            this_rowd = this_data.NewRow();
                            this_rowd["descripcion"] = "</div>";
                            this_rowd["nivel"] = "2";

                            this_data.Rows.Add(this_rowd);
                        }
                        this_rowd = this_data.NewRow();
                        this_rowd["descripcion"] = "<li><a href=\"#M" + menus + "\"><table><tr><td><img src=\"img/" + WebUtility.HtmlEncode(Convert.ToString(row["Icono"])) + "\" /></td><td class=\"CLogo\"></td><td>" + WebUtility.HtmlEncode(Convert.ToString(row["Descripcion"])) + "</td></tr></table></a></li>";
                        this_rowd["nivel"] = "1";

                        this_data.Rows.Add(this_rowd);

                        this_rowd = this_data.NewRow();
                        this_rowd["descripcion"] = "<div id=\"M" + menus + "\"><table id=\"SubMenu" + menus + "\"><tr></tr></table>";
                        this_rowd["nivel"] = "2";

                        this_data.Rows.Add(this_rowd);

                        menus++;
                    }
                    else
                    {
                        // A child takes the number of the last parent seen, so its button id
                        // matches that block's M div. Direccion is the argument the button passes
                        // to Pagina.
                        menuparent = menus - 1;

                        this_rowd = this_data.NewRow();
                        this_rowd["descripcion"] = "<button type=\"button\" id=\"" + menuparent + "\" " +
                            "class=\"SubMenubutton\" " +
                            "onclick=\"Pagina('" + row["Direccion"] + "');\">" +
                            "<table><tr>" +
                            "<td><img src=\"img/" + WebUtility.HtmlEncode(Convert.ToString(row["Icono"])) + "\" /></td>" +
                            "<td style=\"padding-left: 5px;\">" + WebUtility.HtmlEncode(Convert.ToString(row["Descripcion"])) + "</td></tr></table></button>";
                        this_rowd["nivel"] = "3";

                        this_data.Rows.Add(this_rowd);
                    }
                }
                else
                {
                    // This resets numbering to 0 only before the first row is added, since every
                    // pass adds at least one row. With op other than 0 the first block is
                    // therefore M0 and its buttons carry id 0.
                    if (this_data.Rows.Count == 0)
                    {
                        menus = 0;
                        menuparent = 0;
                    }

                    // From here on the markup matches the op 0 branch; only the starting number
                    // differs.
                    if (Convert.ToInt32(row["Padre"]) == 0)
                    {
                        if (this_data.Rows.Count != 0)
                        {
                            this_rowd = this_data.NewRow();
                            this_rowd["descripcion"] = "</div>";
                            this_rowd["nivel"] = "2";

                            this_data.Rows.Add(this_rowd);
                        }
                        this_rowd = this_data.NewRow();
                        this_rowd["descripcion"] = "<li><a href=\"#M" + menus + "\"><table><tr><td><img src=\"img/" + WebUtility.HtmlEncode(Convert.ToString(row["Icono"])) + "\" /></td><td class=\"CLogo\"></td><td>" + WebUtility.HtmlEncode(Convert.ToString(row["Descripcion"])) + "</td></tr></table></a></li>";
                        this_rowd["nivel"] = "1";

                        this_data.Rows.Add(this_rowd);

                        this_rowd = this_data.NewRow();
                        this_rowd["descripcion"] = "<div id=\"M" + menus + "\"><table id=\"SubMenu" + menus + "\"><tr></tr></table>";
                        this_rowd["nivel"] = "2";

                        this_data.Rows.Add(this_rowd);

                        menus++;
                    }
                    else
                    {
                        menuparent = menus - 1;

                        this_rowd = this_data.NewRow();
                        this_rowd["descripcion"] = "<button type=\"button\" id=\"" + menuparent + "\" " +
                            "class=\"SubMenubutton\" " +
                            "onclick=\"Pagina('" + row["Direccion"] + "');\">" +
                            "<table><tr>" +
                            "<td><img src=\"img/" + WebUtility.HtmlEncode(Convert.ToString(row["Icono"])) + "\" /></td>" +
                            "<td style=\"padding-left: 5px;\">" + WebUtility.HtmlEncode(Convert.ToString(row["Descripcion"])) + "</td></tr></table></button>";
                        this_rowd["nivel"] = "3";

                        this_data.Rows.Add(this_rowd);
                    }
                }
            }
            // Closes the last open block; with no menu rows, the result holds only this row.
            this_rowd = this_data.NewRow();
            this_rowd["descripcion"] = "</div>";
            this_rowd["nivel"] = "2";

            this_data.Rows.Add(this_rowd);

            return this_data;
        }
    }
}
