/*
 * Builds drop-down markup and lookup tables for the front end from catalog queries. Nearly every
 * method takes the same path: it asks Logica for a DataTable, copies chosen columns into a new
 * DataTable, often joins a code and a description into one text column, sometimes puts a
 * placeholder row first, and then passes the result to HTMLSelect.Generar or
 * HTMLSelect.GenerarOptions under a fixed control name. The JQGrid variants and a few others
 * return the shaped table without rendering it. The class has no fields, so calls share no state,
 * need no set order, and each one queries its source again. Nothing here catches exceptions, so a
 * failing Logica call or a missing source column reaches the caller.
 */
using System;
using System.Data;
using Maestro;
using Seven.Front.Data;
using Seven.Front.Settings.Globals;
using Seven.Front.Objects;

namespace Seven.Front.Business
{
    /// <summary>
    /// A static factory class: each public method builds one list, either as rendered markup
    /// (string) or as a two- or three-column DataTable for a grid. Every output column is created
    /// with a name only, so its data type is string and every id or number assigned into it is
    /// stored as text, e.g. the placeholder id 0 becomes "0". Reading a source column that Logica
    /// does not return throws ArgumentException from the DataRow indexer.
    /// </summary>
    public class HTMLSelects
    {
        /// <summary>
        /// Propósito : Obtiene un select con las monedas
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Último id de moneda elegida por el usuario
        /// </summary>
        // EXT Select Sevenman Monedas
        public static string EXT_SevenManMoneda(string sellink, int Elegir)
        { 
            // Fetches the currency catalog without an Identidad argument, unlike MonedasCombo,
            // which passes iden to GetMonedasCombo.
            DataTable dsmonedas = Logica.GetComboSevenManMonedas();
            // The row created at the end of this line is detached: NewRow only builds a row with
            // the table's schema, and the table holds it only after Rows.Add, which happens inside
            // the loop for freshly created rows.
            DataTable dsmonedashtml = new DataTable(); dsmonedashtml.Columns.Add(new DataColumn("id_mone")); dsmonedashtml.Columns.Add(new DataColumn("cod_mone")); dsmonedashtml.Columns.Add(new DataColumn("desc_mone")); DataRow DR_Moneda = dsmonedashtml.NewRow();

            // One output row per source row, in source order; an empty query result yields a table
            // with columns and no rows, and nothing is rendered as a fallback entry.
            foreach (DataRow dr in dsmonedas.Rows)
            {
                DR_Moneda = dsmonedashtml.NewRow();
                // The three values are copied as they are, with no trimming or joining, so any
                // padding in cod_mone reaches the rendered text unchanged.
                DR_Moneda["id_mone"] = dr["id_mone"];
                DR_Moneda["cod_mone"] = dr["cod_mone"];
                DR_Moneda["desc_mone"] = dr["desc_mone"];
                dsmonedashtml.Rows.Add(DR_Moneda);
            }

            // Uses the Generar overload without a width argument. Elegir is forwarded untouched;
            // the constant 0 and false arguments are the same in every rendering call in this
            // class.
            return HTMLSelect.Generar(dsmonedashtml, 0, false, "cbMoneda", sellink, Elegir);
        }

        // EXT Select Sevenman Monedas 
        public static string EXT_SevenManMoneda2(string sellink, int Elegir)
        {
            // Same query and shaping as EXT_SevenManMoneda; the two methods differ only in the
            // control name given at the return.
            DataTable dsmonedas = Logica.GetComboSevenManMonedas();
            DataTable dsmonedashtml = new DataTable(); dsmonedashtml.Columns.Add(new DataColumn("id_mone")); dsmonedashtml.Columns.Add(new DataColumn("cod_mone")); dsmonedashtml.Columns.Add(new DataColumn("desc_mone")); DataRow DR_Moneda = dsmonedashtml.NewRow();

            foreach (DataRow dr in dsmonedas.Rows)
            {
                DR_Moneda = dsmonedashtml.NewRow();
                DR_Moneda["id_mone"] = dr["id_mone"];
                DR_Moneda["cod_mone"] = dr["cod_mone"];
                DR_Moneda["desc_mone"] = dr["desc_mone"];
                dsmonedashtml.Rows.Add(DR_Moneda);
            }

            // The control name cbMoneda2 is the only difference from EXT_SevenManMoneda, which
            // emits cbMoneda.
            return HTMLSelect.Generar(dsmonedashtml, 0, false, "cbMoneda2", sellink, Elegir);
        }

        // EXT Select Sevenman Idiomas
        public static string EXT_SevenManIdiomas(string sellink, int Elegir, int Ancho)
        {
            // Languages are fetched without an Identidad, like the currency lists above.
            DataTable dsidiomas = Logica.GetSevenManIdiomas();
            // Only two output columns are kept; descripcion is folded into codigo below rather
            // than given its own column.
            DataTable dsidiomashtml = new System.Data.DataTable(); dsidiomashtml.Columns.Add(new DataColumn("id_idio")); dsidiomashtml.Columns.Add(new DataColumn("codigo")); DataRow DR_Idioma = dsidiomashtml.NewRow();

            foreach (DataRow dr in dsidiomas.Rows)
            {
                DR_Idioma = dsidiomashtml.NewRow();
                DR_Idioma["id_idio"] = dr["id_idio"];
                // Joins code and description with " - ": codigo "ES" and descripcion "Español"
                // give "ES - Español". A DBNull description turns into an empty string under
                // object-plus-string concatenation, giving "ES - ".
                DR_Idioma["codigo"] = dr["codigo"] + " - " + dr["descripcion"];
                dsidiomashtml.Rows.Add(DR_Idioma);
            }

            // This call passes Ancho, so the width-taking overload of Generar is used, unlike the
            // two currency methods above.
            return HTMLSelect.Generar(dsidiomashtml, 0, false, "cbIdioma", sellink, Elegir, Ancho);
        }

        // Databases Juegos
        public static string JuegosDatos()
        {
            DataTable dssql;
            // Game catalog query; it takes no arguments, so every caller gets the same list.
            dssql = Logica.GetComboJuegosDatos();
            DataTable ds = new DataTable(); ds.Columns.Add(new DataColumn("id_juego")); ds.Columns.Add(new DataColumn("descripcion")); DataRow dr;


            // Straight copy of id_juego and descripcion; no placeholder row, so the first rendered
            // entry is the first row of the query.
            foreach (DataRow drsql in dssql.Rows)
            {
                dr = ds.NewRow();
                dr["id_juego"] = drsql["id_juego"];
                dr["descripcion"] = drsql["descripcion"];
                ds.Rows.Add(dr);
            }

            // The sellink here is a JavaScript snippet that reads the element with id cbJuegos
            // through jQuery and passes its value to mostrarAjaxDatos. It only works while the
            // control name in the same call stays cbJuegos, so renaming one requires renaming the
            // other. Elegir is fixed at 0.
            return HTMLSelect.Generar(ds, 0, false, "cbJuegos", "mostrarAjaxDatos($('#cbJuegos').val());", 0);
        }

        // Databases Juegos
        public static string Datos(int IdJuego)
        {
            DataTable dssql;
            // The list is filtered by IdJuego, so it is meant to be refreshed after the game
            // chosen in JuegosDatos changes.
            dssql = Logica.GetComboDatos(IdJuego);
            DataTable ds = new DataTable(); ds.Columns.Add(new DataColumn("id_datos")); ds.Columns.Add(new DataColumn("descripcion")); DataRow dr;


            foreach (DataRow drsql in dssql.Rows)
            {
                dr = ds.NewRow();
                dr["id_datos"] = drsql["id_datos"];
                dr["descripcion"] = drsql["descripcion"];
                ds.Rows.Add(dr);
            }

            // Rendered with GenerarOptions, an empty sellink and Elegir 0, and no width argument,
            // using the six-argument overload.
            return HTMLSelect.GenerarOptions(ds, 0, false, "cbDatos", "", 0);
        }

        /// <summary>
		/// Propósito : Obtiene un select con los contratos
		/// Retorno : Objeto Web
		/// Parámetros : 
		///		1. int Último id de index elegido por el usuario
		/// </summary>
        public static string ContratosCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dscontratos;
            // Contracts for the given identity; iden is passed straight to Logica and not
            // inspected here.
            dscontratos = Logica.GetContratosCombo(iden);
            DataTable dscontratoshtml = new DataTable(); dscontratoshtml.Columns.Add(new DataColumn("id_cont")); dscontratoshtml.Columns.Add(new DataColumn("contrato")); DataRow DR_contrat;


            // No placeholder row is added, so when the query returns nothing the rendered list has
            // no entries.
            foreach (DataRow dr in dscontratos.Rows)
            {
                DR_contrat = dscontratoshtml.NewRow();
                DR_contrat["id_cont"] = dr["id_cont"];
                // Only the code is right-trimmed before joining: contrato "C01   " and desc_cont
                // "Anual" give "C01 - Anual". A DBNull contrato becomes "" through ToString,
                // giving " - Anual".
                DR_contrat["contrato"] = dr["contrato"].ToString().TrimEnd() + " - " + dr["desc_cont"];
                dscontratoshtml.Rows.Add(DR_contrat);
            }

