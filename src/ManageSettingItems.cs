using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Collections.Generic;

namespace Munka {
    /// <summary>
    /// Settings kept in an XML file under the current directory. They are loaded already in the
    /// constructor.
    /// </summary>
    public class ManageSettingItems : ManageXMLDatas {
        private bool pAlwaysOnTop;
        private bool pMinimalizeToTray;
        private string pLanguage;
        private string ConfigFileName;

        public ManageSettingItems() : this("WorkTime.config") { }
        public ManageSettingItems(string ConfigFile) {
            ConfigFileName = string.Format("{0}\\{1}", Environment.CurrentDirectory, ConfigFile);
            LoadFromFile();
        }

        public void LoadFromFile() {
            LoadFromFile(ConfigFileName);
        }
        /// <summary>
        /// Works in two passes. First, every element at depth 2 is recorded as a path built from
        /// its ancestors' names. Then each path is queried by XPath. If the file does not exist,
        /// the list stays empty and the settings keep their defaults (false, false, null).
        /// </summary>
        public void LoadFromFile(string ConfigFile) {
            SearchExpressions = new List<LanguageItem>();
            string FirstColumn = "";
            string SecondColumnn = "";
            string ThirdColumn = "";

            if (File.Exists(ConfigFile)) {
                XmlTextReader TempXR = new XmlTextReader(ConfigFile);
                TempXR.XmlResolver = null;
                while (TempXR.Read()) {
                    if (TempXR.NodeType == XmlNodeType.Element) {
                        // Echoes the element tree to the console, indented by depth.
                        for (int i = 0; i < TempXR.Depth; i++)
                            Console.Write("--");
                        Console.WriteLine(TempXR.Name);
                        // The names at depths 0 and 1 are remembered so that each depth-2 element
                        // gets its full path.
                        if (TempXR.Depth == 0) { FirstColumn = TempXR.Name; }
                        if (TempXR.Depth == 1) { SecondColumnn = TempXR.Name; }
                        if (TempXR.Depth == 2) {
                            ThirdColumn = TempXR.Name;
                        }
                        if (TempXR.Depth == 2) {
                            LanguageItem t = new LanguageItem();
                            t.Path = string.Format("/{0}/{1}/{2}", FirstColumn, SecondColumnn, ThirdColumn);
                            t.Value = "";
                            SearchExpressions.Add(t);
                        }
                    }
                }

                LanguageItem li;
                foreach (LanguageItem li_loopVariable in SearchExpressions) {
                    li = li_loopVariable;
                    XmlTextReader DocReader = new XmlTextReader(ConfigFile);
                    DocReader.XmlResolver = null;
                    // The document is read again for every path.
                    XPathDocument doc = new XPathDocument(DocReader);
                    DocReader.Close();
                    XPathNavigator navigator = doc.CreateNavigator();
                    string query = li.Path;
                    XPathNodeIterator iterator = navigator.Select(query);

                    // When a path matches several nodes, the last one's text is kept.
                    while (iterator.MoveNext()) {
                        li.Value = iterator.Current.Value;
                    }
                }
                // bool.Parse throws if a value is missing (empty) or is not "True" or "False", in
                // any letter case.
                pAlwaysOnTop = bool.Parse(this.GetValueByPath("Configurations", "GenericConfigurations", "AlwaysOnTop"));
                pMinimalizeToTray = bool.Parse(this.GetValueByPath("Configurations", "GenericConfigurations", "MinimalizeToTray"));
                pLanguage = this.GetValueByPath("Configurations", "GenericConfigurations", "Language");
                TempXR.Close();
            }
            else {
                new FileNotFoundException();
            }
            return;
        }
        public void SaveToFile() {
           SaveToFile(ConfigFileName);
        }
        /// <summary>
        /// Writes only these three settings and replaces the whole file. The element names must
        /// match those read in LoadFromFile so the file loads again. bool.ToString gives "True" or
        /// "False", which bool.Parse accepts.
        /// </summary>
        public void SaveToFile(string ConfigFile) {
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
