/*
 * Pairs an identifier string with raw image bytes, and is not marked Serializable.
 */
using System;

namespace AgentMessenger.Model
{
    public class WriteImageMessage
    {
        public string Guid { get; set; }
        public byte[] Image { get; set; }
    }
}
