/*
 * Returns true only when the date's year, month and day are all zero.
 */
using System;

internal partial class DateMatcher
{
    internal static bool IsSameDate(DateTime date)
    {
        if (date.Year == 0 && date.Month == 0 && date.Day == 0)
        {
            return true;
        }

        return false;
    }
}
