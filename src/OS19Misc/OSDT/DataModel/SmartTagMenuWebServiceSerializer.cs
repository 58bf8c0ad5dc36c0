/*
 * Saves and loads one user menu as a JSON file at a fixed path under local application data.
 * Saving replaces any earlier file, and loading returns null until a menu has been saved.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace Talrotro.OfficeTools.DataModel
{
    /// <summary>
    /// Keeps the user's smart tag menu as JSON under the user's local application data.
    /// </summary>
    public static class SmartTagMenuWebServiceSerializer
    {
        private static string MenuPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Talrotro", "SmartTagMenu.json");

        public static void SerializedSmartTagMenu(SmartTagMenu menu)
        {
            string path = MenuPath;
            // WriteAllText does not create missing folders, so the folder is created first;
            // CreateDirectory does nothing if the folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(menu));
        }

        public static SmartTagMenu DeserilializeSmartTagMenu()
        {
            string path = MenuPath;
            return File.Exists(path) ? JsonConvert.DeserializeObject<SmartTagMenu>(File.ReadAllText(path)) : null;
        }
    }
}
