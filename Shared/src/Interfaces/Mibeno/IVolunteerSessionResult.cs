using System;

namespace Shared.Interfaces.Mibeno
{
    /// <summary>
    /// Outcome is a plain bool, so a session only passes or fails, with no score; SensorId and
    /// SessionId identify the run.
    /// </summary>
    public interface IVolunteerSessionResult
    {
        /// <summary>
        /// Result of training session - true = passed, false = failed
        /// </summary>
        bool HasPassed { get; set; }

        /// <summary>
        /// SensorId of manikin used in training session
        /// </summary>
        string SensorId { get; set; }

        /// <summary>
        /// ID of traning session that was completed
        /// </summary>
        Guid SessionId { get; set; }

        /// <summary>
        /// ConcurrId of volunteer that should get result
        /// </summary>
        string VolunteerId { get; set; }
    }
}
