using System;
using System.Text.RegularExpressions;
using System.Xml;
using System.Globalization;

namespace Pridavex.Commons.Utility.XML
{
    public static class XmlHelper
    {
        /// <summary>
        /// Removes white space after &lt;, before and after /&gt; 
        /// in hopes of fixing xml for deserialize
        /// </summary>
        /// <param name="xml">string representing xml</param>
        /// <returns>string without white space padding opening and closing angle braces</returns>
        public static string RemoveInvalidElementWhitespace(string xml)
        {
            const string startCodeElement = @"<\s*";
            const string endCodeElement = @"\s*>";
            const string startClosingElement = @"<\s*/";
            const string endClosingLesser = "</\\s*";
            const string endOpenElementGreater = @"\s*/>";
            const string endOpenElementLesser = @"/\s*>";

            // Null or whitespace-only input returns an empty string.
            string cleanXml = String.IsNullOrEmpty(xml) ? String.Empty : xml.Trim();

            if (cleanXml.Length > 0)
            {
                // Only Environment.NewLine sequences are removed; a lone LF or CR on another
                // platform's text survives.
                cleanXml = cleanXml.Replace(Environment.NewLine, String.Empty);
                // Example: "< a >text< / a >" ends up as "<a>text</a>" after these steps.
                cleanXml = Regex.Replace(cleanXml, startCodeElement, "<");
                cleanXml = Regex.Replace(cleanXml, endCodeElement, ">");
                cleanXml = Regex.Replace(cleanXml, startClosingElement, "</");
                // The pattern "</\\s*" is a regular string and matches the same thing as @"</\s*":
                // whitespace after "</".
                cleanXml = Regex.Replace(cleanXml, endClosingLesser, "</");
                cleanXml = Regex.Replace(cleanXml, endOpenElementGreater, "/>");
                cleanXml = Regex.Replace(cleanXml, endOpenElementLesser, "/>");
            }

            return cleanXml;
        }


        public static string EscapeXml(string unescapedXml)
        {
            // Text that already looks escaped, starting with &lt; and ending with &gt;, is
            // returned unchanged so it is not escaped twice. A null input makes Regex.IsMatch
            // throw ArgumentNullException.
            if (Regex.IsMatch(unescapedXml, @"^&lt;.+&gt;$", RegexOptions.IgnoreCase))
                return unescapedXml;
            XmlDocument xdoc = new XmlDocument();
            XmlElement root = xdoc.CreateElement("escaper");

            // Setting InnerText makes the XmlDocument escape &, < and >; reading InnerXml returns
            // that escaped form.
            root.InnerText = unescapedXml;
            return root.InnerXml;
        }

        public static string UnEscapeXml(string escapedXml)
        {
            // Each pass peels one layer of escaping while "amp;" remains, e.g. "&amp;amp;lt;"
            // becomes "&amp;lt;" and then "&lt;". The equality check stops the loop when a pass
            // changes nothing.
            bool decoded = false;
            while (Regex.IsMatch(escapedXml, @"amp;", RegexOptions.IgnoreCase))
            {
                string unescapedXml = UnEscaper(escapedXml);
                if (unescapedXml == escapedXml)
                    break;
                escapedXml = unescapedXml;
                decoded = true;
            }

            // A final pass decodes the last layer, so the example ends as "<". If the loop has
            // already produced plain text, that text is returned as it is.
            try
            {
                return UnEscaper(escapedXml);
            }
            catch (XmlException)
            {
                if (!decoded)
                    throw;
                return escapedXml;
            }
        }

