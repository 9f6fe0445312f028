/*
 * Lists the printers installed on the machine that runs this code. It returns them either as an
 * HTML select for a page or as a table of each printer's paper sizes. Both methods walk
 * PrinterSettings.InstalledPrinters on their own and share no state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Data;

namespace Seven.Front.Printing
{
    public class Tools
    {
        /// <summary>
        /// The leading empty option lets the list start with no printer chosen. Each name is
        /// HTML-encoded both as value and as text, so quotes or angle brackets in a printer name do
        /// not break the markup.
        /// </summary>
        public static string ImpresorasCombo()
        {
            string s = "<select id=\"cbImpresora\" name=\"cbImpresora\" onclick=\"SetImpresora();\" style=\"width: 200px;\" >";
            s += "<option value=\"\"></option>";
            foreach (string Impresora in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                s += "<option value=\"" + WebUtility.HtmlEncode(Impresora) + "\">" + WebUtility.HtmlEncode(Impresora) + "</option>";
            }
            s += "</select>";
            return s;
        }
        public static DataTable DebugImpresoras()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("Impresora"));
            dt.Columns.Add(new DataColumn("PaperName"));
            dt.Columns.Add(new DataColumn("RawKind"));
            dt.Columns.Add(new DataColumn("Kind"));
            dt.Columns.Add(new DataColumn("Width"));
            dt.Columns.Add(new DataColumn("Height"));

            // A single PrintDocument is reused: setting PrinterName points its PrinterSettings at
            // the next printer before PaperSizes is read.
            System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
            foreach (string Impresora in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                pd.PrinterSettings.PrinterName = Impresora;
                pd.DefaultPageSettings.Landscape = false;
                IEnumerable<System.Drawing.Printing.PaperSize> PaperSizes = pd.PrinterSettings.PaperSizes.Cast<System.Drawing.Printing.PaperSize>();
                // Each printer first gets a marker row with "---" and zero sizes, so a printer
                // that reports no paper sizes still appears and each printer's block is easy to
                // find.
                DataRow dr = dt.NewRow();
                dr["Impresora"] = Impresora;
                dr["PaperName"] = "---";
                dr["RawKind"] = "---";
                dr["Kind"] = "---";
                dr["Width"] = 0;
                dr["Height"] = 0;
                dt.Rows.Add(dr);
                foreach (System.Drawing.Printing.PaperSize ps in PaperSizes)
                {
                    dr = dt.NewRow();
                    dr["Impresora"] = Impresora;
                    dr["PaperName"] = ps.PaperName;
                    dr["RawKind"] = ps.RawKind;
                    dr["Kind"] = ps.Kind;
                    // PaperSize reports Width and Height in hundredths of an inch; RawKind is the
                    // driver's numeric paper code and Kind its PaperKind value.
                    dr["Width"] = ps.Width;
                    dr["Height"] = ps.Height;
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }
    }
}
