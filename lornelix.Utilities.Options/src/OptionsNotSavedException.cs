/*
 * Defines an exception that carries a caller-supplied message, with an optional inner exception,
 * and hands both unchanged to the base Exception constructors.
 */
#region Using Directives

using System;

#endregion

namespace lornelix.Utilities.Options
{
    [Serializable]
    public class OptionsNotSavedException : Exception
    {
        public OptionsNotSavedException(string errorMessage)
            : base(errorMessage)
        {
            return;
        }

        /// <summary>
        /// Stores innerEx as InnerException, so a handler can still reach the original cause.
        /// </summary>
        public OptionsNotSavedException(string errorMessage, Exception innerEx)
            : base(errorMessage, innerEx)
        {
            return;
        }
    } // OptionsNotSavedException
} // lornelix.Utilities.Options
