using System;
using System.Linq;
using System.IO.IsolatedStorage;

namespace SuiShouYi
{
    /// <summary>
    /// Static wrapper over the application's isolated-storage settings; every read and write goes
    /// through one shared store.
    /// </summary>
    public static class AppSettingHelper
    {
        static readonly IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;
   
        /// <summary>
        /// Adds the key when absent, otherwise replaces the stored value when it differs; save runs
        /// only when something was added or replaced.
        /// </summary>
        public static void AddOrUpdateValue(string key, Object value)
        {
            bool valueChanged = false;

            // If the key exists
            if (settings.Contains(key))
            {
                // If the value has changed
                if (settings[key] != value)
                {
                    // Store the new value
                    settings[key] = value;
                    valueChanged = true;
                }
            }
            // Otherwise create the key.
            else
            {
                settings.Add(key, value);
                valueChanged = true;
            }
            if (valueChanged)
            {
                save();
            }
        }

        /// <summary>
        /// Returns the stored value cast to T, or defaultValue when the key is absent; a stored
        /// value of another type makes the cast throw.
        /// </summary>
        public static T GetValueOrDefault<T>(string key, T defaultValue)
        {
            T value;

            // If the key exists, retrieve the value.
            if (settings.Contains(key))
            {
                value = (T)settings[key];
            }
            // Otherwise, use the default value.
            else
            {
                value = defaultValue;
            }

            return value;
        }

        private static void save()
        {
            settings.Save();
        }
    }
}
