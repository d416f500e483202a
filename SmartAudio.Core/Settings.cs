/*
 * Loads one flag from an XML file at construction, and Save writes the whole file back, replacing
 * what was there.
 */
using System.IO;
using System.Xml.Linq;

namespace SmartAudio.Core
{
    /// <summary>
    /// The user's settings file: &lt;Settings RunInSystemTray="true" /&gt;
    /// </summary>
    public class Settings
    {
        private string _path;

        #region Settings ()
        public Settings(string path)
        {
            _path = path;
            if (File.Exists(path))
            {
                // A missing file leaves the flag false, and so does a file whose root lacks the
                // attribute. A malformed file or value throws.
                RunInSystemTray = (bool?)XElement.Load(path).Attribute("RunInSystemTray") ?? false;
            }
        }
        #endregion

        public bool RunInSystemTray { get; set; }

        #region Save ()
        public void Save()
        {
            new XElement("Settings", new XAttribute("RunInSystemTray", RunInSystemTray)).Save(_path);
        }
        #endregion
    }
}
