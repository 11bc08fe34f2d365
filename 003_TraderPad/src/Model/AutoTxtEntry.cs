/*
 * Pairs a display name with the keywords that select it; ToString returns the name, so list
 * controls show it as the item text.
 */
namespace TraderPad.Model
{
    public class AutoTxtEntry
    {
        private string[] _keyWords = null;
        private string _displayName = null;

        public string[] KeywordStrings
        {
            // Because the constructor uses params, a call with no keywords stores an empty array
            // rather than null, so the display-name fallback runs only when null is passed
            // explicitly.
            get
            {
                // For simple entries with only one keyword
                // we just copy the displayname over
                if (_keyWords == null) 
                    _keyWords = new string[] { _displayName };

                return _keyWords;
            }
        }

        public string DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                _displayName = value;
            }
        }

        public AutoTxtEntry(string displayname, params string[] keywords)
        {
            _displayName = displayname;
            _keyWords = keywords;
        }

        public override string ToString()
        {
            return _displayName;
        }

    }
}
