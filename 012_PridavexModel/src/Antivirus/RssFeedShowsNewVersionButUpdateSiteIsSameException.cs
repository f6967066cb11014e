/*
 * Signals that the RSS feed reports a new version while the update site serves unchanged content;
 * wraps the cause.
 */
using System;

namespace Pridavex.Model.Antivirus
{
    public class RssFeedShowsNewVersionButUpdateSiteIsSameException : Exception
    {
        public RssFeedShowsNewVersionButUpdateSiteIsSameException(Exception inner)
            :
            base(
                "A change was detected in the Rss Feed but the update site is serving the same content",
                inner)
        {

        }
    }
}
