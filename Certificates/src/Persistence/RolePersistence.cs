/*
 * Persists one CourseRoleDTO as a JSON string in Application.Current.Properties under storageKey.
 * TryLoad reads it back or returns null when absent, and Store replaces it and starts an unawaited
 * platform save. Reset removes the key.
 */
using AsyncAwaitBestPractices;
using Certificates.Models;
using Newtonsoft.Json;
using Prism;
using Shared.DTOs;
using Xamarin.Forms;

namespace Certificates.Persistence
{
    public static class RolePersistence
    {
        /// <returns>
        /// Returns NULL if "Role" is not persisted.
        /// </returns>
        public static CourseRoleDTO TryLoad()
        {
            // Key presence alone picks the path, so a stored JSON null also comes back as null.
            if (Application.Current.Properties.ContainsKey(storageKey))
                return JsonConvert.DeserializeObject<CourseRoleDTO>(Application.Current.Properties[storageKey] as string);
            return null;
        }

        public static void Store(CourseRoleDTO role)
        {
            var jsonString = JsonConvert.SerializeObject(role);

            // Stores <key, value> pair.
            Application.Current.Properties[storageKey] = jsonString;

            // Sends properties to underlying platform to be persisted.
            Application.Current.SavePropertiesAsync().SafeFireAndForget();
        }

        public static void Reset()
        {
            // Only the in-memory dictionary changes here, because no SavePropertiesAsync call
            // follows the removal.
            Application.Current.Properties.Remove(storageKey);
        }

        private static string storageKey = "RoleJSON";
    }
}
