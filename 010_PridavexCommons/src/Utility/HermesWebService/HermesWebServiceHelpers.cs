using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using Pridavex.Commons.Utility.PridavexWebService;

namespace Pridavex.Commons.Utility.HermesWebService {
	/// <summary>
	/// Sends messages to the server's message system (Hermes) through the local Dispatcher web
	/// service: payloads are made by WebServiceHelpers, one-way calls go through
	/// DispatcherWebServiceHelpers, and the duplex call waits for the service's reply.
	/// </summary>
	public static class HermesWebServiceHelpers {
		#region Member Variables

		private const string WS_DISPATCHER_ASMX              = "DispatcherWS";
		private const string WS_DISPATCHER_NAMESPACE         = "DispatcherWS";
		private const string WS_DISPATCHER_METHOD_SENDDUPLEX = "SendDuplex";
		private const string FAILURE                         = "FAILURE";

		#endregion

		#region Public Methods

		/// <summary>
		/// The object as escaped XML, ready to be the message of a call.
		/// </summary>
		public static string CreateHermesDataPayload(object objectToSerialize) {
			return WebServiceHelpers.XmlSerializeObjectIntoEndpointPayload(objectToSerialize);
		}

		/// <summary>
		/// Posts the message and returns without a reply. The Dispatcher's one-way call carries no
		/// priority or admin id, so those two are not sent.
		/// </summary>
		public static void MakeMessageSysWSOneWayCall(string dataPayload, string conduitName, string assemblyName, string className,
		                                              short messagePriority, int adminId, string partitionId) {
			DispatcherWebServiceHelpers.PostDispatcherWSSendOneWayCall(conduitName, assemblyName, className, partitionId, dataPayload);
		}

		/// <summary>
		/// The duplex call for a caller that knows only its app session: no admin id, the default partition.
		/// </summary>
		public static string[] MakeMessageSysWSDuplexCall(string dataPayload, string conduitName, string assemblyName, string className,
		                                                  short messagePriority, int currAppSessionId) {
			return MakeMessageSysWSDuplexCall(dataPayload, conduitName, assemblyName, className, messagePriority, currAppSessionId, 0, null);
		}

		/// <summary>
		/// Posts the message and waits for the reply, the string array the service returns (first
		/// item the status). A call that cannot be made or answered gives { "FAILURE", reason }.
		/// </summary>
		public static string[] MakeMessageSysWSDuplexCall(string dataPayload, string conduitName, string assemblyName, string className,
		                                                  short messagePriority, int currAppSessionId, int adminId, string partitionId) {
			if (string.IsNullOrEmpty(conduitName)) {
				throw new ArgumentNullException("conduitName", "Argument cannot be null or empty!");
			}
			if (string.IsNullOrEmpty(assemblyName)) {
				throw new ArgumentNullException("assemblyName", "Argument cannot be null or empty!");
			}
			if (string.IsNullOrEmpty(className)) {
				throw new ArgumentNullException("className", "Argument cannot be null or empty!");
			}

			decimal safePartitionId;
			if (!decimal.TryParse(partitionId, out safePartitionId) || safePartitionId < 1M) {
				safePartitionId = 1M;
			}

			var sb = new StringBuilder();
			sb.Append("<conduitName>").Append(conduitName).Append("</conduitName>");
			sb.Append("<assemblyName>").Append(assemblyName).Append("</assemblyName>");
			sb.Append("<className>").Append(className).Append("</className>");
			sb.Append("<messagePriority>").Append(messagePriority).Append("</messagePriority>");
			sb.Append("<appSessionId>").Append(currAppSessionId).Append("</appSessionId>");
			sb.Append("<adminId>").Append(adminId).Append("</adminId>");
			sb.Append("<partitionId>").Append(safePartitionId).Append("</partitionId>");
			sb.Append("<message>").Append(dataPayload ?? string.Empty).Append("</message>");

			try {
				string webServiceUrl = WebServiceHelpers.GetPridavexWebServiceUrl(WS_DISPATCHER_ASMX);
				HttpWebRequest request = WebServiceHelpers.PostSoap11WebServiceCall(webServiceUrl, WS_DISPATCHER_NAMESPACE,
					WS_DISPATCHER_METHOD_SENDDUPLEX, sb.ToString());
				using (WebResponse response = request.GetResponse())
				using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8)) {
					return ReadDuplexResult(reader.ReadToEnd());
				}
			}
			catch (Exception ex) {
				return new[] { FAILURE, ex.Message };
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// The reply's SendDuplexResult element holds one &lt;string&gt; per item.
		/// </summary>
		private static string[] ReadDuplexResult(string soapResponse) {
			var document = new XmlDocument();
			document.LoadXml(soapResponse);
			XmlNodeList results = document.GetElementsByTagName(WS_DISPATCHER_METHOD_SENDDUPLEX + "Result", WS_DISPATCHER_NAMESPACE);
			if (results.Count == 0) {
				return new[] { FAILURE, "The reply holds no " + WS_DISPATCHER_METHOD_SENDDUPLEX + "Result." };
			}

			var items = new List<string>();
			foreach (XmlNode node in results[0].ChildNodes) {
				if (node.NodeType == XmlNodeType.Element) {
					items.Add(node.InnerText);
				}
			}
			return items.ToArray();
		}

		#endregion
	}
}
