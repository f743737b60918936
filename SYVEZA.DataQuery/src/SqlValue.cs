/*
 * Helpers that prepare values before they are concatenated into SQL text.
 */
using System;

namespace SYVEZA.DataQuery
{
    static internal class SqlValue
    {
        static public string Text(string strValue)
        {
            // Doubling quotes keeps them literal, so O'Neil becomes O''Neil.
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        static public bool IsNumber(string strValue)
        {
            long lTemp;
            return long.TryParse(strValue, out lTemp);
        }
    }
}
