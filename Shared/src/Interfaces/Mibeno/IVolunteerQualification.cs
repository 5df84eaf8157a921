namespace Shared.Interfaces.Mibeno
{
    /// <summary>
    /// Single-name counterpart of IQualificationsForVolunteer; the volunteer id names the target.
    /// </summary>
    public interface IVolunteerQualification
    {
        /// <summary>
        /// ConcurrId of volunteer to add qualification to
        /// </summary>
        string VolunteerId { get; set; }

        /// <summary>
        /// Qualification name to add to volunteer
        /// </summary>
        string Qualification { get; set; }
    }
}
