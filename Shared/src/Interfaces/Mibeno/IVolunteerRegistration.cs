namespace Shared.Interfaces.Mibeno
{
    /// <summary>
    /// Pairs a sensor id with a new volunteer id; no other volunteer data travels here.
    /// </summary>
    public interface IVolunteerRegistration
    {
        /// <summary>
        /// SensorId to hook up new volunteer to
        /// </summary>
        string SensorId { get; set; }

        /// <summary>
        /// New ConcurrId for new volunteer
        /// </summary>
        string VolunteerId { get; set; }
    }
}
