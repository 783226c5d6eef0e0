using System;
using System.Data;
using System.Globalization;

namespace DataAccess
{
    public static class CustomExtension
    {
        /// <summary>
        /// true when the table holds rows
        /// </summary>
        public static bool DtHasRows(this DataTable dt)
        {
            return dt != null && dt.Rows.Count > 0;
        }

        /// <summary>
        /// yyyy/MM/dd HH:mm:ss
        /// </summary>
        public static string ToDateTime(this DateTime dt)
        {
            // InvariantCulture keeps '/' and ':' as written, and ExportFile splits on them.
            return dt.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public static int ToInt32(this string value)
        {
            // Non-numeric text throws. A null string gives 0.
            return Convert.ToInt32(value);
        }
    }
}
