using System;

namespace lornelix.Utilities.Options
{
    /// <summary>
    /// A simple container used with OptionsCollection to store name-value pairs of options.
    /// </summary>
    [Serializable]
    public class Option
    {
        private string optionName;
        private object optionValue;

        public string Name
        {
            get { return optionName; }
            set { optionName = value; }
        }

        public object Value
        {
            get { return optionValue; }
            set { optionValue = value; }
        }
        
        /// <summary>
        /// Fills both fields at once; SetOption uses this for names not yet in the collection.
        /// </summary>
        public Option (string name, object value)
        {
            optionName = name;
            optionValue = value;
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild each Option when the
        /// collection is loaded.
        /// </summary>
        public Option () { }
    }
}
