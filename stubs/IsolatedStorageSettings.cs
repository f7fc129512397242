// Stand-in for the phone's IsolatedStorageSettings: a dictionary kept in the file ApplicationSettings beside the program.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace System.IO.IsolatedStorage
{
    public class IsolatedStorageSettings : Dictionary<string, object>
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "ApplicationSettings");
        static readonly DataContractSerializer serializer = new DataContractSerializer(typeof(IsolatedStorageSettings));
        static IsolatedStorageSettings settings;

        public static IsolatedStorageSettings ApplicationSettings
        {
            get
            {
                if (settings == null)
                {
                    settings = new IsolatedStorageSettings();
                    if (File.Exists(file))
                    {
                        using (Stream stream = File.OpenRead(file))
                        {
                            settings = (IsolatedStorageSettings)serializer.ReadObject(stream);
                        }
                    }
                }
                return settings;
            }
        }

        public bool TryGetValue<T>(string key, out T value)
        {
            object stored;
            bool found = base.TryGetValue(key, out stored);
            value = found ? (T)stored : default(T);
            return found;
        }

        /// <summary>
        /// Only Save writes the file here, while the phone's settings are also saved when the app
        /// closes.
        /// </summary>
        public void Save()
        {
            using (Stream stream = File.Create(file))
            {
                serializer.WriteObject(stream, this);
            }
        }
    }
}
