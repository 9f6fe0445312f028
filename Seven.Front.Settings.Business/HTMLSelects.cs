/*
 * Shapes lookup tables from Logica into lists for HTMLSelect, or returns them directly as
 * DataTables. Every public static method makes exactly one Logica call and copies the wanted
 * columns, row by row and in source order, into a new DataTable whose columns are declared by name
 * only. Some methods put a fixed first row ahead of the copied rows. The string-returning methods
 * then pass the table to HTMLSelect.Generar or HTMLSelect.GenerarOptions with a control name, the
 * caller's sellink and Elegir, and a width, while the JQGrid-named methods return the table
 * itself. The class holds no fields, so each call queries Logica afresh and the methods can be
 * called in any order.
 */
using System;
using System.Data;
using Maestro;
using Seven.Front.Settings.Objects;
using Seven.Front.Settings.Globals;

namespace Seven.Front.Settings.Business
{
    /// <summary>
    /// Stateless holder of static list builders. Every method reads its source columns by name, and
    /// a DataRow indexer throws ArgumentException for a column the source table lacks. So the names
    /// copied here must stay in step with what the matching Logica method returns.
    /// </summary>
    public class HTMLSelects
    {
        /// <summary>
        /// Copies id_mone, cod_mone and desc_mone from the currency lookup unchanged and renders
        /// them under the control name "cbMoneda". The width is fixed at 180, so this variant takes
        /// no width from the caller. An empty lookup gives an empty table, which is still passed
        /// on.
        /// </summary>
        public static string EXT_SevenManMoneda(string sellink, Int32 Elegir)
        {
            DataTable tblDatos = Logica.GetComboSevenManMonedas();
            // A column created with only a name has type string. Every value copied below is
            // therefore stored in its string form, for example an id of 42 becomes "42", while
            // DBNull stays DBNull.
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_mone"));
            tblres.Columns.Add(new DataColumn("cod_mone"));
            tblres.Columns.Add(new DataColumn("desc_mone"));
            DataRow myrow = tblres.NewRow();
            // Rows are appended in the order Logica returns them, so any sorting has to be done by
            // the query. The copy adds no placeholder row.
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_mone"] = filaDatos["id_mone"];
                myrow["cod_mone"] = filaDatos["cod_mone"];
                myrow["desc_mone"] = filaDatos["desc_mone"];
                tblres.Rows.Add(myrow);
            }
            // The control name "cbMoneda" is also used by MonedasCombo and MonedasComboNinguno.
            // Any of the three can stand in for the others on a page when that name matters to
            // client code.
            return HTMLSelect.Generar(tblres, 0, false, "cbMoneda", sellink, Elegir, 180);
        }
        /// <summary>
        /// Same data and layout as EXT_SevenManMoneda. It differs only in the control name
        /// "cbMoneda2", which lets a second currency list sit beside the first without the two
        /// names clashing.
        /// </summary>
        public static string EXT_SevenManMoneda2(string sellink, Int32 Elegir)
        {
            DataTable tblDatos = Logica.GetComboSevenManMonedas();
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_mone"));
            tblres.Columns.Add(new DataColumn("cod_mone"));
            tblres.Columns.Add(new DataColumn("desc_mone"));
            DataRow myrow = tblres.NewRow();
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_mone"] = filaDatos["id_mone"];
                myrow["cod_mone"] = filaDatos["cod_mone"];
                myrow["desc_mone"] = filaDatos["desc_mone"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbMoneda2", sellink, Elegir, 180);
        }
        /// <summary>
        /// Builds a two-column language list from GetSevenManIdiomas. The display text joins codigo
        /// and descripcion, and the caller's Ancho is forwarded as the width.
        /// </summary>
        public static string EXT_SevenManIdiomas(string sellink, Int32 Elegir, Int32 Ancho)
        {
            DataTable tblDatos = Logica.GetSevenManIdiomas();
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_idio"));
            tblres.Columns.Add(new DataColumn("codigo"));
            DataRow myrow = tblres.NewRow();
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_idio"] = filaDatos["id_idio"];
                // Object-plus-string concatenation calls ToString on each part, and DBNull gives
                // an empty string. A row with codigo "X" and a null descripcion therefore shows as
                // "X - ", and no exception is raised.
                myrow["codigo"] = filaDatos["codigo"] + " - " + filaDatos["descripcion"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbIdioma", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Takes no arguments. It lists every row of GetComboJuegosDatos with id_juego and
        /// descripcion, passes 0 as Elegir and uses width 180.
        /// </summary>
        public static string JuegosDatos()
        {
            DataTable tblDatos = Logica.GetComboJuegosDatos();
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_juego"));
            tblres.Columns.Add(new DataColumn("descripcion"));
            DataRow myrow;
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_juego"] = filaDatos["id_juego"];
                myrow["descripcion"] = filaDatos["descripcion"];
                tblres.Rows.Add(myrow);
            }
            // The script passed as sellink reads the value of '#cbJuegos', which is the same
            // control name passed here. If either name is changed, the other must change with it,
            // or the call receives the value of an element that does not exist.
            return HTMLSelect.Generar(tblres, 0, false, "cbJuegos", "mostrarAjaxDatos($('#cbJuegos').val());", 0, 180);
        }
        /// <summary>
        /// Copies id_datos and descripcion for one IdJuego, the value that JuegosDatos's script
        /// sends. It goes through GenerarOptions rather than Generar, with the fixed name
        /// "cbDatos", an empty sellink and 0 as Elegir.
        /// </summary>
        public static string Datos(Int32 IdJuego)
        {
            DataTable tblDatos = Logica.GetComboDatos(IdJuego);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_datos"));
            tblres.Columns.Add(new DataColumn("descripcion"));
            DataRow myrow;
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_datos"] = filaDatos["id_datos"];
                myrow["descripcion"] = filaDatos["descripcion"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.GenerarOptions(tblres, 0, false, "cbDatos", "", 0, 180);
        }
        /// <summary>
        /// Copies the empresa and Titulo columns of GetMonedasEmpresa. The control name is
        /// "cbEmpresa" with Identificador appended, so Identificador "2" yields "cbEmpresa2". The
        /// fixed width is 360.
        /// </summary>
        public static string MonedasEmpresa(string sellink, Int32 Elegir, string Identificador, Identidad iden)
        {
            DataTable tblDatos = Logica.GetMonedasEmpresa(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("empresa"));
            tblres.Columns.Add(new DataColumn("Titulo"));
            DataRow myrow;
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["empresa"] = filaDatos["empresa"];
                myrow["Titulo"] = filaDatos["Titulo"];
                tblres.Rows.Add(myrow);
            }
            // AccEmpresas builds the same "cbEmpresa" + Identificador name. Both lists on one page
            // with the same Identificador would produce duplicate names.
            return HTMLSelect.Generar(tblres, 0, false, "cbEmpresa" + Identificador, sellink, Elegir, 360);
        }
        /// <summary>
        /// Copies id_con0, cod_con0 and desc_con0 from GetMonedasServFactNoCargo into a control
        /// named "cbServFactNC" plus Identificador, at width 360. No placeholder row is added, so
        /// the list holds only the source rows.
        /// </summary>
        public static string MonedasServFactNoCargo(string sellink, Int32 Elegir, string Identificador, Identidad iden)
        {
            DataTable tblDatos = Logica.GetMonedasServFactNoCargo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_con0"));
            tblres.Columns.Add(new DataColumn("cod_con0"));
            tblres.Columns.Add(new DataColumn("desc_con0"));
            DataRow myrow;
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_con0"] = filaDatos["id_con0"];
                myrow["cod_con0"] = filaDatos["cod_con0"];
                myrow["desc_con0"] = filaDatos["desc_con0"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbServFactNC" + Identificador, sellink, Elegir, 360);
        }
        /// <summary>
        /// Same three currency columns as EXT_SevenManMoneda, but read through the identity-aware
        /// GetMonedasCombo(iden), with the caller's Ancho as width. The name is again "cbMoneda".
        /// </summary>
        public static string MonedasCombo(string sellink, Int32 Elegir, Int32 Ancho, Identidad iden)
        {
            DataTable tblDatos = Logica.GetMonedasCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_mone"));
            tblres.Columns.Add(new DataColumn("cod_mone"));
            tblres.Columns.Add(new DataColumn("desc_mone"));
            DataRow myrow = tblres.NewRow();
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_mone"] = filaDatos["id_mone"];
                myrow["cod_mone"] = filaDatos["cod_mone"];
                myrow["desc_mone"] = filaDatos["desc_mone"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbMoneda", sellink, Elegir, Ancho);
        }
        /// <summary>
        /// Like MonedasCombo, but with an empty first row, so the list can show "no currency".
        /// Elegir is passed through unchanged, so the caller decides which entry starts out chosen.
        /// </summary>
        public static string MonedasComboNinguno(string sellink, Int32 Elegir, Int32 Ancho, Identidad iden)
        {
            DataTable tblDatos = Logica.GetMonedasCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_mone"));
            tblres.Columns.Add(new DataColumn("cod_mone"));
            tblres.Columns.Add(new DataColumn("desc_mone"));
            // The blank entry is id 0, stored as "0" in the string column, with empty code and
            // description. Any code that reads the chosen value has to treat "0" as "none".
            DataRow myrow = tblres.NewRow();
            //Añadimos la primera fila en blanco.
            myrow["id_mone"] = 0;
            myrow["cod_mone"] = "";
            myrow["desc_mone"] = "";
            tblres.Rows.Add(myrow);
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_mone"] = filaDatos["id_mone"];
                // Only this currency variant trims the code on the right, so a padded "AB   "
                // becomes "AB". The other currency builders copy cod_mone as it comes.
                myrow["cod_mone"] = filaDatos["cod_mone"].ToString().TrimEnd();
                myrow["desc_mone"] = filaDatos["desc_mone"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbMoneda", sellink, Elegir, Ancho);
        }
        /// <summary>
        /// Returns the currency table itself instead of markup, with the same three columns and no
        /// placeholder. It reads GetMonedasCombo(iden) just as MonedasCombo does, so the two lists
        /// hold the same rows.
        /// </summary>
        public static DataTable MonedasComboJQGrid(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetMonedasCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_mone"));
            tblres.Columns.Add(new DataColumn("cod_mone"));
            tblres.Columns.Add(new DataColumn("desc_mone"));
            DataRow myrow = tblres.NewRow();
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_mone"] = filaDatos["id_mone"];
                myrow["cod_mone"] = filaDatos["cod_mone"];
                myrow["desc_mone"] = filaDatos["desc_mone"];
                tblres.Rows.Add(myrow);
            }
            return tblres;
        }        
        /// <summary>
        /// Lists the currencies attached to one billing service id_con0. The id column is id_pre0,
        /// not id_mone, so a consumer keyed on id_mone will not find it. The caller receives the
        /// table directly.
        /// </summary>
        public static DataTable MonedasXServFacturacionComboJQGrid(Int32 id_con0, string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetMonedasXServFacturacionCombo(id_con0, iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_pre0"));
            tblres.Columns.Add(new DataColumn("cod_mone"));
            tblres.Columns.Add(new DataColumn("desc_mone"));
            DataRow myrow = tblres.NewRow();
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_pre0"] = filaDatos["id_pre0"];
                myrow["cod_mone"] = filaDatos["cod_mone"];
                myrow["desc_mone"] = filaDatos["desc_mone"];
                tblres.Rows.Add(myrow);
            }
            return tblres;
        }

        /// <summary>
        /// Returns id_impu and desc_impu for every tax row from GetImpuestosCombo, in source order
        /// and with no placeholder row.
        /// </summary>
        public static DataTable ImpuestosComboJQGrid(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetImpuestosCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_impu"));
            tblres.Columns.Add(new DataColumn("desc_impu"));
            DataRow myrow = tblres.NewRow();
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_impu"] = filaDatos["id_impu"];
                myrow["desc_impu"] = filaDatos["desc_impu"];
                tblres.Rows.Add(myrow);
            }
            return tblres;
        }
        
         /// <summary>
         /// Starts with a fixed row of id 0 and the literal text "Ninguno", which is not a label
         /// key like those used elsewhere. The production groups from GetGruposProduccionCombo
         /// follow in source order.
         /// </summary>
         public static DataTable GruposProdComboJQGrid(string sellink, Int32 Elegir, Identidad iden)
         {
             DataTable tblDatos = Logica.GetGruposProduccionCombo(iden);
             DataTable tblres = new DataTable();
             tblres.Columns.Add(new DataColumn("id_cagr"));
             tblres.Columns.Add(new DataColumn("descrip_cagr"));
             DataRow myrow = tblres.NewRow();
             myrow["id_cagr"] = 0;
             myrow["descrip_cagr"] = "Ninguno";
             tblres.Rows.Add(myrow);
             foreach (DataRow filaDatos in tblDatos.Rows)
             {
                 myrow = tblres.NewRow();
                 myrow["id_cagr"] = filaDatos["id_cagr"];
                 myrow["descrip_cagr"] = filaDatos["descrip_cagr"];
                 tblres.Rows.Add(myrow);
             }
             return tblres;
         }
         
         /// <summary>
         /// Keeps id_naci, nacionalidad and desc_nac as three separate columns and renders them as
         /// "cbNacionalidad" at the caller's width. Unlike NacionalidadesComboJQGrid, it adds no
         /// default row and does not merge the text.
         /// </summary>
         public static string NacionalidadesCombo(string sellink, Int32 Elegir, Int32 Ancho, Identidad iden)
         {
             DataTable tblDatos = Logica.GetNacionalidadesCombo(iden);
             DataTable tblres = new DataTable();
             tblres.Columns.Add(new DataColumn("id_naci"));
             tblres.Columns.Add(new DataColumn("nacionalidad"));
             tblres.Columns.Add(new DataColumn("desc_nac"));
             DataRow myrow = tblres.NewRow(); 
             foreach (DataRow filaDatos in tblDatos.Rows)
             {
                 myrow = tblres.NewRow();
                 myrow["id_naci"] = filaDatos["id_naci"];
                 myrow["nacionalidad"] = filaDatos["nacionalidad"];
                 myrow["desc_nac"] = filaDatos["desc_nac"];
                 tblres.Rows.Add(myrow);
             }
             return HTMLSelect.Generar(tblres, 0, false, "cbNacionalidad", sellink, Elegir, Ancho);
         }
         /// <summary>
         /// Returns two columns only, with desc_nac folded into nacionalidad. The first row is id 0
         /// with the text "[LblGENDefault]". It takes only iden, unlike most JQGrid-named builders.
         /// </summary>
         public static DataTable NacionalidadesComboJQGrid(Identidad iden)
         {
             DataTable tblDatos = Logica.GetNacionalidadesCombo(iden);
             DataTable tblres = new DataTable();
             tblres.Columns.Add(new DataColumn("id_naci"));
             tblres.Columns.Add(new DataColumn("nacionalidad"));
             DataRow myrow = tblres.NewRow();
             myrow["id_naci"] = 0;
             myrow["nacionalidad"] = "[LblGENDefault]";
             tblres.Rows.Add(myrow);
             foreach (DataRow filaDatos in tblDatos.Rows)
             {
                 myrow = tblres.NewRow();
                 myrow["id_naci"] = filaDatos["id_naci"];
                 // nacionalidad "X" with desc_nac "Y" becomes "X - Y". Neither part is trimmed, so
                 // trailing padding in "X" stays before the separator.
                 myrow["nacionalidad"] = filaDatos["nacionalidad"] + " - " + filaDatos["desc_nac"];
                 tblres.Rows.Add(myrow);
             }
             return tblres;
         }
         
        /// <summary>
        /// Copies id_ralo, cod_ralo and desc_ralo and renders them under "cbRegAloj" at a fixed
        /// width of 120. Elegir and sellink are forwarded as given.
        /// </summary>
        public static string RegAlojCombo(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetRegAlojCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_ralo"));
            tblres.Columns.Add(new DataColumn("cod_ralo"));
            tblres.Columns.Add(new DataColumn("desc_ralo"));
            DataRow myrow = tblres.NewRow();
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_ralo"] = filaDatos["id_ralo"];
                myrow["cod_ralo"] = filaDatos["cod_ralo"];
                myrow["desc_ralo"] = filaDatos["desc_ralo"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbRegAloj", sellink, Elegir, 120);
        }
        /// <summary>
        /// Same source call and the same three columns as RegAlojCombo, returned as a table. The
        /// two lists stay identical as long as both keep reading GetRegAlojCombo.
        /// </summary>
        public static DataTable RegAlojComboJQGrid(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetRegAlojCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_ralo"));
            tblres.Columns.Add(new DataColumn("cod_ralo"));
            tblres.Columns.Add(new DataColumn("desc_ralo"));
            DataRow myrow = tblres.NewRow();
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_ralo"] = filaDatos["id_ralo"];
                myrow["cod_ralo"] = filaDatos["cod_ralo"];
                myrow["desc_ralo"] = filaDatos["desc_ralo"];
                tblres.Rows.Add(myrow);
            }
            return tblres;
        }
        /// <summary>
        /// Puts a choice prompt ahead of the charge concepts. Its id is 0, its code the string "0",
        /// and its description the literal "LblGENChoose", stored as written. If Elegir matches
        /// none of the real rows, the caller should expect this prompt as the neutral entry.
        /// </summary>
        public static string ConcCargoCombo(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetConcCargoCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_con0"));
            tblres.Columns.Add(new DataColumn("cod_con0"));
            tblres.Columns.Add(new DataColumn("desc_con0"));
            DataRow myrow = tblres.NewRow();
            //Inicializamos la primera fila...
            myrow["id_con0"] = 0;
            myrow["cod_con0"] = "0";
            myrow["desc_con0"] = "LblGENChoose";
            tblres.Rows.Add(myrow);
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_con0"] = filaDatos["id_con0"];
                myrow["cod_con0"] = filaDatos["cod_con0"];
                myrow["desc_con0"] = filaDatos["desc_con0"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbConcCargo", sellink, Elegir, 180);
        }
        /// <summary>
        /// Two-column variant with the same "LblGENChoose" prompt at id 0, followed by id_con1 and
        /// desc_con1 from GetConcProdCombo. The width is fixed at 180.
        /// </summary>
        public static string ConcProdCombo(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetConcProdCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_con1"));
            tblres.Columns.Add(new DataColumn("desc_con1"));
            //Inicializamos la primera fila...
            DataRow myrow = tblres.NewRow();
            myrow["id_con1"] = 0;
            myrow["desc_con1"] = "LblGENChoose";
            tblres.Rows.Add(myrow);
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_con1"] = filaDatos["id_con1"];
                myrow["desc_con1"] = filaDatos["desc_con1"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbConcProd", sellink, Elegir, 180);
        }
        /// <summary>
        /// Reads the same source as ConcProdCombo but adds no prompt row. The returned table
        /// therefore has one row per concept, and an empty source yields an empty table.
        /// </summary>
        public static DataTable ConcProdComboJQGrid(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetConcProdCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_con1"));
            tblres.Columns.Add(new DataColumn("desc_con1"));
            DataRow myrow;
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_con1"] = filaDatos["id_con1"];
                myrow["desc_con1"] = filaDatos["desc_con1"];
                tblres.Rows.Add(myrow);
            }
            return tblres;
        }
        /// <summary>
        /// Prompt row (id 0, code "0", text "LblGENChoose") first, then every payment type with
        /// id_tcob, cod_tcob and desc_tcob. The result is rendered as "cbTipoCobros" at width 180.
        /// </summary>
        public static string TipoCobrosCombo(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetTipoCobrosCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_tcob"));
            tblres.Columns.Add(new DataColumn("cod_tcob"));
            tblres.Columns.Add(new DataColumn("desc_tcob"));
            DataRow myrow = tblres.NewRow();
            
            myrow["id_tcob"] = 0;
            myrow["cod_tcob"] = "0";
            myrow["desc_tcob"] = "LblGENChoose";
            
            tblres.Rows.Add(myrow);
            
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_tcob"] = filaDatos["id_tcob"];
                myrow["cod_tcob"] = filaDatos["cod_tcob"];
                myrow["desc_tcob"] = filaDatos["desc_tcob"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbTipoCobros", sellink, Elegir, 180);
        }         

        /// <summary>
        /// Copies id_cuenta, Cadena and Tit_Cta unchanged into a control named "cbCuentaComi".
        /// CuentasFrontComboNinguno reads the same source but renders under "cbCuenta", so the two
        /// names are not interchangeable.
        /// </summary>
        public static string CuentasFrontCombo(string sellink, Int32 Elegir, Identidad iden, Int32 Ancho)
        { 
            DataTable tblDatos = Logica.GetCuentasFrontCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_cuenta"));
            tblres.Columns.Add(new DataColumn("Cadena"));
            tblres.Columns.Add(new DataColumn("Tit_Cta"));
            DataRow myrow = tblres.NewRow(); 
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_cuenta"] = filaDatos["id_cuenta"];
                myrow["Cadena"] = filaDatos["Cadena"];
                myrow["Tit_Cta"] = filaDatos["Tit_Cta"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbCuentaComi", sellink, Elegir, Ancho);
        }
        /// <summary>
        /// Same account rows as CuentasFrontCombo, preceded by a blank entry whose id is 0 and
        /// whose two text columns are empty. The control name here is "cbCuenta".
        /// </summary>
        public static string CuentasFrontComboNinguno(string sellink, Int32 Elegir, Identidad iden, Int32 Ancho)
        {
            DataTable tblDatos = Logica.GetCuentasFrontCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_cuenta"));
            tblres.Columns.Add(new DataColumn("Cadena"));
            tblres.Columns.Add(new DataColumn("Tit_Cta"));
            DataRow myrow = tblres.NewRow();
            myrow["id_cuenta"] = 0;
            myrow["Cadena"] = "";
            myrow["Tit_Cta"] = "";
            tblres.Rows.Add(myrow); 
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_cuenta"] = filaDatos["id_cuenta"];
                myrow["Cadena"] = filaDatos["Cadena"];
                myrow["Tit_Cta"] = filaDatos["Tit_Cta"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbCuenta", sellink, Elegir, Ancho);
        }
        /// <summary>
        /// First row is id 0 with empty text. Each cost centre then shows cto_gto and tit_ctgt,
        /// both trimmed at both ends, joined by " - ".
        /// </summary>
        public static DataTable CentroCostoComboJQGrid(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetCentroCostoCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_ctgt"));
            tblres.Columns.Add(new DataColumn("cto_gto"));
            DataRow myrow = tblres.NewRow();
            myrow["id_ctgt"] = 0;
            myrow["cto_gto"] = "";
            tblres.Rows.Add(myrow);
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_ctgt"] = filaDatos["id_ctgt"];
                // Trim, not TrimEnd, is used here, so " 10 " and " Admin " give "10 - Admin". A
                // null in either column turns into an empty string before trimming.
                myrow["cto_gto"] = (filaDatos["cto_gto"]).ToString().Trim() + " - " + (filaDatos["tit_ctgt"]).ToString().Trim();
                tblres.Rows.Add(myrow);
            }
            return tblres;
        }
        /// <summary>
        /// The empresa code is trimmed on the right and also prefixes the display text, so empresa
        /// "E1   " with tit_emp "Main" shows as "E1 - Main". The id column keeps the untrimmed
        /// value, because it is copied before any trimming.
        /// </summary>
        public static string AccEmpresas(string sellink, Int32 Elegir, string Identificador, Identidad iden)
        {
            DataTable tblDatos = Logica.GetAccEmpresasCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("empresa"));
            tblres.Columns.Add(new DataColumn("tit_emp"));
            DataRow myrow;
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["empresa"] = filaDatos["empresa"];
                myrow["tit_emp"] = ((filaDatos["empresa"]).ToString().TrimEnd()) + " - " + filaDatos["tit_emp"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbEmpresa" + Identificador, sellink, Elegir, 360);
        }

        /// <summary>
        /// Overload taking Modo, which is forwarded to GetDescuentosCombo(Modo, iden). Its first
        /// row is id 0 with "LblGENNone". The overload without Modo uses "LblGENChoose" instead but
        /// the same control name, "cbDescuento".
        /// </summary>
        public static string DescuentosCombo(Int32 Modo, string sellink, Int32 Elegir, Int32 Ancho, Identidad iden)
        {
            DataTable tblDatos = Logica.GetDescuentosCombo(Modo, iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_dcto"));
            tblres.Columns.Add(new DataColumn("desc_dcto"));
            DataRow myrow = tblres.NewRow();
            myrow["id_dcto"] = 0;
            myrow["desc_dcto"] = "LblGENNone";
            tblres.Rows.Add(myrow);
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_dcto"] = filaDatos["id_dcto"];
                myrow["desc_dcto"] = filaDatos["desc_dcto"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbDescuento", sellink, Elegir, Ancho);
        }
        /// <summary>
        /// Each discount shows its percentage ahead of its description. The leading row imitates
        /// that format as "[0 %] - LblGENNone" with id 0. The control name is "cbDescuento" plus
        /// Identificador.
        /// </summary>
        public static string DescuentosTipoFolios(string sellink, Int32 Elegir, string Identificador, Identidad iden, Int32 Ancho)
        {
            DataTable tblDatos = Logica.GetDescuentosTipoFoliosCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_dcto"));
            tblres.Columns.Add(new DataColumn("desc_dcto"));
            DataRow myrow = tblres.NewRow();
            myrow["id_dcto"] = 0;
            myrow["desc_dcto"] = "[0 %] - LblGENNone";
            tblres.Rows.Add(myrow);
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_dcto"] = filaDatos["id_dcto"];
                // porc_dcto 10 and desc_dcto "Summer" give "[10 %] - Summer". The percentage is
                // printed with its default ToString, so decimals appear as that type and the
                // current culture format them.
                myrow["desc_dcto"] = "[" + filaDatos["porc_dcto"] + " %] - " + filaDatos["desc_dcto"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbDescuento" + Identificador, sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Calls the GetDescuentosCombo overload without Modo and returns id_dcto and desc_dcto as
        /// they come. There is no leading entry.
        /// </summary>
        public static DataTable DescuentosComboJQGrid(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetDescuentosCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_dcto"));
            tblres.Columns.Add(new DataColumn("desc_dcto"));
            DataRow myrow;
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_dcto"] = filaDatos["id_dcto"];
                myrow["desc_dcto"] = filaDatos["desc_dcto"];
                tblres.Rows.Add(myrow);
            }
            return tblres;
        }
        /// <summary>
        /// Same two discount columns as DescuentosComboJQGrid, but read from
        /// GetDescuentosServFactCombo, again with no leading entry.
        /// </summary>
        public static DataTable DescuentosServFactComboJQGrid(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetDescuentosServFactCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_dcto"));
            tblres.Columns.Add(new DataColumn("desc_dcto"));
            DataRow myrow;
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_dcto"] = filaDatos["id_dcto"];
                myrow["desc_dcto"] = filaDatos["desc_dcto"];
                tblres.Rows.Add(myrow);
            }
            return tblres;
        }
        /// <summary>
        /// Leading row id 0 reads "[LblGENAll]", so choosing it stands for every room type. Each
        /// real row shows the right-trimmed tipo_hab, then " - ", then desc_t_hab. The control is
        /// "cbTipoHabi" at width 120.
        /// </summary>
        public static string TipoHabitacionesCombo(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetTipoHabitacionesCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_thab"));
            tblres.Columns.Add(new DataColumn("tipo_hab"));
            //Inicializamos la primera fila...
            DataRow myrow = tblres.NewRow();
            myrow["id_thab"] = 0;
            myrow["tipo_hab"] = "[LblGENAll]";
            tblres.Rows.Add(myrow);
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_thab"] = filaDatos["id_thab"];
                myrow["tipo_hab"] = (filaDatos["tipo_hab"]).ToString().TrimEnd() + " - " + filaDatos["desc_t_hab"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbTipoHabi", sellink, Elegir, 120);
        }
        /// <summary>
        /// Same joined text as TipoHabitacionesCombo, but without the "[LblGENAll]" row. Consumers
        /// of this table get only real room types.
        /// </summary>
        public static DataTable TipoHabitacionesComboJQGrid(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetTipoHabitacionesCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_thab"));
            tblres.Columns.Add(new DataColumn("tipo_hab"));
            DataRow myrow;
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_thab"] = filaDatos["id_thab"];
                myrow["tipo_hab"] = ((filaDatos["tipo_hab"]).ToString().TrimEnd()) + " - " + filaDatos["desc_t_hab"];
                tblres.Rows.Add(myrow);
            }
            return tblres;
        }
        
        /// <summary>
        /// Room uses shown as the right-trimmed uso_hab joined to desc_uso_hab, for example "U1 -
        /// Desc". The table is returned with no leading row.
        /// </summary>
        public static DataTable UsoHabitacionesComboJQGrid(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetUsoHabitacionesCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_uhab"));
            tblres.Columns.Add(new DataColumn("uso_hab"));
            DataRow myrow;
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_uhab"] = filaDatos["id_uhab"];
                myrow["uso_hab"] = ((filaDatos["uso_hab"]).ToString().TrimEnd()) + " - " + filaDatos["desc_uso_hab"];
                tblres.Rows.Add(myrow);
            }
            return tblres;
        }
        /// <summary>
        /// Returns id_con0 and desc_con0 for the billing services from GetServFactCombo, with no
        /// code column and no leading row.
        /// </summary>
        public static DataTable ServFactComboJQGrid(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetServFactCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_con0"));
            tblres.Columns.Add(new DataColumn("desc_con0"));
            DataRow myrow;
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_con0"] = filaDatos["id_con0"];
                myrow["desc_con0"] = filaDatos["desc_con0"];
                tblres.Rows.Add(myrow);
            }
            return tblres;
        }

        /// <summary>
        /// Leading row id 0 reads "[LblGENNone]", followed by the entries of
        /// GetServiciosAgenciasCompDifPrecioCombo. Rendered as "cbSADiferenciaPrecio" at width 120.
        /// </summary>
        public static string SADiferenciaPrecio(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetServiciosAgenciasCompDifPrecioCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_csim"));
            tblres.Columns.Add(new DataColumn("desc_csim"));
            DataRow myrow = tblres.NewRow();
            myrow["id_csim"] = 0;
            myrow["desc_csim"] = "[LblGENNone]";
            tblres.Rows.Add(myrow);
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_csim"] = filaDatos["id_csim"];
                myrow["desc_csim"] = filaDatos["desc_csim"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbSADiferenciaPrecio", sellink, Elegir, 120);
        }
        /// <summary>
        /// Uses the same id_csim and desc_csim columns as SADiferenciaPrecio but reads
        /// GetServiciosAgenciasServiciosSimplesCombo. It returns the rows directly, with no
        /// "[LblGENNone]" entry.
        /// </summary>
        public static DataTable SAServiciosSimplesJQGrid(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetServiciosAgenciasServiciosSimplesCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_csim"));
            tblres.Columns.Add(new DataColumn("desc_csim"));

            DataRow myrow = tblres.NewRow();
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_csim"] = filaDatos["id_csim"];
                myrow["desc_csim"] = filaDatos["desc_csim"];
                tblres.Rows.Add(myrow);
            }
            return tblres;
        }
        /// <summary>
        /// Returns id_cfag plus a display string of the right-trimmed cod_cfag, " - " and
        /// desc_cfag. desc_cfag is folded into cod_cfag rather than kept as its own column.
        /// </summary>
        public static DataTable ServiciosAgenciaComboJQGrid(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetServiciosAgenciasCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_cfag"));
            tblres.Columns.Add(new DataColumn("cod_cfag"));
            DataRow myrow;
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_cfag"] = filaDatos["id_cfag"];
                myrow["cod_cfag"] = (filaDatos["cod_cfag"]).ToString().TrimEnd() + " - " + filaDatos["desc_cfag"];
                tblres.Rows.Add(myrow);
            }
            return tblres;
        }
        /// <summary>
        /// Same display format as ServiciosAgenciaComboJQGrid but read from
        /// GetServiciosAgenciasNoUhabCombo. The result is rendered as "cbServAgen" at width 120.
        /// </summary>
        public static string ServiciosAgenciaNoUhabCombo(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetServiciosAgenciasNoUhabCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_cfag"));
            tblres.Columns.Add(new DataColumn("cod_cfag"));
            DataRow myrow;
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_cfag"] = filaDatos["id_cfag"];
                myrow["cod_cfag"] = (filaDatos["cod_cfag"]).ToString().TrimEnd() + " - " + filaDatos["desc_cfag"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbServAgen", sellink, Elegir, 120);
        }

        /// <summary>
        /// The display column Cadena joins four source columns with " - " and trims none of them.
        /// The control is "cbTerminalTC" at width 360.
        /// </summary>
        public static string TerminalesTC(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetTerminalesTC(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_termid"));
            tblres.Columns.Add(new DataColumn("Cadena"));
            DataRow myrow = tblres.NewRow();
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_termid"] = filaDatos["id_termid"];
                // desc_termid "T", termid "1", desc_prov "P" and cod_prov "9" give "T - 1 - P -
                // 9". A null field leaves an empty slot between two separators.
                myrow["Cadena"] = filaDatos["desc_termid"] + " - " + filaDatos["termid"] + " - " + filaDatos["desc_prov"] + " - " + filaDatos["cod_prov"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbTerminalTC", sellink, Elegir, 360);
        }        
        /// <summary>
        /// Copies id_expre and nombre_expr under "cbExpresion" plus Identificador at width 240, so
        /// several expression lists can coexist when their Identificador values differ.
        /// </summary>
        public static string Expresiones(string sellink, Int32 Elegir, string Identificador, Identidad iden)
        {
            DataTable tblDatos = Logica.GetExpresionesCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_expre"));
            tblres.Columns.Add(new DataColumn("nombre_expr"));
            DataRow myrow = tblres.NewRow();
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_expre"] = filaDatos["id_expre"];
                myrow["nombre_expr"] = filaDatos["nombre_expr"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbExpresion" + Identificador, sellink, Elegir, 240);
        }
        /// <summary>
        /// Copies id_noex and desc_noex under "cbValores" plus Identificador at width 220. There is
        /// no leading row, so an empty source gives an empty list.
        /// </summary>
        public static string ValoresEstadisticosExternos(string sellink, Int32 Elegir, string Identificador, Identidad iden)
        {
            DataTable tblDatos = Logica.GetValoresEstadisticosExternosCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_noex"));
            tblres.Columns.Add(new DataColumn("desc_noex"));
            DataRow myrow = tblres.NewRow();
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_noex"] = filaDatos["id_noex"];
                myrow["desc_noex"] = filaDatos["desc_noex"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbValores" + Identificador, sellink, Elegir, 220);
        }
        /// <summary>
        /// Returns id_fpag and desc_fpag for every payment method from GetFormaPagosCombo,
        /// unchanged and in source order.
        /// </summary>
        public static DataTable FormaPagosComboJQGrid(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetFormaPagosCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_fpag"));
            tblres.Columns.Add(new DataColumn("desc_fpag"));
            DataRow myrow = tblres.NewRow();
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_fpag"] = filaDatos["id_fpag"];
                myrow["desc_fpag"] = filaDatos["desc_fpag"];
                tblres.Rows.Add(myrow);
            }
            return tblres;
        }

        /// <summary>
        /// Leading row id 0 reads "[LblGENAll]", then every season type with its descripcion. The
        /// caller's Ancho sets the width of "cbTipoTemporada".
        /// </summary>
        public static string TipoTemporadasCombo(string sellink, Int32 Elegir, Int32 Ancho, Identidad iden)
        {
            DataTable tblDatos = Logica.GetTipoTemporadasCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_ttem"));
            tblres.Columns.Add(new DataColumn("descripcion"));
            DataRow myrow = tblres.NewRow();
            myrow["id_ttem"] = 0;
            myrow["descripcion"] = "[LblGENAll]";
            tblres.Rows.Add(myrow);
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_ttem"] = filaDatos["id_ttem"];
                myrow["descripcion"] = filaDatos["descripcion"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbTipoTemporada", sellink, Elegir, Ancho);
        }
        /// <summary>
        /// Reads the same season-type source as TipoTemporadasCombo, but the id 0 row reads
        /// "LblGENNone" rather than "[LblGENAll]". The same id 0 therefore carries different
        /// wording in the two lists.
        /// </summary>
        public static DataTable TipoTemporadasJQGrid(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetTipoTemporadasCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_ttem"));
            tblres.Columns.Add(new DataColumn("descripcion"));
            DataRow myrow = tblres.NewRow();
            myrow["id_ttem"] = 0;
            myrow["descripcion"] = "LblGENNone";
            tblres.Rows.Add(myrow);
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_ttem"] = filaDatos["id_ttem"];
                myrow["descripcion"] = filaDatos["descripcion"];
                tblres.Rows.Add(myrow);
            }
            return tblres;
        }
        /// <summary>
        /// Modo and id_temp are forwarded to GetPeriodosFecHotelCombo, which chooses the rows. The
        /// result goes through GenerarOptions under "cbPeriodosFH" with the caller's Elegir and
        /// Ancho.
        /// </summary>
        public static string PeriodosFecHotelComboOptions(bool Modo, Int32 id_temp, string sellink, Int32 Elegir, Int32 Ancho, Identidad iden)
        {
            DataTable tblDatos = Logica.GetPeriodosFecHotelCombo(Modo, id_temp, iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_peri"));
            tblres.Columns.Add(new DataColumn("Fecha"));
            DataRow myrow;
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_peri"] = filaDatos["id_peri"];
                // Fecha is first turned into its string form, then passed through
                // CrazyGenie.DateHourCleaner, and the returned text is what is stored. A DBNull
                // date becomes an empty string before the call.
                myrow["Fecha"] = CrazyGenie.DateHourCleaner(filaDatos["Fecha"].ToString());
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.GenerarOptions(tblres, 0, false, "cbPeriodosFH", sellink, Elegir, Ancho);
        }
        /// <summary>
        /// Copies id_plazoini and descripcion_plazo under "cbPlazosIni" plus Identificador at a
        /// fixed width of 180. There is no leading entry.
        /// </summary>
        public static string PeriodosPlazoIni(string sellink, Int32 Elegir, string Identificador, Identidad iden)
        {
            DataTable tblDatos = Logica.GetPeriodosPlazoIniCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_plazoini"));
            tblres.Columns.Add(new DataColumn("descripcion_plazo"));
            DataRow myrow;
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_plazoini"] = filaDatos["id_plazoini"];
                myrow["descripcion_plazo"] = filaDatos["descripcion_plazo"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbPlazosIni" + Identificador, sellink, Elegir, 180);
        }
        /// <summary>
        /// Copies id_agen and agencia from GetEmpresasCombo under "cbEmpresa". This is the same
        /// name as the MonedasEmpresa and AccEmpresas controls when their Identificador is empty.
        /// </summary>
        public static string EmpresasCombo(string sellink, Int32 Elegir, Int32 Ancho, Identidad iden)
        {
            DataTable tblDatos = Logica.GetEmpresasCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_agen"));
            tblres.Columns.Add(new DataColumn("agencia"));
            DataRow myrow = tblres.NewRow();
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_agen"] = filaDatos["id_agen"];
                myrow["agencia"] = filaDatos["agencia"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbEmpresa", sellink, Elegir, Ancho);
        }
        /// <summary>
        /// Same source as EmpresasCombo, but the first row uses id -1 instead of the usual 0, with
        /// the text "[LblFDKSSoloDirectos]". Code reading the chosen value has to keep -1 apart
        /// from 0 and from real agency ids.
        /// </summary>
        public static string EmpresasTarifasCombo(string sellink, Int32 Elegir, Int32 Ancho, Identidad iden)
        {
            DataTable tblDatos = Logica.GetEmpresasCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_agen"));
            tblres.Columns.Add(new DataColumn("agencia"));
            DataRow myrow = tblres.NewRow();
            //Inicializamos la primera fila...
            myrow["id_agen"] = -1;
            myrow["agencia"] = "[LblFDKSSoloDirectos]";
            tblres.Rows.Add(myrow);
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_agen"] = filaDatos["id_agen"];
                myrow["agencia"] = filaDatos["agencia"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbEmpresa", sellink, Elegir, Ancho);
        }
        /// <summary>
        /// Copies id_merc and desc_merc from GetMercadosCombo under "cbMercado" at the caller's
        /// width, with no leading row.
        /// </summary>
        public static string MercadosCombo(string sellink, Int32 Elegir, Int32 Ancho, Identidad iden)
        {
            DataTable tblDatos = Logica.GetMercadosCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_merc"));
            tblres.Columns.Add(new DataColumn("desc_merc"));
            DataRow myrow = tblres.NewRow();
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_merc"] = filaDatos["id_merc"];
                myrow["desc_merc"] = filaDatos["desc_merc"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbMercado", sellink, Elegir, Ancho);
        }
        /// <summary>
        /// Overload without Modo. It reads GetDescuentosCombo(iden) and puts "LblGENChoose" at id
        /// 0, where the Modo overload puts "LblGENNone". Both render as "cbDescuento".
        /// </summary>
        public static string DescuentosCombo(string sellink, Int32 Elegir, Int32 Ancho, Identidad iden)
        {
            DataTable tblDatos = Logica.GetDescuentosCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_dcto"));
            tblres.Columns.Add(new DataColumn("desc_dcto"));
            DataRow myrow = tblres.NewRow();
            myrow["id_dcto"] = 0;
            myrow["desc_dcto"] = "LblGENChoose";
            tblres.Rows.Add(myrow);
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_dcto"] = filaDatos["id_dcto"];
                myrow["desc_dcto"] = filaDatos["desc_dcto"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbDescuento", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Copies id_temp and desc_temp under "cbTemporada" with no leading row. The caller's
        /// Elegir therefore has to match a real season for anything to start out chosen.
        /// </summary>
        public static string TemporadasCombo(string sellink, Int32 Elegir, Int32 Ancho, Identidad iden)
        {
            DataTable tblDatos = Logica.GetTemporadasCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_temp"));
            tblres.Columns.Add(new DataColumn("desc_temp"));
            DataRow myrow;
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_temp"] = filaDatos["id_temp"];
                myrow["desc_temp"] = filaDatos["desc_temp"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbTemporada", sellink, Elegir, Ancho);
        }
        /// <summary>
        /// Same seasons and control name as TemporadasCombo, preceded by a blank entry with id 0
        /// and empty text.
        /// </summary>
        public static string TemporadasComboNinguno(string sellink, Int32 Elegir, Int32 Ancho, Identidad iden)
        {
            DataTable tblDatos = Logica.GetTemporadasCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_temp"));
            tblres.Columns.Add(new DataColumn("desc_temp"));
            DataRow myrow = tblres.NewRow();
            myrow["id_temp"] = 0;
            myrow["desc_temp"] = "";
            tblres.Rows.Add(myrow);
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_temp"] = filaDatos["id_temp"];
                myrow["desc_temp"] = filaDatos["desc_temp"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbTemporada", sellink, Elegir, Ancho);
        }
        /// <summary>
        /// Each contract shows the right-trimmed contrato joined by " - " to desc_cont. The control
        /// is "cbContrato" at width 180, and there is no leading row.
        /// </summary>
        public static string ContratosCombo(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetContratosCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_cont"));
            tblres.Columns.Add(new DataColumn("contrato"));
            DataRow myrow;
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_cont"] = filaDatos["id_cont"];
                myrow["contrato"] = (filaDatos["contrato"]).ToString().TrimEnd() + " - " + filaDatos["desc_cont"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbContrato", sellink, Elegir, 180);
        }
        /// <summary>
        /// Same joined contract text, returned as a table with a leading id 0 row that holds the
        /// literal "Ninguno".
        /// </summary>
        public static DataTable ContratosComboJQGrid(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetContratosCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_cont"));
            tblres.Columns.Add(new DataColumn("contrato"));
            DataRow myrow = tblres.NewRow();
            myrow["id_cont"] = 0;
            myrow["contrato"] = "Ninguno";
            tblres.Rows.Add(myrow);
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_cont"] = filaDatos["id_cont"];
                myrow["contrato"] = (filaDatos["contrato"]).ToString().TrimEnd() + " - " + filaDatos["desc_cont"];
                tblres.Rows.Add(myrow);
            }
            return tblres;
        }
        
        /// <summary>
        /// Only Modo == 1 adds the "[LblGENNone]" row at id 0. Any other Modo, including 0 or
        /// negative values, lists just the templates. Each template shows the right-trimmed
        /// cod_plnt, " - " and desc_plnt.
        /// </summary>
        public static string PlantillasCombo(Int32 Modo, string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetPlantillasCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_plnt"));
            tblres.Columns.Add(new DataColumn("cod_plnt"));
            DataRow myrow;
            if (Modo == 1)
            {
                myrow = tblres.NewRow();
                myrow["id_plnt"] = 0;
                myrow["cod_plnt"] = "[LblGENNone]";
                tblres.Rows.Add(myrow);
            }
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_plnt"] = filaDatos["id_plnt"];
                myrow["cod_plnt"] = (filaDatos["cod_plnt"]).ToString().TrimEnd() + " - " + filaDatos["desc_plnt"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbPlantilla", sellink, Elegir, 180);
        }
        /// <summary>
        /// Always starts with id 0 "Ninguno", whatever the caller, then the same joined template
        /// text as PlantillasCombo.
        /// </summary>
        public static DataTable PlantillasComboJQGrid(string sellink, Int32 Elegir, Identidad iden)
        {
            DataTable tblDatos = Logica.GetPlantillasCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_plnt"));
            tblres.Columns.Add(new DataColumn("cod_plnt"));
            DataRow myrow = tblres.NewRow();
            myrow["id_plnt"] = 0;
            myrow["cod_plnt"] = "Ninguno";
            tblres.Rows.Add(myrow);
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_plnt"] = filaDatos["id_plnt"];
                myrow["cod_plnt"] = (filaDatos["cod_plnt"]).ToString().TrimEnd() + " - " + filaDatos["desc_plnt"];
                tblres.Rows.Add(myrow);
            }
            return tblres;
        }        

        /// <summary>
        /// Reads GetIdiomasCombo with the columns IdLang and Codigo. These differ from the id_idio
        /// and codigo used by EXT_SevenManIdiomas, so the two language lists cannot share consumers
        /// that go by column name.
        /// </summary>
        public static DataTable IdiomasComboJQGrid(Identidad iden)
        {
            DataTable tblDatos = Logica.GetIdiomasCombo(iden);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("IdLang"));
            tblres.Columns.Add(new DataColumn("Codigo"));
            DataRow myrow = tblres.NewRow();
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["IdLang"] = filaDatos["IdLang"];
                myrow["Codigo"] = filaDatos["Codigo"];
                tblres.Rows.Add(myrow);
            }
            return tblres;
        }
        public static string Operadores(string sellink, Int32 Elegir, string Identificador, Int32 Ancho)
        {
            DataTable tblDatos = Logica.GetOperadores();
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_oper"));
            tblres.Columns.Add(new DataColumn("nombre"));
            //Inicializamos la primera fila...
            DataRow myrow = tblres.NewRow();
            myrow["id_oper"] = 0;
            myrow["nombre"] = "[Todos]";
            tblres.Rows.Add(myrow);
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_oper"] = filaDatos["id_oper"];
                myrow["nombre"] = filaDatos["nombre"] + " - " + filaDatos["descripcion"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbOperador" + Identificador, sellink, Elegir, Ancho);
        }
        public static string Modulos(string sellink, Int32 Elegir, string Identificador, Int32 Ancho)
        {
            DataTable tblDatos = Logica.GetModulos();
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_modulo"));
            tblres.Columns.Add(new DataColumn("desc_modulo"));
            //Inicializamos la primera fila...
            DataRow myrow = tblres.NewRow();
            myrow["id_modulo"] = 0;
            myrow["desc_modulo"] = "[Todos]";
            tblres.Rows.Add(myrow);
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_modulo"] = filaDatos["id_modulo"];
                myrow["desc_modulo"] = filaDatos["desc_modulo"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.Generar(tblres, 0, false, "cbModulo" + Identificador, sellink, Elegir, Ancho);
        }
        public static string Aplicaciones(Int32 id_modulo)
        {
            DataTable tblDatos = Logica.GetAplicaciones(id_modulo);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_app"));
            tblres.Columns.Add(new DataColumn("desc_app"));
            //Inicializamos la primera fila...
            DataRow myrow = tblres.NewRow();
            myrow["id_app"] = 0;
            myrow["desc_app"] = "[Todos]";
            tblres.Rows.Add(myrow);
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_app"] = filaDatos["id_app"];
                myrow["desc_app"] = filaDatos["desc_app"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.GenerarOptions(tblres, 0, false, "", "", 0, 0);
        }
        public static string DatosLog(Int32 id_modulo)
        {
            DataTable tblDatos = Logica.GetDatos(id_modulo);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_datos"));
            tblres.Columns.Add(new DataColumn("base_datos"));
            //Inicializamos la primera fila...
            DataRow myrow = tblres.NewRow();
            myrow["id_datos"] = 0;
            myrow["base_datos"] = "[Todos]";
            tblres.Rows.Add(myrow);
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_datos"] = filaDatos["id_datos"];
                myrow["base_datos"] = filaDatos["base_datos"] + " (" + filaDatos["descripcion"].ToString().TrimEnd() + ") - " + filaDatos["servidor"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.GenerarOptions(tblres, 0, false, "", "", 0, 0);
        }
        public static string Opciones(Int32 id_app)
        {
            DataTable tblDatos = Logica.GetOpciones(id_app);
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_opc"));
            tblres.Columns.Add(new DataColumn("desc_opc"));
            //Inicializamos la primera fila...
            DataRow myrow = tblres.NewRow();
            myrow["id_opc"] = 0;
            myrow["desc_opc"] = "[Todos]";
            tblres.Rows.Add(myrow);
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_opc"] = filaDatos["id_opc"];
                myrow["desc_opc"] = filaDatos["desc_opc"];
                tblres.Rows.Add(myrow);
            }
            return HTMLSelect.GenerarOptions(tblres, 0, false, "", "", 0, 0);
        }

        /// <summary>
        /// Takes no arguments. It returns id_papel and descripcion for every row of GetManPapeles,
        /// with no leading entry.
        /// </summary>
        public static DataTable PapelesJQGrid()
        {
            DataTable tblDatos = Logica.GetManPapeles();
            DataTable tblres = new DataTable();
            tblres.Columns.Add(new DataColumn("id_papel"));
            tblres.Columns.Add(new DataColumn("descripcion"));
            DataRow myrow;
            foreach (DataRow filaDatos in tblDatos.Rows)
            {
                myrow = tblres.NewRow();
                myrow["id_papel"] = filaDatos["id_papel"];
                myrow["descripcion"] = filaDatos["descripcion"];
                tblres.Rows.Add(myrow);
            }
            return tblres;
        }

    }
}