        private static string UnEscaper(string escapedXml)
        {
            // Input that already looks like markup, starting with < and ending with >, is returned
            // as it is, because parsing it would strip the tags.
            if (Regex.IsMatch(escapedXml, @"^<.+>$", RegexOptions.IgnoreCase))
                return escapedXml;
            XmlDocument xdoc = new XmlDocument();
            XmlElement root = xdoc.CreateElement("unescaper");

            // Parsing through InnerXml throws XmlException if the text is not well-formed XML
            // content.
            root.InnerXml = escapedXml;
            return root.InnerText;
        }
        /// <summary>
        /// Removes any xml schema headers, also calls RemoveInvalidElementWhitespace
        /// </summary>
        /// <param name="xml">string input</param>
        public static string RemoveXmlHeaders(string xml)
        {
            // Removes a leading <?xml ...?> declaration, then any xmlns:xsd or xmlns:xsi
            // declaration whose value is an http or https URL, in single or double quotes.
            const string xmlDeclarationPattern = @"^<\?xml.*\?>";
            const string httpUrlPattern = @"https?://[-\w.]+(:\d+)?(/([\w-/_.]*)?)?";
            string xsd = string.Format(@" xmlns:xsd='{0}'", httpUrlPattern);
            string xsi = string.Format(@" xmlns:xsi='{0}'", httpUrlPattern);
            string xsdq = string.Format(@" xmlns:xsd=""{0}""", httpUrlPattern);
            string xsiq = string.Format(@" xmlns:xsi=""{0}""", httpUrlPattern);

            string cleanXml = String.IsNullOrEmpty(xml) ? String.Empty : xml.Trim();
            if (cleanXml.Length > 0)
            {
                cleanXml = Regex.Replace(cleanXml, xmlDeclarationPattern, string.Empty);
                cleanXml = Regex.Replace(cleanXml, xsd, string.Empty);
                cleanXml = Regex.Replace(cleanXml, xsi, string.Empty);
                cleanXml = Regex.Replace(cleanXml, xsdq, string.Empty);
                cleanXml = Regex.Replace(cleanXml, xsiq, string.Empty);
                // Whitespace cleanup runs last, after the declarations are gone.
                cleanXml = RemoveInvalidElementWhitespace(cleanXml);
            }
            return cleanXml;
        }

        /// <summary>
        /// Makes a string XML-safe by replacing &amp;, &lt; and &gt;
        /// with its corresponding XML character entity.
        /// Do not use this method on filename strings as passing &amp; in a url will 
        /// be interpreted as the start of a new query variable.
        /// </summary>
        /// <param name="xml">String to make XML-safe</param>
        /// <returns>XML-safe String</returns>
        public static string ReplaceReservedCharWithEntity(string xml)
        {
            string cleanXml = String.IsNullOrEmpty(xml) ? String.Empty : xml.Trim();
            if (cleanXml.Length > 0)
            {
                // & must be replaced first; otherwise the & inside the new &gt; and &lt; would
                // become &amp;gt; and &amp;lt;.
                cleanXml = cleanXml.Replace("&", "&amp;");
                cleanXml = cleanXml.Replace(">", "&gt;");
                cleanXml = cleanXml.Replace("<", "&lt;");
            }
            return (cleanXml);
        }

        /// <summary>
        /// Converts an escaped string back to plain text 
        /// by replacing &amp;gt;, &amp;lt; and &amp;amp;
        /// with their plain text equivalents.</summary>
        /// <param name="xml">Escaped string</param>
        /// <returns>Plain text String</returns>
        public static string ReplaceEntityWithReservedChar(string xml)
        {
            string cleanXml = String.IsNullOrEmpty(xml) ? String.Empty : xml.Trim();
            if (cleanXml.Length > 0)
            {
                cleanXml = cleanXml.Replace("&gt;", ">");
                cleanXml = cleanXml.Replace("&lt;", "<");
                // &amp; is decoded last so that "&amp;lt;" yields "&lt;" and not "<"; only one
                // layer is undone.
                cleanXml = cleanXml.Replace("&amp;", "&");
            }
            return cleanXml;
        }

        public static string GetElementValue(XmlNode xmlNode)
        {
            string result = string.Empty;
            if (xmlNode != null)
            {
                // The text is trimmed; a null node returns an empty string.
                result = string.IsNullOrEmpty(xmlNode.InnerText) ? string.Empty : xmlNode.InnerText.Trim();
            }
            return result;
        }

