/*
 * Raised when a feed item title doesn't match the expected format; the message shows both formats
 * and wraps the cause.
 */
using System;

namespace Pridavex.Model.Antivirus
{
    public class UnexpectedAVGRssFeedFormatException : Exception
    {
        public UnexpectedAVGRssFeedFormatException(String expectedFormat, String actualFormat, Exception inner)
            : base(String.Format("Expected item title to be in format '{0}' but was '{1}'", expectedFormat, actualFormat), inner)
        {
        }
    }
}
