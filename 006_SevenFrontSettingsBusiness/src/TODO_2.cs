using System;
using System.Data;
using System.Net;
using Seven.Front.Settings.Data;
using Seven.Front.Settings.Objects;

namespace Seven.Front.Settings.Business
{
    /// <summary>
    /// Turns the menu rows from Logica.GetMenu into a flat list of HTML fragments. The "nivel"
    /// value marks each one: 1 is a top-level list item, 2 opens or closes a submenu container, and
    /// 3 is a submenu button. The fragments only form valid markup when joined in order.
    /// </summary>
    public class MenuTactil
    {
        public static DataTable Get_Menu_JQ(int op, int user, string LangCode, Identidad iden)
        {
            DataTable dt_result = Logica.GetMenu(op, user, LangCode, iden);

            DataTable this_data = new DataTable();
            this_data.Columns.Add(new DataColumn("descripcion"));
            this_data.Columns.Add(new DataColumn("nivel"));

            DataRow this_rowd = this_data.NewRow();

            int menus = 1;
            int menuparent = 1;

            foreach (DataRow row in dt_result.Rows)
            {
                if (op == 0)
                {
                    if (Convert.ToInt32(row["Padre"]) == 0)
                    {
                        // Before each new top-level entry except the first, this closes the
                        // previous submenu div. The last div is closed after the loop, so every
                        // opened div gets exactly one "</div>".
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
                        // By now menus has already been incremented past the last top-level entry.
                        // A button therefore takes the number of the parent opened just before it.
                        // For example, the first parent is written as M1, menus becomes 2, and its
                        // children get id 1.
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
                    if (this_data.Rows.Count == 0)
                    {
                        menus = 0;
                        menuparent = 0;
                    }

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
            // This closing div is always added. With no source rows, the result is a single
            // "</div>" row.
            this_rowd = this_data.NewRow();
            this_rowd["descripcion"] = "</div>";
            this_rowd["nivel"] = "2";

            this_data.Rows.Add(this_rowd);

            return this_data;
        }
    }

    /// <summary>
    /// Session and permission checks. Cookie values arrive encrypted and are decrypted through
    /// Globals.Enigma.
    /// </summary>
    public class Seguridad
    {
        /// <summary>
        /// The session never expires sooner than 15 minutes from now. A stored tiempo_sesion of 5
        /// gives now plus 15 minutes, and 30 gives now plus 30 minutes.
        /// </summary>
        static public DateTime TiempoSesion(Identidad iden)
        {
            Cache historial = MainCache.GetCache(iden.U);
            DateTime rst = DateTime.Now;

            return rst.AddMinutes((historial.tiempo_sesion < 15) ? 15 : historial.tiempo_sesion);
        }

        static public int AutenticarUsuario(string Usuario, string Pass)
        {
            return Data.Seguridad.AutenticarUsuario(Usuario, Pass);
        }
        /// <summary>
        /// Any failure returns false rather than throwing. That covers a cookie that will not
        /// decrypt, a value that is not an integer, a cache lookup failure, or a data-layer error.
        /// </summary>
        static public bool VerificarSesion(string CK_Usuario, string CK_Nombre, int Permiso, string CK_Datos, string CK_IP)
        {
            try
            {
                int Usuario = int.Parse(Globals.Enigma.Desencriptar(CK_Usuario));
                int Datos = int.Parse(Globals.Enigma.Desencriptar(CK_Datos));

                // The cached entry is filled with the decrypted user, IP and name before the
                // permission check runs. It is therefore updated even when authorization is then
                // refused.
                Cache historial = MainCache.GetCache(Usuario);
                historial.IdUsuario = Usuario;
                historial.UsrIP = Globals.Enigma.Desencriptar(CK_IP);
                historial.Nombre = Globals.Enigma.Desencriptar(CK_Nombre);

                return AutorizarPermisoUsuario(Usuario, Permiso, Datos);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Grants access only when the data layer returns exactly 1, first for the permission and
        /// then for the configuration. Any other value means no access.
        /// </summary>
        static public bool AutorizarPermisoUsuario(int Usuario, int Permiso, int Datos)
        {
            // Permission 1 skips the permission lookup. Only setting up the configuration for the
            // data id has to succeed.
            if (Permiso == 1)
            {
                if (Data.Seguridad.EstablecerConfiguracion(Usuario, Datos) == 1)
                    return true;

                return false;
            }
            if (Data.Seguridad.VerficarPermiso(Usuario, Permiso) == 1)
            {
                if (Data.Seguridad.EstablecerConfiguracion(Usuario, Datos) == 1)
                    return true;

                return false;
            }
            return false;
        }
        static public bool AutorizarAccesoDatos(int Usuario, int Datos)
        {
            return Data.Seguridad.AutorizarAccesoDatos(Usuario, Datos);
        }

        static public bool AutorizarTerminal(string Terminal, string IP)
        {
            return Data.Seguridad.AutorizarTerminal(Terminal, IP);
        }

        static public string PassED(string Pass)
        {
            return Data.Seguridad.PassED(Pass);
        }

        /// <summary>
        /// Returns 1 on success and -1 on failure. Errors are not rethrown, so callers must check
        /// the return value.
        /// </summary>
        static public int CargarConfiguracionManagement()
        {
            try
            {
                Data.Seguridad.CargarConfiguracionManagement();
                return 1;
            }
            catch (Exception err)
            {
                // Keeps the last error message in Globals.Memoria so it can be read after the call
                // returns -1.
                Globals.Memoria.Error = err.Message;
                string MethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                string mensaje = String.Format(Globals.MssgTrace.Trace_Message_Error, MethodName, err);
                // The error is logged in two places: first through LogGenie, then to the database.
                // The database insert is wrapped on its own, so a failure there is swallowed and
                // the method still returns -1.
                Globals.LogGenie.ErrorLogSave(err.Message, 16, mensaje, System.Diagnostics.TraceEventType.Error);

                // Inserando las excepciones a la BD
                try
                {
                    Globals.Excepcion exc = new Globals.Excepcion()
                    {
                        EventID = 0,
                        Priority = 16,
                        Severity = System.Diagnostics.TraceEventType.Error,
                        Title = err.Message,
                        Timestamp = DateTime.Now,
                        MachineName = Environment.MachineName,
                        AppDomainName = Environment.UserDomainName,
                        ProcessID = string.Empty,
                        ProcessName = Environment.CommandLine,
                        ThreadName = string.Empty,
                        Message = err.ToString()
                    };

                    Logica lg = new Logica();
                    lg.DataBaseLogError(exc);
                }
                catch { }

                return -1;
            }
        }
        static public int EstablecerConfiguracion(int IdUsuario, int IdDatos)
        {
            return Data.Seguridad.EstablecerConfiguracion(IdUsuario, IdDatos);
        }
        static public void BorrarConfiguracion()
        {
            Data.Seguridad.BorrarConfiguracion();
        }

        /// <summary>
        /// Unlike VerificarSesion, this throws if the cookie cannot be decrypted or does not hold
        /// an integer.
        /// </summary>
        static public int ObtenerCookieIdUsuario(string CK_Usuario)
        {
            return int.Parse(Globals.Enigma.Desencriptar(CK_Usuario));
        }

        static public int CambiarPassword(string Usuario, string Password, Identidad iden)
        {
            int resultado;

            try
            {
                resultado = Data.Seguridad.CambiarPassUsuario(Usuario, Password, iden);
            }
            catch
            {
                // Rethrows with the original stack trace. Callers see data-layer exceptions
                // unchanged.
                throw;
            }

            return resultado;
        }
    }

    public class Tablas
    {
        /// <summary>
        /// Builds the paged activity-log table. The count read from "Total" on the first data row
        /// becomes MaxPags.
        /// </summary>
        static public string LogSheet(DateTime Inicio, DateTime Final, int Pagina, Identidad iden)
        {
            int CantReg = 0;

            DataTable pos_datos = Logica.GetLogSheet(Inicio, Final, Pagina, iden);

            try
            {
                // Every row carries the same "Total", so reading it from row 0 is enough.
                CantReg = int.Parse(pos_datos.Rows[0]["Total"].ToString());
            }
            catch (IndexOutOfRangeException)
            {
                // An empty result has no row 0. It still shows as one page instead of failing. Any
                // other parse error on "Total" is not caught here.
                CantReg = 1;
            }

            // PREPARANDO LA TABLA //
            DataTable tabla = new DataTable();

            tabla.Columns.Add(new DataColumn("Marca"));
            tabla.Columns.Add(new DataColumn("desc_opc"));
            tabla.Columns.Add(new DataColumn("observaciones"));

            foreach (DataRow row in pos_datos.Rows)
            {
                DataRow fila = tabla.NewRow();
                // Two non-breaking spaces are added after the value to pad the date column in the
                // rendered HTML.
                fila["Marca"] = row["Marca"] + "&nbsp;&nbsp;";
                fila["desc_opc"] = WebUtility.HtmlEncode(Convert.ToString(row["desc_opc"]));
                fila["observaciones"] = WebUtility.HtmlEncode(Convert.ToString(row["observaciones"]));

                tabla.Rows.Add(fila);
            }

            //TERMINA LA PREPARACION DE LA TABLA //

            Maestro.MTabla this_Mtabla = new Maestro.MTabla();
            this_Mtabla.Datos = tabla;
            this_Mtabla.NombreCols = new string[] { "LblGENDate", "LblGENPermit", "LblGENObservations" };
            // The widths add up to 100, one entry for each header in NombreCols.
            this_Mtabla.AnchoCols = new int[] { 20, 30, 50 };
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
        /// Renders the editable currency grid. Every control id ends with the row position held in
        /// contar, and UpdateMoneyData and Editar receive that same number. Ids, client calls and
        /// row order must therefore stay in step.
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
            int contar = 0;

            foreach (DataRow row in datos.Rows)
            {
                fila = tabla.NewRow();
                fila["id_mone"] = row["id_mone"];
                fila["cod_mone"] = "<input type=\"hidden\" id=\"IdMone" + contar + "\" value=\"" + WebUtility.HtmlEncode(Convert.ToString(row["id_mone"])) + "\" /><input type=\"hidden\" id=\"Empresa" + contar + "\" value=\"" + WebUtility.HtmlEncode(row["empresa"].ToString().Trim()) + "\" /><input type=\"hidden\" id=\"DepAdel" + contar + "\" value=\"" + WebUtility.HtmlEncode(Convert.ToString(row["con0_da"])) + "\" /><input type=\"hidden\" id=\"PagoTarj" + contar + "\" value=\"" + WebUtility.HtmlEncode(Convert.ToString(row["con0_pt"])) + "\" /><input type=\"hidden\" id=\"TieneReg" + contar + "\" value=\"" + WebUtility.HtmlEncode(Convert.ToString(row["TieneReg"])) + "\" /><input type=\"text\" id=\"CodMone" + contar + "\" value=\"" + WebUtility.HtmlEncode(Convert.ToString(row["cod_mone"])) + "\" style=\"width: 40px;\" onclick=\"UpdateMoneyData(" + contar + ");\" readonly=\"readonly\" />";
                fila["desc_mone"] = "<input type=\"text\" id=\"DescMone" + contar + "\" value=\"" + WebUtility.HtmlEncode(Convert.ToString(row["desc_mone"])) + "\" onclick=\"UpdateMoneyData(" + contar + ");\" />";
                fila["tasa"] = "<input type=\"text\" id=\"Tasa" + contar + "\" value=\"" + WebUtility.HtmlEncode(Convert.ToString(row["tasa"])) + "\" style=\"width: 80px;\" onclick=\"UpdateMoneyData(" + contar + ");\" />";
                fila["comision"] = "<input type=\"text\" id=\"Comision" + contar + "\" value=\"" + WebUtility.HtmlEncode(Convert.ToString(row["comision"])) + "\" style=\"width: 80px;\" onclick=\"UpdateMoneyData(" + contar + ");\" />";

                fila["decimales"] = "<select id=\"cbDecimales" + contar + "\" onclick=\"UpdateMoneyData(" + contar + ");\" >";
                // Offers 0 through 10 decimal places. A stored value outside that range leaves no
                // option selected. A value that is not an integer makes int.Parse throw and stops
                // the whole table.
                for (int i = 0; i <= 10; i++)
                {
                    string Selected = "";
                    if (int.Parse(row["decimales"].ToString()) == i)
                        Selected = "selected";

                    fila["decimales"] += "<option value=\"" + i + "\" " + Selected + ">" + i + "</option>";
                }
                fila["decimales"] += "</select>";

                string Checked = "";
                // bool.Parse accepts only "True" or "False" (case-insensitive). A null column
                // turns into an empty string here and throws a FormatException.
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

                // A deleted currency has no save icon. Its delete slot shows a recover icon
                // instead, and that icon still calls Editar with 1 as the second argument.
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

            // A trailing blank row for adding a currency. Its index equals the number of existing
            // rows, for example 3 when there are three currencies. It sends id 0 and uses the plus
            // icon to save.
            fila = tabla.NewRow();
            fila["id_mone"] = 0;
            // This row has no TieneReg hidden input, and its code field is editable, unlike the
            // readonly code on existing rows.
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
            // There are ten headers for eleven columns. The first column, id_mone, is the primary
            // value, and MostrarPrimaria is false for this table. The two empty headers sit over
            // the Save and Delete icon columns.
            this_Mtabla.NombreCols = new string[] { "LblGENCode", "LblGENDescription", "LblGENRate", "LblGENCommission", "LblGENDecimals", "LblGENConvertible", "LblGENFacturable", "LblGENReference", "", "" };
            // Ten widths line up with the ten headers. The description column takes most of the
            // space.
            this_Mtabla.AnchoCols = new int[] { 1, 57, 10, 10, 10, 1, 1, 1, 1, 1 };
            this_Mtabla.Edita = false;
            this_Mtabla.Elimina = false;
            this_Mtabla.Paginacion = false;
            this_Mtabla.Nombre = "mone";
            this_Mtabla.MostrarPrimaria = false;
            this_Mtabla.Imprime = true;

            return this_Mtabla.Generar();
        }
    }
}
