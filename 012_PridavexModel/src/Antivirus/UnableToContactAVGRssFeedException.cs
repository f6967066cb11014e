/*
 * Raised when the RSS feed can't be reached; the message includes the feed URL and wraps the
 * cause.
 */
using System;

namespace Pridavex.Model.Antivirus
{
    public class UnableToContactAVGRssFeedException : Exception
    {
        public UnableToContactAVGRssFeedException(String feedUrl, Exception inner)
            : base(String.Format("Unable to contact Grisoft's RSS feed site ({0})", feedUrl), inner)
        {
        }
    }
}
