/*
 * Holds the viewer's settings and keeps them as indented UTF-8 JSON in config.json, inside a
 * folder under the user's roaming application data. GetUserData creates that file with defaults on
 * first use and then reads it back. SetUserData overwrites the file with whatever instance it is
 * given.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.IO;
using System.Text;

namespace Wallpaper_Engine_Viewer.Utils
{
    public class UserData
    {
        public string UserDataPath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Wallpaper Engine Viewer");
            }
        }

        public string SteamLibraryPath { get; set; }
        public bool ShowAll { get; set; }
        public bool ShowFileName { get; set; }
        public bool ShowType { get; set; }
        public int Size { get; set; } = 128;
        public bool DarkMode { get; set; }
        public UserData GetUserData()
        {
            try
            {
                // These defaults, including DarkMode on, are written to disk only when no config
                // file exists yet.
                UserData userData = new UserData { ShowAll = false, ShowType = false, ShowFileName = false, SteamLibraryPath = "", Size = 128, DarkMode = true };
                string FilePath = Path.Combine(UserDataPath, "config.json");
                Directory.CreateDirectory(UserDataPath);
                if (!File.Exists(FilePath))
                {
                    File.WriteAllText(FilePath, JsonConvert.SerializeObject(userData, Formatting.Indented, new JsonSerializerSettings { }), Encoding.UTF8);
                }
                var sr = File.OpenText(FilePath);
                using (JsonTextReader reader = new JsonTextReader(sr))
                {
                    // Keys missing from an existing file keep the property initializers rather
                    // than the defaults above, so Size stays 128 but DarkMode becomes false.
                    userData = JToken.ReadFrom(reader).ToObject<UserData>();
                }
                sr.Close();
                return userData;
            }
            catch
            {
                // Callers get null when the folder or file cannot be created, read or parsed.
                return null;
            }
        }
        /// <summary>
        /// Any write failure is swallowed, so a setting can change in memory without reaching disk.
        /// </summary>
        public void SetUserData(UserData userData)
        {
            try
            {
                string FilePath = Path.Combine(UserDataPath, "config.json");
                Directory.CreateDirectory(UserDataPath);
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(userData, Formatting.Indented, new JsonSerializerSettings { }), Encoding.UTF8);
            }
            catch
            {
            }
        }
    }
}
