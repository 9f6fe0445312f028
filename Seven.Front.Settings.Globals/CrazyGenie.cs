using System.Text;

namespace Seven.Front.Settings.Globals
{
    /// <summary>
    /// Cleaners for texts that go into JSON and dates that are shown without their hour.
    /// </summary>
    public class CrazyGenie
    {
        /// <summary>
        /// Escapes a text so it can stand between double quotes in a JSON string.
        /// </summary>
        public static string JSONPurifier(string texto)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in texto)
            {
                if (c == '"' || c == '\\')
                    sb.Append('\\').Append(c);
                else if (c == '\n')
                    sb.Append("\\n");
                else if (c == '\r')
                    sb.Append("\\r");
                else if (c == '\t')
                    sb.Append("\\t");
                else if (c < ' ')
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Drops the hour from a date text ("14/12/2026 0:00:00" gives "14/12/2026").
        /// </summary>
        public static string DateHourCleaner(string fecha)
        {
            fecha = fecha.Trim();
            int espacio = fecha.IndexOf(' ');
            return espacio < 0 ? fecha : fecha.Substring(0, espacio);
        }
    }
}
