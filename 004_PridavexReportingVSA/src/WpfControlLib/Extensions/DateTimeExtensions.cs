using System;
using System.Globalization;

namespace WpfControlLib.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The text a record field holds for a date and time (sortable, culture independent).
        /// </summary>
        public static string ToPridavexStringValue(this DateTime value)
        {
            return value.ToString("s", CultureInfo.InvariantCulture);
        }
    }
}
