/*
 * Serializable data holder pairing an identifier string with a URL, without validation.
 */
using System;

namespace AgentMessenger.Model
{
    [Serializable]
    public class HttpRequestMessage
    {
        public string Guid { get; set; }
        public string Url { get; set; }
    }
}
