/*
 * Serializable carrier of an integer factor and a path string, with no logic.
 */
using System;

namespace AgentMessenger.Model
{
    [Serializable]
    public class TestMessage
    {
        public int Factor { get; set; }
        public string Path { get; set; }
    }
}
