using System;
using System.Collections.Generic;
using System.Xml.Xsl;
using System.Xml.Serialization;
using System.IO;

namespace lornelix.Utilities.Options
{
    /// <summary>
    /// Provides a means of storing various optional settings with no intervention from the programmer.
    /// Settings can be accessed by name-value pairs.  Saves to the file system as an XML-serialized .net object.
    /// </summary>
    [XmlInclude(typeof(Option))]
    [Serializable]
    public class OptionsCollection : MarshalByRefObject
    {
        private string optionsDirectory;
        private string optionsName;
        private List<Option> options;

        /// <summary>
        /// Gets or sets the options directory where the options files are stored
        /// </summary>
        public string OptionsDirectory
        {
            get { return optionsDirectory; }
            set { optionsDirectory = value; }
        }

        /// <summary>
        /// Gets or sets the options name so we know what file to load
        /// </summary>
        public string OptionsName
        {
            get { return optionsName; }
            set { optionsName = value; }
        }

        /// <summary>
        /// Returns a List of objects contained in the collection.
        /// </summary>
        public List<Option> Options
        {
            get { return options; }
            set { options = value; }
        }

        /// <summary>
        /// XmlSerializer calls this when loading, then sets the public properties from the XML, so
        /// the list must exist before items are added.
        /// </summary>
        public OptionsCollection () 
        {
            options = new List<Option> ();
        }

        /// <summary>
        /// Creates a new Options Collection.
        /// </summary>
        /// <param name="directory">The directory where the options file is saved to and retrieved from.</param>
        /// <param name="name">The name of the options file, without its extension.</param>
        public OptionsCollection(string directory, string name)
        {
            optionsDirectory = directory;
            optionsName = name;
            options = new List<Option>();
        }

