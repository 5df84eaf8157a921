/*
 * Result of one CPR session: compressions, ventilations, score, start and end times with offsets,
 * and an integer hint.
 */
using System;

namespace Shared
{
    public interface ISeldetoSummary
    {
        string uid { get; set; }
        int numberOfCompressions { get; set; }
        int numberOfVentilations { get; set; }
        int score { get; set; }
        DateTimeOffset sessionStart { get; set; }
        DateTimeOffset sessionEnd { get; set; }
        int hintOfImprovement { get; set; }
    }
}
