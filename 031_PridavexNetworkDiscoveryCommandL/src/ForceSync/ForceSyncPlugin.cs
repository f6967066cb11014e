/*
 * Implements ForceSync. It serializes an empty ForceSynchRequest to XML and passes that XML as the
 * SerializedMessage parameter to the advmon.PublishMessage stored procedure. Command-line
 * arguments are not used.
 */
using System;
using System.Data;
using Pridavex.Commons.DataAccess.ADO;
using Pridavex.VSA2.AppServices.Serialization;
using Pridavex.VSA2.Model.Messages;

namespace Pridavex.NetworkDiscovery.CommandLineUtility.ForceSync
{
    public class ForceSyncPlugin : ICommandPlugin
    {
        public int Execute(String[] args)
        {
            ForceSynchRequest parameterlessMessage = new ForceSynchRequest();
            XmlMessageSerializer serializer = new XmlMessageSerializer();
            string secondBothXml = serializer.Serialize(parameterlessMessage);

            // The single string parameter's name must match the stored procedure's parameter name
            // for the call to bind.
            var dbParams = new []
            {
                ADOGateway.CreateParameter("SerializedMessage", DbType.String, secondBothXml),
            };

            Console.WriteLine("Executing Sproc: advmon.PublishMessage");
            ADOGateway.ExecuteNonQuerySProc("advmon.PublishMessage", dbParams);
            // Returns 0 once the procedure call returns; database errors propagate as exceptions.
            return 0;
        }

        public void PrintUsage()
        {
            Console.WriteLine("Force a KND<->VSA Sync");
            Console.WriteLine("KndUtil.exe ForceSync");
        }


        public string CommandKey
        {
            get
            {
                return "ForceSync";
            }
        }
    }

}
