/*
 * Pairs a lookup path with the text found under it; the parameterless constructor leaves both
 * null, for filling in through the properties.
 */
namespace Munka {
	public class LanguageItem {

        private string _Path;

        public string Path {
            get { return _Path; }
            set { _Path = value; }
        }
        private string _Value;

        public string Value {
            get { return _Value; }
            set { _Value = value; }
        }

        public LanguageItem() { 
        }
        
        public LanguageItem(string Path, string Value) {
            _Path = Path;
            _Value = Value;
        }
    }
}
