/*
 * Records one event with an optional user and numeric value, free text and a timestamp.
 */
using Newtonsoft.Json;
using System;

namespace Shared.DTOs
{ 
    public class EventDTO
    {
        public int Id { get; set; }
        public int? UserId { get; set; }
        public EventType Type { get; set; }
        public double? Value { get; set; }
        public string Text { get; set; }
        public DateTime At { get; set; }
        public EventDTO()
        {

        }
        /// <summary>
        /// Leaves UserId and Value null and Text empty, and stamps At with local time, not UTC.
        /// </summary>
        public EventDTO(EventType type)
        {
            Type = type;
            Value = null;
            UserId = null;
            Text = string.Empty;
            At = DateTime.Now;
        }
    }
}
