/*
 * Sends a one-way Dispatcher request. The arguments are checked and the partition id is raised to
 * at least 1. The fields are wrapped as child elements of the SOAP body and posted to the URL that
 * WebServiceHelpers builds from site settings. The string overload only parses the partition id
 * and hands off to the decimal overload.
 */
using System;
using System.Text;

namespace Pridavex.Commons.Utility.PridavexWebService {
	public static class DispatcherWebServiceHelpers {
		#region Member Variables

		/// <summary>
		/// The same name serves twice: as the .asmx file in the URL path, and as the XML namespace
		/// and SOAPAction prefix.
		/// </summary>
		private const string WS_DISPATCHER_ASMX               = "DispatcherWS";
		private const string WS_DISPATCHER_NAMESPACE          = "DispatcherWS";
		private const string WS_DISPATCHER_METHOD_SENDONEWAY  = "SendOneWay";

		#endregion

		#region Public Methods

		// Invokes the Dispatcher web service's one-way call [SendOneWay].
		//
		// Returns void.
		public static void PostDispatcherWSSendOneWayCall(string conduitName, string assemblyName, string className, decimal partitionId, string dataPayload) {
			if (string.IsNullOrEmpty(conduitName)) {
				throw new ArgumentNullException("conduitName", "Argument cannot be null or empty!");
			}
			if (string.IsNullOrEmpty(assemblyName)) {
				throw new ArgumentNullException("assemblyName", "Argument cannot be null or empty!");
			}
			if (string.IsNullOrEmpty(className)) {
				throw new ArgumentNullException("className", "Argument cannot be null or empty!");
			}

			// Ids below 1 become 1, so 0 or -3 gives 1, while 2.5 is kept as is.
			decimal safePartitionId = (partitionId < 1M) ? (1M) : (partitionId);
			string message = string.IsNullOrEmpty(dataPayload) ? string.Empty : dataPayload;

			string soapPayload = CreateDispatcherSoapPayload(conduitName, assemblyName, className, safePartitionId, message);
			string webServiceUrl = WebServiceHelpers.GetPridavexWebServiceUrl(WS_DISPATCHER_ASMX);

			// PostSoap11WebServiceCall has already written the body. GetResponse waits for the
			// reply and throws WebException on a failure status, and the empty using block only
			// disposes the response.
			using (var response = WebServiceHelpers.PostSoap11WebServiceCall(webServiceUrl, WS_DISPATCHER_NAMESPACE, WS_DISPATCHER_METHOD_SENDONEWAY, soapPayload).GetResponse()) {
			}
		}

		public static void PostDispatcherWSSendOneWayCall(string conduitName, string assemblyName, string className, string partitionId, string dataPayload) {
			decimal safePartitionId;
			// An unparseable string such as "abc" or null gives 1; "0" parses and is then raised
			// to 1 by the other overload.
			if (!decimal.TryParse(partitionId, out safePartitionId)) {
				safePartitionId = 1M;
			}

			PostDispatcherWSSendOneWayCall(conduitName, assemblyName, className, safePartitionId, dataPayload);
		}

		#endregion

		#region Private Methods

		private static string CreateDispatcherSoapPayload(string conduitName, string assemblyName, string className, decimal partitionId, string message) {
			var sb = new StringBuilder();

			sb.Append("<conduitName>").Append(conduitName).Append("</conduitName>");
			sb.Append("<assemblyName>").Append(assemblyName).Append("</assemblyName>");
			sb.Append("<className>").Append(className).Append("</className>");
			sb.Append("<partitionId>").Append(partitionId).Append("</partitionId>");
			sb.Append("<message>").Append(message).Append("</message>");

			return sb.ToString();
		}

		#endregion
	}
}
