/*
 * Defines lookups of configuration values by name, either as strings or converted to a requested
 * type.
 */
using System;
namespace LorneLix.ConfigurationLoader {
    public interface IConfigurationProperties {
        String GetProperty(String property);
        String this[String property] { get; }
        /// <summary>
        /// In the shown loader, returns the given default whenever lookup or type conversion
        /// throws.
        /// </summary>
        Object GetProperty(System.String name, System.Type type, object defaultt);
        Object GetProperty(System.String name, System.Type type);
    }
}
