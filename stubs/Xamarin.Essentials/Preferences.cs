// Stand-in for Xamarin.Essentials' Preferences, which the NuGet registry reached here does not serve.
// Each value is kept in a small file under the user's local application-data folder, one folder per app,
// so that a value set in one run is read in the next, as a phone's preferences are.
using System;
using System.IO;
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        static string getPath(string key)
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            return Path.Combine(folder, Assembly.GetEntryAssembly().GetName().Name, "Preferences", key);
        }

        public static string Get(string key, string defaultValue)
        {
            string path = getPath(key);
            return File.Exists(path) ? File.ReadAllText(path) : defaultValue;
        }

        public static void Set(string key, string value)
        {
            string path = getPath(key);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, value);
        }
    }
}
