/*
 * Raised when the manifest file can't be read from the update site; the message names the URL and
 * wraps the cause.
 */
using System;
using System.Linq;

namespace Pridavex.Model.Antivirus
{
    public class UnableToContactAVGUpdateSiteException : Exception
    {
        public UnableToContactAVGUpdateSiteException(String url, Exception inner)
            : base(String.Format("Error reading manifest file from the AVG site at {0}", url), inner)
        { 
        
        }
    }
}
