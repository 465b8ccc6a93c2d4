using System.Collections.Generic;

namespace Munka {
    /// <summary>
    /// Base for lookups keyed by a three-level path. A subclass must fill SearchExpressions before
    /// any lookup.
    /// </summary>
    public abstract class ManageXMLDatas {
        protected List<LanguageItem> SearchExpressions;

        public ManageXMLDatas() { }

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
            string value = GetValueByPath(string.Format("/{0}/{1}/{2}", col1, col2, col3));
            return value;
        }
    }
}
