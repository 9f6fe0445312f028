using System;
using System.Data;
using Newtonsoft.Json;

namespace Seven.Front.Settings.Globals
{
    /// <summary>
    /// Helper class for jqGrid plugin using JSON data
    /// </summary>
    public class jqGridGenie
    {
        /// <summary>
        /// Serialize the DataTable to a JSON object
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string DataTableToJQGridJSON(DataTable data)
        {
            //Define the amount of rows and pages that the JSON data should have
            int rowCount = data.Rows.Count;
            int pages = 0;

            //Calculate the amount of pages if rows where detected
            if (rowCount > 0)
            {
                // Total pages assume 50 rows a page, so 120 rows gives 3 and 0 rows gives 0. The
                // page is always 1, and every row is written whatever the total.
                pages = Convert.ToInt32(Math.Ceiling((double)rowCount / 50));
            }

            //Start the JSON data with the predefined list template
            string jsonData = "{\"page\": \"1\", \"total\": \"" + pages + "\", \"records\": \"" + rowCount + "\", \"rows\": [";

            //Define variables that will help us focus on the specific record we are trying to display
            Boolean firstRow = true;
            Boolean firstCol = true;

            //Iterate through the rows and convert the data to JSON
            foreach (DataRow row in data.Rows)
            {
                //The first row shouldn't have the comma separator
                if (!firstRow)
                {
                    jsonData += ", ";
                }
                else
                {
                    firstRow = false;
                }
                // The first column is the row id and is also repeated as the first cell, so it
                // must be unique per row for jqGrid to tell rows apart.
                jsonData += "{ \"id\": \"" + CrazyGenie.JSONPurifier(row[0].ToString()) + "\", \"cell\": [ ";

                //Reset the variable, since we are calculating a new row conversion
                firstCol = true;
                //Iterate on the columns and add them to the JSON, after we are done, the JSON will be complete and returned
                foreach (Object item in row.ItemArray)
                {
                    if (!firstCol)
                    {
                        jsonData += ", ";
                    }
                    else
                    {
                        firstCol = false;
                    }
                    // Every value is written as a JSON string, numbers included, and DBNull prints
                    // as an empty string.
                    jsonData += "\"" + CrazyGenie.JSONPurifier(item.ToString()) + "\"";
                }
                jsonData += " ] }";
            }
            jsonData += "] }";
            return jsonData;
        }

        /// <summary>
        /// Read a DataTable and convert them to a JQGrid Combo-Type
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string DataTableToJQGridCombo(DataTable data)
        {
            string jsonData;
            // Builds jqGrid's key:label;key:label form. A row (1, "Red", "X") becomes 1:Red - X,
            // with the first column as the key and the rest joined by " - ". An empty table gives
            // value:"".
            jsonData = "value:\"";
            Boolean firstRow = true;
            foreach (DataRow row in data.Rows)
            {
                Boolean firstCol = true;
                Boolean firstWall = true;

                if (!firstRow)
                {
                    jsonData += ";";
                }
                else
                {
                    firstRow = false;
                }
                foreach (Object item in row.ItemArray)
                {
                    if (!firstCol)
                    {
                        if (!firstWall)
                        {
                            jsonData += " - ";
                        }
                        else
                        {
                            firstWall = false;
                        }
                    }
                    jsonData += CrazyGenie.JSONPurifier(item.ToString().Trim());
                    if (firstCol)
                    {
                        jsonData += ":";
                        firstCol = false;
                    }
                }
            }
            jsonData += "\"";
            return jsonData;

        }

        /// <summary>
        /// Read a string using JSON specs and convert them to a DataTable
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static DataTable JQGridJSONToDataTable(string json)
        {
            // Expects a JSON array of row objects, not the page/total/records/rows shape written
            // by DataTableToJQGridJSON.
            return (DataTable)JsonConvert.DeserializeObject(json, typeof(DataTable));
        }
    }
}
