/*
 * Enumerates the printers installed on the machine running this code, either as an HTML select for
 * a page or as a diagnostic table of each printer's paper sizes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Drawing.Printing;
using System.Data;

namespace Seven.Front.Settings.Printing
{
    public class Tools
    {
        public static String ImpresorasCombo()
        {
            String strIMP = "<select id=\"cbImpresora\" name=\"cbImpresora\" onclick=\"SetImpresora();\" style=\"width: 130px;\" >";
            // Empty first option so that no printer is selected initially.
            strIMP += "<option value=\"\"></option>";
            foreach (String strPrinter in PrinterSettings.InstalledPrinters)
            {
                // The printer name is HTML-encoded for both the option value and its visible text.
                strIMP += "<option value=\"" + WebUtility.HtmlEncode(strPrinter) + "\">" + WebUtility.HtmlEncode(strPrinter) + "</option>";
            }
            strIMP += "</select>";
            return strIMP;
        }

        public static DataTable DebugImpresoras()
        {
            // Columns are created with names only, so every value is stored in a string-typed
            // column.
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("Impresora"));
            dt.Columns.Add(new DataColumn("PaperName"));
            dt.Columns.Add(new DataColumn("RawKind"));
            dt.Columns.Add(new DataColumn("Kind"));
            dt.Columns.Add(new DataColumn("Width"));
            dt.Columns.Add(new DataColumn("Height"));

            // One PrintDocument is reused, and setting PrinterName switches the printer whose
            // PaperSizes are read.
            System.Drawing.Printing.PrintDocument prnDoc = new System.Drawing.Printing.PrintDocument();
            foreach (String strPrinter in PrinterSettings.InstalledPrinters)
            {
                DataRow dr;
                prnDoc.PrinterSettings.PrinterName = strPrinter;
                prnDoc.DefaultPageSettings.Landscape = false;
                IEnumerable<System.Drawing.Printing.PaperSize> paperSizes = prnDoc.PrinterSettings.PaperSizes.Cast<System.Drawing.Printing.PaperSize>();

                // A marker row with "---" and zero sizes opens each printer's group, so a printer
                // with no paper sizes still appears once.
                dr = dt.NewRow();
                dr["Impresora"] = strPrinter;
                dr["PaperName"] = "---";
                dr["RawKind"] = "---";
                dr["Kind"] = "---";
                dr["Width"] = 0;
                dr["Height"] = 0;
                dt.Rows.Add(dr);
                
                foreach (System.Drawing.Printing.PaperSize p in paperSizes)
                {
                    dr = dt.NewRow();
                    dr["Impresora"] = strPrinter;
                    dr["PaperName"] = p.PaperName;
                    dr["RawKind"] = p.RawKind;
                    dr["Kind"] = p.Kind;
                    // PaperSize widths and heights are in hundredths of an inch.
                    dr["Width"] = p.Width;
                    dr["Height"] = p.Height;
                    dt.Rows.Add(dr);
                }
            }

            return dt;
        }

    }
}
