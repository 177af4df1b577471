/*
 * Parses dates from text and formats them with a two-digit day and month. The parsers accept only
 * dates that fall strictly between SmallDateTimeFirst and SmallDateTimeLast.
 */
using System;
using System.Globalization;

namespace JallaRa.DateTimeUtils
{
    public class DateTimeUtil
    {
        /// <summary>
        /// These bounds match the range of the SQL Server smalldatetime type. The checks below use
        /// strict comparisons, so a value equal to either bound is rejected.
        /// </summary>
        public readonly static DateTime SmallDateTimeFirst = new DateTime(1900, 1, 1, 0, 0, 0);
        public readonly static DateTime SmallDateTimeLast = new DateTime(2079, 6, 6, 23, 59, 59);

        public static bool TryParse(string textDate, out DateTime parsedDate)
        {
            return TryParse(textDate, true, out parsedDate);
        }
        public static bool TryParse(string textDate, bool validateSmalldatetime, out DateTime parsedDate)
        {
            bool res = false;
            CultureInfo ci = CultureInfo.CurrentCulture;
            
            try
            {
                // Parsing uses the current culture's date format, so the same text can give a
                // different date, or fail, depending on the thread culture. The catch retries with
                // the default overload.
                res = DateTime.TryParse(textDate, ci.DateTimeFormat, DateTimeStyles .None, out parsedDate);
            }
            catch
            {
                res = DateTime.TryParse(textDate, out parsedDate);
            }
            if (res)
            {
                res = (parsedDate > SmallDateTimeFirst && parsedDate < SmallDateTimeLast);
            }
            return res;
        }
        public static bool TryParse(string day, string month, string year, out DateTime parsedDate)
        {
            bool res = false;
            CultureInfo ci = CultureInfo.CreateSpecificCulture("en-US");
            // Builds month/day/year text and reads it with the en-US format. For example, day 5,
            // month 3 and year 1999 give 3/5/1999, the fifth of March. Out-of-range parts make the
            // parse fail.
            string textDate = (month + @"/" + day + @"/" + year);

            try
            {
                res = DateTime.TryParse(textDate, ci, DateTimeStyles.None, out parsedDate);
            }
            catch
            {
                res = DateTime.TryParse(textDate, out parsedDate);
            }
            if (res)
            {
                res = (parsedDate > SmallDateTimeFirst && parsedDate < SmallDateTimeLast);
            }
            return res;
        }
        public static string ToMaskString(DateTime date)
        {
            string dateString = "";
            CultureInfo ci = CultureInfo.CurrentCulture;
            try
            {
                string mask = ci.DateTimeFormat.ShortDatePattern;
                // The culture's own separator is swapped for / only so the d and M letters can be
                // counted. In a custom format, / stands for the provider's date separator, so the
                // output still uses the culture's separator.
                string newmask = mask.Replace(ci.DateTimeFormat.DateSeparator , "/");
                // A single d or M is doubled, turning d/M/yyyy into dd/MM/yyyy. A pattern without
                // the letter gives -1 on both sides, and Replace then changes nothing.
                if (newmask.IndexOf("d") == newmask.LastIndexOf("d"))
                {
                    newmask = newmask.Replace("d", "dd");
                }
                if (newmask.IndexOf("M") == newmask.LastIndexOf("M"))
                {
                    newmask = newmask.Replace("M", "MM");
                }
                dateString = date.ToString(newmask, ci.DateTimeFormat);
            }
            catch
            {
                // Any formatting failure falls back to the plain short date string.
                dateString = date.ToShortDateString();                
            }
            return dateString;
        }
    }
}