            // Emits the control name cbContrato, shared by ContratosComboAll,
            // ContratosAgenciaCombo and ContratosComboNinguno.
            return HTMLSelect.Generar(dscontratoshtml, 0, false, "cbContrato", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Like ContratosComboNinguno but its rows come from GetContratosComboAll instead of
        /// GetContratosCombo. It puts a blank entry first and then formats each contract as "code -
        /// description".
        /// </summary>
        public static string ContratosComboAll(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dscontratos;
            dscontratos = Logica.GetContratosComboAll(iden);
            DataTable dscontratoshtml = new DataTable(); dscontratoshtml.Columns.Add(new DataColumn("id_cont")); dscontratoshtml.Columns.Add(new DataColumn("contrato"));
            DataRow DR_contrat = dscontratoshtml.NewRow();
            // The placeholder id is the int 0, stored as the string "0" because the column is
            // string-typed. Its text is empty, and it is added before the loop, so it is always
            // the first entry.
            DR_contrat["id_cont"] = 0;
            DR_contrat["contrato"] = "";
            dscontratoshtml.Rows.Add(DR_contrat);
            foreach (DataRow dr in dscontratos.Rows)
            {
                DR_contrat = dscontratoshtml.NewRow();
                DR_contrat["id_cont"] = dr["id_cont"];
                // Same code-plus-description join as ContratosCombo, trailing spaces removed from
                // the code only.
                DR_contrat["contrato"] = dr["contrato"].ToString().TrimEnd() + " - " + dr["desc_cont"];
                dscontratoshtml.Rows.Add(DR_contrat);
            }

            return HTMLSelect.Generar(dscontratoshtml, 0, false, "cbContrato", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito : Obtiene un select con los contratos de agencia
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Último id de index elegido por el usuario
        /// </summary>
        public static string ContratosAgenciaCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dscontratos;
            // Agency contracts come from their own query but are shaped exactly like ordinary
            // contracts and rendered under the same control name, cbContrato.
            dscontratos = Logica.GetContratosAgenciaCombo(iden);
            DataTable dscontratoshtml = new DataTable(); dscontratoshtml.Columns.Add(new DataColumn("id_cont")); dscontratoshtml.Columns.Add(new DataColumn("contrato")); DataRow DR_contrat;


            foreach (DataRow dr in dscontratos.Rows)
            {
                DR_contrat = dscontratoshtml.NewRow();
                DR_contrat["id_cont"] = dr["id_cont"];
                // Expects id_cont, contrato and desc_cont in the agency result too; a missing
                // column throws at this access.
                DR_contrat["contrato"] = dr["contrato"].ToString().TrimEnd() + " - " + dr["desc_cont"];
                dscontratoshtml.Rows.Add(DR_contrat);
            }

            return HTMLSelect.Generar(dscontratoshtml, 0, false, "cbContrato", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito : Obtiene un select con los contratos
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Último id de index elegido por el usuario
        /// </summary>
        public static string ContratosComboNinguno(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dscontratos;
            // Same source query as ContratosCombo; the only difference is the blank leading entry
            // added next.
            dscontratos = Logica.GetContratosCombo(iden);
            DataTable dscontratoshtml = new DataTable(); dscontratoshtml.Columns.Add(new DataColumn("id_cont")); dscontratoshtml.Columns.Add(new DataColumn("contrato")); DataRow DR_contrat = dscontratoshtml.NewRow();
            // Blank placeholder with id 0, inserted ahead of the query rows so it renders first.
            DR_contrat["id_cont"] = 0;
            DR_contrat["contrato"] = "";
            dscontratoshtml.Rows.Add(DR_contrat);

            foreach (DataRow dr in dscontratos.Rows)
            {
                DR_contrat = dscontratoshtml.NewRow();
                DR_contrat["id_cont"] = dr["id_cont"];
                DR_contrat["contrato"] = dr["contrato"].ToString().TrimEnd() + " - " + dr["desc_cont"];
                dscontratoshtml.Rows.Add(DR_contrat);
            }

            // Rendered exactly like ContratosCombo, so the two outputs differ by the extra leading
            // blank entry.
            return HTMLSelect.Generar(dscontratoshtml, 0, false, "cbContrato", sellink, Elegir, Ancho);
        }
        /// <summary>
        /// JQGrid retorna un datatable para contratos
        /// </summary>
        public static DataTable ContratosComboJQGrid(string sellink, int Elegir, Identidad iden)
        {
            DataTable dscontratos; 
            // Same contract query as the HTML variants, but the table is returned instead of
            // rendered.
            dscontratos = Logica.GetContratosCombo(iden);
            DataTable dscontratoshtml = new DataTable(); dscontratoshtml.Columns.Add(new DataColumn("id_cont")); dscontratoshtml.Columns.Add(new DataColumn("contrato")); DataRow DR_contrat = dscontratoshtml.NewRow(); ;
            DR_contrat["id_cont"] = 0;
            // Unlike the HTML variants, the placeholder text is the literal "Ninguno" rather than
            // an empty string.
            DR_contrat["contrato"] = "Ninguno";
            dscontratoshtml.Rows.Add(DR_contrat);

            foreach (DataRow dr in dscontratos.Rows)
            {
                DR_contrat = dscontratoshtml.NewRow();
                DR_contrat["id_cont"] = dr["id_cont"];
                // Same trimmed "code - description" text as ContratosCombo.
                DR_contrat["contrato"] = dr["contrato"].ToString().TrimEnd() + " - " + dr["desc_cont"];
                dscontratoshtml.Rows.Add(DR_contrat);
            }
            // The caller receives a two-column table: id_cont first, then the joined text.
            return dscontratoshtml;
        }

        /// <summary>
        /// Propósito : Obtiene un select con los regimenes de alojamiento
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Último id de index elegido por el usuario
        /// </summary>
        public static string RegimenesAlojamientoCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Accommodation regimes for the identity; all three source columns are kept separate
            // in the output.
            DataTable dsregimenes = Logica.GetRegimenesAlojamientoCombo(iden);
            DataTable dsregimenesHTML = new DataTable(); dsregimenesHTML.Columns.Add(new DataColumn("id_ralo")); dsregimenesHTML.Columns.Add(new DataColumn("cod_ralo")); dsregimenesHTML.Columns.Add(new DataColumn("desc_ralo")); DataRow DR_mone = dsregimenesHTML.NewRow();

            // No placeholder and no joining here; each source row is copied field by field.
            foreach (DataRow dr in dsregimenes.Rows)
            {
                DR_mone = dsregimenesHTML.NewRow();
                DR_mone["id_ralo"] = dr["id_ralo"];
                DR_mone["cod_ralo"] = dr["cod_ralo"];
                DR_mone["desc_ralo"] = dr["desc_ralo"];
                dsregimenesHTML.Rows.Add(DR_mone);
            }

            // Rendered under cbRegAloj, the same name RegimenesAlojamientoComboAll uses.
            return HTMLSelect.Generar(dsregimenesHTML, 0, false, "cbRegAloj", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Differs from RegimenesAlojamientoCombo in three ways: it reads
        /// GetRegimenesAlojamientoComboAll, it keeps two columns instead of three, and it adds a
        /// blank first entry. It also joins code and description.
        /// </summary>
        public static string RegimenesAlojamientoComboAll(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dsregimenes = Logica.GetRegimenesAlojamientoComboAll(iden);
            DataTable dsregimenesHTML = new DataTable(); dsregimenesHTML.Columns.Add(new DataColumn("id_ralo")); dsregimenesHTML.Columns.Add(new DataColumn("cod_ralo")); DataRow DR_mone = dsregimenesHTML.NewRow();
            // Placeholder with id 0 and empty code text, added before any query row.
            DR_mone["id_ralo"] = 0;
            DR_mone["cod_ralo"] = "";
            dsregimenesHTML.Rows.Add(DR_mone);
            foreach (DataRow dr in dsregimenes.Rows)
            {
                DR_mone = dsregimenesHTML.NewRow();
                DR_mone["id_ralo"] = dr["id_ralo"];
                // The code is not trimmed here, so a padded cod_ralo such as "AD  " yields "AD   -
                // Desayuno".
                DR_mone["cod_ralo"] = dr["cod_ralo"] + " - " + dr["desc_ralo"];
                dsregimenesHTML.Rows.Add(DR_mone);
            }

            return HTMLSelect.Generar(dsregimenesHTML, 0, false, "cbRegAloj", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// JQGrid retorna un datatable para regimenes alojamiento
        /// </summary>
        public static DataTable RegimenesAlojamientoComboJQGrid(string sellink, int Elegir, Identidad iden)
        {
            // Uses the non-All regime query, the same as RegimenesAlojamientoCombo, and keeps its
            // three separate columns.
            DataTable dsregimenes = Logica.GetRegimenesAlojamientoCombo(iden);
            DataTable dsregimenesHTML = new DataTable(); dsregimenesHTML.Columns.Add(new DataColumn("id_ralo")); dsregimenesHTML.Columns.Add(new DataColumn("cod_ralo")); dsregimenesHTML.Columns.Add(new DataColumn("desc_ralo")); DataRow DR_mone = dsregimenesHTML.NewRow();

            foreach (DataRow dr in dsregimenes.Rows)
            {
                DR_mone = dsregimenesHTML.NewRow();
                DR_mone["id_ralo"] = dr["id_ralo"];
                DR_mone["cod_ralo"] = dr["cod_ralo"];
                DR_mone["desc_ralo"] = dr["desc_ralo"];
                dsregimenesHTML.Rows.Add(DR_mone);
            }
            // Returned without a placeholder row, so the grid sees only real regimes.
            return dsregimenesHTML;
        }


        /// <summary>
        /// Propósito : Obtiene un select con las monedas
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Último id de moneda elegida por el usuario
        /// </summary>
        public static string MonedasCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Currencies for the identity; compare EXT_SevenManMoneda, which queries without one.
            DataTable dsmonedas = Logica.GetMonedasCombo(iden);
            DataTable dsmonedashtml = new DataTable(); dsmonedashtml.Columns.Add(new DataColumn("id_mone")); dsmonedashtml.Columns.Add(new DataColumn("cod_mone")); dsmonedashtml.Columns.Add(new DataColumn("desc_mone")); DataRow DR_Moneda = dsmonedashtml.NewRow();

            foreach (DataRow dr in dsmonedas.Rows)
            {
                DR_Moneda = dsmonedashtml.NewRow();
                DR_Moneda["id_mone"] = dr["id_mone"];
                // Right-trims the code, so "USD  " becomes "USD"; the description is copied as is.
                DR_Moneda["cod_mone"] = dr["cod_mone"].ToString().TrimEnd();
                DR_Moneda["desc_mone"] = dr["desc_mone"];
                dsmonedashtml.Rows.Add(DR_Moneda);
            }

            // Emitted as cbMoneda, the same name used by EXT_SevenManMoneda and the other Monedas
            // methods.
            return HTMLSelect.Generar(dsmonedashtml, 0, false, "cbMoneda", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Reads GetMonedasComboAll and puts a blank entry first. Each remaining row carries "code
        /// - description" inside cod_mone.
        /// </summary>
        public static string MonedasComboAll(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dsmonedas = Logica.GetMonedasComboAll(iden);
            DataTable dsmonedashtml = new DataTable(); dsmonedashtml.Columns.Add(new DataColumn("id_mone")); dsmonedashtml.Columns.Add(new DataColumn("cod_mone")); dsmonedashtml.Columns.Add(new DataColumn("desc_mone")); DataRow DR_Moneda = dsmonedashtml.NewRow();
            // The placeholder sets only id_mone and cod_mone; any column left unassigned in a new
            // row holds DBNull.
            DR_Moneda["id_mone"] = 0;
            DR_Moneda["cod_mone"] = "";
            dsmonedashtml.Rows.Add(DR_Moneda);
            foreach (DataRow dr in dsmonedas.Rows)
            {
                DR_Moneda = dsmonedashtml.NewRow();
                DR_Moneda["id_mone"] = dr["id_mone"];
                // Joined text, e.g. "EUR " and "Euro" give "EUR - Euro"; only the code is trimmed.
                DR_Moneda["cod_mone"] = dr["cod_mone"].ToString().TrimEnd() + " - " + dr["desc_mone"];
                dsmonedashtml.Rows.Add(DR_Moneda);
            }

            return HTMLSelect.Generar(dsmonedashtml, 0, false, "cbMoneda", sellink, Elegir, Ancho);

        }

        /// <summary>
        /// Unlike MonedasComboAll, this uses the non-All query, keeps code and description in
        /// separate columns, and gives the placeholder all three fields.
        /// </summary>
        public static string MonedasComboNinguno(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dsmonedas = Logica.GetMonedasCombo(iden);
            DataTable dsmonedashtml = new DataTable(); dsmonedashtml.Columns.Add(new DataColumn("id_mone")); dsmonedashtml.Columns.Add(new DataColumn("cod_mone")); dsmonedashtml.Columns.Add(new DataColumn("desc_mone")); DataRow DR_Moneda = dsmonedashtml.NewRow();
            // Placeholder: id 0, empty code, empty description, added before the loop so it is
            // always first.
            DR_Moneda["id_mone"] = 0;
            DR_Moneda["cod_mone"] = "";
            DR_Moneda["desc_mone"] = "";
            dsmonedashtml.Rows.Add(DR_Moneda);
            foreach (DataRow dr in dsmonedas.Rows)
            {
                DR_Moneda = dsmonedashtml.NewRow();
                DR_Moneda["id_mone"] = dr["id_mone"];
                // Trimmed code, same rule as MonedasCombo.
                DR_Moneda["cod_mone"] = dr["cod_mone"].ToString().TrimEnd();
                DR_Moneda["desc_mone"] = dr["desc_mone"];
                dsmonedashtml.Rows.Add(DR_Moneda);
            }

            return HTMLSelect.Generar(dsmonedashtml, 0, false, "cbMoneda", sellink, Elegir, Ancho);

        }

        /// <summary>
        /// Two-column variant: only id_mone and the trimmed code are kept, so the description never
        /// reaches the renderer.
        /// </summary>
        public static string MonedasSoloCodigoCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dsmonedas = Logica.GetMonedasCombo(iden);
            DataTable dsmonedashtml = new DataTable(); dsmonedashtml.Columns.Add(new DataColumn("id_mone")); dsmonedashtml.Columns.Add(new DataColumn("cod_mone")); DataRow DR_Moneda = dsmonedashtml.NewRow();
            foreach (DataRow dr in dsmonedas.Rows)
            {
                DR_Moneda = dsmonedashtml.NewRow();
                DR_Moneda["id_mone"] = dr["id_mone"];
                // Trailing spaces removed, e.g. "MXN  " renders as "MXN".
                DR_Moneda["cod_mone"] = dr["cod_mone"].ToString().TrimEnd();
                dsmonedashtml.Rows.Add(DR_Moneda);
            }

            // Emitted as cbMoneda, like the other currency lists that take an identity.
            return HTMLSelect.Generar(dsmonedashtml, 0, false, "cbMoneda", sellink, Elegir, Ancho);

        }
        /// <summary>
        /// JQGrid retorna un datatable para monedas
        /// </summary>
        public static DataTable MonedasComboJQGrid(string sellink, int Elegir, Identidad iden)
        {
            // Same query as MonedasCombo, but the code is copied untrimmed here, so padded codes
            // stay padded in the grid data.
            DataTable dsmonedas = Logica.GetMonedasCombo(iden);
            DataTable dsmonedashtml = new DataTable(); dsmonedashtml.Columns.Add(new DataColumn("id_mone")); dsmonedashtml.Columns.Add(new DataColumn("cod_mone")); dsmonedashtml.Columns.Add(new DataColumn("desc_mone")); DataRow DR_Moneda = dsmonedashtml.NewRow();

            foreach (DataRow dr in dsmonedas.Rows)
            {
                DR_Moneda = dsmonedashtml.NewRow();
                DR_Moneda["id_mone"] = dr["id_mone"];
                DR_Moneda["cod_mone"] = dr["cod_mone"];
                DR_Moneda["desc_mone"] = dr["desc_mone"];

                dsmonedashtml.Rows.Add(DR_Moneda);
            }

            // Returned as a three-column table with no placeholder row.
            return dsmonedashtml;
        }


        /// <summary>
        /// Propósito : Obtiene un select con los Descuentos
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Último id de index elegido por el usuario
        /// </summary>
        public static string DescuentosCombo(int Modo, string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Modo is forwarded to GetDescuentosCombo without being checked here; which discounts
            // come back depends on that call.
            DataTable dsdescuentos = Logica.GetDescuentosCombo(Modo, iden);
            DataTable dsdescuentoshtml = new DataTable(); dsdescuentoshtml.Columns.Add(new DataColumn("id_dcto")); dsdescuentoshtml.Columns.Add(new DataColumn("desc_dcto")); DataRow DR_descuent = dsdescuentoshtml.NewRow(); ;
            DR_descuent["id_dcto"] = 0;
            // The placeholder text is the literal string LblGENNone, stored as is; nothing here
            // replaces it with other text.
            DR_descuent["desc_dcto"] = "LblGENNone";
            dsdescuentoshtml.Rows.Add(DR_descuent);

            // Discount rows follow the placeholder in source order, so a result of n rows gives n
            // + 1 entries.
            foreach (DataRow dr in dsdescuentos.Rows)
            {
                DR_descuent = dsdescuentoshtml.NewRow();
                DR_descuent["id_dcto"] = dr["id_dcto"];
                DR_descuent["desc_dcto"] = dr["desc_dcto"];
                dsdescuentoshtml.Rows.Add(DR_descuent);
            }

            // Emitted as cbDescuento, shared with DescuentosComboAll.
            return HTMLSelect.Generar(dsdescuentoshtml, 0, false, "cbDescuento", sellink, Elegir, Ancho);
        }


        /// <summary>
        /// Identical to DescuentosCombo apart from the source call, GetDescuentosComboAll; the
        /// LblGENNone placeholder is kept.
        /// </summary>
        public static string DescuentosComboAll(int Modo, string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dsdescuentos = Logica.GetDescuentosComboAll(Modo, iden);
            DataTable dsdescuentoshtml = new DataTable(); dsdescuentoshtml.Columns.Add(new DataColumn("id_dcto")); dsdescuentoshtml.Columns.Add(new DataColumn("desc_dcto")); DataRow DR_descuent = dsdescuentoshtml.NewRow(); ;
            DR_descuent["id_dcto"] = 0;
            // Same literal placeholder text as DescuentosCombo, so both variants render an
            // identical first entry.
            DR_descuent["desc_dcto"] = "LblGENNone";
            dsdescuentoshtml.Rows.Add(DR_descuent);

            foreach (DataRow dr in dsdescuentos.Rows)
            {
                DR_descuent = dsdescuentoshtml.NewRow();
                DR_descuent["id_dcto"] = dr["id_dcto"];
                DR_descuent["desc_dcto"] = dr["desc_dcto"];
                dsdescuentoshtml.Rows.Add(DR_descuent);
            }

            // Same control name as DescuentosCombo, so page code sees the same control whichever
            // variant built it.
            return HTMLSelect.Generar(dsdescuentoshtml, 0, false, "cbDescuento", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito : Obtiene un select con los AgenteVentas
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Último id de AgenteVentas elegido por el usuario
        /// </summary>
        public static string AgenteVentasCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Sales agents for the identity; the output keeps only the id and the Nombre text.
            DataTable dsAgenteVentas = Logica.GetAgenteVentasCombo(iden);
            DataTable dsAgenteVentashtml = new DataTable(); dsAgenteVentashtml.Columns.Add(new DataColumn("id_venta")); dsAgenteVentashtml.Columns.Add(new DataColumn("Nombre")); DataRow DR_mone = dsAgenteVentashtml.NewRow(); ;
            DR_mone["id_venta"] = 0;
            // Placeholder text is the literal LblGENNone with id 0.
            DR_mone["Nombre"] = "LblGENNone";
            dsAgenteVentashtml.Rows.Add(DR_mone);

            foreach (DataRow dr in dsAgenteVentas.Rows)
            {
                DR_mone = dsAgenteVentashtml.NewRow();
                DR_mone["id_venta"] = dr["id_venta"];
                // The agent name is copied without trimming.
                DR_mone["Nombre"] = dr["Nombre"];
                dsAgenteVentashtml.Rows.Add(DR_mone);
            }

            // Emitted as cbAgenteVentas, the same name AgenteVentasComboAll uses.
            return HTMLSelect.Generar(dsAgenteVentashtml, 0, false, "cbAgenteVentas", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Reads GetAgenteVentasComboAll and uses an empty placeholder text instead of LblGENNone;
        /// otherwise it matches AgenteVentasCombo.
        /// </summary>
        public static string AgenteVentasComboAll(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dsAgenteVentas = Logica.GetAgenteVentasComboAll(iden);
            DataTable dsAgenteVentashtml = new DataTable(); dsAgenteVentashtml.Columns.Add(new DataColumn("id_venta")); dsAgenteVentashtml.Columns.Add(new DataColumn("Nombre")); DataRow DR_mone = dsAgenteVentashtml.NewRow(); ;
            DR_mone["id_venta"] = 0;
            // Empty text, so the first entry renders blank while still carrying id "0".
            DR_mone["Nombre"] = "";
            dsAgenteVentashtml.Rows.Add(DR_mone);

            foreach (DataRow dr in dsAgenteVentas.Rows)
            {
                DR_mone = dsAgenteVentashtml.NewRow();
                DR_mone["id_venta"] = dr["id_venta"];
                DR_mone["Nombre"] = dr["Nombre"];
                dsAgenteVentashtml.Rows.Add(DR_mone);
            }

            return HTMLSelect.Generar(dsAgenteVentashtml, 0, false, "cbAgenteVentas", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito : Obtiene un select con los Vuelos
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Último id de index elegido por el usuario
        /// </summary>
        public static string VuelosCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Flights for the identity; three source fields are merged into one text column.
            DataTable dsvuelos = Logica.GetVuelosCombo(iden);
            DataTable dsvueloshtml = new DataTable(); dsvueloshtml.Columns.Add(new DataColumn("id_vuel")); dsvueloshtml.Columns.Add(new DataColumn("vuelo")); DataRow DR_vuelo;
            DR_vuelo = dsvueloshtml.NewRow();
            DR_vuelo["id_vuel"] = 0;
            // LblGENNone placeholder with id 0, added first.
            DR_vuelo["vuelo"] = "LblGENNone";
            dsvueloshtml.Rows.Add(DR_vuelo);

            foreach (DataRow dr in dsvuelos.Rows)
            {
                DR_vuelo = dsvueloshtml.NewRow();
                DR_vuelo["id_vuel"] = dr["id_vuel"];
                // Joins flight, place and time, e.g. "IB123", "MAD", "10:30" give "IB123 - MAD -
                // 10:30". Each value is turned to text by its own ToString, so the format of hora
                // depends on the column's type. A DBNull value leaves an empty slot between
                // separators.
                DR_vuelo["vuelo"] = dr["vuelo"] + " - " + dr["lugar"] + " - " + dr["hora"];
                dsvueloshtml.Rows.Add(DR_vuelo);
            }

            // Emitted as cbVuelo; the arrival and departure variants below use cbVueloEnt and
            // cbVueloSal.
            return HTMLSelect.Generar(dsvueloshtml, 0, false, "cbVuelo", sellink, Elegir, Ancho);
        }


        /// <summary>
        /// Propósito : Obtiene un select con los Vuelos
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Último id de index elegido por el usuario
        /// </summary>
        public static string VuelosEntradaCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Same shaping as VuelosCombo but fed by GetVuelosEntradaCombo.
            DataTable dsvuelos = Logica.GetVuelosEntradaCombo(iden);
            DataTable dsvueloshtml = new DataTable(); dsvueloshtml.Columns.Add(new DataColumn("id_vuel")); dsvueloshtml.Columns.Add(new DataColumn("vuelo")); DataRow DR_vuelo = dsvueloshtml.NewRow();
            DR_vuelo["id_vuel"] = 0;
            DR_vuelo["vuelo"] = "LblGENNone";
            dsvueloshtml.Rows.Add(DR_vuelo);

            foreach (DataRow dr in dsvuelos.Rows)
            {
                DR_vuelo = dsvueloshtml.NewRow();
                DR_vuelo["id_vuel"] = dr["id_vuel"];
                // Same three-part "flight - place - time" text as VuelosCombo.
                DR_vuelo["vuelo"] = dr["vuelo"] + " - " + dr["lugar"] + " - " + dr["hora"];
                dsvueloshtml.Rows.Add(DR_vuelo);
            }

            // Control name cbVueloEnt keeps this list apart from the departure list on the same
            // page.
            return HTMLSelect.Generar(dsvueloshtml, 0, false, "cbVueloEnt", sellink, Elegir, Ancho);
        }


        /// <summary>
        /// Propósito : Obtiene un select con los Vuelos
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Último id de index elegido por el usuario
        /// </summary>
        public static string VuelosSalidaCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Departure counterpart of VuelosEntradaCombo, fed by GetVuelosSalidaCombo.
            DataTable dsvuelos = Logica.GetVuelosSalidaCombo(iden);
            DataTable dsvueloshtml = new DataTable(); dsvueloshtml.Columns.Add(new DataColumn("id_vuel")); dsvueloshtml.Columns.Add(new DataColumn("vuelo")); DataRow DR_vuelo = dsvueloshtml.NewRow();
            DR_vuelo["id_vuel"] = 0;
            DR_vuelo["vuelo"] = "LblGENNone";
            dsvueloshtml.Rows.Add(DR_vuelo);

            foreach (DataRow dr in dsvuelos.Rows)
            {
                DR_vuelo = dsvueloshtml.NewRow();
                DR_vuelo["id_vuel"] = dr["id_vuel"];
                // Same join as the other flight lists, so all three render flights identically.
                DR_vuelo["vuelo"] = dr["vuelo"] + " - " + dr["lugar"] + " - " + dr["hora"];
                dsvueloshtml.Rows.Add(DR_vuelo);
            }

            // Control name cbVueloSal.
            return HTMLSelect.Generar(dsvueloshtml, 0, false, "cbVueloSal", sellink, Elegir, Ancho);
        }

        /// <summary>
		/// Propósito : Obtiene un select con las nacionalidades
		/// Retorno : Objeto Web
		/// Parámetros : 
		///		1. int Última nacionalidad elegida por el usuario
		/// </summary>
        public static string NacionalidadesCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Nationalities for the identity, kept as three separate columns without joining.
            DataTable dsnacionalidades = Logica.GetNacionalidadesCombo(iden);
            DataTable dsnacionalidadeshtml = new DataTable(); dsnacionalidadeshtml.Columns.Add(new DataColumn("id_naci")); dsnacionalidadeshtml.Columns.Add(new DataColumn("nacionalidad")); dsnacionalidadeshtml.Columns.Add(new DataColumn("desc_nac")); DataRow DR_mone = dsnacionalidadeshtml.NewRow();

            // No placeholder here; NacionalidadesComboNinguno is the variant that adds one.
            foreach (DataRow dr in dsnacionalidades.Rows)
            {
                DR_mone = dsnacionalidadeshtml.NewRow();
                DR_mone["id_naci"] = dr["id_naci"];
                DR_mone["nacionalidad"] = dr["nacionalidad"];
                DR_mone["desc_nac"] = dr["desc_nac"];
                dsnacionalidadeshtml.Rows.Add(DR_mone);
            }

            // Emitted as cbNacionalidad, shared with NacionalidadesComboNinguno.
            return HTMLSelect.Generar(dsnacionalidadeshtml, 0, false, "cbNacionalidad", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Same query and columns as NacionalidadesCombo, plus a leading placeholder row.
        /// </summary>
        public static string NacionalidadesComboNinguno(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dsnacionalidades = Logica.GetNacionalidadesCombo(iden);
            DataTable dsnacionalidadeshtml = new DataTable(); dsnacionalidadeshtml.Columns.Add(new DataColumn("id_naci")); dsnacionalidadeshtml.Columns.Add(new DataColumn("nacionalidad")); dsnacionalidadeshtml.Columns.Add(new DataColumn("desc_nac")); DataRow DR_mone = dsnacionalidadeshtml.NewRow();
            // The placeholder leaves nacionalidad empty and puts the literal LblGENNone into
            // desc_nac, so the two text columns differ on this row.
            DR_mone["id_naci"] = 0;
            DR_mone["nacionalidad"] = "";
            DR_mone["desc_nac"] = "LblGENNone";
            dsnacionalidadeshtml.Rows.Add(DR_mone);
            foreach (DataRow dr in dsnacionalidades.Rows)
            {
                DR_mone = dsnacionalidadeshtml.NewRow();
                DR_mone["id_naci"] = dr["id_naci"];
                // Source values copied unchanged, as in NacionalidadesCombo.
                DR_mone["nacionalidad"] = dr["nacionalidad"];
                DR_mone["desc_nac"] = dr["desc_nac"];
                dsnacionalidadeshtml.Rows.Add(DR_mone);
            }

            return HTMLSelect.Generar(dsnacionalidadeshtml, 0, false, "cbNacionalidad", sellink, Elegir, Ancho);
        }
        /// <summary>
        /// JQGrid retorna un datatable para nacionalidades
        /// </summary>
        public static DataTable NacionalidadesComboJQGrid(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Same rows as NacionalidadesCombo, returned unrendered and without a placeholder.
            DataTable dsnacionalidades = Logica.GetNacionalidadesCombo(iden);
            DataTable dsnacionalidadeshtml = new DataTable(); dsnacionalidadeshtml.Columns.Add(new DataColumn("id_naci")); dsnacionalidadeshtml.Columns.Add(new DataColumn("nacionalidad")); dsnacionalidadeshtml.Columns.Add(new DataColumn("desc_nac")); DataRow DR_mone = dsnacionalidadeshtml.NewRow();

            foreach (DataRow dr in dsnacionalidades.Rows)
            {
                DR_mone = dsnacionalidadeshtml.NewRow();
                DR_mone["id_naci"] = dr["id_naci"];
                DR_mone["nacionalidad"] = dr["nacionalidad"];
                DR_mone["desc_nac"] = dr["desc_nac"];
                dsnacionalidadeshtml.Rows.Add(DR_mone);
            }
            // The caller gets id_naci, nacionalidad and desc_nac as separate columns.
            return dsnacionalidadeshtml;
        }

        /// <summary>
		/// Propósito : Obtiene un select con los Tipos de Habitaciones
		/// Retorno : Objeto Web
		/// Parámetros : 
		///		1. int Último tipo de habitación elegido por el usuario
		/// </summary>
        public static string TipoHabitacionesCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Room types for the identity; code and description are merged into tipo_hab.
            DataTable dstipohabitaciones = Logica.GetTipoHabitacionesCombo(iden);
            DataTable dstipohabitacioneshtml = new DataTable(); dstipohabitacioneshtml.Columns.Add(new DataColumn("id_thab")); dstipohabitacioneshtml.Columns.Add(new DataColumn("tipo_hab")); DataRow DR_habitacion;
            DR_habitacion = dstipohabitacioneshtml.NewRow();
            DR_habitacion["id_thab"] = 0;
            // Placeholder text is the bracketed literal [LblGENAll], unlike the unbracketed
            // LblGENNone used elsewhere.
            DR_habitacion["tipo_hab"] = "[LblGENAll]";
            dstipohabitacioneshtml.Rows.Add(DR_habitacion);
            foreach (DataRow dr in dstipohabitaciones.Rows)
            {
                DR_habitacion = dstipohabitacioneshtml.NewRow();
                DR_habitacion["id_thab"] = dr["id_thab"];
                // Code right-trimmed, then joined: "DBL  " and "Doble" give "DBL - Doble".
                DR_habitacion["tipo_hab"] = dr["tipo_hab"].ToString().TrimEnd() + " - " + dr["desc_t_hab"];
                dstipohabitacioneshtml.Rows.Add(DR_habitacion);
            }

            // Emitted as cbTipoHabi, the same name used by TipoHabitacionesComboAll.
            return HTMLSelect.Generar(dstipohabitacioneshtml, 0, false, "cbTipoHabi", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito : Obtiene un select con los Tipos de Habitaciones
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Último tipo de habitación elegido por el usuario
        /// </summary>
        public static string TipoHabitacionesComboAll(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Reads GetTipoHabitacionesComboAll and puts a blank entry first instead of
            // [LblGENAll].
            DataTable dstipohabitaciones = Logica.GetTipoHabitacionesComboAll(iden);
            DataTable dstipohabitacioneshtml = new DataTable(); dstipohabitacioneshtml.Columns.Add(new DataColumn("id_thab")); dstipohabitacioneshtml.Columns.Add(new DataColumn("tipo_hab")); DataRow DR_habitacion;
            DR_habitacion = dstipohabitacioneshtml.NewRow();
            DR_habitacion["id_thab"] =0;
            // Empty text placeholder with id 0.
            DR_habitacion["tipo_hab"] = "";
            dstipohabitacioneshtml.Rows.Add(DR_habitacion);
            foreach (DataRow dr in dstipohabitaciones.Rows)
            {
                DR_habitacion = dstipohabitacioneshtml.NewRow();
                DR_habitacion["id_thab"] = dr["id_thab"];
                // Same trimmed join as TipoHabitacionesCombo.
                DR_habitacion["tipo_hab"] = dr["tipo_hab"].ToString().TrimEnd() + " - " + dr["desc_t_hab"];
                dstipohabitacioneshtml.Rows.Add(DR_habitacion);
            }

            return HTMLSelect.Generar(dstipohabitacioneshtml, 0, false, "cbTipoHabi", sellink, Elegir, Ancho);
        }
        /// <summary>
        /// Retorna un datatable con los datos en JQGrid
        /// </summary>
        public static DataTable TipoHabitacionesComboJQGrid(string sellink, int Elegir, Identidad iden)
        {
            // Non-All query and no placeholder, so the grid receives only real room types.
            DataTable dstipohabitaciones = Logica.GetTipoHabitacionesCombo(iden);
            DataTable dstipohabitacioneshtml = new DataTable(); dstipohabitacioneshtml.Columns.Add(new DataColumn("id_thab")); dstipohabitacioneshtml.Columns.Add(new DataColumn("tipo_hab")); DataRow DR_habitacion;

            foreach (DataRow dr in dstipohabitaciones.Rows)
            {
                DR_habitacion = dstipohabitacioneshtml.NewRow();
                DR_habitacion["id_thab"] = dr["id_thab"];
                // Same text format as the HTML variants, so grid and drop-down show identical
                // labels.
                DR_habitacion["tipo_hab"] = dr["tipo_hab"].ToString().TrimEnd() + " - " + dr["desc_t_hab"];
                dstipohabitacioneshtml.Rows.Add(DR_habitacion);
            }
            return dstipohabitacioneshtml;
        }

        /// <summary>
		/// Propósito : Obtiene un select con los Usos de Habitaciones
		/// Retorno : Objeto Web
		/// Parámetros : 
		///		1. int Último uso de habitación elegido por el usuario
		/// </summary>
        public static string UsoHabitacionesCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Room uses for the identity; no placeholder row is added in this variant.
            DataTable dsuhabitaciones = Logica.GetUsoHabitacionesCombo(iden);
            DataTable dsuhabitacioneshtml = new DataTable(); dsuhabitacioneshtml.Columns.Add(new DataColumn("id_uhab")); dsuhabitacioneshtml.Columns.Add(new DataColumn("uso_hab")); DataRow DR_habitacion;

            foreach (DataRow dr in dsuhabitaciones.Rows)
            {
                DR_habitacion = dsuhabitacioneshtml.NewRow();
                DR_habitacion["id_uhab"] = dr["id_uhab"];
                // Trimmed code plus description: "SGL " and "Individual" give "SGL - Individual".
                DR_habitacion["uso_hab"] = dr["uso_hab"].ToString().TrimEnd() + " - " + dr["desc_uso_hab"];
                dsuhabitacioneshtml.Rows.Add(DR_habitacion);
            }

            // Emitted as cbUsoHab, shared with UsoHabitacionesComboAll.
            return HTMLSelect.Generar(dsuhabitacioneshtml, 0, false, "cbUsoHab", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito : Obtiene un select con los Usos de Habitaciones
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Último uso de habitación elegido por el usuario
        /// </summary>
        public static string UsoHabitacionesComboAll(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // All-variant query with a blank leading entry, which UsoHabitacionesCombo lacks.
            DataTable dsuhabitaciones = Logica.GetUsoHabitacionesComboAll(iden);
            DataTable dsuhabitacioneshtml = new DataTable(); dsuhabitacioneshtml.Columns.Add(new DataColumn("id_uhab")); dsuhabitacioneshtml.Columns.Add(new DataColumn("uso_hab")); DataRow DR_habitacion;
            DR_habitacion = dsuhabitacioneshtml.NewRow();
            DR_habitacion["id_uhab"] = 0;
            // Empty placeholder text with id 0.
            DR_habitacion["uso_hab"] = "";
            dsuhabitacioneshtml.Rows.Add(DR_habitacion);
            foreach (DataRow dr in dsuhabitaciones.Rows)
            {
                DR_habitacion = dsuhabitacioneshtml.NewRow();
                DR_habitacion["id_uhab"] = dr["id_uhab"];
                // Same trimmed "code - description" text as UsoHabitacionesCombo.
                DR_habitacion["uso_hab"] = dr["uso_hab"].ToString().TrimEnd() + " - " + dr["desc_uso_hab"];
                dsuhabitacioneshtml.Rows.Add(DR_habitacion);
            }

            return HTMLSelect.Generar(dsuhabitacioneshtml, 0, false, "cbUsoHab", sellink, Elegir, Ancho);
        }
        /// <summary>
        /// Para JQGrid retorna un datatable
        /// </summary>
        public static DataTable UsoHabitacionesComboJQGrid(string sellink, int Elegir, Identidad iden)
        {
            // Non-All query returned as a table, without placeholder, for the grid.
            DataTable dsuhabitaciones = Logica.GetUsoHabitacionesCombo(iden);
            DataTable dsuhabitacioneshtml = new DataTable(); dsuhabitacioneshtml.Columns.Add(new DataColumn("id_uhab")); dsuhabitacioneshtml.Columns.Add(new DataColumn("uso_hab")); DataRow DR_habitacion;

            foreach (DataRow dr in dsuhabitaciones.Rows)
            {
                DR_habitacion = dsuhabitacioneshtml.NewRow();
                DR_habitacion["id_uhab"] = dr["id_uhab"];
                DR_habitacion["uso_hab"] = dr["uso_hab"].ToString().TrimEnd() + " - " + dr["desc_uso_hab"];
                dsuhabitacioneshtml.Rows.Add(DR_habitacion);
            }
            // Two columns: id_uhab and the joined text.
            return dsuhabitacioneshtml;
        }


        /// <summary>
        /// Propósito : Obtiene un select con los grupos
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Último id de index elegido por el usuario
        /// </summary>
        public static string GruposCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Groups for the identity, copied as id and description with no placeholder.
            DataTable dsgrupos = Logica.GetGruposCombo(iden);
            DataTable dsgruposhtml = new DataTable(); dsgruposhtml.Columns.Add(new DataColumn("id_grup")); dsgruposhtml.Columns.Add(new DataColumn("desc_grup")); DataRow DR_div;

            foreach (DataRow dr in dsgrupos.Rows)
            {
                DR_div = dsgruposhtml.NewRow();
                DR_div["id_grup"] = dr["id_grup"];
                DR_div["desc_grup"] = dr["desc_grup"];
                dsgruposhtml.Rows.Add(DR_div);
            }

            // Emitted as cbGrupo; GruposComboNinguno and OHGruposHabiCombo use the same name.
            return HTMLSelect.Generar(dsgruposhtml, 0, false, "cbGrupo", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Same query as GruposCombo with a LblGENNone placeholder added first.
        /// </summary>
        public static string GruposComboNinguno(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dsgrupos = Logica.GetGruposCombo(iden);
            DataTable dsgruposhtml = new DataTable(); dsgruposhtml.Columns.Add(new DataColumn("id_grup")); dsgruposhtml.Columns.Add(new DataColumn("desc_grup")); DataRow DR_div = dsgruposhtml.NewRow();
            DR_div["id_grup"] = 0;
            // Literal LblGENNone text on the id 0 row.
            DR_div["desc_grup"] = "LblGENNone";
            dsgruposhtml.Rows.Add(DR_div);

            foreach (DataRow dr in dsgrupos.Rows)
            {
                DR_div = dsgruposhtml.NewRow();
                DR_div["id_grup"] = dr["id_grup"];
                DR_div["desc_grup"] = dr["desc_grup"];
                dsgruposhtml.Rows.Add(DR_div);
            }

            return HTMLSelect.Generar(dsgruposhtml, 0, false, "cbGrupo", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Availability groups use their own columns, id_disp and desc_disp, and their own control
        /// name, so they do not clash with cbGrupo.
        /// </summary>
        public static string GruposDisponibilidades(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dsgrupos = Logica.GetGruposDisponibilidadesCombo(iden);
            DataTable dsgruposhtml = new DataTable(); dsgruposhtml.Columns.Add(new DataColumn("id_disp")); dsgruposhtml.Columns.Add(new DataColumn("desc_disp")); DataRow DR_div;

            foreach (DataRow dr in dsgrupos.Rows)
            {
                DR_div = dsgruposhtml.NewRow();
                DR_div["id_disp"] = dr["id_disp"];
                // Description copied untrimmed.
                DR_div["desc_disp"] = dr["desc_disp"];
                dsgruposhtml.Rows.Add(DR_div);
            }

            return HTMLSelect.Generar(dsgruposhtml, 0, false, "cbGrupoDisp", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito : Obtiene un select de rangos de habitaciones
        /// Retorno : Objeto Web
        /// </summary>
        public static string RangoHabitacionesCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Room ranges for the identity; code and description are merged into codigo_rango.
            DataTable dsprov = Logica.GetRangoHabiCombo(iden);
            DataTable dsprovhtml = new DataTable(); dsprovhtml.Columns.Add(new DataColumn("id_rango")); dsprovhtml.Columns.Add(new DataColumn("codigo_rango")); DataRow DR_div;

            foreach (DataRow dr in dsprov.Rows)
            {
                DR_div = dsprovhtml.NewRow();
                DR_div["id_rango"] = dr["id_rango"];
                // Right-trims the code only: "R1  " and "Primer piso" give "R1 - Primer piso".
                DR_div["codigo_rango"] = dr["codigo_rango"].ToString().TrimEnd() + " - " + dr["desc_rango"];
                dsprovhtml.Rows.Add(DR_div);
            }

            // Emitted as cbRangoHabi with no placeholder row.
            return HTMLSelect.Generar(dsprovhtml, 0, false, "cbRangoHabi", sellink, Elegir, Ancho);
        }
        /// <summary>
        /// Propósito : Obtiene un select de rangos de habitaciones para JQGrid
        /// Retorno : Datatable para JQGrid
        /// </summary>
        public static DataTable RangoHabitacionesComboJQGrid(Identidad iden)
        {
            // Takes only the identity, since nothing else is needed to build the grid table.
            DataTable dsprov = Logica.GetRangoHabiCombo(iden);
            DataTable dsprovhtml = new DataTable(); dsprovhtml.Columns.Add(new DataColumn("id_rango")); dsprovhtml.Columns.Add(new DataColumn("codigo_rango")); DataRow DR_div;

            foreach (DataRow dr in dsprov.Rows)
            {
                DR_div = dsprovhtml.NewRow();
                DR_div["id_rango"] = dr["id_rango"];
                // Same label format as RangoHabitacionesCombo.
                DR_div["codigo_rango"] = dr["codigo_rango"].ToString().TrimEnd() + " - " + dr["desc_rango"];
                dsprovhtml.Rows.Add(DR_div);
            }
            // Returned unrendered with id_rango and the joined text.
            return dsprovhtml;

        }
        /// <summary>
		/// Propósito : Obtiene un select con las caracteristicas
		/// Retorno : Objeto Web
		/// Parámetros : 
		///		1. int Última caracteristica elegida por el usuario
		/// </summary>
        public static string CaracteristicasCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Room features for the identity, kept as id and description.
            DataTable dscaracteristicas = Logica.GetCaracteristicasCombo(iden);
            DataTable dscaracteristicashtml = new DataTable(); dscaracteristicashtml.Columns.Add(new DataColumn("id_caha")); dscaracteristicashtml.Columns.Add(new DataColumn("desc_c_hab")); DataRow DR_carac;

            foreach (DataRow dr in dscaracteristicas.Rows)
            {
                DR_carac = dscaracteristicashtml.NewRow();
                DR_carac["id_caha"] = dr["id_caha"];
                // Here the description, not a code, is right-trimmed; there is no joining.
                DR_carac["desc_c_hab"] = dr["desc_c_hab"].ToString().TrimEnd();
                dscaracteristicashtml.Rows.Add(DR_carac);
            }

            // Emitted as cbCaracteristicas with no placeholder.
            return HTMLSelect.Generar(dscaracteristicashtml, 0, false, "cbCaracteristicas", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito : Obtiene un select con los Conceptos de Servicios Adicionales
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Último concepto de servicio elegido por el usuario
        /// </summary>
        public static string ServFact(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Service concepts for the identity; the label joins code and description.
            DataTable dsservfact = Logica.GetServFactCombo(iden);
            DataTable dsservfacthtml = new DataTable(); dsservfacthtml.Columns.Add(new DataColumn("id_con0")); dsservfacthtml.Columns.Add(new DataColumn("descripcion")); DataRow DR_div;

            foreach (DataRow dr in dsservfact.Rows)
            {
                DR_div = dsservfacthtml.NewRow();
                DR_div["id_con0"] = dr["id_con0"];
                // Both parts are right-trimmed before joining: "LAV  " and "Lavandería " give "LAV
                // - Lavandería". A DBNull part becomes "" through ToString.
                DR_div["descripcion"] = dr["cod_con0"].ToString().TrimEnd() + " - " + dr["desc_con0"].ToString().TrimEnd();
                dsservfacthtml.Rows.Add(DR_div);
            }

            // Emitted as cbServFact, shared with ServFactAll, ServFactNinguno and
            // ServFactNingunoAll.
            return HTMLSelect.Generar(dsservfacthtml, 0, false, "cbServFact", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Same shaping as ServFact but fed by GetServFactComboReverse and emitted as
        /// cbServFactRev, so both lists can sit on one page under different names.
        /// </summary>
        public static string ServFactReverse(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dsservfact = Logica.GetServFactComboReverse(iden);
            DataTable dsservfacthtml = new DataTable(); dsservfacthtml.Columns.Add(new DataColumn("id_con0")); dsservfacthtml.Columns.Add(new DataColumn("descripcion")); DataRow DR_div;

            foreach (DataRow dr in dsservfact.Rows)
            {
                DR_div = dsservfacthtml.NewRow();
                DR_div["id_con0"] = dr["id_con0"];
                // Same trimmed join as ServFact.
                DR_div["descripcion"] = dr["cod_con0"].ToString().TrimEnd() + " - " + dr["desc_con0"].ToString().TrimEnd();
                dsservfacthtml.Rows.Add(DR_div);
            }

            return HTMLSelect.Generar(dsservfacthtml, 0, false, "cbServFactRev", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito : Obtiene un select con los Conceptos de Servicios Adicionales
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Último concepto de servicio elegido por el usuario
        /// </summary>
        public static string ServFactAll(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // All-variant query; no placeholder, unlike ServFactNingunoAll.
            DataTable dsservfact = Logica.GetServFactComboAll(iden);
            DataTable dsservfacthtml = new DataTable(); dsservfacthtml.Columns.Add(new DataColumn("id_con0")); dsservfacthtml.Columns.Add(new DataColumn("descripcion")); DataRow DR_div;

            foreach (DataRow dr in dsservfact.Rows)
            {
                DR_div = dsservfacthtml.NewRow();
                DR_div["id_con0"] = dr["id_con0"];
                // Label format unchanged from ServFact.
                DR_div["descripcion"] = dr["cod_con0"].ToString().TrimEnd() + " - " + dr["desc_con0"].ToString().TrimEnd();
                dsservfacthtml.Rows.Add(DR_div);
            }

            return HTMLSelect.Generar(dsservfacthtml, 0, false, "cbServFact", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Reverse query in its All form, emitted under the reverse control name cbServFactRev.
        /// </summary>
        public static string ServFactReverseAll(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dsservfact = Logica.GetServFactComboReverseAll(iden);
            DataTable dsservfacthtml = new DataTable(); dsservfacthtml.Columns.Add(new DataColumn("id_con0")); dsservfacthtml.Columns.Add(new DataColumn("descripcion")); DataRow DR_div;

            foreach (DataRow dr in dsservfact.Rows)
            {
                DR_div = dsservfacthtml.NewRow();
                DR_div["id_con0"] = dr["id_con0"];
                DR_div["descripcion"] = dr["cod_con0"].ToString().TrimEnd() + " - " + dr["desc_con0"].ToString().TrimEnd();
                dsservfacthtml.Rows.Add(DR_div);
            }

            // Same name as ServFactReverse, so the two are interchangeable on the page.
            return HTMLSelect.Generar(dsservfacthtml, 0, false, "cbServFactRev", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito : Obtiene un select con los Conceptos de Servicios Adicionales
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Último concepto de servicio elegido por el usuario
        /// </summary>
        public static string ServFactNinguno(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // ServFact plus a leading placeholder whose text is a single hyphen.
            DataTable dsservfact = Logica.GetServFactCombo(iden);
            DataTable dsservfacthtml = new DataTable(); dsservfacthtml.Columns.Add(new DataColumn("id_con0")); dsservfacthtml.Columns.Add(new DataColumn("descripcion")); DataRow DR_div = dsservfacthtml.NewRow();
            DR_div["id_con0"] = 0;
            // The hyphen marks the id 0 entry; no code or description is attached to it.
            DR_div["descripcion"] = "-";
            dsservfacthtml.Rows.Add(DR_div);

            foreach (DataRow dr in dsservfact.Rows)
            {
                DR_div = dsservfacthtml.NewRow();
                DR_div["id_con0"] = dr["id_con0"];
                DR_div["descripcion"] = dr["cod_con0"].ToString().TrimEnd() + " - " + dr["desc_con0"].ToString().TrimEnd();
                dsservfacthtml.Rows.Add(DR_div);
            }

            // Emitted as cbServFact, the same as the variant without placeholder.
            return HTMLSelect.Generar(dsservfacthtml, 0, false, "cbServFact", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito : Obtiene un select con los Conceptos de Servicios Adicionales
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Último concepto de servicio elegido por el usuario
        /// </summary>
        public static string ServFactNingunoAll(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // All-variant query with the hyphen placeholder first.
            DataTable dsservfact = Logica.GetServFactComboAll(iden);
            DataTable dsservfacthtml = new DataTable(); dsservfacthtml.Columns.Add(new DataColumn("id_con0")); dsservfacthtml.Columns.Add(new DataColumn("descripcion")); DataRow DR_div = dsservfacthtml.NewRow();
            DR_div["id_con0"] = 0;
            DR_div["descripcion"] = "-";
            dsservfacthtml.Rows.Add(DR_div);

            foreach (DataRow dr in dsservfact.Rows)
            {
                DR_div = dsservfacthtml.NewRow();
                DR_div["id_con0"] = dr["id_con0"];
                // Same trimmed join as the other service-concept lists.
                DR_div["descripcion"] = dr["cod_con0"].ToString().TrimEnd() + " - " + dr["desc_con0"].ToString().TrimEnd();
                dsservfacthtml.Rows.Add(DR_div);
            }

            return HTMLSelect.Generar(dsservfacthtml, 0, false, "cbServFact", sellink, Elegir, Ancho);
        }

        public static DataTable ServFactJQGrid(string sellink, Identidad iden)
        {
            // Same query as ServFact; the grid table gets no placeholder.
            DataTable dsservfact = Logica.GetServFactCombo(iden);
            DataTable dsservfacthtml = new DataTable(); dsservfacthtml.Columns.Add(new DataColumn("id_con0")); dsservfacthtml.Columns.Add(new DataColumn("descripcion")); DataRow DR_div = dsservfacthtml.NewRow(); ;


            foreach (DataRow dr in dsservfact.Rows)
            {
                DR_div = dsservfacthtml.NewRow();
                DR_div["id_con0"] = dr["id_con0"];
                DR_div["descripcion"] = dr["cod_con0"].ToString().TrimEnd() + " - " + dr["desc_con0"].ToString().TrimEnd();
                dsservfacthtml.Rows.Add(DR_div);
            }
            // Two columns: id_con0 and the joined label.
            return dsservfacthtml;
        }

        /// <summary>
        /// Propósito : Obtiene un select con los Conceptos de Servicios Adicionales
        /// (EXT) Extiende la utilizacion normal de los conceptos por moneda.
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Último concepto de servicio elegido por el usuario
        /// </summary>
        public static string ServFactXMonedaOptions(int id_mone, string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Concepts filtered by id_mone; the key column here is id_pre0, not id_con0, so values
            // from this list are not ids of the id_con0 lists.
            DataTable dsservfact = Logica.GetServFactXMonedaCombo(id_mone, iden);
            DataTable dsservfacthtml = new DataTable(); dsservfacthtml.Columns.Add(new DataColumn("id_pre0")); dsservfacthtml.Columns.Add(new DataColumn("descripcion")); DataRow DR_div;

            foreach (DataRow dr in dsservfact.Rows)
            {
                DR_div = dsservfacthtml.NewRow();
                DR_div["id_pre0"] = dr["id_pre0"];
                // The source already supplies a combined descripcion, which is only right-trimmed
                // here.
                DR_div["descripcion"] = dr["descripcion"].ToString().TrimEnd();
                dsservfacthtml.Rows.Add(DR_div);
            }

            // Rendered with GenerarOptions including width, under the name cbServFactXMone.
            return HTMLSelect.GenerarOptions(dsservfacthtml, 0, false, "cbServFactXMone", sellink, Elegir, Ancho);
        }
        /// <summary>
        /// Version JQGRID que retorna un datatable
        /// </summary>
        public static DataTable ServFactXMonedaComboJQGrid(int id_mone, string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Same currency-filtered query, returned for the grid.
            DataTable dsservfact = Logica.GetServFactXMonedaCombo(id_mone, iden);
            DataTable dsservfacthtml = new DataTable(); dsservfacthtml.Columns.Add(new DataColumn("id_pre0")); dsservfacthtml.Columns.Add(new DataColumn("descripcion")); DataRow DR_div = dsservfacthtml.NewRow();

            foreach (DataRow dr in dsservfact.Rows)
            {
                DR_div = dsservfacthtml.NewRow();
                DR_div["id_pre0"] = dr["id_pre0"];
                // Trimmed descripcion, matching the options variant.
                DR_div["descripcion"] = dr["descripcion"].ToString().TrimEnd();
                dsservfacthtml.Rows.Add(DR_div);
            }

            return dsservfacthtml;
        }

        /// <summary>
        /// Propósito : Obtiene un select con los Tipos de Cobros
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Último concepto de servicio elegido por el usuario
        ///		2. Moneda
        /// </summary>
        public static string TipoCobrosCombo(int Modo, int id_mone, string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Modo and id_mone are both forwarded; the method itself adds no filter or
            // placeholder.
            DataTable dsservfact = Logica.GetTipoCobrosCombo(Modo, id_mone, iden);
            DataTable dsservfacthtml = new DataTable(); dsservfacthtml.Columns.Add(new DataColumn("id_tcob")); dsservfacthtml.Columns.Add(new DataColumn("desc_tcob")); DataRow DR_div = dsservfacthtml.NewRow();

            foreach (DataRow dr in dsservfact.Rows)
            {
                DR_div = dsservfacthtml.NewRow();
                DR_div["id_tcob"] = dr["id_tcob"];
                // Description copied as is; it is the only text column.
                DR_div["desc_tcob"] = dr["desc_tcob"];
                dsservfacthtml.Rows.Add(DR_div);
            }

            // Emitted as cbTipoCobros through Generar.
            return HTMLSelect.Generar(dsservfacthtml, 0, false, "cbTipoCobros", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Same query returned as a table; it takes no rendering parameters.
        /// </summary>
        public static DataTable TipoCobrosComboJQGrid(int Modo, int id_mone, Identidad iden)
        {
            DataTable dsservfact = Logica.GetTipoCobrosCombo(Modo, id_mone, iden);
            DataTable dsservfacthtml = new DataTable(); dsservfacthtml.Columns.Add(new DataColumn("id_tcob")); dsservfacthtml.Columns.Add(new DataColumn("desc_tcob")); DataRow DR_div = dsservfacthtml.NewRow();

            foreach (DataRow dr in dsservfact.Rows)
            {
                DR_div = dsservfacthtml.NewRow();
                DR_div["id_tcob"] = dr["id_tcob"];
                DR_div["desc_tcob"] = dr["desc_tcob"];
                dsservfacthtml.Rows.Add(DR_div);
            }
            // Two columns, id_tcob and desc_tcob, in source order.
            return dsservfacthtml;
        }


        /// <summary>
        /// Same rows as TipoCobrosCombo but rendered through GenerarOptions under the same control
        /// name.
        /// </summary>
        public static string TipoCobrosComboOptions(int Modo, int id_mone, string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dsservfact = Logica.GetTipoCobrosCombo(Modo, id_mone, iden);
            DataTable dsservfacthtml = new DataTable(); dsservfacthtml.Columns.Add(new DataColumn("id_tcob")); dsservfacthtml.Columns.Add(new DataColumn("desc_tcob")); DataRow DR_div = dsservfacthtml.NewRow();

            foreach (DataRow dr in dsservfact.Rows)
            {
                DR_div = dsservfacthtml.NewRow();
                DR_div["id_tcob"] = dr["id_tcob"];
                DR_div["desc_tcob"] = dr["desc_tcob"];
                dsservfacthtml.Rows.Add(DR_div);
            }

            return HTMLSelect.GenerarOptions(dsservfacthtml, 0, false, "cbTipoCobros", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito : Obtiene un select con las Cuentas para Comisiones
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Hotconta Cuenta elegido por el usuario
        /// </summary>
        public static string CuentasFrontCombo(string sellink, int Elegir, Identidad iden, int Ancho)
        {
            // Accounts for the identity; this method takes iden before Ancho, unlike most methods
            // here, so argument order matters to callers.
            DataTable dscat_cuentaas = Logica.GetCuentasFrontCombo(iden);
            DataTable dscat_cuentaashtml = new DataTable(); dscat_cuentaashtml.Columns.Add(new DataColumn("id_cuenta")); dscat_cuentaashtml.Columns.Add(new DataColumn("Cadena")); dscat_cuentaashtml.Columns.Add(new DataColumn("Tit_Cta")); DataRow DR_cpais;

            foreach (DataRow dr in dscat_cuentaas.Rows)
            {
                DR_cpais = dscat_cuentaashtml.NewRow();
                DR_cpais["id_cuenta"] = dr["id_cuenta"];
                // Cadena and Tit_Cta are kept as separate columns, three in all.
                DR_cpais["Cadena"] = dr["Cadena"];
                DR_cpais["Tit_Cta"] = dr["Tit_Cta"];
                dscat_cuentaashtml.Rows.Add(DR_cpais);
            }

            // Emitted as cbCuentaComi.
            return HTMLSelect.Generar(dscat_cuentaashtml, 0, false, "cbCuentaComi", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Two-column variant with a blank first entry; the account title is folded into Cadena.
        /// </summary>
        public static string CuentasFrontComboNinguno(string sellink, int Elegir, Identidad iden, int Ancho)
        {
            DataTable dscat_cuentaas = Logica.GetCuentasFrontCombo(iden);
            DataTable dscat_cuentaashtml = new DataTable(); dscat_cuentaashtml.Columns.Add(new DataColumn("id_cuenta")); dscat_cuentaashtml.Columns.Add(new DataColumn("Cadena")); DataRow DR_cpais = dscat_cuentaashtml.NewRow();
            DR_cpais["id_cuenta"] = 0;
            DR_cpais["Cadena"] = "";
            dscat_cuentaashtml.Rows.Add(DR_cpais);
            foreach (DataRow dr in dscat_cuentaas.Rows)
            {
                DR_cpais = dscat_cuentaashtml.NewRow();
                DR_cpais["id_cuenta"] = dr["id_cuenta"];
                // Joined label, e.g. Cadena "4100" and Tit_Cta "Comisiones" give "4100 -
                // Comisiones"; nothing is trimmed.
                DR_cpais["Cadena"] = dr["Cadena"] + " - " + dr["Tit_Cta"];
                dscat_cuentaashtml.Rows.Add(DR_cpais);
            }

            // Same control name as CuentasFrontCombo.
            return HTMLSelect.Generar(dscat_cuentaashtml, 0, false, "cbCuentaComi", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito : Obtiene un select con los servicios de agencia
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int id cps correspondiente
        /// </summary>
        public static string ServiciosAgenciaCombo(string sellink, int Elegir, Identidad iden)
        {
            // Agency services for the identity; there is no Ancho parameter.
            DataTable dsservagenc = Logica.GetServiciosAgenciasCombo(iden);
            DataTable dsservagenchtml = new DataTable(); dsservagenchtml.Columns.Add(new DataColumn("id_cfag")); dsservagenchtml.Columns.Add(new DataColumn("cod_cfag")); DataRow DR_div;

            foreach (DataRow dr in dsservagenc.Rows)
            {
                DR_div = dsservagenchtml.NewRow();
                DR_div["id_cfag"] = dr["id_cfag"];
                // The code is right-trimmed and then joined with the untrimmed description.
                DR_div["cod_cfag"] = dr["cod_cfag"].ToString().TrimEnd() + " - " + dr["desc_cfag"];
                dsservagenchtml.Rows.Add(DR_div);
            }

            // Width is fixed at 120 in every ServiciosAgencia HTML variant.
            return HTMLSelect.Generar(dsservagenchtml, 0, false, "cbServAgen", sellink, Elegir, 120);
        }

        /// <summary>
        /// Same query as ServiciosAgenciaCombo with a hyphen placeholder first.
        /// </summary>
        public static string ServiciosAgenciaComboNinguno(string sellink, int Elegir, Identidad iden)
        {
            DataTable dsservagenc = Logica.GetServiciosAgenciasCombo(iden);
            DataTable dsservagenchtml = new DataTable(); dsservagenchtml.Columns.Add(new DataColumn("id_cfag")); dsservagenchtml.Columns.Add(new DataColumn("cod_cfag")); DataRow DR_div = dsservagenchtml.NewRow();
            DR_div["id_cfag"] = 0;
            // Hyphen text on the id 0 row.
            DR_div["cod_cfag"] = "-";
            dsservagenchtml.Rows.Add(DR_div);
            foreach (DataRow dr in dsservagenc.Rows)
            {
                DR_div = dsservagenchtml.NewRow();
                DR_div["id_cfag"] = dr["id_cfag"];
                DR_div["cod_cfag"] = dr["cod_cfag"].ToString().TrimEnd() + " - " + dr["desc_cfag"];
                dsservagenchtml.Rows.Add(DR_div);
            }

            // Same name and fixed width as ServiciosAgenciaCombo.
            return HTMLSelect.Generar(dsservagenchtml, 0, false, "cbServAgen", sellink, Elegir, 120);
        }

        /// <summary>
        /// All-variant query with no placeholder.
        /// </summary>
        public static string ServiciosAgenciaComboAll(string sellink, int Elegir, Identidad iden)
        {
            DataTable dsservagenc = Logica.GetServiciosAgenciasComboAll(iden);
            DataTable dsservagenchtml = new DataTable(); dsservagenchtml.Columns.Add(new DataColumn("id_cfag")); dsservagenchtml.Columns.Add(new DataColumn("cod_cfag")); DataRow DR_div;

            foreach (DataRow dr in dsservagenc.Rows)
            {
                DR_div = dsservagenchtml.NewRow();
                DR_div["id_cfag"] = dr["id_cfag"];
                DR_div["cod_cfag"] = dr["cod_cfag"].ToString().TrimEnd() + " - " + dr["desc_cfag"];
                dsservagenchtml.Rows.Add(DR_div);
            }

            // Emitted as cbServAgen at width 120.
            return HTMLSelect.Generar(dsservagenchtml, 0, false, "cbServAgen", sellink, Elegir, 120);
        }

        /// <summary>
        /// All-variant query with the hyphen placeholder first.
        /// </summary>
        public static string ServiciosAgenciaComboNingunoAll(string sellink, int Elegir, Identidad iden)
        {
            DataTable dsservagenc = Logica.GetServiciosAgenciasComboAll(iden);
            DataTable dsservagenchtml = new DataTable(); dsservagenchtml.Columns.Add(new DataColumn("id_cfag")); dsservagenchtml.Columns.Add(new DataColumn("cod_cfag")); DataRow DR_div = dsservagenchtml.NewRow();
            DR_div["id_cfag"] = 0;
            DR_div["cod_cfag"] = "-";
            dsservagenchtml.Rows.Add(DR_div);
            foreach (DataRow dr in dsservagenc.Rows)
            {
                DR_div = dsservagenchtml.NewRow();
                DR_div["id_cfag"] = dr["id_cfag"];
                // Same trimmed-code label as the other agency-service lists.
                DR_div["cod_cfag"] = dr["cod_cfag"].ToString().TrimEnd() + " - " + dr["desc_cfag"];
                dsservagenchtml.Rows.Add(DR_div);
            }

            // Same control name, so every ServiciosAgencia HTML variant renders as cbServAgen.
            return HTMLSelect.Generar(dsservagenchtml, 0, false, "cbServAgen", sellink, Elegir, 120);
        }


        /// <summary>
        /// JQGrid retorna un datatable
        /// </summary>
        public static DataTable ServiciosAgenciaComboJQGrid(string sellink, int Elegir, Identidad iden)
        {
            // Non-All query returned for the grid without a placeholder.
            DataTable dsservagenc = Logica.GetServiciosAgenciasCombo(iden);
            DataTable dsservagenchtml = new DataTable(); dsservagenchtml.Columns.Add(new DataColumn("id_cfag")); dsservagenchtml.Columns.Add(new DataColumn("cod_cfag")); DataRow DR_div;
            foreach (DataRow dr in dsservagenc.Rows)
            {
                DR_div = dsservagenchtml.NewRow();
                DR_div["id_cfag"] = dr["id_cfag"];
                DR_div["cod_cfag"] = dr["cod_cfag"].ToString().TrimEnd() + " - " + dr["desc_cfag"];
                dsservagenchtml.Rows.Add(DR_div);
            }
            // Two columns: id_cfag and the joined label.
            return dsservagenchtml;
        }

        /// <summary>
        /// Propósito : Obtiene un select con los servicios de agencia
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int id cps correspondiente
        /// </summary>
        public static string ServiciosAgenciaNoUhabCombo(string sellink, int Elegir, Identidad iden)
        {
            // Uses the NoUhab query, which returns its own subset from Logica; shaping is the same
            // as ServiciosAgenciaCombo.
            DataTable dsservagenc = Logica.GetServiciosAgenciasNoUhabCombo(iden);
            DataTable dsservagenchtml = new DataTable(); dsservagenchtml.Columns.Add(new DataColumn("id_cfag")); dsservagenchtml.Columns.Add(new DataColumn("cod_cfag")); DataRow DR_div;
            foreach (DataRow dr in dsservagenc.Rows)
            {
                DR_div = dsservagenchtml.NewRow();
                DR_div["id_cfag"] = dr["id_cfag"];
                DR_div["cod_cfag"] = dr["cod_cfag"].ToString().TrimEnd() + " - " + dr["desc_cfag"];
                dsservagenchtml.Rows.Add(DR_div);
            }

            // Emitted as cbServAgen at width 120, so it is interchangeable with the other
            // agency-service lists.
            return HTMLSelect.Generar(dsservagenchtml, 0, false, "cbServAgen", sellink, Elegir, 120);
        }

        /// <summary>
        /// NoUhab query with a hyphen placeholder first.
        /// </summary>
        public static string ServiciosAgenciaNoUhabComboNinguno(string sellink, int Elegir, Identidad iden)
        {
            DataTable dsservagenc = Logica.GetServiciosAgenciasNoUhabCombo(iden);
            DataTable dsservagenchtml = new DataTable(); dsservagenchtml.Columns.Add(new DataColumn("id_cfag")); dsservagenchtml.Columns.Add(new DataColumn("cod_cfag")); DataRow DR_div = dsservagenchtml.NewRow();
            DR_div["id_cfag"] = 0;
            DR_div["cod_cfag"] = "-";
            dsservagenchtml.Rows.Add(DR_div);
            foreach (DataRow dr in dsservagenc.Rows)
            {
                DR_div = dsservagenchtml.NewRow();
                DR_div["id_cfag"] = dr["id_cfag"];
                // Same join as the other agency-service lists.
                DR_div["cod_cfag"] = dr["cod_cfag"].ToString().TrimEnd() + " - " + dr["desc_cfag"];
                dsservagenchtml.Rows.Add(DR_div);
            }

            return HTMLSelect.Generar(dsservagenchtml, 0, false, "cbServAgen", sellink, Elegir, 120);
        }
        /// <summary>
        /// JQGrid retorna un datatable
        /// </summary>
        public static DataTable ServiciosAgenciaNoUhabComboJQGrid(string sellink, int Elegir, Identidad iden)
        {
            // NoUhab query returned for the grid.
            DataTable dsservagenc = Logica.GetServiciosAgenciasNoUhabCombo(iden);
            DataTable dsservagenchtml = new DataTable(); dsservagenchtml.Columns.Add(new DataColumn("id_cfag")); dsservagenchtml.Columns.Add(new DataColumn("cod_cfag")); DataRow DR_div;
            foreach (DataRow dr in dsservagenc.Rows)
            {
                DR_div = dsservagenchtml.NewRow();
                DR_div["id_cfag"] = dr["id_cfag"];
                DR_div["cod_cfag"] = dr["cod_cfag"].ToString().TrimEnd() + " - " + dr["desc_cfag"];
                dsservagenchtml.Rows.Add(DR_div);
            }
            // Two columns, no placeholder.
            return dsservagenchtml;
        }



        /// <summary>
        /// Propósito : Obtiene un select con los servicios de agencia
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int id cps correspondiente
        /// </summary>
        public static string SADiferenciaPrecio(string sellink, int Elegir, Identidad iden)
        {
            // Here the variable with the html suffix holds the query result, and the one without
            // it is the output table.
            DataTable dscompdifprecioshtml = Logica.GetServiciosAgenciasCompDifPrecioCombo(iden);
            DataTable dscompdifprecios = new DataTable(); dscompdifprecios.Columns.Add(new DataColumn("id_csim")); dscompdifprecios.Columns.Add(new DataColumn("desc_csim")); DataRow DR_compdifprecio = dscompdifprecios.NewRow();
            DR_compdifprecio["id_csim"] = 0;
            // Placeholder text is the bracketed literal [LblGENNone].
            DR_compdifprecio["desc_csim"] = "[LblGENNone]";
            dscompdifprecios.Rows.Add(DR_compdifprecio);
            foreach (DataRow dr in dscompdifprecioshtml.Rows)
            {
                DR_compdifprecio = dscompdifprecios.NewRow();
                DR_compdifprecio["id_csim"] = dr["id_csim"];
                // Description copied unchanged under desc_csim.
                DR_compdifprecio["desc_csim"] = dr["desc_csim"];
                dscompdifprecios.Rows.Add(DR_compdifprecio);
            }

            // Emitted as cbSADiferenciaPrecio at fixed width 120.
            return HTMLSelect.Generar(dscompdifprecios, 0, false, "cbSADiferenciaPrecio", sellink, Elegir, 120);
        }

        // Servicios Simples
        /// <summary>
        /// Retorna un JQGrid con los servicios de agencia
        /// </summary>
        public static DataTable SAServiciosSimplesJQGrid(string sellink, int Elegir, Identidad iden)
        {
            // Simple services query returned for the grid without a placeholder.
            DataTable dsserviciossimplehtml = Logica.GetServiciosAgenciasServiciosSimplesCombo(iden);
            DataTable dsserviciossimple = new DataTable(); dsserviciossimple.Columns.Add(new DataColumn("id_csim")); dsserviciossimple.Columns.Add(new DataColumn("desc_csim")); DataRow DR_compdifprecio = dsserviciossimple.NewRow();
            foreach (DataRow dr in dsserviciossimplehtml.Rows)
            {
                DR_compdifprecio = dsserviciossimple.NewRow();
                DR_compdifprecio["id_csim"] = dr["id_csim"];
                DR_compdifprecio["desc_csim"] = dr["desc_csim"];
                dsserviciossimple.Rows.Add(DR_compdifprecio);
            }
            // Columns id_csim and desc_csim, in source order.
            return dsserviciossimple;
        }

        /// <summary>
        /// Propósito : Obtiene un select con los servicios de agencia
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int id cps correspondiente
        /// </summary>
        public static string ServiciosSimplesNoDP(string sellink, int Elegir, Identidad iden)
        {
            // Simple services from the NoDP query, with a blank entry first.
            DataTable dsserviciossimplehtml = Logica.GetServSimplesAgenciasComboNoDP(iden);
            DataTable dsserviciossimple = new DataTable(); dsserviciossimple.Columns.Add(new DataColumn("id_csim")); dsserviciossimple.Columns.Add(new DataColumn("desc_csim")); DataRow DR_compdifprecio = dsserviciossimple.NewRow();
            DR_compdifprecio["id_csim"] = 0;
            // Empty placeholder text with id 0.
            DR_compdifprecio["desc_csim"] = "";
            dsserviciossimple.Rows.Add(DR_compdifprecio);
            foreach (DataRow dr in dsserviciossimplehtml.Rows)
            {
                DR_compdifprecio = dsserviciossimple.NewRow();
                DR_compdifprecio["id_csim"] = dr["id_csim"];
                DR_compdifprecio["desc_csim"] = dr["desc_csim"];
                dsserviciossimple.Rows.Add(DR_compdifprecio);
            }

            // Emitted as cbServicioSimple at fixed width 120.
            return HTMLSelect.Generar(dsserviciossimple, 0, false, "cbServicioSimple", sellink, Elegir, 120);
        }


        /// <summary>
        /// Propósito : Obtiene un select con todos los grupos
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Elegir
        /// </summary>
        public static string OHGruposHabiCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Uses the same group query as GruposCombo.
            DataTable dsgrupos = Logica.GetGruposCombo(iden);
            DataTable dsgruposhtml = new DataTable(); dsgruposhtml.Columns.Add(new DataColumn("id_grup")); dsgruposhtml.Columns.Add(new DataColumn("desc_grup")); DataRow DR_div;

            foreach (DataRow dr in dsgrupos.Rows)
            {
                DR_div = dsgruposhtml.NewRow();
                DR_div["id_grup"] = dr["id_grup"];
                // Both columns are filled from id_grup, so each entry's text is the group id
                // itself; desc_grup from the source is not read.
                DR_div["desc_grup"] = dr["id_grup"];
                dsgruposhtml.Rows.Add(DR_div);
            }

            // Emitted as cbGrupo, the same name GruposCombo uses.
            return HTMLSelect.Generar(dsgruposhtml, 0, false, "cbGrupo", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito : Obtiene un select con los Facturas
        /// Retorno : Objeto Web
        /// </summary>
        public static DataTable OHFacturasComboJQGrid(int id_mone, string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Invoices filtered by id_mone and returned for the grid.
            DataTable dsfacturs = Logica.GetOHFacturasCombo(id_mone, iden);
            DataTable dsfacturshtml = new DataTable(); dsfacturshtml.Columns.Add(new DataColumn("id_fact")); dsfacturshtml.Columns.Add(new DataColumn("orden_fact")); DataRow drb;

            foreach (DataRow dr in dsfacturs.Rows)
            {
                drb = dsfacturshtml.NewRow();
                drb["id_fact"] = dr["id_fact"];
                // The order text is right-trimmed, so a padded value such as "F-001  " becomes
                // "F-001".
                drb["orden_fact"] =dr["orden_fact"].ToString().TrimEnd();
                dsfacturshtml.Rows.Add(drb);
            }
            // Two columns: id_fact and orden_fact.
            return dsfacturshtml;
        }

        /// <summary>
        /// Propósito : Obtiene un select con los Ambitos
        /// Retorno : Objeto Web
		/// Parámetros : 
		///		1. int Modo
        /// </summary>
        public static string OHResRLFilCombos(int Modo, bool ReservaRL, Identidad iden)
        {
            // Modo and ReservaRL are both forwarded; the source must return columns named exactly
            // Id and Descripcion.
            DataTable dsresrl = Logica.GetOHResRLFilCombos(Modo, ReservaRL, iden);
            DataTable dsresrlhtml = new DataTable(); dsresrlhtml.Columns.Add(new DataColumn("Id")); dsresrlhtml.Columns.Add(new DataColumn("Descripcion")); DataRow DR_div;

            foreach (DataRow dr in dsresrl.Rows)
            {
                DR_div = dsresrlhtml.NewRow();
                DR_div["Id"] = dr["Id"];
                // Values copied without change.
                DR_div["Descripcion"] = dr["Descripcion"];
                dsresrlhtml.Rows.Add(DR_div);
            }

            // Rendered with an empty control name, empty sellink and zero for both Elegir and
            // width.
            return HTMLSelect.GenerarOptions(dsresrlhtml, 0, false, "", "", 0, 0);
        }

        /// <summary>
		/// Propósito : Obtiene un select con las Habitaciones
		/// Retorno : Objeto Web
		/// Parámetros : 
		///		1. int Modo
        ///		2. string sellink
        ///		3. int Elegir
		/// </summary>
        public static string OHHabitacionesCombo(int Modo, string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Rooms for the given Modo and identity.
            DataTable dshabitac = Logica.GetOHHabitacionesCombo(Modo, iden);
            DataTable dshabitachtml = new DataTable(); dshabitachtml.Columns.Add(new DataColumn("id_habi"));  dshabitachtml.Columns.Add(new DataColumn("nombre")); DataRow DR_div;

            DR_div = dshabitachtml.NewRow();
            DR_div["id_habi"] = 0;
            // Blank placeholder with id 0, added before the rooms.
            DR_div["nombre"] = "";
            dshabitachtml.Rows.Add(DR_div);

            foreach (DataRow dr in dshabitac.Rows)
            {
                DR_div = dshabitachtml.NewRow();
                DR_div["id_habi"] = dr["id_habi"];
                // The text joins the room number and the name, e.g. "101" and "Suite" give "101 -
                // Suite"; the output column is called nombre but carries both parts.
                DR_div["nombre"] = dr["habitacion"] + " - " + dr["nombre"]; ;
                dshabitachtml.Rows.Add(DR_div);
            }

            // Rendered through GenerarOptions as cbOHHabitacion.
            return HTMLSelect.GenerarOptions(dshabitachtml, 0, false, "cbOHHabitacion", sellink, Elegir, Ancho);
        }

        /// <summary>
		/// Propósito : Obtiene un select con las Adosadas
		/// Retorno : Objeto Web
		/// Parámetros : 
		///		1. int id_face Id Ficha Habitacion
        ///		2. string sellink
        ///		3. int Elegir
		/// </summary>
        public static string OHAdosadaCombo(int id_face, string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Rooms linked to id_face; the output key column is also id_face.
            DataTable dshabitac = Logica.GetOHAdosadaCombo(id_face, iden);
            DataTable dshabitachtml = new DataTable(); dshabitachtml.Columns.Add(new DataColumn("id_face")); dshabitachtml.Columns.Add(new DataColumn("habitacion"));  DataRow DR_div;
            DR_div = dshabitachtml.NewRow();
            DR_div["id_face"] = 0;
            // Blank placeholder with id 0.
            DR_div["habitacion"] = "";
            dshabitachtml.Rows.Add(DR_div);
            foreach (DataRow dr in dshabitac.Rows)
            {
                DR_div = dshabitachtml.NewRow();
                DR_div["id_face"] = dr["id_face"];
                DR_div["habitacion"] = dr["habitacion"];
                dshabitachtml.Rows.Add(DR_div);
            }
            // Emitted through Generar as cbOHAdosada.
            return HTMLSelect.Generar(dshabitachtml, 0, false, "cbOHAdosada", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Extensión de la función anterior
        /// </summary>
        public static string OHAdosadaComboOptions(int id_face, string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Same query and placeholder as OHAdosadaCombo; only the renderer differs.
            DataTable dshabitac = Logica.GetOHAdosadaCombo(id_face, iden);
            DataTable dshabitachtml = new DataTable(); dshabitachtml.Columns.Add(new DataColumn("id_face")); dshabitachtml.Columns.Add(new DataColumn("habitacion")); DataRow DR_div;
            DR_div = dshabitachtml.NewRow();
            DR_div["id_face"] = 0;
            DR_div["habitacion"] = "";
            dshabitachtml.Rows.Add(DR_div);
            foreach (DataRow dr in dshabitac.Rows)
            {
                DR_div = dshabitachtml.NewRow();
                DR_div["id_face"] = dr["id_face"];
                DR_div["habitacion"] = dr["habitacion"];
                dshabitachtml.Rows.Add(DR_div);
            }
            // GenerarOptions with the same control name as OHAdosadaCombo.
            return HTMLSelect.GenerarOptions(dshabitachtml, 0, false, "cbOHAdosada", sellink, Elegir, Ancho);
        }


        /// <summary>
		/// Propósito : Obtiene un select con los Usos de Habitación de la Habitación
		/// Retorno : Objeto Web
		/// Parámetros : 
		///		1. int id_face Id Ficha Habitacion
        ///		2. string sellink
        ///		3. int Elegir
		/// </summary>
        public static string OHUsosHabXHabCombo(int id_face, string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Room uses for one room, selected by id_face.
            DataTable dshabitac = Logica.GetOHUsosHabXHabCombo(id_face, iden);
            DataTable dshabitachtml = new DataTable(); dshabitachtml.Columns.Add(new DataColumn("id_uhab")); dshabitachtml.Columns.Add(new DataColumn("uso_hab")); DataRow DR_div;

            foreach (DataRow dr in dshabitac.Rows)
            {
                DR_div = dshabitachtml.NewRow();
                DR_div["id_uhab"] = dr["id_uhab"];
                // Code and description joined without trimming, so padding in uso_hab stays in the
                // label.
                DR_div["uso_hab"] = dr["uso_hab"] + " - " + dr["desc_uso_hab"]; 
                dshabitachtml.Rows.Add(DR_div);
            }

            // Rendered through GenerarOptions as cbOHUsosHabXHab.
            return HTMLSelect.GenerarOptions(dshabitachtml, 0, false, "cbOHUsosHabXHab", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito : Obtiene un select con los Origenes de la Habitación
        /// Retorno : Objeto Web
        /// Parámetros :
        ///		1. sellink
        ///		2. int Elegir
        /// </summary>
        public static string OHOrigenesFilCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Origins for the identity, with a blank entry first.
            DataTable dsorigenes = Logica.GetOHOrigenesFilCombo(iden);
            DataTable dsorigeneshtml = new DataTable(); dsorigeneshtml.Columns.Add(new DataColumn("id_dato")); dsorigeneshtml.Columns.Add(new DataColumn("descrip")); DataRow DR_div = dsorigeneshtml.NewRow();
            DR_div["id_dato"] = 0;
            // Empty placeholder text with id 0.
            DR_div["descrip"] = "";
            dsorigeneshtml.Rows.Add(DR_div);
            foreach (DataRow dr in dsorigenes.Rows)
            {
                DR_div = dsorigeneshtml.NewRow();
                DR_div["id_dato"] = dr["id_dato"];
                DR_div["descrip"] = dr["descrip"];
                dsorigeneshtml.Rows.Add(DR_div);
            }

            // Emitted as cbOrigenFilCK.
            return HTMLSelect.Generar(dsorigeneshtml, 0, false, "cbOrigenFilCK", sellink, Elegir, Ancho);
        }

        /// <summary>
		/// Propósito : Obtiene un select con las Adosadas de Habitación
		/// Retorno : Objeto Web
		/// Parámetros : 
		///		1. sellink
        ///		2. int Elegir
		/// </summary>
        public static string OHAdosadasFilCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Unlike OHAdosadaCombo, this list has no placeholder and is not filtered by a room.
            DataTable dshabit = Logica.GetOHAdosadasFilCombo(iden);
            DataTable dshabitachtml = new DataTable(); dshabitachtml.Columns.Add(new DataColumn("id_face")); dshabitachtml.Columns.Add(new DataColumn("habitacion")); DataRow DR_div;

            foreach (DataRow dr in dshabit.Rows)
            {
                DR_div = dshabitachtml.NewRow();
                DR_div["id_face"] = dr["id_face"];
                DR_div["habitacion"] = dr["habitacion"];
                dshabitachtml.Rows.Add(DR_div);
            }

            // Emitted as cbAdosadasFilCK.
            return HTMLSelect.Generar(dshabitachtml, 0, false, "cbAdosadasFilCK", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito : Obtiene un select con los Operadores de Contabilidad
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. sellink
        ///		2. int Elegir
        /// </summary>
        public static string OHOperadoresFilCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Operators from GetOHOperadoresFil, copied as id and name.
            DataTable dsopers = Logica.GetOHOperadoresFil(iden);
            DataTable dsoperhtml = new DataTable(); dsoperhtml.Columns.Add(new DataColumn("id_oper")); dsoperhtml.Columns.Add(new DataColumn("operador")); DataRow DR_div;

            foreach (DataRow dr in dsopers.Rows)
            {
                DR_div = dsoperhtml.NewRow();
                DR_div["id_oper"] = dr["id_oper"];
                DR_div["operador"] = dr["operador"];
                dsoperhtml.Rows.Add(DR_div);
            }

            // Emitted as cbOperadoresFilCK with no placeholder.
            return HTMLSelect.Generar(dsoperhtml, 0, false, "cbOperadoresFilCK", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito : Obtiene un select con las Habitaciones que tienen Separadas
        /// Retorno : Objeto Web
        /// Parámetros : sellink
        /// </summary>
        public static string OHHabiSeparadasCombo(string sellink,int Elegir, int Ancho, Identidad iden)
        {
            // Rooms from GetOHHabiSeparadasCombo, with a blank entry first.
            DataTable dshabitac = Logica.GetOHHabiSeparadasCombo(iden);
            DataTable dshabitachtml = new DataTable(); dshabitachtml.Columns.Add(new DataColumn("id_habi")); dshabitachtml.Columns.Add(new DataColumn("habitacion")); DataRow DR_div = dshabitachtml.NewRow();
            DR_div["id_habi"] = 0;
            // Empty text with id 0.
            DR_div["habitacion"] = "";
            dshabitachtml.Rows.Add(DR_div);
            foreach (DataRow dr in dshabitac.Rows)
            {
                DR_div = dshabitachtml.NewRow();
                DR_div["id_habi"] = dr["id_habi"];
                DR_div["habitacion"] = dr["habitacion"];
                dshabitachtml.Rows.Add(DR_div);
            }

            // Emitted as cbHabiSepaFilHab.
            return HTMLSelect.Generar(dshabitachtml, 0, false, "cbHabiSepaFilHab", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito : Obtiene un select con los Huéspedes de Rooming de las Habitaciones
        /// Retorno : Objeto Web
        /// </summary>
        public static string OHRoomingHuespedesComboOptions(Identidad iden)
        {
            // Guests from GetOHRoomingHuespedes; only the identity is needed.
            DataTable dshuesped = Logica.GetOHRoomingHuespedes(iden);
            DataTable dshuespedhtml = new DataTable(); dshuespedhtml.Columns.Add(new DataColumn("id_roon")); dshuespedhtml.Columns.Add(new DataColumn("huesped")); DataRow DR_div;
            DR_div = dshuespedhtml.NewRow();
            DR_div["id_roon"] = 0;
            // Blank placeholder with id 0.
            DR_div["huesped"] = "";
            dshuespedhtml.Rows.Add(DR_div);
            foreach (DataRow dr in dshuesped.Rows)
            {
                DR_div = dshuespedhtml.NewRow();
                DR_div["id_roon"] = dr["id_roon"];
                DR_div["huesped"] = dr["huesped"];
                dshuespedhtml.Rows.Add(DR_div);
            }

            // Rendered with an empty name and sellink, and zero for Elegir and width.
            return HTMLSelect.GenerarOptions(dshuespedhtml, 0, false, "", "", 0, 0);
        }

        /// <summary>
        /// Propósito : Obtiene un select con los Cardexs
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Elegir
        /// </summary>
        public static string CardexCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Cardex entries for the identity with a blank first entry; CardexEmpresasCombo and
            // CardexClientesCombo share this shape and differ only in query and control name.
            DataTable dscardex = Logica.GetCardexCombo(iden);
            DataTable dscardexhtml = new DataTable(); dscardexhtml.Columns.Add(new DataColumn("id_cardex")); dscardexhtml.Columns.Add(new DataColumn("clave_cardex")); DataRow DR_div = dscardexhtml.NewRow();
            DR_div["id_cardex"] = 0;
            DR_div["clave_cardex"] = "";
            dscardexhtml.Rows.Add(DR_div);
            foreach (DataRow dr in dscardex.Rows)
            {
                DR_div = dscardexhtml.NewRow();
                DR_div["id_cardex"] = dr["id_cardex"];
                // The key text is copied untrimmed.
                DR_div["clave_cardex"] = dr["clave_cardex"];
                dscardexhtml.Rows.Add(DR_div);
            }

            // Emitted as cbCardex.
            return HTMLSelect.Generar(dscardexhtml, 0, false, "cbCardex", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito :  Regresa un select con los Cardex de ENpresa
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Elegir
        /// </summary>
        public static string CardexEmpresasCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Company Cardex query, same two columns and blank placeholder as CardexCombo.
            DataTable dscardex = Logica.GetCardexEmpresasCombo(iden);
            DataTable dscardexhtml = new DataTable(); dscardexhtml.Columns.Add(new DataColumn("id_cardex")); dscardexhtml.Columns.Add(new DataColumn("clave_cardex")); DataRow DR_div = dscardexhtml.NewRow();
            DR_div["id_cardex"] = 0;
            DR_div["clave_cardex"] = "";
            dscardexhtml.Rows.Add(DR_div);
            foreach (DataRow dr in dscardex.Rows)
            {
                DR_div = dscardexhtml.NewRow();
                DR_div["id_cardex"] = dr["id_cardex"];
                DR_div["clave_cardex"] = dr["clave_cardex"];
                dscardexhtml.Rows.Add(DR_div);
            }

            // Emitted as cbCardexEmp.
            return HTMLSelect.Generar(dscardexhtml, 0, false, "cbCardexEmp", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito :  Regresa un select con los Cardex de Clientes
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Elegir
        /// </summary>
        public static string CardexClientesCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Client Cardex query, shaped like CardexCombo.
            DataTable dscardex = Logica.GetCardexClientesCombo(iden);
            DataTable dscardexhtml = new DataTable(); dscardexhtml.Columns.Add(new DataColumn("id_cardex")); dscardexhtml.Columns.Add(new DataColumn("clave_cardex")); DataRow DR_div = dscardexhtml.NewRow();
            DR_div["id_cardex"] = 0;
            DR_div["clave_cardex"] = "";
            dscardexhtml.Rows.Add(DR_div);
            foreach (DataRow dr in dscardex.Rows)
            {
                DR_div = dscardexhtml.NewRow();
                DR_div["id_cardex"] = dr["id_cardex"];
                DR_div["clave_cardex"] = dr["clave_cardex"];
                dscardexhtml.Rows.Add(DR_div);
            }

            // Emitted as cbCardexClie.
            return HTMLSelect.Generar(dscardexhtml, 0, false, "cbCardexClie", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Retorna un Select Options de Habitaciones para uso del Folio Externo (ocupación Habitación).
        /// Retorno : Objeto Web
        /// </summary>
        public static string OFHabitacionesFoliosExtCombo(string sellink, int Elegir, int Ancho, DataTable datos)
        {
            // Builds from a caller-supplied table rather than a query, with a blank placeholder
            // first.
            DataTable dshabit = new DataTable(); dshabit.Columns.Add(new DataColumn("id_face")); dshabit.Columns.Add(new DataColumn("nombre")); DataRow DR_div = dshabit.NewRow();
            DR_div["id_face"] = 0;
            DR_div["nombre"] = "";
            dshabit.Rows.Add(DR_div);

            // datos must not be null and must hold id_face and nombre; otherwise the loop throws.
            foreach (DataRow dr in datos.Rows)
            {
                DR_div = dshabit.NewRow();
                DR_div["id_face"] = dr["id_face"];
                DR_div["nombre"] = dr["nombre"];
                dshabit.Rows.Add(DR_div);
            }

            // Emitted through Generar as cbOFHabiFolioExt.
            return HTMLSelect.Generar(dshabit, 0, false, "cbOFHabiFolioExt", sellink, Elegir, Ancho);
        }

        // Datos desde BD
        public static string OFHabitacionesFoliosExtComboOptions(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Same output as OFHabitacionesFoliosExtCombo, but the rows come from
            // GetOFHabitacionesFoliosExtCombo.
            DataTable dshabit = Logica.GetOFHabitacionesFoliosExtCombo(iden);
            DataTable dshabit_HTML = new DataTable(); dshabit_HTML.Columns.Add(new DataColumn("id_face")); dshabit_HTML.Columns.Add(new DataColumn("nombre")); DataRow DR_div = dshabit_HTML.NewRow();
            DR_div["id_face"] = 0;
            DR_div["nombre"] = "";
            // Blank placeholder row, as in the caller-fed variant.
            dshabit_HTML.Rows.Add(DR_div);

            foreach (DataRow dr in dshabit.Rows)
            {
                DR_div = dshabit_HTML.NewRow();
                DR_div["id_face"] = dr["id_face"];
                DR_div["nombre"] = dr["nombre"];
                dshabit_HTML.Rows.Add(DR_div);
            }

            // Rendered through GenerarOptions under the same control name.
            return HTMLSelect.GenerarOptions(dshabit_HTML, 0, false, "cbOFHabiFolioExt", sellink, Elegir, Ancho);
        }

        // Operador Plugins
        /// <summary>
        /// Retorna un Select con los operadores de Internet
        /// </summary>
        public static string OperadoresCombo(string sellink, int Elegir,int Ancho, Identidad iden)
        {
            // Operators for the identity, with a leading [LblGENAll] entry.
            DataTable dsoper = Logica.GetOperadoresCombo(iden);
            DataTable dsoperadores = new DataTable(); dsoperadores.Columns.Add(new DataColumn("id_oper")); dsoperadores.Columns.Add(new DataColumn("nombre")); DataRow DR_Operador = dsoperadores.NewRow();
            DR_Operador["id_oper"] = 0;
            // Bracketed literal text on the id 0 row.
            DR_Operador["nombre"] = "[LblGENAll]";
            dsoperadores.Rows.Add(DR_Operador);

            foreach (DataRow dr in dsoper.Rows)
            {
                DR_Operador = dsoperadores.NewRow();
                DR_Operador["id_oper"] = dr["id_oper"];
                // Joins name and description, e.g. "web" and "Portal" give "web - Portal"; a
                // DBNull description leaves "web - ".
                DR_Operador["nombre"] = dr["nombre"] + " - " + dr["descripcion"];
                dsoperadores.Rows.Add(DR_Operador);
            }

            // Emitted as cbOperador, shared with OperadoresComboAll.
            return HTMLSelect.Generar(dsoperadores, 0, false, "cbOperador", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// All-variant query; its placeholder text is empty instead of [LblGENAll].
        /// </summary>
        public static string OperadoresComboAll(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dsoper = Logica.GetOperadoresComboAll(iden);
            DataTable dsoperadores = new DataTable(); dsoperadores.Columns.Add(new DataColumn("id_oper")); dsoperadores.Columns.Add(new DataColumn("nombre")); DataRow DR_Operador = dsoperadores.NewRow();
            DR_Operador["id_oper"] = 0;
            // Empty text with id 0.
            DR_Operador["nombre"] = "";
            dsoperadores.Rows.Add(DR_Operador);

            foreach (DataRow dr in dsoper.Rows)
            {
                DR_Operador = dsoperadores.NewRow();
                DR_Operador["id_oper"] = dr["id_oper"];
                DR_Operador["nombre"] = dr["nombre"] + " - " + dr["descripcion"];
                dsoperadores.Rows.Add(DR_Operador);
            }

            // Same control name as OperadoresCombo.
            return HTMLSelect.Generar(dsoperadores, 0, false, "cbOperador", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Retorna un Select con los operdores activos del front
        /// Id de Operador de Interface
        /// </summary>
        public static string UsuariosFront(string sellink, int Elegir, string Identificador, Identidad iden)
        {
            DataTable dsoper = Logica.GetUsuariosFront(iden);
            DataTable dsoperadores = new DataTable(); dsoperadores.Columns.Add(new DataColumn("id_oper")); dsoperadores.Columns.Add(new DataColumn("nombre")); DataRow DR_Operador = dsoperadores.NewRow();
            DR_Operador["id_oper"] = 0;
            // Literal bracketed text on the id 0 row.
            DR_Operador["nombre"] = "[Todos]";
            dsoperadores.Rows.Add(DR_Operador);

            foreach (DataRow dr in dsoper.Rows)
            {
                DR_Operador = dsoperadores.NewRow();
                DR_Operador["id_oper"] = dr["id_oper"];
                DR_Operador["nombre"] = dr["nombre"];
                dsoperadores.Rows.Add(DR_Operador);
            }

            // The control name is "cbUsuario" plus Identificador, e.g. "2" gives "cbUsuario2",
            // which lets several user lists coexist; width is fixed at 180.
            return HTMLSelect.Generar(dsoperadores, 0, false, "cbUsuario"+ Identificador, sellink, Elegir, 180);
        }


        #region HABITACIONES
        /// <summary>
		/// Propósito : Obtiene un select con las Habitaciones
		/// Retorno : <select> Objeto Web
		/// Parámetros : 
		///		1. string sellink
		///		2. int Elegir
		///		3. int Ancho
		/// </summary>
		public static string HabitacionesCombo(string sellink, int Elegir, int Ancho, Identidad iden)
		{
			// Rooms for the identity with a [LblGENAll] entry first.
			DataTable dshabitac = Logica.GetHabitacionesCombo(iden);
            DataTable dshabitachtml = new System.Data.DataTable(); dshabitachtml.Columns.Add(new DataColumn("id_habi")); dshabitachtml.Columns.Add(new DataColumn("habitacion")); DataRow DR_div = dshabitachtml.NewRow();
			DR_div["id_habi"] = 0;
			// Bracketed placeholder text with id 0.
			DR_div["habitacion"] = "[LblGENAll]";
			dshabitachtml.Rows.Add(DR_div);
			foreach(DataRow dr in dshabitac.Rows)
			{
				DR_div = dshabitachtml.NewRow();
				DR_div["id_habi"] = dr["id_habi"];
				DR_div["habitacion"] = dr["habitacion"];
				dshabitachtml.Rows.Add(DR_div);
			}
			
			// Emitted as cbHabitacion, shared with HabitacionesComboAll.
			return HTMLSelect.Generar(dshabitachtml, 0, false, "cbHabitacion", sellink, Elegir, Ancho);
		}

        /// <summary>
        /// Same query as HabitacionesCombo, returned for a grid without the placeholder; the row
        /// made on the next line is replaced in the loop and never added.
        /// </summary>
        public static DataTable HabitacionesComboJQ(Identidad iden)
        {
            DataTable dshabitac = Logica.GetHabitacionesCombo(iden);
            DataTable dshabitachtml = new DataTable(); dshabitachtml.Columns.Add(new DataColumn("id_habi")); dshabitachtml.Columns.Add(new DataColumn("habitacion")); DataRow DR_div = dshabitachtml.NewRow();

            foreach (DataRow dr in dshabitac.Rows)
            {
                DR_div = dshabitachtml.NewRow();
                DR_div["id_habi"] = dr["id_habi"];
                DR_div["habitacion"] = dr["habitacion"];
                dshabitachtml.Rows.Add(DR_div);
            }

            // Two columns: id_habi and habitacion.
            return dshabitachtml;
        }

		/// <summary>
		/// Propósito : Obtiene un select con las Habitaciones
		/// Retorno : <select> Objeto Web
		/// Parámetros : 
		///		1. string sellink
		///		2. int Elegir
		///		3. int Ancho
		/// </summary>
		public static string HabitacionesComboReverse(string sellink, int Elegir, int Ancho, Identidad iden)
		{
			// Reverse room query with the same [LblGENAll] placeholder.
			DataTable dshabitac = Logica.GetHabitacionesComboReverse(iden);
            DataTable dshabitachtml = new System.Data.DataTable(); dshabitachtml.Columns.Add(new DataColumn("id_habi")); dshabitachtml.Columns.Add(new DataColumn("habitacion")); DataRow DR_div = dshabitachtml.NewRow();
			DR_div["id_habi"] = 0;
			DR_div["habitacion"] = "[LblGENAll]";
			dshabitachtml.Rows.Add(DR_div);
			foreach(DataRow dr in dshabitac.Rows)
			{
				DR_div = dshabitachtml.NewRow();
				DR_div["id_habi"] = dr["id_habi"];
				DR_div["habitacion"] = dr["habitacion"];
				dshabitachtml.Rows.Add(DR_div);
			}
			
			// Emitted as cbHabitacionRev, which keeps it apart from cbHabitacion.
			return HTMLSelect.Generar(dshabitachtml, 0, false, "cbHabitacionRev", sellink, Elegir, Ancho);
		}

        /// <summary>
        /// Propósito : Obtiene un select con las Habitaciones
        /// Retorno : <select> Objeto Web
        /// Parámetros : 
        ///		1. string sellink
        ///		2. int Elegir
        ///		3. int Ancho
        /// </summary>
        public static string HabitacionesComboAll(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // All-variant room query with the [LblGENAll] placeholder kept.
            DataTable dshabitac = Logica.GetHabitacionesComboAll(iden);
            DataTable dshabitachtml = new System.Data.DataTable(); dshabitachtml.Columns.Add(new DataColumn("id_habi")); dshabitachtml.Columns.Add(new DataColumn("habitacion")); DataRow DR_div = dshabitachtml.NewRow();
            DR_div["id_habi"] = 0;
            DR_div["habitacion"] = "[LblGENAll]";
            dshabitachtml.Rows.Add(DR_div);
            foreach (DataRow dr in dshabitac.Rows)
            {
                DR_div = dshabitachtml.NewRow();
                DR_div["id_habi"] = dr["id_habi"];
                DR_div["habitacion"] = dr["habitacion"];
                dshabitachtml.Rows.Add(DR_div);
            }

            // Same control name as HabitacionesCombo.
            return HTMLSelect.Generar(dshabitachtml, 0, false, "cbHabitacion", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito : Obtiene un select con las Habitaciones
        /// Retorno : <select> Objeto Web
        /// Parámetros : 
        ///		1. string sellink
        ///		2. int Elegir
        ///		3. int Ancho
        /// </summary>
        public static string HabitacionesComboReverseAll(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Reverse All query with the same placeholder.
            DataTable dshabitac = Logica.GetHabitacionesComboReverseAll(iden);
            DataTable dshabitachtml = new System.Data.DataTable(); dshabitachtml.Columns.Add(new DataColumn("id_habi")); dshabitachtml.Columns.Add(new DataColumn("habitacion")); DataRow DR_div = dshabitachtml.NewRow();
            DR_div["id_habi"] = 0;
            DR_div["habitacion"] = "[LblGENAll]";
            dshabitachtml.Rows.Add(DR_div);
            foreach (DataRow dr in dshabitac.Rows)
            {
                DR_div = dshabitachtml.NewRow();
                DR_div["id_habi"] = dr["id_habi"];
                DR_div["habitacion"] = dr["habitacion"];
                dshabitachtml.Rows.Add(DR_div);
            }

            // Emitted as cbHabitacionRev.
            return HTMLSelect.Generar(dshabitachtml, 0, false, "cbHabitacionRev", sellink, Elegir, Ancho);
        }
        #endregion
        #region FOLIOS EXTERNOS
        /// <summary>
		/// Propósito : Obtiene un select con las Tipos de Folios Externos
		/// Retorno : Objeto Web
		/// Parámetros : 
		///		1. int elegir
		/// </summary>
        public static string TipoFoliosExternosCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Folio types for the identity, with code and description joined.
            DataTable dsfol = Logica.GetTipoFoliosCombo(iden);
            DataTable dsfolhtml = new DataTable(); dsfolhtml.Columns.Add(new DataColumn("id_tipo")); dsfolhtml.Columns.Add(new DataColumn("cod_tipo")); DataRow DR_div;

            foreach (DataRow dr in dsfol.Rows)
            {
                DR_div = dsfolhtml.NewRow();
                DR_div["id_tipo"] = dr["id_tipo"];
                // No trimming: "TC" and "Tarjeta" give "TC - Tarjeta".
                DR_div["cod_tipo"] = dr["cod_tipo"] + " - " + dr["desc_tipo"];
                dsfolhtml.Rows.Add(DR_div);
            }

            // Emitted as cbTipoFolioExt with no placeholder.
            return HTMLSelect.Generar(dsfolhtml, 0, false, "cbTipoFolioExt", sellink, Elegir, Ancho);
        }
        #endregion
        /// <summary>
        /// Retorna un Select con los Enlaces de Prepagos
        /// </summary>
        public static string EnlacesPrepagosCombo(int id_mone, string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Links filtered by id_mone; only the code is shown as text.
            DataTable dsenlaces = Logica.GetEnlacesPrepagosCombo(id_mone, iden);
            DataTable dsenlaceshtml = new DataTable(); dsenlaceshtml.Columns.Add(new DataColumn("id_endg")); dsenlaceshtml.Columns.Add(new DataColumn("cod_endg")); DataRow DR_div;

            foreach (DataRow dr in dsenlaces.Rows)
            {
                DR_div = dsenlaceshtml.NewRow();
                DR_div["id_endg"] = dr["id_endg"];
                DR_div["cod_endg"] = dr["cod_endg"];
                dsenlaceshtml.Rows.Add(DR_div);
            }

            // Emitted as cbEnlacePrep, shared by all three link variants.
            return HTMLSelect.Generar(dsenlaceshtml, 0, false, "cbEnlacePrep", sellink, Elegir, Ancho);
        }
        /// <summary>
        /// The All variant takes no id_mone, so it lists links across currencies, and it adds a
        /// blank entry first.
        /// </summary>
        public static string EnlacesPrepagosComboAll(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dsenlaces = Logica.GetEnlacesPrepagosComboAll(iden);
            DataTable dsenlaceshtml = new DataTable(); dsenlaceshtml.Columns.Add(new DataColumn("id_endg")); dsenlaceshtml.Columns.Add(new DataColumn("cod_endg")); DataRow DR_div = dsenlaceshtml.NewRow();
            DR_div["id_endg"] = 0;
            // Empty text with id 0.
            DR_div["cod_endg"] = "";
            dsenlaceshtml.Rows.Add(DR_div);
            foreach (DataRow dr in dsenlaces.Rows)
            {
                DR_div = dsenlaceshtml.NewRow();
                DR_div["id_endg"] = dr["id_endg"];
                DR_div["cod_endg"] = dr["cod_endg"];
                dsenlaceshtml.Rows.Add(DR_div);
            }

            return HTMLSelect.Generar(dsenlaceshtml, 0, false, "cbEnlacePrep", sellink, Elegir, Ancho);
        }

        //Igual que el anterior pero versión de Select Options 
        public static string EnlacesPrepagosComboOptions(int id_mone, string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Same currency-filtered rows as EnlacesPrepagosCombo, rendered through
            // GenerarOptions.
            DataTable dsenlaces = Logica.GetEnlacesPrepagosCombo(id_mone, iden);
            DataTable dsenlaceshtml = new DataTable(); dsenlaceshtml.Columns.Add(new DataColumn("id_endg")); dsenlaceshtml.Columns.Add(new DataColumn("cod_endg")); DataRow DR_div;

            foreach (DataRow dr in dsenlaces.Rows)
            {
                DR_div = dsenlaceshtml.NewRow();
                DR_div["id_endg"] = dr["id_endg"];
                DR_div["cod_endg"] = dr["cod_endg"];
                dsenlaceshtml.Rows.Add(DR_div);
            }
            // Same control name, cbEnlacePrep.
            return HTMLSelect.GenerarOptions(dsenlaceshtml, 0, false, "cbEnlacePrep", sellink, Elegir, Ancho);
        }


        #region EMPRESAS
        /// <summary>
        /// Propósito : Obtiene un select con las Empresas Terceros
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Elegir
        /// </summary>
        public static string EmpresasCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Companies for the identity; the output columns are id_agen and agencia.
            DataTable dsempr = Logica.GetEmpresasCombo(iden);
            DataTable dsemprhtml = new DataTable(); dsemprhtml.Columns.Add(new DataColumn("id_agen")); dsemprhtml.Columns.Add(new DataColumn("agencia")); DataRow DR_div = dsemprhtml.NewRow();

            foreach (DataRow dr in dsempr.Rows)
            {
                DR_div = dsemprhtml.NewRow();
                DR_div["id_agen"] = dr["id_agen"];
                DR_div["agencia"] = dr["agencia"];
                dsemprhtml.Rows.Add(DR_div);
            }

            // Emitted as cbEmpresa with no placeholder.
            return HTMLSelect.Generar(dsemprhtml, 0, false, "cbEmpresa", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// All-variant query with a blank entry first.
        /// </summary>
        public static string EmpresasComboAll(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dsempr = Logica.GetEmpresasComboAll(iden);
            DataTable dsemprhtml = new DataTable(); dsemprhtml.Columns.Add(new DataColumn("id_agen")); dsemprhtml.Columns.Add(new DataColumn("agencia")); DataRow DR_div = dsemprhtml.NewRow();
            DR_div["id_agen"] = 0;
            DR_div["agencia"] = "";
            dsemprhtml.Rows.Add(DR_div);
            foreach (DataRow dr in dsempr.Rows)
            {
                DR_div = dsemprhtml.NewRow();
                DR_div["id_agen"] = dr["id_agen"];
                DR_div["agencia"] = dr["agencia"];
                dsemprhtml.Rows.Add(DR_div);
            }

            // Same control name as EmpresasCombo.
            return HTMLSelect.Generar(dsemprhtml, 0, false, "cbEmpresa", sellink, Elegir, Ancho);
        }
        #endregion
        /// <summary>
        /// Propósito : Obtiene un select con los Mercados
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Elegir
        /// </summary>
        public static string MercadosCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Markets for the identity, copied as id and description.
            DataTable dsmerc = Logica.GetMercadosCombo(iden);
            DataTable dsmerchtml = new DataTable(); dsmerchtml.Columns.Add(new DataColumn("id_merc")); dsmerchtml.Columns.Add(new DataColumn("desc_merc")); DataRow DR_div = dsmerchtml.NewRow();

            foreach (DataRow dr in dsmerc.Rows)
            {
                DR_div = dsmerchtml.NewRow();
                DR_div["id_merc"] = dr["id_merc"];
                DR_div["desc_merc"] = dr["desc_merc"];
                dsmerchtml.Rows.Add(DR_div);
            }

            // Emitted as cbMercado with no placeholder.
            return HTMLSelect.Generar(dsmerchtml, 0, false, "cbMercado", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// All-variant market query with a blank entry first.
        /// </summary>
        public static string MercadosComboAll(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dsmerc = Logica.GetMercadosComboAll(iden);
            DataTable dsmerchtml = new DataTable(); dsmerchtml.Columns.Add(new DataColumn("id_merc")); dsmerchtml.Columns.Add(new DataColumn("desc_merc")); DataRow DR_div = dsmerchtml.NewRow();
            DR_div["id_merc"] = 0;
            DR_div["desc_merc"] = "";
            dsmerchtml.Rows.Add(DR_div);
            foreach (DataRow dr in dsmerc.Rows)
            {
                DR_div = dsmerchtml.NewRow();
                DR_div["id_merc"] = dr["id_merc"];
                DR_div["desc_merc"] = dr["desc_merc"];
                dsmerchtml.Rows.Add(DR_div);
            }

            // Same control name as MercadosCombo.
            return HTMLSelect.Generar(dsmerchtml, 0, false, "cbMercado", sellink, Elegir, Ancho);
        }

        /// <summary>
		/// Propósito : Obtiene un select con los Conceptos de Productos
		/// Retorno : Objeto Web
		/// Parámetros : 
		///		1. int Último concepto de producto elegido por el usuario
		/// </summary>
        public static string ConcProdCombo(string sellink, int Elegir, Identidad iden)
        {
            // Product concepts with a hyphen placeholder; width is fixed at 180.
            DataTable dscpr = Logica.GetConcProdCombo(iden);
            DataTable dscprhtml = new DataTable(); dscprhtml.Columns.Add(new DataColumn("id_con1")); dscprhtml.Columns.Add(new DataColumn("desc_con1")); DataRow DR_cpr = dscprhtml.NewRow(); ;
            DR_cpr["id_con1"] = 0;
            DR_cpr["desc_con1"] = "-";
            dscprhtml.Rows.Add(DR_cpr);

            foreach (DataRow dr in dscpr.Rows)
            {
                DR_cpr = dscprhtml.NewRow();
                DR_cpr["id_con1"] = dr["id_con1"];
                // Only the description is shown, without the code.
                DR_cpr["desc_con1"] = dr["desc_con1"];
                dscprhtml.Rows.Add(DR_cpr);
            }

            // Emitted as cbConcProd.
            return HTMLSelect.Generar(dscprhtml, 0, false, "cbConcProd", sellink, Elegir, 180);
        }

        /// <summary>
        /// Reverse query; unlike ConcProdCombo, it prefixes the code to the description.
        /// </summary>
        public static string ConcProdComboReverse(string sellink, int Elegir, Identidad iden)
        {
            DataTable dscpr = Logica.GetConcProdComboReverse(iden);
            DataTable dscprhtml = new DataTable(); dscprhtml.Columns.Add(new DataColumn("id_con1")); dscprhtml.Columns.Add(new DataColumn("desc_con1")); DataRow DR_cpr = dscprhtml.NewRow(); ;
            DR_cpr["id_con1"] = 0;
            DR_cpr["desc_con1"] = "-";
            dscprhtml.Rows.Add(DR_cpr);

            foreach (DataRow dr in dscpr.Rows)
            {
                DR_cpr = dscprhtml.NewRow();
                DR_cpr["id_con1"] = dr["id_con1"];
                // Untrimmed join, e.g. "BAR" and "Bebidas" give "BAR - Bebidas".
                DR_cpr["desc_con1"] = dr["cod_con1"] + " - " + dr["desc_con1"]; 
                dscprhtml.Rows.Add(DR_cpr);
            }

            // Emitted as cbConcProdRev at width 180.
            return HTMLSelect.Generar(dscprhtml, 0, false, "cbConcProdRev", sellink, Elegir, 180);
        }


        #region FOLIOS EXTERNOS
        /// <summary>
		/// Propósito : Obtiene un select con las Tipos de Folios Externos
		/// Retorno : Objeto Web
		/// Parámetros : 
		///		1. int elegir
		/// </summary>
        public static string FoliosExternosCombo(string sellink, int Elegir, Identidad iden)
        {
            // External folios with a hyphen placeholder and a card-number label.
            DataTable dsfol = Logica.GetFoliosExternosCombo(iden);
            DataTable dsfolhtml = new DataTable(); dsfolhtml.Columns.Add(new DataColumn("id_tarj")); dsfolhtml.Columns.Add(new DataColumn("num_tarj")); DataRow DR_div = dsfolhtml.NewRow(); ;
            DR_div["id_tarj"] = 0;
            DR_div["num_tarj"] = "-";
            dsfolhtml.Rows.Add(DR_div);
            foreach (DataRow dr in dsfol.Rows)
            {
                DR_div = dsfolhtml.NewRow();
                DR_div["id_tarj"] = dr["id_tarj"];
                // Joins card number and holder name, e.g. "1234" and "Ana" give "1234 - Ana"; a
                // DBNull holder leaves "1234 - ".
                DR_div["num_tarj"] = dr["num_tarj"] + " - " + dr["nombre_titular"];
                dsfolhtml.Rows.Add(DR_div);
            }

            // Emitted as cbFolioExt at fixed width 180.
            return HTMLSelect.Generar(dsfolhtml, 0, false, "cbFolioExt", sellink, Elegir, 180);
        }

        /// <summary>
        /// Reverse query, same shaping as FoliosExternosCombo.
        /// </summary>
        public static string FoliosExternosComboReverse(string sellink, int Elegir, Identidad iden)
        {
            DataTable dsfol = Logica.GetFoliosExternosComboReverse(iden);
            DataTable dsfolhtml = new DataTable(); dsfolhtml.Columns.Add(new DataColumn("id_tarj")); dsfolhtml.Columns.Add(new DataColumn("num_tarj")); DataRow DR_div = dsfolhtml.NewRow(); ;
            DR_div["id_tarj"] = 0;
            DR_div["num_tarj"] = "-";
            dsfolhtml.Rows.Add(DR_div);
            foreach (DataRow dr in dsfol.Rows)
            {
                DR_div = dsfolhtml.NewRow();
                DR_div["id_tarj"] = dr["id_tarj"];
                DR_div["num_tarj"] = dr["num_tarj"] + " - " + dr["nombre_titular"];
                dsfolhtml.Rows.Add(DR_div);
            }

            // Emitted as cbFolioExtRev.
            return HTMLSelect.Generar(dsfolhtml, 0, false, "cbFolioExtRev", sellink, Elegir, 180);
        }

        /// <summary>
        /// Propósito : Obtiene un select con las Tipos de Folios Externos pero sin los folios de CC
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int elegir
        /// </summary>
        public static string FoliosExternosNoCCCombo(string sellink, int Elegir, Identidad iden)
        {
            // Same as FoliosExternosCombo but fed by the NoCC query.
            DataTable dsfol = Logica.GetFoliosExternosNoCCCombo(iden);
            DataTable dsfolhtml = new DataTable(); dsfolhtml.Columns.Add(new DataColumn("id_tarj")); dsfolhtml.Columns.Add(new DataColumn("num_tarj")); DataRow DR_div = dsfolhtml.NewRow(); ;
            DR_div["id_tarj"] = 0;
            DR_div["num_tarj"] = "-";
            dsfolhtml.Rows.Add(DR_div);
            foreach (DataRow dr in dsfol.Rows)
            {
                DR_div = dsfolhtml.NewRow();
                DR_div["id_tarj"] = dr["id_tarj"];
                DR_div["num_tarj"] = dr["num_tarj"] + " - " + dr["nombre_titular"];
                dsfolhtml.Rows.Add(DR_div);
            }

            // Emitted as cbFolioExt, the same name as the unfiltered list.
            return HTMLSelect.Generar(dsfolhtml, 0, false, "cbFolioExt", sellink, Elegir, 180);
        }

        /// <summary>
        /// Reverse NoCC query.
        /// </summary>
        public static string FoliosExternosNoCCComboReverse(string sellink, int Elegir, Identidad iden)
        {
            DataTable dsfol = Logica.GetFoliosExternosNoCCComboReverse(iden);
            DataTable dsfolhtml = new DataTable(); dsfolhtml.Columns.Add(new DataColumn("id_tarj")); dsfolhtml.Columns.Add(new DataColumn("num_tarj")); DataRow DR_div = dsfolhtml.NewRow(); ;
            DR_div["id_tarj"] = 0;
            DR_div["num_tarj"] = "-";
            dsfolhtml.Rows.Add(DR_div);
            foreach (DataRow dr in dsfol.Rows)
            {
                DR_div = dsfolhtml.NewRow();
                DR_div["id_tarj"] = dr["id_tarj"];
                DR_div["num_tarj"] = dr["num_tarj"] + " - " + dr["nombre_titular"];
                dsfolhtml.Rows.Add(DR_div);
            }

            // Emitted as cbFolioExtRev at width 180.
            return HTMLSelect.Generar(dsfolhtml, 0, false, "cbFolioExtRev", sellink, Elegir, 180);
        }


        /// <summary>
        /// Propósito : Obtiene un select con las Tipos de Folios Externos
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int elegir
        /// </summary>
        public static string FoliosExternosComboAll(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // All variant that, unlike the others in this group, takes a width parameter.
            DataTable dsfol = Logica.GetFoliosExternosComboAll(iden);
            DataTable dsfolhtml = new DataTable(); dsfolhtml.Columns.Add(new DataColumn("id_tarj")); dsfolhtml.Columns.Add(new DataColumn("num_tarj")); DataRow DR_div = dsfolhtml.NewRow();
            DR_div["id_tarj"] = 0;
            DR_div["num_tarj"] ="-";
            dsfolhtml.Rows.Add(DR_div);
            foreach (DataRow dr in dsfol.Rows)
            {
                DR_div = dsfolhtml.NewRow();
                DR_div["id_tarj"] = dr["id_tarj"];
                DR_div["num_tarj"] = dr["num_tarj"] + " - " + dr["nombre_titular"];
                dsfolhtml.Rows.Add(DR_div);
            }

            // Uses the caller's Ancho rather than 180.
            return HTMLSelect.Generar(dsfolhtml, 0, false, "cbFolioExt", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Reverse All query, also with a caller-chosen width.
        /// </summary>
        public static string FoliosExternosComboReverseAll(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dsfol = Logica.GetFoliosExternosComboReverseAll(iden);
            DataTable dsfolhtml = new DataTable(); dsfolhtml.Columns.Add(new DataColumn("id_tarj")); dsfolhtml.Columns.Add(new DataColumn("num_tarj")); DataRow DR_div = dsfolhtml.NewRow();
            DR_div["id_tarj"] = 0;
            DR_div["num_tarj"] = "-";
            dsfolhtml.Rows.Add(DR_div);
            foreach (DataRow dr in dsfol.Rows)
            {
                DR_div = dsfolhtml.NewRow();
                DR_div["id_tarj"] = dr["id_tarj"];
                DR_div["num_tarj"] = dr["num_tarj"] + " - " + dr["nombre_titular"];
                dsfolhtml.Rows.Add(DR_div);
            }

            // Emitted as cbFolioExtRev using Ancho.
            return HTMLSelect.Generar(dsfolhtml, 0, false, "cbFolioExtRev", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito : Obtiene un select con las Tipos de Folios Externos pero sin los folios de CC
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int elegir
        /// </summary>
        public static string FoliosExternosNoCCComboAll(string sellink, int Elegir, Identidad iden)
        {
            // NoCC All query; width stays fixed at 180 here.
            DataTable dsfol = Logica.GetFoliosExternosNoCCComboAll(iden);
            DataTable dsfolhtml = new DataTable(); dsfolhtml.Columns.Add(new DataColumn("id_tarj")); dsfolhtml.Columns.Add(new DataColumn("num_tarj")); DataRow DR_div = dsfolhtml.NewRow();
            DR_div["id_tarj"] = 0;
            DR_div["num_tarj"] = "-";
            dsfolhtml.Rows.Add(DR_div);
            foreach (DataRow dr in dsfol.Rows)
            {
                DR_div = dsfolhtml.NewRow();
                DR_div["id_tarj"] = dr["id_tarj"];
                DR_div["num_tarj"] = dr["num_tarj"] + " - " + dr["nombre_titular"];
                dsfolhtml.Rows.Add(DR_div);
            }

            // Emitted as cbFolioExt.
            return HTMLSelect.Generar(dsfolhtml, 0, false, "cbFolioExt", sellink, Elegir, 180);
        }

        /// <summary>
        /// Reverse NoCC All query.
        /// </summary>
        public static string FoliosExternosNoCCComboReverseAll(string sellink, int Elegir, Identidad iden)
        {
            DataTable dsfol = Logica.GetFoliosExternosNoCCComboReverseAll(iden);
            DataTable dsfolhtml = new DataTable(); dsfolhtml.Columns.Add(new DataColumn("id_tarj")); dsfolhtml.Columns.Add(new DataColumn("num_tarj")); DataRow DR_div = dsfolhtml.NewRow();
            DR_div["id_tarj"] = 0;
            DR_div["num_tarj"] = "-";
            dsfolhtml.Rows.Add(DR_div);
            foreach (DataRow dr in dsfol.Rows)
            {
                DR_div = dsfolhtml.NewRow();
                DR_div["id_tarj"] = dr["id_tarj"];
                DR_div["num_tarj"] = dr["num_tarj"] + " - " + dr["nombre_titular"];
                dsfolhtml.Rows.Add(DR_div);
            }

            // Emitted as cbFolioExtRev at width 180.
            return HTMLSelect.Generar(dsfolhtml, 0, false, "cbFolioExtRev", sellink, Elegir, 180);
        }
        #endregion
        /// <summary>
        /// Propósito : Obtiene un select con los Pisos
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int Último piso elegido por el usuario
        /// </summary>
        public static string PisosCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Floors are taken from the grupo column of GetPisosCombo; the value and the text are
            // the same trimmed string.
            DataTable dspisos = Logica.GetPisosCombo(iden);
            DataTable dspisoshtml = new DataTable(); dspisoshtml.Columns.Add(new DataColumn("id_piso")); dspisoshtml.Columns.Add(new DataColumn("piso")); DataRow DR_piso = dspisoshtml.NewRow();
            // This placeholder id is an empty string, not 0, so the first entry carries an empty
            // value.
            DR_piso["id_piso"] = "";
			DR_piso["piso"] = "";
			dspisoshtml.Rows.Add(DR_piso);
			foreach(DataRow dr in dspisos.Rows)
			{
				// Rows whose grupo is empty or only whitespace are skipped. Repeated grupo values
				// are not merged, so they produce repeated entries.
				if(dr["grupo"].ToString().Trim().Length>0)
				{
					DR_piso = dspisoshtml.NewRow();
					// Trimmed on both sides, e.g. " 2 " becomes "2" for both id and text.
					DR_piso["id_piso"] = dr["grupo"].ToString().Trim();
					DR_piso["piso"] = dr["grupo"].ToString().Trim();
					dspisoshtml.Rows.Add(DR_piso);
				}
			}

            // Emitted as cbPiso.
            return HTMLSelect.Generar(dspisoshtml, 0, false, "cbPiso", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Differs from PisosCombo in two ways: the placeholder text is LblGENNone, and blank grupo
        /// values are not skipped, so they appear as empty entries.
        /// </summary>
        public static string PisosComboNinguno(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable dspisos = Logica.GetPisosCombo(iden);
            DataTable dspisoshtml = new DataTable(); dspisoshtml.Columns.Add(new DataColumn("id_piso")); dspisoshtml.Columns.Add(new DataColumn("piso")); DataRow DR_piso = dspisoshtml.NewRow();
            DR_piso["id_piso"] = "";
            DR_piso["piso"] = "LblGENNone";
            dspisoshtml.Rows.Add(DR_piso);

            foreach (DataRow dr in dspisos.Rows)
            {
                DR_piso = dspisoshtml.NewRow();
                // Same two-sided trim as PisosCombo.
                DR_piso["id_piso"] = dr["grupo"].ToString().Trim();
                DR_piso["piso"] = dr["grupo"].ToString().Trim();
                dspisoshtml.Rows.Add(DR_piso);
            }

            // Same control name as PisosCombo.
            return HTMLSelect.Generar(dspisoshtml, 0, false, "cbPiso", sellink, Elegir, Ancho);
        }
        /// <summary>
		/// Propósito : Obtiene un select con los servicios de Agencia que existen en un contrato de agencia
		/// Retorno : Objeto Web
		/// Parámetros : 
		///		1. int elegir id contrato
		///		2. fec. inicio
		///		3. fec fin
        public static string FAServiciosAgenciaComboOptions(int id_cont, DateTime FecIni, DateTime FecFin, Identidad iden)
        {
            // Agency services of contract id_cont within FecIni to FecFin; how the dates are
            // applied is up to Logica.
            DataTable dsservag = Logica.GetFAServiciosAgenciaCombo(id_cont, FecIni, FecFin, iden);
            DataTable dsservaghtml = new DataTable(); dsservaghtml.Columns.Add(new DataColumn("id_ccon")); dsservaghtml.Columns.Add(new DataColumn("cod_cfag")); DataRow DR_div;
            foreach (DataRow dr in dsservag.Rows)
            {
                DR_div = dsservaghtml.NewRow();
                // The output column id_ccon receives the source id_cfag value, unlike
                // FAServiciosAgenciaComboJQGrid, which reads id_ccon from its source.
                DR_div["id_ccon"] = dr["id_cfag"];
                // Both parts right-trimmed before joining.
                DR_div["cod_cfag"] = dr["cod_cfag"].ToString().TrimEnd() + " - " + dr["desc_cfag"].ToString().TrimEnd(); ;
                dsservaghtml.Rows.Add(DR_div);
            }

            // Rendered as cbServAgen with an empty sellink and zero for Elegir and width.
            return HTMLSelect.GenerarOptions(dsservaghtml, 0, false, "cbServAgen", "", 0, 0);
        }


        /// <summary>
        /// Propósito : Obtiene un select con los servicios de Agencia RELACIOANDOS de un de Contrato
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int elegir id contrato
        ///		2. fec. inicio
        ///		3. fec fin
        ///		4. id_faca si es mayo a cero trae los asociados a la FA
        /// </summary>
        public static string FAServiciosAgenciaXFAComboOptions(int id_faca, DateTime FecIni, DateTime FecFin, Identidad iden)
        {
            // Selected by id_faca and the date range instead of a contract id.
            DataTable dsservag = Logica.GetFAServiciosAgenciaXFACombo(id_faca, FecIni, FecFin, iden);
            DataTable dsservaghtml = new DataTable(); dsservaghtml.Columns.Add(new DataColumn("id_ccon")); dsservaghtml.Columns.Add(new DataColumn("cod_cfag")); DataRow DR_div;
            foreach (DataRow dr in dsservag.Rows)
            {
                DR_div = dsservaghtml.NewRow();
                // As in FAServiciosAgenciaComboOptions, id_cfag feeds the id_ccon column.
                DR_div["id_ccon"] = dr["id_cfag"];
                DR_div["cod_cfag"] = dr["cod_cfag"].ToString().TrimEnd() + " - " + dr["desc_cfag"].ToString().TrimEnd(); ;
                dsservaghtml.Rows.Add(DR_div);
            }

            // Same rendering arguments as FAServiciosAgenciaComboOptions.
            return HTMLSelect.GenerarOptions(dsservaghtml, 0, false, "cbServAgen", "", 0, 0);
        }

        /// <summary>
        /// Propósito : Obtiene un select con los servicios de Agencia que existen en un contrato de agencia
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int elegir id contrato
        ///		2. fec. inicio
        ///		3. fec fin
        public static DataTable FAServiciosAgenciaComboJQGrid(int id_cont, DateTime FecIni, DateTime FecFin, Identidad iden)
        {
            // Same query as FAServiciosAgenciaComboOptions but returned as a table.
            DataTable dsservag = Logica.GetFAServiciosAgenciaCombo(id_cont, FecIni, FecFin, iden);
            DataTable dsservaghtml = new DataTable(); dsservaghtml.Columns.Add(new DataColumn("id_ccon")); dsservaghtml.Columns.Add(new DataColumn("cod_cfag")); DataRow DR_div;
            foreach (DataRow dr in dsservag.Rows)
            {
                DR_div = dsservaghtml.NewRow();
                // Reads id_ccon from the source, so the query result must carry that column.
                DR_div["id_ccon"] = dr["id_ccon"];
                DR_div["cod_cfag"] = dr["cod_cfag"].ToString().TrimEnd() + " - " + dr["desc_cfag"].ToString().TrimEnd(); ;
                dsservaghtml.Rows.Add(DR_div);
            }

            // Two columns: id_ccon and the trimmed label.
            return dsservaghtml;
        }

        /// <summary>
        /// Propósito : Obtiene un select con los servicios de Agencia que existen en un contrato de agencia
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int elegir id contrato
        ///		2. fec. inicio
        ///		3. fec fin
        public static DataTable FAServiciosAgenciaPorcComboJQGrid(int id_cont, DateTime FecIni, DateTime FecFin, Identidad iden)
        {
            // Percentage variant fed by GetFAServiciosAgenciaPorcCombo, shaped like
            // FAServiciosAgenciaComboJQGrid.
            DataTable ds = Logica.GetFAServiciosAgenciaPorcCombo(id_cont, FecIni, FecFin, iden);
            DataTable dsservaghtml = new DataTable(); dsservaghtml.Columns.Add(new DataColumn("id_ccon")); dsservaghtml.Columns.Add(new DataColumn("cod_cfag")); DataRow DR_div;
            foreach (DataRow dr in ds.Rows)
            {
                DR_div = dsservaghtml.NewRow();
                // Also reads id_ccon from its source.
                DR_div["id_ccon"] = dr["id_ccon"];
                DR_div["cod_cfag"] = dr["cod_cfag"].ToString().TrimEnd() + " - " + dr["desc_cfag"].ToString().TrimEnd(); ;
                dsservaghtml.Rows.Add(DR_div);
            }

            // Returned without rendering.
            return dsservaghtml;
        }

        /// <summary>
        /// Propósito : Obtiene un select con las Habitaciones de una FA
        /// Retorno : Objeto Web
        /// Parámetros : 
        ///		1. int id_faca Id Ficha Adelantada
        /// </summary>
        public static DataTable FAHabitacionesComboJQGrid(int id_faca, Identidad iden)
        {
            // Passes a fixed first argument of 1 along with id_faca; the output keeps id_face and
            // nombre.
            DataTable dshabitac = Logica.GetFAHabitaciones(1, id_faca, iden); DataTable dshabitachtml = new DataTable(); dshabitachtml.Columns.Add(new DataColumn("id_face")); dshabitachtml.Columns.Add(new DataColumn("nombre")); DataRow DR_div;
            foreach (DataRow dr in dshabitac.Rows)
            {
                DR_div = dshabitachtml.NewRow();
                DR_div["id_face"] = dr["id_face"];
                // Room name right-trimmed.
                DR_div["nombre"] = dr["nombre"].ToString().TrimEnd();
                dshabitachtml.Rows.Add(DR_div);
            }
            // Returned for the grid with no placeholder.
            return dshabitachtml;
        }

        /// <summary>
        /// PROPOSITO : Combo con los origenes
        /// </summary>
        public static string OrigenesCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            // Origins from GetOrigenes with a blank first entry; cbOrigen is separate from
            // cbOrigenFilCK.
            DataTable ds_origen = Logica.GetOrigenes(iden);
            DataTable ds_origenhtml = new DataTable(); ds_origenhtml.Columns.Add(new DataColumn("id_origen")); ds_origenhtml.Columns.Add(new DataColumn("Desc_Origen")); DataRow DR_div = ds_origenhtml.NewRow();
            DR_div["id_origen"] = 0;
            // Empty text with id 0.
            DR_div["Desc_Origen"] = "";
            ds_origenhtml.Rows.Add(DR_div);
            foreach (DataRow dr in ds_origen.Rows)
            {
                DR_div = ds_origenhtml.NewRow();
                DR_div["id_origen"] = dr["id_origen"];
                DR_div["Desc_Origen"] = dr["Desc_Origen"];
                ds_origenhtml.Rows.Add(DR_div);
            }

            // Emitted as cbOrigen.
            return HTMLSelect.Generar(ds_origenhtml, 0, false, "cbOrigen", sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Propósito : Obtiene un select para la nota de servicios por habitacion
        /// Retorno : Objeto Web
        /// </summary>
        public static DataTable NotaServiciosComboJQ(DataTable datos)
        {
            // Builds from the caller's table, which must not be null and must hold id_pre0,
            // cod_con0 and desc_con0.
            DataTable dshabitachtml = new DataTable(); dshabitachtml.Columns.Add(new DataColumn("id_pre0")); dshabitachtml.Columns.Add(new DataColumn("cod_con0")); DataRow DR_div = dshabitachtml.NewRow();
            foreach (DataRow dr in datos.Rows)
            {
                DR_div = dshabitachtml.NewRow();
                DR_div["id_pre0"] = dr["id_pre0"];
                // Untrimmed join, e.g. "LAV" and "Lavado" give "LAV - Lavado".
                DR_div["cod_con0"] = dr["cod_con0"] + " - " + dr["desc_con0"];
                dshabitachtml.Rows.Add(DR_div);
            }

            // Returned without rendering.
            return dshabitachtml;
        }

        /// <summary>
		/// Propósito : Obtiene un select con las Empresas
		/// Retorno : html de Objeto Web, empresa
		/// </summary>
        public static string AccEmpresasCombo(string sellink, int Ancho, Identidad iden)
        {

            // Reads a DataSet and uses only its first table; that table must exist, or the
            // Tables[0] access throws.
            DataSet ds = Logica.AccEmpresas(iden);
            DataTable dsempresa = new DataTable(); dsempresa.Columns.Add(new DataColumn("empresa")); dsempresa.Columns.Add(new DataColumn("nombre")); DataRow drb;

            // Columns are read by position, not by name, so the source's column order is what
            // matters.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                drb = dsempresa.NewRow();
                // The second source column becomes the empresa value.
                drb["empresa"] = dr[1];
                // Each hyphen in the first column is widened to " - ", e.g. "01-Central" becomes
                // "01 - Central".
                drb["nombre"] = dr[0].ToString().Replace("-", " - ");
                dsempresa.Rows.Add(drb);
            }
            // Elegir is fixed at 0 here, since the method takes no such parameter.
            return HTMLSelect.Generar(dsempresa, 0, false, "cbACCEmpresa", sellink, 0, Ancho);

        }

        /// <summary>
        /// Propósito: obtiene un select con la cuenta de casa 
        /// </summary>
        public static string CuentaCasaCombo(string sellink, int Ancho, DataTable datos)
        {
            // Builds from the caller's table with a blank first entry; datos must hold id_tarj,
            // tarjeta and nombre.
            DataTable ds_cuenta = new DataTable(); ds_cuenta.Columns.Add(new DataColumn("id_tarj")); ds_cuenta.Columns.Add(new DataColumn("nombre")); DataRow DR_div = ds_cuenta.NewRow(); 
            DR_div["id_tarj"] = 0;
            DR_div["nombre"] = "";
            ds_cuenta.Rows.Add(DR_div);
            foreach (DataRow dr in datos.Rows)
            {
                DR_div = ds_cuenta.NewRow();
                DR_div["id_tarj"] = dr["id_tarj"];
                // Both parts trimmed on both sides, e.g. " 99 " and " Casa " give "99 - Casa".
                DR_div["nombre"] = dr["tarjeta"].ToString().Trim() + " - "+ dr["nombre"].ToString().Trim();
                ds_cuenta.Rows.Add(DR_div);
            }

            // Emitted as cbCuentaCasa with Elegir fixed at 0.
            return HTMLSelect.Generar(ds_cuenta, 0, false, "cbCuentaCasa", sellink, 0, Ancho);
        }

        /// <summary>
        /// Credit concepts from GetCIERAbonosCombo, copied without a placeholder.
        /// </summary>
        public static string AbonosCombo(string sellink, int Elegir, int Ancho, Identidad iden)
        {
            DataTable ds_abonos = Logica.GetCIERAbonosCombo(iden);
            DataTable ds_abonoshtml = new DataTable(); ds_abonoshtml.Columns.Add(new DataColumn("id_con0")); ds_abonoshtml.Columns.Add(new DataColumn("concepto"));  DataRow DR_div;

            foreach (DataRow dr in ds_abonos.Rows)
            {
                DR_div = ds_abonoshtml.NewRow();
                DR_div["id_con0"] = dr["id_con0"];
                // The concepto text is copied as is.
                DR_div["concepto"] = dr["concepto"];
                ds_abonoshtml.Rows.Add(DR_div);
            }

            // Emitted as cbAbono.
            return HTMLSelect.Generar(ds_abonoshtml, 0, false, "cbAbono", sellink, Elegir, Ancho);
        }

        /// <summary>
		/// Propósito : Obtiene un select del combobox dinamico
		/// Retorno : <select> Objeto Web
		/// Parámetros : 
		///		1. int ID Combo
		/// </summary>
        public static string DynamicCombo(int id_combo, Identidad iden)
        {
            // The Logica table is passed on without reshaping, so its own column order and content
            // decide what is rendered; name and sellink are empty and the numbers are zero.
            return HTMLSelect.GenerarOptions(Logica.GetDynamicCombobox(id_combo, iden), 0, false, "", "", 0, 0);
        }

        /// <summary>
        /// Retorna un Select con los operadores de Internet
        /// </summary>
        public static string Operadores(string sellink, int Elegir, string Identificador, int Ancho)
        {
            // Operators fetched without an identity, unlike OperadoresCombo.
            DataTable dsoper = Logica.GetOperadores();
            DataTable dsoperadores = new DataTable(); dsoperadores.Columns.Add(new DataColumn("id_oper")); dsoperadores.Columns.Add(new DataColumn("nombre")); DataRow DR_Operador = dsoperadores.NewRow();
            DR_Operador["id_oper"] = 0;
            DR_Operador["nombre"] = "[Todos]";
            dsoperadores.Rows.Add(DR_Operador);

            foreach (DataRow dr in dsoper.Rows)
            {
                DR_Operador = dsoperadores.NewRow();
                DR_Operador["id_oper"] = dr["id_oper"];
                // Name and description joined without trimming.
                DR_Operador["nombre"] = dr["nombre"] + " - " + dr["descripcion"];
                dsoperadores.Rows.Add(DR_Operador);
            }

            // The control name is "cbOperador" plus Identificador; an empty Identificador gives
            // plain cbOperador, the same name OperadoresCombo emits.
            return HTMLSelect.Generar(dsoperadores, 0, false, "cbOperador"+ Identificador, sellink, Elegir, Ancho);
        }

        /// <summary>
        /// Retorna un Select con los módulos 
        /// Id de Operador de Interface
        /// </summary>
        public static string Modulos(string sellink, int Elegir,string Identificador, int Ancho)
        {
            DataTable dsmodulos = Logica.GetModulos();
            DataTable dsmodulos_HTML = new DataTable(); dsmodulos_HTML.Columns.Add(new DataColumn("id_modulo")); dsmodulos_HTML.Columns.Add(new DataColumn("desc_modulo")); DataRow DR_Modulo = dsmodulos_HTML.NewRow();
            DR_Modulo["id_modulo"] = 0;
            DR_Modulo["desc_modulo"] = "[Todos]";
            dsmodulos_HTML.Rows.Add(DR_Modulo);

            foreach (DataRow dr in dsmodulos.Rows)
            {
                DR_Modulo = dsmodulos_HTML.NewRow();
                DR_Modulo["id_modulo"] = dr["id_modulo"];
                // Module description copied as is.
                DR_Modulo["desc_modulo"] = dr["desc_modulo"];
                dsmodulos_HTML.Rows.Add(DR_Modulo);
            }

            // The control name is "cbModulo" plus Identificador, e.g. "A" gives "cbModulo A"
            // without the space, that is "cbModuloA".
            return HTMLSelect.Generar(dsmodulos_HTML, 0, false, "cbModulo" + Identificador, sellink, Elegir, Ancho);
        }
        /// <summary>
        /// Retorna un Select Options con las Datos 
        /// </summary>
        public static string DatosLog(int id_modulo)
        {
            DataTable dsdatos = Logica.GetDatos(id_modulo);
            DataTable dsdatos_HTML = new DataTable(); dsdatos_HTML.Columns.Add(new DataColumn("id_datos")); dsdatos_HTML.Columns.Add(new DataColumn("base_datos")); DataRow DR_datos = dsdatos_HTML.NewRow();
            DR_datos["id_datos"] = 0;
            DR_datos["base_datos"] = "[Todos]";
            dsdatos_HTML.Rows.Add(DR_datos);

            foreach (DataRow dr in dsdatos.Rows) {
                DR_datos = dsdatos_HTML.NewRow();
                DR_datos["id_datos"] = dr["id_datos"];
                // The label is database, trimmed description in parentheses, then server: "db1",
                // "Main  ", "srv1" give "db1 (Main) - srv1".
                DR_datos["base_datos"] = dr["base_datos"] + " (" + dr["descripcion"].ToString().TrimEnd() + ") - " + dr["servidor"];
                dsdatos_HTML.Rows.Add(DR_datos);
            }

            // Rendered with an empty name and sellink and zero for both numbers.
            return HTMLSelect.GenerarOptions(dsdatos_HTML, 0, false, "", "", 0, 0);
        }

        /// <summary>
        /// Retorna un Select con las Aplicaciones 
        /// </summary>
        public static string Aplicaciones(int id_modulo)
        {
            DataTable dsapps = Logica.GetAplicaciones(id_modulo);
            DataTable dsapps_HTML = new DataTable(); dsapps_HTML.Columns.Add(new DataColumn("id_app")); dsapps_HTML.Columns.Add(new DataColumn("desc_app")); DataRow DR_apps = dsapps_HTML.NewRow();
            DR_apps["id_app"] = 0;
            DR_apps["desc_app"] = "[Todos]";
            dsapps_HTML.Rows.Add(DR_apps);

            foreach (DataRow dr in dsapps.Rows)
            {
                DR_apps = dsapps_HTML.NewRow();
                DR_apps["id_app"] = dr["id_app"];
                DR_apps["desc_app"] = dr["desc_app"];
                dsapps_HTML.Rows.Add(DR_apps);
            }

            // Same rendering arguments as DatosLog.
            return HTMLSelect.GenerarOptions(dsapps_HTML, 0, false, "", "", 0, 0);
        }

        /// <summary>
        /// Retorna un Select con las Opciones 
        /// </summary>
        public static string Opciones(int id_app)
        {
            DataTable dsopts = Logica.GetOpciones(id_app);
            DataTable dsopts_HTML = new DataTable(); dsopts_HTML.Columns.Add(new DataColumn("id_opc")); dsopts_HTML.Columns.Add(new DataColumn("desc_opc")); DataRow DR_opts = dsopts_HTML.NewRow();
            DR_opts["id_opc"] = 0;
            DR_opts["desc_opc"] = "[Todos]";
            dsopts_HTML.Rows.Add(DR_opts);

            foreach (DataRow dr in dsopts.Rows)
            {
                DR_opts = dsopts_HTML.NewRow();
                DR_opts["id_opc"] = dr["id_opc"];
                DR_opts["desc_opc"] = dr["desc_opc"];
                dsopts_HTML.Rows.Add(DR_opts);
            }

            // Rendered through GenerarOptions with an empty name and no sellink.
            return HTMLSelect.GenerarOptions(dsopts_HTML, 0, false, "", "", 0, 0);
        }

    }

}
