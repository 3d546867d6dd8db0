/*
 * Turns the time text shown by each platform into a local DateTime. Twitter times are absolute
 * stamps. Facebook and Reddit times are relative, so those methods pull out all the letters and
 * all the digits separately and subtract the amount from now. A string with no digits, or with a
 * unit the method does not know, gives now minus 9 hours.
 */
using System;
using System.Text.RegularExpressions;

namespace FenlaTro.Collector.Common
{
    public class DateTimeUtils
    {
        /// <summary>
        /// DateTime.Parse leaves the value's Kind as Unspecified, and ToLocalTime treats
        /// Unspecified as UTC, so the stamp is shifted into local time.
        /// </summary>
        public static DateTime TwitterTime(string time)
        {

            // Drops the "T" and ".000Z", parses the UTC time and converts it to local time.
            return  DateTime.Parse(time.Replace("T", " ").Replace(".000Z", "")).ToLocalTime(); 
        }
        public static DateTime FacebookTime(string time)
        {
            DateTime now = DateTime.Now;
            // All letters and all digits are joined separately, so "5 hrs" gives unit "hrs" and
            // amount 5, which returns now minus 5 hours.
            MatchCollection mc1 = Regex.Matches(time, "[A-Za-z]");
            string days1 = "";
            string days2;
            foreach (var item1 in mc1)
            {
                days1 += item1.ToString();
            }

            MatchCollection mc2 = Regex.Matches(time, "[0-9]");
            days2 = "";
            foreach (var item2 in mc2)
            {
                days2 += item2.ToString();
            }

            if (days2.Equals(""))
            {
                // Text without any digit cannot carry an amount, so the fixed 9-hour fallback is
                // used.
                return now.AddHours(-9);
            }

            int num2 = int.Parse(days2);
            // The unit must match exactly. "1h 30m" joins into "hm" and "130", which matches no
            // branch and returns the fallback.
            if (days1.Equals("m"))
            {
                return now.AddMinutes(-num2);
            }
            else if (days1.Equals("h"))
            {
                return now.AddHours(-num2);
            }
            else if (days1.Equals("d"))
            {
                return now.AddDays(-num2);
            }
            else if (days1.Equals("mins") || days1.Equals("min"))
            {
                return now.AddMinutes(-num2);
            }
            else if (days1.Equals("hrs") || days1.Equals("hr"))
            {
                return now.AddHours(-num2);
            }
            return now.AddHours(-9);
        }

        public static DateTime RedditTime(string time)
        {
            DateTime now = DateTime.Now;
            // The same extraction as in FacebookTime, but the units it accepts are the spelled-out
            // English words.
            MatchCollection mc1 = Regex.Matches(time, "[A-Za-z]");
            string days1 = "";
            string days2;
            foreach (var item1 in mc1)
            {
                days1 += item1.ToString();
            }

            MatchCollection mc2 = Regex.Matches(time, "[0-9]");
            days2 = "";
            foreach (var item2 in mc2)
            {
                days2 += item2.ToString();
            }

            if (days2.Equals(""))
            {
                return now.AddHours(-9);
            }

            int num2 = int.Parse(days2);
            // Spaces are dropped, so "3 hours ago" gives "hoursago" and "1 hour ago" "hourago".
            if (days1.Equals("hoursago") || days1.Equals("hourago"))
            {
                return now.AddHours(-num2);
            }
            else if (days1.Equals("minutesago") || days1.Equals("minuteago"))
            {
                return now.AddMinutes(-num2);
            }
            else if (days1.Equals("daysago") || days1.Equals("dayago"))
            {
                return now.AddDays(-num2);
            }
            // An unknown unit, such as "monthsago", gets the same 9-hour fallback as text with no
            // digits.
            return now.AddHours(-9);
        }
    }
}
