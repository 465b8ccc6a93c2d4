/*
 * Holds three user settings, always-on-top, minimize-to-tray and language name, backed by an XML
 * config file in the current directory. Loading reads the file through the base class lookup and
 * copies the values into fields; the properties change only those fields, and SaveToFile writes
 * them back in the same /Configurations/GenericConfigurations layout that loading expects.
 */
using System;
using System.IO;
using System.Xml;

namespace Munka {
    public class ManageSettingItems : ManageXMLDatas {
        private bool pAlwaysOnTop;
        private bool pMinimalizeToTray;
        private string pLanguage;
        private string ConfigFileName;

        public ManageSettingItems() : this("WorkTime.config") { }
        public ManageSettingItems(string ConfigFile) {
            // With the default name the path becomes <current directory>\WorkTime.config; the
            // constructor loads it at once.
            ConfigFileName = string.Format("{0}\\{1}", Environment.CurrentDirectory, ConfigFile);
            LoadFromFile();
        }

        public void LoadFromFile() {
            LoadFromFile(ConfigFileName);
        }
        /// <summary>
        /// If the file does not exist, the settings keep their defaults (false, false, null).
        /// </summary>
        public void LoadFromFile(string ConfigFile) {
            if (LoadFromXML(ConfigFile)) {
                // A missing element looks up as an empty string, which bool.Parse rejects with
                // FormatException; the "True" and "False" that SaveToFile writes parse back.
                pAlwaysOnTop = bool.Parse(this.GetValueByPath("Configurations", "GenericConfigurations", "AlwaysOnTop"));
                pMinimalizeToTray = bool.Parse(this.GetValueByPath("Configurations", "GenericConfigurations", "MinimalizeToTray"));
                pLanguage = this.GetValueByPath("Configurations", "GenericConfigurations", "Language");
            }
            else {
                new FileNotFoundException();
            }
            return;
        }
        public void SaveToFile() {
           SaveToFile(ConfigFileName);
        }
        public void SaveToFile(string ConfigFile) {
            // Overwrites the file. The lookup list from the last load is not refreshed, so
            // GetValueByPath keeps returning the old values until LoadFromFile runs again.
            XmlTextWriter tw = new XmlTextWriter(ConfigFile, null);
            tw.WriteStartDocument();
            tw.WriteStartElement("Configurations");

            tw.WriteStartElement("GenericConfigurations");

            tw.WriteStartElement("AlwaysOnTop");
            tw.WriteString(pAlwaysOnTop.ToString());
            tw.WriteEndElement();

            tw.WriteStartElement("MinimalizeToTray");
            tw.WriteString(pMinimalizeToTray.ToString());
            tw.WriteEndElement();

            tw.WriteStartElement("Language");
            tw.WriteString(pLanguage);
            tw.WriteEndElement();

            tw.WriteEndElement();

            tw.WriteEndDocument();
            tw.Close();
        }

        public string ConfFileName {
            get { return ConfigFileName; }
        }
        public bool AlwaysOnTop {
            get { return pAlwaysOnTop; }
            set { pAlwaysOnTop = value; }
        }
        public bool MinimalizeToTray {
            get { return pMinimalizeToTray; }
            set { pMinimalizeToTray = value; }
        }
        public string Language {
            get { return pLanguage; }
            set { pLanguage = value; }
        }
    }
}
