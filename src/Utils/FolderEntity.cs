/*
 * Describes one wallpaper folder: its preview image, its paths and its type. The hidden flag and
 * the project data are read from the folder on disk each time they are accessed.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Drawing;
using System.IO;

namespace Wallpaper_Engine_Viewer.Utils
{
    public class FolderEntity
    {
        private string fileType;
        public Image PreviewImg { get; set; }
        public string ImgPath { get; set; }
        public string FilePath { get; set; }

        /// <summary>
        /// Stores the raw type string and returns a display label; for example "video" becomes 视频,
        /// while null or any unlisted value falls to 未知.
        /// </summary>
        public string FileType
        {
            get
            {
                switch (fileType)
                {
                    case "web":
                        return "网页";
                    case "video":
                        return "视频";
                    case "scene":
                        return "情景";
                    default:
                        return "未知";
                }
            }
            set
            {
                fileType = value;
            }
        }

        /// <summary>
        /// A folder counts as hidden when a .nomedia file exists in it, and this is checked on disk
        /// on every read.
        /// </summary>
        public bool IsShow
        {
            get
            {
                string path = Path.Combine(FolderPath, ".nomedia");
                if (File.Exists(path))
                {
                    return false;
                }
                return true;
            }
        }

        public string FolderPath { get; set; }

        /// <summary>
        /// Parses project.json in FolderPath on each access. It returns null when the file is
        /// absent, when its root is not a JSON object, or when opening or parsing throws.
        /// </summary>
        public JObject GetJSON
        {
            get
            {
                try
                {
                    string path = Path.Combine(FolderPath, "project.json");
                    JObject o = null;
                    if (File.Exists(path))
                    {
                        var sr = File.OpenText(path);
                        using (JsonTextReader reader = new JsonTextReader(sr))
                        {
                            o = JToken.ReadFrom(reader) as JObject;
                        }
                        sr.Close();
                    }
                    return o;
                }
                catch
                {
                    return null;
                }
            }
        }
    }
}
