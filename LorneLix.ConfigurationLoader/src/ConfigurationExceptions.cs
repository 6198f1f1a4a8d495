/*
 * Two exception types that each carry only a message, handed unchanged to the base Exception.
 */
using System;
namespace LorneLix.ConfigurationLoader {
    public class DuplicatePropertyException : Exception {
        public DuplicatePropertyException(String message) : base(message) {
        }
    }
    public class PropertyNotFoundException : Exception {
        public PropertyNotFoundException(String message) : base(message) {
        }
    }
}
