using System;

namespace HH.Project.Utils.Date
{
    public static class DateHelper
    {
        public static DateTime GetMondayDate(DateTime date)
        {
            // DayOfWeek counts from Sunday (0); weeks here start on Monday.
            return date.Date.AddDays(-(((int)date.DayOfWeek + 6) % 7));
        }
    }
}
