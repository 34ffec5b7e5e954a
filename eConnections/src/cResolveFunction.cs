/*
 * Builds SQL expression text that pulls the year or month out of a date field, choosing the
 * function syntax by database type. The field string is concatenated in as given, so callers pass
 * a column name or expression.
 */
using System;

namespace eConnections
{
    public class cResolveFunction
    {
        public static string Year(string field, cConections.TypeDB tipo)
        {
            switch (tipo)
            {
                case cConections.TypeDB.MySQL:
                    return "YEAR(" + field + ")";
                case cConections.TypeDB.SQLServer:
                    return "";
                case cConections.TypeDB.SQLite:
                    // strftime returns text such as '2024'. The cast turns it into 2024, so callers
                    // get a number just as they do from MySQL's YEAR.
                    return "CAST(strftime('%Y', " + field + ") AS INTEGER)";
                // Any database type without a case here raises ArgumentException instead of
                // returning text.
                default:
                    throw new ArgumentException("Base de dato no reconocida.");
            }
        }

        public static string Month(string field, cConections.TypeDB tipo)
        {
            switch (tipo)
            {
                case cConections.TypeDB.MySQL:
                    return "MONTH(" + field + ")";
                case cConections.TypeDB.SQLServer:
                    return "";
                case cConections.TypeDB.SQLite:
                    // strftime with '%m' yields zero-padded text such as '03'; the cast turns it
                    // into 3, matching MySQL's MONTH.
                    return "CAST(strftime('%m', " + field + ") AS INTEGER)";
                default:
                    throw new ArgumentException("Base de dato no reconocida.");
            }
        }
    }
}
