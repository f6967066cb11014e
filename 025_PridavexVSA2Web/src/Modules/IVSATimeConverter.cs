using System;

namespace Pridavex.VSA2.Web.Modules
{
    /// <summary>
    /// Converts the VSA time between the user's timezone and the 
    /// VSA server.
    /// </summary>
    public interface IVSATimeConverter
    {
        /// <summary>
        /// Converts from user time to kserver time.
        /// </summary>
        /// <param name="src">The date and time in the user's timezone</param>
        /// <returns>The datetime value in VSA server time</returns>
        DateTime FromUserTimeToKServerTime(DateTime src);
        /// <summary>
        /// Converts the datetime value for the VSA Server back to the
        /// user's timezone
        /// </summary>
        /// <param name="src">The date and time in VSA server time</param>
        /// <returns>The datetime value in the session time</returns>
        DateTime FromKServerTimeToUserTime(DateTime src);
    }
}
