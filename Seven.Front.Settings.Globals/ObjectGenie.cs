/*
 * Reflection helpers that turn objects into text or tables. ObjectToString writes one element per
 * public property of the object's runtime type. ToDataTable builds one column per property of T
 * and one row per list item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;

namespace Seven.Front.Settings.Globals
{
    /// <summary>
    /// Object Helper class
    /// </summary>
    public class ObjectGenie
    {
        /// <summary>
        /// Transform a object to a XML format string
        /// </summary>
        /// <param name="xObjecto"></param>
        /// <returns></returns>
        public static string ObjectToString(Object xObjecto)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                Type TipoObjeto = xObjecto.GetType();
                string NombreObjeto = TipoObjeto.Name;

                System.Reflection.PropertyInfo[] pi = TipoObjeto.GetProperties();

                // For an object of type P with Id 5 and Name null, the result is
                // <P><Id="5"/><Name="Null"/></P>.
                sb.Append("<" + NombreObjeto + ">");
                foreach (System.Reflection.PropertyInfo item in pi)
                {
                    string NombreItem = item.Name;
                    // A null property value becomes the text Null; other values use their ToString
                    // output.
                    string ValorItem = object.Equals(item.GetValue(xObjecto, item.GetIndexParameters()), null) ? "Null" : item.GetValue(xObjecto, item.GetIndexParameters()).ToString();
                    sb.Append("<" + NombreItem + "=\"" + ValorItem + "\"/>");
                }
                sb.Append("</" + NombreObjeto + ">");

                return sb.ToString();
            }
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// Convert a Ilist<T> to a DataTable
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <returns></returns>
        public static DataTable ToDataTable<T>(IList<T> list)
        {
            // Create column names
            PropertyDescriptorCollection theProperties = TypeDescriptor.GetProperties(typeof(T));
            DataTable theTable = new DataTable();
            // Create Columns
            for (int i = 0; i < theProperties.Count; i++)
            {
                PropertyDescriptor prop = theProperties[i];
                // DataColumn cannot take Nullable types, so an int? property becomes an Int32
                // column, and its nulls are stored as DBNull below.
                theTable.Columns.Add(prop.Name, System.Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
            }
            // One buffer is reused for every item. Rows.Add copies the values into the new row, so
            // refilling the buffer does not change earlier rows.
            object[] values = new object[theProperties.Count];
            foreach (T Element in list)
            {

                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = theProperties[i].GetValue(Element) ?? DBNull.Value;
                }
                theTable.Rows.Add(values);
            }

            // An empty list yields a table with all columns and no rows.
            return theTable;
        }
    }
}
