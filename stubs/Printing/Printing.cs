// Stand-in for System.Drawing.Printing (a device: the machine's printers). It is compiled into
// the two Printing projects. The printers and their paper sizes come from a plain file named by
// the environment variable SEVEN_PRINTERS, one line per paper, tab-separated:
// printer, paper name, kind number, width, height (hundredths of an inch). A line with the
// printer alone lists a printer without papers; lines starting with # are comments.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Drawing.Printing
{
    public class PaperSize
    {
        public string PaperName { get; set; }
        public int RawKind { get; set; }
        public int Kind { get { return RawKind; } }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class PageSettings
    {
        public bool Landscape { get; set; }
    }

    public class PrinterSettings
    {
        public string PrinterName { get; set; }

        private static List<string[]> Lines()
        {
            List<string[]> lines = new List<string[]>();
            string path = Environment.GetEnvironmentVariable("SEVEN_PRINTERS");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return lines;
            foreach (string line in File.ReadAllLines(path))
                if (line.Trim().Length > 0 && !line.StartsWith("#"))
                    lines.Add(line.Split('\t'));
            return lines;
        }

        public static IEnumerable InstalledPrinters
        {
            get
            {
                List<string> printers = new List<string>();
                foreach (string[] f in Lines())
                    if (!printers.Contains(f[0]))
                        printers.Add(f[0]);
                return printers;
            }
        }

        public IEnumerable PaperSizes
        {
            get
            {
                List<PaperSize> sizes = new List<PaperSize>();
                foreach (string[] f in Lines())
                    if (f[0] == PrinterName && f.Length >= 5)
                        sizes.Add(new PaperSize { PaperName = f[1], RawKind = int.Parse(f[2]), Width = int.Parse(f[3]), Height = int.Parse(f[4]) });
                return sizes;
            }
        }
    }

    public class PrintDocument
    {
        public PrinterSettings PrinterSettings { get; set; } = new PrinterSettings();
        public PageSettings DefaultPageSettings { get; set; } = new PageSettings();
    }
}