        /// <summary>
        /// Sets an optionValue by its name.
        /// </summary>
        /// <param name="optionName">The name of the optionValue to set.</param>
        /// <param name="optionValue">The optionValue to store.</param>
        public virtual void SetOption(string optionName, object optionValue)
        {
            // The lookup, the add-or-update and the save all run under one lock, so two callers
            // cannot add the same name twice or write the files at the same time.
            lock (options)
            {
                Option result = null;

                foreach (Option option in options)
                {
                    // Names are matched with ordinal, case-sensitive string equality, and the
                    // first match wins.
                    if (option.Name == optionName)
                    {
                        result = option;
                        break;
                    }
                }

                // A new name is appended to the end of the list, so names keep the order in which
                // they were first set.
                if (result == null)
                {
                    result = new Option(optionName, optionValue);
                    options.Add(result);
                }
                else
                {
                    result.Value = optionValue;
                }

                try
                {
                    // Every single change rewrites the whole file.
                    saveOptions();
                }
                catch (OptionsNotSavedException e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Tries to save the options.  Writes to a temporary file and then moves the file over upon a successful save.
        /// This is so we don't overwrite when we run out of space giving us corrupted options.
        /// </summary>
        private void saveOptions()
        {
            // Any failure during the save is passed on to the caller as an OptionsNotSavedException; the
            // in-memory value stays changed even when the file is not written.
            try
            {
                //Make sure we can save [Can't open a file for writing without a directory existing]
                Directory.CreateDirectory(optionsDirectory);

                //Save to "[options.name].update"
                using (Stream optionsStream = File.Create(OptionsDirectory + "\\" + OptionsName + ".update"))
                {
                    // All public properties are serialized, including the directory and the name,
                    // so a loaded collection still knows where to save itself.
                    XmlSerializer ser = new XmlSerializer(typeof(OptionsCollection));
                    ser.Serialize(optionsStream, this);
                }

                //Move "[options.name].options" to "[options.name].update2" so we don't lose all data
                //if saving the file to "[options.name].options" fails
                if (File.Exists(OptionsDirectory + "\\" + OptionsName + ".options"))
                {
                    File.Move(OptionsDirectory + "\\" + OptionsName + ".options", OptionsDirectory + "\\" + OptionsName + ".update2");
                }

                //Move the newly saved options file "[options.name].update" to the "[options.name].options" file.
                //If that move fails, restore "[options.name].update2" and delete the "[options.name].update" file.
                //  Delete the [options.name].update2 as it is no longer needed
                try
                {
                    // File.Move will not overwrite, which is why the old ".options" file had to be
                    // moved away first.
                    File.Move(OptionsDirectory + "\\" + OptionsName + ".update", OptionsDirectory + "\\" + OptionsName + ".options");
                }
                catch
                {
                    // Puts the previous file back under its real name, so a failed swap leaves the
                    // old settings in place.
                    File.Move(OptionsDirectory + "\\" + OptionsName + ".update2", OptionsDirectory + "\\" + OptionsName + ".options");
                    File.Delete(OptionsDirectory + "\\" + OptionsName + ".update");
                }
                finally
                {
                    try
                    {
                        // This runs whether or not the swap succeeded. Its own errors are ignored,
                        // because by this point ".options" is already settled.
                        File.Delete(OptionsDirectory + "\\" + OptionsName + ".update2");
                    }
                    catch { }
                }
            }
            catch (Exception e)
            {
                throw new OptionsNotSavedException("The options could not be saved to " + OptionsDirectory + ".", e);
            }
        }

        /// <summary>
        /// Gets an optionValue by its name.  The specified default optionValue is returned if the requested
        /// optionValue does not exist.
        /// </summary>
        /// <param name="optionName">The name of the optionValue to fetch.</param>
        /// <param name="defaultt">The default optionValue to return in the case that no optionValue exists with the specified name.</param>
        /// <returns>The requested optionValue</returns>
        public virtual object GetOption(string optionName, object defaultt)
        {
            // This read takes no lock, unlike SetOption.
            Option result = null;

            foreach (Option option in options)
            {
                if (option.Name == optionName)
                {
                    result = option;
                    break;
                }
            }

            // A stored null and a missing name both give back the caller's default here.
            if (result != null)
            {
                return result.Value;
            }
            else
            {
                return defaultt;
            }
        }

        public object GetOption(string optionName)
        {
            object result = this.GetOption(optionName, null);

            // A stored null value is treated the same as a missing option and also throws.
            if (result == null)
            {
                throw new OptionNotFoundException("The option " + optionName + " does not exist in the options collection.");
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// Gets/Sets an object option indexer
        /// </summary>
        /// <param name="optionName">Name of the option to search for..</param>
        /// <returns>Returns the value; throws OptionNotFoundException if the option was not found.</returns>
        public object this[string optionName]
        {
            // Reading an option that is missing or null throws OptionNotFoundException instead of
            // returning null.
            get { return GetOption(optionName); }
            // Each assignment through the indexer saves the file immediately.
            set { SetOption(optionName, value); }
        }

        /// <summary>
        /// Loads the OptionsCollection from the file system as a serialized file.
        /// If none is found, a new one is returned.
        /// </summary>
        /// <param name="optionsDirectory">The directory where the OptionsCollection is stored.</param>
        /// <param name="optionsName">The name of the options file, without its extension.</param>
        /// <returns>The loaded OptionsCollection</returns>
        public static OptionsCollection LoadOptionsCollection(string optionsDirectory, string optionsName)
        {
            // Only the ".options" file is read. Leftover ".update" or ".update2" files from an
            // interrupted save are ignored.
            if (File.Exists(optionsDirectory + "\\" + optionsName + ".options"))
            {
                try
                {
                    XmlSerializer ser = new XmlSerializer(typeof(OptionsCollection));
                    using (Stream optionsStream = File.OpenRead(optionsDirectory + "\\" + optionsName + ".options"))
                    {
                        // The returned object takes its directory and name from the file, not from
                        // the arguments passed in.
                        return (OptionsCollection)ser.Deserialize(optionsStream);
                    }
                }
                catch (InvalidCastException)
                {
                    //If this fails, then it's time to create a new options file rather than attempt to load the old one.
                    return new OptionsCollection(optionsDirectory, optionsName);
                }
                catch (InvalidOperationException)
                {
                    //A corrupt or truncated file cannot be read, so start with a new options collection.
                    return new OptionsCollection(optionsDirectory, optionsName);
                }
            }
            else
            {
                // A missing file gives an empty collection. Nothing is written to disk until the
                // first SetOption call.
                return new OptionsCollection(optionsDirectory, optionsName);
            }
        }
    }
}
