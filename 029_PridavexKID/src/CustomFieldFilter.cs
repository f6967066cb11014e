using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;
using System.IO;
using System.Text;

namespace Pridavex.KID {
    /// <summary>
    /// The serialized filter text has to fit in 512 bytes together with its presence flag.
    /// </summary>
    [SqlUserDefinedType(Format.UserDefined, MaxByteSize = 512)]
    public class CustomFieldFilter : IBinarySerialize, INullable {
        private StringBuilder filterBuilder;
        private XmlNamespaceManager nsmgr;
        //
        // The fastest testing method is an XPath expression, but XPath expressions are not
        // backwards-compatible with older filter text in the ServiceDesk grid, e.g.
        //    Customer = "Name"
        //
        private XPathExpression xpathExpr;
        //
        // We used to use the INI filter functions prior to KACE 1.3, but these were half-implemented.
        // This is our new filter function; although slower, it is backwards compatible with the grid filter
        // text created in KACE 1.2, e.g.
        //   Customer = "Name"
        //
        private Expression filterExpr;

        //
        // Compiles the filter for the custom fields XML filter function. This function takes
        // a filter (either an XPath expression like ("").Contains("") or
        // a simple field expression like Customer = "Name") and compiles it.
        //
        // Optimization is especially important for this function because we perform this compile
        // once, and then call upon the evaluate function hundreds or thousands of times depending
        // on how many rows are passed to this SQL function in a select statement.
        //
        private void Compile() {
            // Counts the leading parentheses and whitespace; the result is not used after this
            // loop.
            int startingPoint;
            for (startingPoint = 0; startingPoint < filterBuilder.Length; startingPoint++) {
                if (filterBuilder[startingPoint] != '(' && !System.Char.IsWhiteSpace(filterBuilder[startingPoint]))
                    break;
            }

            nsmgr = new XmlNamespaceManager(new NameTable());
            nsmgr.AddNamespace("k", ServiceDeskNamespace);

            XPathContext context = new XPathContext(nsmgr);
            // Older grid text such as Customer = "Name" also compiles as XPath, so the field
            // comparison parser takes the text it accepts first. Other text is tried as XPath, which
            // evaluates fastest; text that fails to compile, or that does not return a boolean,
            // falls back to the field comparison parser, whose ParseException reaches the caller.
            try { filterExpr = Expression.Parse(filterBuilder.ToString()); return; } catch (ParseException) { }
            try {
                xpathExpr = XPathExpression.Compile(filterBuilder.ToString());
                xpathExpr.SetContext(context);
                if (xpathExpr.ReturnType != XPathResultType.Boolean) {
                    throw new Exception("The return value from the XPath is not a boolean");
                }
                
            } catch {
                // The XPath expression may be assigned before the boolean check throws, so the
                // fallback can leave xpathExpr set and Evaluate will still prefer it.
                filterExpr = Expression.Parse(filterBuilder.ToString());
            }
        }
        /// <summary>
        /// Parses on demand, so the comparison form is available even when the filter compiled as
        /// XPath.
        /// </summary>
        public Expression Expression {
            get {
                if (filterExpr == null) {
                    filterExpr = Expression.Parse(filterBuilder.ToString());
                }
                return filterExpr;
            }
        }
        //
        // Evaluates the expression with the custom fields. When started as SqlFunction, the column shall be of type SqlXml.
        //
        public SqlBoolean Evaluate(SqlXml column) {
            SqlBoolean result;

            // A null filter lets every row through, while a null column never matches a non-null
            // filter.
            if (filterBuilder == null) {
                result = SqlBoolean.True;
            } else if (column.IsNull) {
                result = SqlBoolean.False;
            } else if (xpathExpr != null) {
                XmlDocument document = new XmlDocument();

                using (XmlReader docReader = column.CreateReader()) {
                    document.Load(docReader);
                }
                XPathNavigator navigator = document.CreateNavigator();
                bool value = (bool)navigator.Evaluate(xpathExpr);
                result = new SqlBoolean(value);
            } else {
                // Copies each k:Field element of a k:CustomFields root into a dictionary keyed by
                // fieldName; a repeated name keeps the last value. Any other root yields an empty
                // dictionary, so every comparison is false.
                FieldDictionary fields = new FieldDictionary();
                XmlReader reader = column.CreateReader();

                reader.MoveToContent();
                if (reader.IsStartElement("CustomFields", ServiceDeskNamespace)) {
                    reader.Read();
                    while (reader.IsStartElement("Field", ServiceDeskNamespace)) {
                        string name = reader.GetAttribute("fieldName");
                        fields[name] = reader.ReadElementString();
                    }
                }
                reader.Close();
                result = new SqlBoolean(filterExpr.Evaluate(fields));
            }
            return result;
        }
        public override string ToString() {
            if (filterBuilder == null) {
                return String.Empty;
            }
            else {
                return filterBuilder.ToString();
            }
        }
        /// <summary>
        /// A filter with no text reports IsNull, as SQL Server requires of a Null instance.
        /// </summary>
        public static CustomFieldFilter Null {
            get {
                return new CustomFieldFilter();
            }
        }
        private const string ServiceDeskNamespace = "http://www.pridavex.com/vsa/2007/12/ServiceDeskDefinition.xsd";

        public static CustomFieldFilter Parse(SqlString text) {
            CustomFieldFilter filter = new CustomFieldFilter();
            if (!text.IsNull) {
                filter.filterBuilder = new StringBuilder(text.Value);
                filter.Compile();
            }
            return filter;
        }
        // IBinarySerialize
        public void Read(BinaryReader r) {
            bool hasValue = r.ReadBoolean();
            if (hasValue) {
                filterBuilder = new StringBuilder(r.ReadString());
                Compile();
            }
        }
        public void Write(BinaryWriter w) {
            if (filterBuilder == null) {
                w.Write(false);
                return;
            }
            w.Write(true);
            w.Write(filterBuilder.ToString());
        }
        public bool IsNull {
            get {
                return filterBuilder == null;
            }
        }
    }
}
