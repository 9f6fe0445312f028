/*
 * Turns the menu rows returned by Logica.GetMenu into a two-column table of HTML fragments for a
 * tabbed touch menu. Each row whose Padre is 0 produces a tab link and an opening panel div. Each
 * other row produces a button inside the panel opened most recently. "</div>" rows close the
 * previous panel before a new one opens, and close the last panel at the end. The nivel column
 * tags every fragment: 1 for a tab link, 2 for a panel opening or closing, 3 for a button.
 */
using System;
using System.Data;
using Seven.Front.Objects;

namespace Seven.Front.Business
{
    public class MenuTactil
    {
        public static DataTable Get_Menu_JQ(int op, int user, string LangCode, Identidad iden)
        {
            DataTable dtema = Logica.GetMenu(op, user, LangCode, iden);
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("descripcion"));
            dt.Columns.Add(new DataColumn("nivel"));
            DataRow dr = dt.NewRow();
            // c holds the number given to the next panel, and d holds the panel number written
            // into a button's id.
            int c = 1;
            int d = 1;
            foreach (DataRow r in dtema.Rows)
            {
                // With op 0, panel numbering starts at 1, so the first tab points to "#M1".
                if (op == 0)
                {
                    if (Convert.ToInt32(r["Padre"]) == 0)
                    {
                        // The previous panel is closed only once something has been written, so
                        // the very first parent opens its panel without a "</div>" before it.
                        if (dt.Rows.Count != 0)
                        {
                            dr = dt.NewRow();
                            dr["descripcion"] = "</div>";
                            dr["nivel"] = "2";
                            dt.Rows.Add(dr);
                        }
                        dr = dt.NewRow();
                        dr["descripcion"] = "<li><a href=\"#M" + c + "\"><table><tr><td><img src=\"img/" + r["Icono"] + "\" /></td><td class=\"CLogo\"></td><td>" + r["Descripcion"] + "</td></tr></table></a></li>";
                        dr["nivel"] = "1";
                        dt.Rows.Add(dr);
                        dr = dt.NewRow();
                        dr["descripcion"] = "<div id=\"M" + c + "\"><table id=\"SubMenu" + c + "\"><tr></tr></table>";
                        dr["nivel"] = "2";
                        dt.Rows.Add(dr);
                        c++;
                    }
                    else
                    {
                        // A child takes the number of the latest parent, so children must arrive
                        // after their parent. For example, once parents M1 and M2 are written, c
                        // is 3 and the child gets id 2. A child arriving before any parent gets id
                        // 0.
                        d = c - 1;
                        dr = dt.NewRow();
                        dr["descripcion"] = "<button type=\"button\" id=\"" + d + "\" class=\"SubMenubutton\" onclick=\"Pagina('" + r["Direccion"] + "');\"><table><tr><td><img src=\"img/" + r["Icono"] + "\" /></td><td style=\"padding-left: 5px;\">" + r["Descripcion"] + "</td></tr></table></button>";
                        dr["nivel"] = "3";
                        dt.Rows.Add(dr);
                    }
                }
                else
                {
                    // For any op other than 0, c is reset to 0 at the first row, so the first
                    // panel is "M0" and a child before any parent gets id -1.
                    if (dt.Rows.Count == 0)
                    {
                        c = 0;
                        d = 0;
                    }
                    if (Convert.ToInt32(r["Padre"]) == 0)
                    {
                        if (dt.Rows.Count != 0)
                        {
                            dr = dt.NewRow();
                            dr["descripcion"] = "</div>";
                            dr["nivel"] = "2";
                            dt.Rows.Add(dr);
                        }
                        dr = dt.NewRow();
                        dr["descripcion"] = "<li><a href=\"#M" + c + "\"><table><tr><td><img src=\"img/" + r["Icono"] + "\" /></td><td class=\"CLogo\"></td><td>" + r["Descripcion"] + "</td></tr></table></a></li>";
                        dr["nivel"] = "1";
                        dt.Rows.Add(dr);
                        dr = dt.NewRow();
                        dr["descripcion"] = "<div id=\"M" + c + "\"><table id=\"SubMenu" + c + "\"><tr></tr></table>";
                        dr["nivel"] = "2";
                        dt.Rows.Add(dr);
                        c++;
                    }
                    else
                    {
                        d = c - 1;
                        dr = dt.NewRow();
                        dr["descripcion"] = "<button type=\"button\" id=\"" + d + "\" class=\"SubMenubutton\" onclick=\"Pagina('" + r["Direccion"] + "');\"><table><tr><td><img src=\"img/" + r["Icono"] + "\" /></td><td style=\"padding-left: 5px;\">" + r["Descripcion"] + "</td></tr></table></button>";
                        dr["nivel"] = "3";
                        dt.Rows.Add(dr);
                    }
                }
            }
            // The last open panel is always closed here. With an empty menu, the result is this
            // single "</div>" row.
            dr = dt.NewRow();
            dr["descripcion"] = "</div>";
            dr["nivel"] = "2";
            dt.Rows.Add(dr);
            return dt;
        }
    }
}
