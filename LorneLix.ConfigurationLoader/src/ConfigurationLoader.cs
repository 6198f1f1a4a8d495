using System;
using System.Collections.Specialized;
using System.Xml;
using System.Configuration;
namespace LorneLix.ConfigurationLoader {
    public class ConfigurationLoader : MarshalByRefObject, IConfigurationProperties {
        /// <summary>
        /// Fails at construction if the file cannot be loaded or a name repeats.
        /// </summary>
        public ConfigurationLoader() {
            loadConfigurationIntoMemory(ConfigurationLocation);
        }
        public ConfigurationLoader(String configurationLocation) {
            loadConfigurationIntoMemory(configurationLocation);
        }
        protected void loadConfigurationIntoMemory(String configurationLocation) {
            // create a NameValueCollection to store the property/value pairs for the configuration in memory
            configurations = new NameValueCollection();

            // create a configurationFile as an XML document
            xmlDoc = new XmlDocument();
            // A null resolver stops the parser from fetching external DTDs or entities while
            // loading the file.
            xmlDoc.XmlResolver = null;

            // load the configuration xml file into the XmlDocument
            xmlDoc.Load(configurationLocation);

            // get a list of the xml nodes which should contain all the configuration properties
            XmlNodeList xmlNodes = xmlDoc.GetElementsByTagName("Property");

            // for each property...
            bool keyExists;
            // Duplicate names are checked by exact, case-sensitive comparison, so "Port" and
            // "port" both load; any duplicate aborts the whole load.
            foreach (XmlNode xmlNode in xmlNodes) {
                // first we need to check to make sure the key doesn't already exist.
                keyExists = false;
                // so we'll iterate through all the keys,
                foreach (String key in configurations.AllKeys) {
                    // and if it exists, then we know it's a duplicate
                    if (key.Equals(xmlNode.Attributes["name"].Value)) {
                        keyExists = true;
                        break;
                    }
                }

                // we want to make sure that the property name doesn't already exist, so we'll throw an exception if the key exists
                if (keyExists)
                    throw new DuplicatePropertyException("There are more than one instance of the " + xmlNode.Attributes["name"].Value + " property in the configuration xml file at " + configurationLocation);
                // if the key doesn't exists, then add the key/value pair to the collection.
                configurations.Add(xmlNode.Attributes["name"].Value, xmlNode.Attributes["value"].Value);
            }
        }
        
        /// <summary>
        /// Reads the "ConfigurationLocation" app setting; virtual so subclasses can supply another
        /// path.
        /// </summary>
        public virtual String ConfigurationLocation {
            get {
                return ConfigurationManager.AppSettings.Get("ConfigurationLocation");
            }
        }
        public String this[String property] {
            get {
                return GetProperty(property);
            }
        }
        
        public String GetProperty(String property) {
            return (String) GetProperty(property, typeof(String));
        }
        /// <summary>
        /// The bare catch covers every failure, not just a missing name, so a malformed value also
        /// yields defaultt.
        /// </summary>
        public Object GetProperty(String name, Type type, object defaultt) {
            try {
                return GetProperty(name, type);
            } catch {
                return defaultt;
            }
        }
        public virtual Object GetProperty(System.String name, System.Type type) {
            // check to make sure property exists
            
            bool propertyExists = false;
            // Keys are matched case-sensitively here, unlike NameValueCollection's own lookup,
            // which ignores case.
            foreach (String property in configurations.AllKeys) {
                if (property.Equals(name)) {
                    propertyExists = true;
                    break;
                }
            }

            // if it doesn't exist, throw exception
            if (!propertyExists) {
                throw new PropertyNotFoundException("The property " + name + " was not found in the configuration settings.");
            } else {
                // The stored value is always a string, so conversion uses the current culture;
                // "1.5" may fail to parse as a double under a comma-decimal culture.
                return Convert.ChangeType(configurations.Get(name), type);
            }
        }
        
        protected NameValueCollection configurations;
        protected XmlDocument xmlDoc;
    }
}
