/*
 * Builds one pending calendar event with three reminders, then writes it to a device calendar.
 * MakeReminder must run before AddEvent, because AddEvent saves whatever event the shared
 * calendarEvent field holds at that moment. Calling MakeReminder again replaces that event.
 */
using System;
using Plugin.Calendars;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Calendars.Abstractions;

namespace Certificates.Services
{
    public class CalenderService
    {
        private CalendarEvent calendarEvent;

        public void MakeReminder(int inMonthsFromNow, string title, string description)
        {
            // Reminders fire 58, 57 and 56 minutes before the start, by email, alert and SMS
            // respectively.
            List<CalendarEventReminder> reminders = new List<CalendarEventReminder>
            {
                new CalendarEventReminder
                {
                    TimeBefore = TimeSpan.FromMinutes(58),
                    Method = CalendarReminderMethod.Email
                },

                new CalendarEventReminder
                {
                    TimeBefore = TimeSpan.FromMinutes(57),
                    Method = CalendarReminderMethod.Alert
                },

                new CalendarEventReminder
                {
                    TimeBefore = TimeSpan.FromMinutes(56),
                    Method = CalendarReminderMethod.Sms
                }
            };
            // Start and End read the clock separately. For inMonthsFromNow = 3 at 10:00, the event
            // runs from 11:00 to 12:00 three months ahead.
            calendarEvent = new CalendarEvent
            {
                Name = title,
                Start = DateTime.Now.AddMonths(inMonthsFromNow).AddHours(1),
                End = DateTime.Now.AddMonths(inMonthsFromNow).AddHours(2),
                Description = description,
                Reminders = reminders,
            };
        }
        public async Task<string> AddEvent()
        {
            var calendars = (await CrossCalendars.Current.GetCalendarsAsync()).ToList();
            // Prefers an editable calendar whose account name contains '@', and falls back to any
            // editable one.
            var selectedCalendar = calendars.FirstOrDefault(c => c.CanEditEvents && c.AccountName.Contains("@")) ??
                                   calendars.FirstOrDefault(c => c.CanEditEvents);
            if (selectedCalendar == null)
                return null;

            // Returns the chosen calendar's name on success, and null when the write throws.
            try
            {
                await CrossCalendars.Current.AddOrUpdateEventAsync(selectedCalendar, calendarEvent);
                return selectedCalendar.Name;
            }
            catch (Exception e)
            {
                return null;
            }
        }
    }
}
