/*
 * Stores a single Progress object as a JSON string in Application.Current.Properties under
 * storageKey. TryLoad returns null when the key is absent, Store overwrites the value and starts a
 * background platform save, and Reset drops the key.
 */
using System;
using AsyncAwaitBestPractices;
using Certificates.Models;
using Newtonsoft.Json;
using Prism;
using Xamarin.Forms;

namespace Certificates.Persistence
{
    public static class ProgressPersistence
    {
        /// <returns>
        /// Returns NULL if "Progress" is not persisted.
        /// </returns>
        public static Progress TryLoad()
        {
            if (Application.Current.Properties.ContainsKey(storageKey))
                return JsonConvert.DeserializeObject<Progress>(Application.Current.Properties[storageKey] as string);
            return null;
        }

        public static void Store(Progress p)
        {
            // Store(null) writes the JSON text null, so the key exists and TryLoad still returns
            // null.
            var jsonString = JsonConvert.SerializeObject(p);

            // Stores <key, value> pair.
            Application.Current.Properties[storageKey] = jsonString;

            // Sends properties to underlying platform to be persisted.
            Application.Current.SavePropertiesAsync().SafeFireAndForget();
        }

        public static void Reset()
        {
            // In-memory removal with no save started, so the persisted copy survives until the
            // next save.
            Application.Current.Properties.Remove(storageKey);
        }

        private static string storageKey = "ProgressJSON";
    }
}
