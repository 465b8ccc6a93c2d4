namespace Munka {
    /// <summary>
    /// A language pack such as Languages/HU.xml: each text is looked up as
    /// /LanguagePack/&lt;form name&gt;/&lt;control name&gt;.
    /// </summary>
    public class ManageLanguageItems : ManageXMLDatas {
        public ManageLanguageItems(string LanguageFile) {
            LoadFromXML(LanguageFile);
        }
    }
}
