/*
 * Builds a paged, read-only table of log entries between two dates. It reads one page from
 * Logica.GetLogSheet, copies the three displayed columns into a new DataTable, and returns what
 * MTabla generates for it.
 */
using System;
using System.Data;
using Maestro;
using Seven.Front.Objects;

namespace Seven.Front.Business
{
    public class Tablas
    {
        public static string LogSheet(DateTime Inicio, DateTime Final, int Pagina, Identidad iden)
        {
            int _MaxPags = 0;
            DataTable dt = Logica.GetLogSheet(Inicio, Final, Pagina, iden);
            try
            {
                // The page count comes from the Total column of the first row. An empty result
                // throws IndexOutOfRangeException and falls back to one page.
                _MaxPags = Int32.Parse(dt.Rows[0]["Total"].ToString());
            }
            catch (IndexOutOfRangeException)
            {
                _MaxPags = 1;
            }
            DataTable dt2 = new DataTable();
            dt2.Columns.Add(new DataColumn("Marca"));
            dt2.Columns.Add(new DataColumn("desc_opc"));
            dt2.Columns.Add(new DataColumn("observaciones"));

            foreach (DataRow dr in dt.Rows)
            {
                DataRow dr2 = dt2.NewRow();
                // Two non-breaking spaces keep the Marca text apart from the next column.
                dr2["Marca"] = dr["Marca"] + "&nbsp;&nbsp;";
                dr2["desc_opc"] = dr["desc_opc"];
                dr2["observaciones"] = dr["observaciones"];
                dt2.Rows.Add(dr2);
            }

            MTabla _Tabla = new MTabla();
            _Tabla.Datos = dt2;
            // The headers are label keys, and the column widths 20, 30 and 50 add up to 100.
            _Tabla.NombreCols = new string[] { "LblGENDate", "LblGENPermit", "LblGENObservations" };
            _Tabla.AnchoCols = new int[] { 20, 30, 50 };
            _Tabla.Edita = false;
            _Tabla.Elimina = false;
            _Tabla.Pagina = Pagina;
            _Tabla.MaxPags = _MaxPags;
            _Tabla.Nombre = "log";
            _Tabla.MostrarPrimaria = true;
            _Tabla.Imprime = false;
            return _Tabla.Generar();
        }
    }
}
