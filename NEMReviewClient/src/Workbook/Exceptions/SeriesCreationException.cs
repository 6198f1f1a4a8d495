/*
 * Exception subclass built either empty or from a message plus the exception that caused it.
 */
using System;

namespace NEM_Review_Client.Workbook.Exceptions
{
    public class SeriesCreationException : Exception
    {
        public SeriesCreationException()
        {
        }

        /// <summary>
        /// The base constructor stores both, so the cause stays reachable through InnerException.
        /// </summary>
        public SeriesCreationException(String Message, Exception innerException) : base (Message, innerException)
        {

        }

    }
}
