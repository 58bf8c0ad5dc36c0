/*
 * Loads the two menus embedded in the assembly as JSON resources. Each property get reads and
 * parses its resource again, so every call returns a new SmartTagMenu that the caller may change
 * without affecting later reads.
 */
using System.IO;
using Newtonsoft.Json;

namespace Talrotro.OfficeTools.DataModel
{
    /// <summary>
    /// The default menu and the recommended functions that ship inside the library.
    /// </summary>
    public static class SmartTagMenuSerializer
    {
        public static SmartTagMenu DefaultMenu => ReadMenu("DefaultMenu.json");

        public static SmartTagMenu RecommendedFunctions => ReadMenu("RecommendedFunctions.json");

        private static SmartTagMenu ReadMenu(string resourceName)
        {
            using (StreamReader reader = new StreamReader(typeof(SmartTagMenuSerializer).Assembly.GetManifestResourceStream(resourceName)))
            {
                return JsonConvert.DeserializeObject<SmartTagMenu>(reader.ReadToEnd());
            }
        }
    }
}
