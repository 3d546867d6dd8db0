using System.IO;
using Newtonsoft.Json;

namespace FenlaTro.SurveyDesktop.Common
{
    /// <summary>
    /// Saves settings as a JSON file in the working directory.
    /// </summary>
    public class JsonFileHelper<T> where T : class
    {
        /// <summary>
        /// Gives null when the file does not exist.
        /// </summary>
        public static T UserReadr(string file)
        {
            if (!File.Exists(file))
            {
                return null;
            }
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(file));
        }

        public static void UserWrite(T obj, string file)
        {
            File.WriteAllText(file, JsonConvert.SerializeObject(obj, Formatting.Indented));
        }
    }
}
