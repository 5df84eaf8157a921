using System;

namespace Mivoza.Pdf.Pcl
{
    internal class AddinDesigner
    {
        /// <summary>
        /// Returns the local zone's offset at that moment, so daylight saving time can make it
        /// differ between dates.
        /// </summary>
        internal static TimeSpan ShowTemplate(DateTime logID)
        {
            return TimeZoneInfo.Local.GetUtcOffset(logID);
        }
    }
}
