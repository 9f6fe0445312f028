/*
 * Builds HTML nested-list trees of statistical expressions and of compositions from DataTables
 * returned by Logica, with each node's onclick calling a page script function with that row's
 * values. Compound expressions come as pairs of consecutive rows, an even row and the next, that
 * together describe one binary operation. GenExpresionesTree expands such a pair by recursing on
 * the two operand ids and falls back to a leaf node when no pair matches. GetExpresionesTree and
 * GetComposicionesTree both start from it. Names go through JsText inside quoted script arguments
 * and through HtmlEncode as visible text, while numeric columns are written unquoted.
 */
using System;
using System.Data;
using System.Net;
using System.Text;

using Seven.Front.Settings.Objects;
using Seven.Front.Settings.Business;

namespace Seven.Front.Settings.Printing
{
    public class Print
    {
        public static String GetExpresionesTree(Identidad iden)
        {
            // Rows are read in pairs starting at even indexes, so a matched even row needs a
            // following row.
            DataTable dt = Logica.GetExpresionesEstadisticas(iden);

            String strJSON = "<ul id=\"ArbolExpresiones\">";
            
            // Step 2 visits only the first row of each pair; each pair becomes one top-level
            // operation node.
            for(int i = 0; i < dt.Rows.Count; i += 2)
            {
                strJSON += GenExpresionesTree(dt, int.Parse(dt.Rows[i]["id_expre"].ToString()), dt.Rows[i]["nombre_expr"].ToString(), dt.Rows[i]);
            }

            // Each row here becomes a plain leaf on its own, one row per node, with the same
            // SetExpresionData argument order as the leaf branch of GenExpresionesTree.
            DataTable dtx = Logica.GetExpresionesNoOperEstadisticas(iden);
            for (int i = 0; i < dtx.Rows.Count; i ++ )
            {
                // The numeric columns are inserted as raw script literals, so the call only parses
                // if they hold numbers.
                strJSON += "<li><span class=\"expresion\" onclick=\"SetExpresionData(" + dtx.Rows[i]["id_expre"].ToString() + ", '" + JsText(dtx.Rows[i]["nombre_expr"]) + "', " + dtx.Rows[i]["ktegoria"].ToString() + ", " + dtx.Rows[i]["id_noex"].ToString() + ", " + dtx.Rows[i]["usauhab"].ToString() + ", " + dtx.Rows[i]["uhabnot"].ToString() + ", " + dtx.Rows[i]["usacont"].ToString() + ", " + dtx.Rows[i]["contnot"].ToString() + ", " + dtx.Rows[i]["usanaci"].ToString() + ", " + dtx.Rows[i]["nacinot"].ToString() + ", " + dtx.Rows[i]["usaralo"].ToString() + ", " + dtx.Rows[i]["ralonot"].ToString() + ", " + dtx.Rows[i]["usamone"].ToString() + ", " + dtx.Rows[i]["monenot"].ToString() + ");\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + WebUtility.HtmlEncode(dtx.Rows[i]["nombre_expr"].ToString()) + "</span></li>";
            }

            return strJSON += "</ul>";
        }

