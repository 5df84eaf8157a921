using AsyncAwaitBestPractices;
using Certificates.Models;
using Newtonsoft.Json;
using Prism;
using Xamarin.Forms;

namespace Certificates.Persistence
{
    /// <summary>
    /// This class is designed to persist student data using JSON stored that data locally.
    /// </summary>
    public static class UserPersistence
    {
        static readonly string storageKey = "UserJSON";

        /// <returns>
        /// Returns NULL if "User" is not persisted.
        /// </returns>
        public static AppUser TryLoad()
        {
            if (Application.Current.Properties.ContainsKey(storageKey))
                return JsonConvert.DeserializeObject<AppUser>(Application.Current.Properties[storageKey] as string);
            return null;
        }

        public static void Store(AppUser toStore)
        {
            var jsonString = JsonConvert.SerializeObject(toStore);

            // Stores <key, value> pair.
            Application.Current.Properties[storageKey] = jsonString;

            // Sends properties to underlying platform to be persisted.
            Application.Current.SavePropertiesAsync().SafeFireAndForget();
        }

        /// <summary>
        /// Forces next call of the Load method to fail.
        /// </summary>
        public static void Reset()
        {
            //force the next action to use a default user
            Application.Current.Properties.Remove(storageKey);
        }
    }
}
