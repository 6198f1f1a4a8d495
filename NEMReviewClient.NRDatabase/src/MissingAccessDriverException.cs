/*
 * Defines an exception that signals the Access database engine OLE DB provider is not registered,
 * with the usual four constructors plus a serialization constructor, one of which fills in a fixed
 * default message.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace NEM_Review_Client.NRDatabase
{
    public class MissingAccessDriverException : Exception
    {
        /// <summary>
        /// The text matches the provider-not-registered error wording and serves as the default
        /// message.
        /// </summary>
        public const string MissingDriverExceptionMessage =
            "The 'Microsoft.ACE.OLEDB.12.0' provider is not registered on the local machine.";

        public MissingAccessDriverException() : base()
        {
        }

        public MissingAccessDriverException(string message) : base(message)
        {
        }

        public MissingAccessDriverException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Wraps the underlying provider error while always supplying the fixed message, so callers
        /// need pass only the cause.
        /// </summary>
        public MissingAccessDriverException(Exception innerException) : base(MissingDriverExceptionMessage, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data by handing the stored state to the base
        /// constructor.
        /// </summary>
        [SecuritySafeCritical]
        protected MissingAccessDriverException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
