using System;

namespace Seven.Front.Settings.Globals
{
    /// <summary>
    /// Class for parsing a string to DateTime
    /// </summary>
    public class DateParser
    {
        /// <summary>
        /// return a DateTime from a string in format dd/MM/yyyy
        /// </summary>
        /// <param name="Date"></param>
        /// <returns></returns>
        public static DateTime GetDate(string Date)
        {
            // Null input throws NullReferenceException, which is not caught here.
            try
            {
                // Keeps the first ten characters and drops any time part, while shorter strings
                // stay as they are. When a time follows, day and month need two digits.
                Date = Date.Remove(10);//si no quitamos la hora hara headaches infernales
            }
            catch (ArgumentOutOfRangeException)
            {//just to intercept the exception
            }

            string[] date = Date.Split('/');
            int day = int.Parse(date[0].Trim());
            int month = Convert.ToInt32(date[1].Trim());
            int year = Convert.ToInt32(date[2].Trim());
            return new DateTime(year, month, day);
        }

        /// <summary>
        /// return a DateTime from a string in format dd/MM/yyyy hh:mm:ss
        /// </summary>
        /// <param name="Date"></param>
        /// <returns></returns>
        public static DateTime GetDateTime(string Date)
        {//parsea una fecha con formato dd/MM/yyyy hh:mm:ss a DateTime 
            int hours = 0;
            int minutes = 0;
            int seconds = 0;


            try
            {
                string horas = Date.Split(' ')[1];
                string[] h = horas.Split(new char[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries);
                hours = Int32.Parse(h[0].Trim());
                minutes = Int32.Parse(h[1].Trim());
                seconds = Int32.Parse(h[2].Trim());
                // This runs only if all three time fields parsed. The trailing space left after
                // the year is trimmed below. With "10:30" the time stays in the string and the
                // year fails to parse.
                Date = Date.Replace(horas, "");
            }
            catch (ArgumentOutOfRangeException) {//just to intercept the exception
            }
            catch (IndexOutOfRangeException) {//no time part in the string
            }

            string[] date = Date.Split('/');
            int day = Int32.Parse(date[0].Trim());
            int month = Convert.ToInt32(date[1].Trim());
            int year = Convert.ToInt32(date[2].Trim());

            
            return new DateTime(year, month, day, hours, minutes, seconds);
        }
    }
}
