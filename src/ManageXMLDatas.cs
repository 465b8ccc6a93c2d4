using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.XPath;

namespace Munka {
    /// <summary>
    /// Base for lookups keyed by a three-level path. A subclass must fill SearchExpressions before
    /// any lookup.
    /// </summary>
    public abstract class ManageXMLDatas {
        protected List<LanguageItem> SearchExpressions;

        public ManageXMLDatas() { }

        /// <summary>
        /// Works in two passes. First, every element at depth 2 is recorded as a path built from
        /// its ancestors' names. Then each path is queried by XPath. If the file does not exist,
        /// the list stays empty and false is returned.
        /// </summary>
        protected bool LoadFromXML(string FileName) {
            SearchExpressions = new List<LanguageItem>();
            string FirstColumn = "";
            string SecondColumn = "";
            string ThirdColumn = "";

            if (File.Exists(FileName)) {
                XmlTextReader TempXR = new XmlTextReader(FileName);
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
                        if (TempXR.Depth == 1) { SecondColumn = TempXR.Name; }
                        if (TempXR.Depth == 2) {
                            ThirdColumn = TempXR.Name;
                        }
                        if (TempXR.Depth == 2) {
                            LanguageItem t = new LanguageItem();
                            t.Path = string.Format("/{0}/{1}/{2}", FirstColumn, SecondColumn, ThirdColumn);
                            t.Value = "";
                            SearchExpressions.Add(t);
                        }
                    }
                }

                foreach (LanguageItem li in SearchExpressions) {
                    XmlTextReader DocReader = new XmlTextReader(FileName);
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
                TempXR.Close();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Visszaadja a talalt kifejezes erteket
        /// </summary>
        /// <param name="Path">Kifejezes(/Oszlop/Oszlop/Oszlop)</param>
        /// <returns>string, ha nincs ilyen akkor ures string.</returns>
        public string GetValueByPath(string Path) {
            // The first matching path wins. With no match the result is an empty string.
            string value = "";
            foreach (LanguageItem li in SearchExpressions) {
                if (li.Path == Path) {
                    value = li.Value;
                    break;
                }
            }
            return value;
        }
        /// <summary>
        /// Visszaadja a talalt kifejezes erteket
        /// </summary>
        /// <param name="col1">Kifejezes oszlop1</param>
        /// <param name="col2">Kifejezes oszlop2</param>
        /// <param name="col3">Kifejezes oszlop3</param>
        /// <returns>string, ha nincs ilyen akkor ures string.</returns>
        public string GetValueByPath(string col1, string col2, string col3) {
            // For example, ("LanguagePack", "ShowReportForm", "title") looks up
            // "/LanguagePack/ShowReportForm/title".
            return GetValueByPath(string.Format("/{0}/{1}/{2}", col1, col2, col3));
        }
    }
}
