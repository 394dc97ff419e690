using System;
using Microsoft.VisualBasic;

namespace ZENVONO.UtilityManifold.VBHelpers
{
    /// <summary>
    /// C# access to the Visual Basic runtime functions the error log uses (DateDiff, Right,
    /// IsNumeric), handed on to Microsoft.VisualBasic.
    /// </summary>
    public class VBEquivalents
    {
        public enum DateInterval
        {
            Day
        }

        /// <summary>
        /// Number of interval boundaries from Date1 to Date2 (Day is the only interval callers use).
        /// </summary>
        public static long DateDiff(DateInterval Interval, DateTime Date1, DateTime Date2)
        {
            Microsoft.VisualBasic.DateInterval vbInterval = Microsoft.VisualBasic.DateInterval.Day;
            return DateAndTime.DateDiff(vbInterval, Date1, Date2, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1);
        }

        public static string Right(string str, int Length)
        {
            return Strings.Right(str, Length);
        }

        public static bool IsNumeric(string Expression)
        {
            return Information.IsNumeric(Expression);
        }
    }
}
