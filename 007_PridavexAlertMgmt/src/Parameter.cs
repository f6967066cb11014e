using System;
using System.Xml.Serialization;

namespace Pridavex.AlertMgmt
{

    /// <summary>
    /// This class is the 1..1 counterpart of a Parameter element declared in a XML file.
    /// Think of an instance of this class as a replaceable pattern present in AlertMessage 
    /// with <Name> tags identifying items to be replaced by their relative Values.
    ///     For instance, setting:
    ///         - Name =  "MachineName"
    ///         - Value = "Test Machine A"
    ///     replaces the pattern <MachineName> with "Test Machine A".
    /// </summary>
    [Serializable]
    [XmlRoot("Parameter")]
    public class Parameter
    {

        /// <summary>
        /// Gets or sets the NAME corresponding to the Name attribute found in the Parameter element declaration in the XML file.
        /// </summary>
        [XmlAttribute("Name")]
        public string         Name
        {
            get { return name; }
            set { 
                // Null and "" are rejected before trimming, so reading a Parameter element with
                // Name="" fails during XML deserialization.
                if (string.IsNullOrEmpty (value))
                {
                    string msg = "Parameter.Name cannot be empty or null.";
                    throw new ArgumentException (msg);
                }
                // The stored name is trimmed, so " MachineName " gives ParamName "<MachineName>".
                name = value.Trim();
            }
        }

        /// <summary>
        /// Gets or sets the VALUE corresponding to the Value attribute found in the Parameter element declaration in the XML file.
        /// </summary>
        [XmlAttribute("Value")]
        public string         Value { get { return value; } set { this.value = string.IsNullOrEmpty (value)? string.Empty: value.Trim(); } } //empty string has to be allowed.

        /// <summary>
        /// Gets the VALUE suitable to be used for MS SQL input (as in: single quotes are escaped with the escape character).
        /// </summary>
        [XmlIgnore]
        public string         ValueForSql { get { return value.Replace ("'", "''"); } }

        /// <summary>
        /// Gets the text that can be used for substituting the parameter <NAME> with the actual value in a string.
        /// IE: in a string like "*hello* *${Name}*", "${Name}" could get substituted with "<ParamName()>", so that you can
        /// use string.Format (pattern, ..., Value, ...) to get the actual substitution done giving value to Value property.
        /// </summary>
        [XmlIgnore]
        public string         ParamName { get { return string.Format ("<{0}>", this.name); } }

        /// <summary>
        /// Starts empty rather than null, so ParamName returns "&lt;&gt;" until Name is assigned.
        /// </summary>
        private string name = string.Empty;
        /// <summary>
        /// Starts empty, and the Value setter never stores null, so ValueForSql can call Replace
        /// without a null check; for example, "O'Brien" becomes "O''Brien".
        /// </summary>
        private string value = string.Empty;
    }
}