        private static String JsText(Object value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in value.ToString())
            {
                if (char.IsLetterOrDigit(c) || c == ' ')
                    sb.Append(c);
                else
                    sb.AppendFormat("\\u{0:x4}", (int)c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Recursively emits the node for id_expre. Each matching even row with the next row forms
        /// a binary operation whose two operands are expanded in turn. When nothing matches, the node
        /// is a leaf: its id and name are id_expre and nombre_expr, and dr gives the rest of
        /// SetExpresionData's arguments (ktegoria, id_noex and the list flags). A cycle of id_referx
        /// references recurses without end.
        /// </summary>
        public static String GenExpresionesTree(DataTable dt, int id_expre, String nombre_expr, DataRow dr)
        {
            //Buscar expresiones compuestas
            String strJSON = "";
            // Set to true once any matching pair has been emitted; the leaf is written only while
            // it stays false.
            bool leafNode = false;
            // Only even rows are compared, so an id that appears only in an odd row is never
            // expanded here.
            for (int i = 0; i < dt.Rows.Count; i += 2)
            {
                
                if (int.Parse(dt.Rows[i]["id_expre"].ToString()) == id_expre)
                {
                    strJSON = strJSON == null ? "" : strJSON;

                    // Defaults apply to any trimmed operator other than /, + or -: code 2 and
                    // class multiplicacion. "/" maps to 3, "+" to 0 and "-" to 1.
                    int cod_oper = 2;
                    String cssclass = "multiplicacion";

                    if (dt.Rows[i]["operador"].ToString().Trim().Equals("/"))
                    {
                        cod_oper = 3;
                        cssclass = "division";
                    }
                    
                    if (dt.Rows[i]["operador"].ToString().Trim().Equals("+"))
                    {
                        cod_oper = 0;
                        cssclass = "suma";
                    }
                    
                    if (dt.Rows[i]["operador"].ToString().Trim().Equals("-"))
                    {
                        cod_oper = 1;
                        cssclass = "resta";
                    }

                    // The inner ul is left open so the two operand subtrees nest inside this node.
                    // It is closed after them.
                    strJSON += "<li><span class=\"" + cssclass + "\" onclick=\"SetExpresionCompuestaData(" + dt.Rows[i]["id_expre"].ToString() + ", '" + JsText(dt.Rows[i]["nombre_expr"]) + "', " + cod_oper + ", " + dt.Rows[i]["id_referx"].ToString() + ", " + dt.Rows[i + 1]["id_referx"].ToString() + ");\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + WebUtility.HtmlEncode(dt.Rows[i]["nombre_expr"].ToString()) + "</span><ul>";
                    // The referencing row is passed as dr, so if the operand turns out to be a
                    // leaf, its category and flag arguments come from this row.
                    strJSON += GenExpresionesTree(dt, int.Parse(dt.Rows[i]["id_referx"].ToString()), dt.Rows[i]["nombre_exprx"].ToString(), dt.Rows[i]);
                    strJSON += GenExpresionesTree(dt, int.Parse(dt.Rows[i+1]["id_referx"].ToString()), dt.Rows[i+1]["nombre_exprx"].ToString(), dt.Rows[i+1]);
                    strJSON += "</ul></li>";

                    leafNode = true;
                }
            }

            if (!leafNode)
            {
                strJSON += "<li><span class=\"expresion\" onclick=\"SetExpresionData(" + id_expre + ", '" + JsText(nombre_expr) + "', " + dr["ktegoria"].ToString() + ", " + dr["id_noex"].ToString() + ", " + dr["usauhab"].ToString() + ", " + dr["uhabnot"].ToString() + ", " + dr["usacont"].ToString() + ", " + dr["contnot"].ToString() + ", " + dr["usanaci"].ToString() + ", " + dr["nacinot"].ToString() + ", " + dr["usaralo"].ToString() + ", " + dr["ralonot"].ToString() + ", " + dr["usamone"].ToString() + ", " + dr["monenot"].ToString() + ");\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + WebUtility.HtmlEncode(nombre_expr) + "</span></li>";
            }

            return strJSON;
        }

        /// <summary>
        /// Emits one top-level node per composition, with the expression tree of its id_expre
        /// nested beneath it.
        /// </summary>
        public static String GetComposicionesTree(Identidad iden)
        {
            DataTable dtComp = Logica.GetComposicionesEstadisticas(iden);
            // Loaded once and shared by every composition's expansion.
            DataTable dt = Logica.GetExpresionesEstadisticas(iden);
            
            String strJSON = "<ul id=\"ArbolComposiciones\">";

            for (int i = 0; i < dtComp.Rows.Count; i++)
            {
                strJSON += "<li><span class=\"composicion\" onclick=\"SetComposicionData(" + dtComp.Rows[i]["id_compo"].ToString() + ", '" + JsText(dtComp.Rows[i]["descripcion"]) + "', " + dtComp.Rows[i]["id_expre"].ToString() + ", '" + JsText(dtComp.Rows[i]["codigo"]) + "', " + dtComp.Rows[i]["id_cuenta"].ToString() + ", " + dtComp.Rows[i]["id_cuenta_ce"].ToString() + ");\">&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + WebUtility.HtmlEncode(dtComp.Rows[i]["descripcion"].ToString()) + "</span><ul>";

                // The composition row is passed as dr, so a leaf expression here reads ktegoria
                // and the flag columns from dtComp.
                strJSON += GenExpresionesTree(dt, int.Parse(dtComp.Rows[i]["id_expre"].ToString()), dtComp.Rows[i]["nombre_expr"].ToString(), dtComp.Rows[i]);

                strJSON += "</ul></li>";
            }

            return strJSON += "</ul>";
        }
    }
}
