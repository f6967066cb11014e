/*
 * Converts a single message object to and from XML text using the service bus XML serializer. Each
 * call builds a fresh serializer over a new DefaultKernel and DefaultReflection. Text passes
 * through UTF-8 bytes in a memory stream whose position is reset to zero before reading.
 */
using System;
using System.IO;
using Castle.MicroKernel;
using Pridavex.VSA2.Commons.IoCHelpers;
using Rhino.ServiceBus.Impl;
using Rhino.ServiceBus.Serializers;

namespace Pridavex.VSA2.AppServices.Serialization
{
    public class XmlMessageSerializer : ServiceBase, ISerializer
    {
        public object Deserialize(string serializedObject)
        {
            Logger.Debug("Deserializing Object: {0}", serializedObject);

            // The null check comes after the debug log, so a null input is logged before the
            // exception is thrown.
            if (serializedObject == null) throw new ArgumentNullException("serializedObject", "Object cannot be null.");
               
            Rhino.ServiceBus.Serializers.XmlMessageSerializer serializer = GetXmlSerializer();
            MemoryStream ms = GetStringStream(serializedObject);
            object[] objects = serializer.Deserialize(ms);
            // A result of more than one object is refused; an empty array reaches objects[0] and
            // throws IndexOutOfRangeException.
            if (objects.Length > 1)
                throw new InvalidOperationException("Deserializer only supports 1 object per call.");

            return objects[0];
        }

        private static MemoryStream GetStringStream(string serializedObject)
        {
            var result = new MemoryStream();
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(serializedObject);
            result.Write(bytes, 0, bytes.Length);
            // Rewinding lets the deserializer read from the first byte rather than from the end,
            // where Write left the position.
            result.Position = 0;
            return result;
        }

        public string Serialize(object objectToSerialize)
        {
            Logger.Debug("Serializing Object: {0}", objectToSerialize);

            Rhino.ServiceBus.Serializers.XmlMessageSerializer serializer = GetXmlSerializer();

            var stream = new MemoryStream();

            // The object is wrapped in a one-element array, matching the single object that
            // Deserialize expects back.
            serializer.Serialize(new[] {objectToSerialize}, stream);
            stream.Position = 0;
            string result = new StreamReader(stream).ReadToEnd();
             
            Logger.Debug("Serializtion of Object: {0} \n===>>> {1}",objectToSerialize,result);
            
            return result;
        }

        private Rhino.ServiceBus.Serializers.XmlMessageSerializer GetXmlSerializer()
        {
            var reflection = new DefaultReflection();
            var kernel = new DefaultKernel();

            var serializer = new Rhino.ServiceBus.Serializers.XmlMessageSerializer(reflection, kernel);
            return serializer;
        }

    }



}
