/*
 * Gives an agent's time zone offset and converts an agent timestamp to server time.
 */
using System;

namespace Pridavex.VSA2.AppServices.CoreIntegration
{
    public interface IAgentUtility
    {
        int GetAgentTimeZoneOffset(decimal agentGuid);

        DateTime FromAgentTimeToKServerTime(string timeStamp, string locale, int offSet);
    }
}
