// Stand-in for the Plugin.Calendars package (not served by NuGet): the phone's calendars, held in memory.
// The phone starts with one local calendar; the stand-in phone prints each added event through EventAdded.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Calendars.Abstractions;

namespace Plugin.Calendars.Abstractions
{
    public interface ICalendars
    {
        Task<IList<Calendar>> GetCalendarsAsync();
        Task AddOrUpdateEventAsync(Calendar calendar, CalendarEvent calendarEvent);
    }

    public class Calendar
    {
        public string Name { get; set; }
        public string AccountName { get; set; }
        public bool CanEditEvents { get; set; }
    }

    public class CalendarEvent
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public IList<CalendarEventReminder> Reminders { get; set; }
    }

    public class CalendarEventReminder
    {
        public TimeSpan TimeBefore { get; set; }
        public CalendarReminderMethod Method { get; set; }
    }

    public enum CalendarReminderMethod
    {
        Alert,
        Email,
        Sms
    }
}

namespace Plugin.Calendars
{
    public static class CrossCalendars
    {
        private static readonly CalendarsImplementation Implementation = new CalendarsImplementation();

        public static ICalendars Current => Implementation;
    }

    public class CalendarsImplementation : ICalendars
    {
        private readonly Dictionary<Calendar, List<CalendarEvent>> _events = new Dictionary<Calendar, List<CalendarEvent>>
        {
            { new Calendar { Name = "Phone", AccountName = "Phone", CanEditEvents = true }, new List<CalendarEvent>() }
        };

        public event Action<CalendarEvent> EventAdded;

        public Task<IList<Calendar>> GetCalendarsAsync()
        {
            lock (_events)
                return Task.FromResult<IList<Calendar>>(_events.Keys.ToList());
        }

        public Task AddOrUpdateEventAsync(Calendar calendar, CalendarEvent calendarEvent)
        {
            lock (_events)
            {
                if (calendar == null || !_events.TryGetValue(calendar, out var events) || !calendar.CanEditEvents)
                    throw new ArgumentException("Calendar not found or read-only", nameof(calendar));
                // Plugin.Calendars updates an event that has an ExternalID and sets one on a new
                // event. This stub has no ExternalID: the same object again is skipped, and any
                // other object is added anew, even with equal contents.
                if (events.Contains(calendarEvent))
                    return Task.CompletedTask;
                events.Add(calendarEvent);
            }
            EventAdded?.Invoke(calendarEvent);
            return Task.CompletedTask;
        }
    }
}