        public static string GetAttributeValue(XmlNode xmlNode, string attributeName)
        {
            string result = string.Empty;
            if (xmlNode != null && xmlNode.Attributes != null)
            {
                var attribute = xmlNode.Attributes[attributeName];
                // Attribute lookup is by exact name; a missing attribute gives an empty string,
                // and a present value is trimmed.
                result = attribute == null ? string.Empty : attribute.Value.Trim();
            }
            return result;
        }
        /// <summary>
        /// Gets an attribute value from an xml node, returns defaultValue if the attribute does not exist
        /// </summary>
        public static string GetAttributeValue(XmlNode xmlNode, string attributeName, string defaultValue)
        {
            var value = GetAttributeValue(xmlNode, attributeName);
            // An attribute that is present but empty also yields defaultValue.
            var result = string.IsNullOrEmpty(value) ? defaultValue : value;
            return result;
        }
        /// <summary>
        /// Gets an attribute value from an xml node, returns 0 if the attribute does not exist
        /// </summary>
        public static long GetLongAttributeValue(XmlNode xmlNode, string attributeName)
        {
            return GetLongAttributeValue(xmlNode, attributeName, 0);
        }
        /// <summary>
        /// Gets an attribute value from an xml node, returns defaultValue if the attribute does not exist
        /// </summary>
        public static long GetLongAttributeValue(XmlNode xmlNode, string attributeName, long defaultValue)
        {
            long result;
            var value = GetAttributeValue(xmlNode, attributeName);
            if (string.IsNullOrEmpty(value))
            {
                result = defaultValue;
            }
            else
            {
                // Non-numeric or out-of-range text, such as "3000000000", falls back to
                // defaultValue instead of throwing.
                if (!long.TryParse(value, out result))
                {
                    result = defaultValue;
                }
            }
            return result;
        }
        /// <summary>
        /// Gets an attribute value from an xml node, returns 0 if the attribute does not exist
        /// </summary>
        public static int GetIntAttributeValue(XmlNode xmlNode, string attributeName)
        {
            return GetIntAttributeValue(xmlNode, attributeName, 0);
        }
        /// <summary>
        /// Gets an attribute value from an xml node, returns defaultValue if the attribute does not exist
        /// </summary>
        public static int GetIntAttributeValue(XmlNode xmlNode, string attributeName, int defaultValue)
        {
            int result;
            var value = GetAttributeValue(xmlNode, attributeName);
            if (string.IsNullOrEmpty(value))
            {
                result = defaultValue;
            }
            else
            {
                // Parsing uses the current culture; on overflow or bad text the result is
                // defaultValue.
                if (!int.TryParse(value, out result))
                {
                    result = defaultValue;
                }
            }
            return result;
        }
        /// <summary>
        /// Gets an attribute value from an xml node, returns 0 if the attribute does not exist
        /// </summary>
        public static short GetShortAttributeValue(XmlNode xmlNode, string attributeName)
        {
            return GetShortAttributeValue(xmlNode, attributeName, (short)0);
        }
        /// <summary>
        /// Gets an attribute value from an xml node, returns defaultValue if the attribute does not exist
        /// </summary>
        public static short GetShortAttributeValue(XmlNode xmlNode, string attributeName, short defaultValue)
        {
            short result;
            var value = GetAttributeValue(xmlNode, attributeName);
            if (string.IsNullOrEmpty(value))
            {
                result = defaultValue;
            }
            else
            {
                // Values outside -32768..32767, such as "70000", return defaultValue.
                if (!short.TryParse(value, out result))
                {
                    result = defaultValue;
                }
            }
            return result;
        }
        /// <summary>
        /// Gets an attribute value from an xml node, returns DateTime.MinValue if the attribute does not exist
        /// </summary>
        /// <param name="formatString">Format of the paritioned DateTime Like M_d_yyyy_h__m_s</param>
        public static DateTime GetDateTimeAttributeValue(XmlNode xmlNode, string attributeName, string formatString)
        {
            return GetDateTimeAttributeValue(xmlNode, attributeName, formatString, DateTime.MinValue);
        }
        /// <summary>
        /// Gets an attribute value from an xml node, returns defaultValue if the attribute does not exist
        /// </summary>
        /// <param name="formatString">Format of the paritioned DateTime Like M_d_yyyy_h__m_s</param>
        public static DateTime GetDateTimeAttributeValue(XmlNode xmlNode, string attributeName, string formatString,
                                                         DateTime defaultValue)
        {
            DateTime result;
            string value = GetAttributeValue(xmlNode, attributeName);
            if (string.IsNullOrEmpty(value))
            {
                result = defaultValue;
            }
            else
            {
                // The format must match exactly under the invariant culture; only surrounding and
                // inner whitespace is tolerated.
                if (!DateTime.TryParseExact(value, formatString, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out result))
                {
                    result = defaultValue;
                }
            }
            return result;
        }
    }
}
