using System;
using System.IO;
using Pridavex.VSA2.ScriptBuilding.Actions;

namespace Pridavex.VSA2.AppServices.Messaging
{
    /// <summary>
    /// Turns a message for a collector into the procedure step that hands it to the collector manager
    /// on the agent (protobuf, base64 on the command line).
    /// </summary>
    public class ProcedureActionSerializer : IProcedureActionSerializer
    {
        private const string Executable = @"#agentDir#\knetcollector\Pridavex.Collector.Manager.exe";
        private const int MaxArgumentsLength = 1000;

        public AgentProcedureAction Serialize(object body)
        {
            string encoded;
            using (var stream = new MemoryStream())
            {
                ProtoBuf.Serializer.NonGeneric.Serialize(stream, body);
                encoded = Convert.ToBase64String(stream.ToArray());
            }

            var arguments = "/Action:Message /Type:" + body.GetType().Name;
            if (encoded.Length > 0)
                arguments += " /Body:" + encoded;
            if (arguments.Length > MaxArgumentsLength - 3)
                throw new InvalidOperationException(string.Format(
                    "Message {0} with length {1} was too long for serializing to script command line", body.GetType().Name, encoded.Length));

            return new ExecuteFileAction(Executable, arguments);
        }
    }
}
