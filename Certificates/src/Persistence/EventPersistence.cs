/*
 * Keeps a list of EventDTO objects as one JSON string in Application.Current.Properties under
 * storageKey. Every change reloads and reserializes the whole list. Save writes the dictionary and
 * starts a platform save without waiting for it.
 */
using System.Collections.Generic;
using AsyncAwaitBestPractices;
using Newtonsoft.Json;
using Prism;
using Shared.DTOs;
using Xamarin.Forms;

namespace Certificates.Persistence
{
    public static class EventPersistence
    {
        /// <returns>
        /// Returns an empty list if "Events" are not persisted.
        /// </returns>
        public static List<EventDTO> Load()
        {
            // A missing key yields a fresh empty list rather than a deserialization attempt.
            if (Application.Current.Properties.ContainsKey(storageKey))
                return JsonConvert.DeserializeObject<List<EventDTO>>(Application.Current.Properties[storageKey] as string);
            return new List<EventDTO>();
        }

        public static void Save(List<EventDTO> events)
        {
            var jsonString = JsonConvert.SerializeObject(events);

            // Stores <key, value> pair.
            Application.Current.Properties[storageKey] = jsonString;

            // Sends properties to underlying platform to be persisted DATA.
            Application.Current.SavePropertiesAsync().SafeFireAndForget();
        }

        public static void Add(EventDTO e)
        {
            // Read-modify-write of the whole list, so adding an identical event twice stores two
            // entries.
            var es = Load();
            es.Add(e);
            Save(es);
        }

        public static void Reset()
        {
            // Removes the key in memory only. No save is started, so the platform copy remains
            // until properties are saved again.
            Application.Current.Properties.Remove(storageKey);
        }

        private static string storageKey = "EventsJSON";
    }
}
