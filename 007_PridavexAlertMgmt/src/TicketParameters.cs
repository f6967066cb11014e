using System;
using System.Xml.Serialization;

namespace Pridavex.AlertMgmt
{
    [Serializable]
    [XmlRootAttribute("TicketParameters")]
    public class TicketParameters
    {
        /// <summary>
        /// Null when there are no TicketSourceParameter elements. Count reports 0 in that case.
        /// </summary>
        TicketSourceParameter[] parameters = null;

        [XmlElement("TicketSourceParameter")]
        public TicketSourceParameter[] Parameters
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

        /// <summary>
        /// returns the maximum number of parameters
        /// that can be added to this collection instance.
        /// </summary>
        [XmlIgnore]
        public static int MaxAllowed
        {
            // The same constant is the inclusive upper bound that TicketSourceParameter checks for
            // SourceId.
            get { return Common.MAX_TICKET_SOURCE_PARAMS; }
        }
    }
}
