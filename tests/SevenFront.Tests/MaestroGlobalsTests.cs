/*
 * Tests the Maestro helper library and the settings-side LogGenie: HTML select, hidden and table
 * builders, page counting, jqGrid JSON conversions, date parsing, object dumps, the Enigma
 * encryption round trip and file logging driven by app settings. Several tests build their input
 * with Tabla, which makes a three-column table. The log tests go through ConAppSettings, which
 * uses reflection to write into the read-only ConfigurationManager.AppSettings and restores the
 * old values afterwards. The log tests also write into fresh temp folders and delete them in
 * finally blocks.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Maestro;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Seven.Front.Settings.Globals;
using Xunit;

namespace SevenFront.Tests
{
    // Not parallel: the log tests change ConfigurationManager.AppSettings in memory for a moment.
    [CollectionDefinition("MaestroGlobals.AppSettings", DisableParallelization = true)]
    public class MaestroGlobalsAppSettingsCollection { }

    /// <summary>
    /// Belonging to this collection keeps these tests from running at the same time as other test
    /// collections while AppSettings is patched in memory.
    /// </summary>
    [Collection("MaestroGlobals.AppSettings")]
    public class MaestroGlobalsTests
    {
        /// <summary>
        /// Builds a table with columns id (int), nombre and nota, and adds each array as one row in
        /// that column order. Called with no arrays, it gives the empty table that the empty-input
        /// cases use.
        /// </summary>
        private static DataTable Tabla(params object[][] filas)
        {
            var dt = new DataTable();
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("nombre", typeof(string));
            dt.Columns.Add("nota", typeof(string));
            foreach (object[] f in filas) dt.Rows.Add(f);
            return dt;
        }

        [Fact]
        public void HTMLSelect_RendersEncodedOptionsWithSelected_DefaultWidth130_AndEmptyTable()
        {
            // The second name holds an ampersand, quotes and angle brackets, so the test can check
            // that option text is HTML-encoded.
            DataTable dt = Tabla(new object[] { 1, "Uno", "a" }, new object[] { 2, "B&B \"<x>\"", "b" });
            // The last argument 2 marks the option with value 2 as SELECTED, and the unselected
            // option keeps a double space in its place. Because the bool is true, the text joins
            // every column, including id, with " - ".
            const string opts = "<option value=\"1\"  >1 - Uno - a </option>"
                + "<option value=\"2\" SELECTED >2 - B&amp;B &quot;&lt;x&gt;&quot; - b </option>";
            // With no width given, the select is expected to get style width 130px.
            string select = HTMLSelect.Generar(dt, 0, true, "cmb", "go()", 2);
            Assert.Equal("<select name=\"cmb\" id=\"cmb\" onchange=\"go()\" style=\"width: 130px;\">" + opts + "</select>", select);
            // Generar2 with an explicit width of 130 must give exactly the same markup as the
            // default.
            Assert.Equal(select, HTMLSelect.Generar2(dt, 0, true, "cmb", "go()", 2, 130));
            // GenerarOptions gives the same options without the select wrapper; the name and
            // onchange arguments don't show up in its output.
            Assert.Equal(opts, HTMLSelect.GenerarOptions(dt, 0, true, "cmb", "go()", 2));
            // Primary hidden from the text but kept as value; each text keeps a trailing space.
            Assert.Equal("<option value=\"1\" SELECTED >Uno - a </option><option value=\"2\"  >B&amp;B &quot;&lt;x&gt;&quot; - b </option>",
                HTMLSelect.GenerarOptions(dt, 0, false, "", "", 1));

            // This table has its columns but no rows, so every builder has to handle zero options.
            DataTable vacia = Tabla();
            Assert.Equal("<select name=\"v\" id=\"v\" onchange=\"\" style=\"width: 200px;\"></select>",
                HTMLSelect.Generar(vacia, 0, true, "v", "", 0, 200));
            Assert.Equal("", HTMLSelect.GenerarOptions(vacia, 0, true, "v", "", 0));
        }

        [Fact]
        public void Hidden_Generar_WrapsEncodedManualValueAroundGenerarDesc()
        {
            // The name, which holds a quote, becomes &quot; in both name and id. The description's
            // angle brackets are encoded, and the value 5 is written as is.
            string desc = Hidden.GenerarDesc(5, "Suite <A>", "hdn\"Hab");
            Assert.Equal("<input type=\"hidden\" name=\"hdn&quot;Hab\" id=\"hdn&quot;Hab\" value=\"5\" /><b><i>Suite &lt;A&gt;</b></i>", desc);
            // The last argument, "Hab", is built into the ids txtIdManHab and DescHabMan and into
            // the blur handler verDescHabMan. The manual value is encoded, and the div holds
            // exactly the output of GenerarDesc.
            Assert.Equal("<table><tr><td><input type=\"text\" id=\"txtIdManHab\" name=\"txtIdManHab\" value=\"a&quot;b\" onblur=\"verDescHabMan()\" />"
                + "<br /></td></tr><tr><td><div id=\"DescHabMan\">" + desc + "</div></td></tr></table>",
                Hidden.Generar(5, "Suite <A>", "hdn\"Hab", "a\"b", "Hab"));
        }

        [Fact]
        public void MTabla_Generar_RendersRowsLinksAndPaging()
        {
            var dt = new DataTable();
            dt.Columns.Add("clave");
            dt.Columns.Add("nombre");
            dt.Rows.Add("a'1", "Uno $ITERADOR");
            dt.Rows.Add("b2", "Dos");
            // Column 0 is the primary and is hidden, so only one column shows. Pagina 1 of MaxPags
            // 3 drives the paging links, and PaginacionNombreExtra "2" gives the paging function
            // the name pagina2.
            var t = new MTabla
            {
                Datos = dt, IDXPrimaria = 0, MostrarPrimaria = false, NombreCols = new[] { "Nombre" }, AnchoCols = new[] { 100 },
                Nombre = "tbl", EditaLink = "editar('$PRIMARIA')", EliminaLink = "borrar($ITERADOR)",
                Consulta = "nombre='x'", Pagina = 1, MaxPags = 3, PaginacionNombreExtra = "2"
            };
            string html = t.Generar();

            Assert.StartsWith("<table style=\"border-spacing: 0px; border-collapse: collapse;\" width=\"100%\">", html);
            Assert.Contains("<th class=\"ui-state-default\" width=\"100%\">Nombre</th>", html);
            // The header checkbox passes every element named after the table to marcarElementos.
            Assert.Contains("marcarElementos(document.getElementsByName('tbl'))", html);
            // Each row carries a hidden input chtbl{row index} that holds the HTML-encoded primary
            // value, even though the primary isn't shown as a cell.
            Assert.Contains("<input type=\"hidden\" id=\"chtbl0\" name=\"chtbl0\" value=\"a&#39;1\"/>", html);
            Assert.Contains("<input type=\"hidden\" id=\"chtbl1\" name=\"chtbl1\" value=\"b2\"/>", html);
            Assert.Contains("<td class=\"ui-widget-content\" >Uno 0</td>", html);
            Assert.Contains("<td class=\"ui-widget-content\" >Dos</td>", html);
            Assert.DoesNotContain(">a'1</td>", html); // primary not shown
            Assert.Contains("onclick=\"editar('a\\u00271')\"", html); // primary escaped for JS
            Assert.Contains("onclick=\"editar('b2')\"", html);
            // In the delete link, $ITERADOR becomes the row index, so the second row gives
            // borrar(1).
            Assert.Contains("onclick=\"borrar(1)\"", html);
            // Paging: first, previous (stays 1), next, last; the query is JS-escaped.
            foreach (int p in new[] { 1, 2, 3 })
                Assert.Contains("pagina2(" + p + ", 'nombre=\\u0027x\\u0027');", html);
            // The page box shows the current page 1 in an input, followed by the total of 3.
            Assert.Contains("value=\"1\" /> /&nbsp;&nbsp;3</td>", html);
        }

        [Fact]
        public void MPaginacion_ObtenerPaginas_RoundsUp()
        {
            // The count rounds up: 20 rows at 10 per page make 2 pages, 21 rows make 3 because of
            // the one row left over, and 0 rows make 0 pages rather than 1.
            Assert.Equal(2, MPaginacion.ObtenerPaginas(20, 10));
            Assert.Equal(3, MPaginacion.ObtenerPaginas(21, 10));
            Assert.Equal(0, MPaginacion.ObtenerPaginas(0, 10));
        }

        /// <summary>
        /// Holds quotes, a backslash and a newline, each of which has to be escaped for the JSON to
        /// parse and come back unchanged.
        /// </summary>
        private const string Raro = "dijo \"hola\" C:\\dir\nfin";

        [Fact]
        public void DataTableToJQGridJSON_IsValidJsonAndKeepsQuotesAndBackslashes()
        {
            // The grid object has page, total, records and rows. Each row has an id taken from the
            // first column and a cell array with every column as a string.
            string json = jqGridGenie.DataTableToJQGridJSON(Tabla(new object[] { 1, "Ana", Raro }, new object[] { 2, "Luis", "" }));
            JObject o = JObject.Parse(json);
            Assert.Equal("1", (string)o["page"]);
            Assert.Equal("1", (string)o["total"]);
            Assert.Equal("2", (string)o["records"]);
            Assert.Equal("1", (string)o["rows"][0]["id"]);
            Assert.Equal(new[] { "1", "Ana", Raro }, o["rows"][0]["cell"].Select(c => (string)c));
            Assert.Equal(new[] { "2", "Luis", "" }, o["rows"][1]["cell"].Select(c => (string)c));

            // 51 rows must make two pages in total, which shows that the total is a page count and
            // not a row count.
            DataTable muchas = Tabla();
            for (int i = 0; i < 51; i++) muchas.Rows.Add(i, "n", "");
            Assert.Equal("2", (string)JObject.Parse(jqGridGenie.DataTableToJQGridJSON(muchas))["total"]);
        }

        [Fact]
        public void DataTableToJQGridCombo_JoinsKeyAndTrimmedEscapedTexts()
        {
            // Each pair is "id:nombre - nota", and the pairs are joined with ';'. The texts are
            // trimmed (" Uno " becomes "Uno") and the quote is backslash-escaped inside the
            // value:"..." string.
            Assert.Equal("value:\"1:Uno - A\\\"b;2:Dos - x\"",
                jqGridGenie.DataTableToJQGridCombo(Tabla(new object[] { 1, " Uno ", "A\"b " }, new object[] { 2, "Dos", "x" })));
        }

        [Fact]
        public void JQGridJSONToDataTable_ReadsArrayJson_ButNotGridJson()
        {
            DataTable dt = Tabla(new object[] { 1, "Ana", Raro }, new object[] { 2, "Luis", "" });
            // Json.NET writes a DataTable as an array of row objects, and that is the shape this
            // reader accepts. Integers come back as Int64, which is why the test expects 2L.
            DataTable back = jqGridGenie.JQGridJSONToDataTable(JsonConvert.SerializeObject(dt));
            Assert.Equal(new[] { "id", "nombre", "nota" }, back.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(2, back.Rows.Count);
            Assert.Equal(2L, back.Rows[1]["id"]);
            Assert.Equal(Raro, back.Rows[0]["nota"]);
            // The grid JSON of DataTableToJQGridJSON is an object, not a table: no round trip.
            Assert.ThrowsAny<JsonException>(() => jqGridGenie.JQGridJSONToDataTable(jqGridGenie.DataTableToJQGridJSON(dt)));
        }

        [Fact]
        public void DateParser_GetDate_ReadsDayMonthYear_AndDropsHour()
        {
            // The text is read as day/month/year, and any time after the date is dropped.
            Assert.Equal(new DateTime(2026, 12, 14), DateParser.GetDate("14/12/2026"));
            Assert.Equal(new DateTime(2026, 12, 14), DateParser.GetDate("14/12/2026 23:59:59"));
            // Single-digit day and month are accepted: 1/2 is the first of February.
            Assert.Equal(new DateTime(2026, 2, 1), DateParser.GetDate("1/2/2026"));
        }

        [Fact]
        public void DateParser_GetDateTime_ReadsTime_OrMidnightWithoutIt()
        {
            // GetDateTime keeps the time. Without a time part, the result is midnight of that day.
            Assert.Equal(new DateTime(2026, 12, 14, 10, 30, 15), DateParser.GetDateTime("14/12/2026 10:30:15"));
            Assert.Equal(new DateTime(2026, 12, 14), DateParser.GetDateTime("14/12/2026"));
        }

        /// <summary>
        /// The defaults leave two properties set and Nota null, so the dump covers a string, an int
        /// and a null.
        /// </summary>
        private class Huesped
        {
            public string Nombre { get; set; } = "Ana";
            public int Noches { get; set; } = 3;
            public string Nota { get; set; }
        }

        [Fact]
        public void ObjectGenie_ObjectToString_ListsPropertiesAndNull()
        {
            // The dump is <TypeName> followed by one <Property="value"/> per property; a null is
            // written as Null.
            Assert.Equal("<Huesped><Nombre=\"Ana\"/><Noches=\"3\"/><Nota=\"Null\"/></Huesped>", ObjectGenie.ObjectToString(new Huesped()));
        }

        [Fact]
        public void Enigma_EncriptarDesencriptar_RoundTrips()
        {
            // Texts of 16+ bytes too: on .NET 6+ one CryptoStream.Read may return less than the whole text, so
            // Desencriptar reads until the stream ends (ReadAtLeast).
            foreach (string s in new[] { "", "clave", "Contraseña ñ €", new string('x', 5000) })
            {
                string cifrado = Enigma.Encriptar(s);
                Assert.NotEqual(s, cifrado);
                Assert.Equal(s, Enigma.Desencriptar(cifrado));
            }
        }

        // Sets app settings in memory (null = absent) for the body, then puts the old values back.
        private static void ConAppSettings(Action body, params (string Clave, string Valor)[] valores)
        {
            // AppSettings is read-only, so the code unlocks it by setting the non-public
            // IsReadOnly of NameObjectCollectionBase through reflection.
            NameValueCollection app = ConfigurationManager.AppSettings;
            PropertyInfo soloLectura = typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance);
            // The old values are captured before anything is written; a key that was absent is
            // captured as null.
            var antes = valores.Select(v => (v.Clave, Valor: app[v.Clave])).ToArray();
            soloLectura.SetValue(app, false);
            try
            {
                foreach (var v in valores) app[v.Clave] = v.Valor;
                body();
            }
            finally
            {
                // Runs in finally, so the old values come back even when the body or an assertion
                // throws. The collection is then locked again for the rest of the process.
                foreach (var v in antes) app[v.Clave] = v.Valor;
                soloLectura.SetValue(app, true);
            }
        }

        /// <summary>
        /// Creates a new folder under the temp path, named with a GUID in "N" format so that runs
        /// never share a folder, and returns its full path.
        /// </summary>
        private static string DirTemporal() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "mgt_" + Guid.NewGuid().ToString("N"))).FullName;

        // The values of one entry of the logging stand-in's file, whatever their order and layout.
        private static string[] Valores(string linea) => linea.Split('|').Select(v => v.Trim()).ToArray();

        [Fact]
        public void LogGenie_ErrorLogSave_WritesOneEntryPerCallWithItsValuesThroughLogger()
        {
            // The enterprise_log setting points LogGenie at this file inside the private temp
            // folder.
            string dir = DirTemporal(), log = Path.Combine(dir, "enterprise.log");
            // A fixed timestamp lets the first entry be found by parsing its values, whatever
            // format the file uses.
            var cuando = new DateTime(2031, 12, 14, 10, 30, 0);
            try
            {
                ConAppSettings(() =>
                {
                    LogGenie.ErrorLogSave(new Excepcion
                    {
                        EventID = 4711, Priority = 271, Severity = TraceEventType.Warning, Title = "Checkin", MachineName = "HOST",
                        Timestamp = cuando, ProcessID = "p1", Message = "primera" + Environment.NewLine + "segunda"
                    });
                    LogGenie.ErrorLogSave("Cierre", 5, "sin turno", TraceEventType.Error);
                    LogGenie.ErrorLogSave("caída", 9);
                }, ("enterprise_log", log));

                string[] lineas = File.ReadAllLines(log);
                // Each of the three calls must give exactly one line. The two-line message at the
                // top therefore has to be kept in a single entry, which the check below confirms.
                Assert.Equal(3, lineas.Length);
                string[] v = Valores(lineas[0]);
                foreach (string valor in new[] { "General", "Warning", "271", "4711", "Checkin", "HOST", "p1", "Principal" })
                    Assert.Contains(valor, v);
                Assert.Contains(v, x => DateTime.TryParse(x, out DateTime d) && d == cuando);
                Assert.Contains(v, x => x.Contains("primera") && x.Contains("segunda"));
                v = Valores(lineas[1]);
                // The short overload is expected to log the current machine name and the default
                // category and priority, not values from the caller.
                foreach (string valor in new[] { "General", "Error", "16", "Cierre", Environment.MachineName, "Principal", "sin turno" })
                    Assert.Contains(valor, v);
                v = Valores(lineas[2]);
                foreach (string valor in new[] { "General", "Exception", "Principal", "caída" })
                    Assert.Contains(valor, v);
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void LogGenie_ErrorLogSave_MissingLogFolder_CarriesOnThroughTheEventLog()
        {
            // The folder in this path is never created, so writing the log file fails.
            string log = Path.Combine(Path.GetTempPath(), "mgt_" + Guid.NewGuid().ToString("N"), "enterprise.log");
            // The fallback entry lands in EventLog.log next to the test binaries. Its current
            // length is recorded so that only text added by this call is searched.
            string eventos = Path.Combine(AppContext.BaseDirectory, "EventLog.log");
            long antes = File.Exists(eventos) ? new FileInfo(eventos).Length : 0;
            ConAppSettings(() => LogGenie.ErrorLogSave("caída", 9), ("enterprise_log", log));
            Assert.False(File.Exists(log));
            Assert.Contains("Helper.ErrorLogSave", File.ReadAllText(eventos).Substring((int)antes));
        }

        [Fact]
        public void LogGenie_LogIntoFile_WritesOnlyWithEnableTrace_AndBacksUpAtKbyteslog()
        {
            string dir = DirTemporal(), log = Path.Combine(dir, "sub", "trace.log"), bak = Path.Combine(dir, "bak"), relativo = Sesion.Unico("respaldo");
            try
            {
                // With EnableTrace absent, nothing is written even when the call asks for it. At
                // the next line, EnableTrace is true but the call's flag is false. Both must be on
                // for a write.
                ConAppSettings(() => LogGenie.LogIntoFile("x", log, true), ("EnableTrace", null));
                ConAppSettings(() => LogGenie.LogIntoFile("x", log, false), ("EnableTrace", "true"));
                Assert.False(File.Exists(log));

                // 1100 characters are more than the 1 KB set by kbyteslog "1". After "uno" the
                // file is a few bytes, so this text is appended; then the file is over 1 KB, so
                // the next call moves it to the backup folder first.
                string grande = new string('g', 1100);
                ConAppSettings(() =>
                {
                    LogGenie.LogIntoFile("uno", log, true);   // creates the missing folder
                    LogGenie.LogIntoFile(grande, log, true);  // file was < 1 KB: appended
                    Assert.Equal(new[] { "uno", grande }, File.ReadAllLines(log));
                    LogGenie.LogIntoFile("tres", log, true);  // file >= 1 KB: moved to backup first
                }, ("EnableTrace", "true"), ("kbyteslog", "1"), ("backup_patch", bak));

                Assert.Equal(new[] { "tres" }, File.ReadAllLines(log));
                // The backup is named trace_*.bak in the backup_patch folder and holds the two
                // lines written before the size limit was reached.
                string respaldo = Assert.Single(Directory.GetFiles(bak, "trace_*.bak"));
                Assert.Equal(new[] { "uno", grande }, File.ReadAllLines(respaldo));

                // A backup folder named relative to the working folder keeps its fresh backups too.
                ConAppSettings(() =>
                {
                    LogGenie.LogIntoFile(grande, log, true);
                    LogGenie.LogIntoFile("cuatro", log, true);
                }, ("EnableTrace", "true"), ("kbyteslog", "1"), ("backup_patch", relativo));
                Assert.Single(Directory.GetFiles(relativo, "trace_*.bak"));
            }
            finally
            {
                Directory.Delete(dir, true);
                // The relative backup folder lies outside dir, so it has to be removed separately.
                if (Directory.Exists(relativo)) Directory.Delete(relativo, true);
            }
        }
    }
}
