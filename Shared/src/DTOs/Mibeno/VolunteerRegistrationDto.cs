/*
 * Links a sensor id to a volunteer id for IVolunteerRegistration.
 */
using Shared.Interfaces.Mibeno;

namespace Shared.DTOs.Mibeno
{
    public class VolunteerRegistrationDto : IVolunteerRegistration
    {
        public string SensorId { get; set; }
        public string VolunteerId { get; set; }
    }
}
