/*
 * Returns the UTC offset the machine's local time zone applies at the given time.
 */
using System;

namespace Mivoza.Pdf.Pcl
{
    internal class LocalTimeZone
    {
        internal static TimeSpan GetUtcOffset(DateTime time)
        {
            return TimeZoneInfo.Local.GetUtcOffset(time);
        }
    }
}
