// Stand-in for System.Data.SqlClient.SqlParameter (SQL Server cannot run here): holds a typed
// parameter and turns it into a MySqlConnector parameter for MariaDB, converting the value to its
// SqlDbType and cutting strings to the declared size, as SQL Server's client does.
using System;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlParameter
    {
        public SqlParameter(string parameterName, SqlDbType dbType, int size)
        {
            ParameterName = parameterName;
            SqlDbType = dbType;
            Size = size;
        }

        public string ParameterName { get; set; }
        public SqlDbType SqlDbType { get; set; }
        public int Size { get; set; }
        public object Value { get; set; }

        internal bool IsString
        {
            get { return SqlDbType == SqlDbType.VarChar || SqlDbType == SqlDbType.Char || SqlDbType == SqlDbType.Text; }
        }

        internal MySqlParameter ToMySql()
        {
            // SqlClient reports a missing parameter as a SqlException from the server when the
            // command runs; this stub throws InvalidOperationException while it builds the MariaDB
            // command, before anything is sent.
            if (Value == null)
                // SQL Server sends no value for a parameter whose Value is null (DBNull.Value is NULL).
                throw new InvalidOperationException("The parameterized query expects the parameter '"
                    + ParameterName + "', which was not supplied.");
            var p = new MySqlParameter { ParameterName = ParameterName, Value = ConvertValue(Value) };
            // SqlDbType values not listed here, NVarChar among them, set no MySqlDbType, so
            // MySqlConnector infers the type from the value, and ConvertValue returns such values
            // unconverted.
            switch (SqlDbType)
            {
                case SqlDbType.Int: p.MySqlDbType = MySqlDbType.Int32; break;
                case SqlDbType.SmallInt: p.MySqlDbType = MySqlDbType.Int16; break;
                case SqlDbType.TinyInt: p.MySqlDbType = MySqlDbType.UByte; break;
                case SqlDbType.Bit: p.MySqlDbType = MySqlDbType.Bool; break;
                case SqlDbType.VarChar: p.MySqlDbType = MySqlDbType.VarChar; break;
                case SqlDbType.Text: p.MySqlDbType = MySqlDbType.VarChar; break;
                case SqlDbType.Char: p.MySqlDbType = MySqlDbType.String; break;
                case SqlDbType.DateTime: p.MySqlDbType = MySqlDbType.DateTime; break;
                case SqlDbType.Date: p.MySqlDbType = MySqlDbType.Date; break;
                case SqlDbType.Money:
                case SqlDbType.Decimal: p.MySqlDbType = MySqlDbType.Decimal; break;
                case SqlDbType.Float: p.MySqlDbType = MySqlDbType.Double; break;
            }
            return p;
        }

        object ConvertValue(object value)
        {
            if (value is DBNull)
                return value;
            switch (SqlDbType)
            {
                case SqlDbType.Int: return Convert.ToInt32(value);
                case SqlDbType.SmallInt: return Convert.ToInt16(value);
                case SqlDbType.TinyInt: return Convert.ToByte(value);
                case SqlDbType.Bit: return Convert.ToBoolean(value);
                case SqlDbType.DateTime: return Convert.ToDateTime(value);
                case SqlDbType.Date: return Convert.ToDateTime(value).Date;
                case SqlDbType.Money:
                case SqlDbType.Decimal: return Convert.ToDecimal(value);
                case SqlDbType.Float: return Convert.ToDouble(value);
                case SqlDbType.VarChar:
                case SqlDbType.Char:
                case SqlDbType.Text:
                    string s = Convert.ToString(value);
                    return Size > 0 && s.Length > Size ? s.Substring(0, Size) : s;
                default: return value;
            }
        }
    }
}
