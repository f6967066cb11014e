/*
 * Wraps an alert's Parameter array so XmlSerializer writes each item as a repeated Parameter
 * element directly inside TemplateParameters, without an extra wrapper element.
 */
using System;
using System.Xml.Serialization;

namespace Pridavex.AlertMgmt
{
    [Serializable]
    [XmlRootAttribute("TemplateParameters")]
    public class TemplateParameters
    {
        /// <summary>
        /// Starts null, so Count reports 0 and readers of Parameters must handle null.
        /// </summary>
        Parameter[] parameters = null;

        [XmlElement("Parameter")]
        public Parameter[] Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        /// <summary>
        /// returns the count of total parameters in the collection.
        /// </summary>
        [XmlIgnore]
        public int Count
        {
            get { return (parameters == null) ? 0 : parameters.Length; }
        }
    }
}
