/*
 * Keeps one CourseDTO as a JSON string under a single key in the Prism application's Properties
 * dictionary. Store serializes the course, writes it and asks for the properties to be saved;
 * TryLoad reads it back and gives null when the key is absent; Reset removes the key. ParseCourse
 * deserializes course JSON from any other source in the same way.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Prism;
using Shared.DTOs;
using Xamarin.Forms;

namespace Certificates.Persistence
{
    public static class CoursePersistence
    {
        const string StorageKey = "CourseJSON";

        public static CourseDTO ParseCourse(string content)
        {
            return JsonConvert.DeserializeObject<CourseDTO>(content);
        }

        public static CourseDTO TryLoad()
        {
            // When nothing has been stored, TryLoad returns null instead of throwing.
            if(Prism.PrismApplicationBase.Current.Properties.ContainsKey(StorageKey))
            {
                var serializedCourse = Prism.PrismApplicationBase.Current.Properties[StorageKey] as string;
                var course = JsonConvert.DeserializeObject<CourseDTO>(serializedCourse);
                return course;
            }
            return null;
        }

        public static void Store(CourseDTO course)
        {
            var serializedCourse = JsonConvert.SerializeObject(course);
            Prism.PrismApplicationBase.Current.Properties[StorageKey] = serializedCourse;
            // SavePropertiesAsync is not awaited, so Store returns before the save has finished.
            Prism.PrismApplicationBase.Current.SavePropertiesAsync();
        }

        public static void Reset()
        {
            // Reset only removes the entry from the in-memory dictionary, and a later TryLoad then
            // returns null.
            Prism.PrismApplicationBase.Current.Properties.Remove(StorageKey);
        }
    }
}
