using System.Collections.Generic;

namespace Shared.Interfaces.Mibeno
{
    /// <summary>
    /// Batch form of IVolunteerQualification: one volunteer id with several qualification names at
    /// once.
    /// </summary>
    public interface IQualificationsForVolunteer
    {
        /// <summary>
        /// Concurr Id of Volunteer to add Qualifications to
        /// </summary>
        string VolunteerId { get; set; }

        /// <summary>
        /// List of Qualfication names to add to Volunteer
        /// </summary>
        List<string> Qualifications { get; set; }
    }
}
