/*
 * Provides the SOAP 1.1 plumbing used by the Dispatcher helpers, plus XML payload serialization. A
 * call first gets its address from GetPridavexWebServiceUrl, then goes to
 * PostSoap11WebServiceCall, which builds the envelope with BuildSoap11Envelope and writes it
 * through PostSoap11WebRequest. The returned request still needs GetResponse from the caller. The
 * two payload methods are paired: one serializes and passes the text through
 * XmlHelper.RemoveXmlHeaders and EscapeXml, and the other starts with XmlHelper.UnEscapeXml before
 * deserializing.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Pridavex.Commons.DataAccess.ADO;
using Pridavex.Commons.Utility.XML;

namespace Pridavex.Commons.Utility.PridavexWebService {
	public static class WebServiceHelpers {
		#region Public Methods

		public static string XmlSerializeObjectIntoEndpointPayload(object objectToSerialize) {
			if (objectToSerialize == null) {
				throw new ArgumentException("Object argument must not be null!");
			}
			// IsSerializable checks for the [Serializable] attribute, which XmlSerializer itself
			// does not need; types without it are rejected here.
			if (!objectToSerialize.GetType().IsSerializable) {
				throw new ArgumentException("Object argument must be Serializable!");
			}

			var sb = new StringBuilder();
			using (var sw = new StringWriter(sb)) {
				var ser = new XmlSerializer(objectToSerialize.GetType());
				ser.Serialize(sw, objectToSerialize);
			}
			{
				var dataPayload = sb.ToString();
				{
                    dataPayload = XmlHelper.RemoveXmlHeaders(dataPayload);
                    dataPayload = XmlHelper.EscapeXml(dataPayload);

					return dataPayload;
				}
			}
		}

		/// <summary>
		/// Only the type of objectForDeserialize is used. The result is a new instance from
		/// XmlSerializer, so callers must use the return value rather than the object they passed
		/// in.
		/// </summary>
		public static object XmlDeserializeEndpointPayloadIntoObject(string dataPayload, object objectForDeserialize) {
			if (string.IsNullOrEmpty(dataPayload)) {
				throw new ArgumentException("dataPayload argument must not be empty or null!");
			}
			if (objectForDeserialize == null) {
				throw new ArgumentException("objectForDeserialize argument must not be null!");
			}
			if (!objectForDeserialize.GetType().IsSerializable) {
				throw new ArgumentException("objectForDeserialize argument must be Serializable!");
			}

			string unEscapedString = XmlHelper.UnEscapeXml(dataPayload).Trim();
			if (string.IsNullOrEmpty(unEscapedString)) {
				throw new ApplicationException("Unescaping the dataPayload failed.");
			}

			// This constructor parses the string itself as XML. With DTD processing prohibited, a
			// DOCTYPE makes reading throw, and the null resolver keeps external resources from
			// being fetched.
			using (var reader = new XmlTextReader(unEscapedString, XmlNodeType.Document, null)) {
				reader.DtdProcessing = DtdProcessing.Prohibit;
				reader.XmlResolver = null;
				var ser = new XmlSerializer(objectForDeserialize.GetType());
				objectForDeserialize = ser.Deserialize(reader);
			}

			return objectForDeserialize;
		}

		public static HttpWebRequest PostSoap11WebServiceCall(string webServiceUrl, string webServiceNameSpace, string webServiceMethodName, string soapPayload) {
			string soapEnvelope = BuildSoap11Envelope(webServiceNameSpace, webServiceMethodName, soapPayload);

			return PostSoap11WebRequest(webServiceMethodName, webServiceNameSpace, webServiceUrl, soapEnvelope);
		}

		public static string GetPridavexWebServiceUrl(string webServiceAsmx) {
			string webServiceUrl = ADOGateway.ExecuteScalarString("SELECT webServerAddr FROM dbo.siteParams");
			var sb = new StringBuilder();

			if (string.IsNullOrEmpty(webServiceUrl)) {
				sb.Append("http://localhost");
			}
			else {
				string[] webSrvAdrParts = webServiceUrl.Split(new[] {
					':'
				});

				if (webSrvAdrParts.Length == 0) {
					sb.Append("http://localhost");
				}
				else {
					// Locate the protocol for PridavexWS URL: http or https
					if (string.Compare(webSrvAdrParts[0], "http", StringComparison.OrdinalIgnoreCase) == 0 ||
					    string.Compare(webSrvAdrParts[0], "https", StringComparison.OrdinalIgnoreCase) == 0) {
						sb.Append(webSrvAdrParts[0]);
						sb.Append("://localhost");
					}
					else {
						sb.Append("http://localhost");
					}
				}

				// Locate the port for PridavexWS URL
				if (webSrvAdrParts.Length > 2) {
					sb.Append(":");
					sb.Append(webSrvAdrParts[2]);
				}
			}

			sb.AppendFormat("/vsaWS/{0}.asmx", webServiceAsmx);

			return sb.ToString();
		}

		public static string BuildSoap11Envelope(string webServiceNameSpace, string webServiceMethodName, string requestPayload) {
			//sample soap envelope 
			//   <?xml version="1.0" encoding="utf-8"?>
			//   <soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/" 
			//   xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" 
			//   xmlns:xsd="http://www.w3.org/2001/XMLSchema">
			//   <soap:Body>
			//   <method xmlns="http://namespace.example">
			//   <paramater>value</paramater>
			//   </method>
			//   </soap:Body>
			//   </soap:Envelope>
			var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
			sb.Append("<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" ");
			sb.Append("xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" ");
			sb.Append("xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">");
			// The method element carries the service namespace as its default xmlns, so the
			// payload's unprefixed child elements belong to that namespace; the payload is
			// inserted as given.
			sb.Append("<soap:Body><");
			sb.Append(webServiceMethodName);
			sb.Append(" xmlns=\"");
			sb.Append(webServiceNameSpace);
			sb.Append("\">");
			sb.Append(requestPayload);
			sb.Append("</");
			sb.Append(webServiceMethodName);
			sb.Append("></soap:Body></soap:Envelope>");
			return sb.ToString();
		}

		public static HttpWebRequest PostSoap11WebRequest(string webServiceMethodName, string webServiceNameSpace, string requestUrl, string soapEnvelope) {
			// accept the server certificate only for valid certificates or calls to the local machine
			ServicePointManager.ServerCertificateValidationCallback = ((RemoteCertificateValidationCallback)((sender, certificate, chain, sslPolicyErrors) => {
				if (sslPolicyErrors == SslPolicyErrors.None) {
					return true;
				}
				var request = sender as HttpWebRequest;
				return request != null && request.RequestUri.IsLoopback;
			}));

			// return to client, which will complete this call
			byte[] soapEnvelopeBytes = Encoding.GetEncoding("UTF-8").GetBytes(soapEnvelope);
			var webRequest = (HttpWebRequest)WebRequest.Create(requestUrl);
			// For the Dispatcher this gives "DispatcherWS/SendOneWay".
			webRequest.Headers.Add("SOAPAction", webServiceNameSpace + "/" + webServiceMethodName);
			webRequest.ContentType = "text/xml; charset=utf-8";
			webRequest.Accept = "text/xml";
			// ContentLength is the UTF-8 byte count, which differs from the character count when
			// the envelope has non-ASCII text, and it must be set before GetRequestStream.
			webRequest.ContentLength = soapEnvelopeBytes.Length;
			webRequest.Method = "POST";

			using (Stream stream = webRequest.GetRequestStream()) {
				stream.Write(soapEnvelopeBytes, 0, soapEnvelopeBytes.Length);
			}

			return webRequest;
		}

		#endregion
	}
}
